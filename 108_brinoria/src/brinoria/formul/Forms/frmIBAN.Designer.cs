// Written from the callers of frmIBAN: its controls, laid out like the dialogs beside it.
namespace brinoria.formul.Forms
{
    partial class frmIBAN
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.ewlblTipoCta = new brinoria.objetos.ewlabel();
            this.ewcmbTipoCta = new brinoria.objetos.ewcombobox();
            this.ewlblIban = new brinoria.objetos.ewlabel();
            this.ewtxtIban = new brinoria.objetos.ewtextbox();
            this.ewtxtCuentaIban = new brinoria.objetos.ewtextbox();
            this.ewlblSwift = new brinoria.objetos.ewlabel();
            this.ewtxtSwift = new brinoria.objetos.ewtextbox();
            this.ewlblMandato = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(390, 172);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(265, 172);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlblTipoCta
            // 
            this.ewlblTipoCta.AutoSize = true;
            this.ewlblTipoCta.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlblTipoCta.Location = new System.Drawing.Point(20, 24);
            this.ewlblTipoCta.Name = "ewlblTipoCta";
            this.ewlblTipoCta.Text = "Tipo de cuenta:";
            // 
            // ewcmbTipoCta
            // 
            this.ewcmbTipoCta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTipoCta.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewcmbTipoCta.Items.AddRange(new object[] { "IBAN", "CCC" });
            this.ewcmbTipoCta.Location = new System.Drawing.Point(130, 20);
            this.ewcmbTipoCta.Name = "ewcmbTipoCta";
            this.ewcmbTipoCta.Size = new System.Drawing.Size(100, 25);
            this.ewcmbTipoCta.TabIndex = 1;
            // 
            // ewlblIban
            // 
            this.ewlblIban.AutoSize = true;
            this.ewlblIban.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlblIban.Location = new System.Drawing.Point(20, 62);
            this.ewlblIban.Name = "ewlblIban";
            this.ewlblIban.Text = "Cuenta:";
            // 
            // ewtxtIban
            // 
            this.ewtxtIban.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtIban.Location = new System.Drawing.Point(130, 58);
            this.ewtxtIban.MaxLength = 4;
            this.ewtxtIban.Name = "ewtxtIban";
            this.ewtxtIban.Size = new System.Drawing.Size(50, 24);
            this.ewtxtIban.TabIndex = 2;
            // 
            // ewtxtCuentaIban
            // 
            this.ewtxtCuentaIban.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCuentaIban.Location = new System.Drawing.Point(186, 58);
            this.ewtxtCuentaIban.MaxLength = 50;
            this.ewtxtCuentaIban.Name = "ewtxtCuentaIban";
            this.ewtxtCuentaIban.Size = new System.Drawing.Size(320, 24);
            this.ewtxtCuentaIban.TabIndex = 3;
            // 
            // ewlblSwift
            // 
            this.ewlblSwift.AutoSize = true;
            this.ewlblSwift.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlblSwift.Location = new System.Drawing.Point(20, 100);
            this.ewlblSwift.Name = "ewlblSwift";
            this.ewlblSwift.Text = "SWIFT/BIC:";
            // 
            // ewtxtSwift
            // 
            this.ewtxtSwift.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtSwift.Location = new System.Drawing.Point(130, 96);
            this.ewtxtSwift.MaxLength = 11;
            this.ewtxtSwift.Name = "ewtxtSwift";
            this.ewtxtSwift.Size = new System.Drawing.Size(120, 24);
            this.ewtxtSwift.TabIndex = 4;
            // 
            // ewlblMandato
            // 
            this.ewlblMandato.AutoSize = true;
            this.ewlblMandato.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlblMandato.Location = new System.Drawing.Point(20, 136);
            this.ewlblMandato.Name = "ewlblMandato";
            this.ewlblMandato.Text = "La cuenta pertenece a un mandato ya procesado y no se puede modificar.";
            this.ewlblMandato.Visible = false;
            // 
            // frmIBAN
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 224);
            this.Controls.Add(this.ewlblTipoCta);
            this.Controls.Add(this.ewcmbTipoCta);
            this.Controls.Add(this.ewlblIban);
            this.Controls.Add(this.ewtxtIban);
            this.Controls.Add(this.ewtxtCuentaIban);
            this.Controls.Add(this.ewlblSwift);
            this.Controls.Add(this.ewtxtSwift);
            this.Controls.Add(this.ewlblMandato);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmIBAN";
            this.Text = "Cuenta bancaria";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private brinoria.objetos.ewlabel ewlblTipoCta;
        private brinoria.objetos.ewcombobox ewcmbTipoCta;
        private brinoria.objetos.ewlabel ewlblIban;
        private brinoria.objetos.ewtextbox ewtxtIban;
        private brinoria.objetos.ewtextbox ewtxtCuentaIban;
        private brinoria.objetos.ewlabel ewlblSwift;
        private brinoria.objetos.ewtextbox ewtxtSwift;
        private brinoria.objetos.ewlabel ewlblMandato;
    }
}
