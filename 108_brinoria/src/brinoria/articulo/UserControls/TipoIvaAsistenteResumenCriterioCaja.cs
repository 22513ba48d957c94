/*
 * A step of the VAT-type wizard that shows the type's code and name read-only and four account
 * pickers: pending soportado, pending repercutido and their recargo counterparts. Assigning
 * _DatosIva copies code and name into the text boxes, rebinds each picker's _Codigo to its
 * matching property on the data object, and shows the recargo rows only when recargo applies. On
 * Load, the pickers get their validation and auto-creation switched off, a browse filter on a
 * three-character prefix, and a pre-change hook that checks each candidate code through
 * _ComprobarIva. _DatosIva must be set before Load fires, since the handler reads _oDatos
 * directly.
 */
using System;
using System.Windows.Forms;
using brinoria.articulo.Clases;
using brinoria.functions;
using brinoria.txtbox.UserControls;

namespace brinoria.articulo.UserControls
{
    public partial class TipoIvaAsistenteResumenCriterioCaja : brinoria.articulo.Clases.DatosAsiententeIvaBase, IDatosAsiententeIva
    {
        public TipoIvaAsistenteResumenCriterioCaja() {
            InitializeComponent();
        }

        /// <summary>
        /// Obtenr o asignar los datos
        /// </summary>
        public override brinoria.articulo.Clases.DatosIva _DatosIva
        {
            get
            {
                return _oDatos;
            }
            set
            {
                _oDatos = value;

                ewCodigo.Text = _oDatos._Codigo;
                ewNombre.Text = _oDatos._Nombre;

                // Bindings are rebuilt only once the tested picker exists. Clear comes first
                // because WinForms rejects a second binding on the same _Codigo property when a
                // new data object arrives.
                if (txtCuentaReper.Created)
                {
                    txtCuentaSopor.DataBindings.Clear();
                    txtCuentaSopor.DataBindings.Add("_Codigo", _oDatos, "_CuentaSoportadoPte");
                }

                if (txtCuentaReper.Created)
                {
                    txtCuentaReper.DataBindings.Clear();
                    txtCuentaReper.DataBindings.Add("_Codigo", _oDatos, "_CuentaRepercutidoPte");
                }

                if (txtCuentaRecargoSopor.Created)
                {
                    txtCuentaRecargoSopor.DataBindings.Clear();
                    txtCuentaRecargoSopor.DataBindings.Add("_Codigo", _oDatos, "_CuentaRecargoSoportadoPte");
                }

                if (txtCuentaRecargoReper.Created)
                {
                    txtCuentaRecargoReper.DataBindings.Clear();
                    txtCuentaRecargoReper.DataBindings.Add("_Codigo", _oDatos, "_CuentaRecargoRepercutidoPte");
                }

                // Both recargo rows share one condition. For example, _AplicaRecargo true with
                // _Recargo 0 hides them, and so does _AplicaRecargo false at any rate.
                ewPanelCuentaRecargoReper.Visible = _oDatos._AplicaRecargo && _oDatos._Recargo > 0;
                ewPanelCuentaRecargoSopor.Visible = _oDatos._AplicaRecargo && _oDatos._Recargo > 0;
            }
        }

        /// <summary>
        /// Al cambiar una cuenta
        /// </summary>
        /// <param name="tcValorCandidato"></param>
        /// <param name="tlOk"></param>
        /// <param name="toTipoCuenta"></param>
        private void _Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk, DatosIva.TipoCuenta toTipoCuenta)
        {
            // This runs before a picker accepts a typed or chosen code, and checks the code
            // against the given account kind. On rejection the data object's message is shown and
            // tlOk is set to false so the picker keeps its old value. A message containing
            // "Expenses" in any case gets the information icon; any other message gets the
            // exclamation icon.
            if (!_oDatos._ComprobarIva(tcValorCandidato, toTipoCuenta))
            {
                if(!string.IsNullOrEmpty(_oDatos._ErroMessage) && _oDatos._ErroMessage.IndexOf("Expenses", StringComparison.OrdinalIgnoreCase) >= 0)
                    FUNCTIONS._MessageBox(
                        _oDatos._ErroMessage,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK,
                        true);
                else
                    FUNCTIONS._MessageBox(
                        _oDatos._ErroMessage,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK,
                        true);
                tlOk = false;
            }
        }

