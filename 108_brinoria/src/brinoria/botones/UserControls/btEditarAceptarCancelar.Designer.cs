namespace brinoria.botones.UserControls
{
    partial class btEditarAceptarCancelar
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(btEditarAceptarCancelar));
            this.tsbEditar = new System.Windows.Forms.ToolStripButton();
            this.tsbGuardar = new System.Windows.Forms.ToolStripButton();
            this.tsbCancelar = new System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            // 
            // tsbEditar
            // 
            this.tsbEditar.AutoSize = false;
            this.tsbEditar.Image = ((System.Drawing.Image)(resources.GetObject("tsbEditar.Image")));
            this.tsbEditar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditar.Name = "tsbEditar";
            this.tsbEditar.Size = new System.Drawing.Size(80, 24);
            this.tsbEditar.Text = "&Editar";
            this.tsbEditar.ToolTipText = "Edita el registro actual";
            // 
            // tsbGuardar
            // 
            this.tsbGuardar.AutoSize = false;
            this.tsbGuardar.Image = ((System.Drawing.Image)(resources.GetObject("tsbGuardar.Image")));
            this.tsbGuardar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGuardar.Name = "tsbGuardar";
            this.tsbGuardar.Size = new System.Drawing.Size(80, 24);
            this.tsbGuardar.Text = "&Aceptar";
            this.tsbGuardar.ToolTipText = "Guarda los cambios en el registro";
            // 
            // tsbCancelar
            // 
            this.tsbCancelar.AutoSize = false;
            this.tsbCancelar.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancelar.Image")));
            this.tsbCancelar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancelar.Name = "tsbCancelar";
            this.tsbCancelar.Size = new System.Drawing.Size(80, 24);
            this.tsbCancelar.Text = "&Cancelar";
            this.tsbCancelar.ToolTipText = "Cancela los cambios pendientes en el registro actual";
            // 
            // btEditarAceptarCancelar
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbEditar,
            this.tsbGuardar,
            this.tsbCancelar});
            this.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btEditarAceptarCancelar_ItemClicked);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolStripButton tsbEditar;
        private System.Windows.Forms.ToolStripButton tsbGuardar;
        private System.Windows.Forms.ToolStripButton tsbCancelar;
    }
}
