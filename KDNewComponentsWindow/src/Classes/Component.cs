using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using KDNewComponentsWindow.Utils;
using KDNewComponentsWindow.UsrControl;

namespace KDNewComponentsWindow.Classes
{
    /// <summary>
    /// Clase componente de objeto, utilizado para obtener las interfaces mediante el idObject
    /// </summary>
    public class Component
    {
        #region Events

        /// <summary>
        /// Delegado para controlar metodos externos
        /// </summary>
        public delegate void UpdateControl(Component m, EventArgs e);

        /// <summary>
        /// Evento que lanza el update a nivel de clase
        /// </summary>
        public event UpdateControl OnUpdateControl;

        #endregion
        #region Private Atributes

        /// <summary>
        /// Helper que contiene las listas de componentes, componente padre
        /// para esta clase
        /// </summary>
        private WindowComponentHelper _Parent;

        private Component _TreeParent;

        /// <summary>
        /// Id del componente hijo
        /// </summary>
        private int _CompId;

        /// <summary>
        /// Ranking que ocupa el componente
        /// </summary>
        private int _CompRank;

        /// <summary>
        /// Id del componente padre
        /// </summary>
        private int _CompParentId;

        /// <summary>
        /// Referencia del Componente
        /// </summary>
        private string _CompRef;

        /// <summary>
        /// Referencia propia del componente
        /// </summary>
        private string _Ref;

        /// <summary>
        /// Nombre del componente
        /// </summary>
        private string _CompName;

        /// <summary>
        /// Descripcion del componente
        /// </summary>
        private string _CompDesc;

        /// <summary>
        /// Contiene '1' ó '0' que indica si el componente esta activo por defecto
        /// </summary>
        private string _SelectedStr;

        /// <summary>
        /// Cantidad del componente
        /// </summary>
        private string _CompQuantity;

        /// <summary>
        /// Precio del componente
        /// </summary>
        private double _Price;

        /// <summary>
        /// Nivel del componente
        /// </summary>
        private int _CompLevel;

        /// <summary>
        /// Almacena el codigo del bloque cuando lo tiene
        /// </summary>
        private string _BlockCode;

        /// <summary>
        /// Script del componente
        /// </summary>
        private string _Script;

        /// <summary>
        /// Almacena el valor si esta vinculado por script
        /// </summary>
        private bool? _LinkedComponentByExclusion;

        private bool? _LinkedComponentByForce;

        /// <summary>
        /// Lista que tiene todos los componentes que estan excluidos por script
        /// </summary>
        private List<List<string>> _ExclusionElems;

        /// <summary>
        /// Almacena los componentes que se deben activar por el Script al hacer click
        /// </summary>
        private List<List<ExclusionForceElem>> _ForceElems;


        private string _Finish;

        private UsrControl.ucComponent _uComp;

        #endregion
        #region Contructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="compId">Id recibido de vellerel</param>
        /// <param name="compRef">Referencia</param>
        /// <param name="compName">Nombre</param>
        /// <param name="compDesc">Descripcion</param>
        /// <param name="compLevel">Nivel de recursividad</param>
        /// <param name="selected">Indica si esta activo o no por defecto</param>
        /// <param name="price">Precio del componente</param>
        /// <param name="finish">Color del componente</param>
        /// <param name="appli">Sesión de appli</param>
        /// <param name="parent">Helper</param>
        /// <param name="showDesc">Mostramos los componentes descompuestos</param>
        public Component(int compId, string compRef, string compName, string compDesc, int compLevel, string selected, double price, string finish, KD.SDK.Appli appli, WindowComponentHelper parent, bool showDesc = true, string refer = "")
        {
            _CompId = compId;
            _CompRef = compRef;
            _CompName = compName;
            _CompDesc = compDesc;
            _CompLevel = compLevel;
            _Parent = parent;
            _SelectedStr = selected;
            _Price = price;
            _Finish = finish;
            _Ref = refer;

            //Instanciamos el control de datos
            _uComp = new ucComponent(this, appli, showDesc);

            // Subscribing in the constructor means each component listens to its own control from
            // the moment it exists.
            Subscribe();
        }
        #endregion
        #region Properties