        /// <summary>
        /// Escapa las comillas simples de un valor para usarlo en una condición
        /// </summary>
        private static string _EscaparValor(string tcValor)
        {
            // Doubles each single quote so the value can sit inside the quoted literal built in
            // Load; for example O'B becomes O''B. A null stays null, and concatenating it yields
            // an empty literal ''.
            return tcValor == null ? null : tcValor.Replace("'", "''");
        }

        private void TipoIvaAsistenteResumenDatos_Load(object sender, EventArgs e)
        {
            // These override the designer setting of true for auto-creation, so an unknown code
            // never opens a maintenance form from here.
            txtCuentaSopor._Validar_Codigo = false;
            txtCuentaReper._Validar_Codigo = false;

            txtCuentaRecargoSopor._Validar_Codigo = false;
            txtCuentaRecargoReper._Validar_Codigo = false;

            txtCuentaSopor._CrearManteSiCodigoNoExiste = false;
            txtCuentaReper._CrearManteSiCodigoNoExiste = false;
            txtCuentaRecargoSopor._CrearManteSiCodigoNoExiste = false;
            txtCuentaRecargoReper._CrearManteSiCodigoNoExiste = false;

            // Each browser lists only codes whose first three characters equal the pending-account
            // prefix. When that prefix is null, empty or whitespace, the general prefix is used
            // instead; for example, _IvaPendSop3 "  " falls back to _IvaSop3.
            txtCuentaSopor._Browser_Condicion = "LEFT(CODIGO,3) = '" + _EscaparValor(string.IsNullOrWhiteSpace(_oDatos._IvaPendSop3) ? _oDatos._IvaSop3 : _oDatos._IvaPendSop3) + "'";
            txtCuentaReper._Browser_Condicion = "LEFT(CODIGO,3) = '" + _EscaparValor(string.IsNullOrWhiteSpace(_oDatos._IvaPendRep3) ? _oDatos._IvaRep3 : _oDatos._IvaPendRep3) + "'";
            txtCuentaRecargoSopor._Browser_Condicion = "LEFT(CODIGO,3) = '" + _EscaparValor(string.IsNullOrWhiteSpace(_oDatos._IvaRecPendSop3) ? _oDatos._IvaRecSop3 : _oDatos._IvaRecPendSop3) + "'";
            txtCuentaRecargoReper._Browser_Condicion = "LEFT(CODIGO,3) = '" + _EscaparValor(string.IsNullOrWhiteSpace(_oDatos._IvaRecPendRep3) ? _oDatos._IvaRecRep3 : _oDatos._IvaRecPendRep3) + "'";

            // Each anonymous delegate adapts the picker's event and adds that picker's account
            // kind, so a single check method serves all four pickers.
            this.txtCuentaSopor._Codigo_Cambiado_Before_Extended += delegate (object cuenta, string tcValorCandidato, ref bool tlOk)
            {
                this._Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.PTE_SOPORTADO);
            };

            this.txtCuentaReper._Codigo_Cambiado_Before_Extended += delegate (object cuenta, string tcValorCandidato, ref bool tlOk)
            {
                this._Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.PTE_REPERCUTIDO);
            };

            this.txtCuentaRecargoSopor._Codigo_Cambiado_Before_Extended += delegate (object cuenta, string tcValorCandidato, ref bool tlOk)
            {
                this._Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.PTE_RECARGO_SOPORTADO);
            };

            this.txtCuentaRecargoReper._Codigo_Cambiado_Before_Extended += delegate (object cuenta, string tcValorCandidato, ref bool tlOk)
            {
                this._Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.PTE_RECARGO_REPERCUTIDO);
            };

            // Sizes the code box to fit DatosIva._LenCodigo wide characters in the current font;
            // for example, a length of 4 measures "MMMM".
            System.Drawing.Size textSize = TextRenderer.MeasureText(new String('M', DatosIva._LenCodigo), Font);

            ewCodigo.Width = textSize.Width;

            txtCuentaSopor.Focus();
        }
    }
}
