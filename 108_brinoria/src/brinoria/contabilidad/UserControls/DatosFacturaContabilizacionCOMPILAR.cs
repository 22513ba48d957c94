/*
 * Fills in default exemption and non-subject causes for an invoice's tax-register entry, and hands
 * the invoice's shared data objects to the sub-controls on each tab page of this partial user
 * control. EstablecerExencionDefecto picks one exemption cause from the SII operation type, the
 * kind of booking entry and the VAT/IGIC flags. It then writes a one-row breakdown into both
 * _oDatosAdicionalesFactura._DatosExenta and the exempt sub-control. Each Binding_Pagina_* method
 * returns early unless its tab page is present in ewtcAsiento, then passes document, entry and
 * additional-data references to its child control. SubscripcionEventos detaches every handler
 * before attaching it again, so repeated calls leave one subscription per event.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using brinoria.interficies;
using brinoria.functions;
using brinoria.contabilidad.UserControls;
using Newtonsoft.Json;
using System.Text.Json;
using System.Web.Script.Serialization;
using static brinoria.functions.FUNCTIONS;
using System.Security.Authentication;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacion : UserControl
    {
        /// <summary>
        /// Sets a default cause only when the exempt sub-control has no breakdown yet, when
        /// operation 2 has a Community or non-Community exempt type, or when the operation is a
        /// simplified rectificative; in other cases the data already entered is kept.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void EstablecerExencionDefecto(eTipoOperacionEmitidasSII toTipoOper)
        {
            // True for operation code 2 combined with a Community or non-Community subject-exempt
            // type; in that case an existing breakdown is recomputed rather than kept.
            bool lExentaOperacion2 = _DatosAdicionalesFactura._DatosGenerales._Operacion == 2 &&
                (toTipoOper == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta || toTipoOper == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta);

            if (datosFacturaContabilizacionExenta._DatosExenta == null
                || (datosFacturaContabilizacionExenta._DatosExenta._SIIDesgloseExenciones == null || (datosFacturaContabilizacionExenta._DatosExenta._SIIDesgloseExenciones != null && datosFacturaContabilizacionExenta._DatosExenta._SIIDesgloseExenciones.Count <= 0))
                ||
                lExentaOperacion2
                ||
                _DatosAdicionalesFactura._DatosGenerales._Operacion == (int)eOperacionRegistroIVA.RectificativaSimplificada)
            {
                if (_oDatosAdicionalesFactura._DatosExenta != null)
                {
                    // An existing breakdown on the invoice data ends the method, except for
                    // simplified rectificatives and the operation-2 exempt case, which go on to
                    // recompute.
                    if (_oDatosAdicionalesFactura._DatosExenta._SIIDesgloseExenciones.Count > 0 && _DatosAdicionalesFactura._DatosGenerales._Operacion != (int)eOperacionRegistroIVA.RectificativaSimplificada && !lExentaOperacion2)
                        return;
                }

                // With the exempt tab disabled, both the invoice breakdown and the sub-control
                // data are cleared instead of defaulted.
                if (!tpExenta.Enabled)
                {
                    _oDatosAdicionalesFactura._DatosExenta._SIIDesgloseExenciones = null;
                    datosFacturaContabilizacionExenta._DatosExenta = null;
                }
                else
                {
                    // Assigns the invoice to the sub-control only if it has none, so an invoice
                    // already set there is not replaced.
                    if (_Factura != null && datosFacturaContabilizacionExenta._Factura == null)
                        datosFacturaContabilizacionExenta._Factura = _Factura;

                    // When a general or Canary cause is already set and a breakdown exists, that
                    // data is passed to the sub-control and no new default is computed.
                    if (_oDatosAdicionalesFactura._DatosExenta._SIICausaExencion != (int)eCausaExencion.SinDato || _oDatosAdicionalesFactura._DatosExenta._SIICausaExencionCanarias != (int)eCausaExencionCanarias.SinDato)
                    {
                        if (_oDatosAdicionalesFactura._DatosExenta._SIIDesgloseExenciones.Count > 0)
                        {
                            // A sub-control with no data gets a new object filled by _Clonar; one
                            // that already has data is pointed at the same instance as the
                            // invoice, so edits made there reach _oDatosAdicionalesFactura
                            // directly.
                            if (datosFacturaContabilizacionExenta._DatosExenta == null)
                            {
                                datosFacturaContabilizacionExenta._DatosExenta = new DatosAdicionalesFacturaExenta();
                                datosFacturaContabilizacionExenta._DatosExenta._Clonar(_oDatosAdicionalesFactura._DatosExenta);
                            }
                            else
                                datosFacturaContabilizacionExenta._DatosExenta = _oDatosAdicionalesFactura._DatosExenta;
                            return;
                        }
                    }

                    ExencionesSII oExenciones = new ExencionesSII();
                    // Checked before any operation-type rule: when _FacturaConIVAMayor0 is false
                    // and _FacturaConIVA303 reports the "DEV_OP" key, the cause is
                    // OperacionDeExportacion whatever the operation type.
                    if (!_oTipoOperacionEmitidasSII._FacturaConIVAMayor0() && _oTipoOperacionEmitidasSII._FacturaConIVA303("DEV_OP"))
                    {
                        oExenciones._Causa = (int)eCausaExencion.OperacionDeExportacion;
                    }
                    else
                    {
                        // The two non-habitual entry kinds choose between the same two causes in
                        // opposite directions; for example, with EsIvaExento true, a financial
                        // operation gets ExentaPorArticulo20ApartadoUno while investment gold gets
                        // ExportacionBienesArticulo21ApartadoUno.
                        if (EsTipoOperacion(eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales))
                        {
                            oExenciones._Causa = EsIvaExento(toTipoOper) ? (int)eCausaExencion.ExentaPorArticulo20ApartadoUno : (int)eCausaExencion.ExportacionBienesArticulo21ApartadoUno;//Ante la discrepancia de causa de exencion, se opta por cambiar '7'=>'E2' y quitar la warnin en '1'=>'E1'
                        }
                        else if (EsTipoOperacion(eOperacionesAsientos.EntregasNoHabitualesOroInversion))
                        {
                            oExenciones._Causa = EsIvaExento(toTipoOper) ? (int)eCausaExencion.ExportacionBienesArticulo21ApartadoUno : (int)eCausaExencion.ExentaPorArticulo20ApartadoUno;
                        }
                        else
                        {
                            // All other entries take their cause from the SII operation type
                            // together with the booking kind returned by OperacionAsiento.
                            eOperacionesAsientos iTipoOperacion = this.OperacionAsiento();
                            switch (toTipoOper)
                            {
                                case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                                    // The first matching condition in this chain wins, so RDDA
                                    // takes priority over the IGIC and 303-key checks; if none
                                    // matches, no cause is assigned.
                                    if (iTipoOperacion == eOperacionesAsientos.RDDA)
                                        oExenciones._Causa = (int)eCausaExencion.OperacionSujetaAlRegimenEspecialGananciasNoTransformadas;
                                    else if (!_lIGIC && iTipoOperacion == eOperacionesAsientos.IPSI_IGIC)
                                        oExenciones._Causa = (int)eCausaExencion.OperacionDeExportacion;
                                    else if (_oTipoOperacionEmitidasSII._FacturaConIVA303("ODD390"))
                                        oExenciones._Causa = (int)eCausaExencion.ExentaPorArticulo20ApartadoUno;
                                    else if (_oTipoOperacionEmitidasSII._FacturaConIVA303("NSECDD"))//'ODD390' montante (valor) y 'NSECDD' valor + iva
                                        oExenciones._Causa = (_lIGIC ? (int)eCausaExencion.ExentaPorArticulo20ApartadoUno : (int)eCausaExencion.ExportacionBienesArticulo21ApartadoUno);
                                    else if (_lIGIC && iTipoOperacion == eOperacionesAsientos.ExentaZEC)
                                        oExenciones._Causa = (int)eCausaExencion.OperacionesZonaFrancaCGICEICGIC;
                                    else if (_lIGIC && iTipoOperacion == eOperacionesAsientos.ExentaArt25)
                                        oExenciones._Causa = (int)eCausaExencion.ExentaPorArticulo20ApartadoUno;
                                    break;
                                // A Community exempt operation always gets a cause: leases get
                                // ExentaPorArticulo20ApartadoUno, and anything else gets
                                // OperacionesZonaFrancaCGICEICGIC.
                                case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
                                    if (EsTipoOperacion(eOperacionesAsientos.Arrendamientos))
                                        oExenciones._Causa = (int)eCausaExencion.ExentaPorArticulo20ApartadoUno;
                                    else
                                        oExenciones._Causa = (int)eCausaExencion.OperacionesZonaFrancaCGICEICGIC;
                                    break;
                                // Leases are checked first; after that, no VAT above zero, the
                                // travellers' regime or the "DEV_OP" key each give
                                // OperacionSinDerechoACreditoDeducible, and any other case leaves
                                // the cause unassigned.
                                case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
                                    if (EsTipoOperacion(eOperacionesAsientos.Arrendamientos))
                                        oExenciones._Causa = (int)eCausaExencion.ExentaPorArticulo20ApartadoUno;
                                    else if (!_oTipoOperacionEmitidasSII._FacturaConIVAMayor0())
                                        oExenciones._Causa = (int)eCausaExencion.OperacionSinDerechoACreditoDeducible;
                                    else if (iTipoOperacion == eOperacionesAsientos.RegimenViajeros)
                                        oExenciones._Causa = (int)eCausaExencion.OperacionSinDerechoACreditoDeducible;
                                    else if (_oTipoOperacionEmitidasSII._FacturaConIVA303("DEV_OP"))
                                        oExenciones._Causa = (int)eCausaExencion.OperacionSinDerechoACreditoDeducible;
                                    break;
                                // Other operation types, including the non-subject ones, get no
                                // exemption cause here.
                                default:
                                    break;
                            }
                        }
                    }
                    // The row is written only when the chosen cause is above SinDato.
                    if (oExenciones._Causa > (int)eCausaExencion.SinDato)
                    {
                        // The base is the exemption grid's document base total, rounded to the
                        // import mask's decimals; a zero total falls back to the footer's exempt
                        // VAT base when a document and footer exist. For example, a grid total of
                        // 0 with a footer base of 150.456 and 2 decimals gives 150.46.
                        oExenciones._Base = _Round(this.datosFacturaContabilizacionExenta.mtgDesgloseExenciones._ImporteBasesDocumento, _oMascaraImport._Num_Decimales);
                        if (oExenciones._Base == decimal.Zero && this._oDocumento != null && this._oDocumento._Pie != null)
                            oExenciones._Base = FUNCTIONS._Round(this._oDocumento._Pie._ObtenerBaseIvaExento(), _oMascaraImport._Num_Decimales);
                        // The breakdown is replaced by a new list that holds only this row, so any
                        // earlier rows are dropped.
                        BindingList<IExencionesSII> ogFichero = new BindingList<IExencionesSII>();
                        ogFichero.Add(oExenciones);
                        _oDatosAdicionalesFactura._DatosExenta._SIIDesgloseExenciones = ogFichero;
                        if (datosFacturaContabilizacionExenta._DatosExenta == null)
                        {
                            datosFacturaContabilizacionExenta._DatosExenta = new DatosAdicionalesFacturaExenta();
                            datosFacturaContabilizacionExenta._DatosExenta._Clonar(_oDatosAdicionalesFactura._DatosExenta);
                        }
                        else
                            datosFacturaContabilizacionExenta._DatosExenta = _oDatosAdicionalesFactura._DatosExenta;
                    }
                }
            }
        }

        /// <summary>
        /// Defaults the cause first and then binds the sub-control's _Causa to _SIICausaNoSujeta,
        /// so the control opens showing the defaulted value.
        /// </summary>
        private void Binding_Pagina_NoSujeta(eTipoOperacionEmitidasSII toTipoOper)
        {
            if (!ewtcAsiento.TabPages.Contains(tpNoSujeta)) return;

            EstablecerNoSujecionDefecto(toTipoOper);
            datosFacturaContabilizacionNoSujeta.__BindearControl("_Causa", this._oDatosAdicionalesFactura, "_SIICausaNoSujeta");
        }

        private void EstablecerNoSujecionDefecto(eTipoOperacionEmitidasSII toTipoOper)
        {
            // An existing non-subject cause is kept unless the operation is Compra; purchases are
            // recomputed every time, even over a value already set.
            if (_oDatosAdicionalesFactura._SIICausaNoSujeta != (int)eCausaNoSujecion.SinDato && _DatosAdicionalesFactura._DatosGenerales._Operacion != (int)eOperacionRegistroIVA.Compra)
                return;

            // Stays 0 for types outside the non-subject cases, so those types overwrite the stored
            // cause with 0.
            int iCausa = 0;
            eOperacionesAsientos iTipoOperacion = this.OperacionAsiento();
            switch (toTipoOper)
            {
                case eTipoOperacionEmitidasSII.NacionalNoSujeta:
                    // A national non-subject operation uses ExportacionBienes only for IPSI_IGIC
                    // entries and Art7Sin14 otherwise.
                    iCausa = (iTipoOperacion == eOperacionesAsientos.IPSI_IGIC ? (int)eCausaNoSujecion.ExportacionBienes : (int)eCausaNoSujecion.Art7Sin14);
                    break;
                case eTipoOperacionEmitidasSII.ComunitariaNoSujeta:
                case eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta:
                    iCausa = (int)eCausaNoSujecion.ExportacionBienes;
                    break;
                default:
                    break;
            }

            this._oDatosAdicionalesFactura._SIICausaNoSujeta = iCausa;
        }
        #region Pagina referencias
        private void Binding_Pagina_Referencias()
        {
            // Also skipped until the control has been created, as flagged by _lControlCreado.
            if (!ewtcAsiento.TabPages.Contains(tpReferencias) || !this._lControlCreado) return;
            if (_oDocumento != null)//Si el control se reconfigura de 'vista', que no se 'borre'
                datosFacturaContabilizacionReferCat._DatosReferenciaCatastral = this._oDatosAdicionalesFactura._DatosReferenciasCatastrales;
            else
            {
                // The entry binding through _AsientoBind is set only on this branch, when there is
                // no document.
                datosFacturaContabilizacionReferCat._DatosReferenciaCatastral = this._oDatosAdicionalesFactura._DatosReferenciasCatastrales;
                datosFacturaContabilizacionReferCat._AsientoBind = this._oAsiento;
            }
            datosFacturaContabilizacionReferCat._Documento = this._oDocumento;
            datosFacturaContabilizacionReferCat._Factura = this._oFactura;
        }
        #endregion

        #region Factura con datos de sustitucion simplificada
        private void Binding_Pagina_DatosSustitucionSimplificada()
        {
            if (!ewtcAsiento.TabPages.Contains(tpSustitucionSimplificada)) return;
            // Clearing the old bindings before reassigning keeps repeated calls from stacking
            // bindings. This page sets the date-format flag to true, the pending-accrual page sets
            // it to false, and both receive the same _DatosDevengo object.
            datosFacturaContabilizacionSustitucionSimplificada._ClearBindings();
            datosFacturaContabilizacionSustitucionSimplificada._FormatoFacturaFecha = true;
            datosFacturaContabilizacionSustitucionSimplificada._Documento = this._oDocumento;
            datosFacturaContabilizacionSustitucionSimplificada._Asiento = this._oAsiento;
            datosFacturaContabilizacionSustitucionSimplificada._DatosAdicionalesPropiedadesFacturaDevengo = this._oDatosAdicionalesFactura._DatosDevengo;
        }
        #endregion

        #region Factura pendiente de devengo y su modificación a la factura inicial
        private void Binding_Pagina_DatosPendienteDevengoModificacionFacturaInicial()
        {
            if (!ewtcAsiento.TabPages.Contains(tpDevengo)) return;
            // Follows the same pattern as the simplified-substitution page, but sets its own title
            // and passes on this control's read-only state.
            datosFacturaContabilizacionPendienteDevengo._ClearBindings();
            datosFacturaContabilizacionPendienteDevengo._FormatoFacturaFecha = false;
            datosFacturaContabilizacionPendienteDevengo._Titulo = "Factura inicial pendiente de devengo";
            datosFacturaContabilizacionPendienteDevengo._Documento = this._oDocumento;
            datosFacturaContabilizacionPendienteDevengo._Asiento = this._oAsiento;
            datosFacturaContabilizacionPendienteDevengo._DatosAdicionalesPropiedadesFacturaDevengo = this._oDatosAdicionalesFactura._DatosDevengo;
            datosFacturaContabilizacionPendienteDevengo._ReadOnly = this._ReadOnly;
        }
        #endregion

        #region Régimen especial de viajeros
        private void Binding_Pagina_DatosRegimenViajeros()
        {
            if (!ewtcAsiento.TabPages.Contains(tpViajeros)) return;
            datosFacturaContabilizacionRegimenViajeros._Documento = this._oDocumento;
            // The travellers' page receives the whole additional-data object, and its _CambioDER
            // event is handled by this control through SubscripcionEventos.
            datosFacturaContabilizacionRegimenViajeros._DatosAdicionalesFactura = this._oDatosAdicionalesFactura;
        }
        #endregion

        #region Operaciones sujetos a la IEE y X
        private void Binding_Pagina_DatosOperacionSugetaIEEGestionadoCAC()
        {
            if (!ewtcAsiento.TabPages.Contains(tpCAC)) return;
            datosOperacionSugetaIEEGestionadoCAC._Documento = this._oDocumento;
            // Passes the same additional-data reference given to the other pages.
            datosOperacionSugetaIEEGestionadoCAC._DatosAdicionalesFactura = this._oDatosAdicionalesFactura;
        }
        #endregion

        #region Página de factura simplificada
        private void Binding_Pagina_FacturaSimplificada()
        {
            if (!ewtcAsiento.TabPages.Contains(tpSimplificada)) return;
            // Gets the same additional-data reference as the other pages, so changes made on this
            // page are visible to them.
            datosFacturaContabilizacionSimplificada._DatosAdicionalesFactura = this._oDatosAdicionalesFactura;
        }
        #endregion

        #region Página de operaciones de resumen de tickets
        private void Binding_Pagina_FacturaResumenTickets()
        {
            if (!this.ewtcAsiento.TabPages.Contains(this.tpTickets)) return;
            // Gets the same additional-data reference used by the other pages.
            this.datosFacturaContabilizacionResumenTickets._DatosAdicionalesFactura = this._oDatosAdicionalesFactura;
        }
        #endregion

        #region Operaciones sujetas al RDL9/2024 Art25. Canarias
        private void Binding_Pagina_Articulo25()
        {
            if (!ewtcAsiento.TabPages.Contains(tpArticulo25)) return;
            // Only the _DatosArt25 part of _DatosAdicionalesFactura is handed over, not the whole
            // additional-data object.
            this.datosFacturaContabilizacionArt25._DatosArt25 = this._DatosAdicionalesFactura._DatosArt25;
        }
        #endregion

        #region Subscripción de eventos a controles de la ventana de datos de factura de contabilización
        /// <summary>
        /// Este metodo Suscribe eventos a controles de la ventana de datos de factura de contabilización
        /// </summary>
        private void SubscripcionEventos()
        {
            //Cancelar asignación de eventos para evitar que se repitan
            this.CancelarSubscripcionEventos();
            // Removing a handler that was never attached has no effect in .NET, so the preceding
            // detach is harmless on the first call and prevents duplicate handlers on later calls.
            this.chkGeneralTercero.CheckedChanged += this.ChkGeneralTercero_CheckedChanged;
            this.txtGeneralTipoTercero._Codigo_Cambiado_Before_Extended += this.TxtGeneralTipoTercero__Codigo_Cambiado_Before_Extended;
            this.txtFraExpedicion.Validated += this.TxtFraExpedicion_Validated;
            datosFacturaContabilizacionRegimenViajeros._CambioDER += this.DatosFacturaContabilizacionRegimenViajeros__CambioDER;
            // The operation-type field raises three separate change events, and each one needs its
            // own handler.
            this.txtTipoOperacion._Codigo_Cambiado_Before += this.TxtTipoOperacion__Codigo_Cambiado_Before;
            this.txtTipoOperacion._Codigo_Cambiado += this.TxtTipoOperacion__Codigo_Cambiado;
            this.txtTipoOperacion._Codigo_Cambiado_Before_Extended += this.TxtTipoOperacion__Codigo_Cambiado_Before_Extended;
        }

        /// <summary>
        /// Este metodo Cancela la Suscripción de eventos a controles de la ventana de datos de factura de contabilización
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            // Must list exactly the same handlers as SubscripcionEventos; a handler added there
            // but missing here would be attached once more on every call.
            this.chkGeneralTercero.CheckedChanged -= this.ChkGeneralTercero_CheckedChanged;
            this.txtGeneralTipoTercero._Codigo_Cambiado_Before_Extended -= this.TxtGeneralTipoTercero__Codigo_Cambiado_Before_Extended;
            this.txtFraExpedicion.Validated -= TxtFraExpedicion_Validated;
            datosFacturaContabilizacionRegimenViajeros._CambioDER -= this.DatosFacturaContabilizacionRegimenViajeros__CambioDER;
            this.txtTipoOperacion._Codigo_Cambiado_Before -= this.TxtTipoOperacion__Codigo_Cambiado_Before;
            this.txtTipoOperacion._Codigo_Cambiado -= this.TxtTipoOperacion__Codigo_Cambiado;
            this.txtTipoOperacion._Codigo_Cambiado_Before_Extended -= this.TxtTipoOperacion__Codigo_Cambiado_Before_Extended;
        }
        #endregion
    }
}
