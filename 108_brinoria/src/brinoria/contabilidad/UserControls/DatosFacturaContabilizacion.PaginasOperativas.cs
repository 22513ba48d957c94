/*
 * Part of a WinForms user control that shows, hides or disables the tab pages of ewtcAsiento
 * according to the operation type of an invoice posting, and binds the data of each page it shows.
 * Each PaginaOperativa method works out a visibility flag from an operation value, hands it to
 * MostrarOcultarPagina, and calls the matching Binding_Pagina method only when the page is shown.
 * OperacionesTickets can rewrite the operation it receives by ref and swaps the tickets and
 * simplified pages while event subscriptions are suspended. VaciarDatosNoVisibles then clears the
 * data of every page missing from the tab control, so it depends on the page membership the other
 * methods leave behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Dynamic;

using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacion : UserControl
    {
        /// <summary>
        /// Asks the add-ons for the list of excluded types. When the document has lines it uses the
        /// document's add-ons; otherwise it uses the posting's add-ons, and then only if the
        /// posting has VAT lines. Returns an empty list when no add-on matches or none applies.
        /// </summary>
        private List<string> GetListaModelosExcluidos()
        {
            List<string> ltModelosExcluidos = new List<string>();

            //Miramos si es vnetas para coger los datos de _ExtensionDocVentaDocumento sino para compras
            if ((dynamic)_oDocumento != null && ((dynamic)_oDocumento)._Lineas != null)
            {
                // The loop never stops early, so when several add-ons match, the list from the
                // last one overwrites the earlier ones.
                foreach (KeyValuePair<string, object> item in ((dynamic)_oDocumento)._Addons)
                {
                    // A failing add-on is reported through _Addons_Messagebox with its key, and
                    // the loop carries on with the next one.
                    try
                    {
                        if (item.Value is brinoria.ewbase._ExtensionDocVentaDocumento)
                        {
                            brinoria.ewbase._ExtensionDocVentaDocumento _ExtensionDocVentaDocumento = (brinoria.ewbase._ExtensionDocVentaDocumento)item.Value;
                            _ExtensionDocVentaDocumento._eBeforeAfter = TipoExecute.Before;
                            ltModelosExcluidos = _ExtensionDocVentaDocumento.GetTiposExcluidos();
                        }
                    }
                    catch (Exception Ex)
                    {
                        ((dynamic)_Documento)._Addons_Messagebox(item.Key, "_AddonsDatosFacturaContabilizacion", Ex.Message);
                    }
                }
            }
            else
            {
                // This branch runs only when the document or its lines are null, as happens for a
                // posting without a document.
                if (_oAsiento != null && _oAsiento._LineasIVA != null)
                {
                    foreach (var item in ((Asientos)(_oAsiento))._Addons)
                    {

                        try
                        {
                            if (item.Value is brinoria.ewbase._ExtensionAsientos)
                            {
                                brinoria.ewbase._ExtensionAsientos _ExtensionDocVentaDocumento = (brinoria.ewbase._ExtensionAsientos)item.Value;
                                _ExtensionDocVentaDocumento._eBeforeAfter = TipoExecute.Before;
                                // Unlike the sales branch, the first non-empty list stops the
                                // loop, while an empty list lets the search go on to the next
                                // add-on.
                                ltModelosExcluidos = _ExtensionDocVentaDocumento.GetTiposExcluidos();
                                //si hay mas de un asiento ponemos el limite a 1 pues siempre van  a ser el mismo en cada linea
                                if (ltModelosExcluidos.Count > 0)
                                    break;
                            }
                        }
                        catch (Exception Ex)
                        {
                            ((dynamic)_Documento)._Addons_Messagebox(item.Key, "_AddonsDatosFacturaContabilizacion", Ex.Message);
                        }
                    }
                }
            }
            return ltModelosExcluidos;
        }

        private void PaginaOperativaOperacionGeneral()
        {
            // Ocultar o mostrar opciones generales en función del código del tipo de operación
            switch (txtTipoOperacion._Codigo)
            {
                // Codes 30 and 31 are the same values OperacionesTickets writes into _Operacion
                // for ticket summaries and simplified invoices.
                case "30":
                case "31":
                case "28":
                    chkGeneralGas.Visible = false;
                    break;
                default:
                    chkGeneralGas.Visible = true;
                    break;
            }

            // The fuel option is made visible for every code, whatever the switch above decided.
            chkGeneralCarburantes.Visible = true;   //Valor por defecto - Visible
        }

        private void PaginaOperativaOperacionDevengo(eOperacionesAsientos toOperacion)
        {
            //Pestaña DEVENGO
            bool tlMostrarDevengo = toOperacion == eOperacionesAsientos.ModificacionFraInicialAAPP;
            // tlDeshabilitar is left at its default of false, so a hidden page is removed rather
            // than disabled, and VaciarDatosNoVisibles will later clear its data.
            MostrarOcultarPagina(tpDevengo, tlMostrarDevengo);
            if (tlMostrarDevengo == true)
            {
                Binding_Pagina_DatosPendienteDevengoModificacionFacturaInicial();
            }
        }

        private void PaginaOperativaOperacionArticulo25(eOperacionesAsientos toOperacion)
        {
            // Pestaña ARTICULO 25
            bool tlMostrarArticulo25 = toOperacion == eOperacionesAsientos.ExentaArt25;
            MostrarOcultarPagina(tpArticulo25, tlMostrarArticulo25);
            if (tlMostrarArticulo25 == true)
            {
                Binding_Pagina_Articulo25();
            }
        }

        private void PaginaOperativaOperacionSustitucionSimplificada(eOperacionesAsientos toOperacion)
        {
            // Pestaña SUSTITUCIÓN SIMPLIFICADA
            bool tlMostrarSustitucionSimplificada = toOperacion == eOperacionesAsientos.FacturaSustitucionSimplificada;
            MostrarOcultarPagina(tpSustitucionSimplificada, tlMostrarSustitucionSimplificada);
            if(tlMostrarSustitucionSimplificada == true)
            {
                Binding_Pagina_DatosSustitucionSimplificada();
            }
        }

        private void PaginaOperativaOperacionViajeros(eOperacionesAsientos toOperacion)
        {
            // Pestaña VIAJEROS
            bool tlMostrarViajeros = toOperacion == eOperacionesAsientos.RegimenViajeros;
            MostrarOcultarPagina(tpViajeros, tlMostrarViajeros);
            // The general travellers control and the travellers page are never visible at the same
            // time.
            datosFacturaContabilizacionRegimenViajerosGeneral.Visible = !tlMostrarViajeros;
            if (tlMostrarViajeros == true)
            {
                Binding_Pagina_DatosRegimenViajeros();
                DatosFacturaContabilizacionRegimenViajeros__CambioDER();
            }
        }

        /// <summary>
        /// The page is shown only for the Canary Islands territory. If the operation code was
        /// changed in the text box, the operation comes from OperacionAsiento; otherwise it comes
        /// from the posting header.
        /// </summary>
        private void PaginaOperativasOperacionSugetaIEEGestionadoCAC()
        {
            // Pestaña REMISIÓN EN ORIGEN - CAC
            bool tlMostrarCAC = EsTerritorioCanarias()
                                && (_lTxtTipoOperacionACambiadoElCodigo
                                    ? OperacionAsiento() == eOperacionesAsientos.OperacionSujetaIIEEGestionadoCAC
                                    : OperacionCabeceraAsiento() == eOperacionesAsientos.OperacionSujetaIIEEGestionadoCAC);

            MostrarOcultarPagina(tpCAC, tlMostrarCAC);

            // The embedded CAC control follows the same flag as its page.
            datosOperacionSugetaIEEGestionadoCAC.Visible = tlMostrarCAC;

            if (tlMostrarCAC == true)
            {
                Binding_Pagina_DatosOperacionSugetaIEEGestionadoCAC();
            }
        }

        private void PaginaOperativaOperacionArrendamiento(eOperacionesAsientos toOperacion)
        {
            // Pestaña ARRENDAMIENTOS
            bool tlMostrarReferenciasCatastrales = toOperacion == eOperacionesAsientos.Arrendamientos;
            MostrarOcultarPagina(tpReferencias, tlMostrarReferenciasCatastrales);
            if(tlMostrarReferenciasCatastrales == true)
            {
                Binding_Pagina_Referencias();
            }
        }

        /// <summary>
        /// Returns whether the page applies. When the flag is false, the page is left exactly as it
        /// was, and nothing is hidden here.
        /// </summary>
        private bool PaginaOperativaOperacionNoSujeta(eTipoOperacionEmitidasSII toTipoOper)
        {
            // Pestaña NO SUJETA
            bool tlMostrarNoSujeta = false;
                 
            switch(toTipoOper)
            {
                case eTipoOperacionEmitidasSII.NacionalNoSujeta:
                case eTipoOperacionEmitidasSII.ComunitariaNoSujeta:
                case eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta:
                    tlMostrarNoSujeta = true;
                    break;
            }

            if (tlMostrarNoSujeta == true)
            {
                MostrarOcultarPagina(tpNoSujeta, tlMostrarNoSujeta);
                Binding_Pagina_NoSujeta(toTipoOper);
            }
            return tlMostrarNoSujeta;
        }

        /// <summary>
        /// Works the same way as the not-subject page, for the three exempt types, and also returns
        /// the flag without hiding anything when it is false.
        /// </summary>
        private bool PaginaOperativaOperacionExenta(eTipoOperacionEmitidasSII toTipoOper)
        {
            //Pestañia EXENTA
            bool tlMostrarExenta = false;

            switch (toTipoOper)
            {
                case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
                case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
                    tlMostrarExenta = true;
                    break;
            }

            if (tlMostrarExenta == true)
            {
                MostrarOcultarPagina(tpExenta, tlMostrarExenta);
                Binding_Pagina_Exenta(toTipoOper);
            }
            return tlMostrarExenta;
        }

        /// <summary>
        /// If the page is shown but not attached, it is attached by setting its Parent and then
        /// selected. If it is already in the control, it is only re-enabled and the selection stays
        /// where it was. Hiding does nothing to a page that is not in the control.
        /// </summary>
        private void MostrarOcultarPagina(TabPage toTabPage, bool tlMostrar, bool tlDeshabilitar = false)
        {
            if(tlMostrar == true)
            {
                toTabPage.Enabled = true;

                if(toTabPage.Parent == null)
                {
                    toTabPage.Parent = ewtcAsiento;
                    ewtcAsiento.SelectedTab = toTabPage;
                }
            }
            else
            {
                if (ewtcAsiento.TabPages.Contains(toTabPage) == true)
                {
                    // A page that is disabled rather than removed is still found by Contains, so
                    // VaciarDatosNoVisibles keeps its data.
                    if(tlDeshabilitar == true)
                    {
                        toTabPage.Enabled = false;
                    }
                    else
                    {
                        ewtcAsiento.TabPages.Remove(toTabPage);
                    }
                }
            }
        }

        /// <summary>
        /// Under IGIC the RECM check is left as it is; otherwise it is hidden.
        /// </summary>
        private void FacturaSujetaRECM()
        {
           if(_lIGIC == true)
           {
                return;
           }
            
           chkGeneralRECM.Visible = false;
        }

        private void OperacionesTickets(ref eOperacionesAsientos toTipoOper)
        {
            // Returning here happens before the events are unsubscribed, so the subscriptions stay
            // untouched.
            if (_DatosAdicionalesFactura == null)
            {
                return;
            }

            // Events stay unsubscribed while pages are swapped and bound, and are subscribed again
            // at the end.
            CancelarSubscripcionEventos();
            
            // Only an unset operation (zero) with a first number is inferred. For example,
            // SIINumIni "1" and SIINumFin "5" give 30 and a ticket summary, while SIINumFin empty
            // or also "1" gives 31 and a simplified invoice.
            if (toTipoOper == 0 && !string.IsNullOrWhiteSpace(_DatosAdicionalesFactura._SIINumIni))
            {
                if (!string.IsNullOrWhiteSpace(_DatosAdicionalesFactura._SIINumFin) && _DatosAdicionalesFactura._SIINumIni != _DatosAdicionalesFactura._SIINumFin)
                {
                    // The inferred code is also written into _oDatosAdicionalesFactura, besides
                    // being returned through the ref parameter.
                    _oDatosAdicionalesFactura._DatosGenerales._Operacion = 30;
                    toTipoOper = eOperacionesAsientos.FacturaResumenTickets;    
                }
                else
                {
                    _oDatosAdicionalesFactura._DatosGenerales._Operacion = 31;
                    toTipoOper = eOperacionesAsientos.FacturaSimplificada;  
                }
            }
            
            if (toTipoOper == eOperacionesAsientos.FacturaResumenTickets ||
                toTipoOper == eOperacionesAsientos.REBU ||
                toTipoOper == eOperacionesAsientos.OperacionesRegimenUnionOSS ||
                toTipoOper == eOperacionesAsientos.OperacionesRegimenExteriorOSS ||
                toTipoOper == eOperacionesAsientos.VentaBienesImportadosEscasoValorIOSS)
            {
                // The tickets page and the simplified page are kept mutually exclusive, and each
                // is added only if it is missing, so it is never added twice.
                if (ewtcAsiento.TabPages.Contains(tpSimplificada))
                {
                    ewtcAsiento.TabPages.Remove(tpSimplificada);
                }
                if (!ewtcAsiento.TabPages.Contains(tpTickets))
                {
                    ewtcAsiento.TabPages.Add(tpTickets);
                }
                
                Binding_Pagina_FacturaResumenTickets();
            }
            else if (toTipoOper == eOperacionesAsientos.FacturaSimplificada)
            {
                if (ewtcAsiento.TabPages.Contains(tpTickets))
                {
                    ewtcAsiento.TabPages.Remove(tpTickets);
                }
                if (!ewtcAsiento.TabPages.Contains(tpSimplificada))
                {
                    ewtcAsiento.TabPages.Add(tpSimplificada);
                }
                    
                Binding_Pagina_FacturaSimplificada();
            }
            else
            {
                // For any other operation, both pages are removed whether or not they are present.
                ewtcAsiento.TabPages.Remove(tpTickets);
                ewtcAsiento.TabPages.Remove(tpSimplificada);
            }

            SubscripcionEventos();
        }

        private void ConfigurarControles()
        {
            // RECM visibility is set before the operation pages are configured.
            FacturaSujetaRECM();
            PaginasOperativasOperacion();

        }

        private void VaciarDatosNoVisibles()
        {
            // Accrual data is shared by the accrual page and the simplified substitution page, so
            // it is cleared only when neither page is present.
            if (ewtcAsiento.TabPages.Contains(tpDevengo) == false && ewtcAsiento.TabPages.Contains(tpSustitucionSimplificada) == false)
            {
                _DatosAdicionalesFactura._DatosDevengo._DescargarDatos();
            }

            if (ewtcAsiento.TabPages.Contains(tpArticulo25) == false)
            {
                _DatosAdicionalesFactura._DatosArt25._DescargarDatos();
            }

            if (ewtcAsiento.TabPages.Contains(tpExenta) == false)
            {
                _DatosAdicionalesFactura._DatosExenta._DescargarDatos();
            }

            if (ewtcAsiento.TabPages.Contains(tpReferencias) == false)
            {
                _DatosAdicionalesFactura._DatosReferenciasCatastrales._DescargarDatos();
            }

            if (ewtcAsiento.TabPages.Contains(tpNoSujeta) == false)
            {
                // Zero clears the not-subject cause.
                _DatosAdicionalesFactura._SIICausaNoSujeta = 0;
            }

            // When only the simplified page is present, just the final number is cleared, because
            // a simplified invoice uses the first number alone. When neither page is present, both
            // numbers are cleared.
            if (ewtcAsiento.TabPages.Contains(tpTickets) == false && ewtcAsiento.TabPages.Contains(tpSimplificada))
            {
                _DatosAdicionalesFactura._SIINumFin = "";
            }
            else if (ewtcAsiento.TabPages.Contains(tpTickets) == false)
            {
                _DatosAdicionalesFactura._SIINumIni = "";
                _DatosAdicionalesFactura._SIINumFin = "";
            }
        }
    }
}
