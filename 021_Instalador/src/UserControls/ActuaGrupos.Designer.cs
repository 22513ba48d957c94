using System.Windows.Forms;

namespace Instalador.UserControls
{
    partial class ActuaGrupos
    {
        #region Component Designer generated code

        private Label ewLabelTitulo;
        private TableLayoutPanel tableLayoutPanel;
        private Panel panelGrupoEmpresa;
        private Label label7;
        private PanelTitulo panelTitulo2;
        private Panel panelConfiguracion;
        private PanelTitulo panelTitulo4;
        private Label lblVersionAct;
        private Label label1;
        private Label lblVersionIns;
        private Instalador.Clases.ewgridBase gridGruposEmpresa;
        private Label lblGrupos;
        private Label lblLabel1;
        private Label ewLblBienvenida;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewLabelTitulo = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelGrupoEmpresa = new System.Windows.Forms.Panel();
            this.gridGruposEmpresa = new Instalador.Clases.ewgridBase();
            this.panelTitulo2 = new PanelTitulo();
            this.panelConfiguracion = new System.Windows.Forms.Panel();
            this.lblVersionAct = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblVersionIns = new System.Windows.Forms.Label();
            this.panelTitulo4 = new PanelTitulo();
            this.label7 = new System.Windows.Forms.Label();
            this.lblGrupos = new System.Windows.Forms.Label();
            this.lblLabel1 = new System.Windows.Forms.Label();
            this.ewLblBienvenida = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.panelGrupoEmpresa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGruposEmpresa)).BeginInit();
            this.panelConfiguracion.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panelGrupoEmpresa, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panelConfiguracion, 0, 4);
            this.tableLayoutPanel.Location = new System.Drawing.Point(33, 154);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(663, 411);
            this.tableLayoutPanel.TabIndex = 54;

            // --------------------
            //  panelGrupoEmpresa
            // --------------------
            this.panelGrupoEmpresa.Controls.Add(this.gridGruposEmpresa);
            this.panelGrupoEmpresa.Controls.Add(this.panelTitulo2);
            this.panelGrupoEmpresa.Location = new System.Drawing.Point(3, 3);
            this.panelGrupoEmpresa.Name = "panelGrupoEmpresa";
            this.panelGrupoEmpresa.Size = new System.Drawing.Size(657, 220);
            this.panelGrupoEmpresa.TabIndex = 39;

            // 
            // gridGruposEmpresa
            // 
            this.gridGruposEmpresa._ColorBorde = System.Drawing.Color.FromArgb(81, 83, 74);
            this.gridGruposEmpresa._ColorDisabled = System.Drawing.Color.FromArgb(227, 227, 227);
            this.gridGruposEmpresa._ColorFondoClaro = System.Drawing.Color.FromArgb(81, 83, 74);
            this.gridGruposEmpresa._ColorFondoOscuro = System.Drawing.Color.FromArgb(81, 83, 74);
            this.gridGruposEmpresa._ColorFuente = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gridGruposEmpresa._ColorResalte = System.Drawing.Color.FromArgb(81, 83, 74);
            this.gridGruposEmpresa.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gridGruposEmpresa.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridGruposEmpresa.DefaultCellStyle = dataGridViewCellStyle5;
            this.gridGruposEmpresa.EnableHeadersVisualStyles = false;
            this.gridGruposEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridGruposEmpresa.Location = new System.Drawing.Point(14, 26);
            this.gridGruposEmpresa.Name = "gridGruposEmpresa";
            this.gridGruposEmpresa.RowHeadersVisible = false;
            this.gridGruposEmpresa.Size = new System.Drawing.Size(636, 188);
            this.gridGruposEmpresa.TabIndex = 1;
            // 
            // panelTitulo2
            // 
            this.panelTitulo2._Titulo = "Grupos de empresa";
            this.panelTitulo2.AllowDrop = true;
            this.panelTitulo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTitulo2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.panelTitulo2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.panelTitulo2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelTitulo2.Name = "panelTitulo2";
            this.panelTitulo2.Size = new System.Drawing.Size(660, 21);
            this.panelTitulo2.TabIndex = 0;

            // --------------------
            //  panelConfiguracion
            // --------------------
            this.panelConfiguracion.Controls.Add(this.lblVersionAct);
            this.panelConfiguracion.Controls.Add(this.label1);
            this.panelConfiguracion.Controls.Add(this.lblVersionIns);
            this.panelConfiguracion.Controls.Add(this.panelTitulo4);
            this.panelConfiguracion.Controls.Add(this.label7);
            this.panelConfiguracion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConfiguracion.Location = new System.Drawing.Point(3, 229);
            this.panelConfiguracion.Name = "panelConfiguracion";
            this.panelConfiguracion.Size = new System.Drawing.Size(657, 179);
            this.panelConfiguracion.TabIndex = 42;

            // 
            // lblVersionAct
            // 
            this.lblVersionAct.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionAct.Location = new System.Drawing.Point(153, 59);
            this.lblVersionAct.Name = "lblVersionAct";
            this.lblVersionAct.Size = new System.Drawing.Size(135, 20);
            this.lblVersionAct.TabIndex = 64;
            this.lblVersionAct.Text = "XX.XXX.XX";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 20);
            this.label1.TabIndex = 63;
            this.label1.Text = "Versión actualización";
            // 
            // lblVersionIns
            // 
            this.lblVersionIns.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionIns.Location = new System.Drawing.Point(153, 31);
            this.lblVersionIns.Name = "lblVersionIns";
            this.lblVersionIns.Size = new System.Drawing.Size(135, 20);
            this.lblVersionIns.TabIndex = 62;
            this.lblVersionIns.Text = "XX.XXX.XXX";
            // 
            // panelTitulo4
            // 
            this.panelTitulo4._Titulo = "Versiones";
            this.panelTitulo4.AllowDrop = true;
            this.panelTitulo4.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.panelTitulo4.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelTitulo4.Location = new System.Drawing.Point(0, 4);
            this.panelTitulo4.Margin = new System.Windows.Forms.Padding(4);
            this.panelTitulo4.Name = "panelTitulo4";
            this.panelTitulo4.Size = new System.Drawing.Size(661, 22);
            this.panelTitulo4.TabIndex = 61;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(11, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(135, 20);
            this.label7.TabIndex = 43;
            this.label7.Text = "Versión instalada";


            // 
            // lblGrupos
            // 
            this.lblGrupos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGrupos.Location = new System.Drawing.Point(40, 93);
            this.lblGrupos.Name = "lblGrupos";
            this.lblGrupos.Size = new System.Drawing.Size(501, 18);
            this.lblGrupos.TabIndex = 56;
            this.lblGrupos.Text = "A continuación se muestran los grupos de empresa a actualizar.";
            // 
            // lblLabel1
            // 
            this.lblLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLabel1.Location = new System.Drawing.Point(40, 118);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(387, 18);
            this.lblLabel1.TabIndex = 55;
            this.lblLabel1.Text = "Pulsa el botón Empezar para iniciar la actualización.";
            // 
            // ewLblBienvenida
            // 
            this.ewLblBienvenida.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblBienvenida.Location = new System.Drawing.Point(26, 30);
            this.ewLblBienvenida.Name = "ewLblBienvenida";
            this.ewLblBienvenida.Size = new System.Drawing.Size(432, 37);
            this.ewLblBienvenida.TabIndex = 57;
            this.ewLblBienvenida.Text = "Iniciar actualización";
            // 
            // ActuaGrupos
            // 
            this.Controls.Add(this.ewLblBienvenida);
            this.Controls.Add(this.lblGrupos);
            this.Controls.Add(this.lblLabel1);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ActuaGrupos";
            this.Size = new System.Drawing.Size(726, 593);
            this.Enter += new System.EventHandler(this.InstaladorAvanzada_Enter);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.Controls.SetChildIndex(this.lblLabel1, 0);
            this.Controls.SetChildIndex(this.lblGrupos, 0);
            this.Controls.SetChildIndex(this.ewLblBienvenida, 0);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panelGrupoEmpresa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGruposEmpresa)).EndInit();
            this.panelConfiguracion.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
