namespace brinoria.serie.Forms
{
    partial class frmSustitucionSerie
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewFlowLayoutPanel _oFlowPpal;
        private brinoria.objetos.ewpanel _oPanelActual;
        private brinoria.objetos.ewlabel lblActual;
        private brinoria.objetos.ewtextbox txtActual;
        private brinoria.objetos.ewpanel _oPanelNueva;
        private brinoria.objetos.ewlabel lblNueva;
        private brinoria.objetos.ewtextbox txtNueva;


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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelActual = new brinoria.objetos.ewpanel();
            this.lblActual = new brinoria.objetos.ewlabel();
            this.txtActual = new brinoria.objetos.ewtextbox();
            this._oPanelNueva = new brinoria.objetos.ewpanel();
            this.lblNueva = new brinoria.objetos.ewlabel();
            this.txtNueva = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPpal.SuspendLayout();
            this._oPanelActual.SuspendLayout();
            this._oPanelNueva.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(263, 99);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(285, 102);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(137, 99);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this._oPanelActual);
            this._oFlowPpal.Controls.Add(this._oPanelNueva);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(12, 12);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new System.Drawing.Size(374, 79);
            this._oFlowPpal.TabIndex = 3;
            // 
            // _oPanelActual
            // 
            this._oPanelActual.Controls.Add(this.lblActual);
            this._oPanelActual.Controls.Add(this.txtActual);
            this._oPanelActual.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelActual.Location = new System.Drawing.Point(3, 3);
            this._oPanelActual.Name = "_oPanelActual";
            this._oPanelActual.Size = new System.Drawing.Size(368, 32);
            this._oPanelActual.TabIndex = 0;
            // 
            // lblActual
            // 
            this.lblActual.AutoSize = true;
            this.lblActual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblActual.Location = new System.Drawing.Point(3, 7);
            this.lblActual.Name = "lblActual";
            this.lblActual.Size = new System.Drawing.Size(75, 17);
            this.lblActual.TabIndex = 0;
            this.lblActual.Text = "Serie actual";
            // 
            // txtActual
            // 
            this.txtActual._CanChangeStyle = false;
            this.txtActual._NoMostrarTecladoTactil = false;
            this.txtActual._PasswordChar = '\0';
            this.txtActual._SoloNumeros = false;
            this.txtActual._Tactil_Teclat_Numeric = false;
            this.txtActual.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtActual.Location = new System.Drawing.Point(92, 5);
            this.txtActual.Name = "txtActual";
            this.txtActual.Size = new System.Drawing.Size(273, 22);
            this.txtActual.TabIndex = 1;
            // 
            // _oPanelNueva
            // 
            this._oPanelNueva.Controls.Add(this.lblNueva);
            this._oPanelNueva.Controls.Add(this.txtNueva);
            this._oPanelNueva.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelNueva.Location = new System.Drawing.Point(3, 41);
            this._oPanelNueva.Name = "_oPanelNueva";
            this._oPanelNueva.Size = new System.Drawing.Size(368, 35);
            this._oPanelNueva.TabIndex = 1;
            // 
            // lblNueva
            // 
            this.lblNueva.AutoSize = true;
            this.lblNueva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNueva.Location = new System.Drawing.Point(4, 8);
            this.lblNueva.Name = "lblNueva";
            this.lblNueva.Size = new System.Drawing.Size(77, 17);
            this.lblNueva.TabIndex = 1;
            this.lblNueva.Text = "Nueva serie";
            // 
            // txtNueva
            // 
            this.txtNueva._CanChangeStyle = false;
            this.txtNueva._NoMostrarTecladoTactil = false;
            this.txtNueva._PasswordChar = '\0';
            this.txtNueva._SoloNumeros = false;
            this.txtNueva._Tactil_Teclat_Numeric = false;
            this.txtNueva.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNueva.Location = new System.Drawing.Point(92, 6);
            this.txtNueva.Name = "txtNueva";
            this.txtNueva.Size = new System.Drawing.Size(273, 22);
            this.txtNueva.TabIndex = 2;
            // 
            // frmSustitucionSerie
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 155);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmSustitucionSerie";
            this.Text = "Cambio de serie";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPpal.ResumeLayout(false);
            this._oPanelActual.ResumeLayout(false);
            this._oPanelActual.PerformLayout();
            this._oPanelNueva.ResumeLayout(false);
            this._oPanelNueva.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
