/*
 * Shows the member companies of a consolidated company in a three-column grid (code, name,
 * selection checkbox) and lets the user tick which ones are included. Construction builds the grid
 * columns once, and _Binding later loads the rows from the company object, or clears the grid when
 * the company is not consolidated. _BloquearControles switches editing on or off for the checkbox
 * column only. Checkbox clicks are committed at once by the dirty-state handler, so the
 * value-changed handler can keep at least two companies selected. Other forms read the loaded
 * table, and the code it was loaded for, through _ObtenerDato.
 */
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.empresa;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.empresa.UserControls
{

    public class EmpresaPaginaGeneralConsolidada : PaginaManteBase, ITabMante
    {
        //UserControl de datos generales de la empresa consolidada

        #region Atributos

        private bool _lReadOnly;
        
        private IContainer components;
        private ewpanel ewpanelConsolidada;
        private ewgrid ewgridEmpresas;

        #endregion

        #region Propiedades

        /// <summary>
        /// Casts the shared _ewMante to Empresa, so this page expects its maintenance object to be
        /// a company; any other non-null type throws InvalidCastException.
        /// </summary>
        public Empresa _oEmpresa
        {
            get
            {
                return (Empresa)_ewMante;
            }
        }

        //Propiedad para pasar datos del control a visualizar entre diferentes formularios
        public string _Empresa
        {
            get
            {
                return _ewMante._Codigo;
            }
        }
        

       
        /// <summary>
        /// Data source of the grid; _Binding sets it to null for a non-consolidated company, so
        /// _ObtenerDato can hand out null.
        /// </summary>
        private DataTable _dtEmpresas = new DataTable();
        /// <summary>
        /// Code of the company whose rows _dtEmpresas holds; only a consolidated bind updates it,
        /// so after a non-consolidated bind it can still hold an earlier code while the table is
        /// null.
        /// </summary>
        private string _cEmpresaDataTable = "";

        #endregion

        
        #region Constructores y eventos

        //constructor standar
        public EmpresaPaginaGeneralConsolidada()
        {
            InitializeComponent();

            // Both constructors skip event wiring and column setup in the designer and run them
            // only at run time.
            if (!DesignMode)
            {
                eventosControles();
                constructorVarios();
            }
        }

        // constructor adaptado al serialitzador universal XMLToObjet
        public EmpresaPaginaGeneralConsolidada(ewMante toEmpresa, FormBase loForm = null)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;

                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            configurarGrid();
        }

        protected override void eventosControles()
        {
            ewgridEmpresas.Validating += new CancelEventHandler(ewgridEmpresas_Validating);
        }

        private void ewgridEmpresas_Validating(object sender, CancelEventArgs e)
        {
        }

        private void configurarGrid()
        {
            // Width in pixels of one "A" in the grid font, used as a character unit; if it
            // measures 7.3, Convert.ToInt16 rounds it to 7 and the code column becomes 42 pixels
            // wide.
            int lAnchoColumna = Convert.ToInt16(CreateGraphics().MeasureString("A", ewgridEmpresas.Font).Width);

            //configuración de DataGridView
            ewgridEmpresas.AutoGenerateColumns = false;
            ewgridEmpresas.AllowUserToOrderColumns = false;
            ewgridEmpresas.AllowUserToResizeColumns = false;
            ewgridEmpresas.AllowUserToResizeRows = false;
            ewgridEmpresas.AllowUserToAddRows = false;

            //configuración columna: Empresa
            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn dgcEmpresaCodigo = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            dgcEmpresaCodigo.Name = "codigo";
            dgcEmpresaCodigo.HeaderText = "Código";
            dgcEmpresaCodigo.ValueType = typeof(string);
            dgcEmpresaCodigo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgcEmpresaCodigo.Width = 6 * lAnchoColumna;
            dgcEmpresaCodigo.Visible = true;
            dgcEmpresaCodigo._NoParar = false;
            dgcEmpresaCodigo.ReadOnly = true;
            ewgridEmpresas.Columns.Add(dgcEmpresaCodigo);

            //configuración columna: Nombre Empresa
            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn dgcEmpresaNombre = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            dgcEmpresaNombre.Name = "nombre";
            dgcEmpresaNombre.HeaderText = "Nombre";
            dgcEmpresaNombre.ValueType = typeof(string);
            dgcEmpresaNombre.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgcEmpresaNombre.Width = 200;
            dgcEmpresaNombre.Visible = true;
            dgcEmpresaNombre._NoParar = false;
            dgcEmpresaNombre.ReadOnly = true;
            // Fill makes the name column take whatever width the code and checkbox columns leave
            // free.
            dgcEmpresaNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridEmpresas.Columns.Add(dgcEmpresaNombre);

            //configuración columna: Select
            objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn dgcEmpresaSelect = new objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            dgcEmpresaSelect.Name = "sel";
            dgcEmpresaSelect.HeaderText = "Sel.";
            dgcEmpresaSelect.ValueType = typeof(bool);
            dgcEmpresaSelect.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcEmpresaSelect.Width = 110;
            dgcEmpresaSelect.Visible = true;
            dgcEmpresaSelect._NoParar = false;
            dgcEmpresaSelect.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The checkbox column is the only one the user can edit.
            dgcEmpresaSelect.ReadOnly = false;
            ewgridEmpresas.Columns.Add(dgcEmpresaSelect);
        }

        #endregion


        #region Bloquear Controles

        //Método para bloquear todos los controles segun la fila del Datagrid que se tenga que visualizar
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {

            this._lReadOnly = llReadOnlyPaginas;

            // The whole-grid flag is set first; the column settings after it keep code and name
            // locked in every case, while the checkbox column follows the flag.
            ewgridEmpresas.ReadOnly = llReadOnlyPaginas;

            ewgridEmpresas.Columns["codigo"].ReadOnly = true;
            ewgridEmpresas.Columns["nombre"].ReadOnly = true;
            ewgridEmpresas.Columns["sel"].ReadOnly = llReadOnlyPaginas;
        }

        #endregion Bloquear Controles


        #region Binding

        public override void _Binding()
        {
            // _Tipo is a string, so it is compared with the enum value's name, for example
            // "Consolidada".
            if (_oEmpresa._Tipo != Convert.ToString(Empresa.TipoEmpresa.Consolidada))
            {
                ewgridEmpresas.DataSource = null;
                _dtEmpresas = null;

                return;
            }

            _dtEmpresas = _oEmpresa._GetConsolidadas(true);
            _cEmpresaDataTable = _Empresa;
            ewgridEmpresas.DataSource = _dtEmpresas;

            // AutoGenerateColumns is off, so each column is tied to the data by its own name; this
            // requires the table to have columns named "codigo", "nombre" and "sel".
            foreach (DataGridViewColumn lDataGridViewColumn in ewgridEmpresas.Columns)
            {
                lDataGridViewColumn.DataPropertyName = lDataGridViewColumn.Name;
            }

            ewgridEmpresas.Focus();
        }

        #endregion Binding


        #region Comunicación con otros formularios

        public override object _ObtenerDato(string tcNombreDato)
        {
            object loObtenido = null;

            // Any other name yields null; this one yields a two-item list with the company code
            // first and the table second, and callers must read the items in that order.
            if (tcNombreDato == "DataTableEmpresas") {
                loObtenido = new List<object>{ _cEmpresaDataTable, _dtEmpresas};}
            
            return loObtenido;
        }

        #endregion Comunicación con otros formularios


        #region Eventos grid

        private void ewgridEmpresas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgridEmpresas.Columns[e.ColumnIndex].Name == "sel")
            {
                // Counts the rows whose checkbox is ticked after the change: with three ticked,
                // unticking one leaves two and is accepted; with two ticked, unticking one leaves
                // one, so the cell is ticked again and the message is shown.
                if ((((DataTable)ewgridEmpresas.DataSource).AsEnumerable()
                    .Where(loRow => Convert.ToBoolean(loRow["sel"]) == true)).Count() < 2)
                {
                    ewgridEmpresas.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;
                    FUNCTIONS._MessageBox("Una empresa consolidada tiene que estar formada como mínimo por dos empresas normales.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
            }
        }

        private void ewgridEmpresas_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox cell reports its new value only once the edit is committed; committing on
            // the dirty state makes CellValueChanged run on every click instead of only when the
            // cell loses focus.
            if (ewgridEmpresas.Columns[ewgridEmpresas.CurrentCell.ColumnIndex].Name == "sel") _Commit();
        }

        #endregion


        #region Common Functions 

        private void _Commit()
        {
            // Any exception from committing is swallowed, so a failed commit leaves the edit
            // pending without any notice to the user.
            try
            {
                // Commits only when an edit is pending, so a call with nothing to commit does
                // nothing.
                if (ewgridEmpresas.IsCurrentRowDirty || ewgridEmpresas.IsCurrentCellDirty)
                {
                    ewgridEmpresas.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    ewgridEmpresas.EndEdit();
                }
            }
            catch { }
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class is disposed on both paths, whether or not managed components were
            // released.
            base.Dispose(disposing);
        }

        /// <summary>
        ///Implementació del Codi de generació de Windows Form Designer
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ewpanelConsolidada = new ewpanel();
            ewgridEmpresas = new ewgrid();
            ewpanelConsolidada.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ewgridEmpresas).BeginInit();
            SuspendLayout();
            // 
            // ewpanelConsolidada
            // 
            ewpanelConsolidada.Controls.Add(ewgridEmpresas);
            ewpanelConsolidada.Dock = DockStyle.Fill;
            ewpanelConsolidada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelConsolidada.Location = new System.Drawing.Point(3, 3);
            ewpanelConsolidada.Margin = new Padding(0);
            ewpanelConsolidada.Name = "ewpanelConsolidada";
            ewpanelConsolidada.Size = new System.Drawing.Size(443, 243);
            ewpanelConsolidada.TabIndex = 0;
            // 
            // ewgridEmpresas
            // 
            ewgridEmpresas._BackgroundColor = System.Drawing.SystemColors.Window;
            ewgridEmpresas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            ewgridEmpresas._DescripcionOpcional = null;
            ewgridEmpresas._EditMode = false;
            ewgridEmpresas._EsOpcionalConfigUser = false;
            ewgridEmpresas._PermitirConfigUser = false;
            ewgridEmpresas._UsuarioPermiteConfigUser = false;
            ewgridEmpresas.BackgroundColor = System.Drawing.SystemColors.Window;
            ewgridEmpresas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            ewgridEmpresas.DefaultCellStyle = dataGridViewCellStyle1;
            ewgridEmpresas.Dock = DockStyle.Fill;
            ewgridEmpresas.EnableHeadersVisualStyles = false;
            ewgridEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewgridEmpresas.Location = new System.Drawing.Point(0, 0);
            ewgridEmpresas.Name = "ewgridEmpresas";
            ewgridEmpresas.RowHeadersVisible = false;
            ewgridEmpresas.Size = new System.Drawing.Size(443, 243);
            ewgridEmpresas.TabIndex = 0;
            ewgridEmpresas.CellValueChanged += ewgridEmpresas_CellValueChanged;
            ewgridEmpresas.CurrentCellDirtyStateChanged += ewgridEmpresas_CurrentCellDirtyStateChanged;
            // 
            // EmpresaPaginaGeneralConsolidada
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(ewpanelConsolidada);
            Name = "EmpresaPaginaGeneralConsolidada";
            Padding = new Padding(3);
            Size = new System.Drawing.Size(449, 249);
            ewpanelConsolidada.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ewgridEmpresas).EndInit();
            ResumeLayout(false);
        }

    
    }

}
