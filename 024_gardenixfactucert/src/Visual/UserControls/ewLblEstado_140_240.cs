/*
 * Shows a coloured status badge for a document's state in a tax-agency model. Assigning _Estado
 * stores the value and calls _Refrescar. On its first run, _Refrescar positions the label
 * according to the host form's name. It then sets the text, background colour and visibility for
 * the current state. The model name in the text comes from the FactuCert configuration at
 * construction time.
 */
using brinoria.objetos;
using brinoria.interficies;
using CallaBex.S50.Modelos.Clases;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace gardenix.factucert.Visual.UserControls
{
    public class ewLblEstado_140_240 : UserControl
    {
        private IContainer components = null;
        private ewlabel ewlabelEstado;

        #region Propiedades

        private EstadoAEATModelos? _enumEstado = null;
        public EstadoAEATModelos? _Estado
        {
            get { return this._enumEstado; }
            set
            {
                // The first assignment always refreshes, even when it repeats the initial null, so
                // a new control shows or hides itself from its first value. Later assignments
                // refresh only when the value changes.
                if (_enumEstado != value || _bPrimeraCarga)
                {
                    _bPrimeraCarga = false;
                    this._enumEstado = value;
                    _Refrescar();
                }
            }
        }
        #endregion

        private string _nombreForm = "";
        /// <summary>
        /// Read once when the control is created; later configuration changes do not reach the
        /// badge text.
        /// </summary>
        private string _cModelo = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo;
        private bool _bPrimeraCarga = true;

        public ewLblEstado_140_240()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Posiciona el título según el formulario. Ejecutar sólo la primera vez que se pasa el estado.
        /// </summary>
        private void PosicionarTitulo()
        {
            // La primera vez comprobar el formulario para posicionar el título
            if (string.IsNullOrEmpty(_nombreForm))
            {
                // The lowercased form name is cached, so this lookup and repositioning happen only
                // while _nombreForm is still empty.
                Form oForm = this.FindForm();
                _nombreForm = oForm.Name.ToLower();
                // Salvo en el formulario de asientos, el título se sitúa más arriba
                if (_nombreForm != "frmasientos")     ewlabelEstado.Location = new Point(ewlabelEstado.Location.X, -1);
            }
        }
        /// <summary>
        /// Cumplimentar el contenido del label
        /// </summary>
        public void _Refrescar()
        {
            // La primera vez comprobar el formulario para posicionar el título
            PosicionarTitulo();

            Color cColorVerde = Color.FromArgb(110, 174, 53);
            Color cColorNaranja = Color.FromArgb(245, 154, 0);
            Color cColorRojo = Color.FromArgb(246, 82, 82);

            // The text is always white, and each state picks the background. Rejected and pending
            // are red, accepted and sent by third parties are green, and accepted with errors is
            // orange. Only the third-party state leaves out the model name.
            ewlabelEstado._PropiedadesDeEstilos._ColorFuente = Color.White;
            EstadoAEATModelos? enumEstado = this._enumEstado;
            if (enumEstado != null)
            {
                switch (enumEstado)
                {
                    case EstadoAEATModelos.Rechazada:
                        this.ewlabelEstado.Text = "Rechazada " + this._cModelo;
                        this.BackColor = this.ewlabelEstado.BackColor = cColorRojo;
                        this.Visible = true;
                        return;
                    case EstadoAEATModelos.Pendiente:
                        this.ewlabelEstado.Text = "Pendiente de envío  " + this._cModelo;
                        this.BackColor = this.ewlabelEstado.BackColor = cColorRojo;
                        this.Visible = true;
                        return;
                    case EstadoAEATModelos.Aceptada:
                        this.ewlabelEstado.Text = "Aceptada " + this._cModelo;
                        this.BackColor = this.ewlabelEstado.BackColor = cColorVerde;
                        this.Visible = true;
                        return;
                    case EstadoAEATModelos.AceptadaConErrores:
                        this.ewlabelEstado.Text = "Aceptada con errores " + this._cModelo;
                        this.BackColor = this.ewlabelEstado.BackColor = cColorNaranja;
                        this.Visible = true;
                        return;
                    case EstadoAEATModelos.EnviadaTerceros:
                        this.ewlabelEstado.Text = "Enviada por terceros";
                        this.BackColor = this.ewlabelEstado.BackColor = cColorVerde;
                        this.Visible = true;
                        return;
                }
            }
            // Reached when the state is null or has no case above, which hides the badge.
            this.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label starts at y=2; PosicionarTitulo moves it to y=-1 on any form other than
        /// frmasientos.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabelEstado = new ewlabel();
            this.SuspendLayout();
            // 
            // ewlabelEstado
            // 
            this.ewlabelEstado._Localizacion = LocalizacionOpcion.Si;
            this.ewlabelEstado.AutoSize = true;
            this.ewlabelEstado.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelEstado.Location = new Point(2, 2);
            this.ewlabelEstado.Name = "ewlabelEstado";
            this.ewlabelEstado.Size = new Size(92, 17);
            this.ewlabelEstado.TabIndex = 0;
            this.ewlabelEstado.Text = "ewlabelEstado";
            // 
            // ewLblEstado_140_240
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.ewlabelEstado);
            this.Name = "ewLblEstado_140_240";
            this.Size = new Size(161, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
