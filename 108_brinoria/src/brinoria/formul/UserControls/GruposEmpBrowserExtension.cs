/*
 * Adds to a group browser a panel that lists the companies of the group highlighted in the host
 * browser. When the host's current row changes, _CurrentCellChanged reads the group code from the
 * key column, loads that group's companies through GrupoEmpresaSel and binds them to the grid.
 * Moving through the grid then stores the chosen company code in _ReturnValuesList under
 * "empresa". Double-clicking a company clicks the form's accept button. The maintenance button is
 * enabled only for the active group and is handed the selected company code before it acts.
 */
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.botones;
using brinoria.db;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.usuario;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    /// <summary>
    /// Relies on _CurrentRow, _Clave and _ReturnValuesList inherited from
    /// BrowserPropiedadesExtendidas.
    /// </summary>
    public class GruposEmpBrowserExtension : BrowserPropiedadesExtendidas
    {
        // Toma un grupo:
        // Crea un panel que contendrá:
        // - La empresa actual con letra verde
        // - Todas las empresas del grupo con un doble click que genera un Aceptar


        private GrupoEmpresaSel grupoEmpresas = new GrupoEmpresaSel();
        private DataRow previousRow;
        /// <summary>
        /// Active company code, read once from the global "wc_empresa" when the control is built,
        /// so a later change of that global is not seen by this instance.
        /// </summary>
        private string empresaActual = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        /// <summary>
        /// Group code last read from the host row; empty means no group, which makes
        /// _CurrentCellChanged clear the grid and label; it is also compared with the active group
        /// to enable btMante1 and to colour rows.
        /// </summary>
        private string codiGrupSel = "";

        private IContainer components = null;
        private ewlabel ewlabelGrupo;
        private ewgrid ewgridEmpresas;
        private btMante btMante1;

        public GruposEmpBrowserExtension()
        {            
            // InitializeComponent creates the grid, so the handler wiring and column setup must
            // come after it.
            InitializeComponent();
            ewgridEmpresas.DoubleClick += new EventHandler(EwgridEmpresas_DoubleClick);
            ConfigurarGridEmpresas();
        }    

        private void EwgridEmpresas_DoubleClick(object sender, EventArgs e)
        {

            // Looks up the host form's accept button by name; if the form has no such control the
            // double-click does nothing.
            Control vButton= ((brinoria.formul.FormBase)this.FindForm())._FindControl("btDocAceptar1");
            if (vButton != null)            
                ((ewbutton)vButton).PerformClick();            
        }

        private void ConfigurarGridEmpresas()
        {
            // Configurar columnas del grid
            ewgridEmpresas.AutoGenerateColumns = false;
            // With automatic columns off, only the six columns added below appear, each bound
            // through DataPropertyName to a column of the company table; full-row selection lets a
            // click anywhere in a row pick that company.
            ewgridEmpresas.AllowUserToAddRows = false;
            ewgridEmpresas.AllowUserToResizeColumns = true;
            ewgridEmpresas.AllowUserToOrderColumns = true;
            ewgridEmpresas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Widths add up to 65+250+75+230+65+150 = 835 pixels, more than the 748-pixel grid set
            // in InitializeComponent.
            ewDataGridViewTextBoxColumn coCodigo = new ewDataGridViewTextBoxColumn();
            ewDataGridViewTextBoxColumn coNombre = new ewDataGridViewTextBoxColumn();
            ewDataGridViewTextBoxColumn coCif = new ewDataGridViewTextBoxColumn();
            ewDataGridViewTextBoxColumn coNombre2 = new ewDataGridViewTextBoxColumn();
            ewDataGridViewTextBoxColumn coTelef = new ewDataGridViewTextBoxColumn();
            ewDataGridViewTextBoxColumn coEmail = new ewDataGridViewTextBoxColumn();

            // Columna Codigo
            coCodigo.Name = "Codigo";
            coCodigo.HeaderText = "Empresa";
            coCodigo.ValueType = typeof(string);
            coCodigo.Width = 65;
            coCodigo.MinimumWidth = 65;
            coCodigo.Visible = true;
            coCodigo._NoParar = false;
            // Every column is read-only, so the grid is only used to pick a company.
            coCodigo.ReadOnly = true;
            coCodigo.DataPropertyName = "Codigo";
            ewgridEmpresas.Columns.Add(coCodigo);


            // Columna Nombre
            coNombre.Name = "Nombre";
            coNombre.HeaderText = "Nombre";
            coNombre.ValueType = typeof(string);
            coNombre.Width = 250;
            coNombre.MinimumWidth = 200;            
            coNombre.Visible = true;
            coNombre._NoParar = false;
            coNombre.ReadOnly = true;
            coNombre.DataPropertyName = "Nombre";
            ewgridEmpresas.Columns.Add(coNombre);

            // Columna CIF
            coCif.Name = "Cif";
            coCif.HeaderText = "CIF";
            coCif.ValueType = typeof(string);
            coCif.Width = 75;
            coCif.MinimumWidth = 75;            
            coCif.Visible = true;
            coCif._NoParar = false;
            coCif.ReadOnly = true;
            coCif.DataPropertyName = "Cif";
            ewgridEmpresas.Columns.Add(coCif);

            // Columna Nombre2
            coNombre2.Name = "Nombre2";
            coNombre2.HeaderText = "Razón social";
            coNombre2.ValueType = typeof(string);
            coNombre2.Width = 230;
            coNombre2.MinimumWidth = 200;
            coNombre2.Visible = true;
            coNombre2._NoParar = false;
            coNombre2.ReadOnly = true;
            coNombre2.DataPropertyName = "Nombre2";
            ewgridEmpresas.Columns.Add(coNombre2);

            // Columna Telefono
            coTelef.Name = "Telefono";
            coTelef.HeaderText = "Teléfono";
            coTelef.ValueType = typeof(string);
            coTelef.Width = 65;
            coTelef.MinimumWidth = 65;
            coTelef.Visible = true;
            coTelef._NoParar = false;
            coTelef.ReadOnly = true;
            coTelef.DataPropertyName = "Telefono";
            ewgridEmpresas.Columns.Add(coTelef);

            // Columna Email
            coEmail.Name = "Email";
            coEmail.HeaderText = "Email";
            coEmail.ValueType = typeof(string);
            coEmail.Width = 150;
            coEmail.MinimumWidth = 150;
            coEmail.Visible = true;
            coEmail._NoParar = false;
            coEmail.ReadOnly = true;
            coEmail.DataPropertyName = "Email";
            ewgridEmpresas.Columns.Add(coEmail);

            // Eventos asociados
            ewgridEmpresas.RowPrePaint += EwgridEmpresas_RowPrePaint;
            // CurrentCellChanged keeps the returned company code up to date and RowPrePaint
            // applies the green highlight.
            ewgridEmpresas.CurrentCellChanged += EwgridEmpresas_CurrentCellChanged;
        }

        /// <summary>
        /// Lets repeated CurrentCellChanged events for the same row skip the dictionary update.
        /// </summary>
        private DataRowView lastRow = null; // Almacena la última fila que pasó por el evento

        private void EwgridEmpresas_CurrentCellChanged(object sender, EventArgs e)
        {   
             
            // CurrentRow is null when the grid has no rows or no current cell.
            if (ewgridEmpresas.CurrentRow == null)
                return;

           // Obtener la fila asociada al DataGridView
            DataRowView vcurrentDrv = (DataRowView)(ewgridEmpresas.CurrentRow.DataBoundItem);

            // Skips rows that have no bound data item.
            if (vcurrentDrv != null)
            {
               // Verifica si la fila actual es diferente de la última procesada
                if (lastRow == null ||   lastRow != vcurrentDrv)
                {
                    lastRow = vcurrentDrv;  // Actualiza la última fila procesada
                    string vEmpresa = "";

                   //Busca si el campo existe
                    if (vcurrentDrv.DataView.Table.Columns.Contains("codigo"))
                       vEmpresa = vcurrentDrv["codigo"].ToString();

                    // The key "empresa" is added the first time and overwritten afterwards, so the
                    // list holds a single entry for it; if the table has no codigo column the
                    // entry is an empty string.
                    if (!_ReturnValuesList.ContainsKey("empresa"))
                        _ReturnValuesList.Add("empresa", vEmpresa);
                    else
                        _ReturnValuesList["empresa"] = vEmpresa;
                }    
            }
             
        }

        private void EwgridEmpresas_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Looks at the grid's current row, not e.RowIndex: when the shown group is the active
            // group and that row's codigo equals empresaActual, its text turns green.
            if (ewgridEmpresas.CurrentRow != null && 
                codiGrupSel == brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual() &&
                ((DataRowView)ewgridEmpresas.CurrentRow.DataBoundItem)["codigo"].ToString() == this.empresaActual)
            {
                // The colour is set on the row's own style and nothing here resets it, so it stays
                // after the row stops being current.
                ewgridEmpresas.CurrentRow.DefaultCellStyle.ForeColor = Color.Green;
            }
            
        }       

        /// <summary>
        /// The host row holds a group, so the code comes from the _Clave column, trimmed; a key
        /// value "G1  " gives codiGrupSel "G1" and the label "Empresas del grupo G1".
        /// </summary>
        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            //Para un dts de grupos nos interesa que la clave sea el grupo
            // cuando cambia ewlgridEmpresas debe cambiar el grupo            
            try
            {
                if( _CurrentRow != null)
                { 
                    // Actualizar el campo EwLabelGrupo
                    if (previousRow == null || previousRow != _CurrentRow)
                    {
                        // Reset first, so a row without the key column leaves codiGrupSel empty,
                        // which the block below treats as no group.
                        codiGrupSel = "";
                        if (_CurrentRow.Table.Columns.Contains( _Clave))
                        {
                            codiGrupSel = _CurrentRow[_Clave].ToString().Trim();
                           
                            ewlabelGrupo.Text = "Empresas del grupo " + codiGrupSel;

                            // Fills grupoEmpresas.empresasDelGrupo for the group before that table
                            // is bound to the grid.
                            grupoEmpresas.ObtenerEmpresasDelGrupo(codiGrupSel);

                            ewgridEmpresas.DataSource = grupoEmpresas.empresasDelGrupo;

                            // Seleccionar el primer registro del grid, si existe
                            if (ewgridEmpresas.Rows.Count > 0)
                            {
                                // Marks the first company as selected after rebinding.
                                ewgridEmpresas.Rows[0].Selected = true;
                            }
                         }
                     }
                }

                //Si no tengo _CrurrenteRow ó hay un grupo activo
                // empties el desplegable y dejo la etiqueta en blanco
                if (ewgridEmpresas != null && ewgridEmpresas.DataSource != null)
                {
                    // Clearing the rows of the bound table empties the grid but keeps its binding
                    // and columns.
                    if (_CurrentRow == null || string.IsNullOrWhiteSpace(codiGrupSel))
                    {  
                        ((DataTable)ewgridEmpresas.DataSource).Rows.Clear();                        
                        ewlabelGrupo.Text = "";
                    }
                }

                // Habilitar el botón btMante1 si el grupo seleccionado es el actual 
                btMante1.Enabled = (codiGrupSel ==  brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual());
            }
            catch (Exception ex) { DB.Registrar_Error(ex); }            
        }

        /// <summary>
        /// Before btMante1 acts, copies the current grid row's codigo into its _Codigo; a row with
        /// codigo "003" gives _Codigo "003". tlOk is not changed here.
        /// </summary>
        private void btMante1__Click_Before (ref bool tlOk)
        { 
            // Pasar el código de la empresa selecciona para activarla
            // Siempre es control en grupo actual por eso no puede cambiar el grupo            
            string vCodiEmpr = ((DataRowView)ewgridEmpresas.CurrentRow.DataBoundItem)["codigo"].ToString();
            btMante1._Codigo = vCodiEmpr;

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only when disposing; base.Dispose then handles the
            // control and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout puts the label at the top, the maintenance button at the left and the
        /// grid below them. The grid is anchored on all four sides so it resizes with the control.
        /// This method also hooks btMante1__Click_Before to the button.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GruposEmpBrowserExtension));
            this.ewlabelGrupo = new ewlabel();
            this.ewgridEmpresas = new ewgrid();
            this.btMante1 = new btMante();
            ((ISupportInitialize)(this.ewgridEmpresas)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlabelGrupo
            // 
            this.ewlabelGrupo.AutoSize = true;
            this.ewlabelGrupo.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelGrupo.Location = new Point(40, 6);
            this.ewlabelGrupo.Margin = new Padding(0);
            this.ewlabelGrupo.Name = "ewlabelGrupo";
            this.ewlabelGrupo.Size = new Size(45, 17);
            this.ewlabelGrupo.TabIndex = 6;
            this.ewlabelGrupo.Text = "Grupo";
            // 
            // ewgridEmpresas
            // 
            this.ewgridEmpresas._BackgroundColor = SystemColors.Window;
            this.ewgridEmpresas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridEmpresas.BackgroundColor = SystemColors.Window;
            this.ewgridEmpresas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewgridEmpresas.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridEmpresas.EnableHeadersVisualStyles = false;
            this.ewgridEmpresas.Font = new Font("Segoe UI", 9.5F);
            this.ewgridEmpresas.Location = new Point(3, 26);
            this.ewgridEmpresas.Name = "ewgridEmpresas";
            this.ewgridEmpresas.RowHeadersVisible = false;
            this.ewgridEmpresas.Size = new Size(748, 119);
            this.ewgridEmpresas.TabIndex = 7;
            // 
            // btMante1
            // 
            this.btMante1._Codigo = null;
            this.btMante1._Form = "Empresa";
            this.btMante1._NombreManteNet = "EMPRESA";
            this.btMante1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btMante1._Tooltip = "";
            this.btMante1.FlatAppearance.BorderSize = 0;
            this.btMante1.FlatStyle = FlatStyle.Flat;
            this.btMante1.Font = new Font("Segoe UI", 9.5F);
            this.btMante1.Image = (Image)resources.GetObject("btMante1.Image");
            this.btMante1.Location = new Point(6, 3);
            this.btMante1.Name = "btMante1";
            this.btMante1.Size = new Size(22, 23);
            this.btMante1.TabIndex = 8;
            this.btMante1.UseVisualStyleBackColor = true;
            this.btMante1._Click_Before += new btMante._Click_Before_Handler(this.btMante1__Click_Before);
            // 
            // GruposEmpBrowserExtension
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btMante1);
            this.Controls.Add(this.ewgridEmpresas);
            this.Controls.Add(this.ewlabelGrupo);
            this.Margin = new Padding(3, 5, 3, 5);
            this.Name = "GruposEmpBrowserExtension";
            this.Size = new Size(754, 148);
            ((ISupportInitialize)(this.ewgridEmpresas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
