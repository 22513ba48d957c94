/*
 * Runs the VAT or IGIC settlement of the next open period through a LiquidacionIva process held in
 * procesoLiquidacionIVA. Every handler casts that same instance back to LiquidacionIva. The
 * constructor reads company flags from EW_GLOBAL and the modconfi table, and it attaches the
 * handlers. OnLoad first lays out the controls and then binds them to the process and its
 * _PeriodoIvaALiquidar, so user edits flow straight into the process properties. OnShown closes
 * the dialog early when there is nothing to settle. The accept button runs the checks, asks for
 * confirmation, calls _Process, reports the result and can open the generated journal entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.ewbase;

namespace brinoria.contabilidad.Form
{
    /// <summary>
    /// Formulario para el proceso de liquidación de IVA
    /// </summary>
    public class frmLiquidacionIva : FormDialog
    {
        #region Properties

        /// <summary>
        /// Codi empresa actual
        /// </summary>
        private readonly String _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        
        /// <summary>
        /// Indica si es una empresa IGIC
        /// </summary>
        private readonly Boolean _lIgic = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic"));

        /// <summary>
        /// Indicar si liquidables IGIC
        /// </summary>
        private Boolean _lLiqIGIC;

        /// <summary>
        /// Indicar si es una empresa normal
        /// </summary>
        private readonly Boolean _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));

        /// <summary>
        /// Indica si es unificat
        /// </summary>
        private readonly Boolean _lAsiUnicDiv = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_asiunic"));
        
        /// <summary>
        /// Indica si tiene liquidación por fecha de expedición
        /// </summary>
        private Boolean _lLiqFechaEx = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_liqfechaex"));

        /// <summary>
        /// Texto del esquema para mostrar en título
        /// </summary>
        private String _cTextoIva = "IVA";

        /// <summary>
        /// Indica si es empresa con ejercicio partido
        /// </summary>
        private Boolean _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

        /// <summary>
        /// Indica si es empresa con ejercicio derivado de liquidación
        /// </summary>
        private Boolean _lEjer_liq = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

        /// <summary>
        /// Indica si es empresa con ejercicio derivado de liquidación en opciones
        /// </summary>
        private Boolean _lEjerliq_op = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

        /// <summary>
        /// Indica si multidivisa
        /// </summary>
        private readonly Boolean _lMultiDivisa = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_asiunic"));

        /// <summary>
        /// Mascara importe de divisa local
        /// </summary>
        private ewMascara _MascaraImporte = new ewMascara();

        /// <summary>
        /// Decimales de divisa local
        /// </summary>
        private readonly int _lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

        /// <summary>
        /// Elemento auxiliar para poder saber los cambios de la vista en el tamaño del panel de compensaciones
        /// </summary>
        private int estadoPanelCompensacion = 0;

        /// <summary>
        /// Instancia del proceso para liquidar el Iva
        /// </summary>
        private IProcesos procesoLiquidacionIVA = new LiquidacionIva();
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because constructorVarios and eventosControles touch
        /// the controls it creates. In designer mode those two calls are skipped, which avoids the
        /// global-variable and database lookups they make.
        /// </summary>
        public frmLiquidacionIva()
        {
            InitializeComponent();

            //Para que no se lance en diseñador
            if (!DesignMode)
            {
                constructorVarios();
                eventosControles();
            }
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Constructor de cosas varias
        /// </summary>
        private void constructorVarios() {
            // InitializeComponent sets the three _Mostrar flags to false, so setting them to true
            // here is what decides their final value.
            _Pantalla = "LIQUIDARIVA";
            _MostrarAccesoFavoritos = true;
            _MostrarCrearAccesoDirecto = true;
            _MostrarGestionAccesos = true;

            //Rellena combo de deducibilidad de tipos de IVA
            preparaComboDeducibilidadTiposIva();
            // Reads the sii_2terr column of the current company's modconfi row. A true value makes
            // the compensation panel able to grow and show the IGIC amount, and it makes the IGIC
            // journal entries candidates for display.
            _lLiqIGIC = Convert.ToBoolean(DB.SQLValor("modconfi", "empresa", this._cEmpresa, "sii_2terr", "GESTION"));

            //Si es IGIC hay labels que ponemos
            if(_lIgic)
                cambiosLabelsIgics();
        }

        /// <summary>
        /// Adapta el panel de compensaciones según selección
        /// </summary>
        /// <param name="tlAumentar">Si queremos aumentar</param>
        private void adaptarPanelCompensacion(bool tlAumentar) {
            // estadoPanelCompensacion is 0 when the panel is collapsed and 1 when it is expanded.
            // These two guards make repeated calls in the same direction do nothing, so selecting
            // index 1 twice grows the panel by 40 only once.
            if(estadoPanelCompensacion == 1 && tlAumentar)
                return;

            if(estadoPanelCompensacion == 0 && !tlAumentar)
                return;

            // The panel starts 42 pixels high, and the IGIC label and amount sit at y=48 inside
            // it, so they are hidden. Growing the panel to 82 reveals that row. The options title,
            // the options panel and the form all shift by the same 40 pixels to keep the layout
            // aligned.
            int nIncremento = (tlAumentar) ? 40 : -40;
            ewpanelCompensaciones.Height += nIncremento;
            ewPanelTituloOpciones.Top += nIncremento;
            ewpanelOpciones.Top += nIncremento;
            Height += nIncremento;

            // While the IGIC row is visible, the first amount is relabelled as the VAT amount so
            // the two amounts can be told apart.
            ewlblImporte.Text = (nIncremento > 0) ? "Importe IVA:" : "Importe:";

            estadoPanelCompensacion = tlAumentar ? 1 : 0;
        }

        /// <summary>
        /// Eventos de los controles de la ventana
        /// </summary>
        private void eventosControles() {
            // These handlers are attached in code and detached again in OnClosing. The accept and
            // cancel buttons are wired inside InitializeComponent instead.
            ewchGenAsiLiq.Click += ewchGenAsiLiq_Click;
            ewchLiqFechaExpedicion.Click += EwchLiqFechaExpedicion_Click;
            ewcomboCompensacion.SelectedIndexChanged += ewcomboCompensacion_SelectedIndexChanged;
            ewFechaAsiLiq.Enter += ewFechaAsiLiq_Enter;
            ewFechaAsiLiq.ValueChanged += ewFechaAsiLiq_ValueChanged;
        }

        /// <summary>
        /// Evento de entrada en el texto de la fecha
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewFechaAsiLiq_Enter(object sender, EventArgs e) {
            // Keeps the date the picker held on entry, so ValueChanged can restore it if the user
            // picks a date before the period.
            ewdate loFecha = (ewdate)sender;
            loFecha.Tag = loFecha.Value;
        }

        /// <summary>
        /// Evento para controlar el cambio de la fecha del asiento para que esté dentro del periodo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewFechaAsiLiq_ValueChanged(object sender, EventArgs e) {
            // The period bounds are read from the globals on every change, not cached in a field.
            DateTime ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            ewdate loFecha = (ewdate)sender;

            // A date before the period start shows an error and reverts to the stored entry date,
            // but only once Enter has stored a DateTime in Tag. A date after the period end only
            // shows a warning and is kept. For example, with a 01/01–31/12 period, picking 05/01
            // of the next year leaves that date in place.
            if (loFecha.Value < ldFechaIni) {
                FUNCTIONS._MessageBox("La fecha " + loFecha.Value.ToShortDateString() + " está fuera del periodo del ejercicio (" + ldFechaIni.ToShortDateString() + "-" + ldFechaFin.ToShortDateString() + ").", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2);
                // Assigning Value raises ValueChanged again, so the restored date passes through
                // these same checks.
                if (loFecha.Tag is DateTime)
                    loFecha.Value = Convert.ToDateTime(loFecha.Tag);

            }
            else if (loFecha.Value > ldFechaFin)
                FUNCTIONS._MessageBox("La fecha " + loFecha.Value.ToShortDateString() + " está fuera del periodo del ejercicio (" + ldFechaIni.ToShortDateString() + "-" + ldFechaFin.ToShortDateString() + ").", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// Evento click del control ewchGenAsiLiq
        /// </summary>
        /// <param name="sender">source object</param>
        /// <param name="e">event arguments</param>
        private void ewchGenAsiLiq_Click(object sender, EventArgs e) {
            // Ticking the box resets _FechaAsiLiq to the end of the output-VAT period. ReadValue
            // then pulls that property back into the bound picker so the control shows the reset
            // date.
            ewcheckbox loCheckbox = (ewcheckbox)sender;
            ewFechaAsiLiq.Enabled = loCheckbox.Checked;

            if(loCheckbox.Checked) {
                LiquidacionIva liquidacion = (LiquidacionIva) procesoLiquidacionIVA;
                liquidacion._FechaAsiLiq = Convert.ToDateTime(liquidacion._PeriodoIvaALiquidar._FinPeriodoReper);
                if (ewFechaAsiLiq.DataBindings.Count > 0)
                    ewFechaAsiLiq.DataBindings[0].ReadValue();
            }
            // "Presentar asiento" follows the generate box both in enabled state and in checked
            // state, so unticking generation also stops the entry from being shown afterwards.
            ewchVerAsiento.Enabled = loCheckbox.Checked;
            ewchVerAsiento.Checked = ewchVerAsiento.Enabled;
        }

        /// <summary>
        /// Evento cuando seleccionan un combo
        /// </summary>
        /// <param name="sender">source object</param>
        /// <param name="e">event arguments</param>
        private void ewcomboCompensacion_SelectedIndexChanged(object sender, EventArgs e) {
            // Only index 1 of the TipoCompensacionLiqIva list enables the amounts. Any other index
            // disables both amounts and sets them to zero, so a stale amount never reaches the
            // process.
            ewcombobox loCombobox = (ewcombobox)sender;
            ewnumImpComp.Enabled = loCombobox.SelectedIndex == 1;
            ewnumImpCompIGIC.Enabled = loCombobox.SelectedIndex == 1;

            if (!ewnumImpComp.Enabled)
                ewnumImpComp.Value = 0;
            if (!ewnumImpCompIGIC.Enabled)
                ewnumImpCompIGIC.Value = 0;

            ((LiquidacionIva)procesoLiquidacionIVA)._NumTipoCompensacionLiqIva = loCombobox.SelectedIndex;

            // Without IGIC the panel is never resized, so the IGIC amount row stays hidden below
            // the panel's 42-pixel height.
            if (_lLiqIGIC)
                adaptarPanelCompensacion(loCombobox.SelectedIndex == 1);
        }

        /// <summary>
        /// Evento click de si quieren liquidar por fecha de expedición
        /// </summary>
        /// <param name="sender">source object</param>
        /// <param name="e">event arguments</param>
        private void EwchLiqFechaExpedicion_Click(object sender, EventArgs e)
        {
            // All three must hold: the box has just been ticked, the wl_sii global is true, and
            // the user answers Yes. If the user answers No, the box stays ticked. Unticking the
            // box skips the whole block.
            if (((ewcheckbox)sender).Checked && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii"))
                && DialogResult.Yes == FUNCTIONS._MessageBox("Ha marcado la opción de “Liquidar IVA por fecha de expedición”. Recuerde que la obligación de liquidar el IVA nace en el momento en que se devenga la operación, no cuando se expide la factura. " + Environment.NewLine + Environment.NewLine + "¿Desea desactivar esta opción y liquidar por fecha de operación?", "Liquidación de " + this._cTextoIva, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                // Option 30050 and the WL_LIQFECHAEX company setting are both written as false, so
                // the change outlasts this dialog.
                FUNCTIONS._ModificarOpclag(30050, false);
                FUNCTIONS._ModificarOpcemp(30050, "WL_LIQFECHAEX", "", false);
                this._lLiqFechaEx = false;
                // Disabling the checkbox stops it from being ticked again during this session.
                this.ewchLiqFechaExpedicion.Enabled = false;
                this.ewchLiqFechaExpedicion.Checked = false;
                ((LiquidacionIva)procesoLiquidacionIVA)._LiqPorFechaExped = false;

                // The bound property has already been set to false, so ReadValue brings the
                // checkbox back in line with it.
                if (ewchLiqFechaExpedicion.DataBindings.Count > 0)
                    ewchLiqFechaExpedicion.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Visibility elements on screen
        /// </summary>
        private void visibilidadControles()
        {
            //Selecciona la moneda local de la empresa (Aunque siempre se liquida en la divisa de funcionamiento)
            _MascaraImporte = EW_GLOBAL._Moneda._MascaraImporte;

            // The compensation combo gets its items from the TipoCompensacionLiqIva enum, and
            // index 0 is selected. Index 1 is the value the compensation handler treats as the one
            // that allows amounts.
            ExtensionesFUNCTIONS.__SetEnumSource(ewcomboCompensacion, typeof(TipoCompensacionLiqIva), TipoCompensacionLiqIva.NoCompensar);
            ewcomboCompensacion.SelectedIndex = 0;
            ewcomboTiposIva.SelectedIndex = 1;
            ewtxtEjercicio.ReadOnly = true;
            ewtxtPeriodo.ReadOnly = true;
            ewFechaFinPeriodoReper.Enabled = false;
            ewFechaFinPeriodoSopor.Enabled = false;
            ewFechaAsiLiq.Enabled = false;
            ewcomboCompensacion.Enabled = true;
            ewnumImpComp.Enabled = false;
            ewnumImpCompIGIC.Enabled = false;

            // The fiscal-year box is shown only for a split fiscal year. Otherwise the period box
            // moves into its place at x=255.
            ewtxtEjercicio.Visible = _lEjerPartido;
            if (!_lEjerPartido)
                ewtxtPeriodo.Location = ewtxtEjercicio.Location;
            ewchLiqFechaExpedicion.Visible = _lLiqFechaEx;

            // The deducibility row is hidden. The 38-pixel shift moves the expedition-date
            // checkbox from y=122 to y=84, into the freed row, and shrinks the options panel and
            // the form by the same amount.
            ewlblTiposIVA.Visible = false;
            ewcomboTiposIva.Visible = false;
            ewchLiqFechaExpedicion.Top -= 38;
            ewpanelOpciones.Height -= 38;
            Height -= 38;

            // When expedition-date settlement is off, 40 more pixels are removed. For example, the
            // options panel goes from 156 to 118 and then to 78 pixels high.
            if (!ewchLiqFechaExpedicion.Visible)
            {
                ewpanelOpciones.Height -= 40;
                Height -= 40;
            }
        }

        /// <summary>
        /// Se prepara el combo de deducibilidad por cada tipo de IVA
        /// </summary>
        private void preparaComboDeducibilidadTiposIva()
        {
            // Each enum value is keyed by its description. Two values with the same description
            // would make Dictionary.Add throw an ArgumentException.
            Dictionary<string, DeducibilidadTiposIVA> dictionary = new Dictionary<string, DeducibilidadTiposIVA>();

            foreach (DeducibilidadTiposIVA loDeducibilidad in Enum.GetValues(typeof(DeducibilidadTiposIVA)))
            {
                dictionary.Add(loDeducibilidad.__GetDescription(), loDeducibilidad);
            }

            // The combo is bound to a list of KeyValuePair, so it shows the description and takes
            // the enum value as its item value.
            ewcomboTiposIva.DisplayMember = "Key";
            ewcomboTiposIva.ValueMember = "Value";
            ewcomboTiposIva.DataSource = dictionary.ToList();
        }

        private void cambiosLabelsIgics()
        {
            // _cTextoIva feeds every message and caption in the dialog. Each Replace turns a
            // designer text such as "IVA repercutido" into "IGIC repercutido", and the caption
            // "Liquidación de IVA" becomes "Liquidación de IGIC".
            _cTextoIva = "IGIC";
            Text = Text.Replace("IVA", "IGIC");

            ewPanelTituloRepercutido._Titulo = ewPanelTituloRepercutido._Titulo.Replace("IVA", "IGIC");
            ewPanelTituloIntracomunitario._Titulo = ewPanelTituloIntracomunitario._Titulo.Replace("IVA", "IGIC");
            ewPanelTituloSoportado._Titulo = ewPanelTituloSoportado._Titulo.Replace("IVA", "IGIC");
            ewlblTiposIVA.Text = ewlblTiposIVA.Text.Replace("IVA", "IGIC");
        }

        /// <summary>
        /// Realiza la liquidación
        /// </summary>
        /// <param name="sender">source object</param>
        /// <param name="e">event arguments</param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            //Mostrar mensajes	
            String lcMensaje = "";

            // Deducibility is always set to Deducibles here, whatever the hidden combo holds.
            LiquidacionIva liquidacionIva = (LiquidacionIva)procesoLiquidacionIVA;
            liquidacionIva._DeducibilidadTiposIva = DeducibilidadTiposIVA.Deducibles;

            // When the checks fail, or the user declines the confirmation, DialogResult is reset
            // to None. This keeps the modal dialog open so the options can be changed and the
            // action retried.
            if (!liquidacionIva._ComprobacionesPrevias())
            {
                // Uses the process's own error text when it has one, otherwise a generic message.
                lcMensaje = (!string.IsNullOrWhiteSpace(liquidacionIva._Error_Message)) ? liquidacionIva._Error_Message : "No se cumple alguna condición para poder realizar la liquidación de " + this._cTextoIva;
                FUNCTIONS._MessageBox(lcMensaje, "Liquidación de " + this._cTextoIva, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.None;
                return;
            }

            // Button2 makes "No" the default answer, so pressing Enter does not start the
            // settlement.
            if (FUNCTIONS._MessageBox("¿Está seguro de liquidar el periodo de " + this._cTextoIva + " " + liquidacionIva._PeriodoIvaALiquidar._Periodo + "?", "Liquidación de " + this._cTextoIva, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                DialogResult = DialogResult.None;
                return;
            }

            // Unlike a failed check, a failed run closes the dialog. The process's error text, if
            // any, is appended after a blank line.
            if (!this.procesoLiquidacionIVA._Process())
            {
                lcMensaje = "El proceso de liquidación del periodo " + this._cTextoIva + " " + liquidacionIva._PeriodoIvaALiquidar._Periodo + " no se pudo ejecutar correctamente." + Environment.NewLine + Environment.NewLine;
                lcMensaje += (!string.IsNullOrWhiteSpace(this.procesoLiquidacionIVA._Error_Message)) ? this.procesoLiquidacionIVA._Error_Message : "";
                FUNCTIONS._MessageBox(lcMensaje, "Liquidación de " + this._cTextoIva, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }

            lcMensaje = (!string.IsNullOrWhiteSpace(this.procesoLiquidacionIVA._ProcessSuccessful_Message)) ? this.procesoLiquidacionIVA._ProcessSuccessful_Message : "Proceso finalizado con éxito.";
            // The extra note is added only when IGIC is settled, entry generation was on, and
            // _AsientosGenerados is greater than 1.
            if (_lLiqIGIC && liquidacionIva._GenAsiLiq && liquidacionIva._AsientosGenerados > 1)
                lcMensaje += Environment.NewLine + Environment.NewLine + "Se han generado dos asientos de liquidación, el primero corresponde a la liquidación de IVA y segundo a la liquidación de IGIC.";

            FUNCTIONS._MessageBox(lcMensaje, "Liquidación de " + this._cTextoIva, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            // DialogResult is set to OK before the entry is shown, so the caller sees success even
            // if viewing the entry is skipped.
            this.DialogResult = DialogResult.OK;

            //Muestra el asiento de liquidacion generado
            if (ewchVerAsiento.Checked)
            {
                // The entry is opened only when it is found and has lines. The dialog closes in
                // every case.
                Asientos loAsiGenLiq = this.obtenerAsientoLiquidacion();
                if (loAsiGenLiq != null && loAsiGenLiq._Lineas.Count > 0)
                    loAsiGenLiq._Show();
            }

            this.Close();
        }

        /// <summary>
        /// Obtiene el objeto asiento del asiento generado en la liquidación
        /// </summary>
        /// <returns>Objeto Asientos</returns>
        private Asientos obtenerAsientoLiquidacion()
        {
            // Candidates are tried in order: the VAT entry, the IGIC entry, the reverse-charge
            // entry, and the IGIC reverse-charge entry. The two IGIC ones are tried only when
            // _lLiqIGIC is true. A candidate is loaded only if its key is not blank, and it is
            // dropped when it has no lines, so the first entry that has lines is returned. If none
            // qualifies, the result is null. For example, with a blank _Asi_Iva and an _Asi_Igic
            // that has lines, the IGIC entry is returned.
            LiquidacionIva liquidacion = (LiquidacionIva)procesoLiquidacionIVA;
            Asientos loAsiGenLiq = null;
            if (!string.IsNullOrWhiteSpace(liquidacion._PeriodoIvaALiquidar._Asi_Iva))
            {
                loAsiGenLiq = new Asientos(liquidacion._PeriodoIvaALiquidar._Asi_Iva, eTipoOrigenAsiento.Defecto);
                if (loAsiGenLiq != null && loAsiGenLiq._Lineas.Count == 0)
                    loAsiGenLiq = null;
            }

            if (loAsiGenLiq == null && this._lLiqIGIC && !string.IsNullOrWhiteSpace(liquidacion._PeriodoIvaALiquidar._Asi_Igic))
            {
                loAsiGenLiq = new Asientos(liquidacion._PeriodoIvaALiquidar._Asi_Igic, eTipoOrigenAsiento.Defecto);
                if (loAsiGenLiq != null && loAsiGenLiq._Lineas.Count == 0)
                    loAsiGenLiq = null;
            }

            if (loAsiGenLiq == null && !string.IsNullOrWhiteSpace(liquidacion._PeriodoIvaALiquidar._Asi_Recc))
            {
                loAsiGenLiq = new Asientos(liquidacion._PeriodoIvaALiquidar._Asi_Recc, eTipoOrigenAsiento.Defecto);
                if (loAsiGenLiq != null && loAsiGenLiq._Lineas.Count == 0)
                    loAsiGenLiq = null;
            }

            if (loAsiGenLiq == null && this._lLiqIGIC && !string.IsNullOrWhiteSpace(liquidacion._PeriodoIvaALiquidar._Asi_Recc_Igic))
            {
                loAsiGenLiq = new Asientos(liquidacion._PeriodoIvaALiquidar._Asi_Recc_Igic, eTipoOrigenAsiento.Defecto);
                if (loAsiGenLiq != null && loAsiGenLiq._Lineas.Count == 0)
                    loAsiGenLiq = null;
            }

            return loAsiGenLiq;
        }

        /// <summary>
        /// Sale de la ventana
        /// </summary>
        /// <param name="sender">source object</param>
        /// <param name="e">event arguments</param>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult.
            Close();
        }

        /// <summary>
        /// Realiza los binding entre las variables
        /// </summary>
        private void bindearControles() {
            // All bindings are cleared first. Adding a second binding to the same control property
            // throws in WinForms, so this lets the method run again safely.
            LiquidacionIva loLiquidacion = (LiquidacionIva)procesoLiquidacionIVA;

            ewtxtEjercicio.DataBindings.Clear();
            ewtxtPeriodo.DataBindings.Clear();
            ewFechaFinPeriodoReper.DataBindings.Clear();
            ewFechaFinPeriodoSopor.DataBindings.Clear();
            ewnumPrimPagReper.DataBindings.Clear();
            ewnumPrimPagSopor.DataBindings.Clear();
            ewnumPrimPagIntra.DataBindings.Clear();
            ewchGenAsiLiq.DataBindings.Clear();
            ewFechaAsiLiq.DataBindings.Clear();
            ewchLiqFechaExpedicion.DataBindings.Clear();
            ewcomboCompensacion.DataBindings.Clear();
            ewnumImpComp.DataBindings.Clear();
            ewnumImpCompIGIC.DataBindings.Clear();


            //Binding Textboxes
            if (this._lEjerPartido)
                ewtxtEjercicio.DataBindings.Add("Text", loLiquidacion._PeriodoIvaALiquidar, "_EjerPeriodo", true);
            // Both period boxes are read-only, so these bindings only display values. The
            // fiscal-year binding exists only for a split fiscal year, matching the box's
            // visibility.
            ewtxtPeriodo.DataBindings.Add("Text", loLiquidacion._PeriodoIvaALiquidar, "_Periodo", true);

            //Binding Dates
            ewFechaFinPeriodoReper.DataBindings.Add("Value", loLiquidacion._PeriodoIvaALiquidar, "_FinPeriodoReper", true);
            // The period end dates and first-page numbers are bound to _PeriodoIvaALiquidar
            // itself, not to the process.
            ewFechaFinPeriodoSopor.DataBindings.Add("Value", loLiquidacion._PeriodoIvaALiquidar, "_FinPeriodoSopor", true);

            //Binding Numerics
            ewnumPrimPagReper.DataBindings.Add("Value", loLiquidacion._PeriodoIvaALiquidar, "_PrimPagReper", true);
            ewnumPrimPagSopor.DataBindings.Add("Value", loLiquidacion._PeriodoIvaALiquidar, "_PrimPagSopor", true);
            ewnumPrimPagIntra.DataBindings.Add("Value", loLiquidacion._PeriodoIvaALiquidar, "_PrimPagComunit", true);


            //Binding de check de GenAsientoLiq
            ewchGenAsiLiq.DataBindings.Add("Checked", loLiquidacion, "_GenAsiLiq", true);

            //Binding del DateTimePicker de la fecha del asiento de la lquidación del IVA
            loLiquidacion._FechaAsiLiq = Convert.ToDateTime(loLiquidacion._PeriodoIvaALiquidar._FinPeriodoReper);
            // _FechaAsiLiq is seeded with the end of the output-VAT period before the binding is
            // added, so the picker opens on that date.
            ewFechaAsiLiq.DataBindings.Add("Value", loLiquidacion, "_FechaAsiLiq", true);


            //Binding del check de LiqPorFechaExpedicion
            ewchLiqFechaExpedicion.DataBindings.Add("Checked", loLiquidacion, "_LiqPorFechaExped", true);

            //Binding del combo del TipoCompensacionLiqIva
            ewcomboCompensacion.DataBindings.Add("SelectedValue", loLiquidacion, "_NumTipoCompensacionLiqIva", true);

            //Binding del importe de compensación
            ewnumImpComp.DataBindings.Add("Value", loLiquidacion, "_ImporteCompensacion", true);
            // The decimal places come from wn_decimales. The format mask comes from
            // _MascaraImporte, which visibilidadControles sets, so that method must run before
            // this one.
            ewnumImpComp.DecimalPlaces = _lnDecimales;
            ewnumImpComp.DataBindings[0].FormatString = _MascaraImporte._Mascara_Net;

            ewnumImpCompIGIC.DataBindings.Add("Value", loLiquidacion, "_ImporteCompensacionIGIC", true);
            ewnumImpCompIGIC.DecimalPlaces = _lnDecimales;
            ewnumImpCompIGIC.DataBindings[0].FormatString = _MascaraImporte._Mascara_Net;
        }
        #endregion

        #region Eventos de respuesta general
        /// <summary>
        /// The order matters: visibilidadControles fills the combos and sets the amount mask, then
        /// bindearControles binds the controls to the process.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            visibilidadControles();
            bindearControles();
        }

        /// <summary>
        /// The handlers attached in eventosControles are removed before the base closing logic
        /// runs.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            ewchGenAsiLiq.Click -= ewchGenAsiLiq_Click;
            ewchLiqFechaExpedicion.Click -= EwchLiqFechaExpedicion_Click;
            ewcomboCompensacion.SelectedIndexChanged -= ewcomboCompensacion_SelectedIndexChanged;
            ewFechaAsiLiq.Enter -= ewFechaAsiLiq_Enter;
            ewFechaAsiLiq.ValueChanged -= ewFechaAsiLiq_ValueChanged;
            base.OnClosing(e);
        }

        /// <summary>
        /// Runs once the dialog is visible. A non-normal company, a missing or empty period table,
        /// or a table where no row has liquidado=false each show a message, set Cancel and close
        /// the dialog. For example, if every row is liquidated, DataTable.Select returns no rows
        /// and the dialog closes.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);

            if (!_lEmpresaNormal) {
                FUNCTIONS._MessageBox("No se puede ejecutar el proceso de liquidación de " + this._cTextoIva + " en una empresa consolidada.", "Liquidación de " + this._cTextoIva, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            LiquidacionIva liquidacion = (LiquidacionIva)procesoLiquidacionIVA;
            if (liquidacion._PeriodosIva==null || liquidacion._PeriodosIva.Rows.Count == 0) {
                FUNCTIONS._MessageBox("No se han detectado periodos de " + this._cTextoIva + ".", "Liquidación de " + this._cTextoIva, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            //Si están todos los periodos liquidados no permitimos el proceso
            if (liquidacion._PeriodosIva.Select("liquidado=false").Count() == 0) {
                FUNCTIONS._MessageBox("Todos los periodos de " + this._cTextoIva + " están liquidados.", "Liquidación de " + this._cTextoIva, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The intracomunitario title and panel are placed at x=-1024 and the
        /// title is hidden, so that section is off-screen. The three _Mostrar flags set to false
        /// here are overridden later in constructorVarios.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLiquidacionIva));
            this.ewPanelTituloPeriodo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFinPeriodoReper = new ewlabel();
            this.ewlbPeriodo = new ewlabel();
            this.ewlblFechaAsiLiq = new ewlabel();
            this.ewFechaAsiLiq = new ewdate();
            this.ewtxtPeriodo = new ewtextbox();
            this.ewlblNumPrimPagReper = new ewlabel();
            this.ewlblPrimPagIntra = new ewlabel();
            this.ewlblFinPeriodoSopor = new ewlabel();
            this.ewlblNumPrimPagSopor = new ewlabel();
            this.ewchGenAsiLiq = new ewcheckbox();
            this.ewcomboTiposIva = new ewcombobox();
            this.ewlblTiposIVA = new ewlabel();
            this.ewchLiqFechaExpedicion = new ewcheckbox();
            this.ewPanelTituloRepercutido = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloIntracomunitario = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloSoportado = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelPeriodo = new ewpanel();
            this.ewtxtEjercicio = new ewtextbox();
            this.ewpanelRepercutido = new ewpanel();
            this.ewFechaFinPeriodoReper = new ewdate();
            this.ewnumPrimPagReper = new ewnumericupdown();
            this.ewpanelIntracomunitario = new ewpanel();
            this.ewnumPrimPagIntra = new ewnumericupdown();
            this.ewpanelSoportado = new ewpanel();
            this.ewFechaFinPeriodoSopor = new ewdate();
            this.ewnumPrimPagSopor = new ewnumericupdown();
            this.ewpanelOpciones = new ewpanel();
            this.ewchVerAsiento = new ewcheckbox();
            this.ewPanelTituloCompensacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCompensaciones = new brinoria.objetos.ewpanel();
            this.ewnumImpComp = new brinoria.objetos.ewnumericupdown();
            this.ewcomboCompensacion = new brinoria.objetos.ewcombobox();
            this.ewlblImporte = new brinoria.objetos.ewlabel();
            this.ewlblCompensacion = new brinoria.objetos.ewlabel();
            this.ewlblImporteIGIC = new brinoria.objetos.ewlabel();
            this.ewnumImpCompIGIC = new brinoria.objetos.ewnumericupdown();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloPeriodo.SuspendLayout();
            this.ewPanelTituloRepercutido.SuspendLayout();
            this.ewPanelTituloIntracomunitario.SuspendLayout();
            this.ewPanelTituloSoportado.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewpanelPeriodo.SuspendLayout();
            this.ewpanelRepercutido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagReper)).BeginInit();
            this.ewpanelIntracomunitario.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagIntra)).BeginInit();
            this.ewpanelSoportado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagSopor)).BeginInit();
            this.ewpanelOpciones.SuspendLayout();
            this.ewPanelTituloCompensacion.SuspendLayout();
            this.ewpanelCompensaciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumImpComp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumImpCompIGIC)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(429, 475);
            this.btDocCancelar1.TabIndex = 6;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(265, 589);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabStop = false;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(304, 475);
            this.btDocAceptar1.TabIndex = 5;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTituloPeriodo
            // 
            this.ewPanelTituloPeriodo._Panel.AllowDrop = true;
            this.ewPanelTituloPeriodo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPeriodo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPeriodo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPeriodo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloPeriodo._Panel.Name = "_Panel";
            this.ewPanelTituloPeriodo._Panel.Size = new System.Drawing.Size(538, 24);
            this.ewPanelTituloPeriodo._Panel.TabIndex = 1;
            this.ewPanelTituloPeriodo._Titulo = "Periodo a liquidar";
            this.ewPanelTituloPeriodo.AllowDrop = true;
            this.ewPanelTituloPeriodo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPeriodo.Location = new System.Drawing.Point(10, 4);
            this.ewPanelTituloPeriodo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPeriodo.Name = "ewPanelTituloPeriodo";
            this.ewPanelTituloPeriodo.Size = new System.Drawing.Size(538, 24);
            this.ewPanelTituloPeriodo.TabIndex = 0;
            this.ewPanelTituloPeriodo.TabStop = false;
            // 
            // ewlblFinPeriodoReper
            // 
            this.ewlblFinPeriodoReper._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFinPeriodoReper.AutoSize = true;
            this.ewlblFinPeriodoReper.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFinPeriodoReper.Location = new System.Drawing.Point(15, 8);
            this.ewlblFinPeriodoReper.Name = "ewlblFinPeriodoReper";
            this.ewlblFinPeriodoReper.Size = new System.Drawing.Size(172, 17);
            this.ewlblFinPeriodoReper.TabIndex = 12;
            this.ewlblFinPeriodoReper.Text = "Fin del periodo repercutido:";
            // 
            // ewlbPeriodo
            // 
            this.ewlbPeriodo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbPeriodo.AutoSize = true;
            this.ewlbPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlbPeriodo.ForeColor = System.Drawing.Color.Black;
            this.ewlbPeriodo.Location = new System.Drawing.Point(15, 7);
            this.ewlbPeriodo.Name = "ewlbPeriodo";
            this.ewlbPeriodo.Size = new System.Drawing.Size(57, 17);
            this.ewlbPeriodo.TabIndex = 11;
            this.ewlbPeriodo.Text = "Periodo:";
            // 
            // ewlblFechaAsiLiq
            // 
            this.ewlblFechaAsiLiq._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaAsiLiq.AutoSize = true;
            this.ewlblFechaAsiLiq.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaAsiLiq.Location = new System.Drawing.Point(252, 10);
            this.ewlblFechaAsiLiq.Name = "ewlblFechaAsiLiq";
            this.ewlblFechaAsiLiq.Size = new System.Drawing.Size(90, 17);
            this.ewlblFechaAsiLiq.TabIndex = 13;
            this.ewlblFechaAsiLiq.Text = "Fecha asiento:";
            // 
            // ewFechaAsiLiq
            // 
            this.ewFechaAsiLiq._ErrorValidation = false;
            this.ewFechaAsiLiq._FechaFinIntervalo = new System.DateTime(0L);
            this.ewFechaAsiLiq._FechaIniIntervalo = new System.DateTime(0L);
            this.ewFechaAsiLiq._Intervalo_Ejercicio = false;
            this.ewFechaAsiLiq.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaAsiLiq.Enabled = false;
            this.ewFechaAsiLiq.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaAsiLiq.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaAsiLiq.Location = new System.Drawing.Point(350, 7);
            this.ewFechaAsiLiq.Name = "ewFechaAsiLiq";
            this.ewFechaAsiLiq.Size = new System.Drawing.Size(107, 24);
            this.ewFechaAsiLiq.TabIndex = 1;
            // 
            // ewtxtPeriodo
            // 
            this.ewtxtPeriodo._CanChangeStyle = false;
            this.ewtxtPeriodo._DescripcionError = "";
            this.ewtxtPeriodo._DescripcionOpcional = null;
            this.ewtxtPeriodo._EditMode = false;
            this.ewtxtPeriodo._ErrorValidation = false;
            this.ewtxtPeriodo._EsOpcionalConfigUser = false;
            this.ewtxtPeriodo._NoMostrarTecladoTactil = false;
            this.ewtxtPeriodo._PasswordChar = '\0';
            this.ewtxtPeriodo._PermitirConfigUser = true;
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtPeriodo._SoloNumeros = false;
            this.ewtxtPeriodo._Tactil_Teclat_Numeric = false;
            this.ewtxtPeriodo._Tooltip = "";
            this.ewtxtPeriodo._UsuarioPermiteConfigUser = false;
            this.ewtxtPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtPeriodo.Location = new System.Drawing.Point(340, 4);
            this.ewtxtPeriodo.MaxLength = 10;
            this.ewtxtPeriodo.Name = "ewtxtPeriodo";
            this.ewtxtPeriodo.Size = new System.Drawing.Size(81, 25);
            this.ewtxtPeriodo.TabIndex = 0;
            this.ewtxtPeriodo.TabStop = false;
            this.ewtxtPeriodo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblNumPrimPagReper
            // 
            this.ewlblNumPrimPagReper._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumPrimPagReper.AutoSize = true;
            this.ewlblNumPrimPagReper.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumPrimPagReper.Location = new System.Drawing.Point(15, 42);
            this.ewlblNumPrimPagReper.Name = "ewlblNumPrimPagReper";
            this.ewlblNumPrimPagReper.Size = new System.Drawing.Size(121, 17);
            this.ewlblNumPrimPagReper.TabIndex = 14;
            this.ewlblNumPrimPagReper.Text = "Nº primera página:";
            // 
            // ewlblPrimPagIntra
            // 
            this.ewlblPrimPagIntra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPrimPagIntra.AutoSize = true;
            this.ewlblPrimPagIntra.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblPrimPagIntra.Location = new System.Drawing.Point(15, 11);
            this.ewlblPrimPagIntra.Name = "ewlblPrimPagIntra";
            this.ewlblPrimPagIntra.Size = new System.Drawing.Size(121, 17);
            this.ewlblPrimPagIntra.TabIndex = 15;
            this.ewlblPrimPagIntra.Text = "Nº primera página:";
            // 
            // ewlblFinPeriodoSopor
            // 
            this.ewlblFinPeriodoSopor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFinPeriodoSopor.AutoSize = true;
            this.ewlblFinPeriodoSopor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFinPeriodoSopor.Location = new System.Drawing.Point(15, 11);
            this.ewlblFinPeriodoSopor.Name = "ewlblFinPeriodoSopor";
            this.ewlblFinPeriodoSopor.Size = new System.Drawing.Size(166, 17);
            this.ewlblFinPeriodoSopor.TabIndex = 16;
            this.ewlblFinPeriodoSopor.Text = "Fin del periodo soportado:";
            // 
            // ewlblNumPrimPagSopor
            // 
            this.ewlblNumPrimPagSopor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumPrimPagSopor.AutoSize = true;
            this.ewlblNumPrimPagSopor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumPrimPagSopor.Location = new System.Drawing.Point(15, 45);
            this.ewlblNumPrimPagSopor.Name = "ewlblNumPrimPagSopor";
            this.ewlblNumPrimPagSopor.Size = new System.Drawing.Size(121, 17);
            this.ewlblNumPrimPagSopor.TabIndex = 17;
            this.ewlblNumPrimPagSopor.Text = "Nº primera página:";
            // 
            // ewchGenAsiLiq
            // 
            this.ewchGenAsiLiq._DescripcionError = "";
            this.ewchGenAsiLiq._DescripcionOpcional = null;
            this.ewchGenAsiLiq._EditMode = false;
            this.ewchGenAsiLiq._EsOpcionalConfigUser = false;
            this.ewchGenAsiLiq._GuardarEnSettings = false;
            this.ewchGenAsiLiq._OpcionConfiguracion = "";
            this.ewchGenAsiLiq._PermitirConfigUser = true;
            this.ewchGenAsiLiq._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchGenAsiLiq._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchGenAsiLiq._UsuarioPermiteConfigUser = false;
            this.ewchGenAsiLiq.AutoSize = true;
            this.ewchGenAsiLiq.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchGenAsiLiq.Location = new System.Drawing.Point(17, 9);
            this.ewchGenAsiLiq.Name = "ewchGenAsiLiq";
            this.ewchGenAsiLiq.Size = new System.Drawing.Size(206, 21);
            this.ewchGenAsiLiq.TabIndex = 0;
            this.ewchGenAsiLiq.Text = "Generar asiento de liquidación";
            this.ewchGenAsiLiq.UseVisualStyleBackColor = true;
            // 
            // ewcomboTiposIva
            // 
            this.ewcomboTiposIva._DescripcionError = "";
            this.ewcomboTiposIva._DescripcionOpcional = null;
            this.ewcomboTiposIva._EditMode = false;
            this.ewcomboTiposIva._ErrorValidation = false;
            this.ewcomboTiposIva._EsOpcionalConfigUser = false;
            this.ewcomboTiposIva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTiposIva._PermitirConfigUser = true;
            this.ewcomboTiposIva._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTiposIva._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTiposIva._UsuarioPermiteConfigUser = false;
            this.ewcomboTiposIva.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTiposIva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTiposIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTiposIva.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTiposIva.FormattingEnabled = true;
            this.ewcomboTiposIva.Location = new System.Drawing.Point(255, 83);
            this.ewcomboTiposIva.Name = "ewcomboTiposIva";
            this.ewcomboTiposIva.Size = new System.Drawing.Size(162, 24);
            this.ewcomboTiposIva.TabIndex = 3;
            // 
            // ewlblTiposIVA
            // 
            this.ewlblTiposIVA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTiposIVA.AutoSize = true;
            this.ewlblTiposIVA.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTiposIVA.Location = new System.Drawing.Point(14, 87);
            this.ewlblTiposIVA.Name = "ewlblTiposIVA";
            this.ewlblTiposIVA.Size = new System.Drawing.Size(84, 17);
            this.ewlblTiposIVA.TabIndex = 20;
            this.ewlblTiposIVA.Text = "Tipos de IVA:";
            // 
            // ewchLiqFechaExpedicion
            // 
            this.ewchLiqFechaExpedicion._DescripcionError = "";
            this.ewchLiqFechaExpedicion._DescripcionOpcional = null;
            this.ewchLiqFechaExpedicion._EditMode = false;
            this.ewchLiqFechaExpedicion._EsOpcionalConfigUser = false;
            this.ewchLiqFechaExpedicion._GuardarEnSettings = false;
            this.ewchLiqFechaExpedicion._OpcionConfiguracion = "";
            this.ewchLiqFechaExpedicion._PermitirConfigUser = true;
            this.ewchLiqFechaExpedicion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchLiqFechaExpedicion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchLiqFechaExpedicion._UsuarioPermiteConfigUser = false;
            this.ewchLiqFechaExpedicion.AutoSize = true;
            this.ewchLiqFechaExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchLiqFechaExpedicion.Location = new System.Drawing.Point(17, 122);
            this.ewchLiqFechaExpedicion.Name = "ewchLiqFechaExpedicion";
            this.ewchLiqFechaExpedicion.Size = new System.Drawing.Size(220, 21);
            this.ewchLiqFechaExpedicion.TabIndex = 4;
            this.ewchLiqFechaExpedicion.Text = "Liquidar por fecha de expedición";
            this.ewchLiqFechaExpedicion.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloRepercutido
            // 
            this.ewPanelTituloRepercutido._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRepercutido._Panel.Name = "_Panel";
            this.ewPanelTituloRepercutido._Panel.Size = new System.Drawing.Size(538, 94);
            this.ewPanelTituloRepercutido._Panel.TabIndex = 1;
            this.ewPanelTituloRepercutido._Titulo = "IVA repercutido";
            this.ewPanelTituloRepercutido.AllowDrop = true;
            this.ewPanelTituloRepercutido.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRepercutido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRepercutido.Location = new System.Drawing.Point(10, 66);
            this.ewPanelTituloRepercutido.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRepercutido.Name = "ewPanelTituloRepercutido";
            this.ewPanelTituloRepercutido.Size = new System.Drawing.Size(538, 24);
            this.ewPanelTituloRepercutido.TabIndex = 0;
            this.ewPanelTituloRepercutido.TabStop = false;
            // 
            // ewPanelTituloIntracomunitario
            // 
            this.ewPanelTituloIntracomunitario._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIntracomunitario._Panel.Name = "_Panel";
            this.ewPanelTituloIntracomunitario._Panel.Size = new System.Drawing.Size(538, 94);
            this.ewPanelTituloIntracomunitario._Panel.TabIndex = 1;
            this.ewPanelTituloIntracomunitario._Titulo = "IVA intracomunitario";
            this.ewPanelTituloIntracomunitario.AllowDrop = true;
            this.ewPanelTituloIntracomunitario.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIntracomunitario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIntracomunitario.Location = new System.Drawing.Point(-1024, 165);
            this.ewPanelTituloIntracomunitario.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIntracomunitario.Name = "ewPanelTituloIntracomunitario";
            this.ewPanelTituloIntracomunitario.Size = new System.Drawing.Size(538, 24);
            this.ewPanelTituloIntracomunitario.TabIndex = 0;
            this.ewPanelTituloIntracomunitario.TabStop = false;
            this.ewPanelTituloIntracomunitario.Visible = false;
            // 
            // ewPanelTituloSoportado
            // 
            this.ewPanelTituloSoportado._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSoportado._Panel.Name = "_Panel";
            this.ewPanelTituloSoportado._Panel.Size = new System.Drawing.Size(538, 94);
            this.ewPanelTituloSoportado._Panel.TabIndex = 1;
            this.ewPanelTituloSoportado._Titulo = "IVA soportado";
            this.ewPanelTituloSoportado.AllowDrop = true;
            this.ewPanelTituloSoportado.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSoportado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSoportado.Location = new System.Drawing.Point(10, 135);
            this.ewPanelTituloSoportado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSoportado.Name = "ewPanelTituloSoportado";
            this.ewPanelTituloSoportado.Size = new System.Drawing.Size(538, 24);
            this.ewPanelTituloSoportado.TabIndex = 0;
            this.ewPanelTituloSoportado.TabStop = false;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(538, 94);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(10, 276);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(538, 24);
            this.ewPanelTituloOpciones.TabIndex = 0;
            this.ewPanelTituloOpciones.TabStop = false;
            // 
            // ewpanelPeriodo
            // 
            this.ewpanelPeriodo.Controls.Add(this.ewlbPeriodo);
            this.ewpanelPeriodo.Controls.Add(this.ewtxtEjercicio);
            this.ewpanelPeriodo.Controls.Add(this.ewtxtPeriodo);
            this.ewpanelPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPeriodo.Location = new System.Drawing.Point(10, 30);
            this.ewpanelPeriodo.Name = "ewpanelPeriodo";
            this.ewpanelPeriodo.Size = new System.Drawing.Size(538, 33);
            this.ewpanelPeriodo.TabIndex = 0;
            // 
            // ewtxtEjercicio
            // 
            this.ewtxtEjercicio._CanChangeStyle = false;
            this.ewtxtEjercicio._DescripcionError = "";
            this.ewtxtEjercicio._DescripcionOpcional = null;
            this.ewtxtEjercicio._EditMode = false;
            this.ewtxtEjercicio._ErrorValidation = false;
            this.ewtxtEjercicio._EsOpcionalConfigUser = false;
            this.ewtxtEjercicio._NoMostrarTecladoTactil = false;
            this.ewtxtEjercicio._PasswordChar = '\0';
            this.ewtxtEjercicio._PermitirConfigUser = true;
            this.ewtxtEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtEjercicio._SoloNumeros = false;
            this.ewtxtEjercicio._Tactil_Teclat_Numeric = false;
            this.ewtxtEjercicio._Tooltip = "";
            this.ewtxtEjercicio._UsuarioPermiteConfigUser = false;
            this.ewtxtEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtEjercicio.Location = new System.Drawing.Point(255, 4);
            this.ewtxtEjercicio.MaxLength = 10;
            this.ewtxtEjercicio.Name = "ewtxtEjercicio";
            this.ewtxtEjercicio.Size = new System.Drawing.Size(81, 25);
            this.ewtxtEjercicio.TabIndex = 0;
            this.ewtxtEjercicio.TabStop = false;
            this.ewtxtEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewpanelRepercutido
            // 
            this.ewpanelRepercutido.Controls.Add(this.ewlblFinPeriodoReper);
            this.ewpanelRepercutido.Controls.Add(this.ewFechaFinPeriodoReper);
            this.ewpanelRepercutido.Controls.Add(this.ewlblNumPrimPagReper);
            this.ewpanelRepercutido.Controls.Add(this.ewnumPrimPagReper);
            this.ewpanelRepercutido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRepercutido.Location = new System.Drawing.Point(10, 92);
            this.ewpanelRepercutido.Name = "ewpanelRepercutido";
            this.ewpanelRepercutido.Size = new System.Drawing.Size(538, 38);
            this.ewpanelRepercutido.TabIndex = 1;
            this.ewpanelRepercutido.TabStop = true;
            // 
            // ewFechaFinPeriodoReper
            // 
            this.ewFechaFinPeriodoReper._ErrorValidation = false;
            this.ewFechaFinPeriodoReper._FechaFinIntervalo = new System.DateTime(0L);
            this.ewFechaFinPeriodoReper._FechaIniIntervalo = new System.DateTime(0L);
            this.ewFechaFinPeriodoReper._Intervalo_Ejercicio = false;
            this.ewFechaFinPeriodoReper.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFinPeriodoReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFinPeriodoReper.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFinPeriodoReper.Location = new System.Drawing.Point(255, 7);
            this.ewFechaFinPeriodoReper.Name = "ewFechaFinPeriodoReper";
            this.ewFechaFinPeriodoReper.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFinPeriodoReper.TabIndex = 0;
            // 
            // ewnumPrimPagReper
            // 
            this.ewnumPrimPagReper._DescripcionError = "";
            this.ewnumPrimPagReper._DescripcionOpcional = null;
            this.ewnumPrimPagReper._EditMode = false;
            this.ewnumPrimPagReper._ErrorValidation = false;
            this.ewnumPrimPagReper._EsOpcionalConfigUser = false;
            this.ewnumPrimPagReper._PermitirConfigUser = true;
            this.ewnumPrimPagReper._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPrimPagReper._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumPrimPagReper._ReadOnly = false;
            this.ewnumPrimPagReper._SelectOnEntry = false;
            this.ewnumPrimPagReper._Tooltip = "";
            this.ewnumPrimPagReper._UsuarioPermiteConfigUser = false;
            this.ewnumPrimPagReper.Enabled = false;
            this.ewnumPrimPagReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPrimPagReper.Location = new System.Drawing.Point(255, 40);
            this.ewnumPrimPagReper.Maximum = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.ewnumPrimPagReper.Name = "ewnumPrimPagReper";
            this.ewnumPrimPagReper.Size = new System.Drawing.Size(107, 24);
            this.ewnumPrimPagReper.TabIndex = 1;
            this.ewnumPrimPagReper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPrimPagReper.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelIntracomunitario
            // 
            this.ewpanelIntracomunitario.Controls.Add(this.ewnumPrimPagIntra);
            this.ewpanelIntracomunitario.Controls.Add(this.ewlblPrimPagIntra);
            this.ewpanelIntracomunitario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelIntracomunitario.Location = new System.Drawing.Point(-1024, 191);
            this.ewpanelIntracomunitario.Name = "ewpanelIntracomunitario";
            this.ewpanelIntracomunitario.Size = new System.Drawing.Size(538, 41);
            this.ewpanelIntracomunitario.TabIndex = 1;
            this.ewpanelIntracomunitario.TabStop = true;
            // 
            // ewnumPrimPagIntra
            // 
            this.ewnumPrimPagIntra._DescripcionError = "";
            this.ewnumPrimPagIntra._DescripcionOpcional = null;
            this.ewnumPrimPagIntra._EditMode = false;
            this.ewnumPrimPagIntra._ErrorValidation = false;
            this.ewnumPrimPagIntra._EsOpcionalConfigUser = false;
            this.ewnumPrimPagIntra._PermitirConfigUser = true;
            this.ewnumPrimPagIntra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPrimPagIntra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumPrimPagIntra._ReadOnly = false;
            this.ewnumPrimPagIntra._SelectOnEntry = false;
            this.ewnumPrimPagIntra._Tooltip = "";
            this.ewnumPrimPagIntra._UsuarioPermiteConfigUser = false;
            this.ewnumPrimPagIntra.Enabled = false;
            this.ewnumPrimPagIntra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPrimPagIntra.Location = new System.Drawing.Point(255, 9);
            this.ewnumPrimPagIntra.Maximum = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.ewnumPrimPagIntra.Name = "ewnumPrimPagIntra";
            this.ewnumPrimPagIntra.Size = new System.Drawing.Size(107, 24);
            this.ewnumPrimPagIntra.TabIndex = 24;
            this.ewnumPrimPagIntra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPrimPagIntra.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelSoportado
            // 
            this.ewpanelSoportado.Controls.Add(this.ewlblFinPeriodoSopor);
            this.ewpanelSoportado.Controls.Add(this.ewFechaFinPeriodoSopor);
            this.ewpanelSoportado.Controls.Add(this.ewlblNumPrimPagSopor);
            this.ewpanelSoportado.Controls.Add(this.ewnumPrimPagSopor);
            this.ewpanelSoportado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSoportado.Location = new System.Drawing.Point(10, 162);
            this.ewpanelSoportado.Name = "ewpanelSoportado";
            this.ewpanelSoportado.Size = new System.Drawing.Size(538, 42);
            this.ewpanelSoportado.TabIndex = 2;
            this.ewpanelSoportado.TabStop = true;
            // 
            // ewFechaFinPeriodoSopor
            // 
            this.ewFechaFinPeriodoSopor._ErrorValidation = false;
            this.ewFechaFinPeriodoSopor._FechaFinIntervalo = new System.DateTime(0L);
            this.ewFechaFinPeriodoSopor._FechaIniIntervalo = new System.DateTime(0L);
            this.ewFechaFinPeriodoSopor._Intervalo_Ejercicio = false;
            this.ewFechaFinPeriodoSopor.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFinPeriodoSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFinPeriodoSopor.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFinPeriodoSopor.Location = new System.Drawing.Point(255, 8);
            this.ewFechaFinPeriodoSopor.Name = "ewFechaFinPeriodoSopor";
            this.ewFechaFinPeriodoSopor.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFinPeriodoSopor.TabIndex = 0;
            // 
            // ewnumPrimPagSopor
            // 
            this.ewnumPrimPagSopor._DescripcionError = "";
            this.ewnumPrimPagSopor._DescripcionOpcional = null;
            this.ewnumPrimPagSopor._EditMode = false;
            this.ewnumPrimPagSopor._ErrorValidation = false;
            this.ewnumPrimPagSopor._EsOpcionalConfigUser = false;
            this.ewnumPrimPagSopor._PermitirConfigUser = true;
            this.ewnumPrimPagSopor._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPrimPagSopor._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumPrimPagSopor._ReadOnly = false;
            this.ewnumPrimPagSopor._SelectOnEntry = false;
            this.ewnumPrimPagSopor._Tooltip = "";
            this.ewnumPrimPagSopor._UsuarioPermiteConfigUser = false;
            this.ewnumPrimPagSopor.Enabled = false;
            this.ewnumPrimPagSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPrimPagSopor.Location = new System.Drawing.Point(255, 42);
            this.ewnumPrimPagSopor.Maximum = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.ewnumPrimPagSopor.Name = "ewnumPrimPagSopor";
            this.ewnumPrimPagSopor.Size = new System.Drawing.Size(107, 24);
            this.ewnumPrimPagSopor.TabIndex = 1;
            this.ewnumPrimPagSopor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPrimPagSopor.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Controls.Add(this.ewchGenAsiLiq);
            this.ewpanelOpciones.Controls.Add(this.ewlblFechaAsiLiq);
            this.ewpanelOpciones.Controls.Add(this.ewFechaAsiLiq);
            this.ewpanelOpciones.Controls.Add(this.ewchVerAsiento);
            this.ewpanelOpciones.Controls.Add(this.ewlblTiposIVA);
            this.ewpanelOpciones.Controls.Add(this.ewcomboTiposIva);
            this.ewpanelOpciones.Controls.Add(this.ewchLiqFechaExpedicion);
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new System.Drawing.Point(10, 304);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(538, 156);
            this.ewpanelOpciones.TabIndex = 4;
            this.ewpanelOpciones.TabStop = true;
            // 
            // ewchVerAsiento
            // 
            this.ewchVerAsiento._DescripcionError = "";
            this.ewchVerAsiento._DescripcionOpcional = null;
            this.ewchVerAsiento._EditMode = false;
            this.ewchVerAsiento._EsOpcionalConfigUser = false;
            this.ewchVerAsiento._GuardarEnSettings = false;
            this.ewchVerAsiento._OpcionConfiguracion = "";
            this.ewchVerAsiento._PermitirConfigUser = true;
            this.ewchVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchVerAsiento._UsuarioPermiteConfigUser = false;
            this.ewchVerAsiento.AutoSize = true;
            this.ewchVerAsiento.Enabled = false;
            this.ewchVerAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchVerAsiento.Location = new System.Drawing.Point(17, 48);
            this.ewchVerAsiento.Name = "ewchVerAsiento";
            this.ewchVerAsiento.Size = new System.Drawing.Size(128, 21);
            this.ewchVerAsiento.TabIndex = 2;
            this.ewchVerAsiento.Text = "Presentar asiento";
            this.ewchVerAsiento.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloCompensacion
            // 
            this.ewPanelTituloCompensacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCompensacion._Panel.Name = "_Panel";
            this.ewPanelTituloCompensacion._Panel.Size = new System.Drawing.Size(200, 136);
            this.ewPanelTituloCompensacion._Panel.TabIndex = 1;
            this.ewPanelTituloCompensacion._Titulo = "Compensación periodos anteriores";
            this.ewPanelTituloCompensacion.AllowDrop = true;
            this.ewPanelTituloCompensacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCompensacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCompensacion.Location = new System.Drawing.Point(11, 206);
            this.ewPanelTituloCompensacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCompensacion.Name = "ewPanelTituloCompensacion";
            this.ewPanelTituloCompensacion.Size = new System.Drawing.Size(538, 24);
            this.ewPanelTituloCompensacion.TabIndex = 6;
            this.ewPanelTituloCompensacion.TabStop = false;
            // 
            // ewpanelCompensaciones
            // 
            this.ewpanelCompensaciones.Controls.Add(this.ewlblCompensacion);
            this.ewpanelCompensaciones.Controls.Add(this.ewcomboCompensacion);
            this.ewpanelCompensaciones.Controls.Add(this.ewlblImporte);
            this.ewpanelCompensaciones.Controls.Add(this.ewnumImpComp);
            this.ewpanelCompensaciones.Controls.Add(this.ewlblImporteIGIC);
            this.ewpanelCompensaciones.Controls.Add(this.ewnumImpCompIGIC);
            this.ewpanelCompensaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCompensaciones.Location = new System.Drawing.Point(10, 232);
            this.ewpanelCompensaciones.Name = "ewpanelCompensaciones";
            this.ewpanelCompensaciones.Size = new System.Drawing.Size(538, 42);
            this.ewpanelCompensaciones.TabIndex = 3;
            this.ewpanelCompensaciones.TabStop = true;
            // 
            // ewnumImpComp
            // 
            this.ewnumImpComp._DescripcionError = "";
            this.ewnumImpComp._DescripcionOpcional = null;
            this.ewnumImpComp._EditMode = false;
            this.ewnumImpComp._ErrorValidation = false;
            this.ewnumImpComp._EsOpcionalConfigUser = false;
            this.ewnumImpComp._PermitirConfigUser = true;
            this.ewnumImpComp._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumImpComp._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumImpComp._ReadOnly = false;
            this.ewnumImpComp._SelectOnEntry = false;
            this.ewnumImpComp._Tooltip = "";
            this.ewnumImpComp._UsuarioPermiteConfigUser = false;
            this.ewnumImpComp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumImpComp.Location = new System.Drawing.Point(350, 10);
            this.ewnumImpComp.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.ewnumImpComp.Name = "ewnumImpComp";
            this.ewnumImpComp.Size = new System.Drawing.Size(150, 24);
            this.ewnumImpComp.TabIndex = 1;
            this.ewnumImpComp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumImpComp.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewcomboCompensacion
            // 
            this.ewcomboCompensacion._DescripcionError = "";
            this.ewcomboCompensacion._DescripcionOpcional = null;
            this.ewcomboCompensacion._EditMode = false;
            this.ewcomboCompensacion._ErrorValidation = false;
            this.ewcomboCompensacion._EsOpcionalConfigUser = false;
            this.ewcomboCompensacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboCompensacion._PermitirConfigUser = true;
            this.ewcomboCompensacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboCompensacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboCompensacion._UsuarioPermiteConfigUser = false;
            this.ewcomboCompensacion.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboCompensacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboCompensacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboCompensacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboCompensacion.FormattingEnabled = true;
            this.ewcomboCompensacion.Location = new System.Drawing.Point(116, 11);
            this.ewcomboCompensacion.Name = "ewcomboCompensacion";
            this.ewcomboCompensacion.Size = new System.Drawing.Size(121, 24);
            this.ewcomboCompensacion.TabIndex = 0;
            // 
            // ewlblImporte
            // 
            this.ewlblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblImporte.AutoSize = true;
            this.ewlblImporte.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblImporte.Location = new System.Drawing.Point(252, 14);
            this.ewlblImporte.Name = "ewlblImporte";
            this.ewlblImporte.Size = new System.Drawing.Size(57, 17);
            this.ewlblImporte.TabIndex = 18;
            this.ewlblImporte.Text = "Importe:";
            // 
            // ewlblCompensacion
            // 
            this.ewlblCompensacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCompensacion.AutoSize = true;
            this.ewlblCompensacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCompensacion.Location = new System.Drawing.Point(15, 14);
            this.ewlblCompensacion.Name = "ewlblCompensacion";
            this.ewlblCompensacion.Size = new System.Drawing.Size(97, 17);
            this.ewlblCompensacion.TabIndex = 16;
            this.ewlblCompensacion.Text = "Compensación:";
            // 
            // ewlblImporteIGIC
            // 
            this.ewlblImporteIGIC._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblImporteIGIC.AutoSize = true;
            this.ewlblImporteIGIC.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblImporteIGIC.Location = new System.Drawing.Point(252, 48);
            this.ewlblImporteIGIC.Name = "ewlblImporteIGIC";
            this.ewlblImporteIGIC.Size = new System.Drawing.Size(84, 17);
            this.ewlblImporteIGIC.TabIndex = 17;
            this.ewlblImporteIGIC.Text = "Importe IGIC:";
            // 
            // ewnumImpCompIGIC
            // 
            this.ewnumImpCompIGIC._DescripcionError = "";
            this.ewnumImpCompIGIC._DescripcionOpcional = null;
            this.ewnumImpCompIGIC._EditMode = false;
            this.ewnumImpCompIGIC._ErrorValidation = false;
            this.ewnumImpCompIGIC._EsOpcionalConfigUser = false;
            this.ewnumImpCompIGIC._PermitirConfigUser = true;
            this.ewnumImpCompIGIC._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumImpCompIGIC._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumImpCompIGIC._ReadOnly = false;
            this.ewnumImpCompIGIC._SelectOnEntry = false;
            this.ewnumImpCompIGIC._Tooltip = "";
            this.ewnumImpCompIGIC._UsuarioPermiteConfigUser = false;
            this.ewnumImpCompIGIC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumImpCompIGIC.Location = new System.Drawing.Point(350, 48);
            this.ewnumImpCompIGIC.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.ewnumImpCompIGIC.Name = "ewnumImpCompIGIC";
            this.ewnumImpCompIGIC.Size = new System.Drawing.Size(150, 24);
            this.ewnumImpCompIGIC.TabIndex = 2;
            this.ewnumImpCompIGIC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumImpCompIGIC.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // _MostrarGestionAccesos
            // 
            this._MostrarGestionAccesos = false;
            // 
            // frmLiquidacionIva
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 527);
            this.Controls.Add(this.ewPanelTituloPeriodo);
            this.Controls.Add(this.ewpanelPeriodo);
            this.Controls.Add(this.ewPanelTituloRepercutido);
            this.Controls.Add(this.ewpanelRepercutido);
            this.Controls.Add(this.ewPanelTituloSoportado);
            this.Controls.Add(this.ewpanelSoportado);
            this.Controls.Add(this.ewPanelTituloIntracomunitario);
            this.Controls.Add(this.ewpanelIntracomunitario);
            this.Controls.Add(this.ewPanelTituloCompensacion);
            this.Controls.Add(this.ewpanelCompensaciones);
            this.Controls.Add(this.ewPanelTituloOpciones);
            this.Controls.Add(this.ewpanelOpciones);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmLiquidacionIva";
            this.Text = "Liquidación de IVA";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanelOpciones, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloOpciones, 0);
            this.Controls.SetChildIndex(this.ewpanelCompensaciones, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloCompensacion, 0);
            this.Controls.SetChildIndex(this.ewpanelIntracomunitario, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloIntracomunitario, 0);
            this.Controls.SetChildIndex(this.ewpanelSoportado, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloSoportado, 0);
            this.Controls.SetChildIndex(this.ewpanelRepercutido, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloRepercutido, 0);
            this.Controls.SetChildIndex(this.ewpanelPeriodo, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloPeriodo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloPeriodo.ResumeLayout(false);
            this.ewPanelTituloRepercutido.ResumeLayout(false);
            this.ewPanelTituloIntracomunitario.ResumeLayout(false);
            this.ewPanelTituloSoportado.ResumeLayout(false);
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewpanelPeriodo.ResumeLayout(false);
            this.ewpanelPeriodo.PerformLayout();
            this.ewpanelRepercutido.ResumeLayout(false);
            this.ewpanelRepercutido.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagReper)).EndInit();
            this.ewpanelIntracomunitario.ResumeLayout(false);
            this.ewpanelIntracomunitario.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagIntra)).EndInit();
            this.ewpanelSoportado.ResumeLayout(false);
            this.ewpanelSoportado.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagSopor)).EndInit();
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelOpciones.PerformLayout();
            this.ewPanelTituloCompensacion.ResumeLayout(false);
            this.ewpanelCompensaciones.ResumeLayout(false);
            this.ewpanelCompensaciones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumImpComp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumImpCompIGIC)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Controles
        /// <summary>
        /// The designer container that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPeriodo;
        private ewlabel ewlblFinPeriodoReper;
        private ewlabel ewlbPeriodo;
        private ewlabel ewlblFechaAsiLiq;
        /// <summary>
        /// The asiento date picker. Its Tag holds the date to restore when a too-early date is
        /// picked.
        /// </summary>
        private ewdate ewFechaAsiLiq;
        private ewtextbox ewtxtPeriodo;
        private ewlabel ewlblNumPrimPagReper;
        private ewlabel ewlblPrimPagIntra;
        private ewlabel ewlblFinPeriodoSopor;
        private ewlabel ewlblNumPrimPagSopor;
        private ewcheckbox ewchGenAsiLiq;
        private ewcombobox ewcomboTiposIva;
        private ewlabel ewlblTiposIVA;
        /// <summary>
        /// Shown only when wl_liqfechaex is set. Once disabled by its click handler, it stays
        /// disabled for the rest of the session.
        /// </summary>
        private ewcheckbox ewchLiqFechaExpedicion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRepercutido;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloIntracomunitario;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSoportado;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private ewpanel ewpanelPeriodo;
        private ewpanel ewpanelRepercutido;
        private ewpanel ewpanelIntracomunitario;
        private ewpanel ewpanelSoportado;
        private ewpanel ewpanelOpciones;
        private ewtextbox ewtxtEjercicio;
        private ewdate ewFechaFinPeriodoReper;
        private ewdate ewFechaFinPeriodoSopor;
        private ewnumericupdown ewnumPrimPagReper;
        private ewnumericupdown ewnumPrimPagIntra;
        private ewnumericupdown ewnumPrimPagSopor;
        /// <summary>
        /// The "Presentar asiento" checkbox. It is enabled and checked together with ewchGenAsiLiq,
        /// and the accept handler reads it to decide whether to open the entry.
        /// </summary>
        private ewcheckbox ewchVerAsiento;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCompensacion;
        /// <summary>
        /// Starts 42 pixels high. adaptarPanelCompensacion grows or shrinks it by 40 pixels,
        /// depending on estadoPanelCompensacion.
        /// </summary>
        private ewpanel ewpanelCompensaciones;
        private ewlabel ewlblImporte;
        private ewlabel ewlblCompensacion;
        private ewlabel ewlblImporteIGIC;
        /// <summary>
        /// Bound to _ImporteCompensacion. It is enabled only while compensation index 1 is
        /// selected, and zeroed otherwise.
        /// </summary>
        private ewnumericupdown ewnumImpComp;
        private ewcombobox ewcomboCompensacion;
        /// <summary>
        /// Bound to _ImporteCompensacionIGIC. It is visible only while the compensation panel is
        /// expanded for IGIC.
        /// </summary>
        private ewnumericupdown ewnumImpCompIGIC;
        #endregion
    }
}
