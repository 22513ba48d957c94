/*
 * Asks the user for a URL and rejects an empty or badly formatted one. The accept click runs the
 * check and records the outcome in _Validado. FormClosing reads that flag and cancels the close
 * while it is false, so an invalid entry keeps the dialog open with a warning.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.functions;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.formul.Forms
{
    public class frmSeleccionarUrl : FormDialog
    {
        /// <summary>
        /// Starts true so the dialog can be closed before any accept attempt.
        /// </summary>
        private bool _Validado = true;

        private System.ComponentModel.IContainer components = null;
        private brinoria.txtbox.UserControls.txtWeb txtWeb;
        private brinoria.objetos.ewlabel ewlabel1;
        
        public string _Url
        {
            get
            {
                // Returns an empty string when the web control does not exist. The setter has no
                // such guard.
                if (txtWeb == null) return string.Empty;
                return txtWeb._Web;
            }
            set { txtWeb._Web = value; }
        }

        public frmSeleccionarUrl()
        {
            InitializeComponent();
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _Validado = true;
            // The empty check runs first, so a missing URL gets its own message instead of the
            // format message.
            if (string.IsNullOrEmpty(_Url) || !FUNCTIONS._Validar_Url(_Url))
            {
                FUNCTIONS._MessageBox(string.IsNullOrEmpty(_Url) ? "Debe informar una url." : "La url introducida, no tiene el formato correcto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _Validado = false;
            }
        }

        private void frmSeleccionarUrl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks every close, including Salir and the window's close box, until a later click
            // sets the flag back to true.
            if (!_Validado)
            {
                e.Cancel = true;
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Clears a failed accept, so cancelling always lets the dialog close.
            _Validado = true;
        }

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
            this.txtWeb = new brinoria.txtbox.UserControls.txtWeb();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(390, 92);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(422, 125);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(265, 92);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtWeb
            // 
            this.txtWeb._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtWeb._MaxLength = 32767;
            this.txtWeb._Web = "";
            this.txtWeb.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtWeb.Location = new System.Drawing.Point(36, 42);
            this.txtWeb.Name = "txtWeb";
            this.txtWeb.Size = new System.Drawing.Size(474, 23);
            this.txtWeb.TabIndex = 3;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(36, 22);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(25, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Url";
            // 
            // frmSeleccionarUrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 148);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.txtWeb);
            this.Name = "frmSeleccionarUrl";
            this.Text = "Seleccionar url";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSeleccionarUrl_FormClosing);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.txtWeb, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
