namespace brinoria.tpv.UserControls
{
    partial class tabCajaVenta_Displays
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelDisplays = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtDisplayNuevoCli = new brinoria.objetos.ewtextbox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtDisplayImporte = new brinoria.objetos.ewtextbox();
            this.txtDisplayTotal = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtDisplayEntrega = new brinoria.objetos.ewtextbox();
            this.txtDisplayCambio = new brinoria.objetos.ewtextbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewPanelConexiones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.cmbConexionDisplay = new brinoria.tpv.UserControls.cmbConexion();
            this.cmbConexionCajon = new brinoria.tpv.UserControls.cmbConexion();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewPanelDisplays._Panel.SuspendLayout();
            this.ewPanelDisplays.SuspendLayout();
            this.ewPanelConexiones._Panel.SuspendLayout();
            this.ewPanelConexiones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDisplays._Panel
            // 
            this.ewPanelDisplays._Panel.AllowDrop = true;
            this.ewPanelDisplays._Panel.Controls.Add(this.txtDisplayNuevoCli);
            this.ewPanelDisplays._Panel.Controls.Add(this.ewlabel5);
            this.ewPanelDisplays._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelDisplays._Panel.Controls.Add(this.txtDisplayImporte);
            this.ewPanelDisplays._Panel.Controls.Add(this.txtDisplayTotal);
            this.ewPanelDisplays._Panel.Controls.Add(this.ewlabel3);
            this.ewPanelDisplays._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelDisplays._Panel.Controls.Add(this.txtDisplayEntrega);
            this.ewPanelDisplays._Panel.Controls.Add(this.txtDisplayCambio);
            this.ewPanelDisplays._Panel.Controls.Add(this.ewlabel4);
            this.ewPanelDisplays._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelDisplays._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDisplays._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDisplays._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelDisplays._Panel.Name = "_Panel";
            this.ewPanelDisplays._Panel.Size = new System.Drawing.Size(525, 185);
            this.ewPanelDisplays._Panel.TabIndex = 1;
            this.ewPanelDisplays._Titulo = "Textos display";
            this.ewPanelDisplays.AllowDrop = true;
            this.ewPanelDisplays.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDisplays.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDisplays.Location = new System.Drawing.Point(4, 94);
            this.ewPanelDisplays.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDisplays.Name = "ewPanelDisplays";
            this.ewPanelDisplays.Size = new System.Drawing.Size(525, 185);
            this.ewPanelDisplays.TabIndex = 10;
            // 
            // txtDisplayNuevoCli
            // 
            this.txtDisplayNuevoCli._CanChangeStyle = false;
            this.txtDisplayNuevoCli._NoMostrarTecladoTactil = false;
            this.txtDisplayNuevoCli._PasswordChar = '\0';
            this.txtDisplayNuevoCli._SoloNumeros = false;
            this.txtDisplayNuevoCli._Tactil_Teclat_Numeric = false;
            this.txtDisplayNuevoCli.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDisplayNuevoCli.Location = new System.Drawing.Point(116, 31);
            this.txtDisplayNuevoCli.MaxLength = 20;
            this.txtDisplayNuevoCli.Name = "txtDisplayNuevoCli";
            this.txtDisplayNuevoCli.Size = new System.Drawing.Size(238, 22);
            this.txtDisplayNuevoCli.TabIndex = 11;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(19, 149);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(55, 16);
            this.ewlabel5.TabIndex = 18;
            this.ewlabel5.Text = "Importe:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(19, 33);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(89, 16);
            this.ewlabel1.TabIndex = 10;
            this.ewlabel1.Text = "Nuevo cliente:";
            // 
            // txtDisplayImporte
            // 
            this.txtDisplayImporte._CanChangeStyle = false;
            this.txtDisplayImporte._NoMostrarTecladoTactil = false;
            this.txtDisplayImporte._PasswordChar = '\0';
            this.txtDisplayImporte._SoloNumeros = false;
            this.txtDisplayImporte._Tactil_Teclat_Numeric = false;
            this.txtDisplayImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDisplayImporte.Location = new System.Drawing.Point(116, 147);
            this.txtDisplayImporte.MaxLength = 20;
            this.txtDisplayImporte.Name = "txtDisplayImporte";
            this.txtDisplayImporte.Size = new System.Drawing.Size(238, 22);
            this.txtDisplayImporte.TabIndex = 19;
            // 
            // txtDisplayTotal
            // 
            this.txtDisplayTotal._CanChangeStyle = false;
            this.txtDisplayTotal._NoMostrarTecladoTactil = false;
            this.txtDisplayTotal._PasswordChar = '\0';
            this.txtDisplayTotal._SoloNumeros = false;
            this.txtDisplayTotal._Tactil_Teclat_Numeric = false;
            this.txtDisplayTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDisplayTotal.Location = new System.Drawing.Point(116, 60);
            this.txtDisplayTotal.MaxLength = 20;
            this.txtDisplayTotal.Name = "txtDisplayTotal";
            this.txtDisplayTotal.Size = new System.Drawing.Size(238, 22);
            this.txtDisplayTotal.TabIndex = 13;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(19, 121);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(57, 16);
            this.ewlabel3.TabIndex = 16;
            this.ewlabel3.Text = "Entrega:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(19, 63);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(39, 16);
            this.ewlabel2.TabIndex = 12;
            this.ewlabel2.Text = "Total:";
            // 
            // txtDisplayEntrega
            // 
            this.txtDisplayEntrega._CanChangeStyle = false;
            this.txtDisplayEntrega._NoMostrarTecladoTactil = false;
            this.txtDisplayEntrega._PasswordChar = '\0';
            this.txtDisplayEntrega._SoloNumeros = false;
            this.txtDisplayEntrega._Tactil_Teclat_Numeric = false;
            this.txtDisplayEntrega.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDisplayEntrega.Location = new System.Drawing.Point(116, 118);
            this.txtDisplayEntrega.MaxLength = 20;
            this.txtDisplayEntrega.Name = "txtDisplayEntrega";
            this.txtDisplayEntrega.Size = new System.Drawing.Size(238, 22);
            this.txtDisplayEntrega.TabIndex = 17;
            // 
            // txtDisplayCambio
            // 
            this.txtDisplayCambio._CanChangeStyle = false;
            this.txtDisplayCambio._NoMostrarTecladoTactil = false;
            this.txtDisplayCambio._PasswordChar = '\0';
            this.txtDisplayCambio._SoloNumeros = false;
            this.txtDisplayCambio._Tactil_Teclat_Numeric = false;
            this.txtDisplayCambio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDisplayCambio.Location = new System.Drawing.Point(116, 89);
            this.txtDisplayCambio.MaxLength = 20;
            this.txtDisplayCambio.Name = "txtDisplayCambio";
            this.txtDisplayCambio.Size = new System.Drawing.Size(238, 22);
            this.txtDisplayCambio.TabIndex = 15;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(19, 92);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(56, 16);
            this.ewlabel4.TabIndex = 14;
            this.ewlabel4.Text = "Cambio:";
            // 
            // ewPanelConexiones._Panel
            // 
            this.ewPanelConexiones._Panel.AllowDrop = true;
            this.ewPanelConexiones._Panel.Controls.Add(this.cmbConexionDisplay);
            this.ewPanelConexiones._Panel.Controls.Add(this.cmbConexionCajon);
            this.ewPanelConexiones._Panel.Controls.Add(this.ewlabel6);
            this.ewPanelConexiones._Panel.Controls.Add(this.ewlabel8);
            this.ewPanelConexiones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelConexiones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelConexiones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelConexiones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelConexiones._Panel.Name = "_Panel";
            this.ewPanelConexiones._Panel.Size = new System.Drawing.Size(525, 96);
            this.ewPanelConexiones._Panel.TabIndex = 1;
            this.ewPanelConexiones._Titulo = "Conexiones";
            this.ewPanelConexiones.AllowDrop = true;
            this.ewPanelConexiones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelConexiones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelConexiones.Location = new System.Drawing.Point(4, 0);
            this.ewPanelConexiones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelConexiones.Name = "ewPanelConexiones";
            this.ewPanelConexiones.Size = new System.Drawing.Size(525, 96);
            this.ewPanelConexiones.TabIndex = 11;
            // 
            // cmbConexionDisplay
            // 
            this.cmbConexionDisplay._NombreImpresora = "";
            this.cmbConexionDisplay._ReadOnly = false;
            this.cmbConexionDisplay._TipoConexion = "0";
            this.cmbConexionDisplay.Location = new System.Drawing.Point(116, 64);
            this.cmbConexionDisplay.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.cmbConexionDisplay.Name = "cmbConexionDisplay";
            this.cmbConexionDisplay.Size = new System.Drawing.Size(375, 24);
            this.cmbConexionDisplay.TabIndex = 7;
            // 
            // cmbConexionCajon
            // 
            this.cmbConexionCajon._NombreImpresora = "";
            this.cmbConexionCajon._ReadOnly = false;
            this.cmbConexionCajon._TipoConexion = "0";
            this.cmbConexionCajon.Location = new System.Drawing.Point(116, 32);
            this.cmbConexionCajon.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.cmbConexionCajon.Name = "cmbConexionCajon";
            this.cmbConexionCajon.Size = new System.Drawing.Size(375, 24);
            this.cmbConexionCajon.TabIndex = 5;
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(19, 34);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(45, 16);
            this.ewlabel6.TabIndex = 4;
            this.ewlabel6.Text = "Cajón:";
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(19, 65);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(55, 16);
            this.ewlabel8.TabIndex = 6;
            this.ewlabel8.Text = "Display:";
            // 
            // tabCajaVenta_Displays
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelConexiones);
            this.Controls.Add(this.ewPanelDisplays);
            this.Name = "tabCajaVenta_Displays";
            this.Size = new System.Drawing.Size(538, 330);
            this.Enter += new System.EventHandler(this.tabCajaVenta_Displays_Enter);
            this.ewPanelDisplays._Panel.ResumeLayout(false);
            this.ewPanelDisplays._Panel.PerformLayout();
            this.ewPanelDisplays.ResumeLayout(false);
            this.ewPanelConexiones._Panel.ResumeLayout(false);
            this.ewPanelConexiones._Panel.PerformLayout();
            this.ewPanelConexiones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private objetos.UserControls.ewPanelTitulo ewPanelDisplays;
        private objetos.ewtextbox txtDisplayNuevoCli;
        private objetos.ewlabel ewlabel5;
        private objetos.ewlabel ewlabel1;
        private objetos.ewtextbox txtDisplayImporte;
        private objetos.ewtextbox txtDisplayTotal;
        private objetos.ewlabel ewlabel3;
        private objetos.ewlabel ewlabel2;
        private objetos.ewtextbox txtDisplayEntrega;
        private objetos.ewtextbox txtDisplayCambio;
        private objetos.ewlabel ewlabel4;
        private objetos.UserControls.ewPanelTitulo ewPanelConexiones;
        private cmbConexion cmbConexionDisplay;
        private cmbConexion cmbConexionCajon;
        private objetos.ewlabel ewlabel6;
        private objetos.ewlabel ewlabel8;
    }
}
