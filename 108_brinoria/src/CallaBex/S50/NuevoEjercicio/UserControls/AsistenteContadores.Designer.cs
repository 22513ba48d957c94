using brinoria.ewbase.UserControls;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    partial class AsistenteContadores
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.manteGridContadores1 = new ManteGridContadores();
            this.ewGridContadores = new brinoria.objetos.ewgrid();
            this.addonvis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridContadores)).BeginInit();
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
            // ewLabelConf
            // 
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(137, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Contadores";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "datos";
            this.dataGridViewImageColumn1.HeaderText = "Datos";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 182;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(482, 18);
            this.label1.TabIndex = 29;
            this.label1.Text = "Selecciona la forma en la cual se iniciarán los contadores del nuevo ejercicio.";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanel1.Controls.Add(this.manteGridContadores1);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(21, 91);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(749, 459);
            this.ewpanel1.TabIndex = 30;
            // 
            // manteGridContadores1
            // 
            this.manteGridContadores1._ActualizarConfig = false;
            this.manteGridContadores1._Anadir_Location = new System.Drawing.Point(0, 0);
            this.manteGridContadores1._Anadir_Text = "Añadir";
            this.manteGridContadores1._Anadir_Tooltip = "";
            this.manteGridContadores1._Borrar_Location = new System.Drawing.Point(82, 221);
            this.manteGridContadores1._Borrar_Text = "Borrar";
            this.manteGridContadores1._Borrar_Tooltip = "";
            this.manteGridContadores1._Contadores = null;
            this.manteGridContadores1._CurrentCel = null;
            this.manteGridContadores1._Insertar_Text = "Insertar";
            this.manteGridContadores1._Insertar_Tooltip = "";
            this.manteGridContadores1._InsertarConIntro = true;
            this.manteGridContadores1._ManteTRel = null;
            this.manteGridContadores1._MostrarBrowMante = false;
            this.manteGridContadores1._ReadOnly = false;
            this.manteGridContadores1._RecuadroVisible = true;
            this.manteGridContadores1._Tactil = false;
            this.manteGridContadores1._Texto_Borrar_Registro = "";
            this.manteGridContadores1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manteGridContadores1.Location = new System.Drawing.Point(0, 0);
            this.manteGridContadores1.Name = "manteGridContadores1";
            this.manteGridContadores1.Size = new System.Drawing.Size(749, 459);
            this.manteGridContadores1.TabIndex = 31;
            // 
            // ewGridContadores
            // 
            this.ewGridContadores._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridContadores._FiltrarPorColumna = false;
            this.ewGridContadores.AllowUserToAddRows = false;
            this.ewGridContadores.AllowUserToDeleteRows = false;
            this.ewGridContadores.AllowUserToResizeColumns = false;
            this.ewGridContadores.AllowUserToResizeRows = false;
            this.ewGridContadores.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewGridContadores.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridContadores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewGridContadores.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.addonvis,
            this.nombre,
            this.numero});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridContadores.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridContadores.EnableHeadersVisualStyles = false;
            this.ewGridContadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridContadores.Location = new System.Drawing.Point(374, 18);
            this.ewGridContadores.Name = "ewGridContadores";
            this.ewGridContadores.RowHeadersVisible = false;
            this.ewGridContadores.Size = new System.Drawing.Size(331, 46);
            this.ewGridContadores.TabIndex = 7;
            this.ewGridContadores.Visible = false;
            // 
            // addonvis
            // 
            this.addonvis.DataPropertyName = "addonvis";
            this.addonvis.FillWeight = 45.06015F;
            this.addonvis.HeaderText = "Add-on";
            this.addonvis.Name = "addonvis";
            this.addonvis.Width = 98;
            // 
            // nombre
            // 
            this.nombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nombre.DataPropertyName = "nombre";
            this.nombre.FillWeight = 180.9514F;
            this.nombre.HeaderText = "Contador";
            this.nombre.Name = "nombre";
            // 
            // numero
            // 
            this.numero.DataPropertyName = "numero";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.numero.DefaultCellStyle = dataGridViewCellStyle2;
            this.numero.HeaderText = "Ejemplo";
            this.numero.Name = "numero";
            this.numero.Width = 217;
            // 
            // AsistenteContadores
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewpanel1);
            this.Controls.Add(this.ewGridContadores);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteContadores";
            this.Size = new System.Drawing.Size(773, 553);
            this.Load += new System.EventHandler(this.AsistenteContadores_Load);
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridContadores)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelConf;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.Label label1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewgrid ewGridContadores;
        private System.Windows.Forms.DataGridViewTextBoxColumn addonvis;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn numero;
        private ManteGridContadores manteGridContadores1;
    }
}
