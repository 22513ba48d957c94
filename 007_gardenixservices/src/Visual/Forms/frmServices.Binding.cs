/*
 * Binds the service document's properties to the form's controls. If a control is already bound,
 * its existing binding is re-read instead of a second one being added. _Binding first detaches the
 * code-change handlers of the problem, solution, service-type and article-serial controls, then
 * runs the base binding. It then binds or refreshes each control in turn and refreshes the extra
 * fields and the cost summary. Next it sets the total label, and last it reattaches the handlers.
 * _bLoading is set to true for the whole pass, so handlers do not fire while values are being
 * pushed into controls.
 */
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;
using brinoria.formul;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {

        /// <summary>
        /// Can be called more than once on the same form instance. Each control is checked for an
        /// existing binding on its property, so repeat calls refresh values instead of stacking
        /// bindings.
        /// </summary>
        protected override void _Binding()
        {
            // Returns before any binding work when hosted in the designer. In that case _bLoading
            // is left untouched.
            if (DesignMode) return;
            _bLoading = true;

            // Handlers are removed before anything else. Removing a delegate that is not attached
            // does nothing, so repeated calls never leave duplicate subscriptions. Keeping the
            // handlers off also stops the ReadValue calls below from triggering them.
            txtproblema1._Codigo_Cambiado -= Txtproblema1__Codigo_Cambiado;
            txtsolucion1._Codigo_Cambiado -= txtsolucion1__Codigo_Cambiado;
            txtTiposerv._Codigo_Cambiado -= txtTiposerv__Codigo_Cambiado;
            txtTiposerv._Codigo_Cambiado_Before_Extended -= txtTiposerv__Codigo_Cambiado_Before_Extended;
            txtSerieArt1._Codigo_Cambiado -= txtSerieArt1__Codigo_Cambiado;
            base._Binding();

            // Cleared on every pass so a service type selected under a previous document does not
            // carry over.
            _oTipoServicioSeleccionado = null;

            // Every pair below follows the same pattern. If the control's property is already
            // bound, the control's first binding is re-read with ReadValue, which pulls from the
            // object that binding was created against. Otherwise a new binding with formatting
            // enabled is added to the matching Documento property.
            if (txtSerie.DataBindings["_Codigo"] != null) txtSerie.DataBindings[0].ReadValue();
            else txtSerie.DataBindings.Add("_Codigo", Documento, "_Letra", true);

            if (ewtextboxNumero.DataBindings["Text"] != null) ewtextboxNumero.DataBindings[0].ReadValue();
            else ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);

            if (txtFecha.DataBindings["Value"] != null) txtFecha.DataBindings[0].ReadValue();
            else txtFecha.DataBindings.Add("Value", Documento, "_Fecha", true);

            if (txtHora.DataBindings["Text"] != null) txtHora.DataBindings[0].ReadValue();
            else txtHora.DataBindings.Add("Text", Documento, "_Hora", true);

            // The customer control receives the document object directly instead of going through
            // a data binding.
            txtClienteDocVen1._Documento = Documento;
            // Snapshot of the document's customer, taken at bind time.
            _clienteAnt = Documento._Cliente; // margen por cliente

            if (txtproblema1.DataBindings["_Codigo"] != null) txtproblema1.DataBindings[0].ReadValue();
            else txtproblema1.DataBindings.Add("_Codigo", Documento, "_CodigoProblema", true);

            if (ewtextboxProblema.DataBindings["Text"] != null) ewtextboxProblema.DataBindings[0].ReadValue();
            else ewtextboxProblema.DataBindings.Add("Text", Documento, "_Problema", true);

            if (txtsolucion1.DataBindings["_Codigo"] != null) txtsolucion1.DataBindings[0].ReadValue();
            else txtsolucion1.DataBindings.Add("_Codigo", Documento, "_CodigoSolucion", true);

            if (ewtextboxSolucion.DataBindings["Text"] != null) ewtextboxSolucion.DataBindings[0].ReadValue();
            else ewtextboxSolucion.DataBindings.Add("Text", Documento, "_Solucion", true);

            if (txtTiposerv.DataBindings["_Codigo"] != null) txtTiposerv.DataBindings[0].ReadValue();
            else txtTiposerv.DataBindings.Add("_Codigo", Documento, "_TipoServicio", true);

            // Runs here for the document's current service type because the txtTiposerv handlers
            // are still detached. Without this call the extra fields would not be refreshed during
            // binding.
            _RefreshCamposAdicionales(Documento._TipoServicio);

            if (txtEstadoserv.DataBindings["_Codigo"] != null) txtEstadoserv.DataBindings[0].ReadValue();
            else txtEstadoserv.DataBindings.Add("_Codigo", Documento, "_EstadoServicio", true);

            if (txtGarantia.DataBindings["_Codigo"] != null) txtGarantia.DataBindings[0].ReadValue();
            else txtGarantia.DataBindings.Add("_Codigo", Documento, "_Garantia", true);

            if (ewBultos.DataBindings["Value"] != null) ewBultos.DataBindings[0].ReadValue();
            else ewBultos.DataBindings.Add("Value", Documento, "_Bultos", true);

            if (txtObra.DataBindings["_Codigo"] != null) txtObra.DataBindings[0].ReadValue();
            else txtObra.DataBindings.Add("_Codigo", Documento, "_Obra", true);

            // The checkbox is bound like the others, but its re-read is conditional.
            if (ewcheckboxAcabado.DataBindings["Checked"] != null)
            {
                // While _bEwcheckboxAcabado_CheckedChanged_EnProceso is set, the existing binding
                // is not re-read. The checkbox keeps the state it has during that handling instead
                // of being reset from Documento.
                if (!_bEwcheckboxAcabado_CheckedChanged_EnProceso) ewcheckboxAcabado.DataBindings[0].ReadValue();
            }
            else ewcheckboxAcabado.DataBindings.Add("Checked", Documento, "_Acabado", true);


            if (ewtextboxTec_In.DataBindings["_Codigo"] != null) ewtextboxTec_In.DataBindings[0].ReadValue();
            else ewtextboxTec_In.DataBindings.Add("_Codigo", Documento, "_TecnicoEntrada", true);

            if (ewtextboxTec_Out.DataBindings["_Codigo"] != null) ewtextboxTec_Out.DataBindings[0].ReadValue();
            else ewtextboxTec_Out.DataBindings.Add("_Codigo", Documento, "_TecnicoDestino", true);

            if (txtAgen_In.DataBindings["_Codigo"] != null) txtAgen_In.DataBindings[0].ReadValue();
            else txtAgen_In.DataBindings.Add("_Codigo", Documento, "_AgenciaEntrada", true);

            if (txtAgen_Out.DataBindings["_Codigo"] != null) txtAgen_Out.DataBindings[0].ReadValue();
            else txtAgen_Out.DataBindings.Add("_Codigo", Documento, "_AgenciaSalida", true);

            if (ewdatetimeFech_Garan.DataBindings["Value"] != null) ewdatetimeFech_Garan.DataBindings[0].ReadValue();
            else ewdatetimeFech_Garan.DataBindings.Add("Value", Documento, "_FechaGarantia", true);

            if (ewdatetimeHora_Garan.DataBindings["Text"] != null) ewdatetimeHora_Garan.DataBindings[0].ReadValue();
            else ewdatetimeHora_Garan.DataBindings.Add("Text", Documento, "_HoraGarantia", true);

            if (ewFechaPrevista.DataBindings["Value"] != null) ewFechaPrevista.DataBindings[0].ReadValue();
            else ewFechaPrevista.DataBindings.Add("Value", Documento, "_FechaPrevista", true);

            if (ewHoraPrevista.DataBindings["Text"] != null) ewHoraPrevista.DataBindings[0].ReadValue();
            else ewHoraPrevista.DataBindings.Add("Text", Documento, "_HoraPrevista", true);

            if (ewdatetimeFech_Out.DataBindings["Value"] != null) ewdatetimeFech_Out.DataBindings[0].ReadValue();
            else ewdatetimeFech_Out.DataBindings.Add("Value", Documento, "_FechaSalida", true);

            if (ewdatetimeHora_Out.DataBindings["Text"] != null) ewdatetimeHora_Out.DataBindings[0].ReadValue();
            else ewdatetimeHora_Out.DataBindings.Add("Text", Documento, "_HoraSalida", true);

            if (ewdatetimeFech_End.DataBindings["Value"] != null) ewdatetimeFech_End.DataBindings[0].ReadValue();
            else ewdatetimeFech_End.DataBindings.Add("Value", Documento, "_FechaTerminado", true);

            if (ewdatetimeHora_End.DataBindings["Text"] != null) ewdatetimeHora_End.DataBindings[0].ReadValue();
            else ewdatetimeHora_End.DataBindings.Add("Text", Documento, "_HoraTerminado", true);


            if (txtRuta1.DataBindings["_Codigo"] != null) txtRuta1.DataBindings[0].ReadValue();
            else txtRuta1.DataBindings.Add("_Codigo", Documento, "_Ruta", true);

            if (txtSerAtTec1.DataBindings["_Codigo"] != null) txtSerAtTec1.DataBindings[0].ReadValue();
            else txtSerAtTec1.DataBindings.Add("_Codigo", Documento, "_SAT", true);

            // Binding of the associated-document fields is delegated here, between the SAT and
            // article bindings.
            _BindingDocumentoasociado();


            if (txtArticulo1.DataBindings["_Codigo"] != null) txtArticulo1.DataBindings[0].ReadValue();
            else txtArticulo1.DataBindings.Add("_Codigo", Documento, "_Articulo", true);

            if (txtSerieArt1.DataBindings["_Codigo"] != null) txtSerieArt1.DataBindings[0].ReadValue();
            else txtSerieArt1.DataBindings.Add("_Codigo", Documento, "_Serie", true);

            if (txtModelos1.DataBindings["_Codigo"] != null) txtModelos1.DataBindings[0].ReadValue();
            else txtModelos1.DataBindings.Add("_Codigo", Documento, "_Modelo", true);

            if (txtClasificacion1.DataBindings["_Codigo"] != null) txtClasificacion1.DataBindings[0].ReadValue();
            else txtClasificacion1.DataBindings.Add("_Codigo", Documento, "_Clasificacion", true);


            // refresco de los Coste
            _Refrescar_ewgridResumenPorTipoCoste();

            // Problem and solution handlers come back before the total is set. The service-type
            // and serial handlers are reattached only at the very end.
            txtproblema1._Codigo_Cambiado += Txtproblema1__Codigo_Cambiado;
            txtsolucion1._Codigo_Cambiado += txtsolucion1__Codigo_Cambiado;

            // When the generated document type is a sales quote that is not a broken-down quote,
            // the label shows services._TotalPresupuesto(). Its bindings are cleared first so no
            // binding can overwrite that text.
            if ((services._TipoDocumentoGenerado() == brinoria.docsven.eTipoDocumento.PresupuestoVenta)
                 && !services.esAGeneradoPresupestoDesglosado())
            {
                ewlabelCantidadTotal.DataBindings.Clear();
                ewlabelCantidadTotal.Text = services._TotalPresupuesto().ToString(Negocio.Documentos.Services._oMascaraImporte._Mascara_Net);
            }
            else
            {
                // In every other case the label shows the document total. Both branches format the
                // amount with the same amount mask.
                ewlabelCantidadTotal.Text = Documento._TotalDocumento.ToString(Negocio.Documentos.Services._oMascaraImporte._Mascara_Net);
            }

            // Reattached last, once every value is in place, so none of the binding or refresh
            // steps above trigger these handlers.
            txtTiposerv._Codigo_Cambiado += txtTiposerv__Codigo_Cambiado;
            txtTiposerv._Codigo_Cambiado_Before_Extended += txtTiposerv__Codigo_Cambiado_Before_Extended;
            txtSerieArt1._Codigo_Cambiado += txtSerieArt1__Codigo_Cambiado;

            // Reset only when the whole pass finishes. An exception thrown earlier in the method
            // leaves it true.
            _bLoading = false;
        }
    }
}
