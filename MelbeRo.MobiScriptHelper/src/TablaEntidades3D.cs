/*
 * Keeps the list of 3D solid entities for a catalog and writes new ones back to it. Carga builds
 * one Entidad3D per line of the solid-entities table, reading its values and optionally its
 * primitives. AddWrite adds a new entity to the list and then writes that last item to the catalog
 * by its reference. Entities reach the catalog handle, file path and key through this table, and
 * Save writes the catalog to that path.
 */
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using KD.SDK.CatalogEnum;


namespace MelbeRo.MobiScriptHelper
{
    public class TablaEntidades3D : List<Entidad3D>
    {
        Catalog _Catalog;
        Appli _Appli;
        string _FicheroCatalogo;
        string _ClaveCatalogo;                
     
        public TablaEntidades3D(Appli appli, string ficheroCatalogo, string claveCatalogo)
        {
            _Appli = appli;
            _Catalog = appli.Catalog;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
            // An empty path falls back to the catalog's config file name.
            if (string.IsNullOrEmpty(_FicheroCatalogo))
                _FicheroCatalogo = _Catalog.GetInfo(KD.SDK.CatalogEnum.InfoId.ConfigFileNm);                        
        }

        public int NEntidades
        {
            get
            {
                return _Catalog.TableGetLinesNb(TableId.CatalogSolidEntitiesMd, -1);
            }
        }

        public Catalog CurrentCatalog
        {
            get
            {
                return _Catalog;
            }
        }
     
        public string FicheroCatalogo
        {
            get
            { 
                return _FicheroCatalogo;   
            }
        }
        
        public string ClaveCatalogo
        {
            get
            {
               return _ClaveCatalogo; 
            }
        }

        /// <summary>
        /// Same count as NEntidades, but returns 0 instead of reading the catalog when no
        /// application was given.
        /// </summary>
        public int NEntidades3D
        {
            get
            {
                int nEntidades = 0;
                if (_Appli != null)
                    nEntidades = _Appli.Catalog.TableGetLinesNb(TableId.CatalogSolidEntitiesMd, -1);
                else
                    nEntidades = 0;
                return nEntidades;
            }
        }

        /// <summary>
        /// Appends to whatever the list already holds. Each entity's Rank is its line index in the
        /// table, and the return value is the number of lines read.
        /// </summary>
        public int Carga(bool cargaPrimitivas = false)
        {
            int nEntidades = NEntidades3D;
            for (int i = 0; i < nEntidades; i++)
            {
                Entidad3D entidad = new Entidad3D(this);
                entidad.Rank = i;
                entidad.Read(-1, i);
                if (cargaPrimitivas)
                    entidad.CargaPrimitivas(i);
                this.Add(entidad);
            }
            return nEntidades;
        }

        /// <summary>
        /// Each rank is a list position; it matches the table line only when the list was filled by
        /// Carga starting empty.
        /// </summary>
        public void CargaPrimitivas(List<int> ranks)
        {
            int nEntidades = NEntidades3D;
            for (int i = 0; i < ranks.Count; i++)
            {
                CargaPrimitivasEntidad(ranks[i]);
            }
        }

        public void CargaPrimitivasEntidad(int rank)
        {            
            // An index beyond the list throws ArgumentOutOfRangeException.
            Entidad3D entidad = this[rank];
            entidad.CargaPrimitivas(rank);
        }

        /// <summary>
        /// A new entity built from this one's values and primitives is added and written, with its
        /// Rank passed as the rank; the given entity itself is not added.
        /// </summary>
        public void AddWriteByReferencia(Entidad3D entidad)
        {
            AddWrite(entidad.Referencia, entidad.Ancho, entidad.Profundidad,
               entidad.Altura, entidad.Alisado, entidad.No, entidad.Angulo,
               entidad.AnguloV, entidad.Apertura, entidad.Izquierda, entidad.Cerrado,
               entidad.NBloques, entidad.Rank, 0, entidad.Primitivas3D);
        }

        /// <summary>
        /// String values go through Add, where unparseable text becomes 0. WriteByReferencia then
        /// receives 0 as its first argument and the caller's rank as its second.
        /// </summary>
        public void AddWrite(string referencia, string ancho, string profundidad, string altura, string alisado, string no, string angulo, string anguloV, string apertura, string izquierda, string cerrado, string nBloques, int rank, int line)
        {
            // Añadimos la entidad a la tabla interna.
            Add(referencia, ancho, profundidad, altura, alisado, no, angulo, anguloV, apertura, izquierda, cerrado, nBloques);
            // Escribimos en el catálogo la última entrada insertada (que es la entidad que hemos añadido).
            Entidad3D entidad = Enumerable.Last(this);
            if (entidad != null)
                entidad.WriteByReferencia(0, rank);          
        }

        public void AddWrite(string referencia, int ancho, int profundidad, int altura, int alisado, int no, int angulo, int anguloV, int apertura, int izquierda, int cerrado, int nBloques, int rank, int line, TablaPrimitivas3D primitivas = null)
        {
            // Añadimos la entidad a la tabla interna.
            Add(referencia, ancho, profundidad, altura, alisado, no, angulo, anguloV, apertura, izquierda, cerrado, nBloques);
            // Escribimos en el catálogo la última entrada insertada (que es la entidad que hemos añadido).
            Entidad3D entidad = Enumerable.Last(this);
            // Primitives are copied into the new entity before the write, so it is written with
            // them.
            if (primitivas != null)
            {
                foreach (var prim in primitivas)
                    entidad.Primitivas3D.AddPrimitiva(prim);
            }
            if (entidad != null)            
                entidad.WriteByReferencia(0, rank);
            
        }

        public void Add(string referencia, string ancho, string profundidad, string altura, string alisado, string no, string angulo, string anguloV, string apertura, string izquierda, string cerrado, string nBloques)
        {
            // Each value that fails to parse, including null or empty text, stays 0.
            int nAncho = 0, nProfundidad=0, nAltura=0, nAlisado=0, nNo=0, nAngulo=0, nAnguloV=0, nApertura=0, nIzquierda=0, nCerrado=0, nNBloques=0;
            int.TryParse(ancho, out nAncho);
            int.TryParse(profundidad, out nProfundidad);
            int.TryParse(altura, out nAltura);
            int.TryParse(alisado, out nAlisado);
            int.TryParse(no, out nNo);
            int.TryParse(angulo, out nAngulo);
            int.TryParse(anguloV, out nAnguloV);
            int.TryParse(apertura, out nApertura);
            int.TryParse(izquierda, out nIzquierda);
            int.TryParse(cerrado, out nCerrado);
            int.TryParse(nBloques, out nNBloques);

            Add(referencia, nAncho, nProfundidad, nAltura, nAlisado, nNo, nAngulo, nAnguloV, nApertura, nIzquierda, nCerrado, nNBloques);
        }

        public void Add(string referencia, int ancho, int profundidad, int altura, int alisado, int no, int angulo, int anguloV, int apertura, int izquierda, int cerrado, int nBloques)
        {
            Entidad3D entidad = new Entidad3D(referencia, ancho, profundidad, altura, alisado, no, angulo, anguloV, apertura, izquierda, cerrado, nBloques, this);
            base.Add(entidad);
        }

        public Entidad3D Last
        {
            get
            {
                // Returns null on an empty list instead of throwing.
                return this.LastOrDefault();
            }
        }

        public bool Save()
        {
            // Saves to the path chosen in the constructor and returns the catalog's result.
            return _Appli.Catalog.FileSave(_FicheroCatalogo);
        }
    }
}
