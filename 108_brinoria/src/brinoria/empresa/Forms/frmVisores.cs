/*
 * Dialog that shows visores in a grid bound to the _Visores list of a Visores object, and runs
 * that object's update from the Descargar button. The first Shown event creates and loads the
 * Visores object, then ConfigurarGrid builds the columns and binds the list. During an update the
 * form disables its two action buttons, blocks closing and feeds a progress panel from the Visores
 * progress event. Afterwards it undoes all of this and reports how many items ended up flagged as
 * updated. Rows whose installed and update versions differ are drawn in red.
 */
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.empresa.Forms
{
    public partial class frmVisores : FormDialog
    {
        Visores _oVisores = null;
        /// <summary>
        /// True only while btDocAceptar1_Click runs the update; FrmVisores_FormClosing reads it to
        /// refuse closing.
        /// </summary>
        bool _Actualizando;
        Visores _Visores
        {
            get
            {
                return this._oVisores;
            }
            set
            {
                this._oVisores = value;
            }
        }

        public frmVisores()
        {
            InitializeComponent();
            this._Pantalla = "VISORES";
        }

        /// <summary>
        /// The flag and handlers are set before the update starts, and the finally block undoes
        /// them even if _ActualizarVisores throws. In that case the buttons come back, the panel
        /// hides and the form can close again, but the exception skips the summary message.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _Actualizando = true;
            SuscribirEventos(true);
            HabilitarBotones(false);
            try
            {
                _Visores._ActualizarVisores("");
                ewVisores.Refresh();
            }
            finally
            {
                HabilitarBotones(true);
                SuscribirEventos(false);
                BarraVisible(false);

                _Actualizando = false;
            }

            // Counts items whose _actualizado flag is set after the run, e.g. three flagged items
            // give "actualizando 3 visores".
            int lnVisoresActua = _Visores._Visores.Where(s => s._actualizado).AsEnumerable().Count();
            _MessageBox("El proceso ha finalizado actualizando " + lnVisoresActua.ToString().Trim() + " visores.", this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Resetting DialogResult to None keeps the modal dialog open after the summary instead
            // of closing it.
            this.DialogResult = DialogResult.None;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void frmVisores_Shown(object sender, EventArgs e)
        {
            if (_Visores == null)
            {
                _Visores = new Visores();
                _Visores._Load();
            }
            ConfigurarGrid();
        }

        /// <summary>
        /// Builds the columns by hand. Their Name values (sel, fecha, version, versionActua) are
        /// the keys other handlers use to reach cells, and each DataPropertyName must match a
        /// property of the items in _Visores._Visores.
        /// </summary>
        private void ConfigurarGrid()
        {
            ewVisores.Columns.Clear();

            DataGridViewTextBoxColumn colid = new DataGridViewTextBoxColumn();
            colid.Name = "id";
            colid.HeaderText = "";
            colid.DataPropertyName = "_Id";
            colid.Visible = false;
            ewVisores.Columns.Add(colid);

            ewDataGridViewCheckBoxColumn colSel = new ewDataGridViewCheckBoxColumn();
            colSel._ColumnHeaderImageAlign = HorizontalAlignment.Center;
            colSel._SelectionColumn = true;
            colSel.Name = "sel";
            colSel.HeaderText = " ";
            colSel.ValueType = typeof(bool);
            colSel.Visible = true;
            colSel.ReadOnly = false;
            colSel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colSel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colSel.SortMode = DataGridViewColumnSortMode.Automatic;
            colSel.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            colSel.DataPropertyName = "_sel";
            colSel.ReadOnly = false;
            ewVisores.Columns.Add(colSel);

            DataGridViewTextBoxColumn colNom = new DataGridViewTextBoxColumn();
            colNom.Name = "nombre";
            colNom.HeaderText = "Nombre";
            colNom.DataPropertyName = "_Nombre";
            colNom.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colNom.ReadOnly = true;
            ewVisores.Columns.Add(colNom);

            DataGridViewTextBoxColumn colFec = new DataGridViewTextBoxColumn();
            colFec.Name = "fecha";
            colFec.HeaderText = "Fecha Ult.";
            colFec.DataPropertyName = "_FechaUlt";
            colFec.ReadOnly = true;
            ewVisores.Columns.Add(colFec);

            DataGridViewTextBoxColumn colVersion = new DataGridViewTextBoxColumn();
            colVersion.Name = "version";
            colVersion.HeaderText = "Versión instalada";
            colVersion.DataPropertyName = "_Version";
            colVersion.ReadOnly = true;
            ewVisores.Columns.Add(colVersion);

            DataGridViewTextBoxColumn colVersionActua = new DataGridViewTextBoxColumn();
            colVersionActua.Name = "versionActua";
            colVersionActua.HeaderText = "Versión actualización";
            colVersionActua.DataPropertyName = "_VersionActua";
            colVersionActua.ReadOnly = true;
            ewVisores.Columns.Add(colVersionActua);


            // With AutoGenerateColumns off before DataSource is set, binding fills only the
            // columns added above and creates none for other item properties.
            ewVisores.AutoGenerateColumns = false;
            ewVisores.AllowUserToAddRows = false;
            ewVisores.AllowUserToDeleteRows = false;
            ewVisores.AllowUserToResizeColumns = false;
            ewVisores.AllowUserToResizeRows = false;
            ewVisores.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ewVisores.Columns["fecha"].Width = 95;
            ewVisores.Columns["version"].Width = 130;
            ewVisores.Columns["versionActua"].Width = 140;

            ewVisores.DataSource = _Visores._Visores;

            this.ewVisores._Event_ToggleSeleccionCheck += new ewgrid._ToggleSeleccionCheck(ewVisores__Event_ToggleSeleccionCheck);

            ewVisores.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(ewVisores_RowPrePaint);

        }

        /// <summary>
        /// Writes tlEstado into the sel cell of every row, so the header check ticks or clears all
        /// rows at once; focus moves to the accept button first.
        /// </summary>
        void ewVisores__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            btDocAceptar1.Focus();

            if (ewVisores.Rows.Count > 0)
                for (int i = 0; i < ewVisores.Rows.Count; i++)
                    ewVisores.Rows[i].Cells["sel"].Value = tlEstado;
        }

        /// <summary>
        /// Compares the two version cells case-insensitively after trimming, and Convert.ToString
        /// turns a null cell into an empty string. Example: "V2.1" against " v2.1 " stays black,
        /// while "2.1" against "2.2" turns red.
        /// </summary>
        void ewVisores_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridViewRow row = ewVisores.Rows[e.RowIndex];
            if (Convert.ToString(row.Cells["version"].Value).ToLower().Trim() != Convert.ToString(row.Cells["versionActua"].Value).ToLower().Trim())
            {
                ewVisores.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }
            else
            {
                ewVisores.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Progress callback, subscribed only during an update. Maximum is set before Value, so the
        /// new value is checked against the new range. Any exception here, such as a Value outside
        /// the bar's range, is dropped, so the progress display cannot interrupt the update.
        /// </summary>
        void _Visores__Mostrar_Progreso_Async(VisorProgres toProgres)
        {
            try
            {
                BarraVisible(toProgres.Visible);
                ewprogressbar.Maximum = toProgres.Maximo;
                ewprogressbar.Value = toProgres.Valor;
                ewlblProgreso.Text = toProgres.Texto;
                this.Refresh();
            }
            catch (Exception)
            {
            }

        }

        private void BarraVisible(bool tlVisible)
        {
            ewpanel1.Visible = tlVisible;
            ewlblProgreso.Visible = tlVisible;
            ewprogressbar.Visible = tlVisible;
        }

        /// <summary>
        /// Pairs each += with a matching -=. Removal works with a new delegate instance because
        /// delegates compare by target and method.
        /// </summary>
        void SuscribirEventos(bool tlSuscribir)
        {
            if (tlSuscribir)
            {
                this._Visores._Mostrar_Progreso_Async += new Visores._Mostrar_Progreso(_Visores__Mostrar_Progreso_Async);
                this.FormClosing += new FormClosingEventHandler(FrmVisores_FormClosing);
            }
            else
            {
                this._Visores._Mostrar_Progreso_Async -= new Visores._Mostrar_Progreso(_Visores__Mostrar_Progreso_Async);
                this.FormClosing -= new FormClosingEventHandler(FrmVisores_FormClosing);
            }
        }

        void HabilitarBotones(bool tlHabilitar)
        {
            btDocAceptar1.Enabled = tlHabilitar;
            btDocCancelar1.Enabled = tlHabilitar;
        }

        /// <summary>
        /// Attached only during an update, so closing is refused only while _Actualizando is true.
        /// </summary>
        void FrmVisores_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_Actualizando)
                e.Cancel = true;
        }

    }

}
