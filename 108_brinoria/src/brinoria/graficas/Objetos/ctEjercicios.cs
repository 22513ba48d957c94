/*
 * A DataGridView subclass that shows its data in a second DataGridView placed inside it as a child
 * control. cargar_grid_datatable calls crear_cursor_Periodos, which fills the shared toEjercicios
 * table from the database. If that query fails, crear_cursor_vacio supplies an empty table with
 * the same two columns. The table is then bound to the inner grid, whose two columns read the Sel
 * and Periodo fields by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using brinoria.db;
using System.Windows.Forms;

namespace brinoria.graficas.Objetos
{
    public class ctEjercicios : DataGridView
    {
        /// <summary>
        /// The table bound to the inner grid. It is replaced on each load and must expose Sel
        /// (bool) and Periodo (string) columns for the grid to show values.
        /// </summary>
        public DataTable toEjercicios = new DataTable();
        /// <summary>
        /// The inner grid that actually displays the rows. Crear_Component replaces this
        /// initializer instance.
        /// </summary>
        public DataGridView dataGridEjercicios = new DataGridView();
        public DataGridViewCheckBoxColumn Column1 = new DataGridViewCheckBoxColumn();
        public DataGridViewTextBoxColumn Column2 = new DataGridViewTextBoxColumn();

        public ctEjercicios()
        {
            Crear_Component();
        }

        private void Crear_Component()
        {
            this.dataGridEjercicios = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridEjercicios)).BeginInit();
            this.SuspendLayout();
            // dataGridEjercicios
            this.dataGridEjercicios.AllowUserToAddRows = false;
            this.dataGridEjercicios.AllowUserToDeleteRows = false;
            this.dataGridEjercicios.AllowUserToResizeColumns = false;
            this.dataGridEjercicios.AllowUserToResizeRows = false;
            this.dataGridEjercicios.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridEjercicios.BackgroundColor = System.Drawing.Color.White;
            this.dataGridEjercicios.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridEjercicios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridEjercicios.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridEjercicios.Location = new System.Drawing.Point(0, 0);
            this.dataGridEjercicios.MultiSelect = false;
            this.dataGridEjercicios.Name = "dataGridEjercicios";
            this.dataGridEjercicios.ReadOnly = true;
            this.dataGridEjercicios.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridEjercicios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridEjercicios.Size = new System.Drawing.Size(194, 298);
            this.dataGridEjercicios.TabIndex = 0;
            this.dataGridEjercicios.RowTemplate = new DataGridViewRow();

            this.Column1.Frozen = true;
            // Together with Periodo on Column2, these names must match both the SQL aliases and
            // crear_cursor_vacio's columns; otherwise the bound cells stay blank.
            this.Column1.DataPropertyName = "Sel";
            this.Column1.HeaderText = "Selección";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 30;
            // Column2
            this.Column2.DataPropertyName = "Periodo";
            this.Column2.HeaderText = "Ejercicio";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // Not sortable, so the descending order produced by the query is kept on screen.
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 120;
            // The inner grid becomes a child of this grid instead of this grid holding the rows
            // itself.
            this.Controls.Add(this.dataGridEjercicios);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridEjercicios)).EndInit();
            this.ResumeLayout(false);
        }
        public virtual void crear_cursor_vacio()
        {
            // Builds a table with the same shape as the query result, so the grid columns still
            // bind when no data is loaded.
            DataTable tocursorVacioPe = new DataTable();
            tocursorVacioPe.Columns.Add("Sel", typeof(bool));
            tocursorVacioPe.Columns.Add("Periodo", typeof(string));
            toEjercicios = tocursorVacioPe;
        }
        public virtual void crear_cursor_Periodos()
        {
            // Maps Predet to Sel and [any] to Periodo for rows whose grupo is empty, with the
            // highest [any] first. A false return switches to the empty table.
            if (!DB.SQLExec("Select Predet as Sel, [any] as Periodo From " + DB.SQLDatabase("COMUNES", "EJERCICI") + " Where grupo='' Order By [any] desc", ref toEjercicios, 0, false))
            {
                toEjercicios = null;
                // Gives toEjercicios a fresh empty table, so the TableName assignment below and
                // the data binding never see null after a failed query.
                crear_cursor_vacio();
            }
            // Set on both paths, whether the query succeeded or fell back.
            toEjercicios.TableName = "curEjercicio";
        }
        public virtual void cargar_grid_datatable()
        {
            crear_cursor_Periodos();
            // Binding to the inner grid replaces whatever table it showed before.
            dataGridEjercicios.DataSource = toEjercicios;
        }
    }

}
