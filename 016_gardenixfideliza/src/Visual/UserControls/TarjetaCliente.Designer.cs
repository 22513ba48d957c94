namespace gardenix.fideliza.Visual.UserControls
{
    partial class TarjetaCliente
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
            this.ewFlowPrincipal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowTarjetaCliente = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTarjetaCliente = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTarjetaPrincipal = new brinoria.objetos.ewpanel();
            this.ewlblTarjetaPrincipal = new brinoria.objetos.ewlabel();
            this.ewtxtTarjetaPrincipal = new brinoria.objetos.ewtextbox();
            this.ewpanelPuntos = new brinoria.objetos.ewpanel();
            this.ewlblPuntos = new brinoria.objetos.ewlabel();
            this.ewtxtPuntos = new brinoria.objetos.ewtextbox();
            this.ewFlowTarjetaSecundaria = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTarjetaSecundaria = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelAcumularPuntos = new brinoria.objetos.ewpanel();
            this.mtgSecundarias = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowPrincipal.SuspendLayout();
            this.ewFlowTarjetaCliente.SuspendLayout();
            this.ewPanelTarjetaCliente.SuspendLayout();
            this.ewPanelTarjetaPrincipal.SuspendLayout();
            this.ewpanelPuntos.SuspendLayout();
            this.ewFlowTarjetaSecundaria.SuspendLayout();
            this.ewPanelTarjetaSecundaria.SuspendLayout();
            this.ewPanelAcumularPuntos.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPrincipal
            // 
            this.ewFlowPrincipal.AutoSize = true;
            this.ewFlowPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPrincipal.Controls.Add(this.ewFlowTarjetaCliente);
            this.ewFlowPrincipal.Controls.Add(this.ewFlowTarjetaSecundaria);
            this.ewFlowPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPrincipal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPrincipal.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPrincipal.Name = "ewFlowPrincipal";
            this.ewFlowPrincipal.Size = new System.Drawing.Size(906, 385);
            this.ewFlowPrincipal.TabIndex = 2;
            // 
            // ewFlowTarjetaCliente
            // 
            this.ewFlowTarjetaCliente.AutoSize = true;
            this.ewFlowTarjetaCliente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowTarjetaCliente.Controls.Add(this.ewPanelTarjetaCliente);
            this.ewFlowTarjetaCliente.Controls.Add(this.ewPanelTarjetaPrincipal);
            this.ewFlowTarjetaCliente.Controls.Add(this.ewpanelPuntos);
            this.ewFlowTarjetaCliente.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowTarjetaCliente.Location = new System.Drawing.Point(3, 3);
            this.ewFlowTarjetaCliente.Name = "ewFlowTarjetaCliente";
            this.ewFlowTarjetaCliente.Size = new System.Drawing.Size(900, 93);
            this.ewFlowTarjetaCliente.TabIndex = 12;
            // 
            // ewPanelTarjetaCliente
            // 
            this.ewPanelTarjetaCliente._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTarjetaCliente._Panel.Name = "_Panel";
            this.ewPanelTarjetaCliente._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTarjetaCliente._Panel.TabIndex = 1;
            this.ewPanelTarjetaCliente._Titulo = "Tarjetas del cliente";
            this.ewPanelTarjetaCliente.AllowDrop = true;
            this.ewPanelTarjetaCliente.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTarjetaCliente.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTarjetaCliente.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTarjetaCliente.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTarjetaCliente.Name = "ewPanelTarjetaCliente";
            this.ewPanelTarjetaCliente.Size = new System.Drawing.Size(900, 25);
            this.ewPanelTarjetaCliente.TabIndex = 0;
            // 
            // ewPanelTarjetaPrincipal
            // 
            this.ewPanelTarjetaPrincipal.AutoSize = true;
            this.ewPanelTarjetaPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTarjetaPrincipal.Controls.Add(this.ewlblTarjetaPrincipal);
            this.ewPanelTarjetaPrincipal.Controls.Add(this.ewtxtTarjetaPrincipal);
            this.ewPanelTarjetaPrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTarjetaPrincipal.Location = new System.Drawing.Point(3, 28);
            this.ewPanelTarjetaPrincipal.Name = "ewPanelTarjetaPrincipal";
            this.ewPanelTarjetaPrincipal.Size = new System.Drawing.Size(367, 28);
            this.ewPanelTarjetaPrincipal.TabIndex = 1;
            // 
            // ewlblTarjetaPrincipal
            // 
            this.ewlblTarjetaPrincipal.AutoSize = true;
            this.ewlblTarjetaPrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblTarjetaPrincipal.Location = new System.Drawing.Point(14, 6);
            this.ewlblTarjetaPrincipal.Name = "ewlblTarjetaPrincipal";
            this.ewlblTarjetaPrincipal.Size = new System.Drawing.Size(102, 16);
            this.ewlblTarjetaPrincipal.TabIndex = 7;
            this.ewlblTarjetaPrincipal.Text = "Tarjeta principal:";
            // 
            // ewtxtTarjetaPrincipal
            // 
            this.ewtxtTarjetaPrincipal._CanChangeStyle = false;
            this.ewtxtTarjetaPrincipal._NoMostrarTecladoTactil = false;
            this.ewtxtTarjetaPrincipal._PasswordChar = '\0';
            this.ewtxtTarjetaPrincipal._SoloNumeros = true;
            this.ewtxtTarjetaPrincipal._Tactil_Teclat_Numeric = false;
            this.ewtxtTarjetaPrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtTarjetaPrincipal.Location = new System.Drawing.Point(122, 3);
            this.ewtxtTarjetaPrincipal.Name = "ewtxtTarjetaPrincipal";
            this.ewtxtTarjetaPrincipal.Size = new System.Drawing.Size(242, 22);
            this.ewtxtTarjetaPrincipal.TabIndex = 8;
            this.ewtxtTarjetaPrincipal.Enter += new System.EventHandler(this.ewtxtTarjetaPrincipal_Enter);
            this.ewtxtTarjetaPrincipal.Leave += new System.EventHandler(this.ewtxtTarjetaPrincipal_Leave);
            // 
            // ewpanelPuntos
            // 
            this.ewpanelPuntos.AutoSize = true;
            this.ewpanelPuntos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPuntos.Controls.Add(this.ewlblPuntos);
            this.ewpanelPuntos.Controls.Add(this.ewtxtPuntos);
            this.ewpanelPuntos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelPuntos.Location = new System.Drawing.Point(3, 62);
            this.ewpanelPuntos.Name = "ewpanelPuntos";
            this.ewpanelPuntos.Size = new System.Drawing.Size(220, 28);
            this.ewpanelPuntos.TabIndex = 2;
            // 
            // ewlblPuntos
            // 
            this.ewlblPuntos.AutoSize = true;
            this.ewlblPuntos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblPuntos.Location = new System.Drawing.Point(14, 6);
            this.ewlblPuntos.Name = "ewlblPuntos";
            this.ewlblPuntos.Size = new System.Drawing.Size(93, 16);
            this.ewlblPuntos.TabIndex = 9;
            this.ewlblPuntos.Text = "Puntos tarjeta:";
            // 
            // ewtxtPuntos
            // 
            this.ewtxtPuntos._CanChangeStyle = false;
            this.ewtxtPuntos._NoMostrarTecladoTactil = false;
            this.ewtxtPuntos._PasswordChar = '\0';
            this.ewtxtPuntos._SoloNumeros = false;
            this.ewtxtPuntos._Tactil_Teclat_Numeric = false;
            this.ewtxtPuntos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtPuntos.Location = new System.Drawing.Point(122, 3);
            this.ewtxtPuntos.Name = "ewtxtPuntos";
            this.ewtxtPuntos.ReadOnly = true;
            this.ewtxtPuntos.Size = new System.Drawing.Size(95, 22);
            this.ewtxtPuntos.TabIndex = 10;
            // 
            // ewFlowTarjetaSecundaria
            // 
            this.ewFlowTarjetaSecundaria.AutoScroll = true;
            this.ewFlowTarjetaSecundaria.AutoSize = true;
            this.ewFlowTarjetaSecundaria.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowTarjetaSecundaria.Controls.Add(this.ewPanelTarjetaSecundaria);
            this.ewFlowTarjetaSecundaria.Controls.Add(this.ewPanelAcumularPuntos);
            this.ewFlowTarjetaSecundaria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowTarjetaSecundaria.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowTarjetaSecundaria.Location = new System.Drawing.Point(3, 99);
            this.ewFlowTarjetaSecundaria.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewFlowTarjetaSecundaria.Name = "ewFlowTarjetaSecundaria";
            this.ewFlowTarjetaSecundaria.Size = new System.Drawing.Size(900, 283);
            this.ewFlowTarjetaSecundaria.TabIndex = 5;
            // 
            // ewPanelTarjetaSecundaria
            // 
            this.ewPanelTarjetaSecundaria._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTarjetaSecundaria._Panel.Name = "_Panel";
            this.ewPanelTarjetaSecundaria._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTarjetaSecundaria._Panel.TabIndex = 1;
            this.ewPanelTarjetaSecundaria._Titulo = "Tarjetas secundarias";
            this.ewPanelTarjetaSecundaria.AllowDrop = true;
            this.ewPanelTarjetaSecundaria.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTarjetaSecundaria.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTarjetaSecundaria.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTarjetaSecundaria.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTarjetaSecundaria.Name = "ewPanelTarjetaSecundaria";
            this.ewPanelTarjetaSecundaria.Size = new System.Drawing.Size(900, 25);
            this.ewPanelTarjetaSecundaria.TabIndex = 0;
            // 
            // ewPanelAcumularPuntos
            // 
            this.ewPanelAcumularPuntos.Controls.Add(this.mtgSecundarias);
            this.ewPanelAcumularPuntos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelAcumularPuntos.Location = new System.Drawing.Point(0, 25);
            this.ewPanelAcumularPuntos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAcumularPuntos.Name = "ewPanelAcumularPuntos";
            this.ewPanelAcumularPuntos.Size = new System.Drawing.Size(900, 258);
            this.ewPanelAcumularPuntos.TabIndex = 1;
            // 
            // mtgSecundarias
            // 
            this.mtgSecundarias._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgSecundarias._Anadir_Text = "Añadir";
            this.mtgSecundarias._Anadir_Visible = true;
            this.mtgSecundarias._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgSecundarias._Borrar_Text = "Borrar";
            this.mtgSecundarias._Borrar_Visible = true;
            this.mtgSecundarias._CurrentCel = null;
            this.mtgSecundarias._ManteTRel = null;
            this.mtgSecundarias._MostrarBrowMante = false;
            this.mtgSecundarias._ReadOnly = false;
            this.mtgSecundarias._RecuadroVisible = false;
            this.mtgSecundarias._Tactil = false;
            this.mtgSecundarias._Texto_Borrar_Registro = "¿ Desea borrar la tarjeta secundaria ?";
            this.mtgSecundarias.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mtgSecundarias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgSecundarias.Location = new System.Drawing.Point(0, 0);
            this.mtgSecundarias.Margin = new System.Windows.Forms.Padding(0);
            this.mtgSecundarias.Name = "mtgSecundarias";
            this.mtgSecundarias.Size = new System.Drawing.Size(900, 258);
            this.mtgSecundarias.TabIndex = 0;
            // 
            // TarjetaCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ewFlowPrincipal);
            this.Name = "TarjetaCliente";
            this.Size = new System.Drawing.Size(906, 385);
            this.ewFlowPrincipal.ResumeLayout(false);
            this.ewFlowPrincipal.PerformLayout();
            this.ewFlowTarjetaCliente.ResumeLayout(false);
            this.ewFlowTarjetaCliente.PerformLayout();
            this.ewPanelTarjetaCliente.ResumeLayout(false);
            this.ewPanelTarjetaPrincipal.ResumeLayout(false);
            this.ewPanelTarjetaPrincipal.PerformLayout();
            this.ewpanelPuntos.ResumeLayout(false);
            this.ewpanelPuntos.PerformLayout();
            this.ewFlowTarjetaSecundaria.ResumeLayout(false);
            this.ewPanelTarjetaSecundaria.ResumeLayout(false);
            this.ewPanelAcumularPuntos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewtextbox ewtxtPuntos;
        private brinoria.objetos.ewlabel ewlblPuntos;
        private brinoria.objetos.ewlabel ewlblTarjetaPrincipal;
        private brinoria.objetos.ewtextbox ewtxtTarjetaPrincipal;
        private brinoria.objetos.UserControls.Mantegrid mtgSecundarias;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowTarjetaCliente;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTarjetaCliente;
        private brinoria.objetos.ewpanel ewPanelTarjetaPrincipal;
        private brinoria.objetos.ewpanel ewpanelPuntos;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowTarjetaSecundaria;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTarjetaSecundaria;
        private brinoria.objetos.ewpanel ewPanelAcumularPuntos;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPrincipal;
    }
}
