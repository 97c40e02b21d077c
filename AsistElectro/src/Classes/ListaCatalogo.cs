using System.Collections.Generic;
using KD.SDK;
using System.Linq;

namespace AsistElectro.Classes
{
    /// <summary>
    /// Lista de Catalogos.
    /// </summary>
    public class ListaCatalogo : List<AsistElectroCatalogo>
    {
        /// <summary>
        /// The list argument is ignored; this only appends.
        /// </summary>
        public void Add(AsistElectroCatalogo catalogo, ListaCatalogo lista)
        {
            base.Add(catalogo);
        }
        /// <summary>
        /// Añade catálogo a la lista.
        /// </summary>
        /// <param name="nombre">Nombre del catálogo</param>
        /// <param name="cargado">Si se ha cargado o no.</param>
        /// <param name="clave">Clave de desencriptación del catálogo</param>
        /// <param name="nombreArchivo">Nombre del archivo</param>
        public void Add(string nombre, bool cargado, string clave, string nombreArchivo)
        {
            this.Add(new AsistElectroCatalogo(nombre, cargado, clave, nombreArchivo, this));
        }

        /// <summary>
        /// Only catalogues flagged as listed are included, ordered by display name. Selection
        /// indexes refer to this order, not to the list's own order.
        /// </summary>
        public List<AsistElectroCatalogo> ListaAsistente
        {
            get { return this.Where(x => x.EnLista).OrderBy(x => x.Nombre).ToList(); }
        }
    }
}