        /// <summary>
        /// Al parecer el id del objeto
        /// </summary>
        public int CompId
        {
            get { return _CompId; }
            set { _CompId = value; }
        }

        /// <summary>
        /// Al parecer el ranking del objeto
        /// </summary>
        public int CompRank
        {
            get { return _CompRank; }
            set { _CompRank = value; }
        }

        /// <summary>
        /// El id del padre
        /// </summary>
        public int CompParentId
        {
            get { return _CompParentId; }
            set { _CompParentId = value; }
        }

        /// <summary>
        /// Referencia de vellerel
        /// </summary>
        public string CompRef
        {
            get { return _CompRef; }
            set { _CompRef = value; }
        }

        /// <summary>
        /// El nombre
        /// </summary>
        public string CompName
        {
            get { return _CompName; }
            set { _CompName = value; }
        }

        /// <summary>
        /// Descripcion del componente
        /// </summary>
        public string CompDesc
        {
            get { return _CompDesc; }
            set { _CompDesc = value; }
        }

        /// <summary>
        /// Nivel del componente
        /// </summary>
        public int CompLevel
        {
            get { return _CompLevel; }
            set { _CompLevel = value; }
        }

        /// <summary>
        /// Indica si el componente ha sido inicialmente seleccionado
        /// </summary>
        public bool Selected
        {
            get
            {
                return _SelectedStr == "1";
            }
            set
            {
                _SelectedStr = value ? "1" : "0";
            }
        }

        /// <summary>
        /// Propiedad para controlar si esta marcado en el control principal
        /// </summary>
        public bool KeyUpIn
        {
            get
            {
                return UComp.VisibleBackColor == System.Drawing.Color.SkyBlue;
            }
        }

        /// <summary>
        /// Almacena el valor de la referencia propia del componente
        /// </summary>
        public string Ref
        {
            get { return _Ref; }
            set { _Ref = value; }
        }

        /// <summary>
        /// Propiedad para sacar el nombre con niveles
        /// </summary>
        public string LevelCompName
        {
            get
            {
                string r = "";

                // Three spaces per level; level 2 with name "Hinge" gives six spaces and then
                // "Hinge".
                for (int i = 0; i < this._CompLevel; i++)
                {
                    r += "   ";
                }

                return r + _CompName;
            }
        }

        /// <summary>
        /// Precio del componente
        /// </summary>
        public double Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        /// <summary>
        /// Control del componente
        /// </summary>
        public ucComponent UComp
        {
            get { return _uComp; }
            set { _uComp = value; }
        }

        /// <summary>
        /// Cantidad del componente
        /// </summary>
        public string CompQuantity
        {
            get { return _CompQuantity; }
            set { _CompQuantity = value; }
        }

        /// <summary>
        /// Cantidad del componente en double
        /// </summary>
        public double CompQuantityDbl
        {
            get
            {
                double r;
                // Empty, null or non-numeric quantity reads as 0.0; parsing uses the current
                // culture's decimal separator.
                if (double.TryParse(_CompQuantity, out r))
                {
                    return r;
                }

                return 0.0;
            }
        }

        /// <summary>
        /// Helper para obtener la lista completa de componentes
        /// </summary>
        public WindowComponentHelper Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        /// <summary>
        /// Almacena el codigo del bloque del componente, si lo tiene
        /// </summary>
        public string BlockCode
        {
            get { return _BlockCode; }
            set { _BlockCode = value; }
        }

        /// <summary>
        /// Almacena el valor del script del componente
        /// </summary>
        public string Script
        {
            get { return _Script; }
            set
            {
                _Script = value;

                // The groups of a previous script are dropped before the new ones are built.
                _ExclusionElems = null;
                _ForceElems = null;

                //Construimos las exclusiones
                BuildExclusionElems(_Script);
                BuildForceElems(_Script);
            }
        }

