/*
 * Fills the control's amended-invoice data: fiscal year, dates, invoice number, base, VAT and
 * surcharge. The data comes from a browse selection or from a lookup of a typed invoice number.
 * After selecting, DatosRectificativaAbono may recompute base, VAT and surcharge, and _Binding
 * then refreshes the display. The recomputation reads either a freshly loaded sales invoice, when
 * _oFactura is set, or ledger VAT records, when _oAsiento is set. All the methods share
 * _DatosRectificativa: SeleccionFactura writes _SIIFactura first, and the later steps read it
 * back.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaRectificativa : UserControl
    {
        #region Eventos

        /// <summary>
        /// Runs after the browse dialog closes. It acts only when the user accepted and the
        /// returned dictionary has at least four entries.
        /// </summary>
        private void BtBrowFacturasSII__Click_After(bool tlAceptar)
        {
            if (tlAceptar && btBrowFacturasSII._CodigosDiccionario != null && btBrowFacturasSII._CodigosDiccionario.Count >= 4)
            {
                // The order matters. SeleccionFactura stores the invoice number that
                // DatosRectificativaAbono loads, and _Binding runs last so the control shows the
                // final amounts.
                SeleccionFactura(btBrowFacturasSII._CodigosDiccionario);
                DatosRectificativaAbono();
                _Binding();
                ewInfoFra.Visible = false;
            }
        }

        #endregion

        #region Metodos

        /// <summary>Cálculo de la Base, Cuota y Recargo de Equivalencia para la Factura Rectificativa</summary>
        [ExcludeFromCodeCoverage]
        protected void DatosRectificativaAbono()
        {
            // Starts from the stored amounts, so they stay as they are unless a recalculation is
            // written back below.
            DatosIvaRectificativa stDatos = new DatosIvaRectificativa
            {
                BaseIva = _DatosRectificativa._SIIBase,
                Iva = _DatosRectificativa._SIIIVA,
                Recargo = _DatosRectificativa._SIIRecargo
            };

            // Zeroed accumulators that the _Calcular_Iva signature needs as ref arguments.
            decimal lnSuplidos = 0.0m;
            decimal lnSuplidosEjercicio = 0.0m;
            decimal lnNoSujeta = 0.0m;
            decimal lnNoSujetaEjercicio = 0.0m;
            decimal lnRetenciones = 0.0m;
            decimal lnRetencionesEjercicio = 0.0m;

            TipoRetencionVentas lnRetenciones_T = TipoRetencionVentas.Fiscal;
            decimal lnDescuentos = 0.0m;

            // An empty table by default; if no branch fills it, the row-count checks below skip
            // any recalculation.
            DataTable dtDatos = new DataTable();

            if (_oFactura != null)
            {
                // Holds the current _oFactura reference when it is an obveVanFRA; _oFactura is
                // assigned this reference again at the end.
                obveVanFRA docFactura = new obveVanFRA();

                if (_oFactura is obveVanFRA) docFactura = (obveVanFRA)_oFactura;

                obveVanFRA docFacturaRecti = new obveVanFRA();
                // Loads the invoice being amended into a new instance, using the company from the
                // global "wc_empresa" variable and the trimmed selected invoice number.
                docFacturaRecti._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim(), _DatosRectificativa._SIIFactura.Trim());

                if (EW_GLOBAL._Moneda != null)
                {
                    // When the invoice currency differs from the global currency, the tax
                    // breakdown is recomputed with _Calcular_Iva. Otherwise, and whenever no
                    // global currency is set, a copy of the footer's VAT table is used.
                    if (docFacturaRecti._Divisa != EW_GLOBAL._Moneda._Codigo)
                    {
                        dtDatos = docFacturaRecti._Calcular_Iva(ref lnSuplidos, ref lnSuplidosEjercicio, ref lnNoSujeta, ref lnNoSujetaEjercicio, ref lnRetenciones, ref lnRetencionesEjercicio, ref lnRetenciones_T, ref lnDescuentos, false);
                    }
                    else
                    {
                        dtDatos = docFacturaRecti._Pie._Iva.Copy();
                    }
                }
                else
                {
                    dtDatos = docFacturaRecti._Pie._Iva.Copy();
                }

                // Recalculation needs VAT rows, a non-blank invoice number and at least one
                // add-on. With no add-ons, the stored amounts never change on this path.
                if (dtDatos != null && dtDatos.Rows.Count > 0
                    && !string.IsNullOrWhiteSpace(docFacturaRecti._Numero) && docFacturaRecti._Addons.Count > 0)
                {
                    bool blRectificacionCorrecta = true;

                    // Computes into stDatos before the add-on check; stDatos reaches
                    // _DatosRectificativa only if the flag stays true.
                    CalculoDatosRectificativaAbono(ref stDatos, dtDatos, docFacturaRecti._Empresa);

                    // Add-ons of any other type are ignored and leave the flag untouched.
                    foreach (KeyValuePair<string, object> kvpItem in docFacturaRecti._Addons)
                    {
                        try
                        {
                            if (kvpItem.Value is _ExtensionDocVentaDocumento)
                            {
                                _ExtensionDocVentaDocumento oCachedAddon = (_ExtensionDocVentaDocumento)kvpItem.Value;
                                oCachedAddon._eBeforeAfter = TipoExecute.Before;
                                // The flag stays false once any add-on that is a
                                // _ExtensionDocVentaDocumento rejects the amendment.
                                blRectificacionCorrecta &= oCachedAddon.EsDocumentoARectificarCertificado();

                            }
                        }
                        catch (Exception loEx)
                        {
                            // If an add-on throws, its key and this method's name are shown
                            // through _Addons_Messagebox. The loop continues, and the flag keeps
                            // its value because the &= never ran.
                            docFacturaRecti._Addons_Messagebox(kvpItem.Key, "DatosRectificativaAbono", loEx.Message);
                        }
                    }

                    if (blRectificacionCorrecta)
                    {

                        _DatosRectificativa._SIIBase = stDatos.BaseIva;
                        _DatosRectificativa._SIIIVA = stDatos.Iva;
                        _DatosRectificativa._SIIRecargo = stDatos.Recargo;
                    }
                }

                if (_oFactura is obveVanFRA)
                {
                    _oFactura = docFactura;
                }
            }
            else
            {
                // Ledger path. Without an _oAsiento, dtDatos stays empty, so nothing below runs;
                // this also means _oAsiento is non-null wherever it is used at the next step.
                if (_oAsiento != null)
                {
                    dtDatos = ObtenerRegistrosIvareper(ref dtDatos);
                }

                // Unlike the invoice path, no add-on approval is required here before the amounts
                // are overwritten.
                if (dtDatos != null && dtDatos.Rows.Count > 0)
                {
                    CalculoDatosRectificativaAbono(ref stDatos, dtDatos, _oAsiento._Empresa);

                    _DatosRectificativa._SIIBase = stDatos.BaseIva;
                    _DatosRectificativa._SIIIVA = stDatos.Iva;
                    _DatosRectificativa._SIIRecargo = stDatos.Recargo;
                }
            }
        }

        /// <summary>Calcula la Base,Iva y Recargo</summary>
        [ExcludeFromCodeCoverage]
        private void CalculoDatosRectificativaAbono(ref DatosIvaRectificativa stDatos, DataTable dtDatos, string cEmpresa)
        {
            ((DatosAdicionalesFactura)_oDatosAdicionalesFactura)._CalculoDatosRectificativaAbono(ref stDatos, dtDatos, cEmpresa);
        }

        /// <summary>Obtener los datos de la tabla ivareper o ivasopor</summary>
        [ExcludeFromCodeCoverage]
        private DataTable ObtenerRegistrosIvareper(ref DataTable dt)
        {
            string cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            string cFactura = _DatosRectificativa._SIIFactura.Trim();

            // Uses the entry's currency when both the entry and a global currency exist, and the
            // global currency code otherwise. The SII currency is always the global one.
            string cCodMoneda = _oAsiento != null && EW_GLOBAL._Moneda != null ? _oAsiento._Divisa : EW_GLOBAL._Moneda._Codigo;
            string cCodMonedaSII = EW_GLOBAL._Moneda._Codigo;

            return ((DatosAdicionalesFactura)_oDatosAdicionalesFactura)._ObtenerRegistrosIvareper(ref dt, cEmpresa, cFactura, cCodMoneda, cCodMonedaSII);
        }

        /// <summary>Comprueba si existe la factura para asignar las propiedades correspondientes</summary>
        /// <param name="tcFactura">Factura</param>
        /// <param name="tlSoloComprobar">Si debe cargar los datos de la factura o solo comprobar</param>
        private bool ComprobarFactura(string tcFactura = "", bool tlSoloComprobar = false)
        {
            // Takes the invoice number from the argument, or from the text box when the argument
            // is blank.
            string cFactura = string.IsNullOrWhiteSpace(tcFactura) ? txtFactura._Factura : tcFactura;
            string cCuetna = _oDatosAdicionalesFactura._Cuenta;

            // Returns without searching when there is no argument and no number in the text box,
            // or when no account is set. Every return path yields true, so callers see the outcome
            // only through ewInfoFra and the filled data.
            if ((string.IsNullOrWhiteSpace(tcFactura) && string.IsNullOrWhiteSpace(txtFactura._Numero)) || string.IsNullOrWhiteSpace(cCuetna))
            {
                return true;
            }

            // Searches up to four fiscal years back for the account. It uses the ivasopor table
            // when the data origin is IvaSopor and ivareper otherwise.
            btBrowFacturasSII._NumeroEjerciciosAtras = 4;
            btBrowFacturasSII._TablaConsulta = _oDatosAdicionalesFactura != null && _oDatosAdicionalesFactura._OrigenDatos == eOrigenDatosAdicionalesFactura.IvaSopor ? "ivasopor" : "ivareper";
            btBrowFacturasSII._CuentaConsulta = cCuetna;

            DataTable dtResultado = btBrowFacturasSII._ObtenerResultados();

            bool blEncontrada = false;

            if (dtResultado != null && dtResultado.Rows.Count > 0)
            {
                // Filters the results for an exact match on the factura column, with the number
                // quoted by DB.SQLString; if several rows match, the first is used.
                DataRow[] adrFactura = dtResultado.Select("factura = " + DB.SQLString(cFactura));
                if (adrFactura != null && adrFactura.Count() > 0)
                {
                    blEncontrada = true;

                    // In check-only mode, only the visibility of ewInfoFra changes.
                    if (!tlSoloComprobar)
                    {
                        SeleccionFactura(adrFactura.First());
                        DatosRectificativaAbono();
                        _Binding();
                    }
                }
                else if (!tlSoloComprobar)
                {
                    // A non-matching number clears the amounts and dates. If the query returns no
                    // rows at all, nothing is cleared.
                    VaciarFactura();
                }
            }

            // The info indicator shows whenever no row matched, including when the query returned
            // nothing.
            ewInfoFra.Visible = !blEncontrada;
            return true;
        }

        /// <summary>Vacía los datos de la factura</summary>
        private void VaciarFactura()
        {
            // Resets everything except _SIIFactura, then calls EstadoFecha to refresh the date
            // state.
            _DatosRectificativa._SIIEjercicio = "";
            _DatosRectificativa._SIIFechaRecti = null;
            _DatosRectificativa._SIIFechaOperRecti = null;
            _DatosRectificativa._SIIBase = 0.0m;
            _DatosRectificativa._SIIIVA = 0.0m;
            _DatosRectificativa._SIIRecargo = 0.0m;

            EstadoFecha();
        }

        /// <summary>Completa las propiedades de la factura seleccionada</summary>
        /// <param name="tdrFactura">Detalle de la factura</param>
        private void SeleccionFactura(DataRow tdrFactura)
        {
            // Key case is decided from the presence of "EJERCICIO" alone, so all seven columns
            // must share that case.
            bool blContieneCampoEjercicioMayusculas = tdrFactura.Table.Columns.Contains("EJERCICIO");

            string cEJERCICIO = !blContieneCampoEjercicioMayusculas ? "ejercicio" : "EJERCICIO";
            string cFECHA = !blContieneCampoEjercicioMayusculas ? "fecha" : "FECHA";
            string cFECHAOPER = !blContieneCampoEjercicioMayusculas ? "fechaoper" : "FECHAOPER";
            string cFACTURA = !blContieneCampoEjercicioMayusculas ? "factura" : "FACTURA";
            string cBIMPO = !blContieneCampoEjercicioMayusculas ? "bimpo" : "BIMPO";
            string cIVA = !blContieneCampoEjercicioMayusculas ? "iva" : "IVA";
            string cRECARGO = !blContieneCampoEjercicioMayusculas ? "recargo" : "RECARGO";

            _DatosRectificativa._SIIEjercicio = tdrFactura[cEJERCICIO].ToString();
            // Convert throws on DBNull dates or amounts, so the row must carry values in every one
            // of these columns.
            _DatosRectificativa._SIIFechaRecti = Convert.ToDateTime(tdrFactura[cFECHA]);
            _DatosRectificativa._SIIFechaOperRecti = Convert.ToDateTime(tdrFactura[cFECHAOPER]);
            // This number is what DatosRectificativaAbono later trims and loads.
            _DatosRectificativa._SIIFactura = tdrFactura[cFACTURA].ToString();
            _DatosRectificativa._SIIBase = Convert.ToDecimal(tdrFactura[cBIMPO]);
            _DatosRectificativa._SIIIVA = Convert.ToDecimal(tdrFactura[cIVA]);
            _DatosRectificativa._SIIRecargo = Convert.ToDecimal(tdrFactura[cRECARGO]);
        }

        /// <summary>Completa las propiedades de la factura seleccionada a partir de un diccionario</summary>
        /// <param name="tdictFactura">Diccionario de la factura</param>
        private void SeleccionFactura(Dictionary<string, object> tdictFactura)
        {
            // Same mapping as the DataRow overload, but for browse results. A missing key throws
            // KeyNotFoundException, so the caller's check for at least four entries does not
            // guarantee all seven are present.
            bool blContieneCampoEjercicioMayusculas = tdictFactura.ContainsKey("EJERCICIO");

            string cEJERCICIO = !blContieneCampoEjercicioMayusculas ? "ejercicio" : "EJERCICIO";
            string cFECHA = !blContieneCampoEjercicioMayusculas ? "fecha" : "FECHA";
            string cFECHAOPER = !blContieneCampoEjercicioMayusculas ? "fechaoper" : "FECHAOPER";
            string cFACTURA = !blContieneCampoEjercicioMayusculas ? "factura" : "FACTURA";
            string cBIMPO = !blContieneCampoEjercicioMayusculas ? "bimpo" : "BIMPO";
            string cIVA = !blContieneCampoEjercicioMayusculas ? "iva" : "IVA";
            string cRECARGO = !blContieneCampoEjercicioMayusculas ? "recargo" : "RECARGO";

            _DatosRectificativa._SIIEjercicio = tdictFactura[cEJERCICIO].ToString();
            _DatosRectificativa._SIIFechaRecti = Convert.ToDateTime(tdictFactura[cFECHA]);
            _DatosRectificativa._SIIFechaOperRecti = Convert.ToDateTime(tdictFactura[cFECHAOPER]);
            _DatosRectificativa._SIIFactura = tdictFactura[cFACTURA].ToString();
            _DatosRectificativa._SIIBase = Convert.ToDecimal(tdictFactura[cBIMPO]);
            _DatosRectificativa._SIIIVA = Convert.ToDecimal(tdictFactura[cIVA]);
            _DatosRectificativa._SIIRecargo = Convert.ToDecimal(tdictFactura[cRECARGO]);
        }
        #endregion
    }
}
