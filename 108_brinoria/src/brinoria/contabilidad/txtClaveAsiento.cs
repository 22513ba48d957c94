/*
 * Provides a one-character entry key field that accepts only letters and shows them in upper case.
 * Outside design mode, the constructor sets the length limit and casing and subscribes the key
 * filter. _Codigo reads the text with surrounding spaces trimmed and writes it back as given.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    public class txtClaveAsiento : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ewtextbox ewtextboxClave;

        #region Constructores
        public txtClaveAsiento()
        {
            InitializeComponent();

            // The length limit, casing and key filter are applied only at run time, so the
            // designer does not run this setup.
            if (!DesignMode)
            {
                ewtextboxClave.MaxLength = 1;
                ewtextboxClave.CharacterCasing = CharacterCasing.Upper;

                SubscripcionEventos();
            }
        }
        #endregion

        #region Propiedades Públicas
        //Hidden borra de la lista de propiedades pero la propiedad se sigue enlazando
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Codigo
        {
            // Trimming means a field holding only a space reads as an empty code.
            get { return ewtextboxClave.Text.Trim(); }
            set { ewtextboxClave.Text = value; }
        }
        #endregion

        #region Métodos Privados
        private void SubscripcionEventos()
        {
            this.ewtextboxClave.KeyPress += new KeyPressEventHandler(this.ewtextboxClave_KeyPress);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Marks every key except backspace as handled unless it is an ASCII letter. For example,
        /// "7" and "ñ" are rejected, while "b" is accepted and shown as "B".
        /// </summary>
        private void ewtextboxClave_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8)
            {
                //8 es la tecla de retroceso
                string cTeclaPulsada = e.KeyChar.ToString();

                // The pattern tests only the single pressed character, and only the ranges A-Z and
                // a-z.
                if (!Regex.IsMatch(cTeclaPulsada, @"^[A-Za-z]"))
                {
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region Código generado por el diseñador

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
            this.ewtextboxClave = new ewtextbox();
            this.SuspendLayout();
            // 
            // ewtextboxClave
            // 
            this.ewtextboxClave._CanChangeStyle = false;
            this.ewtextboxClave._NoMostrarTecladoTactil = false;
            this.ewtextboxClave._PasswordChar = '\0';
            this.ewtextboxClave._SoloNumeros = false;
            this.ewtextboxClave._Tactil_Teclat_Numeric = false;
            this.ewtextboxClave.Dock = DockStyle.Fill;
            this.ewtextboxClave.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewtextboxClave.Location = new Point(0, 0);
            this.ewtextboxClave.Margin = new Padding(3, 4, 3, 4);
            this.ewtextboxClave.MaxLength = 1;
            this.ewtextboxClave.Name = "ewtextboxClave";
            this.ewtextboxClave.Size = new Size(26, 25);
            this.ewtextboxClave.TabIndex = 0;
            // 
            // txtClaveAsiento
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewtextboxClave);
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "txtClaveAsiento";
            this.Size = new Size(26, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
