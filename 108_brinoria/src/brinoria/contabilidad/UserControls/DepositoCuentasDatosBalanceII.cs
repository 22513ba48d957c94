/*
 * A tab page of the deposit-of-accounts screen that edits, for the current and the previous
 * exercise, the figures and codes of the result application block and the average payment period,
 * all bound to the DepositoCuentas_DBII object taken from the DepositoCuentas master. The full
 * constructor grabs that object, fills the year labels and subscribes the page to the parent form
 * so that a CambioTipoInforme notification reloads the object and rebinds every control. Leaving
 * an editable amount field makes the object recompute its totals, and the four total boxes are
 * then re-read from their bindings. The formula buttons and Calcular also delegate to the object;
 * Calcular rebinds afterwards and turns an InvalidFormulaException into a warning box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.@global;
using brinoria.images.Properties;

namespace brinoria.contabilidad.UserControls
{
    public partial class DepositoCuentasDatosBalanceII : PaginaManteBase, ITabMante, IObserver<CambioTipoInforme>
    {
        //
        // OBSERVER OF 'CambioTipoInforme'
        //
        public void OnNext(CambioTipoInforme tcCambioTipoInforme)
        {
            // The field is only assigned by the constructor that receives the master, so with the
            // parameterless constructor the reload is skipped.
            if (this._oDepositoCuentas_DBII != null)
            {
                this._oDepositoCuentas_DBII._Load();
            }
            // Rebinding after _Load makes the controls show the reloaded values instead of
            // whatever they held before the report type changed.
            _Binding();
            this.Refresh();
        }

        /// <summary>
        /// Errors and completion from the notification source are ignored; only OnNext has an
        /// effect on this page.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        public void OnCompleted() { }
        //
        //  END OBSERVER OF 'CambioTipoInforme'
        //

        #region Campos privados
        private DepositoCuentas_DBII _oDepositoCuentas_DBII;
        #endregion
        #region Constructores
        /// <summary>
        /// Builds the controls only: no business object, no year labels, no subscription and no
        /// handlers beyond those set in InitializeComponent.
        /// </summary>
        public DepositoCuentasDatosBalanceII()
        {
            InitializeComponent();
        }

        /// <summary>
        /// toDepositoCuentas must be a DepositoCuentas, because it is cast to reach
        /// _DepositoCuentas_DBII. loForm must be a frmDepositoCuentas, because ConstructorVarios
        /// casts it and calls Subscribe on it, which fails with a NullReferenceException if it was
        /// left at its null default.
        /// </summary>
        public DepositoCuentasDatosBalanceII(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toDepositoCuentas;
                // me guardo en un campo privado la instancia del maestro _ewMante por si me interesa disponer de ella,
                // si no, no haría falta hacer nada en el constructor, el maestro estará en '_ewMante'
                _oDepositoCuentas_DBII = ((DepositoCuentas)toDepositoCuentas)._DepositoCuentas_DBII;
                // la instancia del formulario padre que puede ser necesaria en caso
                // de que me interese acceder a algo del formulario que me contiene
                _oForm = loForm;
                // Sólo si fuera necesario, nunca debería serlo
                ConstructorVarios();
            }
        }
        #endregion
        #region Métodos protegidos /virtuales() implementados de PaginaManteBase

        /// <summary>
        /// The code text boxes are always read-only, whatever the flag says. The amount fields
        /// follow llReadOnlyPaginas, except the four totals, which stay read-only because
        /// RecalcularTotales computes them.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtCodigoCompensacionEjeAnt.ReadOnly = true;
            txtCodigoDividendos.ReadOnly = true;
            txtCodigoOtrasReservas.ReadOnly = true;
            txtCodigoPeriodoMedioPago.ReadOnly = true;
            txtCodigoRemanente.ReadOnly = true;
            txtCodigoRemanenteOtros.ReadOnly = true;
            txtCodigoReservaLegal.ReadOnly = true;
            txtCodigoReservasEspeciales.ReadOnly = true;
            txtCodigoReservasVoluntarias.ReadOnly = true;
            txtCodigoReservasVoluntariasAplicacion.ReadOnly = true;
            txtCodigoSaldoPyG.ReadOnly = true;
            txtCodigoTotalAplicacion.ReadOnly = true;
            txtCodigoTotalBaseReparto.ReadOnly = true;

            // Every amount the user may type follows the page's read-only flag, including the
            // payment period fields, which have no Validated handler and so never trigger a total
            // recomputation.
            txtCompensacionEjeAntEjercicio.ReadOnly = llReadOnlyPaginas;
            txtCompensacionEjeAntEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtDividendosEjercicio.ReadOnly = llReadOnlyPaginas;
            txtDividendosEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtOtrasReservasEjercicio.ReadOnly = llReadOnlyPaginas;
            txtOtrasReservasEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtPeriodoMedioPagoEjercicio.ReadOnly = llReadOnlyPaginas;
            txtPeriodoMedioPagoEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtRemanenteEjercicio.ReadOnly = llReadOnlyPaginas;
            txtRemanenteEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtRemanenteOtrosEjercicio.ReadOnly = llReadOnlyPaginas;
            txtRemanenteOtrosEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtReservaLegalEjercicio.ReadOnly = llReadOnlyPaginas;
            txtReservaLegalEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtReservasEspecialesEjercicio.ReadOnly = llReadOnlyPaginas;
            txtReservasEspecialesEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtReservasVoluntariasAplicacionEjercicio.ReadOnly = llReadOnlyPaginas;
            txtReservasVoluntariasAplicacionEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtReservasVoluntariasEjercicio.ReadOnly = llReadOnlyPaginas;
            txtReservasVoluntariasEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtSaldoPyGEjercicio.ReadOnly = llReadOnlyPaginas;
            txtSaldoPyGEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            // The totals are never editable; Totalizables_Validated refreshes them from the
            // business object after any editable amount changes.
            txtTotalAplicacionEjercicio.ReadOnly = true;
            txtTotalAplicacionEjercicioAnt.ReadOnly = true;
            txtTotalBaseRepartoEjercicio.ReadOnly = true;
            txtTotalBaseRepartoEjercicioAnt.ReadOnly = true;

            // The formula and Calcular buttons write values into the business object, so they are
            // disabled whenever the page is read-only.
            btnFormulaPyDEjercicio.Enabled                     = !llReadOnlyPaginas;
            btnFormulaPyDEjercicioAnt.Enabled                  = !llReadOnlyPaginas;
            btnFormulaRemanenteEjercicio.Enabled               = !llReadOnlyPaginas;
            btnFormulaRemanenteEjercicioAnt.Enabled            = !llReadOnlyPaginas;
            btnFormulaReservasEjercicio.Enabled                = !llReadOnlyPaginas;
            btnFormulaReservasEjercicioAnt.Enabled             = !llReadOnlyPaginas;
            btnRecalcular.Enabled                              = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Links each control to a property of _oDepositoCuentas_DBII by name: code boxes through
        /// "Text", amounts through "Value". The property names are plain strings, so a rename in
        /// DepositoCuentas_DBII breaks the link at run time, not at compile time.
        /// Totalizables_Validated reads DataBindings[0] of the four total controls, so they depend
        /// on the bindings made here.
        /// </summary>
        public override void _Binding()
        {
            bindearControlPropiedadMante(txtCodigoCompensacionEjeAnt, _oDepositoCuentas_DBII, "Text", "_CodigoCompensacionEjeAnt");
            bindearControlPropiedadMante(txtCodigoDividendos, _oDepositoCuentas_DBII, "Text", "_CodigoDividendos");
            bindearControlPropiedadMante(txtCodigoOtrasReservas, _oDepositoCuentas_DBII, "Text", "_CodigoOtrasReservas");
            bindearControlPropiedadMante(txtCodigoPeriodoMedioPago, _oDepositoCuentas_DBII, "Text", "_CodigoPeriodoMedioPago");
            bindearControlPropiedadMante(txtCodigoRemanente, _oDepositoCuentas_DBII, "Text", "_CodigoRemanente");
            bindearControlPropiedadMante(txtCodigoRemanenteOtros, _oDepositoCuentas_DBII, "Text", "_CodigoRemanenteOtros");
            bindearControlPropiedadMante(txtCodigoReservaLegal, _oDepositoCuentas_DBII, "Text", "_CodigoReservaLegal");
            bindearControlPropiedadMante(txtCodigoReservasEspeciales, _oDepositoCuentas_DBII, "Text", "_CodigoReservasEspeciales");
            bindearControlPropiedadMante(txtCodigoReservasVoluntarias, _oDepositoCuentas_DBII, "Text", "_CodigoReservasVoluntarias");
            bindearControlPropiedadMante(txtCodigoReservasVoluntariasAplicacion, _oDepositoCuentas_DBII, "Text", "_CodigoReservasVoluntariasAplicacion");
            bindearControlPropiedadMante(txtCodigoSaldoPyG, _oDepositoCuentas_DBII, "Text", "_CodigoSaldoPyG");
            bindearControlPropiedadMante(txtCodigoTotalAplicacion, _oDepositoCuentas_DBII, "Text", "_CodigoTotalAplicacion");
            bindearControlPropiedadMante(txtCodigoTotalBaseReparto, _oDepositoCuentas_DBII, "Text", "_CodigoTotalBaseReparto");
            bindearControlPropiedadMante(txtCodigoTotalBaseReparto, _oDepositoCuentas_DBII, "Text", "_CodigoTotalBaseReparto");

            // Amounts bind Value to decimal-valued properties. Each control keeps the designer
            // range of ±999,999,999 with two decimal places, except that txtSaldoPyGEjercicio has
            // a different Minimum.
            bindearControlPropiedadMante(txtCompensacionEjeAntEjercicio, _oDepositoCuentas_DBII, "Value", "_CompensacionEjeAntEjercicio");
            bindearControlPropiedadMante(txtCompensacionEjeAntEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_CompensacionEjeAntEjercicioAnt");
            bindearControlPropiedadMante(txtDividendosEjercicio, _oDepositoCuentas_DBII, "Value", "_DividendosEjercicio");
            bindearControlPropiedadMante(txtDividendosEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_DividendosEjercicioAnt");
            bindearControlPropiedadMante(txtOtrasReservasEjercicio, _oDepositoCuentas_DBII, "Value", "_OtrasReservasEjercicio");
            bindearControlPropiedadMante(txtOtrasReservasEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_OtrasReservasEjercicioAnt");
            bindearControlPropiedadMante(txtPeriodoMedioPagoEjercicio, _oDepositoCuentas_DBII, "Value", "_PeriodoMedioPagoEjercicio");
            bindearControlPropiedadMante(txtPeriodoMedioPagoEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_PeriodoMedioPagoEjercicioAnt");
            bindearControlPropiedadMante(txtRemanenteEjercicio, _oDepositoCuentas_DBII, "Value", "_RemanenteEjercicio");
            bindearControlPropiedadMante(txtRemanenteEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_RemanenteEjercicioAnt");
            bindearControlPropiedadMante(txtRemanenteOtrosEjercicio, _oDepositoCuentas_DBII, "Value", "_RemanenteOtrosEjercicio");
            bindearControlPropiedadMante(txtRemanenteOtrosEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_RemanenteOtrosEjercicioAnt");
            bindearControlPropiedadMante(txtReservaLegalEjercicio, _oDepositoCuentas_DBII, "Value", "_ReservaLegalEjercicio");
            bindearControlPropiedadMante(txtReservaLegalEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_ReservaLegalEjercicioAnt");
            bindearControlPropiedadMante(txtReservasEspecialesEjercicio, _oDepositoCuentas_DBII, "Value", "_ReservasEspecialesEjercicio");
            bindearControlPropiedadMante(txtReservasEspecialesEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_ReservasEspecialesEjercicioAnt");
            bindearControlPropiedadMante(txtReservasVoluntariasAplicacionEjercicio, _oDepositoCuentas_DBII, "Value", "_ReservasVoluntariasAplicacionEjercicio");
            bindearControlPropiedadMante(txtReservasVoluntariasAplicacionEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_ReservasVoluntariasAplicacionEjercicioAnt");
            bindearControlPropiedadMante(txtReservasVoluntariasEjercicio, _oDepositoCuentas_DBII, "Value", "_ReservasVoluntariasEjercicio");
            bindearControlPropiedadMante(txtReservasVoluntariasEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_ReservasVoluntariasEjercicioAnt");
            bindearControlPropiedadMante(txtSaldoPyGEjercicio, _oDepositoCuentas_DBII, "Value", "_SaldoPyGEjercicio");
            bindearControlPropiedadMante(txtSaldoPyGEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_SaldoPyGEjercicioAnt");
            bindearControlPropiedadMante(txtTotalAplicacionEjercicio, _oDepositoCuentas_DBII, "Value", "_TotalAplicacionEjercicio");
            bindearControlPropiedadMante(txtTotalAplicacionEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_TotalAplicacionEjercicioAnt");
            bindearControlPropiedadMante(txtTotalBaseRepartoEjercicio, _oDepositoCuentas_DBII, "Value", "_TotalBaseRepartoEjercicio");
            bindearControlPropiedadMante(txtTotalBaseRepartoEjercicioAnt, _oDepositoCuentas_DBII, "Value", "_TotalBaseRepartoEjercicioAnt");

        }

        /// <summary>
        /// Restaura los valores de todas las pestañas con la información original de los objetos de negocio.
        /// </summary>
        public void _Cancelar()
        {
            // _Cancel restores the business object, and the rebind then pushes those restored
            // values back into the controls.
            this._oDepositoCuentas_DBII._Cancel();
            this._Binding();
        }

        private void ConstructorVarios()
        {
            // The page's exercise is the year of the global wd_periodoini, which must convert to a
            // date. For example, a period starting on 1 March 2019 gives the labels "2019" for the
            // current column and "2018" for the previous one.
            int lnEjercicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year;
            lblBasesRepartoEjercicio.Text = lnEjercicio.ToString();
            lblBasesRepartoEjercicioAnt.Text = (lnEjercicio - 1).ToString();

            // The six formula buttons share the note icon and tooltip; they carry no text of their
            // own, only the image.
            btnFormulaPyDEjercicio.Image = Resources._16_note;
            btnFormulaPyDEjercicioAnt.Image = Resources._16_note;
            btnFormulaRemanenteEjercicio.Image = Resources._16_note;
            btnFormulaRemanenteEjercicioAnt.Image = Resources._16_note;
            btnFormulaReservasEjercicio.Image = Resources._16_note;
            btnFormulaReservasEjercicioAnt.Image = Resources._16_note;
            btnFormulaPyDEjercicio._Tooltip = "Fórmula de cálculo";
            btnFormulaPyDEjercicioAnt._Tooltip = "Fórmula de cálculo";
            btnFormulaRemanenteEjercicio._Tooltip = "Fórmula de cálculo";
            btnFormulaRemanenteEjercicioAnt._Tooltip = "Fórmula de cálculo";
            btnFormulaReservasEjercicio._Tooltip = "Fórmula de cálculo";
            btnFormulaReservasEjercicioAnt._Tooltip = "Fórmula de cálculo";
            // Subscribing comes last, after the labels and images are set, so a notification
            // raised during Subscribe finds the page fully configured.
            btnRecalcular.Image = Resources._16_calculator;

            ((frmDepositoCuentas)this._oForm).Subscribe(this);
        }

        /// <summary>
        /// Wired to Validated on every editable amount of the base and application blocks, but not
        /// to the totals or the payment period. The business object is recomputed first; ReadValue
        /// then pulls the new totals into the controls, because a value changed in code is not
        /// re-read by a binding on its own. If the order is reversed, the stale totals are shown.
        /// </summary>
        private void Totalizables_Validated(object sender, EventArgs e)
        {
            // Recalcula los campos totales ya que son campos editables
            this._oDepositoCuentas_DBII.RecalcularTotales();

            // DataBindings[0] assumes each total control has exactly the one Value binding created
            // in _Binding; without it this throws an ArgumentOutOfRangeException.
            this.txtTotalBaseRepartoEjercicio.DataBindings[0].ReadValue();
            this.txtTotalBaseRepartoEjercicioAnt.DataBindings[0].ReadValue();
            this.txtTotalAplicacionEjercicio.DataBindings[0].ReadValue();
            this.txtTotalAplicacionEjercicioAnt.DataBindings[0].ReadValue();
        }

        /// <summary>
        /// Calcula el SaldoPyG del ejercicio actual
        /// </summary>
        private void btnFormulaPyDEjercicio_Click(object sender, EventArgs e)
        {
            // Formula handlers differ only in the TipoFormula value and the exercise flag: true
            // targets the current exercise column, false the previous one. No rebinding happens
            // here, so any value the call stores reaches the control only through its own binding
            // or a later _Binding.
            DepositoCuentas_DBII.TipoFormula lnTipoFormula = DepositoCuentas_DBII.TipoFormula.Saldo_PyG;
            Boolean llEsEjercicioActual = true;
            this._oDepositoCuentas_DBII.CapturarYGuardarValorFormula(lnTipoFormula, llEsEjercicioActual);
        }

        /// <summary>
        /// Calcula el Remanente del ejercicio actual
        /// </summary>
        private void btnFormulaRemanenteEjercicio_Click(object sender, EventArgs e)
        {
            // Same call as the Saldo_PyG button, for the Remanente row of the current exercise.
            DepositoCuentas_DBII.TipoFormula lnTipoFormula = DepositoCuentas_DBII.TipoFormula.Remanente;
            Boolean llEsEjercicioActual = true;
            this._oDepositoCuentas_DBII.CapturarYGuardarValorFormula(lnTipoFormula, llEsEjercicioActual);
        }

        /// <summary>
        /// Calcula las Reservas Voluntarias del ejercicio actual
        /// </summary>
        private void btnFormulaReservasEjercicio_Click(object sender, EventArgs e)
        {
            // Current-exercise Reservas_Voluntarias; the result belongs to the base de reparto
            // row, not to the application row with the same caption.
            DepositoCuentas_DBII.TipoFormula lnTipoFormula = DepositoCuentas_DBII.TipoFormula.Reservas_Voluntarias;
            Boolean llEsEjercicioActual = true;
            this._oDepositoCuentas_DBII.CapturarYGuardarValorFormula(lnTipoFormula, llEsEjercicioActual);
        }

        /// <summary>
        /// Calcula el SaldoPyG del ejercicio anterior
        /// </summary>
        private void btnFormulaPyDEjercicioAnt_Click(object sender, EventArgs e)
        {
            // Previous-exercise twin of the current Saldo_PyG button: only the flag changes, to
            // false.
            DepositoCuentas_DBII.TipoFormula lnTipoFormula = DepositoCuentas_DBII.TipoFormula.Saldo_PyG;
            Boolean llEsEjercicioActual = false;
            this._oDepositoCuentas_DBII.CapturarYGuardarValorFormula(lnTipoFormula, llEsEjercicioActual);
        }

        /// <summary>
        /// Calcula el Remanente del ejercicio anterior
        /// </summary>
        private void btnFormulaRemanenteEjercicioAnt_Click(object sender, EventArgs e)
        {
            // Previous-exercise Remanente, the twin of the current-exercise handler, with the flag
            // set to false.
            DepositoCuentas_DBII.TipoFormula lnTipoFormula = DepositoCuentas_DBII.TipoFormula.Remanente;
            Boolean llEsEjercicioActual = false;
            this._oDepositoCuentas_DBII.CapturarYGuardarValorFormula(lnTipoFormula, llEsEjercicioActual);
        }

        /// <summary>
        /// Calcula las Reservas Voluntarias del ejercicio anterior
        /// </summary>
        private void btnFormulaReservasEjercicioAnt_Click(object sender, EventArgs e)
        {
            // Previous-exercise Reservas_Voluntarias, again differing from its current-exercise
            // twin only by the false flag.
            DepositoCuentas_DBII.TipoFormula lnTipoFormula = DepositoCuentas_DBII.TipoFormula.Reservas_Voluntarias;
            Boolean llEsEjercicioActual = false;
            this._oDepositoCuentas_DBII.CapturarYGuardarValorFormula(lnTipoFormula, llEsEjercicioActual);
        }

        /// <summary>
        /// Vuelve a recalcular los valores de los campos y los pinta en pantalla
        /// </summary>
        private void btnRecalcular_Click(object sender, EventArgs e)
        {
            // Only InvalidFormulaException is caught; any other exception from the recalculation
            // propagates to the caller of the click handler.
            try
            {
                // Every formula value is recomputed in the business object first; _Binding then
                // refreshes all controls, the totals included, from the new values.
                this._oDepositoCuentas_DBII.RecalcularValoresFormulas();
                _Binding();

                // The confirmation appears only when RecalcularValoresFormulas returns without
                // throwing.
                FUNCTIONS._MessageBox("Recálculo completado",
                    "Información",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (DepositoCuentas_DBII.InvalidFormulaException ex)
            {
                // Rebinding even on failure makes the controls match whatever state the business
                // object was left in, before the formula message is shown.
                _Binding();

                // The exception's own message is shown as a warning, so the wording the user sees
                // comes from DepositoCuentas_DBII.
                FUNCTIONS._MessageBox(ex.Message,
                    "Atención",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        #endregion
    }
}
