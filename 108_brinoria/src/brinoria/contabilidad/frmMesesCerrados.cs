/*
 * Lets the user mark which months are closed and saves the marks only if they pass a
 * consecutiveness check. On Load, `_oMeses` is filled first, and then `_Configurar_Grid` binds its
 * `_Meses` list to a three-column grid. Only the Cerrado checkbox column is editable. Accept runs
 * the check, then saves and closes. A failed check shows an error instead and keeps the dialog
 * open. The "all" checkbox writes its state into every row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.formul;
using brinoria.formul.Forms;

namespace brinoria.contabilidad
{
    public partial class frmMesesCerrados :  FormDialog
    {
        #region Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Child components are released only on an explicit dispose, before the base form
            // cleans up.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private IContainer components;
        private ewgrid ewgridMeses;
        private ewcheckbox checkboxTodos;
        #endregion

        #region CONSTRUCTOR
        public frmMesesCerrados() 
        {
            InitializeComponent();
            _Pantalla = "MESES";
        }
        #endregion

        #region ENTORNO

        /// <summary>
        /// This object is created with the form but holds no month data until `_Load` runs in the
        /// Load handler.
        /// </summary>
        private MesesCerrados _oMeses = new MesesCerrados();

        private void frmMesesCerrados_Load(object sender, EventArgs e)
        {
            // Must run before `_Configurar_Grid`, which binds the grid to `_Meses`.
            _oMeses._Load();
            
            _Configurar_Grid();
        }

        #endregion

        #region FUNCIONES

        private void _Configurar_Grid()
        {
            // Turning off auto-generation means only the three columns below appear. Their bound
            // values come from the `DataPropertyName` set at the end.
            ewgridMeses.AutoGenerateColumns = false;

            #region Columnas Inicializadas
            // This hidden, zero-width, read-only column carries each row's Codigo value alongside
            // the visible ones.
            ewDataGridViewTextBoxColumn ColumnaCodigo = new ewDataGridViewTextBoxColumn
            {
                Name = "Codigo",
                HeaderText = "Codigo",
                ValueType = typeof(int),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                Width = 0
            };
            ewgridMeses.Columns.Add(ColumnaCodigo);

            ewDataGridViewTextBoxColumn ColumnaMes = new ewDataGridViewTextBoxColumn
            {
                Name = "Mes",
                HeaderText = "Mes",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 250,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            ewgridMeses.Columns.Add(ColumnaMes);

            ewDataGridViewCheckBoxColumn ColumnaCerrado = new ewDataGridViewCheckBoxColumn
            {
                Name = "Cerrado",
                HeaderText = "Cerrado",
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Width = 25,
                ValueType = typeof(bool),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            ewgridMeses.Columns.Add(ColumnaCerrado);
            #endregion
            
            ewgridMeses.DataSource = _oMeses._Meses;
            ewgridMeses.AllowUserToAddRows = false;
            // The grid follows the form's `_ReadOnly` setting, so the Cerrado column can be locked
            // as well.
            ewgridMeses.ReadOnly = _ReadOnly;

            //Configuar columnas
            foreach (DataGridViewColumn _c in ewgridMeses.Columns)
            {
                // Each column binds to a property with the same name, so the items in `_Meses`
                // need properties named Codigo, Mes and Cerrado.
                _c.DataPropertyName = _c.Name;
            }
        }

        #endregion

        #region EVENTOS

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless the check on consecutive closed months passes.
            if (_oMeses._Comprobacion_Meses_Cerrados_Consecutivos())
            {
                _oMeses._Save();
                Close();
            }
            else
            {
                _MessageBox("No se pueden cerrar meses si hay alguno anterior sin cerrar.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Setting `DialogResult` back to None keeps the modal dialog from closing after
                // the error.
                this.DialogResult = DialogResult.None;
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void checkboxTodos_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow _oFila in ewgridMeses.Rows)
            {
                // Column lookup by name in a `DataGridView` ignores case, so "cerrado" finds the
                // Cerrado column.
                _oFila.Cells["cerrado"].Value = checkboxTodos.Checked;
            }
        }

        private void ewbutton1_Click(object sender, EventArgs e)
        {
            // Shows the header height and then the header font, in two separate message boxes.
            _MessageBox("ColumnHeadersHeight: " + ewgridMeses.ColumnHeadersHeight.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            _MessageBox("ColumnHeadersDefaultCellStyle.Font: " + ewgridMeses.ColumnHeadersDefaultCellStyle.Font.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
        #endregion
    }
}
