/*
 * Holds one heading of a design as settable values: names and codes as strings, three prices as
 * doubles and a delivery date. The constructor creates an empty Model and empty finish and item
 * lists, so a new heading is filled by adding to them. The setters replace those objects without
 * any null check.
 */
using System;
using System.Collections.Generic;

namespace QuaneRix
{
    /// <summary>
    /// One heading of the design: its catalogue, topic, prices, model, finishes and items. Modelo,
    /// Acabados and Articulos are never null.
    /// </summary>
    public class Heading
    {
        private string _NombreModelo;
        private string _TopicCode;
        private string _FicheroCatalogo;
        private string _CatalogCode;
        /// <summary>
        /// Prices are stored as given, with no rounding or currency. PrecioVentaConIva is a
        /// separate stored value, not computed from PrecioVentaSinIva, so both must be set on their
        /// own.
        /// </summary>
        private double _PurchasePrice;
        private double _PrecioVentaSinIva;
        private double _PrecioVentaConIva;
        /// <summary>
        /// Until it is set, DeliveryDate holds DateTime.MinValue, the default of the struct.
        /// </summary>
        private DateTime _DeliveryDate;
        private Model _Modelo;
        private List<FinishModel> _Acabados;
        private List<Item> _Articulos;

        public Heading()
        {
            _Modelo = new Model();
            _Acabados = new List<FinishModel>();
            _Articulos = new List<Item>();
        }

        public string NombreModelo
        {
            get { return _NombreModelo; }
            set { _NombreModelo = value; }
        }

        public string TopicCode
        {
            get { return _TopicCode; }
            set { _TopicCode = value; }
        }

        public string FicheroCatalogo
        {
            get { return _FicheroCatalogo; }
            set { _FicheroCatalogo = value; }
        }

        public string CatalogCode
        {
            get { return _CatalogCode; }
            set { _CatalogCode = value; }
        }

        public double PurchasePrice
        {
            get { return _PurchasePrice; }
            set { _PurchasePrice = value; }
        }

        public double PrecioVentaSinIva
        {
            get { return _PrecioVentaSinIva; }
            set { _PrecioVentaSinIva = value; }
        }

        public double PrecioVentaConIva
        {
            get { return _PrecioVentaConIva; }
            set { _PrecioVentaConIva = value; }
        }

        public DateTime DeliveryDate
        {
            get { return _DeliveryDate; }
            set { _DeliveryDate = value; }
        }

        public Model Modelo
        {
            get { return _Modelo; }
            set { _Modelo = value; }
        }

        public List<FinishModel> Acabados
        {
            get { return _Acabados; }
            set { _Acabados = value; }
        }

        public List<Item> Articulos
        {
            get { return _Articulos; }
            set { _Articulos = value; }
        }
    }
}
