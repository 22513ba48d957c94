/*
 * Shows the wizard step where the user picks which data kinds move to the new ejercicio, in a
 * ManteGridTraspasarDatos grid bound to Config._GrupoEmpConfig._TraspasoDatos. Load hides rows
 * with nothing to show, and each Enter rewrites the heading. The caller uses _Refrescar to rerun
 * the filter, _SituarFoco to focus the first visible row and _ExistenDatos to test whether any
 * checked row has documents.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class AsistenteDatosTipo: UserControl
    {
        public AsistenteDatosTipo()
        {
            InitializeComponent();
            ConstructorPrivado();
            manteGridTraspasarDatos1._Grid.CellValueChanged += _Grid_CellValueChanged;
            // CargarDatos runs on every Enter, not only once, so the heading follows Config._Tipo
            // and the ejercicios each time the step is shown.
            this.Enter += AsistenteDatosTipo_Enter;
        }

        private void AsistenteDatosTipo_Enter(object sender, EventArgs e)
        {
            CargarDatos();  
        }

        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void ConstructorPrivado()
        {
            manteGridTraspasarDatos1._TraspasoDatos = CallaBex.S50.NuevoEjercicio.Config._GrupoEmpConfig._TraspasoDatos;
            // In Asistente view only, the description column fills the spare width and every
            // column except _Traspasar becomes read-only, so the user can change just the transfer
            // flag.
            if (Config._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente)
            {
                foreach (DataGridViewColumn oColumn in manteGridTraspasarDatos1._Grid.Columns)
                {
                    if (oColumn.DataPropertyName == "_Descripcion")
                        oColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                    if (oColumn.DataPropertyName != "_Traspasar")
                        oColumn.ReadOnly = true;
                }
            }
        }

        private void AsistenteDatosTipo_Load(object sender, EventArgs e)
        {
            FiltrarGrid();
        }

        private void FiltrarGrid() {
            // Cleared first because a DataGridView will not hide the row that holds the current
            // cell.
            manteGridTraspasarDatos1._Grid.CurrentCell = null;
            // Rows are only hidden here, never made visible again; a row stays when
            // _PresentarDetalle is non-zero and its key has at least one document, so
            // _PresentarDetalle 1 with a count of 0 is hidden.
            foreach (DataGridViewRow oRow in manteGridTraspasarDatos1._Grid.Rows)
            {
                string oClave = ((CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.TraspasoDatos.Dato)oRow.DataBoundItem)._Clave;
                if (((CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.TraspasoDatos.Dato)oRow.DataBoundItem)._PresentarDetalle == 0)
                {
                    oRow.Visible = false;
                    continue;
                }
                if (Config._ObtenerNumeroDocumentosDetalle(oClave) == 0)
                {
                    oRow.Visible = false;
                    continue;
                }
            }
        }

        private void CargarDatos(){
            ewlabel1.AutoSize = false;
            ewlabel1.Size = new Size(750, 70);
            ewlabel1.BringToFront();
            // The label is resized to 750x70 for both modes; Nuevo gets the short prompt at y 71,
            // any other mode a longer text naming source and destination ejercicio from
            // Config._oDatos, placed 10 pixels higher.
            if (CallaBex.S50.NuevoEjercicio.Config._Tipo == CallaBex.S50.NuevoEjercicio.Config.eModo.Nuevo)
            {
                ewlabel1.Text = "Selecciona los datos que desea traspasar al nuevo ejercicio.";
                ewlabel1.Location = new Point(17, 71);
            }
            else
            {
                ewlabel1.Location = new Point(17, 61);
                ewlabel1.Text = "Al realizar el traspaso de datos se traspasarán clientes, proveedores, artículos, clientes potenciales y cuentas contables del ejercicio " + CallaBex.S50.NuevoEjercicio.Config._oDatos._EjerOrigen + " que no existan en el ejercicio " + CallaBex.S50.NuevoEjercicio.Config._oDatos._EjerDestino + "." + Environment.NewLine +
                    "A continuación, selecciona los datos que desea traspasar al nuevo ejercicio.";
            }
        }

        public void _Refrescar() {
            FiltrarGrid();
        }

        public void _SituarFoco() {
            manteGridTraspasarDatos1._Grid.Focus();
            // Sets a current cell only when none is set; Cells[0].Visible is false for hidden
            // rows, so the first row FiltrarGrid left gets it, and with every row hidden it stays
            // null.
            if (manteGridTraspasarDatos1._Grid.CurrentCell == null && manteGridTraspasarDatos1._Grid.Rows.Count > 0)
            {
                foreach (DataGridViewRow oRow in manteGridTraspasarDatos1._Grid.Rows)
                {
                    if (oRow.Cells[0].Visible == true)
                    {
                        manteGridTraspasarDatos1._Grid.CurrentCell = oRow.Cells[0];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True when at least one row has _PresentarDetalle, _Traspasar and _PresentarDetalleDoc
        /// all equal to 1 and a document count above zero; row visibility is not checked.
        /// </summary>
        public bool _ExistenDatos(){
            bool oExisten = false;
            foreach (DataGridViewRow oRow in manteGridTraspasarDatos1._Grid.Rows)
            {
                string oClave = ((CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.TraspasoDatos.Dato)oRow.DataBoundItem)._Clave;
                if (((CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.TraspasoDatos.Dato)oRow.DataBoundItem)._PresentarDetalle == 1 && ((CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.TraspasoDatos.Dato)oRow.DataBoundItem)._Traspasar == 1 && ((CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.TraspasoDatos.Dato)oRow.DataBoundItem)._PresentarDetalleDoc==1 &&
                    CallaBex.S50.NuevoEjercicio.Config._ObtenerNumeroDocumentosDetalle(oClave) > 0)
                    oExisten = true;
            }
            return oExisten;
        }
    }
}
