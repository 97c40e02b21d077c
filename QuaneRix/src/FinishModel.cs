namespace QuaneRix
{
    /// <summary>
    /// One finish (a Detail node): type, title, model, code and name. Tipo and Titulo start as
    /// empty strings, so they can be compared and lowered without a null check.
    /// </summary>
    public class FinishModel
    {
        private string _Tipo;
        private string _Titulo;
        private string _Modelo;
        private string _Codigo;
        private string _Nombre;

        public FinishModel()
        {
            _Tipo = "";
            _Titulo = "";
        }

        public string Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        public string Titulo
        {
            get { return _Titulo; }
            set { _Titulo = value; }
        }

        public string Modelo
        {
            get { return _Modelo; }
            set { _Modelo = value; }
        }

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }
    }
}
