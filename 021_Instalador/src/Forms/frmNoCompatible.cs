/*
 * Shows the computers that can't run the update in a grid bound to the passed object's
 * `_dtTerminales` table. The user must tick Confirmar on every row and accept two warnings before
 * `_Actualizar` is set to true. Any close that doesn't come from one of the two buttons goes
 * through the same checks in FormClosing, controlled by `_Validar`. Exporting writes the visible
 * columns of that table as CSV, either to the server log folder on demand or, on acceptance,
 * through a temp file into the program log.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Instalador.Forms {
    public partial class frmNoCompatible : FormDialog {
        /// <summary>
        /// Shared state: both the grid and the export read `_dtTerminales`, and `_Actualizar` on
        /// this object carries the user's decision back to the caller.
        /// </summary>
        NoCompatible _oNoCompatible;
        /// <summary>
        /// While true, FormClosing runs Validar and can cancel the close. The two buttons clear it
        /// first, so their own Close call isn't checked a second time.
        /// </summary>
        bool _Validar = true;
        public frmNoCompatible(NoCompatible toNoCompatible) {
            InitializeComponent();

            _oNoCompatible = toNoCompatible;

            // Grid setup is skipped in the designer.
            if(!this.DesignMode) {
                ewgridValidaciones.DataSource = null;

                ConfigurarGrid();
            }
        }

        private void ConfigurarGrid() {
            // With auto-generation off, only the columns defined below appear, each bound through
            // its DataPropertyName (for example "Terminal" or "Modified"). The export takes its
            // column list from this set.
            ewgridValidaciones.AutoGenerateColumns = false;
            ewgridValidaciones.AllowUserToResizeColumns = false;
            ewgridValidaciones.AllowUserToResizeRows = false;
            ewgridValidaciones.AllowUserToAddRows = false;
            ewgridValidaciones.Columns.Clear();

            //Añadimos el check
            ewgridValidaciones._NewDataGridBoolColumn("_Confirmar", "Confirmar", "Confirmar", 70, true, false);
            ewgridValidaciones._NewDateTimeColumn("_UltFecha", "Fecha", "Modified", 90, true, true);
            ewgridValidaciones._NewTextBoxColumn("_Terminal", "Ordenador", "Terminal", 95, false, true, true, "");
            ewgridValidaciones._NewTextBoxColumn("_UltUsuario", "Últ. acceso usuario", "UltUsuario", 150, false, true, true, "");
            ewgridValidaciones._NewTextBoxColumn("_UltGrupo", "Grupo", "UltGrupo", 90, false, true, true, "");
            ewgridValidaciones._NewTextBoxColumn("_EstadoFw", "Estado de Framework 4.8", "EstFramework48", 190, false, true, true, "");
            ewgridValidaciones._NewTextBoxColumn("_VersionSo", "Versión Windows", "VerWindows", 140, false, true, true, "");

            //Acciones
            Dictionary<string, Image> oImageListAction = new Dictionary<string, Image>();
            oImageListAction.Add(Functions._GetEnumDescription(NoCompatible.Action.UnInstalled), Properties.Resources.icon_error);
            oImageListAction.Add(Functions._GetEnumDescription(NoCompatible.Action.PendingRestart), Properties.Resources.icon_error);
            oImageListAction.Add(Functions._GetEnumDescription(NoCompatible.Action.Installed), Properties.Resources.icon_error);
            oImageListAction.Add(Functions._GetEnumDescription(NoCompatible.Action.NoAdministrador), Properties.Resources.icon_error);
            oImageListAction.Add(Functions._GetEnumDescription(NoCompatible.Action.Error), Properties.Resources.icon_error);
            oImageListAction.Add(Functions._GetEnumDescription(NoCompatible.Action.NewPendingRestart), Properties.Resources.icon_error);
            oImageListAction.Add(Functions._GetEnumDescription(NoCompatible.Action.VersionSONoCompatible), Properties.Resources.icon_error);

            ewgridValidaciones._NewTextAndImageColumn("EstadoAccion", "Estado/Acción a realizar", "EstadoAccion", 100, oImageListAction, false, true, true);

            // Binding last means the grid gets its data after the columns it is matched against
            // already exist.
            ewgridValidaciones.DataSource = _oNoCompatible._dtTerminales;
        }

        private void button1_Click(object sender, EventArgs e) {
            if(Validar()) {
                // Cleared before Close so FormClosing doesn't ask the two questions again.
                _Validar = false;
                ExportarLog();
                this.Close();
            }
        }

        private bool Validar() {
            // Reset first, so every exit path other than two Yes answers leaves the update
            // refused.
            _oNoCompatible._Actualizar = false;

            string titulo = "Ordenadores no compatibles";

            // True only when no row has an unticked confirmar. With three rows and one unticked,
            // the count is 1 and the dialog stays open.
            bool lbResult = _oNoCompatible._dtTerminales.AsEnumerable().Where(x => !x.Field<bool>("confirmar")).ToList().Count == 0;
            if(!lbResult) {
                Functions._MessageBox("Si quiere continuar con la actualización debe marcar el check Confirmar de todos los ordenadores no compatibles.", titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Button2 makes No the default, so pressing Enter refuses. A second Yes is needed
            // before `_Actualizar` becomes true.
            lbResult = Functions._MessageBox("Al continuar con la actualización, está indicando que los ordenadores mostrados en la lista ya no necesitan acceder a " + Params._NombreProducto + "." + Environment.NewLine + Environment.NewLine + "¿Está seguro que quiere continuar?", titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            if(lbResult) {
                lbResult = Functions._MessageBox("Antes de continuar, recuerde que una vez realizada la actualización, no será posible acceder a " + Params._NombreProducto + " desde los ordenadores mostrados en la lista anterior hasta que solucione las incompatibilidades indicadas." + Environment.NewLine + Environment.NewLine + "¿Desea continuar de todas formas?", titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                if (lbResult)
                    _oNoCompatible._Actualizar = true;
            }
            return lbResult;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e) {
            // Leaves without asking and marks the update as not to be done.
            _oNoCompatible._Actualizar = false;
            _Validar = false;
            this.Close();
        }

        private void btExportar_Click(object sender, EventArgs e) {

            // The file goes under a LOGS folder inside the log folder derived from the server
            // path, and each export overwrites the same file name.
            string tcFileAzure = Path.Combine(Params._GetAzureFolderLOG(Params._Rutaservidor), "LOGS", "terminalesnocompatibles.txt");
            if (Exportar(tcFileAzure)) {

                if (Functions._MessageBox("Se ha exportado la información correctamente al fichero: " + tcFileAzure + Environment.NewLine + Environment.NewLine + "¿Desea abrir el fichero?", "Ordenadores no compatibles", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    Functions._OpenExplorerFile(tcFileAzure);

            } else
                Functions._MessageBox("No se ha podido exportar la información.", "Ordenadores no compatibles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        //Generamos log con los ordenadores marcados en la lista
        private void ExportarLog() {
            // Uses a temp file only to get the CSV text. The file is read back and deleted, so the
            // text ends up only in the saved log message.
            string tcFile = Path.Combine(Path.GetTempPath(), "terminalesnocompatibles.txt");
            Exportar(tcFile);
            string tcResult = Functions._ReadFile(tcFile, null);
            Functions._EliminarFichero(tcFile);
            // The export result isn't checked, so a log entry is written only when the read text
            // isn't blank.
            if (!string.IsNullOrWhiteSpace(tcResult))
                Params._GuardarMensajeLog("terminalesnocompatibles", "Ordenadores no compatibles" + Environment.NewLine + tcResult + Environment.NewLine + "El usuario ha aceptado continuar con la actualización");
        }

        private bool Exportar(string tcFile) {
            List<DefinicionCampoExportable> lstDefinicionCampos = CrearDefinicionesExportacion();
            ExportadorCSV exportador = new ExportadorCSV(_oNoCompatible._dtTerminales, lstDefinicionCampos, tcFile);
            bool lbExportadoCorrectamente = exportador.Exportar();
            return lbExportadoCorrectamente;
        }

        private List<DefinicionCampoExportable> CrearDefinicionesExportacion() {
            List<DefinicionCampoExportable> listaDefinicionesCampos = new List<DefinicionCampoExportable>();

            // One definition per grid column, in the grid's column order, so the export has the
            // same fields and headers as the screen.
            foreach (DataGridViewColumn loColumn in ewgridValidaciones.Columns) {
                //Campo
                string lcCampo = loColumn.DataPropertyName;

                //Cabecera
                string lcEtiqueta = loColumn.HeaderText;

                //Formatear la columna/campo
                string lcTipoCampo = loColumn.ValueType.ToString();
                CustomCSVFormatter lfFormateador = null;

                // The formatter is chosen from the column's ValueType name in upper case. For
                // example, System.Double gives CustomDecimalCSV(12, 2, ","). The integer types
                // fall through to the default text formatter together with every type not listed.
                switch (lcTipoCampo.ToString().ToUpper()) {
                    case "SYSTEM.DATETIME":
                        lfFormateador = new CustomDateCSV("dd-mm-yyyy", "/");
                        break;
                    case "SYSTEM.SINGLE":
                    case "SYSTEM.DOUBLE":
                    case "SYSTEM.DECIMAL":
                        //Controlar los decimales
                        lfFormateador = new CustomDecimalCSV(12, 2, ",");
                        break;
                    case "SYSTEM.BOOLEAN":
                        lfFormateador = new CustomBooleanCSV();
                        break;
                    case "SYSTEM.INT16":
                    case "SYSTEM.INT32":
                    case "SYSTEM.INT64":
                    default:
                        //El resto lo exportamos como Texto
                        lfFormateador = new CustomTextCSV(0);
                        break;
                };

                listaDefinicionesCampos.Add(new DefinicionCampoExportable(lcCampo, lcEtiqueta, lfFormateador));
            }
            return listaDefinicionesCampos;
        }

        private void frmNoCompatible_FormClosing(object sender, FormClosingEventArgs e) {
            // Runs only for closes not started by the two buttons. If Validar fails, the close is
            // cancelled and the form stays open.
            if (_Validar) {
                bool lbResult = Validar();
                if (!lbResult)
                    e.Cancel = true;
                else
                    _Validar = true;
            }
        }
    }
}
