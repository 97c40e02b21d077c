/*
 * Groups an article's price row by column title so callers can pick the prices that apply.
 * ArticuloPrecioHelper walks the price columns from index 2 on and asks the catalog for each
 * column's title in the prices table. It feeds each title and value to
 * ListaArticuloPrecioGrupo.Add, which keeps the column titled "Precio" aside and filters the rest.
 * Each ArticuloPrecioGrupo takes its group from the title text after ':' when there is one.
 * EfectivePriceList prefers grouped prices ordered by number, then ungrouped ones, then the
 * "Precio" column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    public class ArticuloPrecioHelper
    {
        #region atributos

        Articulo _Articulo;
        public string Referencia
        {
            get {
                string referencia = "";
                if (_Articulo != null)
                    referencia = _Articulo.Referencia;
                return referencia; }
        }
        Catalog _Catalog;
        ListaArticuloPrecioGrupo _ListaArticuloPrecioGrupo;

        #endregion

        #region constructores

        /// <summary>
        /// Groups the prices at once only when the article has a price item; reading PrecioItem
        /// here may start its lookup in the block.
        /// </summary>
        public ArticuloPrecioHelper(Articulo articulo,Catalog catalog)
        {
            _Articulo = articulo;
            _Catalog = catalog;
            if (_Articulo.PrecioItem != null)
                Inicializa();

        }

        #endregion constructores

        public Articulo Articulo
        {
            get { return _Articulo; }
            set { _Articulo = value; }
        }

        public ListaArticuloPrecioGrupo ListaArticuloPrecioGrupo
        {
            get { if (_ListaArticuloPrecioGrupo == null) _ListaArticuloPrecioGrupo = new ListaArticuloPrecioGrupo(); return _ListaArticuloPrecioGrupo; }
            set { _ListaArticuloPrecioGrupo = value; }
        }
        /// <summary>
        /// Rebuilds the list from scratch and needs PrecioItem to be non-null. An article with no
        /// positive Rank gets one from the lines-table line matching its Referencia, and that value
        /// is stored back on the article.
        /// </summary>
        public void Inicializa()
        {            
            if (_Articulo.PrecioItem.Precios != null)
            {
                _ListaArticuloPrecioGrupo = new ListaArticuloPrecioGrupo();
                if (_Articulo.Rank <= 0)
                {
                    _Articulo.Rank = _Catalog.TableGetLineRankFromName(CatalogEnum.TableId.catalogTableLines, -1, 0, _Articulo.Referencia, false);
                }
                var rankColumnas = _Articulo.PrecioItem.Precios.Count;
                // Columns 0 and 1 are skipped, and each later value is added under its column
                // title. Add may refuse a value, for example a grouped "0" price.
                for (int i = 2; i < _Articulo.PrecioItem.Precios.Count; i++)
                {
                    string columnTitle = _Catalog.TableGetColumnTitle(CatalogEnum.TableId.catalogTablePrices, -1, _Articulo.Rank, rankColumnas,i);
                    var artPrecioGrupo = _ListaArticuloPrecioGrupo.Add(columnTitle, _Articulo.PrecioItem.Precios[i]);

                }
            }
        }
    }

    public class ListaArticuloPrecioGrupo : List<ArticuloPrecioGrupo>
    {
        ArticuloPrecioGrupo _PrecioColumnaInit = null;
        public ArticuloPrecioGrupo PrecioColumnaInit
        { get { return _PrecioColumnaInit; } }
        /// <summary>
        /// Example: entries with groups "3", "1" and "" give the "1" entry then the "3" entry, and
        /// a non-numeric group sorts first with GroupInt -1. With no grouped entries the ungrouped
        /// ones are returned. With neither, the result is a one-item list holding
        /// PrecioColumnaInit, which may be null.
        /// </summary>
        public List<ArticuloPrecioGrupo> EfectivePriceList
        {
            get
            {
                List<ArticuloPrecioGrupo> salida = this.Where(x => x.GroupsExists).OrderBy(x => x.GroupInt).ToList();
                if(salida==null || salida.Count==0)
                    salida = this.Where(x => x.GroupsExists == false).ToList();
                if(salida==null || salida.Count==0)
                {
                    if (salida == null)
                        salida = new List<ArticuloPrecioGrupo>();
                    salida.Add(PrecioColumnaInit);
                }
                return salida;
            }
        }
        public ArticuloPrecioGrupo Add(string columnTitle, string price, string group="")
        {
            ArticuloPrecioGrupo nuevo = new ArticuloPrecioGrupo(columnTitle, price,group);
            // The "Precio" column is kept aside, not in the list, and is still returned.
            if (columnTitle == "Precio")
                _PrecioColumnaInit = nuevo;
            else
            {
                bool anyadido = false;
                // A grouped price is added when no entry has the same group and price and the
                // price is neither empty nor "0". Otherwise an ungrouped, non-empty price is added
                // when no entry has the same title. A grouped duplicate also reaches that second
                // branch and is refused by its group test.
                if (!this.Where(x => x.Group == nuevo.Group && x.Price==nuevo.Price).Any() && !string.IsNullOrEmpty(nuevo.Group))
                {
                    if (!string.IsNullOrEmpty(price) && price != "0")
                    {
                        base.Add(nuevo);
                        anyadido = true;
                    }
                }
                else
                    if ( !string.IsNullOrEmpty(price) && !this.Where(x => x.ColumnTitle == nuevo.ColumnTitle).Any())
                {
                    if (string.IsNullOrEmpty(nuevo.Group))
                    {
                        base.Add(nuevo);
                        anyadido = true;
                    }
                }
                // Null tells the caller the value was refused.
                if (!anyadido)
                {
                    nuevo = null;
                }
            }
            return nuevo;
        }

        public ArticuloPrecioGrupo PriceByGroup(string group)
        {
            return this.Where(x => x.Group == group).FirstOrDefault();
        }
    }

    public class ArticuloPrecioGrupo
    {
        /// <summary>
        /// ColumnTitle is set first so ExtractGroup can fill the group from the title, and the
        /// group argument is used only when the title gave none. So "Price:2" with group "5" keeps
        /// group "2". The title must not be null, since ExtractGroup searches it.
        /// </summary>
        public ArticuloPrecioGrupo(string columntitle, string price, string group="")
        {
            this.ColumnTitle = columntitle;
            if (string.IsNullOrEmpty(this._Group))
                this._Group = group;
            this._Price = price;
        }
        string _Price;
        public string Price 
        { 
            get { return _Price; }
            set { _Price = value; }
        }

        string _Group;
        public string Group
        {
            // Never returns null, so the comparisons in Add and PriceByGroup treat a missing group
            // as "".
            get { if (_Group == null) _Group = ""; return _Group; }
            set { _Group = value; }
        }

        public int GroupInt
        {
            get {  int result; 
                // A group that does not parse, including "", gives -1.
                if (int.TryParse(this.Group, out result))
                    return result;
                return -1;
                }
        }

        string _ColumnTitle;
        public string ColumnTitle 
        { 
            get{ return _ColumnTitle;}
            set { _ColumnTitle = value;
                this.ExtractGroup(_ColumnTitle);
            }
        }

        bool _GroupsExists = false;
        public bool GroupsExists
        {
            get {
                return !string.IsNullOrEmpty(this._Group); }
        }

        /// <summary>
        /// Takes the text after the first ':' up to the next space, or to the end when there is
        /// none, so "Price:3 eur" and "Price:3" give group "3".
        /// </summary>
        private void ExtractGroup(string columnTitle)
        {
            // pos > 0 ignores a ':' in first place, and "Price:" yields group "", which
            // GroupsExists treats as no group.
            int pos = columnTitle.IndexOf(":");
            if (pos > 0)
            {
                string parseado = columnTitle.Substring(pos + 1);
                if (parseado.IndexOf(" ") >= 0)
                    parseado = parseado.Substring(0, parseado.IndexOf(" "));
                this._Group = parseado;
            }
        }
    }
}
