/*
 * Turns this quote into a delivery note and supports related document transfers.
 * Facturacion_Traspasar_Albaran checks stock line by line, marks the lines for full transfer and
 * hands a parameter dictionary to _To_Albaran, whose result it returns. Tarifa_Cliente_Potencial
 * finds the tariff for a prospective customer and reports through a ref flag whether that tariff's
 * prices include VAT. GetParameterValue reads typed values back out of such dictionaries.
 * To_Documento packs its many arguments into one dictionary before delegating to the dictionary
 * overload.
 */
using static brinoria.docsven.Docsven;
using brinoria.cliente;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class obveVanPRESUP : obveVan<obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {
        /// <summary>
        /// Refactorización del método Facturación_Traspasar_Albaran (VFP)
        /// </summary>
        private string Facturacion_Traspasar_Albaran(DateTime tdFechaAlbaran, DateTime tdFechaFactura, string tcAlmacen = "", decimal? tnCambioFactura = null)
        {
            // llok turns false on the first line that fails the stock check. It then blocks
            // creation of the note, and the method returns an empty string.
            bool llok = true;
            bool lostock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
            string lcAlbaran = string.Empty;
            foreach (obveVanLinPRESUP loLinea in this._Lineas)
            {
                // The stock check applies only when the global "wl_stock" setting is on and the
                // article's own "stock" field is false.
                bool llGeneraAlbaran = !(Convert.ToBoolean(loLinea._oArticulo._Campo("stock"))) & lostock;
                if (!string.IsNullOrWhiteSpace(loLinea._Articulo))
                {
                    if (!string.IsNullOrWhiteSpace(loLinea._TipoIva))
                    {
                        if (llGeneraAlbaran == true)
                        {
                            loLinea._oArticulo._Stock._Almacen = tcAlmacen;
                            loLinea._oArticulo._Stock._Fecha = tdFechaAlbaran;

                            loLinea._oArticulo._Stock._GetStock();
                            // Existences are read for the given warehouse and note date. For
                            // example, 5 in stock and 8 units gives -3 and stops the transfer,
                            // while 5 in stock and 5 units gives 0 and passes.
                            if ((loLinea._oArticulo._Stock._Total_Existencias - loLinea._Unidades) < 0)
                            {
                                this._MessageBox("No se puede facturar el presupuesto." + Environment.NewLine +
                                         "No hay stock disponible para el artículo " + loLinea._Articulo + ".",
                                         MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                llok = false;
                                // Breaking here leaves this line and all later lines without the
                                // transfer marks set below, while earlier lines keep theirs.
                                break;
                            }
                        }
                    }
                }
                // Every line the loop reaches is marked to transfer in full, copying its units,
                // boxes and weight, whether or not it has an article or VAT type.
                loLinea._TraspasarLinea = true;
                loLinea._Traspasar_Unidades = loLinea._Unidades;
                loLinea._Traspasar_Cajas = loLinea._Cajas;
                loLinea._Traspasar_Peso = loLinea._Peso;
            }

            if (llok == true)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                // Document type 2 is passed together with both the note date and the invoice date.
                parameters.Add("tipodoc", 2);
                parameters.Add("fecha", tdFechaAlbaran);
                parameters.Add("fechafactura", tdFechaFactura);
                parameters.Add("cliente", this._Cabecera._Cliente);
                parameters.Add("vendedor", this._Cabecera._Vendedor);
                parameters.Add("obra", this._Cabecera._Obra);
                parameters.Add("insertarcomen", true);
                parameters.Add("actcoste", true);
                parameters.Add("formapago", this._Cabecera._FormaPago);
                parameters.Add("almacen", tcAlmacen);
                parameters.Add("letra", this._Letra);
                parameters.Add("divisa", this._Divisa);

                // The exchange rate, and the flags to update it and to invoice the quote, are sent
                // only when a rate is given. Otherwise these keys are absent from the dictionary.
                if (tnCambioFactura != null)
                {
                    parameters.Add("cambio", Convert.ToDecimal(tnCambioFactura));
                    parameters.Add("actualizarcambio", true);
                    parameters.Add("facturarpresupuesto", true);
                }

                parameters.Add("traspasoportes", true);
                parameters.Add("portes", this._Pie._Portes);

                // The returned string is whatever _To_Albaran produces for these parameters.
                lcAlbaran = this._To_Albaran(parameters);
            }
            return lcAlbaran;
        }

        /// <summary>
        /// Extracción del código que calcula la tarifa para el cliente potencial (Albaran_ClientePotencial / Presu_ClientePotencial)
        /// </summary>
        /// <returns>La tarifa a aplicar</returns>
        private string Tarifa_Cliente_Potencial(FuturoCliente toClientePotencial, ref bool tlIVaInc)
        {
            string lcTarifa = toClientePotencial._TarifaVenta;
            // Falls back to the global "wc_tarifapret" tariff when the prospect has none of its
            // own.
            if (string.IsNullOrWhiteSpace(lcTarifa)) { lcTarifa = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret")); }
            // When no tariff results, tlIVaInc keeps the caller's value. Otherwise it takes the
            // tariff's "iva_inc" column, looked up by code in "tarifas" on the "GESTION"
            // connection.
            if (!(string.IsNullOrWhiteSpace(lcTarifa))) { tlIVaInc = Convert.ToBoolean(DB.SQLValor("tarifas", "codigo", lcTarifa, "iva_inc", "GESTION")); }
            return lcTarifa;
        }

        /// <summary>
        /// Carga el valor de un parámetro en un Dictionary<string, object>
        /// </summary>
        private T GetParameterValue<T>(Dictionary<string, object> parameters, string paramname)
        {
            // A missing key yields default(T), for example 0 for int or null for string.
            object value = default(T);
            if (parameters.ContainsKey(paramname)) { parameters.TryGetValue(paramname, out value); }
            // The cast unboxes, so the stored value must be exactly of type T. For example, an int
            // stored under the key cannot be read back as decimal.
            return (T)value;
        }

        /// <summary>
        /// Equivalente al Metodo To_Documento(02/08/2019) de obveVan.vcx
        /// </summary> 
        private string To_Documento(int tnTipoDoc, DateTime tdFecha, int tnDocumentoDestino, dynamic toDocumento, bool tlEsNuevo, string tcCliente = "",
                                    string tcVendedor = "", string tcOperario = "", string tcObra = "", bool tlActCoste = false, string tcAlmacen = "",
                                    string tcFormaPago = "", bool tlInsertComen = false, bool recalcularCambio = true, string codigoDivisa = "000",
                                    decimal cambioDivisa = 1.0m, bool tlTraspasoPortes = false, IPortes toPortes = null,bool tlFacturarPresupuesto = false)
        {
            // Keys are the argument names as written, unlike the short keys used with _To_Albaran,
            // so any code reading this dictionary must use these exact spellings.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("tnTipoDoc", tnTipoDoc);
            parameters.Add("tdFecha", tdFecha);
            parameters.Add("tnDocumentoDestino", tnDocumentoDestino);
            parameters.Add("toDocumento", toDocumento);
            parameters.Add("tlEsNuevo", tlEsNuevo);
            parameters.Add("tcCliente", tcCliente);
            parameters.Add("tcVendedor", tcVendedor);
            parameters.Add("tcOperario", tcOperario);
            parameters.Add("tcObra", tcObra);
            parameters.Add("tlActCoste", tlActCoste);
            parameters.Add("tcAlmacen", tcAlmacen);
            parameters.Add("tcFormaPago", tcFormaPago);
            parameters.Add("tlInsertComen", tlInsertComen);
            parameters.Add("recalcularCambio", recalcularCambio);
            parameters.Add("codigoDivisa", codigoDivisa);
            parameters.Add("cambioDivisa", cambioDivisa);
            parameters.Add("tlTraspasoPortes", tlTraspasoPortes);
            parameters.Add("toPortes", toPortes);
            parameters.Add("tlFacturarPresupuesto", tlFacturarPresupuesto);
            // Delegates to the overload that takes the dictionary and returns its result.
            return this.To_Documento(parameters);
        }
    }
}
