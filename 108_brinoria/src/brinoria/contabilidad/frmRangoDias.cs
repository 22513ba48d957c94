/*
 * A dialog for editing two lists of day ranges, one for overdue and one for not-yet-due items,
 * both held by a RangoDias object that the caller assigns to _RangoDias before showing the form.
 * On Load the object's _Load fills its data, and _Configurar_Grid binds each grid to its list
 * through two columns, Definicion and Dias. Once the form is shown, each grid gets handlers that
 * reject incomplete new rows and suggest the next day value for a new row. Other handlers save a
 * row's values when an edit starts and restore them if the edit creates a duplicate. The accept
 * button writes both lists back through _RangoDias._Save.
 */
using System;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad
{
    public partial class frmRangoDias : FormDialog
    {
        /// <summary>
        /// Must be set before the form loads: frmRangoDias_Load calls _Load on it at once, so a
        /// null value raises a NullReferenceException there. The same instance then supplies both
        /// grid data sources and is saved on accept.
        /// </summary>
        public RangoDias _RangoDias;

        public frmRangoDias()
        {
            InitializeComponent();
            _Pantalla = "AGING";
        }

        /// <summary>
        /// The handlers are attached here rather than in the constructor, so they take effect only
        /// once the dialog is visible, after Load has built and bound the grid columns. The two
        /// grids get the same four handlers, each working only on its own grid.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.ewGridVencidos._Row_Ok += new Mantegrid._Row_Ok_Handler(this.ewGridVencidos__Row_Ok);
            this.ewGridVencidos._Row_New_After += new Mantegrid._Row_New_After_Handler(this.ewGridVencidos__Row_New_After);
            this.ewGridVencidos._Grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(ewGridVencidos_Grid_CellBeginEdit);
            this.ewGridVencidos._Grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(ewGridVencidos_Grid_CellEndEdit);

            this.ewGridNoVencidos._Row_Ok += new Mantegrid._Row_Ok_Handler(this.ewGridNoVencidos__Row_Ok);
            this.ewGridNoVencidos._Row_New_After += new Mantegrid._Row_New_After_Handler(this.ewGridNoVencidos__Row_New_After);
            this.ewGridNoVencidos._Grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(ewGridNoVencidos_Grid_CellBeginEdit);
            this.ewGridNoVencidos._Grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(ewGridNoVencidos_Grid_CellEndEdit);
        }

        #region Grid Vencidos
        
        /// <summary>
        /// Al aceptar un nuevo registro comprobamos que se haya introducido algún día y definición.
        /// </summary>
        /// <param name="tdgvRowLastInsert">última fila añadida al grid</param>
        /// <param name="tlOk">para saber si se puede insertar deberá ser true</param>
        private void ewGridVencidos__Row_Ok(System.Windows.Forms.DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            // The handler can only veto the row by setting tlOk to false and never sets it back to
            // true. Because Convert.ToInt32 returns 0 for a null value, an empty Dias cell is
            // rejected the same way as an explicit 0.
            if (this.ewGridVencidos._Grid.RowCount > 0)
            {
                if (string.IsNullOrWhiteSpace(tdgvRowLastInsert.Cells["Definicion"].Value.ToString()))
                {
                    tlOk = false;
                }

                if (Convert.ToInt32(tdgvRowLastInsert.Cells["Dias"].Value) == 0)
                {
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Al añadir un registro propone para el nuevo registro los días siguientes al mayor existente.
        /// </summary>
        /// <param name="tdgvRowLastInsert">última fila añadida al grid</param>
        /// <param name="tlInsert">atributo ignorado.</param>        
        private void ewGridVencidos__Row_New_After(System.Windows.Forms.DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            // Row_New_After suggests the value one above the current maximum. For example, with
            // existing Dias values 30, 60 and 90, the new row gets ">=91 días" and 91. If no other
            // rows exist, the loop does not run and the row gets ">=1 días" and 1.
            int dias = 0;

            
            // The upper bound Count - 1 leaves the last grid row out of the maximum.
            for (int i = 0; i < this.ewGridVencidos._Grid.Rows.Count - 1; i++)
            {
                dias = Math.Max(dias,Convert.ToInt32(this.ewGridVencidos._Grid.Rows[i].Cells["dias"].Value));                
            }

            tdgvRowLastInsert.Cells["definicion"].Value = ">=" +  Convert.ToString(dias+1) + " días";
            tdgvRowLastInsert.Cells["dias"].Value = dias + 1;
        }

        /// <summary>
        /// Guardamos los valores: definición y días
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewGridVencidos_Grid_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            // Both cells are stored in Tag, whichever one is being edited, because CellEndEdit
            // restores the definition and the days together when it rejects a change.
            this.ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Tag = this.ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Value;
            this.ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Tag = this.ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Value;
        }

        /// <summary>
        /// Cuando se modifica días o definición se comprueba que no estén repetidos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewGridVencidos_Grid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The loop walks from the last row to the first and compares every other row with the
            // edited one. The days check comes before the definition check, so a row that repeats
            // both shows only the days message. It stops at the first clash. Null values compare
            // as 0 for days and as an empty string for definitions, so two rows with empty cells
            // also count as duplicates.
            for (int i = this.ewGridVencidos._Grid.Rows.Count - 1; i >= 0; i--)

            {
                if (i != e.RowIndex)
                {
                    if (Convert.ToInt32(ewGridVencidos._Grid.Rows[i].Cells["Dias"].Value) == Convert.ToInt32(ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Value))
                    {
                        _MessageBox("Se ha indicado un periodo con los mismos días.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        // CancelEdit drops any value still in the editor. The next two lines then
                        // copy back the values that were saved in Tag when the edit began. For
                        // example, if a row holding 60 is edited to 30 while another row already
                        // has 30, the row returns to 60 and its old definition.
                        this.ewGridVencidos._Grid.CancelEdit();
                        ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Value = ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Tag;
                        ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Value = ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Tag;

                        break;
                    }

                    if (Convert.ToString(ewGridVencidos._Grid.Rows[i].Cells["Definicion"].Value) == Convert.ToString(ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Value))
                    {
                        _MessageBox("Se ha indicado un periodo con la misma definición.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        this.ewGridVencidos._Grid.CancelEdit();
                        ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Value = ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Tag;
                        ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Value = ewGridVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Tag;
                        break;
                    }
                }
            }

        }

        #endregion

        #region Grid No Vencidos

        /// <summary>
        /// Al aceptar un nuevo registro comprobamos que se haya introducido algún día y definición.
        /// </summary>
        /// <param name="tdgvRowLastInsert">última fila añadida al grid</param>
        /// <param name="tlOk">para saber si se puede insertar deberá ser true</param>
        private void ewGridNoVencidos__Row_Ok(System.Windows.Forms.DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            // The same veto rules apply as for the overdue grid: a blank definition or zero days
            // blocks the new row, but only while the grid reports at least one row.
            if (this.ewGridNoVencidos._Grid.RowCount > 0)
            {
                if (string.IsNullOrWhiteSpace(tdgvRowLastInsert.Cells["Definicion"].Value.ToString()))
                {
                    tlOk = false;
                }

                if (Convert.ToInt32(tdgvRowLastInsert.Cells["Dias"].Value) == 0)
                {
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Al añadir un registro propone para el nuevo registro los días siguientes al mayor existente.
        /// </summary>
        /// <param name="tdgvRowLastInsert">última fila añadida al grid</param>
        /// <param name="tlInsert">atributo ignorado.</param>        
        private void ewGridNoVencidos__Row_New_After(System.Windows.Forms.DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            // The suggestion is built the same way as for the overdue grid. With existing values
            // 15 and 45, the new row receives ">=46 días" and 46. The maximum is taken only over
            // this grid, so the two lists number their ranges independently.
            int dias = 0;


            for (int i = 0; i < this.ewGridNoVencidos._Grid.Rows.Count - 1; i++)
            {
                dias = Math.Max(dias,Convert.ToInt32(this.ewGridNoVencidos._Grid.Rows[i].Cells["dias"].Value));
            }

            tdgvRowLastInsert.Cells["definicion"].Value = ">=" + Convert.ToString(dias + 1) + " días";
            tdgvRowLastInsert.Cells["dias"].Value = dias + 1;
        }

        /// <summary>
        /// Guardamos los valores: definición y días
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewGridNoVencidos_Grid_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            // These saved values are what ewGridNoVencidos_Grid_CellEndEdit restores when it
            // rejects an edit, so this handler must have run for the same row first.
            this.ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Tag = this.ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Value;
            this.ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Tag = this.ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Value;
        }

        /// <summary>
        /// Cuando se modifica días o definición se comprueba que no estén repetidos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewGridNoVencidos_Grid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Duplicates are checked only inside this grid. The same days or definition may appear
            // in both the overdue and the not-yet-due lists without a warning.
            for (int i = this.ewGridNoVencidos._Grid.Rows.Count - 1; i >= 0; i--)

            {
                if (i != e.RowIndex)
                {
                    if (Convert.ToInt32(ewGridNoVencidos._Grid.Rows[i].Cells["Dias"].Value) == Convert.ToInt32(ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Value))
                    {
                        _MessageBox("Se ha indicado un periodo con los mismos días.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        this.ewGridNoVencidos._Grid.CancelEdit();
                        ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Value = ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Tag;
                        ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Value = ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Tag;

                        break;
                    }

                    if (Convert.ToString(ewGridNoVencidos._Grid.Rows[i].Cells["Definicion"].Value) == Convert.ToString(ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Value))
                    {
                        _MessageBox("Se ha indicado un periodo con la misma definición.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        this.ewGridNoVencidos._Grid.CancelEdit();
                        ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Value = ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Definicion"].Tag;
                        ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Value = ewGridNoVencidos._Grid.Rows[e.RowIndex].Cells["Dias"].Tag;
                        break;
                    }
                }
            }

        }
        #endregion


        /// <summary>
        /// The data is loaded before the columns are configured because _Configurar_Grid reads
        /// _DiasVencidos and _DiasNoVencidos as the data sources.
        /// </summary>
        private void frmRangoDias_Load(object sender, EventArgs e)
        {
            _RangoDias._Load();
            _Configurar_Grid();
        }

        private void _Configurar_Grid()
        {
            // Each grid gets its own column instances, because a DataGridViewColumn can belong to
            // only one DataGridView. Adding the same column object to the second grid would throw.
            Mantegrid.ewDataGridViewTextBoxColumn textVencidos = new Mantegrid.ewDataGridViewTextBoxColumn();
            textVencidos.Name = "Definicion";
            textVencidos.HeaderText = "Definición";
            textVencidos.Width = 200;
            textVencidos.Visible = true;
            textVencidos._NoParar = false;
            textVencidos.ValueType = typeof(string);
            textVencidos.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            textVencidos.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;

            Mantegrid.DataGridViewNumericUpDownColumn numVencidos = new Mantegrid.DataGridViewNumericUpDownColumn();
            numVencidos.Name = "Dias";
            numVencidos.HeaderText = "Días";
            numVencidos.Width = 100;
            numVencidos.Visible = true;
            numVencidos._NoParar = false;
            numVencidos.ValueType = typeof(int);
            numVencidos.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            numVencidos.Increment = 1;
            numVencidos.ThousandsSeparator = false;
            // The editor limits days to the range 0 to 1000 in steps of 1. Zero can still be typed
            // into an existing row, because the Row_Ok handlers check for 0 only when a row is
            // accepted.
            numVencidos.Minimum = 0;
            numVencidos.Maximum = 1000;
            numVencidos.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;

            Mantegrid.ewDataGridViewTextBoxColumn textNoVencidos = new Mantegrid.ewDataGridViewTextBoxColumn();
            textNoVencidos.Name = "Definicion";
            textNoVencidos.HeaderText = "Definición";
            textNoVencidos.Width = 200;
            textNoVencidos.Visible = true;
            textNoVencidos._NoParar = false;
            textNoVencidos.ValueType = typeof(string);
            textNoVencidos.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            textNoVencidos.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;

            Mantegrid.DataGridViewNumericUpDownColumn numNoVencidos = new Mantegrid.DataGridViewNumericUpDownColumn();
            numNoVencidos.Name = "Dias";
            numNoVencidos.HeaderText = "Días";
            numNoVencidos.Width = 100;
            numNoVencidos.Visible = true;
            numNoVencidos._NoParar = false;
            numNoVencidos.ValueType = typeof(int);
            numNoVencidos.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            numNoVencidos.Increment = 1;
            numNoVencidos.ThousandsSeparator = false;
            numNoVencidos.Minimum = 0;
            numNoVencidos.Maximum = 1000;
            numNoVencidos.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;

            // With automatic generation turned off, the grid shows only the two columns added
            // here, whatever other members the bound items expose.
            this.ewGridVencidos._Grid.AutoGenerateColumns = false;

            this.ewGridVencidos._Grid.Columns.Add(textVencidos);
            this.ewGridVencidos._Grid.Columns.Add(numVencidos);

            this.ewGridVencidos._Grid.DataSource = this._RangoDias._DiasVencidos;

            // DataPropertyName is set from each column's name, so the columns bind to the members
            // named Definicion and Dias on the items in the list. Renaming a column changes which
            // member it binds to.
            foreach (System.Windows.Forms.DataGridViewColumn col in this.ewGridVencidos._Grid.Columns)
            {
                col.DataPropertyName = col.Name;
            }


            this.ewGridNoVencidos._Grid.AutoGenerateColumns = false;

            this.ewGridNoVencidos._Grid.Columns.Add(textNoVencidos);
            this.ewGridNoVencidos._Grid.Columns.Add(numNoVencidos);

            this.ewGridNoVencidos._Grid.DataSource = this._RangoDias._DiasNoVencidos;

            foreach (System.Windows.Forms.DataGridViewColumn col in this.ewGridNoVencidos._Grid.Columns)
            {
               col.DataPropertyName = col.Name;
            }
        }

        /// <summary>
        /// Among the handlers shown, this is the only place that calls _Save, so edits reach the
        /// RangoDias object's storage only through the accept button.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _RangoDias._Save();
        }

        /// <summary>
        /// Shows the header height, then the header font, of the not-yet-due grid in two
        /// information message boxes.
        /// </summary>
        private void ewbutton1_Click(object sender, EventArgs e)
        {
            _MessageBox("ColumnHeadersHeight: " + ewGridNoVencidos._Grid.ColumnHeadersHeight.ToString(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
            _MessageBox("ColumnHeadersDefaultCellStyle.Font: " + ewGridNoVencidos._Grid.ColumnHeadersDefaultCellStyle.Font.ToString(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
        }
    }
}
