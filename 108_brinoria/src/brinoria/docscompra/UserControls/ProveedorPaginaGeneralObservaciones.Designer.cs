namespace brinoria.docscompra.UserControls
{
    partial class ProveedorPaginaGeneralObservaciones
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewFlowPanelObservaciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloObservaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelMensaAlbaPedVenta = new brinoria.objetos.ewpanel();
            this.ewlblMensaAlbaPedVenta = new brinoria.objetos.ewlabel();
            this.ewtxtMensaAlbaPedVenta = new brinoria.objetos.ewtextbox();
            this.ewpanelObservaciones = new brinoria.objetos.ewpanel();
            this.ewlblObservaciones = new brinoria.objetos.ewlabel();
            this.ewtxtObservaciones = new brinoria.objetos.ewtextbox();
            this.ewFlowPanelObservaciones.SuspendLayout();
            this.ewPanelTituloObservaciones.SuspendLayout();
            this.ewpanelMensaAlbaPedVenta.SuspendLayout();
            this.ewpanelObservaciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelObservaciones
            // 
            this.ewFlowPanelObservaciones.AutoSize = true;
            this.ewFlowPanelObservaciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelObservaciones.Controls.Add(this.ewPanelTituloObservaciones);
            this.ewFlowPanelObservaciones.Controls.Add(this.ewpanelMensaAlbaPedVenta);
            this.ewFlowPanelObservaciones.Controls.Add(this.ewpanelObservaciones);
            this.ewFlowPanelObservaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelObservaciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelObservaciones.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelObservaciones.Name = "ewFlowPanelObservaciones";
            this.ewFlowPanelObservaciones.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelObservaciones.Size = new System.Drawing.Size(900, 565);
            this.ewFlowPanelObservaciones.TabIndex = 13;
            // 
            // ewPanelTituloObservaciones
            // 
            // 
            // ewPanelTituloObservaciones._Panel
            // 
            this.ewPanelTituloObservaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservaciones._Panel.Name = "_Panel";
            this.ewPanelTituloObservaciones._Panel.Size = new System.Drawing.Size(882, 65535);
            this.ewPanelTituloObservaciones._Panel.TabIndex = 0;
            this.ewPanelTituloObservaciones._Titulo = "Observaciones";
            this.ewPanelTituloObservaciones.AllowDrop = true;
            this.ewPanelTituloObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloObservaciones.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTituloObservaciones.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloObservaciones.Name = "ewPanelTituloObservaciones";
            this.ewPanelTituloObservaciones.Size = new System.Drawing.Size(892, 25);
            this.ewPanelTituloObservaciones.TabIndex = 0;
            this.ewPanelTituloObservaciones.TabStop = false;
            // 
            // ewpanelMensaAlbaPedVenta
            // 
            this.ewpanelMensaAlbaPedVenta.AutoSize = true;
            this.ewpanelMensaAlbaPedVenta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMensaAlbaPedVenta.Controls.Add(this.ewlblMensaAlbaPedVenta);
            this.ewpanelMensaAlbaPedVenta.Controls.Add(this.ewtxtMensaAlbaPedVenta);
            this.ewpanelMensaAlbaPedVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMensaAlbaPedVenta.Location = new System.Drawing.Point(3, 41);
            this.ewpanelMensaAlbaPedVenta.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelMensaAlbaPedVenta.Name = "ewpanelMensaAlbaPedVenta";
            this.ewpanelMensaAlbaPedVenta.Size = new System.Drawing.Size(883, 30);
            this.ewpanelMensaAlbaPedVenta.TabIndex = 0;
            // 
            // ewlblMensaAlbaPedVenta
            // 
            this.ewlblMensaAlbaPedVenta.AutoSize = true;
            this.ewlblMensaAlbaPedVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMensaAlbaPedVenta.Location = new System.Drawing.Point(10, 6);
            this.ewlblMensaAlbaPedVenta.Name = "ewlblMensaAlbaPedVenta";
            this.ewlblMensaAlbaPedVenta.Size = new System.Drawing.Size(202, 17);
            this.ewlblMensaAlbaPedVenta.TabIndex = 0;
            this.ewlblMensaAlbaPedVenta.Text = "Mensaje en documento de compra:";
            // 
            // ewtxtMensaAlbaPedVenta
            // 
            this.ewtxtMensaAlbaPedVenta._CanChangeStyle = false;
            this.ewtxtMensaAlbaPedVenta._NoMostrarTecladoTactil = false;
            this.ewtxtMensaAlbaPedVenta._PasswordChar = '\0';
            this.ewtxtMensaAlbaPedVenta._SoloNumeros = false;
            this.ewtxtMensaAlbaPedVenta._Tactil_Teclat_Numeric = false;
            this.ewtxtMensaAlbaPedVenta._Tooltip = "";
            this.ewtxtMensaAlbaPedVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtMensaAlbaPedVenta.Location = new System.Drawing.Point(219, 3);
            this.ewtxtMensaAlbaPedVenta.Name = "ewtxtMensaAlbaPedVenta";
            this.ewtxtMensaAlbaPedVenta.Size = new System.Drawing.Size(661, 24);
            this.ewtxtMensaAlbaPedVenta.TabIndex = 1;
            // 
            // ewpanelObservaciones
            // 
            this.ewpanelObservaciones.AutoSize = true;
            this.ewpanelObservaciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelObservaciones.Controls.Add(this.ewlblObservaciones);
            this.ewpanelObservaciones.Controls.Add(this.ewtxtObservaciones);
            this.ewpanelObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelObservaciones.Location = new System.Drawing.Point(3, 77);
            this.ewpanelObservaciones.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelObservaciones.Name = "ewpanelObservaciones";
            this.ewpanelObservaciones.Size = new System.Drawing.Size(882, 373);
            this.ewpanelObservaciones.TabIndex = 1;
            // 
            // ewlblObservaciones
            // 
            this.ewlblObservaciones.AutoSize = true;
            this.ewlblObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblObservaciones.Location = new System.Drawing.Point(10, 6);
            this.ewlblObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblObservaciones.Name = "ewlblObservaciones";
            this.ewlblObservaciones.Size = new System.Drawing.Size(97, 17);
            this.ewlblObservaciones.TabIndex = 0;
            this.ewlblObservaciones.Text = "Observaciones:";
            // 
            // ewtxtObservaciones
            // 
            this.ewtxtObservaciones._CanChangeStyle = false;
            this.ewtxtObservaciones._NoMostrarTecladoTactil = false;
            this.ewtxtObservaciones._PasswordChar = '\0';
            this.ewtxtObservaciones._SoloNumeros = false;
            this.ewtxtObservaciones._Tactil_Teclat_Numeric = false;
            this.ewtxtObservaciones._Tooltip = "";
            this.ewtxtObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtObservaciones.Location = new System.Drawing.Point(113, 3);
            this.ewtxtObservaciones.Multiline = true;
            this.ewtxtObservaciones.Name = "ewtxtObservaciones";
            this.ewtxtObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtObservaciones.Size = new System.Drawing.Size(766, 367);
            this.ewtxtObservaciones.TabIndex = 1;
            // 
            // ProveedorPaginaGeneralObservaciones
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelObservaciones);
            this.Name = "ProveedorPaginaGeneralObservaciones";
            this.Size = new System.Drawing.Size(900, 565);
            this.ewFlowPanelObservaciones.ResumeLayout(false);
            this.ewFlowPanelObservaciones.PerformLayout();
            this.ewPanelTituloObservaciones.ResumeLayout(false);
            this.ewpanelMensaAlbaPedVenta.ResumeLayout(false);
            this.ewpanelMensaAlbaPedVenta.PerformLayout();
            this.ewpanelObservaciones.ResumeLayout(false);
            this.ewpanelObservaciones.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelObservaciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloObservaciones;
        private brinoria.objetos.ewpanel ewpanelMensaAlbaPedVenta;
        private brinoria.objetos.ewlabel ewlblMensaAlbaPedVenta;
        private brinoria.objetos.ewtextbox ewtxtMensaAlbaPedVenta;
        private brinoria.objetos.ewpanel ewpanelObservaciones;
        private brinoria.objetos.ewlabel ewlblObservaciones;
        private brinoria.objetos.ewtextbox ewtxtObservaciones;
    }
}
