/*
 * A wizard page that shows the current company group and its companies, and lets the user set
 * year-end options as checkboxes and a backup path bound to the properties of
 * `Config._GrupoEmpConfig._General`. Each time the control gains focus, `CargarDatos` fills the
 * grid, adapts texts and visibility to the mode (new year or data transfer) and to the product
 * edition, and rebinds the controls. After that, a snapshot string of all option values is stored.
 * On leaving, the snapshot is rebuilt and compared, and `_ActualizarConfig` records whether
 * anything changed. Click handlers keep the two "include with stock 0" checkboxes dependent on
 * "calculate opening stock".
 */
using CallaBex.S50.NuevoEjercicio.Clases;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class AsistenteOpciones : UserControl
    {
        /// <summary>
        /// Set only by the `Leave` handler: true when the options differ from those captured on the
        /// last `Enter`.
        /// </summary>
        private bool _lActualizarConfig = false;

        public bool _ActualizarConfig
        {
            get { return _lActualizarConfig; }
            set { _lActualizarConfig = value; }
        }

        /// <summary>
        /// Reads the checkbox directly, so it reflects the UI even before the binding writes back.
        /// </summary>
        internal bool _CopiaSeguridadChecked
        {
            get { return ewchkCopiaSeg.Checked; }
        }
        internal string _CopiaSeguridadRuta
        {
            get { return txtSelDirectorio1._Text; }
        }

        /// <summary>
        /// Read once per instance from a global variable. In `VisibilidadControles` it forces the
        /// provisional opening entry on and hides that option.
        /// </summary>
        private bool _esSoloFactu = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("WL_SOLOFACTU"));
        private string _Configuracion = string.Empty;

        public AsistenteOpciones()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// The lots checkbox stays visible only if it already was and the lots module is enabled.
        /// Its caption uses the configured lot term in lower case.
        /// </summary>
        private void ConstructorPrivado()
        {
            ewchkIncluirLotes0.Visible = ewchkIncluirLotes0.Visible && ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
            ewchkIncluirLotes0.Text = "Incluir " + ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower() + " con stock 0";
            ewchkIncluirLotes0.Checked = true;
        }

        /// <summary>
        /// Runs on every `Enter`, so everything here must tolerate repeated calls. The path panel
        /// is disabled first and re-enabled at the end from the bound backup checkbox.
        /// </summary>
        private void CargarDatos()
        {
            ewPanelCopiaRuta.Enabled = false;

            ewtxtGrupo.Text = Config._GrupoEmpNombre;
            // Only `codigo` and `nombre` are copied into a fresh table. These two columns match
            // the `DataPropertyName` of the grid's two columns, so no other company column is
            // shown.
            DataTable dt = new DataTable();
            dt.Columns.Add("codigo");
            dt.Columns.Add("nombre");
            foreach (DataRow dr in Config._dtEmpresas.Rows)
            {
                DataRow row = dt.NewRow();
                row["codigo"] = dr["codigo"];
                row["nombre"] = dr["nombre"];
                dt.Rows.Add(row);
            }
            ewgrid1.DataSource = dt;
            ewgrid1.ReadOnly = true;

            if (Config._Tipo == Config.eModo.Nuevo)
            {
                ewlblTitulo.Text = "Opciones para nuevo ejercicio";
                ewlblSubTitulo.Text = "Crear nuevo ejercicio " + Config._oNuevo._EjerDestino;
                ewPanelTitulo2._Titulo = "Configuración de creación de nuevo ejercicio";
                ewchkOfertas.Text = ewchkOfertas.Text.Replace("XXXX", Config._oNuevo._EjerOrigen);
                ewPanelCopiaSeg.Visible = true;
            }
            else
            {
                ewlblTitulo.Text = "Opciones para traspaso de datos";
                ewlblSubTitulo.Text = "Traspasar datos de ejercicio " + Config._oTraspaso._EjerOrigen + " a ejercicio " + Config._oTraspaso._EjerDestino;
                ewPanelTitulo2._Titulo = "Configuración de traspaso de datos";
            }

            // Accounting-only editions hide every stock, offer and history option. In transfer
            // mode they also hide the backup and opening-entry panels, which
            // `VisibilidadControles` sets again from the mode right after.
            if (brinoria.global.EW_GLOBAL._SaborCallevan == brinoria.global.EW_GLOBAL.SaboresCallevan.AsesorContable ||
                brinoria.global.EW_GLOBAL._SaborCallevan == brinoria.global.EW_GLOBAL.SaboresCallevan.PremiumSoloConta ||
                brinoria.global.EW_GLOBAL._SaborCallevan == brinoria.global.EW_GLOBAL.SaboresCallevan.StandardSoloConta ||
                brinoria.global.EW_GLOBAL._SaborCallevan == brinoria.global.EW_GLOBAL.SaboresCallevan.EssentialSoloConta)
            {
                ewchkOfertas.Visible = false;
                ewchkCalcularStock.Visible = false;
                ewchkIncluirStock0.Visible = false;
                ewchkIncluirLotes0.Visible = false;
                ewchkHistorico.Visible = false;

                bool vista;
                if (Config._Tipo == Config.eModo.Nuevo)
                {
                    ewPanelOfertas.Visible = ewPanelHistorico.Visible = ewPanelCalcularStock.Visible = vista = false;
                }
                else
                {
                    ewPanelTitulo2._Titulo = "Opciones adicionales";

                    ewPanelCalcularStock.Visible = ewPanelOfertas.Visible = ewPanelHistorico.Visible = vista = false;
                    ewPanelCopiaSeg.Visible = ewPanelCopiaRuta.Visible = ewPanelAsientoProv.Visible = vista;
                }
            }

            // Order matters: `VisibilidadControles` calls `DataBindings[0].WriteValue()` on the
            // opening-entry checkbox, which needs the binding created here. The path panel's
            // `Enabled` is set last, so it follows the bound `_Copiaseguridad` value.
            Binding();
            VisibilidadControles();

            ewPanelCopiaRuta.Enabled = ewchkCopiaSeg.Checked;
        }

        /// <summary>
        /// Each binding is cleared before it is added because `Enter` can fire many times. WinForms
        /// rejects a second binding on the same control property. Every control binds to a property
        /// of the same `_General` object, so checkbox changes go straight to that shared
        /// configuration.
        /// </summary>
        private void Binding()
        {
            ewchkOfertas.DataBindings.Clear();
            ewchkOfertas.DataBindings.Add("Checked", Config._GrupoEmpConfig._General, "_Extenderofertas");
            ewchkHistorico.DataBindings.Clear();
            ewchkHistorico.DataBindings.Add("Checked", Config._GrupoEmpConfig._General, "_Traspasarhistoricoofertas");
            ewchkCopiaSeg.DataBindings.Clear();
            ewchkCopiaSeg.DataBindings.Add("Checked", Config._GrupoEmpConfig._General, "_Copiaseguridad");
            ewchkAsientoProv.DataBindings.Clear();
            ewchkAsientoProv.DataBindings.Add("Checked", Config._GrupoEmpConfig._General, "_Asientoapertura");
            ewchkCalcularStock.DataBindings.Clear();
            ewchkCalcularStock.DataBindings.Add("Checked", Config._GrupoEmpConfig._General, "_Stockinicial");
            ewchkIncluirStock0.DataBindings.Clear();
            ewchkIncluirStock0.DataBindings.Add("Checked", Config._GrupoEmpConfig._General, "_InicialStock0");
            ewchkIncluirLotes0.DataBindings.Clear();
            ewchkIncluirLotes0.DataBindings.Add("Checked", Config._GrupoEmpConfig._General, "_InicialLotes0");
            txtSelDirectorio1.DataBindings.Clear();
            txtSelDirectorio1.DataBindings.Add("_Text", Config._GrupoEmpConfig._General, "_Rutacopiaseguridad");
            ewchkTraspasarPlanificacionesPlantillas.DataBindings.Clear();
            ewchkTraspasarPlanificacionesPlantillas.DataBindings.Add("Checked", Config._GrupoEmpConfig._General, "_TraspasarPlanificacionesPlantillasDocumentos");
        }

        /// <summary>
        /// The backup, backup-path and provisional opening-entry panels appear only when creating a
        /// new year. In an invoicing-only setup, the entry is forced on and written to the
        /// configuration before its panel is hidden, so the user cannot turn it off.
        /// </summary>
        private void VisibilidadControles()
        {
            bool vista = Config._Tipo == Config.eModo.Nuevo;
            ewPanelCopiaSeg.Visible = vista;
            ewPanelCopiaRuta.Visible = vista;
            ewPanelAsientoProv.Visible = vista;

            if (!this.DesignMode && _esSoloFactu)
            {
                ewchkAsientoProv.Checked = true;
                ewchkAsientoProv.DataBindings[0].WriteValue();
                ewPanelAsientoProv.Visible = false;
            }
        }

        /// <summary>
        /// The snapshot is taken after loading, so it holds the freshly bound values rather than
        /// stale UI state.
        /// </summary>
        private void AsistenteOpciones_Enter(object sender, EventArgs e)
        {
            CargarDatos();

            _Configuracion = ObtenerConfig();
        }


        /// <summary>
        /// Builds a comparison key from the nine options: "Si"/"No" for each checkbox and the
        /// trimmed backup path, each followed by " - ". For example, backup on, path `D:\bak`, rest
        /// off gives "Si - D:\bak - No - No - No - No - No - No - No - ". A new option must be
        /// added here, or changing it will not set `_ActualizarConfig`.
        /// </summary>
        private string ObtenerConfig()
        {
            string Configuracion = string.Empty;

            Configuracion += (ewchkCopiaSeg.Checked ? "Si" : "No") + " - ";
            Configuracion += txtSelDirectorio1._Text.Trim() + " - ";
            Configuracion += (ewchkAsientoProv.Checked ? "Si" : "No") + " - ";
            Configuracion += (ewchkCalcularStock.Checked ? "Si" : "No") + " - ";
            Configuracion += (ewchkIncluirStock0.Checked ? "Si" : "No") + " - ";
            Configuracion += (ewchkOfertas.Checked ? "Si" : "No") + " - ";
            Configuracion += (ewchkHistorico.Checked ? "Si" : "No") + " - ";
            Configuracion += (ewchkIncluirLotes0.Checked ? "Si" : "No") + " - ";
            Configuracion += (ewchkTraspasarPlanificacionesPlantillas.Checked ? "Si" : "No") + " - ";

            return Configuracion;
        }

        private void ewchkCopiaSeg_Click(object sender, EventArgs e)
        {
            ewPanelCopiaRuta.Enabled = ewchkCopiaSeg.Checked;
        }

        /// <summary>
        /// Any difference in the key, including only trailing spaces removed from the path, counts
        /// as a change.
        /// </summary>
        private void AsistenteOpciones_Leave(object sender, EventArgs e)
        {
            _ActualizarConfig = (_Configuracion != ObtenerConfig());
        }

        /// <summary>
        /// These handlers are attached here rather than in the designer. The designer wires only
        /// the backup checkbox's `Click`.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ewchkIncluirStock0.Click += EwchkIncluirStock0_Click;
            ewchkIncluirLotes0.Click += EwchkIncluirLotes0_Click;
            ewchkCalcularStock.Click += EwchkCalcularStock_Click;
            ewchkCalcularStock.CheckStateChanged += EwchkCalcularStock_CheckStateChanged;
            ewchkCalcularStock.CheckedChanged += EwchkCalcularStock_CheckedChanged;
        }

        /// <summary>
        /// By the time `Click` fires, the checkbox has already toggled, so `Checked` holds the new
        /// value. Without opening-stock calculation, a check attempt shows a notice and the box is
        /// always forced off and written back.
        /// </summary>
        private void EwchkIncluirLotes0_Click(object sender, EventArgs e)
        {
            if (!ewchkCalcularStock.Checked)
            {
                if (ewchkIncluirLotes0.Checked)
                {
                    Clases.Functions._MessageBox("Para poder seleccionar el campo: Incluir " + ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower() + " con stock 0, tendrá que seleccionar previamente el campo: Calcular stock inicial en nuevo ejercicio", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }

                ewchkIncluirLotes0.Checked = false;
                ewchkIncluirLotes0.DataBindings[0].WriteValue();
            }
            else
            {
                // Unchecking while stock calculation is on asks for confirmation, with No as the
                // default button. Answering No re-checks the box and writes it to the
                // configuration.
                if (!ewchkIncluirLotes0.Checked && Clases.Functions._MessageBox("Si no se traspasa la información de los " + ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower() + " con stock 0 al nuevo ejercicio no estará disponible la información sobre la caducidad ni la posibilidad de realizar devoluciones." + Environment.NewLine + "¿Desea desmarcar el traspaso de " + ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower() + " con stock 0?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    ewchkIncluirLotes0.Checked = true;
                    ewchkIncluirLotes0.DataBindings[0].WriteValue();
                }
            }
        }

        /// <summary>
        /// Writes `_Stockinicial` on every change instead of waiting for validation, so the
        /// configuration already matches before the `Click` handler adjusts the dependent boxes.
        /// </summary>
        private void EwchkCalcularStock_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ewchkCalcularStock.DataBindings.Count > 0)
            {
                this.ewchkCalcularStock.DataBindings[0].WriteValue();
            }
        }

        /// <summary>
        /// Same immediate write-back as the `CheckedChanged` handler. The `Count` check skips the
        /// write when no binding exists yet.
        /// </summary>
        private void EwchkCalcularStock_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.ewchkCalcularStock.DataBindings.Count > 0)
            {
                this.ewchkCalcularStock.DataBindings[0].WriteValue();
            }
        }

        /// <summary>
        /// Turning the calculation off clears both dependents. Turning it on re-checks only the
        /// lots option and leaves stock 0 as it was.
        /// </summary>
        private void EwchkCalcularStock_Click(object sender, EventArgs e)
        {
            if (!ewchkCalcularStock.Checked)
            {
                ewchkIncluirStock0.Checked = false;
                ewchkIncluirStock0.DataBindings[0].WriteValue();
                ewchkIncluirLotes0.Checked = false;
                ewchkIncluirLotes0.DataBindings[0].WriteValue();
            }
            else
            {
                ewchkIncluirLotes0.Checked = true;
                ewchkIncluirLotes0.DataBindings[0].WriteValue();
            }
        }

        /// <summary>
        /// Same rule as for lots, without the confirmation on uncheck: while opening stock is not
        /// calculated, this box cannot stay checked.
        /// </summary>
        private void EwchkIncluirStock0_Click(object sender, EventArgs e)
        {
            if (!ewchkCalcularStock.Checked)
            {
                if (ewchkIncluirStock0.Checked)
                {
                    Clases.Functions._MessageBox("Para poder seleccionar el campo: Incluir artículos con stock 0, tendrá que seleccionar previamente el campo: Calcular stock inicial en nuevo ejercicio", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }

                ewchkIncluirStock0.Checked = false;
                ewchkIncluirStock0.DataBindings[0].WriteValue();
            }
        }
    }
}
