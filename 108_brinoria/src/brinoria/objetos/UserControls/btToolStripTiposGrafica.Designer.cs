namespace brinoria.objetos.UserControls
{
    partial class btToolStripTiposGrafica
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(btToolStripTiposGrafica));
            this.tsbPuntos = new System.Windows.Forms.ToolStripButton();
            this.tsbLineas = new System.Windows.Forms.ToolStripButton();
            this.tsbBarras = new System.Windows.Forms.ToolStripButton();
            this.tsbCilindros = new System.Windows.Forms.ToolStripButton();
            this.tsbArea = new System.Windows.Forms.ToolStripButton();
            this.tsbCircular = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb3D = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbValores = new System.Windows.Forms.ToolStripButton();
            this.tsddColores = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsddColumnas = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SuspendLayout();
            // 
            // tsbPuntos
            // 
            this.tsbPuntos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPuntos.Image = ((System.Drawing.Image)(resources.GetObject("tsbPuntos.Image")));
            this.tsbPuntos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPuntos.Name = "tsbPuntos";
            this.tsbPuntos.Size = new System.Drawing.Size(23, 22);
            this.tsbPuntos.Text = "Puntos";
            this.tsbPuntos.Click += new System.EventHandler(this.tsbPuntos_Click);
            // 
            // tsbLineas
            // 
            this.tsbLineas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLineas.Image = ((System.Drawing.Image)(resources.GetObject("tsbLineas.Image")));
            this.tsbLineas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLineas.Name = "tsbLineas";
            this.tsbLineas.Size = new System.Drawing.Size(23, 22);
            this.tsbLineas.Text = "Lineas";
            this.tsbLineas.Click += new System.EventHandler(this.tsbLineas_Click);
            // 
            // tsbBarras
            // 
            this.tsbBarras.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBarras.Image = ((System.Drawing.Image)(resources.GetObject("tsbBarras.Image")));
            this.tsbBarras.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBarras.Name = "tsbBarras";
            this.tsbBarras.Size = new System.Drawing.Size(23, 22);
            this.tsbBarras.Text = "Barras";
            this.tsbBarras.Click += new System.EventHandler(this.tsbBarras_Click);
            // 
            // tsbCilindros
            // 
            this.tsbCilindros.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCilindros.Image = ((System.Drawing.Image)(resources.GetObject("tsbCilindros.Image")));
            this.tsbCilindros.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCilindros.Name = "tsbCilindros";
            this.tsbCilindros.Size = new System.Drawing.Size(23, 22);
            this.tsbCilindros.Text = "Cilindros";
            this.tsbCilindros.Click += new System.EventHandler(this.tsbCilindros_Click);
            // 
            // tsbArea
            // 
            this.tsbArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbArea.Image = ((System.Drawing.Image)(resources.GetObject("tsbArea.Image")));
            this.tsbArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbArea.Name = "tsbArea";
            this.tsbArea.Size = new System.Drawing.Size(23, 22);
            this.tsbArea.Text = "Area";
            this.tsbArea.Click += new System.EventHandler(this.tsbArea_Click);
            // 
            // tsbCircular
            // 
            this.tsbCircular.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCircular.Image = ((System.Drawing.Image)(resources.GetObject("tsbCircular.Image")));
            this.tsbCircular.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCircular.Name = "tsbCircular";
            this.tsbCircular.Size = new System.Drawing.Size(23, 22);
            this.tsbCircular.Text = "Circular";
            this.tsbCircular.Click += new System.EventHandler(this.tsbCircular_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsb3D
            // 
            this.tsb3D.Image = ((System.Drawing.Image)(resources.GetObject("tsb3D.Image")));
            this.tsb3D.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb3D.Name = "tsb3D";
            this.tsb3D.Size = new System.Drawing.Size(44, 20);
            this.tsb3D.Text = "3D";
            this.tsb3D.ToolTipText = "Modo 2D / 3D";
            this.tsb3D.Click += new System.EventHandler(this.tsb3D_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 6);
            // 
            // tsbValores
            // 
            this.tsbValores.Image = ((System.Drawing.Image)(resources.GetObject("tsbValores.Image")));
            this.tsbValores.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbValores.Name = "tsbValores";
            this.tsbValores.Size = new System.Drawing.Size(71, 20);
            this.tsbValores.Text = "Valores";
            this.tsbValores.ToolTipText = "Mostrar / ocultar valores";
            this.tsbValores.Click += new System.EventHandler(this.tsbValores_Click);
            // 
            // tsddColores
            // 
            this.tsddColores.Image = ((System.Drawing.Image)(resources.GetObject("tsddColores.Image")));
            this.tsddColores.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddColores.Name = "tsddColores";
            this.tsddColores.Size = new System.Drawing.Size(81, 20);
            this.tsddColores.Text = "Colores";
            this.tsddColores.ToolTipText = "Paleta de colores";
            // 
            // tsddColumnas
            // 
            this.tsddColumnas.Image = ((System.Drawing.Image)(resources.GetObject("tsddColumnas.Image")));
            this.tsddColumnas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddColumnas.Name = "tsddColumnas";
            this.tsddColumnas.Size = new System.Drawing.Size(95, 20);
            this.tsddColumnas.Text = "Columnas";
            this.tsddColumnas.ToolTipText = "Mostrar / ocultar columnas";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 6);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 6);
            // 
            // btToolStripTiposGrafica
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPuntos,
            this.tsbLineas,
            this.tsbBarras,
            this.tsbCilindros,
            this.tsbArea,
            this.tsbCircular,
            this.toolStripSeparator1,
            this.tsbValores,
            this.toolStripSeparator2,
            this.tsb3D,
            this.toolStripSeparator3,
            this.tsddColumnas,
            this.toolStripSeparator4,
            this.tsddColores});
            this.Size = new System.Drawing.Size(175, 25);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripButton tsbPuntos;
        private System.Windows.Forms.ToolStripButton tsbLineas;
        private System.Windows.Forms.ToolStripButton tsbBarras;
        private System.Windows.Forms.ToolStripButton tsbCilindros;
        private System.Windows.Forms.ToolStripButton tsbArea;
        private System.Windows.Forms.ToolStripButton tsbCircular;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsb3D;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbValores;
        private System.Windows.Forms.ToolStripDropDownButton tsddColores;
        private System.Windows.Forms.ToolStripDropDownButton tsddColumnas;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
