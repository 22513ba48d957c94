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
