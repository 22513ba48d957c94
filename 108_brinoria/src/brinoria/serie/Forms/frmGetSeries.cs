/*
 * Dialog that takes a series pattern, lists the matching series in a read-only grid and returns
 * the one the user picks. The constructor stores the pattern in _Serie, and OnShown passes it to
 * Serie._GetSeriesSegunPatron to fill the grid. After loading, _Serie is reused to hold the chosen
 * code, which CellEnter updates. The accept button closes with OK only when a code is held, and
 * double-click goes through the same check. An empty pattern or no matches shows an error and
 * closes with Abort.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.serie;

namespace brinoria.serie.Forms
{
    /// <summary>
    /// Clase que hereda propiedades y métodos del formulario.
    /// </summary>
    public class frmGetSeries : brinoria.formul.Forms.FormDialog
    {
        #region Constructor y Atributos

        private System.ComponentModel.IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewgrid _GridSeries;
        /// <summary>
        /// Holds the incoming pattern until the grid loads, then the selected series code that the
        /// caller reads after OK.
        /// </summary>
        public string _Serie = "";

        /// <summary>
        /// Constructor de la clase que inicializa los componentes del formulario.
        /// </summary>
        public frmGetSeries()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor de la clase que inicializa los componentes del formulario.
        /// </summary>
        /// <param name="tcSerie"></param>
        public frmGetSeries(string tcSerie = "") 
        {
            InitializeComponent();
            this._Serie = tcSerie;
        }

        #endregion

        #region Eventos sobre el Form
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // An empty or whitespace pattern leaves nothing to search for, so the dialog reports
            // it and returns Abort to the caller.
            if (string.IsNullOrWhiteSpace(_Serie))
            {
                _MessageBox("El formulario no se puede mostrar, no se ha recibido ningún código de serie que comprobar.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }
            else
            {
                Serie _cSerie = new Serie();

                DataTable dtDatos = new DataTable();
                if (_cSerie._GetSeriesSegunPatron(_Serie, ref dtDatos))
                {
                    _GridSeries.DataSource = dtDatos;

                    _GridSeries.Columns["SERIE"].HeaderText = "Serie";
                    _GridSeries.Columns["ARTICULO"].HeaderText = "Artículo";

                    _GridSeries.Columns["NOMBRE"].AutoSizeMode =
                        DataGridViewAutoSizeColumnMode.Fill;

                    _GridSeries.Columns["NOMBRE"].HeaderText = "Nombre";

                    // Cleared so the pattern is not mistaken for a selection, which would let OK
                    // pass without a row being chosen.
                    _Serie = "";

                    _GridSeries.__ReadOnly();
                    // Attached only after binding and clearing, so only cells entered from here on
                    // set the selection.
                    _GridSeries.CellEnter += _GridSeries_CellEnter;
                }
                else
                {
                    _MessageBox("No hemos encontrado ninguna serie que cumpla con el patrón \""+ _Serie +"%\".", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    DialogResult = DialogResult.Abort;
                    Close();
                }
            }
        }

        private void _GridSeries_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, and blank codes are ignored, so the previous
            // selection stays.
            if (e.RowIndex >= 0 && !string.IsNullOrWhiteSpace(_GridSeries.Rows[e.RowIndex].Cells["SERIE"].Value.ToString()))
            {
                _Serie = _GridSeries.Rows[e.RowIndex].Cells["SERIE"].Value.ToString().Trim();
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Serie))
            {
                // Setting DialogResult to OK closes a dialog shown with ShowDialog.
                DialogResult = DialogResult.OK;
            }
            else
            {
                this._MessageBox("Debe seleccionar una de las series para poder continuar.", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error, 
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                // None keeps the dialog open so the user can still choose a row.
                DialogResult = DialogResult.None;
            }
        }

        private void _GridSeries_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reuses the accept check, so a double-click with nothing selected shows the same
            // error instead of closing.
            this.btDocAceptar1.PerformClick();
        }

        #endregion

        #region Diseño

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons come from FormDialog and are only repositioned here. The 65-pixel second row
        /// keeps the grid clear of the buttons' band.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloCeldas = new DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this._GridSeries = new ewgrid();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            ((ISupportInitialize)(this._GridSeries)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(655, 248);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new Point(182, 220);
            this.btSalir1.Size = new Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(529, 248);
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this._GridSeries, 0, 0);
            this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 65F));
            this.ewtablelayoutpanel1.Size = new Size(784, 301);
            this.ewtablelayoutpanel1.TabIndex = 2;
            // 
            // _GridSeries
            // 
            this._GridSeries._BackgroundColor = SystemColors.Window;
            this._GridSeries.BackgroundColor = SystemColors.Window;
            this._GridSeries.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloCeldas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCeldas.BackColor = SystemColors.Window;
            estiloCeldas.Font = new Font("Arial", 8.25F);
            estiloCeldas.ForeColor = SystemColors.WindowText;
            estiloCeldas.SelectionBackColor = SystemColors.Highlight;
            estiloCeldas.SelectionForeColor = SystemColors.HighlightText;
            estiloCeldas.WrapMode = DataGridViewTriState.False;
            this._GridSeries.DefaultCellStyle = estiloCeldas;
            this._GridSeries.Dock = DockStyle.Fill;
            this._GridSeries.EnableHeadersVisualStyles = false;
            this._GridSeries.Font = new Font("Arial", 9.5F);
            this._GridSeries.Location = new Point(3, 3);
            this._GridSeries.Name = "_GridSeries";
            this._GridSeries.RowHeadersVisible = false;
            this._GridSeries.Size = new Size(778, 230);
            this._GridSeries.TabIndex = 0;
            this._GridSeries.CellDoubleClick += new DataGridViewCellEventHandler(this._GridSeries_CellDoubleClick);
            // 
            // frmGetSeries
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(784, 301);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MaximizeBox = true;
            this.MinimumSize = new Size(790, 330);
            this.Name = "frmGetSeries";
            this.Text = "Selección de serie según patrón";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            ((ISupportInitialize)(this._GridSeries)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
