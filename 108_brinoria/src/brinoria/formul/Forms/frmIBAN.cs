// Written from its callers (the bank account boxes of txtCuentaBancaria): the dialog that shows
// and edits one bank account kept in a dictionary with the keys "tipocta" (IBAN or CCC), "iban"
// (country letters and check digits), "cuentaiban" and "swift". The boxes pass their own
// dictionary and read it back after the dialog closes, so Aceptar writes into that same object.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmIBAN : FormDialog
    {
        #region Variables globales
        private Dictionary<string, object> _dicBanco;
        private bool _lPermitirEdicion;
        #endregion

        #region Constructores
        public frmIBAN()
        {
            InitializeComponent();
        }

        public frmIBAN(ref Dictionary<string, object> tdicBanco, bool tlPermitirEdicion)
            : this()
        {
            _dicBanco = tdicBanco;
            _lPermitirEdicion = tlPermitirEdicion;
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// The account belongs to a direct-debit mandate that has already been processed: it is
        /// shown but cannot be changed here.
        /// </summary>
        public bool _IbanMandadoProcesado { get; set; }

        /// <summary>
        /// The account belongs to a direct-debit mandate: changing it asks for confirmation.
        /// </summary>
        public bool _IbanMandato { get; set; }
        #endregion

        #region Métodos privados
        private string _Valor(string tcClave)
        {
            if (_dicBanco == null || !_dicBanco.ContainsKey(tcClave) || _dicBanco[tcClave] == null)
                return "";
            return Convert.ToString(_dicBanco[tcClave]).Trim();
        }

        /// <summary>
        /// The program's checks of an account, as the import of bank accounts makes them: its
        /// length for the country, the Spanish account's check digits (entity, branch, DC and
        /// account in the first 4, 4, 2 and 10 characters) and, for an IBAN, the two check digits
        /// after the country. An empty account is not checked.
        /// </summary>
        private bool _ValidarCuenta(string tcTipoCta, string tcIban, string tcCuentaIban, ref string tcMensaje)
        {
            if (string.IsNullOrWhiteSpace(tcCuentaIban))
                return true;
            string lcPais = tcIban.PadRight(4).Substring(0, 2).Trim(), lcDigitoIban = tcIban.PadRight(4).Substring(2, 2).Trim();
            string lcCuenta = tcCuentaIban.PadRight(20);
            string lcEntidad = lcCuenta.Substring(0, 4), lcSucursal = lcCuenta.Substring(4, 4), lcDigCon = lcCuenta.Substring(8, 2), lcCtaCuenta = lcCuenta.Substring(10).Trim();
            if (brinoria.functions.FUNCTIONS._CtaSuperaLongitudMaxima(lcPais, lcDigitoIban, lcEntidad, lcSucursal, lcDigCon, lcCtaCuenta))
            {
                tcMensaje = "La longitud de la cuenta introducida supera la longitud establecida en el país.";
                return false;
            }
            if (!brinoria.functions.FUNCTIONS._Digito_Control_Cta(lcPais, lcEntidad, lcSucursal, lcDigCon, lcCtaCuenta, ref tcMensaje))
                return false;
            string lcDigitoCalculado = brinoria.functions.FUNCTIONS._Digito_Control_Iban(lcPais, lcEntidad, lcSucursal, lcDigCon, lcCtaCuenta);
            if (tcTipoCta == "IBAN" && lcDigitoCalculado != lcDigitoIban)
            {
                tcMensaje = "El dígito de control IBAN que sigue al código de país es incorrecto. El dígito control IBAN correcto es " + lcDigitoCalculado + ".";
                return false;
            }
            return true;
        }
        #endregion

        #region Evento on load
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ewcmbTipoCta.SelectedItem = _Valor("tipocta").ToUpper() == "CCC" ? "CCC" : "IBAN";
            ewtxtIban.Text = _Valor("iban");
            ewtxtCuentaIban.Text = _Valor("cuentaiban");
            ewtxtSwift.Text = _Valor("swift");

            bool llEditable = _lPermitirEdicion && !_IbanMandadoProcesado && _dicBanco != null;
            ewcmbTipoCta.Enabled = llEditable;
            ewtxtIban.ReadOnly = ewtxtCuentaIban.ReadOnly = ewtxtSwift.ReadOnly = !llEditable;
            btDocAceptar1.Enabled = llEditable;
            ewlblMandato.Visible = _IbanMandadoProcesado;
        }
        #endregion

        #region Evento click botón aceptar
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string lcTipoCta = Convert.ToString(ewcmbTipoCta.SelectedItem);
            string lcIban = ewtxtIban.Text.Trim().ToUpper();
            string lcCuentaIban = ewtxtCuentaIban.Text.Replace(" ", "").Trim().ToUpper();
            string lcSwift = ewtxtSwift.Text.Trim().ToUpper();

            string lcMensaje = "";
            if (!_ValidarCuenta(lcTipoCta, lcIban, lcCuentaIban, ref lcMensaje))
            {
                this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.None;
                return;
            }

            bool llCambiada = lcIban != _Valor("iban").ToUpper() || lcCuentaIban != _Valor("cuentaiban").ToUpper();
            if (_IbanMandato && llCambiada &&
                this._MessageBox("La cuenta bancaria está asociada a un mandato. ¿Desea modificarla?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                DialogResult = DialogResult.None;
                return;
            }

            _dicBanco["tipocta"] = lcTipoCta;
            _dicBanco["iban"] = lcIban.PadRight(4);
            _dicBanco["cuentaiban"] = lcCuentaIban.PadRight(50);
            _dicBanco["swift"] = lcSwift.PadRight(11);
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
