// Written from its callers (ClientesPaginaCondiPagoEFactura, frmDatosFraElectronicaDoc): picks
// the company bank account where e-invoices are paid, from
// CuentaBancaria._CuentaBancariasIngresosFraElectronica; its code is bound as _CodigoCuentaBancaria.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.cliente.UserControls
{
    public class CuentaBancariaIngresoFraElectronica : UserControl
    {
        private readonly ComboBox cmbCuenta = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly Label lbIban = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24 };
        private bool _lSoloCuentasConIBanDeclarado;
        private bool _lFormatoUnaLinea;
        private bool _lReadOnly;
        private string _cCodigoCuentaBancaria = string.Empty;

        /// <summary>Raised when the chosen account changes, so a binding writes the code back.</summary>
        public event EventHandler _CodigoCuentaBancariaChanged;

        public CuentaBancariaIngresoFraElectronica()
        {
            this.Controls.Add(lbIban);
            this.Controls.Add(cmbCuenta);
            cmbCuenta.SelectedIndexChanged += (s, e) =>
            {
                DataRowView loFila = cmbCuenta.SelectedItem as DataRowView;
                lbIban.Text = loFila == null ? string.Empty : Convert.ToString(loFila["cuentaiban"]).Trim();
                string lcCodigo = loFila == null ? string.Empty : Convert.ToString(loFila["codigo_t"]);
                if (lcCodigo != _cCodigoCuentaBancaria)
                {
                    _cCodigoCuentaBancaria = lcCodigo;
                    _CodigoCuentaBancariaChanged?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        /// <summary>Only accounts with an IBAN are listed (plus the company default one).</summary>
        public bool _SoloCuentasConIBanDeclarado
        {
            get { return _lSoloCuentasConIBanDeclarado; }
            set { _lSoloCuentasConIBanDeclarado = value; if (!this.DesignMode) this._Cargar(); }
        }

        /// <summary>One line shows the name and the IBAN together; otherwise the IBAN goes below.</summary>
        public bool _FormatoUnaLinea
        {
            get { return _lFormatoUnaLinea; }
            set { _lFormatoUnaLinea = value; lbIban.Visible = !value; if (!this.DesignMode) this._Cargar(); }
        }

        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set { _lReadOnly = value; cmbCuenta.Enabled = !value; }
        }

        [Bindable(true)]
        public string _CodigoCuentaBancaria
        {
            get { return _cCodigoCuentaBancaria; }
            set
            {
                _cCodigoCuentaBancaria = (value ?? string.Empty).Trim();
                cmbCuenta.SelectedValue = _cCodigoCuentaBancaria;
            }
        }

        public void _BloquearControles(bool tlReadOnly)
        {
            this._ReadOnly = tlReadOnly;
        }

        private void _Cargar()
        {
            DataTable ldtCuentas = new brinoria.contabilidad.CuentaBancaria()._CuentaBancariasIngresosFraElectronica(_lSoloCuentasConIBanDeclarado);
            ldtCuentas.Columns.Add("texto", typeof(string), _lFormatoUnaLinea ? "TRIM(nombre) + ' ' + TRIM(cuentaiban)" : "TRIM(nombre)");
            ldtCuentas.Columns.Add("codigo_t", typeof(string), "TRIM(codigo)");
            cmbCuenta.DisplayMember = "texto";
            cmbCuenta.ValueMember = "codigo_t";
            cmbCuenta.DataSource = ldtCuentas.DefaultView;
            cmbCuenta.SelectedValue = _cCodigoCuentaBancaria;
        }
    }
}
