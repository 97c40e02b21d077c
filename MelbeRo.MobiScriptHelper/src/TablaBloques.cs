/*
 * Holds the blocks of one catalog chapter, or of every chapter when Carga loops over them,
 * together with the catalog file and key used to open the catalog. Blocks are loaded either from
 * the catalog tables or from exported text lists, chosen by a loadCatalog flag. Each block gets
 * RankArticulos, the index of its first article line: the article lines of earlier chapters plus
 * those of earlier blocks in the same chapter. _QuantityBlocks carries that running total from one
 * chapter to the next in a loop. The Add and AddWrite members append new blocks and write them,
 * with their articles, to given catalog positions.
 */
using KD.SDK;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeRo.MobiScriptHelper
{
    public class TablaBloques : List<Bloque>
    {
        // Fields
        private Seccion _Parent = null;
        private Appli _Appli = null;
        private Catalog _Catalog = null;
        private List<Articulo> _ListadoArticulos = null;
        /// <summary>
        /// Running count of article lines up to the end of the last chapter loaded from the
        /// catalog; Carga sets it to zero and RankArticulos reads it in a loop.
        /// </summary>
        int _QuantityBlocks;
        /// <summary>
        /// -1 means the count is not yet computed. It is cached on first read and reset when a
        /// chapter is loaded.
        /// </summary>
        int _NArticulos = -1;
        // Methods
        public TablaBloques(Appli appli,string ficheroCatalogo, string claveCatalogo, Seccion secc = null, bool loadCatalog=true) 
        {
            this._Appli = appli;
            this._Catalog = appli.Catalog;
            this._FicheroCatalogo = ficheroCatalogo;
            this._ClaveCatalogo = claveCatalogo;
            // Without a section, a new one is built on a new TablaSecciones for the same
            // application, so ParentSeccion.Parent can be reached by RankArticulos and
            // LoadByRankList.
            this._Parent = secc ?? new Seccion(new TablaSecciones(appli, loadCatalog));
            this._ListadoArticulos = new List<Articulo>();
            _QuantityBlocks = 0;
            if (loadCatalog)
                ResetTablaBloques(this._FicheroCatalogo,this._ClaveCatalogo);
        }

        #region propiedades
        public Appli CurrentAppli
        {
            get { return _Appli; }
        }

        /// <summary>
        /// Reads the application's catalog on every call, while _Catalog keeps the one captured by
        /// the constructor.
        /// </summary>
        public Catalog CurrentCatalog
        {
            get { return _Appli.Catalog; }
        }

        private int _Rank;
        public int Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }
        public int NArticulos
        {
            // Blocks added afterwards through Add are not counted until the next chapter load
            // resets the cache.
            get { if (_NArticulos < 0) {
                _NArticulos = this.Sum(x => x.NArticulos);
              }
              return _NArticulos; }
            
        }

        // Properties
        private string _FicheroCatalogo;
        public string FicheroCatalogo
        {
            get
            {
                return this._FicheroCatalogo;
            }
            set
            {
                this._FicheroCatalogo = value;
            }
        }

        private string _ClaveCatalogo;
        public string ClaveCatalogo
        {
            get
            {
                return this._ClaveCatalogo;
            }
            set
            {
                this._ClaveCatalogo = value;
            }
        }


        public Seccion ParentSeccion
        {
            get { return _Parent; }
        }
        #endregion

        public void ResetTablaBloques(string ficheroCatalogo, string claveCatalogo)
        {
            // The file is loaded when the catalog is not loaded, or when it is loaded but its
            // lines table at rank -1 has no lines.
            if (!_Catalog.IsLoaded())
            {
                _Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
            }
            else
            {
                int nSecciones = _Catalog.TableGetLinesNb(CatalogEnum.TableId.catalogTableLines, -1);
                if(nSecciones<=0)
                    _Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
            }
        }

        /// <summary>
        /// Loads the blocks of every chapter into the list; the article-line counter is reset so
        /// RankArticulos can add chapter by chapter.
        /// </summary>
        public void Carga()
        {
            _QuantityBlocks = 0;
            int nCapitulos = _Catalog.TableGetLinesNb(CatalogEnum.TableId.catalogTableChapters, -1);
            for (int i = 0; i < nCapitulos; i++)
            {
                // enBucle true keeps the earlier chapters' blocks and makes RankArticulos continue
                // from _QuantityBlocks, and loadCatalog true reads the catalog tables.
                LoadByRank(i, true, true,true);
            }
        }

        public void LoadByRank(int rank, bool loadPrices=false, bool enBucle=false, bool loadCatalog=true)
        {
            if(loadCatalog)
                LoadByRankCatalog(rank,loadPrices,enBucle);
            else
                LoadByRankList(rank,loadPrices,enBucle);
        }
        private void LoadByRankCatalog(int rank, bool loadPrices, bool enBucle)
        {
            // Outside a loop the list holds one chapter only.
            if (!enBucle) this.Clear();
            this.Rank = rank;
            _NArticulos = -1;
            int nBloques = _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.catalogTableGroups, rank);
            int rangoArticulos = RankArticulos(rank, enBucle);
            int j = 0;
            Bloque newBloque = null;
            // Each block starts with the chapter's block count as NBloques, then Read fills it
            // from line i of the groups table, and whatever NBloques holds afterwards is its span
            // of article lines. Example: starting at 10, blocks with NBloques 2 and 3 get
            // RankArticulos 10 and 12, and _QuantityBlocks ends at 15.
            for (int i = 0; i < nBloques; i++)
            {
                newBloque = new Bloque(this, _FicheroCatalogo, _ClaveCatalogo);
                newBloque.NBloques = nBloques;
                newBloque.Read(rank, i);
                newBloque.RankArticulos = rangoArticulos+j;
                j += newBloque.NBloques;
                newBloque.LoadArticulos(loadPrices, true, null);
                base.Add(newBloque);
            }
            // Stored so the next chapter of a loop starts where this one ended.
            _QuantityBlocks = rangoArticulos + j;
        }

        private void LoadByRankList(int rank, bool loadPrices, bool enBucle)
        {
            // Always clears, whatever enBucle says; enBucle only affects where the article
            // numbering starts.
            this.Clear();
            this.Rank = rank;
            _NArticulos = -1;
            int rangoArticulos = RankArticulos(rank, enBucle);
            int j = 0;
            Bloque newBloque = null;
            string sec = _Appli.CatalogGetBlocksList(_FicheroCatalogo, rank, true, "@c;@n;@de;@r;@s##");
            string[] bloques = MobiScriptTableItem.SplitForDataList(sec, "##");
            // Stops before the last item, the empty one after the final "##".
            for (int i = bloques.Count() - 1, j1 = 0; j1 < i; j1++)
            {
                string linea = bloques[j1];
                var datos = MobiScriptTableItem.SplitForDataList(linea, ";");
                string articulosBlock = _Appli.CatalogGetArticlesList(_FicheroCatalogo, rangoArticulos + j1, true, "@n;@w;@d;@h;@ht##");
                newBloque = new Bloque(this, _FicheroCatalogo, _ClaveCatalogo);
                // One article line per "##"-ended item; the trailing empty item is not counted.
                newBloque.NBloques = MobiScriptTableItem.SplitForDataList(articulosBlock, "##").Count()-1;
                newBloque.RankArticulos = rangoArticulos + j;
                j += newBloque.NBloques;
                // Fields follow the request format: Codigo, DescripcionCorta, Descripcion, Rank,
                // Script.
                newBloque.Codigo = datos[0];
                newBloque.DescripcionCorta = datos[1];
                newBloque.Descripcion = datos[2];
                int it;
                // A rank that does not parse becomes 0.
                int.TryParse(datos[3], out it);
                // Column @r is the block's rank in the blocks table.
                newBloque.Rank = it;
                newBloque.Script = datos[4];
                newBloque.LoadArticulos(loadPrices, this._Parent.Parent.LoadCatalog,articulosBlock);
                base.Add(newBloque);

            }
        }

        /// <summary>
        /// In a loop it is the article lines of the chapters loaded before, which LoadByRankCatalog
        /// counts after each chapter. Otherwise it sums column 3 of each block in the earlier chapters, or counts
        /// blocks from the exported lists.
        /// </summary>
        private int RankArticulos(int rankCapitulo, bool enBucle=false)
        {
            int rankArticulos = 0;
            // The running total is used only in catalog mode; list mode recounts through
            // RankFromCatalogList.
            if (enBucle && ParentSeccion.Parent.LoadCatalog)
            {
                rankArticulos = _QuantityBlocks;
            }
            else
            {
                if (ParentSeccion.Parent.LoadCatalog)
                {
                    for (int i = 0; i < rankCapitulo; i++)
                    {
                        int nBloques = _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.catalogTableGroups, i);
                        for (int j = 0; j < nBloques; j++)
                        {
                            // Column 3 of the block's line in the groups table holds its
                            // article-line count, and a non-numeric value adds 0. Example:
                            // chapters 0 and 1 with counts 2, 3 and 1 give 6 for chapter 2.
                            string rankBlock = _Appli.Catalog.TableGetLineInfo(CatalogEnum.TableId.catalogTableGroups, i, j, 3);
                            int itemp;
                            int.TryParse(rankBlock, out itemp);
                            rankArticulos += itemp;
                        }
                    }
                }
                else
                {
                    rankArticulos = RankFromCatalogList(rankCapitulo);
                }
            }
            return rankArticulos;
        }

        private int RankFromCatalogList(int rankCapitulo)
        {
            int rank = 0;
            string secciones = ParentSeccion.Parent.CurrentAppli.CatalogGetSectionsList(_FicheroCatalogo,true, "@n;");
            var nSecciones = MobiScriptTableItem.SplitForDataList(secciones, ";");
            for (int i = 0; i < rankCapitulo; i++)
            {
                string bloques = ParentSeccion.Parent.CurrentAppli.CatalogGetBlocksList(_FicheroCatalogo, i, true, "@c;");
                var aBloques = MobiScriptTableItem.SplitForDataList(bloques, ";");
                // Each chapter's list ends with ';', so the item after it is dropped from the
                // count; a list split into "A", "B" and "" adds 2.
                rank += aBloques.Count() - 1;
            }
            return rank;
        }

        public List<Articulo> ListadoArticulos
        {
            // Built from the blocks' articles only while the cache is empty; once filled it is
            // returned as is, even if the blocks change later.
            get {
                if (_ListadoArticulos == null)
                    _ListadoArticulos = new List<Articulo>();
                if (_ListadoArticulos.Count == 0)
                {
                    foreach (Bloque bloque in this)
                    {
                        _ListadoArticulos.AddRange(bloque.Articulos.ToList());
                    }
                }
                return _ListadoArticulos;
            }
        }

        public Bloque AddByCodigo(string code, string script, string reference, int nBlocks, string instalType, int alturaInstal, 
            string tarificacion, string familia, string longDescription, int rank, int line)
        {
            // Last() is the block Add just appended, which is then written at rank and line
            // through WriteByCodigo.
            this.Add(code, script, reference, nBlocks, instalType, alturaInstal, tarificacion, familia,longDescription);
            Bloque nuevo = this.Last();
            nuevo.WriteByCodigo(rank, line);
            return nuevo;
        }

        public void AddWrite(Bloque bloque, int rank, int line, ref int rankArticulos, bool insert = false)
        {
            // Copies the source block, with an empty install type, into a new block that is
            // written at rank and line; the source block itself is not added.
            this.Add(bloque.Codigo, bloque.Script, bloque.DescripcionCorta, bloque.NBloques, "",bloque.AlturaInstal, 
                bloque.Tarificacion, bloque.Familia,bloque.Descripcion);
            Bloque nuevo = this.Last();
            nuevo.Write(rank, line, insert);
            int posArt = -1;
            foreach (Articulo art in bloque.Articulos)
            {
                // A negative rankArticulos is resolved once from the earlier chapters of rank, and
                // the resolved value stays in the caller's variable.
                if (rankArticulos < 0)
                {
                    rankArticulos = RankArticulos(rank);
                }
                nuevo.RankArticulos = rankArticulos;
                nuevo.Articulos.AddWrite(art.Referencia, art.Sentido, art.Ancho, art.Profundidad, art.Altura, -1, rankArticulos + (++posArt));
                
            }
            // Advances by the block's NBloques, not by the number of articles written, so the next
            // block starts after this block's span. A block with no articles leaves a negative
            // value unresolved before adding.
            rankArticulos += bloque.NBloques;
        }

        public void AddWrite(string reference, int nBlocks, int alturaInstal, string tarifacion, string familia,string descripcion, int rank, int line)
        {
            this.Add("" , "", reference , nBlocks,"", alturaInstal, tarifacion, familia,descripcion);
            Bloque nuevo = this.Last();
            nuevo.Write(rank, line, false);
        }

        public void Add(string reference, int nBlocks, int alturaInstal, string tarifacion, string familia,string descripcion)
        {
            this.Add("", "", reference, nBlocks, "",alturaInstal, tarifacion, familia,descripcion);
        }
        public void Add(string code, string script, string reference, int nBlocks, 
            string instalType, int alturaInstal, string tarificacion, string familia, string longDescription)
        {
            Bloque b = new Bloque(code, script, reference, nBlocks, instalType,alturaInstal, tarificacion, familia, longDescription,this);
            base.Add(b);
        }

        public Bloque Last()
        {
            // LastOrDefault gives null on an empty table instead of throwing, so callers that use
            // it right after Add get the block just added.
            return this.LastOrDefault();
        }

        public void BorrarScript(int rank, int line)
        {
            BorrarScripts(rank, line, 1);
        }
        public void BorrarScripts(int rank, int line, int nScripts=1)
        {
            // A scratch block tied to this table only runs DeleteLines for nScripts lines from
            // rank and line; it is never added to the list.
            Bloque borrado = new Bloque(this);
            borrado.DeleteLines(rank, line,nScripts);
            borrado = null;
        }

    }

}
