/*
 * Manufacturing settings page for the company form: it binds counters, structure-cost percentages
 * and option checkboxes to the company record held by the host form, and gives five report
 * selectors the manufacturing template list from the extension config. _Binding rebuilds the data
 * bindings whenever it runs. _BloquearControles switches the editable state and sets the initial
 * visibility of the "with parts" template selectors. The cost-parts checkbox handler then drives
 * that visibility and stops the user from switching cost parts off once the company already has
 * cost parts.
 */
using CallaBex.S50.Fabricacion.Negocio.Clases;
using brinoria.db;
using brinoria.empresa;
using brinoria.empresa.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public partial class EmpresaPaginaModulosFabricacion : UserControlConfig
    {
        /// <summary>
        /// Direct cast of ExtensionMante, so an extension of any other type throws
        /// InvalidCastException on first use.
        /// </summary>
        public Negocio.Clases.fabricacionConfig _Config { get { return (Negocio.Clases.fabricacionConfig)ExtensionMante; } }
        public EmpresaPaginaModulosFabricacion()
        {
            InitializeComponent();
        }
        public Empresa _oEmpresa
        {
            get
            {
                // The page depends on being hosted in a frmEmpresa; any other host form makes this
                // cast throw.
                return ((frmEmpresa)_FormMante)._Empresa;
            }
        }

        /// <summary>
        /// Numeric fields are locked through ReadOnly, while checkboxes and report selectors are
        /// locked through Enabled, which is the inverse of the flag.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            spProd.ReadOnly = llReadOnlyPaginas;
            spTrans.ReadOnly = llReadOnlyPaginas;
            spCosteEstruProd.ReadOnly = llReadOnlyPaginas;
            spCosteEstruTrans.ReadOnly = llReadOnlyPaginas;
            ewchkActivacionPrevistas.Enabled = !llReadOnlyPaginas;
            ewchkActualizarCosteP.Enabled = !llReadOnlyPaginas;
            ewchkActualizarCosteT.Enabled = !llReadOnlyPaginas;
            spCostes.ReadOnly = llReadOnlyPaginas;
            ewchPCostes.Enabled = !llReadOnlyPaginas;
            txtReportSelectorAlbaProd.Enabled = !llReadOnlyPaginas;
            txtReportSelectorAlbaProdPartes.Enabled = !llReadOnlyPaginas;
            txtReportSelectorAlbaTrans.Enabled = !llReadOnlyPaginas;
            txtReportSelectorAlbaTransPartes.Enabled = !llReadOnlyPaginas;
            txtReportSelectorPartesCostes.Enabled = !llReadOnlyPaginas;

            // Here the "with parts" selectors follow the global wl_PCostes value, not the
            // checkbox; once the checkbox changes, its handler takes over this visibility.
            ewlblPlantillaProdPartes.Visible = txtReportSelectorAlbaProdPartes.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes"));

            ewlblPlantillaTransPartes.Visible = txtReportSelectorAlbaTransPartes.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes"));

            ewchkActivacionPrevistas.Text = "Mostrar unidades previstas en componentes de albaranes de producción y transformación";
        }

        public override void _Binding()
        {
            // Desasignamos los valores anteriores
            spProd.DataBindings.Clear();
            // Clearing first matters because WinForms throws ArgumentException if a second binding
            // is added for the same control property when this method runs again.
            spTrans.DataBindings.Clear();
            spCosteEstruProd.DataBindings.Clear();
            spCosteEstruTrans.DataBindings.Clear();
            ewchkActivacionPrevistas.DataBindings.Clear();
            ewchkActualizarCosteP.DataBindings.Clear();
            ewchkActualizarCosteT.DataBindings.Clear();
            spCostes.DataBindings.Clear();
            ewchPCostes.DataBindings.Clear();

            // A blank or whitespace company code means no record is loaded, so the controls are
            // reset instead of bound.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                // The true argument enables formatting, so each binding converts between the
                // record property type and the control's decimal or bool value.
                spProd.DataBindings.Add("Value", _oEmpresa, "_Produccion", true);
                spTrans.DataBindings.Add("Value", _oEmpresa, "_Transform", true);
                spCosteEstruProd.DataBindings.Add("Value", _oEmpresa, "_Porestrup", true);
                spCosteEstruTrans.DataBindings.Add("Value", _oEmpresa, "_Porestrut", true);
                ewchkActivacionPrevistas.DataBindings.Add("Checked", _oEmpresa, "_FlagMostrarUnidadesPrevistas", true);
                ewchkActualizarCosteP.DataBindings.Add("Checked", _oEmpresa, "_ActualizarCosteArticuloPrincipal", true);
                ewchkActualizarCosteT.DataBindings.Add("Checked", _oEmpresa, "_ActualizarCosteArticuloComponente", true);
                spCostes.DataBindings.Add("Value", _oEmpresa, "_ParteCoste", true);
                ewchPCostes.DataBindings.Add("Checked", _oEmpresa, "_PCostes", true);
            }
            else
            {
                // The bindings were cleared above, so these resets change only the controls and
                // write nothing back to a record.
                spProd.Value = 0;
                spTrans.Value = 0;
                spCosteEstruProd.Value = (decimal)0.00;
                spCosteEstruTrans.Value = (decimal)0.00;
                ewchkActivacionPrevistas.Checked = false;
                ewchkActualizarCosteP.Checked = false;
                ewchkActualizarCosteT.Checked = false;
                spCostes.Value = 0;
                ewchPCostes.Checked = false;
            }

            // Templates are assigned in both branches, so the selectors get the list even when no
            // company is loaded.
            txtReportSelectorAlbaProd._ReportTemplates = _Config._ReportTemplatesFabricacion;
            txtReportSelectorAlbaProdPartes._ReportTemplates = _Config._ReportTemplatesFabricacion;
            txtReportSelectorAlbaTrans._ReportTemplates = _Config._ReportTemplatesFabricacion;
            txtReportSelectorAlbaTransPartes._ReportTemplates = _Config._ReportTemplatesFabricacion;
            txtReportSelectorPartesCostes._ReportTemplates = _Config._ReportTemplatesFabricacion;
        }

        private void ewchPCostes_CheckedChanged(object sender, EventArgs e)
        {
            // A null sender returns before the visibility lines at the end, so neither the check
            // nor the visibility update runs.
            if (sender == null)
            {
                return;
            }
            // The existing-parts check applies only while the record is being edited.
            if (_oEmpresa._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                // The C_PARTES lookup for this company is turned into a string, and Count() counts
                // its characters, so any non-empty result blocks unchecking.
                if (!ewchPCostes.Checked && DB.SQLValor("C_PARTES", "EMPRESA", _oEmpresa._Codigo, "EMPRESA", "GESTION").ToString().Count() > 0)
                {
                    //El usuario intenta desmarcar el checkbox cuando ya existen partes de costes de esta empresa  
                    FUNCTIONS._MessageBox("Tiene partes de costes creados en esta empresa, no puede desactivar 'Trabajar con partes de costes'.",
                        _ewMante._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Re-checking raises CheckedChanged again; on that pass Checked is true, so
                    // the check is skipped and only the visibility is updated.
                    ewchPCostes.Checked = true;
                }
            }
            // From here the checkbox state overrides the global-variable visibility set in
            // _BloquearControles.
            ewlblPlantillaProdPartes.Visible = txtReportSelectorAlbaProdPartes.Visible = ewchPCostes.Checked;
            ewlblPlantillaTransPartes.Visible = txtReportSelectorAlbaTransPartes.Visible = ewchPCostes.Checked;
        }
    }
}