        /// <summary>
        /// Devuelve el script del componente padre
        /// </summary>
        public string ScriptParent
        {
            get
            {
                string script = "";

                // Level 1 components take their rules from the helper's parent; deeper ones from
                // the listed component whose id equals CompParentId, or an empty string if none is
                // found.
                if (this.CompLevel == 1)
                {
                    script = _Parent.Script;
                }
                else
                {
                    //Obtenemos el padre
                    Component padre = _Parent.Where(x => x.CompId == this.CompParentId).FirstOrDefault();

                    if (padre == null)
                    {
                        return "";
                    }

                    return padre.Script;
                }

                return script;
            }
        }

        /// <summary>
        /// Lista con todos las exclusiones que ha hecho script
        /// </summary>
        public List<List<string>> ExclusionElems
        {
            get
            {
                if (_ExclusionElems == null)
                {
                    // Returns a fresh empty list when nothing was parsed, so adding to it does not
                    // store anything.
                    return new List<List<string>>();
                }

                return _ExclusionElems;
            }
        }

        /// <summary>
        /// Indica si el componente esta vinculado por la condicion del padre
        /// </summary>
        public bool IsLinkedComponentByForce
        {
            get
            {
                bool resp = false;

                //Comprobación por cache
                if (!_LinkedComponentByForce.HasValue)
                {
                    //Obtenemos el componente padre
                    var comp = this.Parent.Where(x => x.CompId == this.CompParentId).FirstOrDefault();

                    // A component whose parent id is not in the list is checked against the
                    // helper's root parent.
                    if (comp == null)
                    {
                        comp = this.Parent.ParentComponent;
                    }

                    //Comprobamos que no esta excluido
                    for (int i = 0; i < comp.ForceElems.Count; i++)
                    {
                        // Matches by BlockCode only, ignoring the & or ! prefix of the force
                        // element.
                        resp = comp.ForceElems[i].Where(x => x.Elem == BlockCode).Any();

                        if (resp)
                        {
                            break;
                        }
                    }

                    //Lo almacenamos en caché
                    _LinkedComponentByForce = resp;
                }
                else
                {
                    resp = _LinkedComponentByForce.Value;
                }

                return resp;
            }
        }

        public List<List<ExclusionForceElem>> ForceElems
        {
            get
            {
                if (_ForceElems == null)
                {
                    return new List<List<ExclusionForceElem>>();
                }

                return _ForceElems;
            }
        }

        /// <summary>
        /// Indica si el componente esta VINCULADO MEDIANTE LA EXCLUSION DEL SCRIPT DEL PADRE
        /// </summary>
        public bool IsLinkedComponentByExclusion
        {
            get
            {
                bool resp = false;

                //Comprobación por cache
                if (!_LinkedComponentByExclusion.HasValue)
                {
                    //Obtenemos el componente padre
                    var comp = this.Parent.Where(x => x.CompId == this.CompParentId).FirstOrDefault();

                    if (comp == null)
                    {
                        comp = this.Parent.ParentComponent;
                    }

                    //Comprobamos que no esta excluido
                    for (int i = 0; i < comp.ExclusionElems.Count; i++)
                    {
                        // True when BlockCode appears in any one exclusion group of the parent.
                        resp = comp.ExclusionElems[i].Contains(BlockCode);

                        if (resp)
                        {
                            break;
                        }
                    }

                    //Lo almacenamos en caché
                    _LinkedComponentByExclusion = resp;
                }
                else
                {
                    resp = _LinkedComponentByExclusion.Value;
                }

                return resp;
            }
        }

        /// <summary>
        /// Datos de Color
        /// </summary>
        public string Finish
        {
            get { return _Finish; }
            set { _Finish = value; }
        }

