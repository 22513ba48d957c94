/*
 * Button for purchase documents that works out a net unit purchase price for the article on the
 * current line and opens a sales-price change form with it. The click handler reads the document
 * through the dynamic _Documento. It checks that there are lines and an article code, then
 * computes the price, looks up per-unit additional costs on invoices and delivery notes, and
 * chooses a form based on __Abrir_Formulario_En. _Linea and _Articulo must be set before the
 * click, and the optional _Click_Before and _Click_After events run around the form opening.
 */
#pragma warning disable 1591

namespace brinoria.botones
{
    public class btCambioPreciosVenta : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        private object _oDocumento;

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public brinoria.docscompra.DocsCompra.ewDocCompraLin _Linea;
        public string _Proveedor;
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_After_Handler _Click_After;

        public delegate void _Click_After_Handler(bool tlOk);

        /// <summary>
        /// Read once per instance from the global wl_color; when true, the additional-cost lookup
        /// also matches size and colour.
        /// </summary>
        bool _lColor = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
        public string _Articulo = "";

        public btCambioPreciosVenta()
        {
            Text = "Cambio precios de venta";
            Size = new System.Drawing.Size(140, 40);
            Click += btCambioPreciosVenta_Click;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted DataTable.Select literal,
        /// e.g. O'Neil becomes O''Neil.
        /// </summary>
        private static string EscaparFiltro(object valor)
        {
            return System.Convert.ToString(valor).Replace("'", "''");
        }

        void btCambioPreciosVenta_Click(object sender, System.EventArgs e)
        {
            bool isvalid = true;

            {
                // Set before any check, so it changes even when the click stops early.
                _Proveedor = (string)_Documento._Cabecera._oProveedor._Codigo;
                if ((_Documento._Lineas.Count == 0))
                {
                    _Documento._MessageBox("El documento no tiene ninguna línea.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    return;
                }

                if (string.IsNullOrWhiteSpace(_Articulo))
                {
                    _Documento._MessageBox("La línea no contiene un código de artículo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    return;
                }

                if (_Click_Before != null)
                    _Click_Before(ref isvalid);

                decimal _Precio;
                // With positive units, price is line amount divided by quantity. The amount is
                // _Importe when wc_moneda differs from the document currency code, else
                // _ImporteDivisa. The divisor is the absolute weight when weight is nonzero and
                // _TipoPrec is not 1 or 2, otherwise the absolute units; e.g. amount 120, units
                // 10, weight 0 gives 12.
                if (_Linea._Unidades > 0)
                {
                    _Precio = (((System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() != System.Convert.ToString(_Documento._Cabecera._oDivisa._Codigo).Trim()) ? _Linea._Importe : _Linea._ImporteDivisa) / ((_Linea._Peso != 0 && !(_Linea._TipoPrec >= 1 && _Linea._TipoPrec <= 2)) ? System.Math.Abs(_Linea._Peso) : System.Math.Abs(_Linea._Unidades)));
                    // Rounds by formatting with the sale-price mask and parsing the text back.
                    _Precio = System.Convert.ToDecimal(_Precio.ToString(brinoria.global.EW_GLOBAL._GetMascaraNet(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven)));
                }
                else
                {
                    // Otherwise the list price is reduced by each of the six discounts in turn;
                    // e.g. price 100, Dto1 10 and Dto2 5 give 100 × 0.9 × 0.95 = 85.5.
                    _Precio = (((System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() != System.Convert.ToString(_Documento._Cabecera._oDivisa._Codigo).Trim()) ? _Linea._Precio : _Linea._PrecioDivisa) * (1 - (_Linea._Dto1 / 100)) * (1 - (_Linea._Dto2 / 100)) * (1 - (_Linea._Dto3 / 100)) * (1 - (_Linea._Dto4 / 100)) * (1 - (_Linea._Dto5 / 100)) * (1 - (_Linea._Dto6 / 100)));
                }

                decimal _GastosUnit = new decimal(0.0);
                // Only invoices and delivery notes are searched; other documents keep a unit cost
                // of 0.
                if (_Documento is brinoria.docscompra.ewDocCompraFACTURA || _Documento is brinoria.docscompra.ewDocCompraALBARAN)
                {
                    try
                    {
                        if (_Documento._Cabecera._GastosAdicionales != null && _Documento._Cabecera._GastosAdicionales._Articulos != null && _Documento._Cabecera._GastosAdicionales._Articulos.Rows.Count > 0)
                        {
                            System.Data.DataRow[] _GastosFila = null;

                            if (_lColor)
                                _GastosFila = _Documento._Cabecera._GastosAdicionales._Articulos.Select("articulo = '" + EscaparFiltro(_Articulo) + "' and talla = '" + EscaparFiltro(_Linea._Talla) + "' and color = '" + EscaparFiltro(_Linea._Color) + "'");
                            else
                                _GastosFila = _Documento._Cabecera._GastosAdicionales._Articulos.Select("articulo = '" + EscaparFiltro(_Articulo) + "'");

                            // The first matching row supplies gasto_unit; any exception is logged
                            // and leaves the value at 0.
                            if (_GastosFila.Length != 0)
                                _GastosUnit = System.Convert.ToDecimal(_GastosFila[0]["gasto_unit"]);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        brinoria.db.DB.Registrar_Error(ex);
                    }

                }

                // A zero or negative price ends the click before any form opens or _Click_After
                // runs.
                if (_Precio <= 0)
                {
                    _Documento._MessageBox("No se puede cambiar los precios de un artículo que no tiene precio de compra", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    return;
                }

                var act = brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);
                // Cases 0 and 1 send article, price, document date and "000" to CPVP_ART; case 2
                // sends line cost, unit additional cost, size and colour instead of price; any
                // other value opens nothing.
                switch (act)
                {
                    case 0:
                    case 1:
                        {

                            object[] asi = { _Articulo, _Precio, _Documento._Cabecera._Fecha, "000" };

                            brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("CPVP_ART", asi, this.FindForm());
                            break;
                        }
                    case 2:
                        new brinoria.articulo.Forms.frmCambioPreciosVenta(_Articulo, _Linea._Coste, _GastosUnit, _Linea._Talla, _Linea._Color)._ShowDialog();

                        break;
                }

                // Receives isvalid as left by _Click_Before handlers, or true if none are
                // attached.
                if (_Click_After != null)
                    _Click_After(isvalid);
            }
        }
    }
}
