/*
 * Builds a DataTable listing the excluded document lines, one row each, for display on this form.
 * The numeric columns carry a display mask, and the Cajas, Peso, Talla and Color columns are
 * dropped afterwards depending on global settings. A stock controller tied to the source
 * document's warehouse is also created lazily for the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.global.Diccionarios;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        /// <summary>
        /// Built on first read from the warehouse of the source document header, accessed through
        /// dynamic so the member lookup happens at runtime; setting null makes the next read build
        /// a new one.
        /// </summary>
        private ControladorStockCaptura ControladorStock
        {
            get
            {
                if (_oControladorStock == null)
                    _oControladorStock = new ControladorStockCaptura(((dynamic)_DocumentoOrigen)._Cabecera._Almacen);

                return _oControladorStock;
            }
            set { _oControladorStock = value; }
        }

        /// <summary>
        /// Rows follow the list order; an empty list yields a table with columns but no rows.
        /// </summary>
        private DataTable CrearDataTable(List<LineaDetalleId> lineasExcluidas)
        {
            var bindingSource = new DataTable();

            var colSerie = new DataColumn("Serie", typeof(string));
            var colDocumento = new DataColumn("Documento", typeof(string));
            var colArticulo = new DataColumn("Artículo", typeof(string));
            var colTalla = new DataColumn("Talla", typeof(string));
            var colColor = new DataColumn("Color", typeof(string));
            var colUndadesDataColumn = new DataColumn("Unidades", typeof(Decimal));
            var colPesoDataColumn = new DataColumn("Peso", typeof(Decimal));
            var colCajasDataColumn = new DataColumn("Cajas", typeof(Decimal));

            bindingSource.Columns.AddRange(new DataColumn[] { colSerie, colDocumento, colArticulo, colTalla, colColor, colUndadesDataColumn, colPesoDataColumn, colCajasDataColumn });

            // The mask is stored as the extended property "Mascara" so whoever binds the table can
            // format the column; only these three decimal columns get one.
            bindingSource.Columns["Unidades"].ExtendedProperties.Add("Mascara", new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades))._Mascara_Net);
            bindingSource.Columns["Peso"].ExtendedProperties.Add("Mascara", new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascarapeso))._Mascara_Net);
            bindingSource.Columns["Cajas"].ExtendedProperties.Add("Mascara", new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascaracajas))._Mascara_Net);

            // Rows are filled with every column before any removal, so values in columns dropped
            // later simply disappear from all rows.
            foreach (var linea in lineasExcluidas)
            {
                var row = bindingSource.NewRow();

                row.SetField("Serie", linea.GetLetra());
                row.SetField("Documento", linea.GetDocumento());
                row.SetField("Artículo", linea.Articulo);
                row.SetField("Talla", linea.Talla);
                row.SetField("Color", linea.Color);
                row.SetField("Unidades", linea.Unidades);
                row.SetField("Peso", linea.Peso);
                row.SetField("Cajas", linea.Cajas);

                bindingSource.Rows.Add(row);
            }

            // A null setting reads as false through Convert.ToBoolean, which removes the matching
            // column below.
            bool bTrabajaCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            bool bTrabajaPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            bool bTrabajaTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

            if (!trabajaConCajas) bindingSource.Columns.Remove("Cajas");
            if (!bTrabajaPeso) bindingSource.Columns.Remove("Peso");
            // Talla and Color share the wl_color flag, so they are always removed together.
            if (!bTrabajaTallaColor)
            {
                bindingSource.Columns.Remove("Talla");
                bindingSource.Columns.Remove("Color");
            }

            // Callers must not assume a fixed column set, since it depends on the settings read
            // above.
            return bindingSource;
        }
    }
}
