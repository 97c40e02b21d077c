using System.Collections.Generic;
using System.Linq;

namespace KDNewComponentsWindow.Classes
{
    /// <summary>
    /// Clase para almacenar los componentes
    /// </summary>
    public class WindowComponentHelper : List<Component>
    {
        #region Private Atributes
        /// <summary>
        /// Diccionario para almacenar las claves id y padre
        /// </summary>
        private Dictionary<int, int> _ParentsIds;

        /// <summary>
        /// Componente Padre
        /// </summary>
        private Component _ParentComponent;

        /// <summary>
        /// Sesion de las appli
        /// </summary>
        private KD.SDK.Appli _Appli;
        #endregion
        #region Contructors
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="appli">Appli con valores para sesion</param>
        public WindowComponentHelper(KD.SDK.Appli appli)
        {
            _ParentsIds = new Dictionary<int, int>();
            _Appli = appli;
        }

        /// <summary>
        /// Constructor con referencia a añadir
        /// </summary>
        /// <param name="refer">Referencia del componente</param>
        /// <param name="appli">Appli con valores para la sesion</param>
        public WindowComponentHelper(string refer, KD.SDK.Appli appli)
        {
            // The parent component is created before the dictionary and session are assigned;
            // SetNewParentValues builds it with TranslatePlugin.Appli, not the appli argument
            // passed here.
            SetNewParentValues(0, "", refer, "", "", "");
            _ParentsIds = new Dictionary<int, int>();
            _Appli = appli;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Almacena el valor del identificador obtenido del vellerel
        /// </summary>
        public int Id
        {
            get
            {
                if (_ParentComponent == null)
                {
                    // Before any parent exists, Id reads 0 and the string properties read empty
                    // strings.
                    return 0;
                }

                return _ParentComponent.CompId;
            }
            set
            {
                if (_ParentComponent != null)
                {
                    _ParentComponent.CompId = value;
                }
                else
                {
                    // With no parent yet, setting any one property creates it, using default
                    // values for every other field.
                    SetNewParentValues(value, "", "", "", "", "");
                }
            }
        }

        /// <summary>
        /// Almacena el valor de la referencia para buscar el identificador
        /// </summary>
        public string Ref
        {
            get
            {
                if (_ParentComponent == null)
                {
                    return "";
                }

                return _ParentComponent.CompRef;
            }
            set
            {
                if (_ParentComponent != null)
                {
                    _ParentComponent.CompRef = value;
                }
                else
                {
                    SetNewParentValues(0, "", value, "", "", "");
                }
            }
        }

        /// <summary>
        /// Almacena el valor de la descripcio del parent
        /// </summary>
        public string Name
        {
            get
            {
                if (_ParentComponent == null)
                {
                    return "";
                }

                return _ParentComponent.CompName;
            }
            set
            {
                if (_ParentComponent != null)
                {
                    _ParentComponent.CompName = value;
                }
                else
                {
                    SetNewParentValues(0, value, "", "", "", "");
                }
            }
        }

        /// <summary>
        /// Script del parent
        /// </summary>
        public string Script
        {
            get
            {
                if (_ParentComponent == null)
                {
                    return "";
                }

                return _ParentComponent.Script;
            }
            set
            {
                if (_ParentComponent != null)
                {
                    _ParentComponent.Script = value;
                }
                else
                {
                    SetNewParentValues(0, "", "", "", value, "");
                }
            }
        }

        /// <summary>
        /// Componente Padre de la lista y que se guarda para el catalogo
        /// </summary>
        public Component ParentComponent
        {
            get { return _ParentComponent; }
            set { _ParentComponent = value; }
        }

        /// <summary>
        /// Sesión de las appli
        /// </summary>
        public KD.SDK.Appli Appli
        {
            get { return _Appli; }
            set { _Appli = value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Metodo para añadir elementos a la lista, solo añade si hay algun componente con id
        /// </summary>
        /// <param name="idObj">Id a añadir</param>
        /// <param name="compRef">Referencia</param>
        /// <param name="compName">Nombre</param>
        /// <param name="compDesc">Descripcion</param>
        /// <param name="selected">Si esta seleccionado</param>
        /// <param name="finish">Color</param>
        /// <param name="appli">Appli de la sesion</param>
        /// <param name="idParent">Id del padre</param>
        /// <param name="compLevel">Nivel del componente</param>
        /// <param name="price">Precio del componente</param>
        public Component Add(int idObj, string compRef, string compName, string compDesc, string selected, string finish, KD.SDK.Appli appli, int idParent = 0, int compLevel = 0, double price = 0.0)
        {
            // Every child is bound to this helper, so its parent lookups, colour clearing and
            // script checks all run over this list.
            Component c = new Component(idObj, compRef, compName, compDesc, compLevel, selected, price, finish, appli, this, true);

            //Comprobacion de que no esta ya en la lista
            if (!this.Where(x => x.CompId == idObj).Any())
            {
                // Order of insertion is the tree order: SetVisibleControls reads neighbours by
                // index and level.
                Add(c);
            }

            // Level is set on the returned object whether or not it was added.
            c.CompLevel = compLevel;
            return c;
        }

        /// <summary>
        /// Añade los valores al componente parent
        /// </summary>
        /// <param name="id">Id recibido</param>
        /// <param name="name">Nombre</param>
        /// <param name="refer">Referencia</param>
        /// <param name="description">Descripcion</param>
        /// <param name="script">Script para componentes relacionados</param>
        /// <param name="finish">Color</param>
        public void SetNewParentValues(int id = 0, string name = "", string refer = "", string description = "", string script = "", string finish = "")
        {
            //Comprobación de que se inicializa
            if (_ParentComponent == null)
            {
                // First call builds the parent with level 0, selected "1", price 0 and no helper,
                // so its control has no list to clear colours from or to look up parents in.
                _ParentComponent = new Component(id, refer, name, description, 0, "1", 0.0, finish, TranslatePlugin.Appli, null, true);

                // Forced true so children whose tree parent is this component can enable their
                // checkboxes.
                _ParentComponent.Selected = true;

                if (!string.IsNullOrEmpty(script))
                {
                    _ParentComponent.Script = script;
                }
            }
            else
            {
                //Si el id es mayor que 0 -> Se añade, aunque no sea un id correcto
                if (id > 0)
                {
                    _ParentComponent.CompId = id;
                }

                //Nombre
                if (!string.IsNullOrEmpty(name))
                {
                    _ParentComponent.CompName = name;
                }

                //Referencia
                if (!string.IsNullOrEmpty(refer))
                {
                    _ParentComponent.CompRef = refer;
                }

                //Descripcion
                if (!string.IsNullOrEmpty(description))
                {
                    _ParentComponent.CompDesc = description;
                }

                if (!string.IsNullOrEmpty(script))
                {
                    // Assigning Script on the parent reparses its EXCLUSION and FORCE rules; see
                    // Component.Script.
                    _ParentComponent.Script = script;
                }

                if (!string.IsNullOrEmpty(finish))
                {
                    _ParentComponent.Finish = finish;
                }
            }
        }

        /// <summary>
        /// Borra el color de fondo seleccionado
        /// </summary>
        public void ClearColorUCComponent()
        {
            // Resets every row's highlight; KeyUpIn reads SkyBlue as marked, so after this no
            // component reports KeyUpIn.
            foreach (Component c in this)
            {
                // Assumes each component's control exists; the Component constructor always
                // creates one.
                c.UComp.VisibleBackColor = System.Drawing.Color.White;
            }
        }
        #endregion
    }
}
