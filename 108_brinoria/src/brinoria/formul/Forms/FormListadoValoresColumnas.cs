/*
 * Dialog that lists the entries of a DefinicionValores in a three-column grid: key description,
 * value text and color. The caller sets _ColumnName and _DefinicionValores before showing it,
 * because the Load handler reads both to build the title and the grid. Clicking a color cell opens
 * a shared ColorDialog, and the chosen color is written straight into the bound DefinicionValor.
 * Cell formatting then paints that color as the value's text color and as the color cell's
 * background. Accept and Cancel only set DialogResult. Edits go directly to the bound objects, and
 * the dialog keeps no copy.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.formul.Forms
{
    public partial class FormListadoValoresColumnas : FormDialog
    {
        private string _cColumnName;
        private DefinicionValores _oDefinicionValores;

        /// <summary>
        /// BajaSuscripcion is turned into Completo, so this dialog stays fully usable in that
        /// state. Every other level is passed through unchanged.
        /// </summary>
        public override _TiposAccesosPantalla _NivelAcceso 
        {
            get
            {
                if (base._NivelAcceso != _TiposAccesosPantalla.BajaSuscripcion)
                    return base._NivelAcceso;

                return _TiposAccesosPantalla.Completo;
            }
            set
            {
                base._NivelAcceso = value;
            }
        }

        public string _ColumnName 
        {
            get
            {
                return _cColumnName;
            }
            set
            {
                _cColumnName = value;
            }
        }

        public DefinicionValores _DefinicionValores 
        {
            set
            {
                _oDefinicionValores = value;
            }
            get
            {
                return _oDefinicionValores;
            }
        }

        /// <summary>
        /// One dialog instance is reused for every color click, so it opens on the last color
        /// chosen before being reset to the row's color.
        /// </summary>
        private ColorDialog _oColorDialog = new ColorDialog();

        public FormListadoValoresColumnas()
        {
            InitializeComponent();

            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarDuplicarListado = false;
        }

        private void FormListadoValoresColumnas_Load(object sender, EventArgs e)
        {
            // With a null _DefinicionValores the grid gets no columns or data, and only the title
            // and button positions are set.
            this.Text = string.Format("Valores para la columna \"{0}\" ", _ColumnName);

            if (_DefinicionValores != null)
            {
                {
                    var column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                    column.Name = "_Key";
                    column.HeaderText = "Valor";
                    column.DataPropertyName = "_KeyDescription";
                    column.ValueType = typeof(string);
                    column.ReadOnly = true;
                    column.Width = 100;

                    ewGridValores.Columns.Add(column);
                }

                {
                    var column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                    column.Name = "_Value";
                    column.HeaderText = "Descripción";
                    column.DataPropertyName = "_Value";
                    column.ValueType = typeof(string);
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // Only a BooleanDefinition lets the user edit the description text. For every
                    // other definition all three columns are read-only.
                    column.ReadOnly = _DefinicionValores is BooleanDefinition ? false : true;

                    ewGridValores.Columns.Add(column);
                }

                {
                    // This column has no DataPropertyName, so its cells hold no bound value. What
                    // they show comes entirely from the BackColor set in CellFormatting.
                    var column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                    column.Name = "_Color";
                    column.HeaderText = "Color";                                        
                    column.ValueType = typeof(Color);
                    column.ReadOnly = true;
                    column.Width = 100;

                    ewGridValores.Columns.Add(column);
                }

                // Turning off auto-generation before binding keeps the grid to the three columns
                // above instead of adding one per public property of the items.
                ewGridValores.AutoGenerateColumns = false;
                ewGridValores.SelectionMode = DataGridViewSelectionMode.CellSelect;
                ewGridValores.CellClick += EwGridValores_CellClick;
                ewGridValores.CellFormatting += EwGridValores_CellFormatting;
                ewGridValores.DataSource = _DefinicionValores._Values;
            }
            // Right-aligns Cancel with the grid's right edge and puts Accept 5 px to its left. For
            // example, a grid at X 10 that is 496 wide ends at 506, so a 140-wide Cancel goes to X
            // 366 and Accept to 366 - 5 - 140 = 221.
            btDocCancelar1.Location = new Point(ewGridValores.Width + ewGridValores.Location.X - btDocCancelar1.Width, btDocCancelar1.Location.Y);
            btDocAceptar1.Location = new Point(btDocCancelar1.Location.X - 5 - btDocAceptar1.Width, btDocCancelar1.Location.Y);
        }

        private void EwGridValores_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which has no bound item. The cast below assumes every
            // data row holds a DefinicionValor.
            if (e.RowIndex >= 0 && e.ColumnIndex == ewGridValores.Columns["_Color"].Index)
            {
                DefinicionValores.DefinicionValor objDefVal = (DefinicionValores.DefinicionValor)ewGridValores.Rows[e.RowIndex].DataBoundItem;
                _oColorDialog.Color = objDefVal._Color;
                if (_oColorDialog.ShowDialog() == DialogResult.OK)
                {
                    objDefVal._Color = _oColorDialog.Color;
                    // Clearing the selection stops the selection highlight from covering the
                    // clicked cell, so its new background color shows.
                    ewGridValores.ClearSelection();
                }
            }
        }

        private void EwGridValores_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs for every painted cell. The type check skips rows whose bound item is not a
            // DefinicionValor, such as a new-row placeholder.
            if (e.RowIndex >= 0 && ewGridValores.Rows[e.RowIndex].DataBoundItem is DefinicionValores.DefinicionValor)
            {
                DefinicionValores.DefinicionValor objDefVal = (DefinicionValores.DefinicionValor)ewGridValores.Rows[e.RowIndex].DataBoundItem;
                if (e.ColumnIndex == ewGridValores.Columns["_Value"].Index)
                {
                    e.CellStyle.ForeColor = objDefVal._Color;
                }
                else if (e.ColumnIndex == ewGridValores.Columns["_Color"].Index)
                {
                    e.CellStyle.BackColor = objDefVal._Color;
                }
            }            
        }

        private void EwGridValores_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Repaints the whole grid so CellFormatting runs again for the edited row.
            ewGridValores.Invalidate();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // On a modally shown form, setting DialogResult closes the dialog with that result.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
