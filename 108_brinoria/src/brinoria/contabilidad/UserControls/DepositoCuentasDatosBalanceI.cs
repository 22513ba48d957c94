/*
 * Provides a tab page of the accounts-deposit maintenance for one record's group membership, board
 * members, staff counts and presentation data, each field bound to the `_DepositoCuentas_DBI`
 * object taken from the `DepositoCuentas` maintenance passed in. The parameterised constructor
 * wires control events, stores the maintenance, data object and form, then `constructorVarios`
 * fills the year headers and subscribes the page to the form for report-type changes. `_Binding`
 * links every editable control to a data-object property, and `_Cancelar` reverts that object and
 * binds again. `_BloquearControles` and `OnNext` both decide whether the Microempresa checkbox is
 * shown and whether it can be used.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.ewbase;

namespace brinoria.contabilidad.UserControls
{
    public partial class DepositoCuentasDatosBalanceI : PaginaManteBase, brinoria.interficies.ITabMante, IObserver<CambioTipoInforme>
    {
        /// <summary>
        /// Data object shared with the parent maintenance; only the parameterised constructor
        /// assigns it, so `_Binding` and `_Cancelar` depend on that constructor having run.
        /// </summary>
        private DepositoCuentas_DB _oDepositoCuentas_DBI;

        /// <summary>
        /// Called when the form reports a report-type change. Visibility follows the form's combo
        /// value, and the checkbox can only be changed while the maintenance is in the
        /// EditandoRegistro state.
        /// </summary>
        public void OnNext(CambioTipoInforme tcCambioTipoInforme)
        {
            ewchMicroempresa.Visible = ((frmDepositoCuentas)_oForm).cmbTipoInformeValue() == DepositoCuentas.TipoInforme.PYME;
            ewchMicroempresa.Enabled = ((DepositoCuentas)_ewMante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro;

            // Repaints the page so the checkbox's new visibility shows at once.
            this.Refresh();
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
            // Do nothing
        }

        /// <summary>
        /// Builds the controls only; `_ewMante`, the data object and `_oForm` stay unset, so
        /// binding and year headers are unavailable on such an instance.
        /// </summary>
        public DepositoCuentasDatosBalanceI()
        {
            InitializeComponent();
        }

        public DepositoCuentasDatosBalanceI(ewMante toDepositoCuentas,FormBase loForm = null)
        {
            InitializeComponent();

            // In design mode the casts, global lookup and subscription below are skipped, leaving
            // the designer's placeholder texts in the headers.
            if (!this.DesignMode)
            {
                eventosControles();

                _ewMante = toDepositoCuentas;
                // The cast throws `InvalidCastException` if the maintenance passed in is not a
                // `DepositoCuentas`.
                _oDepositoCuentas_DBI = ((DepositoCuentas)toDepositoCuentas)._DepositoCuentas_DBI;
                _oForm = loForm;

                // Must run after `_oForm` is set, since it casts `_oForm` to `frmDepositoCuentas`
                // and subscribes; with the default null `loForm`, `Subscribe` throws
                // `NullReferenceException`.
                constructorVarios();
            }
        }

        /// <summary>
        /// A true argument makes every editable field read-only, and the checkbox's Enabled is set
        /// to the opposite value.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtCausasFaltaCifras.ReadOnly = llReadOnlyPaginas;
            txtNumeroMedioDiscapacidadEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtNumeroMedioDiscapacidadEjercicio.ReadOnly = llReadOnlyPaginas;
            txtNumeroMedioFijosEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtNumeroMedioFijosEjercicio.ReadOnly = llReadOnlyPaginas;
            txtNumeroMedioNoFijosEjercicioAnt.ReadOnly = llReadOnlyPaginas;
            txtNumeroMedioNoFijosEjercicio.ReadOnly = llReadOnlyPaginas;
            txtNumPaginasPresentadasDeposito.ReadOnly = llReadOnlyPaginas;
            txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.ReadOnly = llReadOnlyPaginas;
            txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.ReadOnly = llReadOnlyPaginas;
            txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.ReadOnly = llReadOnlyPaginas;
            txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.ReadOnly = llReadOnlyPaginas;
            txtPersonalAsalariadoTerminoEjercicioHombresFijo.ReadOnly = llReadOnlyPaginas;
            txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.ReadOnly = llReadOnlyPaginas;
            txtPersonalAsalariadoTerminoEjercicioMujeresFijo.ReadOnly = llReadOnlyPaginas;
            txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.ReadOnly = llReadOnlyPaginas;
            txtSoDomDir.ReadOnly = llReadOnlyPaginas;
            txtSoDomDirNif.ReadOnly = llReadOnlyPaginas;
            txtSoDomUltima.ReadOnly = llReadOnlyPaginas;
            txtSoDomUltimaNif.ReadOnly = llReadOnlyPaginas;
            txtNumeroMujeresAdmin.ReadOnly = llReadOnlyPaginas;
            txtNumeroMujeresAdminAnt.ReadOnly = llReadOnlyPaginas;
            txtNumeroMiembrosAdmin.ReadOnly = llReadOnlyPaginas;
            txtNumeroMiembrosAdminAnt.ReadOnly = llReadOnlyPaginas;

            // Same PYME rule as `OnNext`, but read from the maintenance's stored `_TipoInforme`
            // rather than the form's combo.
            ewchMicroempresa.Visible = ((DepositoCuentas)_ewMante)._TipoInforme == DepositoCuentas.TipoInforme.PYME;
            ewchMicroempresa.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Bindea cada control del mantenimiento a cada columna de la tabla
        /// </summary>
        public override void _Binding()
        {
            // Each call ties a control property ("Text" for text boxes, "Value" for numeric boxes,
            // "Checked" for the checkbox) to the named property of the shared data object.
            // Controls whose names end in Ant go to the previous-year properties, mostly those
            // ending in "a".
            bindearControlPropiedadMante(txtCausasFaltaCifras, _oDepositoCuentas_DBI, "Text", "_Causa");
            bindearControlPropiedadMante(txtNumeroMedioDiscapacidadEjercicioAnt, _oDepositoCuentas_DBI, "Value", "_Discapaca");
            bindearControlPropiedadMante(txtNumeroMedioDiscapacidadEjercicio, _oDepositoCuentas_DBI, "Value", "_Discapac");
            bindearControlPropiedadMante(txtNumeroMedioFijosEjercicioAnt, _oDepositoCuentas_DBI, "Value", "_Fijoa");
            bindearControlPropiedadMante(txtNumeroMedioFijosEjercicio, _oDepositoCuentas_DBI, "Value", "_Fijo");
            bindearControlPropiedadMante(txtNumeroMedioNoFijosEjercicioAnt, _oDepositoCuentas_DBI, "Value", "_NoFijoa");
            bindearControlPropiedadMante(txtNumeroMedioNoFijosEjercicio, _oDepositoCuentas_DBI, "Value", "_NoFijo");
            bindearControlPropiedadMante(txtNumPaginasPresentadasDeposito, _oDepositoCuentas_DBI, "Value", "_NPagDep");
            bindearControlPropiedadMante(txtPersonalAsalariadoTerminoEjercicioAntHombresFijo, _oDepositoCuentas_DBI, "Value", "_FHombresa");
            bindearControlPropiedadMante(txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo, _oDepositoCuentas_DBI, "Value", "_NFijoHoma");
            bindearControlPropiedadMante(txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo, _oDepositoCuentas_DBI, "Value", "_FMujeresa");
            bindearControlPropiedadMante(txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo, _oDepositoCuentas_DBI, "Value", "_NFijoMuja");
            bindearControlPropiedadMante(txtPersonalAsalariadoTerminoEjercicioHombresFijo, _oDepositoCuentas_DBI, "Value", "_FHombres");
            bindearControlPropiedadMante(txtPersonalAsalariadoTerminoEjercicioHombresNoFijo, _oDepositoCuentas_DBI, "Value", "_NFijoHom");
            bindearControlPropiedadMante(txtPersonalAsalariadoTerminoEjercicioMujeresFijo, _oDepositoCuentas_DBI, "Value", "_FMujeres");
            bindearControlPropiedadMante(txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo, _oDepositoCuentas_DBI, "Value", "_NFijoMuj");
            bindearControlPropiedadMante(txtSoDomDir, _oDepositoCuentas_DBI, "Text", "_SDDirecta");
            bindearControlPropiedadMante(txtSoDomDirNif, _oDepositoCuentas_DBI, "Text", "_NIFDirecta");
            bindearControlPropiedadMante(txtSoDomUltima, _oDepositoCuentas_DBI, "Text", "_SDUGrp");
            bindearControlPropiedadMante(txtSoDomUltimaNif, _oDepositoCuentas_DBI, "Text", "_NIFSDUGrp");
            bindearControlPropiedadMante(txtNumeroMujeresAdmin, _oDepositoCuentas_DBI, "Value", "_NMujeresAdmin");
            bindearControlPropiedadMante(txtNumeroMujeresAdminAnt, _oDepositoCuentas_DBI, "Value", "_NMujeresAdminAnt");
            bindearControlPropiedadMante(txtNumeroMiembrosAdmin, _oDepositoCuentas_DBI, "Value", "_NMiembrosAdmin");
            bindearControlPropiedadMante(txtNumeroMiembrosAdminAnt, _oDepositoCuentas_DBI, "Value", "_NMiembrosAdminAnt");
            // The PYME-only checkbox is bound even while it is hidden.
            bindearControlPropiedadMante(ewchMicroempresa, _oDepositoCuentas_DBI, "Checked", "_Micro");
        }

        /// <summary>
        /// `_Cancel` reverts the data object, then binding again makes the controls show the
        /// reverted values.
        /// </summary>
        public void _Cancelar()
        {
            _oDepositoCuentas_DBI._Cancel();
            _Binding();
        }

        #region METODOS/FUNCIONES AUXILIARES

        private void constructorVarios()
        {
            // Header year comes from the period-start global variable. `Convert.ToDateTime`
            // returns `DateTime.MinValue` for null, which gives year 1. A string that isn't a date
            // throws `FormatException`.
            var year = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini")).Year;

            // Current-year columns show the start year itself; with a start year of 2024, these
            // three labels read 2024.
            lblNumeroMedioEjercicio.Text = year.ToString();
            lblPersonalAsalariadoTerminoEjercicio.Text = year.ToString();
            lblPorcenMujeresEjercicio.Text = year.ToString();
            // Previous-year columns show the start year minus one, so a start year of 2024 gives
            // 2023 here.
            lblNumeroMedioEjercicioAnt.Text = (year - 1).ToString();
            lblPersonalAsalariadoTerminoEjercicioAnt.Text = (year - 1).ToString();
            lblPorcenMujeresEjercicioAnt.Text = (year - 1).ToString();
            ((frmDepositoCuentas)_oForm).Subscribe(this);
        }
        #endregion
    }
}
