/*
 * Drives a dialog around one shared process object, `procesoLiquidacionRetenciones`, which every
 * handler casts to `LiquidacionRetenciones` to reach its period and option properties. The
 * constructor wires control events. OnLoad then fixes which controls are editable and binds them
 * to that object. OnShown closes the dialog with Cancel if the company flag is off or no pending
 * period exists. Accepting runs `_ComprobacionesPrevias`, asks for confirmation, calls `_Process`,
 * and may open the resulting accounting entry before closing.
 */
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    // Form independente del Form frmLiquidacionRetenciones generado por el diseñador.
    // Responsabilidades:
    // - Definir variables comunes.
    // - Definir otros controles.
    // - Definir constructor.
    public partial class frmLiquidacionRetenciones : brinoria.formul.Forms.FormDialog
    {
        #region CAMPOS Y VARIABLES

        /// <summary>
        /// These three values are read from global variables once, when the form instance is
        /// created. Later changes to those variables are not seen by this form.
        /// </summary>
        private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        private bool _lEmpresaNormal = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_normal"));
        private bool _lEjerPartido = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_parti"));
        /// <summary>
        /// This is held through the `IProcesos` interface, so `_Process` and its messages are
        /// reached directly. Every other member needs a cast to the concrete class.
        /// </summary>
        private brinoria.listados.Clases.IProcesos procesoLiquidacionRetenciones = new brinoria.contabilidad.Clases.LiquidacionRetenciones();

        #endregion CAMPOS Y VARIABLES

        #region TODO, EVENTOS, FUNCIONES, Y CONSTRUCTOR

        public frmLiquidacionRetenciones()
        {
            InitializeComponent();
            // The runtime setup is skipped when DesignMode is true; InitializeComponent still
            // runs.
            if (!this.DesignMode)
            {
                constructorVarios();
                eventosControles();
            }
        }

        private void constructorVarios()
        {
            // Sets the screen identifier used by the base FormDialog. It also turns on the three
            // shortcut and access options that the designer code leaves false.
            _Pantalla = "LIQUIDARRET";

            _MostrarAccesoFavoritos = true;
            _MostrarCrearAccesoDirecto = true;
            _MostrarGestionAccesos = true;
        }

        private void eventosControles()
        {
            // These handlers are removed again in OnClosing, so any handler added here needs a
            // matching removal there.
            ewchGenAsiLiq.Click += ewchGenAsiLiq_Click;
            ewFechaAsiLiq.Enter += ewFechaAsiLiq_Enter;
            ewFechaAsiLiq.ValueChanged += ewFechaAsiLiq_ValueChanged;
        }

        private void ewFechaAsiLiq_Enter(object sender, System.EventArgs e)
        {
            // Saves the value the date had on entering the control. ValueChanged uses it to undo a
            // date earlier than the period start.
            objetos.ewdate ewdateFecha = (objetos.ewdate)sender;
            ewdateFecha.Tag = ewdateFecha.Value;
        }

        private void ewFechaAsiLiq_ValueChanged(object sender, System.EventArgs e)
        {
            // The period bounds are read from global variables on every change, not cached.
            DateTime fPeriodoIni = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime fPeriodoFin = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));
            objetos.ewdate ewdateFecha = (objetos.ewdate)sender;
            // Only a date before the start is reverted, and only if Tag already holds a DateTime.
            // A date after the end just shows a warning and is kept. Example: with a period of
            // 01/01 to 31/12, choosing the previous 31/12 is rolled back, while the next 01/01
            // stays.
            if (ewdateFecha.Value < fPeriodoIni)
            {
                FUNCTIONS._MessageBox("La fecha " + ewdateFecha.Value.ToShortDateString() + " está fuera del periodo del ejercicio (" + fPeriodoIni.ToShortDateString() + "-" + fPeriodoFin.ToShortDateString() + ").", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                if (ewdateFecha.Tag is DateTime) { ewdateFecha.Value = Convert.ToDateTime(ewdateFecha.Tag); }
            }
            else if (ewdateFecha.Value > fPeriodoFin)
            {
                FUNCTIONS._MessageBox("La fecha " + ewdateFecha.Value.ToShortDateString() + " está fuera del periodo del ejercicio (" + fPeriodoIni.ToShortDateString() + "-" + fPeriodoFin.ToShortDateString() + ").", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            }
        }

        private void ewchGenAsiLiq_Click(object sender, System.EventArgs e)
        {
            objetos.ewcheckbox ewcheckGenAsiLiq = (objetos.ewcheckbox)sender;
            // The date, the show-entry box and the account field are enabled only while entry
            // generation is ticked.
            ewFechaAsiLiq.Enabled = ewcheckGenAsiLiq.Checked;
            ewchVerAsiento.Enabled = ewcheckGenAsiLiq.Checked;
            txtBanco.Enabled = ewcheckGenAsiLiq.Checked;
            contabilidad.Clases.LiquidacionRetenciones oLiquidacionRetenciones = (contabilidad.Clases.LiquidacionRetenciones)procesoLiquidacionRetenciones;
            if (ewcheckGenAsiLiq.Checked)
            {
                // Ticking resets the entry date to the end of the output period. ReadValue then
                // refreshes the bound control from the object, since the property was set in code.
                oLiquidacionRetenciones._FechaAsiLiq = Convert.ToDateTime(oLiquidacionRetenciones._PeriodoRetencionesALiquidar._FinPeriodoReper);
                if (ewFechaAsiLiq.DataBindings.Count > 0) { ewFechaAsiLiq.DataBindings[0].ReadValue(); }
                // An empty account is filled from the global default. An account already chosen is
                // kept.
                if (string.IsNullOrWhiteSpace(oLiquidacionRetenciones._Banco)) { oLiquidacionRetenciones._Banco = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_banco")); }
            }
            else
            {
                // Unticking clears the account on the object. The ReadValue below then shows it
                // empty in the field.
                oLiquidacionRetenciones._Banco = "";
            }
            if (txtBanco.DataBindings.Count > 0) { txtBanco.DataBindings[0].ReadValue(); }
            // The show-entry box follows its enabled state, so ticking generation also ticks it
            // and unticking clears it.
            ewchVerAsiento.Checked = ewchVerAsiento.Enabled;
        }

        private void visibilidadControles()
        {
            ewtxtEjercicio.ReadOnly = true;
            ewtxtPeriodo.ReadOnly = true;
            ewFechaFinPeriodoReper.Enabled = false;
            ewFechaFinPeriodoSopor.Enabled = false;
            ewFechaAsiLiq.Enabled = false;
            // When the year is not split, the year box is hidden and the period box moves into its
            // place so no gap is left.
            ewtxtEjercicio.Visible = _lEjerPartido;
            if (!_lEjerPartido)
            {
                ewtxtPeriodo.Location = ewtxtEjercicio.Location;
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            contabilidad.Clases.LiquidacionRetenciones oLiquidacionRetenciones = (contabilidad.Clases.LiquidacionRetenciones)procesoLiquidacionRetenciones;
            // On a failed check, DialogResult is reset to None so the dialog stays open for
            // correction. The object's own error message is preferred over the generic text.
            if (!oLiquidacionRetenciones._ComprobacionesPrevias())
            {
                FUNCTIONS._MessageBox(!string.IsNullOrWhiteSpace(oLiquidacionRetenciones._Error_Message) ? oLiquidacionRetenciones._Error_Message : "No se cumple alguna condición para poder realizar la liquidación de retenciones.", "Liquidación de retenciones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.None;
                return;
            }

            // The default button is No, so pressing Enter does not start the process.
            if (FUNCTIONS._MessageBox("¿Está seguro de liquidar las retenciones del periodo " + oLiquidacionRetenciones._PeriodoRetencionesALiquidar._Periodo.ToString() + "?", "Liquidación de retenciones", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // On failure the form closes without setting DialogResult to OK, so the caller does
            // not see a success.
            if (!procesoLiquidacionRetenciones._Process())
            {
                FUNCTIONS._MessageBox("El proceso de liquidación de retenciones del periodo " + oLiquidacionRetenciones._PeriodoRetencionesALiquidar._Periodo.ToString() + " no se pudo ejecutar correctamente." + Environment.NewLine + Environment.NewLine + (!string.IsNullOrWhiteSpace(procesoLiquidacionRetenciones._Error_Message) ? procesoLiquidacionRetenciones._Error_Message : ""), "Liquidación de retenciones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }

            FUNCTIONS._MessageBox(!string.IsNullOrWhiteSpace(procesoLiquidacionRetenciones._ProcessSuccessful_Message) ? procesoLiquidacionRetenciones._ProcessSuccessful_Message : "Proceso finalizado con éxito.", "Liquidación de retenciones", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            // OK is set before the optional entry window opens, so the result is the same whether
            // or not the entry is shown.
            this.DialogResult = DialogResult.OK;

            if (ewchVerAsiento.Checked)
            {
                Asientos asientoLiquidacion = obtenerAsientoLiquidacion();
                if (asientoLiquidacion != null && asientoLiquidacion._Lineas.Count > 0)
                {
                    asientoLiquidacion._Show();
                }
            }

            this.Close();
        }

        private Asientos obtenerAsientoLiquidacion()
        {
            contabilidad.Clases.LiquidacionRetenciones oLiquidacionRetenciones = (contabilidad.Clases.LiquidacionRetenciones)procesoLiquidacionRetenciones;
            Asientos asientoLiquidacion = null;
            // The entry is looked up by the identifier stored on the liquidated period. The method
            // returns null when that identifier is blank or the loaded entry has no lines.
            if (!string.IsNullOrWhiteSpace(oLiquidacionRetenciones._PeriodoRetencionesALiquidar._Asi_Ret))
            {
                asientoLiquidacion = new Asientos(oLiquidacionRetenciones._PeriodoRetencionesALiquidar._Asi_Ret, eTipoOrigenAsiento.Defecto);
                if (asientoLiquidacion != null && asientoLiquidacion._Lineas.Count == 0) { asientoLiquidacion = null; }
            }
            return asientoLiquidacion;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bindearControles()
        {
            contabilidad.Clases.LiquidacionRetenciones oLiquidacionRetenciones = (contabilidad.Clases.LiquidacionRetenciones)procesoLiquidacionRetenciones;

            // Every binding is cleared before it is added. Adding a second binding to the same
            // control property throws in WinForms, so this keeps a repeat call safe.
            ewtxtEjercicio.DataBindings.Clear();
            ewtxtPeriodo.DataBindings.Clear();
            ewFechaFinPeriodoReper.DataBindings.Clear();
            ewFechaFinPeriodoSopor.DataBindings.Clear();
            ewchGenAsiLiq.DataBindings.Clear();
            ewFechaAsiLiq.DataBindings.Clear();
            txtBanco.DataBindings.Clear();
            // The year field is bound only when the year is split, matching its visibility from
            // visibilidadControles.
            if (_lEjerPartido) { ewtxtEjercicio.DataBindings.Add("Text", oLiquidacionRetenciones._PeriodoRetencionesALiquidar, "_EjerPeriodo", true); }
            ewtxtPeriodo.DataBindings.Add("Text", oLiquidacionRetenciones._PeriodoRetencionesALiquidar, "_Periodo", true);
            ewFechaFinPeriodoReper.DataBindings.Add("Value", oLiquidacionRetenciones._PeriodoRetencionesALiquidar, "_FinPeriodoReper", true);
            ewFechaFinPeriodoSopor.DataBindings.Add("Value", oLiquidacionRetenciones._PeriodoRetencionesALiquidar, "_FinPeriodoSopor", true);
            ewchGenAsiLiq.DataBindings.Add("Checked", oLiquidacionRetenciones, "_GenAsiLiq", true);
            // The entry date is set before it is bound, so the date control first shows the end of
            // the output period.
            oLiquidacionRetenciones._FechaAsiLiq = Convert.ToDateTime(oLiquidacionRetenciones._PeriodoRetencionesALiquidar._FinPeriodoReper);
            ewFechaAsiLiq.DataBindings.Add("Value", oLiquidacionRetenciones, "_FechaAsiLiq", true);
            // The account field binds through its `_Codigo` property, not Text.
            txtBanco.DataBindings.Add("_Codigo", oLiquidacionRetenciones, "_Banco", true);
        }

        #endregion TODO, EVENTOS, FUNCIONES, Y CONSTRUCTOR

        #region EVENTOS

        protected override void OnLoad(EventArgs e)
        {
            // Visibility is applied before binding, so the year field's bound state matches
            // whether it is shown.
            base.OnLoad(e);
            visibilidadControles();
            bindearControles();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Removes the handlers added in eventosControles before the base close logic runs.
            ewchGenAsiLiq.Click -= ewchGenAsiLiq_Click;
            ewFechaAsiLiq.Enter -= ewFechaAsiLiq_Enter;
            ewFechaAsiLiq.ValueChanged -= ewFechaAsiLiq_ValueChanged;
            base.OnClosing(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Comprobaciones previas.
            if (!_lEmpresaNormal)
            {
                // This check runs in OnShown rather than the constructor, so the message appears
                // over a visible form that then closes with Cancel.
                FUNCTIONS._MessageBox("No se puede ejecutar el proceso de liquidación de retenciones en una empresa consolidada.", "Liquidación de retenciones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            contabilidad.Clases.LiquidacionRetenciones oLiquidacionRetenciones = (contabilidad.Clases.LiquidacionRetenciones)procesoLiquidacionRetenciones;
            // Either a null table or an empty one ends the dialog. Checking null first keeps
            // `Rows` from being read on null.
            if (oLiquidacionRetenciones._PeriodosRetenciones == null || oLiquidacionRetenciones._PeriodosRetenciones.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox("No se han detectado periodos de retenciones.", "Liquidación de retenciones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            // Counts the rows whose `liqui_ret` is false. If none remain, every period is already
            // settled and the dialog closes with Cancel.
            if (System.Linq.Enumerable.Count(oLiquidacionRetenciones._PeriodosRetenciones.Select("liqui_ret=false")) == 0)
            {
                FUNCTIONS._MessageBox("No se ha hallado ningún periodo pendiente de liquidar, todos los periodos de retenciones están ya liquidados.", "Liquidación de retenciones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
        }

        #endregion EVENTOS
    }
}
