/*
 * Dialog that lets the user pick an account and a reference, and leaves the result in _Codigo and
 * _Referencia for the caller after Close. Focus loss, validation and Accept each copy the account
 * control's code and then the reference text into these properties. The code must be set first,
 * because the reference setter reads it. Accept refuses to close while either field is empty, and
 * Cancel clears both before closing.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.ComponentModel;
using gardenix.amortiza.Negocio.Mantes;

namespace gardenix.amortiza.Visual.Forms
{
    public partial class frmCambioCuenta : brinoria.formul.Forms.FormDialog
        {
            private string _cCodigo = string.Empty;
        private string _cReferencia = string.Empty;

        [Description("Código de cuenta"), DefaultValue("")]
        public string _Codigo
        {
            get
            {
                return this._cCodigo;
            }
            set
            {
                this._cCodigo = value;
            }
        }

        /// <summary>
        /// A non-empty value is padded with zeros to ten characters, so "42" becomes "0000000042".
        /// An empty value with a non-blank _Codigo takes the reference from Partidas for that
        /// account; otherwise the reference stays empty. The result is also written back into
        /// txtReferencia.
        /// </summary>
        public string _Referencia
        {
            get
            {
                return this._cReferencia;
            }
            set
            {
                string text = string.Empty;
                if (!string.IsNullOrEmpty(value))
                {
                    text = value.PadLeft(10, '0');
                }
                else if (!string.IsNullOrWhiteSpace(this._Codigo))
                {
                    text = "";
                    Partidas mante = new Partidas();
                    mante._Cuenta = this._Codigo;
                    text = mante._Obtener_Numero_Referencia();
                }
                value = text;
                this._cReferencia = value;
                this.txtReferencia.Text = value;
            }
        }
        public frmCambioCuenta()
            {
                this.InitializeComponent();
                // Limits the account browser to codes whose first three characters are a nivel3
                // code with amortiza = 1.
                this.txtCuenta._Browser_Condicion = " left(CODIGO, 3) in (select codigo from " + DB.SQLDatabase("GESTION", "nivel3") + " where amortiza = 1) ";

                this.txtReferencia.Validated += new EventHandler(this.TxtReferencia_Validated);
                this.txtReferencia.LostFocus += new EventHandler(this.TxtReferencia_LostFocus);
                this._MostrarAccesoFavoritos = false;
                this._MostrarCrearAccesoDirecto = false;
                this._MostrarGestionAccesos = false;
                this.btDocCancelar1.Click += new EventHandler(this.BtDocCancelar1_Click);
            }
        private void TxtReferencia_LostFocus(object sender, EventArgs e)
        {
            this._Codigo = this.txtCuenta._Codigo;
            this._Referencia = this.txtReferencia.Text;
        }

        private void TxtReferencia_Validated(object sender, EventArgs e)
        {

            this._Codigo = this.txtCuenta._Codigo;
            this._Referencia = this.txtReferencia.Text;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Checked on the controls before the properties are updated, so missing input keeps
            // the dialog open.
            if (string.IsNullOrEmpty(this.txtCuenta._Codigo.ToString().Trim()) || string.IsNullOrEmpty(this.txtReferencia.Text))
            {
                FUNCTIONS._MessageBox("No se puede cambiar la cuenta al no indicar cuenta y referencia", "Cambiar cuenta", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, null);
                return;
            }
            this._Codigo = this.txtCuenta._Codigo;
            this._Referencia = this.txtReferencia.Text;
            this.Close();
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            // _Codigo is cleared first so the empty reference does not trigger a Partidas lookup.
            this._Codigo = "";
            this._Referencia = "";
            this.Close();
        }
    }
}
