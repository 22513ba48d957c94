/*
 * Lets the user choose which document columns are shown and how wide they are, working on a
 * filtered copy of PROFILES.dtColumnas. Configurar_Grid imports the rows into _dtColumnas and
 * binds the grid to that copy, so edits stay local until Aceptar calls Cambios_Datatable, which
 * writes Seleccion and Ancho back by column name. Cancelar only hides the form. The grid event
 * handlers keep the first two rows selected.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.perfiles.Forms
{
    public partial class frmPerfilGrid : FormBase
    {
        #region "Constructores"

        public frmPerfilGrid()
        {
            InitializeComponent();
            _MenuOpcionesBoton = false;

            Configurar_Grid();
        }
        #endregion

        #region "Variables principales"

        public bool _Aceptar = false;

        /// <summary>
        /// Working copy bound to the grid: same schema as PROFILES.dtColumnas, but only the rows
        /// for the current document type.
        /// </summary>
        private DataTable _dtColumnas;

        #endregion

        #region "Funciones y procedimientos Privados"

        private void Configurar_Grid()
        {
            grManteGrid.AllowUserToOrderColumns = false;
            // Clone copies the schema only; the rows are imported below.
            _dtColumnas = PROFILES.dtColumnas.Clone();
            DataRow[] loRows;

            // Types 1 and 3 drop the Servidas and Cajaserv rows, and every other type drops
            // Vendedor and Puntos. Sorting by DisplayIndex decides which rows become rows 0 and 1.
            if (PROFILES._Tipodoc == 1 || PROFILES._Tipodoc == 3)
            {
                loRows = PROFILES.dtColumnas.Select("Nombre_Columna <> 'Servidas' AND Nombre_Columna <> 'Cajaserv'", "DisplayIndex");
            }
            else
            {
                loRows = PROFILES.dtColumnas.Select("Nombre_Columna <> 'Vendedor' AND Nombre_Columna <> 'Puntos'", "DisplayIndex");
            }

            foreach (DataRow loRow in loRows)
            {
                _dtColumnas.ImportRow(loRow);
            }
            // Marks the imported rows as unchanged, so the copy starts with no pending edits.
            _dtColumnas.AcceptChanges();

            loRows = null;
            grManteGrid.DataSource = _dtColumnas;
            grManteGrid.Columns["Seleccion"].DataPropertyName = "Seleccion";
            grManteGrid.Columns["Seleccion"].HeaderText = "Selección";
            grManteGrid.Columns["Seleccion"].Width = 60;
            // Only Seleccion, Titulo and Ancho stay visible, and Titulo is read-only.
            grManteGrid.Columns["Nombre_Columna"].Visible = false;
            grManteGrid.Columns["DisplayIndex"].Visible = false;
            grManteGrid.Columns["Visible"].Visible = false;
            grManteGrid.Columns["Titulo"].DataPropertyName = "Titulo";
            grManteGrid.Columns["Titulo"].HeaderText = "Definición";
            grManteGrid.Columns["Titulo"].Width = 200;
            grManteGrid.Columns["Titulo"].ReadOnly = true;
            grManteGrid.Columns["Ancho"].DataPropertyName = "Ancho";
            grManteGrid.Columns["Ancho"].HeaderText = "Ancho";
            grManteGrid.Columns["Ancho"].Width = 100;
            grManteGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;


        }
        #endregion
        #region "Eventos"

        private void cmdCancelar_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            Cambios_Datatable();
            _Aceptar = true;
            this.Hide();
        }

        private void Cambios_Datatable()
        {
            string lcNombreColumna = String.Empty;

            // Rows are matched by Nombre_Columna. A row with no match is skipped, and rows
            // filtered out in Configurar_Grid keep their profile values.
            foreach (DataRow loRow in _dtColumnas.Rows)
            {
                lcNombreColumna = Convert.ToString(loRow["Nombre_Columna"]);
                DataRow[] loRows = PROFILES.dtColumnas.Select("Nombre_Columna = '" + lcNombreColumna + "'", "");

                if (loRows.Count() > 0 && Convert.ToBoolean(loRows[0]["Seleccion"]) != Convert.ToBoolean(loRow["Seleccion"]))
                {
                    loRows[0]["Seleccion"] = loRow["Seleccion"];
                }

                if (loRows.Count() > 0 && Convert.ToInt32(loRows[0]["Ancho"]) != Convert.ToInt32(loRow["Ancho"]))
                {
                    loRows[0]["Ancho"] = loRow["Ancho"];
                }

                loRows = null;
            }
            PROFILES.dtColumnas.AcceptChanges();
        }

        private void grManteGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is treated as the selection column. Rows 0 and 1 are forced back to true
            // whenever that value changes, so they cannot be deselected.
            if (e.ColumnIndex == 0)
            {
                if (e.RowIndex == 0 || e.RowIndex == 1)
                {
                    grManteGrid.Rows[e.RowIndex].Cells["Seleccion"].Value = true;
                    grManteGrid.Refresh();
                }
            }
        }

        private void grManteGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                if (e.RowIndex == 0)
                {
                    FUNCTIONS._MessageBox("La columna de artículo es obligatoria.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);

                    // Moves the current cell off the check box of a mandatory row after the
                    // message.
                    grManteGrid.CurrentCell = grManteGrid.CurrentRow.Cells[1];
                }

                if (e.RowIndex == 1)
                {
                    FUNCTIONS._MessageBox("La columna de definición es obligatoria.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);

                    grManteGrid.CurrentCell = grManteGrid.CurrentRow.Cells[1];
                }
            }
        }
        #endregion
    }
}
