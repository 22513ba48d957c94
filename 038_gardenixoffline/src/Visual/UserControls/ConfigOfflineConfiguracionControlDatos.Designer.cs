using brinoria.functions;
using brinoria.@global;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigOfflineConfiguracionControlDatos : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// PrioridadesBizRule en uso.
        /// </summary>
        private Negocio.Clases.PrioridadesBizRule _negocioOffline = Negocio.Clases.PrioridadesBizRule.prioBizzRule;
        private gardenix.offline.Negocio.Clases.OfflineConfig _offlineConfig; 

        private bool bUsuarioSupervisor;
        private int ComboBoxColumnIndex = 1;
        private string variable = string.Empty;

        

        readonly string[] valores = new string[]
        {
            "Ambos", 
            "Central", 
            "Sucursal"
        };

        public System.Data.DataTable dtPrioridades = new System.Data.DataTable();
        private brinoria.objetos.ewgrid ewgrid1;
        public brinoria.objetos.ewlabel ewlabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipodedato;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn colctrldatos;
        private System.Windows.Forms.DataGridViewCheckBoxColumn visible;
        private System.Windows.Forms.DataGridViewTextBoxColumn clave;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private Negocio.Clases.BotonesInformacion oBotonesInfo = new Negocio.Clases.BotonesInformacion();
        private brinoria.botones.UserControls.btInfo btnControlDatos;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public ConfigOfflineConfiguracionControlDatos()
        {
            InitializeComponent();

            if (!EW_GLOBAL._EsEjecutable)
                return;

            _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
            variable = _offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE, 0);

            ewgrid1.AutoGenerateColumns = false;

            bUsuarioSupervisor = UsuarioActualSupervisor();

            PrepararBotonesInfo();
            FillData();
        }

        public void FillData()
        {
            if (!EW_GLOBAL._EsEjecutable)
                return;

            _negocioOffline.FillDataCargarDatos();
            colctrldatos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        
            if (colctrldatos.Items.Count == 0)
            {
                colctrldatos.Items.Add(valores[0]);
                colctrldatos.Items.Add(valores[1]);
                colctrldatos.Items.Add(valores[2]);
            }

            ewgrid1.DataSource = (_negocioOffline.ListaControlDatos);

            if (variable == "SUCURSAL")
            {
                ewgrid1.Columns["colctrldatos"].ReadOnly = true;
                ewgrid1.EditMode = (System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2);
            }
            else
            {
                ewgrid1.EditMode = (System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2);
            }
        }

        public override void _BloquearControles(bool tlReadOnly)
        {
            if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "SUCURSAL")
            {
                ewgrid1.ReadOnly = tlReadOnly;
                ewgrid1.Columns["colctrldatos"].ReadOnly = tlReadOnly;
            }
            else
            {
                ewgrid1.ReadOnly = tlReadOnly;
            }
            if (!bUsuarioSupervisor)
                ewgrid1.ReadOnly = true;
        }

        public bool _Save()
        {
            return _negocioOffline.SaveControlDatos();
        }

        public void _Cancel()
        {
            _negocioOffline.FillDataCargarDatos();
            ewgrid1.DataSource = (_negocioOffline.ListaControlDatos);
        }

        #region Componente Diseñador

        private void ewgrid1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;  
        }

        private void ewgrid1_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            if ((variable == "SUCURSAL") && (!bUsuarioSupervisor))
            {
                e.Cancel = true;
            }
            else
            {
                if (e.RowIndex >= 0 && (e.ColumnIndex == ComboBoxColumnIndex))
                {
                    System.Windows.Forms.DataGridViewComboBoxCell cell = (System.Windows.Forms.DataGridViewComboBoxCell)ewgrid1.Rows[e.RowIndex].Cells["colctrldatos"];
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        bool UsuarioActualSupervisor()
        {
            string usuario = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));
            return usuario == "SUPERVISOR" ? true : false;                    
        }


        private void PrepararBotonesInfo()
        {
            PrepararBotonInfoImgPropuestaAutImpuestos();
        }

        private void PrepararBotonInfoImgPropuestaAutImpuestos()
        {
            btnControlDatos._TextoInformacion = oBotonesInfo.BotonControlDatosCentralSucursales();
        }
        #endregion

        #region Código generado por el Diseñador de componentes
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.tipodedato = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colctrldatos = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn();
            this.visible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.btnControlDatos = new brinoria.botones.UserControls.btInfo();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ewgrid1
            // 
            this.ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgrid1._DescripcionOpcional = null;
            this.ewgrid1._EditMode = false;
            this.ewgrid1._EsOpcionalConfigUser = false;
            this.ewgrid1._PermitirConfigUser = false;
            this.ewgrid1._UsuarioPermiteConfigUser = false;
            this.ewgrid1.AllowUserToAddRows = false;
            this.ewgrid1.AllowUserToResizeRows = false;
            this.ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tipodedato,
            this.colctrldatos,
            this.visible,
            this.clave,
            this.id});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid1.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.ewgrid1.EnableHeadersVisualStyles = false;
            this.ewgrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid1.Location = new System.Drawing.Point(40, 54);
            this.ewgrid1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.Size = new System.Drawing.Size(703, 243);
            this.ewgrid1.TabIndex = 9;
            this.ewgrid1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ewgrid1_CellBeginEdit);
            this.ewgrid1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ewgrid1_DataError);
            // 
            // tipodedato
            // 
            this.tipodedato.DataPropertyName = "nombre";
            this.tipodedato.HeaderText = "Tipo de dato";
            this.tipodedato.Name = "tipodedato";
            this.tipodedato.Width = 500;
            // 
            // colctrldatos
            // 
            this.colctrldatos._ColumnHeaderImage = null;
            this.colctrldatos._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.colctrldatos._Filtrar = true;
            this.colctrldatos._NoMover = false;
            this.colctrldatos._NoParar = false;
            this.colctrldatos._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.colctrldatos.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colctrldatos.DataPropertyName = "prioridad";
            this.colctrldatos.HeaderText = "Puede modificar/eliminar";
            this.colctrldatos.Items.AddRange(new object[] {
            "Ambos",
            "Central",
            "Sucursal"});
            this.colctrldatos.Name = "colctrldatos";
            // 
            // visible
            // 
            this.visible.DataPropertyName = "visible";
            this.visible.HeaderText = "Visible";
            this.visible.Name = "visible";
            this.visible.Visible = false;
            // 
            // clave
            // 
            this.clave.DataPropertyName = "clave";
            this.clave.HeaderText = "Clave";
            this.clave.Name = "clave";
            this.clave.Visible = false;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "Id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.BD;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(23, 16);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(472, 17);
            this.ewlabel1.TabIndex = 10;
            this.ewlabel1.Text = "Control en datos según prioridad y configuración de envío/recepción de datos:";
            // 
            // btnControlDatos
            // 
            this.btnControlDatos._NavegadorExterno = false;
            this.btnControlDatos._UrlMasInformacion = null;
            this.btnControlDatos._UrlWeb = null;
            this.btnControlDatos.Location = new System.Drawing.Point(498, 13);
            this.btnControlDatos.Margin = new System.Windows.Forms.Padding(0);
            this.btnControlDatos.Name = "btnControlDatos";
            this.btnControlDatos.Size = new System.Drawing.Size(27, 27);
            this.btnControlDatos.TabIndex = 68;
            // 
            // ConfigOfflineConfiguracionControlDatos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnControlDatos);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewgrid1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConfigOfflineConfiguracionControlDatos";
            this.Size = new System.Drawing.Size(1136, 777);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
