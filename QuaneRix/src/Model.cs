/*
 * Model holds a name, code, description and ColumnaPuntos text. In Item, the root item's
 * Descripcion compares the heading model's Codigo with the item's own model's Codigo and, when
 * they differ, appends "Modelo : Nombre (Codigo)".
 */
namespace QuaneRix
{
    public class Model
    {
        private string _Nombre;
        private string _Codigo;
        private string _Descripcion;
        private string _ColumnaPuntos;


        /// <summary>
        /// Every field starts as an empty string rather than null.
        /// </summary>
        public Model()
        {
            _Descripcion = "";
            _Nombre = "";
            _Codigo = "";
            _ColumnaPuntos = "";
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public string ColumnaPuntos
        {
            get { return _ColumnaPuntos; }
            set { _ColumnaPuntos = value; }
        }

      
    }
}
