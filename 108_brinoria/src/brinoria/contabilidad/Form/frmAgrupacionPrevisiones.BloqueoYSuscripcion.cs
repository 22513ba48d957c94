/*
 * Controls which fields of the provisions-grouping form can be edited, and handles deletion,
 * navigation guards and event wiring for it. Editability depends on two things: the document's
 * read-only flag and the grouping's state, which must be EntrandoNuevo or EditandoRegistro. Some
 * fields also need an account, a payment-method code or an empty line list. Deletion runs the
 * grouping's checks, then asks for confirmation, then resets the form. Handlers attached in
 * _SubscripcionEventos are detached in _CancelarSubscripcionEventos in the same order, each after
 * the base call.
 */
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad.Form
{
    public partial class frmAgrupacionPrevisiones : FormBaseDocumento
    {
        /// <summary>
        /// Recomputes every control's enabled or read-only state from the current flags, so it must
        /// run again after any change of state, account, payment method or line count.
        /// </summary>
        protected override void _Bloquear_Controles()
        {
            // Even on a read-only document, new, print, search and options stay usable so the user
            // can leave or look up another grouping; the base call at the end runs after these
            // assignments.
            if (_oDocumento._Solo_Lectura)
            {
                btNuevo.Enabled = true;
                btImprimir.Enabled = true;
                btBuscar.Enabled = true;
                btOpciones.Enabled = true;
            }

            // The period field uses the same rule as isEditable: for example, read-only false and
            // state EditandoRegistro enables it, while any other state disables it.
            ewnumPeriodo.Enabled = (!_oDocumento._Solo_Lectura && (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo || _oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro));

            bool isEditable = (!_oDocumento._Solo_Lectura && (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo || _oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro));
            txtFecha.Enabled = txtFechaOperacion.Enabled = isEditable;
            // The lines grid also needs an account, so an empty or whitespace account keeps it
            // read-only even while editing.
            mantegridLinies._ReadOnly = !isEditable || string.IsNullOrWhiteSpace(_oAgrupacion._Cuenta);
            
            // Because && binds tighter than ||, this is read-only flag OR (state is neither
            // editing state), which is exactly the negation of isEditable.
            bool isReadOnly = _oDocumento._Solo_Lectura ||  _oAgrupacion._EstadoAgrupacion != AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo && _oAgrupacion._EstadoAgrupacion != AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro;

            // Only touched when visible, and it also requires zero lines, so once the grouping has
            // any line this checkbox can no longer be changed.
            if (ewchRecc.Visible) ewchRecc.Enabled = (!_oDocumento._Solo_Lectura && (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo || _oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro) && _oAgrupacion._NumeroLinias == 0);

            cmbBancos.Enabled = isEditable;
            txtFormaPago._ReadOnly = !isEditable;
            // These form a chain: the due-date-from-payment-method box needs a payment-method
            // code, and the full-months box needs that box to be both enabled and checked.
            ewchVencimFormaPago.Enabled = isEditable && !string.IsNullOrWhiteSpace(txtFormaPago._Codigo);
            ewcmbCalcVencim.Enabled = isEditable;
            ewchGirosMesesCompletos.Enabled = isEditable && !string.IsNullOrWhiteSpace(txtFormaPago._Codigo) && ewchVencimFormaPago.Enabled && ewchVencimFormaPago.Checked;

            // Same rule as the lines grid: editable state plus a non-blank account.
            mtgPrevisionesGenerar._ReadOnly = !isEditable || string.IsNullOrWhiteSpace(_oAgrupacion._Cuenta);
            // The grid adjustment runs only when the grid has just been left editable.
            if (!mtgPrevisionesGenerar._ReadOnly) ajustarGridPrevGen();

            ewbtRepartirImporte.Enabled = isEditable;

            // The currency is locked as soon as one line exists, even while editing, and Enabled
            // mirrors the read-only flag.
            divisa._ReadOnly = isReadOnly || _oAgrupacion._NumeroLinias > 0;
            divisa.Enabled = !divisa._ReadOnly;

            // The panel title follows the grouping state alone, not the read-only flag.
            if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro || _oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo)
                ewPanelTituloPrevisionesAgrupacion._Titulo = "Previsiones a generar en la agrupación";
            else
                ewPanelTituloPrevisionesAgrupacion._Titulo = "Previsiones generadas en la agrupación";

            // The base logic runs last, after all of this form's own settings.
            base._Bloquear_Controles();
        }

        /// <summary>
        /// Runs the grouping's delete checks first and shows their error, falling back to a fixed
        /// text if the error is blank.
        /// </summary>
        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            if (!_oAgrupacion._Comprobaciones_Borrar())
            {
                string msg = _oAgrupacion._Error_Message;
                if (string.IsNullOrWhiteSpace(msg))
                    msg = "No se puede borrar la agrupación.";

                brinoria.functions.FUNCTIONS._MessageBox(msg, "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // The confirmation defaults to No, so Enter alone does not delete.
                if (_MessageBox("¿Está seguro de eliminar la agrupación de previsiones?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                {
                    // Only a successful delete clears the form to a new empty document and sets
                    // NoHayDocumento; a refusal or a failed delete leaves the state as it was.
                    if (_oDocumento._Delete())
                    {
                        _oDocumento._New();
                        _EstadoDocumento = EstadosDocumento.NoHayDocumento;
                    }
                }

                // Only NoHayDocumento needs an action, moving focus to the number box so another
                // grouping can be typed; the other states keep focus where it is.
                switch(_EstadoDocumento)
                {
                    case EstadosDocumento.HayDocumento:
                    case EstadosDocumento.DocumentoBloqueado:
                    case EstadosDocumento.EntrandoNuevo:
                        break;
                    case EstadosDocumento.NoHayDocumento:
                        ewtextboxNumero.Focus();
                        break;

                }
            }
        }

        /// <summary>
        /// Holding Shift skips the leave-document checks, so tlOk stays as received; the base
        /// handler is called in either case.
        /// </summary>
        protected override void _NavegacionClickBefore(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            if (ModifierKeys != Keys.Shift)
            {
                tlOk = comprobacionesAbandonarDocumento();
            }
            base._NavegacionClickBefore(teAccion, ref tlOk);
        }

        /// <summary>
        /// The base subscriptions go first. The casts of Documento to AgrupacionPrevisiones throw
        /// InvalidCastException if the document is of another type.
        /// </summary>
        protected override void _SubscripcionEventos()
        {
            base._SubscripcionEventos();

            divisa._Codigo_Cambiado_Before_Extended += divisa__Codigo_Cambiado_Before_Extended;
            ewchRecc.Click += ewchRecc_Click;
            ((AgrupacionPrevisiones)Documento)._Error_Message_LineaAgrupacion_After += agrupacionPrevisiones_Error_Message_LineaAgrupacion_After;
            ((AgrupacionPrevisiones)Documento)._TotalImporteCambiado_After += totalImporteCambiado_After;
            ewtextboxNumero.Validating += ewtextboxNumero_Validating;
            ewtextboxNumero.KeyPress += ewtextboxNumero_KeyPress;
            ewtextboxNumero.PreviewKeyDown += ewtextboxNumero_PreviewKeyDown;
            ewtextboxNumero.GotFocus += ewtextboxNumero_GotFocus;
            btBuscar.Click += btBuscar_Click;
            btCerrarEditar.Click += btCerrarEditar_Click;
            btOpciones.Click += btOpciones_Click;
            btNavegacion._Click_Before += btNavegacion__Click_Before;
            btNavegacion._Click_After += btNavegacion__Click_After;
            txtFecha.ValueChanged += txtFecha_ValueChanged;
            ewnumPeriodo.ValueChanged += ewnumPeriodo_ValueChanged;
            txtFormaPago._Codigo_Cambiado += txtFormaPago__Codigo_Cambiado;
            ewchVencimFormaPago.Click += ewchVencimFormaPago_Click;
            ewcmbCalcVencim.SelectedIndexChanged += ewcmbCalcVencim_SelectedIndexChanged;
            ewchGirosMesesCompletos.Click += ewchkGirosMesesCompletos_Click;

            // Grid events cover row creation, column change, and the three stages of row deletion:
            // before, data-source delete and after.
            mtgPrevisionesGenerar._DataSource_Row_New_Event += mtgPrevisionesGenerar_Row_New_Event;
            
            mtgPrevisionesGenerar._BeforeColChange += mtgPrevisionesGenerar_BeforeColChange;
            mtgPrevisionesGenerar._Row_Delete_Before += mtgPrevisionesGenerar__Row_Delete_Before;
            mtgPrevisionesGenerar._DataSource_Row_Delete_Event += mtgPrevisionesGenerar__DataSource_Row_Delete_Event;
            mtgPrevisionesGenerar._Row_Delete_After += mtgPrevisionesGenerar__Row_Delete_After;
            ewbtRepartirImporte.Click += ewbtRepartirImporte_Click;
            // The grid's own subscriptions are attached last.
            _SubscripcionEventosMantegrid();
        }

        /// <summary>
        /// Mirrors _SubscripcionEventos handler by handler. Leaving out a -= here would make a
        /// later resubscribe fire that handler twice; removing a handler that was never attached
        /// has no effect.
        /// </summary>
        protected override void _CancelarSubscripcionEventos()
        {
            base._CancelarSubscripcionEventos();

            divisa._Codigo_Cambiado_Before_Extended -= divisa__Codigo_Cambiado_Before_Extended;
            ewchRecc.Click -= ewchRecc_Click;
            ((AgrupacionPrevisiones)Documento)._Error_Message_LineaAgrupacion_After -= agrupacionPrevisiones_Error_Message_LineaAgrupacion_After;
            ((AgrupacionPrevisiones)Documento)._TotalImporteCambiado_After -= totalImporteCambiado_After;
            ewtextboxNumero.Validating -= ewtextboxNumero_Validating;
            ewtextboxNumero.KeyPress -= ewtextboxNumero_KeyPress;
            ewtextboxNumero.PreviewKeyDown -= ewtextboxNumero_PreviewKeyDown;
            ewtextboxNumero.GotFocus -= ewtextboxNumero_GotFocus;
            btBuscar.Click -= btBuscar_Click;
            btCerrarEditar.Click -= btCerrarEditar_Click;
            btOpciones.Click -= btOpciones_Click;
            btNavegacion._Click_Before -= btNavegacion__Click_Before;
            btNavegacion._Click_After -= btNavegacion__Click_After;
            txtFecha.ValueChanged -= txtFecha_ValueChanged;
            ewnumPeriodo.ValueChanged -= ewnumPeriodo_ValueChanged;
            txtFormaPago._Codigo_Cambiado -= txtFormaPago__Codigo_Cambiado;
            ewchVencimFormaPago.Click -= ewchVencimFormaPago_Click;
            ewcmbCalcVencim.SelectedIndexChanged -= ewcmbCalcVencim_SelectedIndexChanged;
            ewchGirosMesesCompletos.Click -= ewchkGirosMesesCompletos_Click;

            mtgPrevisionesGenerar._DataSource_Row_New_Event -= mtgPrevisionesGenerar_Row_New_Event;
            
            mtgPrevisionesGenerar._BeforeColChange -= mtgPrevisionesGenerar_BeforeColChange;
            mtgPrevisionesGenerar._Row_Delete_Before -= mtgPrevisionesGenerar__Row_Delete_Before;
            mtgPrevisionesGenerar._DataSource_Row_Delete_Event -= mtgPrevisionesGenerar__DataSource_Row_Delete_Event;
            mtgPrevisionesGenerar._Row_Delete_After -= mtgPrevisionesGenerar__Row_Delete_After;
            ewbtRepartirImporte.Click -= ewbtRepartirImporte_Click;
        }
    }
}
