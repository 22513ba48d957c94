using System;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.tpv.Forms
{
    public partial class frmCashLogy
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben dispone; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpnlCashLogy = new brinoria.objetos.ewpanel();
            this.lblRuta = new brinoria.objetos.ewlabel();
            this.lblIP = new brinoria.objetos.ewlabel();
            this.txtIP = new brinoria.objetos.ewtextbox();
            this.lblPuerto = new brinoria.objetos.ewlabel();
            this.ewnumPuerto = new brinoria.objetos.ewnumericupdown();
            this.txtSelRuta = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewPanelCashLogy = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpnlCashLogy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPuerto)).BeginInit();
            this.ewPanelCashLogy._Panel.SuspendLayout();
            this.ewPanelCashLogy.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdProbar
            // 
            this.cmdProbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdProbar.Location = new System.Drawing.Point(12, 316);
            // 
            // cmdBackOffice
            // 
            this.cmdBackOffice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdBackOffice.Location = new System.Drawing.Point(138, 316);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(544, 316);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(565, 316);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(419, 316);
            // 
            // ewpnlCashLogy
            // 
            this.ewpnlCashLogy.AutoSize = true;
            this.ewpnlCashLogy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpnlCashLogy.Controls.Add(this.lblRuta);
            this.ewpnlCashLogy.Controls.Add(this.lblIP);
            this.ewpnlCashLogy.Controls.Add(this.txtIP);
            this.ewpnlCashLogy.Controls.Add(this.lblPuerto);
            this.ewpnlCashLogy.Controls.Add(this.ewnumPuerto);
            this.ewpnlCashLogy.Controls.Add(this.txtSelRuta);
            this.ewpnlCashLogy.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpnlCashLogy.Location = new System.Drawing.Point(6, 34);
            this.ewpnlCashLogy.Name = "ewpnlCashLogy";
            this.ewpnlCashLogy.Size = new System.Drawing.Size(533, 69);
            this.ewpnlCashLogy.TabIndex = 0;
            // 
            // lblRuta
            // 
            this.lblRuta.AutoSize = true;
            this.lblRuta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblRuta.Location = new System.Drawing.Point(12, 45);
            this.lblRuta.Name = "lblRuta";
            this.lblRuta.Size = new System.Drawing.Size(66, 16);
            this.lblRuta.TabIndex = 2;
            this.lblRuta.Text = "Ruta Exe:";
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblIP.Location = new System.Drawing.Point(12, 9);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(24, 16);
            this.lblIP.TabIndex = 1;
            this.lblIP.Text = "IP:";
            // 
            // txtIP
            // 
            this.txtIP._CanChangeStyle = false;
            this.txtIP._NoMostrarTecladoTactil = false;
            this.txtIP._PasswordChar = '\0';
            this.txtIP._SoloNumeros = false;
            this.txtIP._Tactil_Teclat_Numeric = false;
            this.txtIP.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtIP.Location = new System.Drawing.Point(42, 7);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(211, 22);
            this.txtIP.TabIndex = 2;
            // 
            // lblPuerto
            // 
            this.lblPuerto.AutoSize = true;
            this.lblPuerto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPuerto.Location = new System.Drawing.Point(353, 10);
            this.lblPuerto.Name = "lblPuerto";
            this.lblPuerto.Size = new System.Drawing.Size(50, 16);
            this.lblPuerto.TabIndex = 3;
            this.lblPuerto.Text = "Puerto:";
            // 
            // ewnumPuerto
            // 
            this.ewnumPuerto._ReadOnly = false;
            this.ewnumPuerto._SelectOnEntry = false;
            this.ewnumPuerto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnumPuerto.Location = new System.Drawing.Point(434, 8);
            this.ewnumPuerto.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.ewnumPuerto.Name = "ewnumPuerto";
            this.ewnumPuerto.Size = new System.Drawing.Size(96, 22);
            this.ewnumPuerto.TabIndex = 4;
            this.ewnumPuerto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPuerto.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtSelRuta
            // 
            this.txtSelRuta._PathDestino = null;
            this.txtSelRuta._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.todos;
            this.txtSelRuta.Location = new System.Drawing.Point(102, 42);
            this.txtSelRuta.Name = "txtSelRuta";
            this.txtSelRuta.Size = new System.Drawing.Size(428, 24);
            this.txtSelRuta.TabIndex = 5;
            // 
            // ewPanelCashLogy
            // 
            // 
            // ewPanelCashLogy._Panel
            // 
            this.ewPanelCashLogy._Panel.AllowDrop = true;
            this.ewPanelCashLogy._Panel.AutoSize = true;
            this.ewPanelCashLogy._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelCashLogy._Panel.Controls.Add(this.ewpnlCashLogy);
            this.ewPanelCashLogy._Panel.Controls.Add(this.ewFlowLayoutPanel2);
            this.ewPanelCashLogy._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelCashLogy._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCashLogy._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelCashLogy._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelCashLogy._Panel.Name = "_Panel";
            this.ewPanelCashLogy._Panel.Size = new System.Drawing.Size(651, 106);
            this.ewPanelCashLogy._Panel.TabIndex = 1;
            this.ewPanelCashLogy._Titulo = "Opciones CashLogy";
            // 
            // ewPanelCashLogy
            // 
            this.ewPanelCashLogy.AllowDrop = true;
            this.ewPanelCashLogy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelCashLogy.AutoSize = true;
            this.ewPanelCashLogy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelCashLogy.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelCashLogy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelCashLogy.Location = new System.Drawing.Point(13, 200);
            this.ewPanelCashLogy.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCashLogy.Name = "ewPanelCashLogy";
            this.ewPanelCashLogy.Size = new System.Drawing.Size(651, 106);
            this.ewPanelCashLogy.TabIndex = 6;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.AutoSize = true;
            this.ewFlowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(71, 76);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(0, 0);
            this.ewFlowLayoutPanel2.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(12, 45);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(68, 16);
            this.ewlabel1.TabIndex = 12;
            this.ewlabel1.Text = "Ruta EXE:";
            // 
            // frmCashLogy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 372);
            this.Controls.Add(this.ewPanelCashLogy);
            this.Name = "frmCashLogy";
            this.Load += new System.EventHandler(this.frmCashLogy_Load);
            this.Controls.SetChildIndex(this.cmdProbar, 0);
            this.Controls.SetChildIndex(this.cmdBackOffice, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelCashLogy, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpnlCashLogy.ResumeLayout(false);
            this.ewpnlCashLogy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPuerto)).EndInit();
            this.ewPanelCashLogy._Panel.ResumeLayout(false);
            this.ewPanelCashLogy._Panel.PerformLayout();
            this.ewPanelCashLogy.ResumeLayout(false);
            this.ewPanelCashLogy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ewpanel ewpnlCashLogy;
        private ewlabel lblIP;
        private ewtextbox txtIP;
        private ewlabel lblPuerto;
        private ewnumericupdown ewnumPuerto;
        private objetos.UserControls.ewPanelTitulo ewPanelCashLogy;
        private ewFlowLayoutPanel ewFlowLayoutPanel2;
        private ewlabel ewlabel1;
        private txtbox.UserControls.txtSelFichero txtSelRuta;
        private ewlabel lblRuta;
    }
}
