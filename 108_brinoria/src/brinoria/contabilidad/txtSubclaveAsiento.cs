/*
 * Two-character subkey box for accounting entries that upper-cases input and accepts only ASCII
 * letters, digits and backspace. _Codigo returns the trimmed text and writes whatever it is given
 * unchanged.
 */
using System;
using brinoria.functions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace brinoria.contabilidad
{
    #region " Controles de txtSubclaveAsiento "

    public class txtSubclaveAsiento : System.Windows.Forms.UserControl
    {
        private IContainer components;
        private brinoria.objetos.ewtextbox ewtextboxSubclave;




        public txtSubclaveAsiento()
        {
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                // Overrides the designer's MaxLength of 3, so at run time at most two characters
                // can be typed.
                this.ewtextboxSubclave.MaxLength = 2;
                this.ewtextboxSubclave.CharacterCasing = CharacterCasing.Upper;
                this.SubscripcionEventos();
                
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Codigo
        {
            get { return ewtextboxSubclave.Text.Trim(); }
            set
            {
                ewtextboxSubclave.Text = value;
            }
        }

        private void SubscripcionEventos()
        {
            this.ewtextboxSubclave.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxSubclave_KeyPress);
        }    

        private void ewtextboxSubclave_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (character 8) is let through so the user can delete.
            if (e.KeyChar == 8) return;
            
            string pattern = "^[A-Za-z0-9]";
            // Any other key that is not an ASCII letter or digit, including Enter and other
            // control characters, is marked handled and is not inserted.
            if (!Regex.IsMatch(e.KeyChar.ToString(), pattern))
            {
                e.Handled = true;
            }
        }

        #region " Component Designer generated code "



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
            this.ewtextboxSubclave = new brinoria.objetos.ewtextbox();
            this.SuspendLayout();
            // 
            // ewtextboxSubclave
            // 
            this.ewtextboxSubclave._CanChangeStyle = false;
            this.ewtextboxSubclave._NoMostrarTecladoTactil = false;
            this.ewtextboxSubclave._PasswordChar = '\0';
            this.ewtextboxSubclave._SoloNumeros = false;
            this.ewtextboxSubclave._Tactil_Teclat_Numeric = false;
            this.ewtextboxSubclave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxSubclave.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxSubclave.Location = new System.Drawing.Point(0, 0);
            this.ewtextboxSubclave.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ewtextboxSubclave.MaxLength = 3;
            this.ewtextboxSubclave.Name = "ewtextboxSubclave";
            this.ewtextboxSubclave.Size = new System.Drawing.Size(52, 25);
            this.ewtextboxSubclave.TabIndex = 1;
            // 
            // txtSubclaveAsiento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtextboxSubclave);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "txtSubclaveAsiento";
            this.Size = new System.Drawing.Size(52, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }

    #endregion
}