        public bool FinishCanModify
        {
            // ";;" counts as no finish, as does null or empty.
            get { return !String.IsNullOrEmpty(_Finish) && _Finish != ";;"; }
        }

        public Component TreeParent
        {
            get
            {
                // Falls back to the root parent and stores it, so later reads keep that value even
                // if the list changes.
                if (_TreeParent == null)
                {
                    _TreeParent = _Parent.ParentComponent;
                }
                return _TreeParent;
            }
            set { _TreeParent = value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Subscribe para controlar los eventos del usercontrol
        /// </summary>
        public void Subscribe()
        {
            UComp.ItemSelected += new ucComponent.SelectElemInList(this.HeardIt);
        }

        /// <summary>
        /// Metodo que escucha los eventos del usercontrol
        /// </summary>
        /// <param name="m">Control que envia el evento</param>
        /// <param name="e">Evento clousure</param>
        private void HeardIt(ucComponent m, EventArgs e)
        {
            // Clearing all highlights happens before the listener runs, so the listener sees no
            // row highlighted.
            ClearColorUCComponent();

            //Lanzamos evento para que lo escuche la clase principal y hacer el update
            if (OnUpdateControl != null)
            {
                // Passes the component owning the control that fired, which is then the subject of
                // the update.
                this.OnUpdateControl(m.CompParent, e);
            }
        }

        /// <summary>
        /// Method for Image update: exports the component's image to its control's GeneratedImage
        /// file, the preview of the window
        /// </summary>
        public void ImageUpdate()
        {
            _Parent.Appli.Scene.ObjectExportImage(this.CompId, false, KD.SDK.SceneEnum.ViewMode.RealisticOriginalMatMesh, UComp.GeneratedImage, 512, 512, "255,255,255", false, 60, 0);
        }

        /// <summary>
        /// Establece la visibilidad de los controles en cada iteración
        /// </summary>
        public void SetVisibleControls()
        {
            //Almacenamos el indice en la posicion actual
            int ind = _Parent.IndexOf(this);

            //Es mayor que uno ya que si es igual es que no tiene hijos
            if (ind < _Parent.Count - 1)
            {
                //Marcamos si tiene hijos
                this.UComp.HaveChildrenSetVisible = _Parent[ind + 1].CompLevel > this.CompLevel;

                //Marcamos si tiene siguiente hijo
                this.UComp.HaveNextChildSetVisible = _Parent[ind + 1].CompLevel == this.CompLevel && ind < _Parent.Count - 1;
            }

            //Si no es del primer nivel se muestra la imagen de Child
            this.UComp.IsChildVisible = this.CompLevel > 1;

            //Comprobar si tiene enlace de hijo
            bool resp = false;

            // Walks from this row downward, setting every checkbox state until it meets a row
            // shallower than this one.
            for (int i = ind; i < _Parent.Count; i++)
            {
                #region Checkbox enable or disable
                if (_Parent != null)
                {
                    if (_TreeParent == null)
                    {
                        // Takes the nearest shallower row above this one.
                        _TreeParent = _Parent.Take(ind).Where(x => x.CompLevel < CompLevel).LastOrDefault();
                    }

                    if (_TreeParent == null)
                    {
                        _TreeParent = _Parent.ParentComponent;
                    }

                    // A row's checkbox is enabled when it is selected by default or its tree
                    // parent's control is selected.
                    _Parent[i].UComp.VisibleCb = _Parent[i].Selected || _Parent[i].TreeParent.UComp.Selected;
                }
                #endregion

                //Comprobamos si el que esta en la posicion es menor, entonces tendra link
                resp = _Parent[i].CompLevel < this.CompLevel;

                if (resp)
                {
                    break;
                }
            }

            //Y se marca el control
            this.UComp.LinkChildVisible = resp;

            //Caso especial de vertical
            if ((ind) > 0 && _Parent[ind - 1].CompLevel > 1 && resp)
            {
                //Esto controla si entre medias existen No Link como (Cuddle que tiene un componente vertical por medio y 1️⃣ es el que debe marcar en vertical)
                _Parent[ind - 1].UComp.LinkChildVisible = resp;
            }
        }

        /// <summary>
        /// Llama al helper para realizar esta propiedad
        /// </summary>
        public void ClearColorUCComponent()
        {
            _Parent.ClearColorUCComponent();
        }

        /// <summary>
        /// Metodo que agrupa las exclusiones
        /// </summary>
        /// <param name="script">Script a examinar</param>
        private void BuildExclusionElems(string script)
        {
            if (!string.IsNullOrEmpty(script) && script.ToLower().Contains("exclusion"))
            {
                //Obtenemos las exclusiones correspondientes ya que una misma puede contener varias
                string[] exclusionGrChunks = script.ExtractWords("EXCLUSION(");

                //Bifurcamos
                for (int i = 1; i < exclusionGrChunks.Count(); i++)
                {
                    //Limpiamos
                    string[] exclusionChunckTmp = exclusionGrChunks[i].ExtractWords(")")[0].
                        Replace("!", "").
                        Replace("&", "").
                        Replace(" ", "").
                        Replace("\"", "").
                        Trim().
                        ExtractWords(",");

                    //Montamos la lista
                    if (_ExclusionElems == null)
                    {
                        _ExclusionElems = new List<List<string>>();
                    }

                    _ExclusionElems.Add(exclusionChunckTmp.ToList());
                }
            }
        }

        /// <summary>
        /// Metodo que agrupa los Force
        /// </summary>
        /// <param name="script">Script a examinar</param>
        public void BuildForceElems(string script)
        {
            if (!string.IsNullOrEmpty(script) && script.ToLower().Contains("force"))
            {
                //Obtenemos los force correspondientes ya que uno mismo puede contener varios
                string[] exclusionGrChunks = script.ExtractWords("FORCE(");

                //Bifurcamos
                for (int i = 1; i < exclusionGrChunks.Count(); i++)
                {
                    //Limpiamos
                    string[] exclusionChunckTmp = exclusionGrChunks[i].ExtractWords(")")[0].
                        Replace(" ", "").
                        Replace("\"", "").
                        Trim().
                        ExtractWords(",");

                    //Montamos la lista
                    if (_ForceElems == null)
                    {
                        _ForceElems = new List<List<ExclusionForceElem>>();
                    }

                    _ForceElems.Add(new List<ExclusionForceElem>());

                    foreach (var chunktmp in exclusionChunckTmp)
                    {
                        // Each FORCE(...) call becomes its own group, appended at the end.
                        _ForceElems[_ForceElems.Count - 1].Add(new ExclusionForceElem(chunktmp));
                    }
                }
            }
        }

        /// <summary>
        /// Metodo para saber si un elemento esta en la lista de exclusion
        /// </summary>
        /// <param name="blockCode">Codigo que contiene la exclusion</param>
        /// <param name="blockCodeSearch">Codigo a buscar si esta en la exclusion</param>
        /// <returns>Devuelve true si existe, en caso contrario false</returns>
        public bool EnMiLista(string blockCode, string blockCodeSearch)
        {
            bool resp = false;

            if (_ExclusionElems != null)
            {
                for (int i = 0; i < _ExclusionElems.Count; i++)
                {
                    // Both codes must share one group and differ; a code never excludes itself.
                    resp = _ExclusionElems[i].Contains(blockCode) && _ExclusionElems[i].Contains(blockCodeSearch) && blockCodeSearch != blockCode;

                    if (resp)
                    {
                        break;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Busca si está activo tanto por un codigo como por otro
        /// </summary>
        /// <param name="blockCode">Código a buscar</param>
        /// <param name="blockCodeSearch">Codigo a buscar</param>
        /// <returns>Devuelve true si se pueden activar los dos, en caso contrario false</returns>
        public bool EnMiListaForce(string blockCode, string blockCodeSearch)
        {
            bool resp = false;

            if (_ForceElems != null)
            {
                for (int i = 0; i < _ForceElems.Count; i++)
                {
                    // Same rule as EnMiLista for force groups, ignoring the state prefixes.
                    resp = _ForceElems[i].Where(x => x.Elem == blockCode).Any() && _ForceElems[i].Where(x => x.Elem == blockCodeSearch).Any()
                        && blockCodeSearch != blockCode;

                    if (resp)
                    {
                        break;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Metodo para desactivar el componente si es necesario, el value indica el valor que debe tener el componente del que dependemos
        /// </summary>
        /// <param name="blockCode">Codigo que me ordena activar</param>
        /// <param name="blockCodeSearch">Codigo a activar si no se cumple la condicion</param>
        /// <returns></returns>
        public bool EnableComponent(string blockCode, string blockCodeSearch, bool selected, ref bool setValue)
        {
            bool resp = false;
            // setValue reports whether a matching rule was found; the return value is only
            // meaningful when it is true.
            setValue = false;

            if (_ForceElems != null)
            {
                //Miramos si esta el codigo
                for (int i = 0; i < _ForceElems.Count; i++)
                {
                    //Variable para efectuar el force
                    ExclusionForceElem tmp;

                    if (selected)
                    {
                        //Almacenamos en true si el codigo padre esta force
                        tmp = _ForceElems[i].Where(x => x.Elem == blockCode && x.Checked == "&").FirstOrDefault();

                        if (!_ForceElems[i].Where(x => x.Elem == blockCodeSearch).Any() || tmp == null)
                        {
                            continue;
                        }

                        // The result is whether blockCodeSearch is itself marked "&" in the first
                        // matching group.
                        resp = _ForceElems[i].Where(x => x.Elem == blockCodeSearch).FirstOrDefault().Checked == "&";

                        setValue = true;
                        break;
                    }
                    else
                    {
                        //Almacenamos en true si el codigo padre esta force
                        tmp = _ForceElems[i].Where(x => x.Elem == blockCode && x.Checked == "!").FirstOrDefault();

                        if (_ForceElems[i].Where(x => x.Elem == blockCodeSearch).Any() && tmp != null)
                        {
                            resp = _ForceElems[i].Where(x => x.Elem == blockCodeSearch).FirstOrDefault().Checked == "&";

                            setValue = true;
                            break;
                        }
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// En caso de trome en la condición de variable normaliza el texto a un estilo más aceptable
        /// </summary>
        /// <param name="script">Script a normalizar</param>
        /// <returns>Script normalizado</returns>
        public string NormaliceScript(string script)
        {
            //Removemos
            script = script.Replace(System.Environment.NewLine, " ");

            //Removemos replicas de espacios
            script = script.Replace("  ", " ");

            //Removemos + y el espacio previo
            script = script.Replace(" + ", "+");

            //Buscamos a ver si es una variable
            int ind = script.LastIndexOf("@VAR");

            // Only the last "@VAR" counts, and one at position 0 is skipped.
            if (ind > 0)
            {
                // Splits the script after the first ")" following @VAR, putting the rest on a new
                // line; if no ")" follows, prev is -1 and inicio is empty.
                var prev = script.IndexOf(")", ind);

                string inicio = script.Substring(0, prev + 1);

                string resto = script.Substring(prev + 1).TrimStart();


                script = inicio + System.Environment.NewLine + resto;
            }

            return script;
        }
        #endregion

        #region Classes
        //Clase para la gestion de la lista de Force
        public class ExclusionForceElem
        {
            public string Elem;
            public string Checked;

            public ExclusionForceElem()
            {

            }

            public ExclusionForceElem(string elem)
            {
                // First character is the state ("&" or "!") and the rest is the code: "&A12" gives
                // Checked "&" and Elem "A12". An empty chunk throws here.
                Checked = elem[0].ToString();
                Elem = elem.Substring(1);
            }
        }
        #endregion
    }
}
