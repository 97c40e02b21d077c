/*
 * Keeps a list of Correccion records and looks up a stored integer Valor by its Referencia string.
 * The Add overload builds each record with a back-reference to the list that owns it, and
 * CorregirMedida returns the first matching Valor, or zero when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using KD.SDK;

namespace AsistElectro.Classes
{
    public class ListaCorreccion : List<Correccion>
    {
        /// <summary>
        /// Records added through this overload point back to this list through ListaCorrecciones;
        /// records passed to the inherited Add(Correccion) keep whatever list they were built with.
        /// </summary>
        public void Add(string referencia, int medida, int posicion, int valor)
        {
            base.Add(new Correccion(this, referencia, medida, posicion, valor));
        }

        /// <summary>
        /// Matches on Referencia alone, ignoring Medida and Posicion, and returns the Valor of the
        /// earliest added match: with entries ("A", 0, 0, 5) and ("A", 1, 0, 7), "A" gives 5 and
        /// "B" gives 0, so a stored 0 and no match look the same.
        /// </summary>
        public int CorregirMedida(string referencia)
        {
            int salida = 0;

            if (this.Where(x => x.Referencia == referencia).Any())
            {
                salida = this.Where(x => x.Referencia == referencia).First().Valor;
            }

            return salida;
        }
    }

    public class Correccion
    {
        public const int DIMX = 0;
        public const int DIMY = 1;
        public const int DIMZ = 2;

        private ListaCorreccion _ListaCorrecciones;
        private string _Referencia;
        private int _Medida;
        private int _Posicion;
        private int _Valor;

        public Correccion() { }

        public Correccion(ListaCorreccion listaCorrecciones, string Referencia, int Medida, int Posicion, int Valor) 
        {
            _ListaCorrecciones = listaCorrecciones;
            _Referencia = Referencia;
            _Medida = Medida;
            _Posicion = Posicion;
            _Valor = Valor;
        }

        public ListaCorreccion ListaCorrecciones
        {
            get
            {
                return _ListaCorrecciones;
            }
            set
            {
                _ListaCorrecciones = value;
            }
        }

        public string Referencia
        {
            get
            {
                return _Referencia;
            }
            set
            {
                _Referencia = value;
            }
        }

        public int Medida
        {
            get
            {
                return _Medida;
            }
            set
            {
                _Medida = value;
            }
        }
        
        public int Posicion
        {
            get
            {
                return _Posicion;
            }
            set
            {
                _Posicion = value;
            }
        }

        public int Valor
        {
            get
            {
                return _Valor;
            }
            set
            {
                _Valor = value;
            }
        }

    }
}
