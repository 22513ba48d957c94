/*
 * Shows one tax type's code, name and ledger accounts as a wizard step, binding four account
 * pickers to a DatosIva object and checking each candidate account through it before accepting it.
 * Assigning _DatosIva fills the read-only code and name, rebinds the pickers, shows or hides the
 * surcharge rows and maps the object's tax kind into _TipoImpuesto, whose setter writes the kind
 * back and relabels the account captions. The Load handler reads _oDatos, so _DatosIva must be
 * assigned before the control loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.articulo.Clases;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace brinoria.articulo.UserControls
{
    public partial class TipoIvaAsistenteResumenCuentas : DatosAsiententeIvaBase, IDatosAsiententeIva
    {
        /// <summary>
        /// Starts at NO_SELECCIONADO, so the first assignment of IVA, IGIC or IPSI counts as a
        /// change and runs the _TipoImpuesto setter.
        /// </summary>
        DatosIva.TipoImpuesto _oTipoImpuesto = DatosIva.TipoImpuesto.NO_SELECCIONADO;

        public TipoIvaAsistenteResumenCuentas()
        {
            InitializeComponent();
        }

        public override Clases.DatosIva _DatosIva
        {
            get
            {
                return _oDatos;
            }
            set
            {
                _oDatos = value;

                // The designer leaves these two boxes disabled, so code and name are display-only
                // here.
                ewCodigo.Text = _oDatos._Codigo;
                ewNombre.Text = _oDatos._Nombre;

                //Cuentas  -------------------------------------------------------  
                if (txtCuentaSopor.Created)
                {
                    // Clearing first drops any binding to a previous DatosIva, since adding a
                    // second binding on _Codigo would throw. Binding is skipped while the picker's
                    // handle is not yet created.
                    txtCuentaSopor.DataBindings.Clear();
                    txtCuentaSopor.DataBindings.Add("_Codigo", _oDatos, "_CuentaSoportado");
                }

                if (txtCuentaReper.Created)
                {
                    txtCuentaReper.DataBindings.Clear();
                    txtCuentaReper.DataBindings.Add("_Codigo", _oDatos, "_CuentaRepercutido");
                }

                if (txtCuentaRecargoSopor.Created)
                {
                    txtCuentaRecargoSopor.DataBindings.Clear();
                    txtCuentaRecargoSopor.DataBindings.Add("_Codigo", _oDatos, "_CuentaRecargoSoportado");
                }

                if (txtCuentaRecargoReper.Created)
                {
                    txtCuentaRecargoReper.DataBindings.Clear();
                    txtCuentaRecargoReper.DataBindings.Add("_Codigo", _oDatos, "_CuentaRecargoRepercutido");
                }

                // Both surcharge rows share one rule: they show only when the surcharge applies
                // and its rate is positive, so _AplicaRecargo true with _Recargo 0 hides them.
                ewPanelCuentaRecargoReper.Visible = _oDatos._AplicaRecargo && _oDatos._Recargo > 0;
                ewPanelCuentaRecargoSopor.Visible = _oDatos._AplicaRecargo && _oDatos._Recargo > 0;

                // Maps TipoIVA.TipoImpuesto to DatosIva.TipoImpuesto; any other value becomes
                // NO_SELECCIONADO.
                switch (_oDatos._Tipo)
                {
                    case TipoIVA.TipoImpuesto.IVA:
                        _TipoImpuesto = DatosIva.TipoImpuesto.IVA;
                        break;
                    case TipoIVA.TipoImpuesto.IGIC:
                        _TipoImpuesto = DatosIva.TipoImpuesto.IGIC;
                        break;
                    case TipoIVA.TipoImpuesto.IPSI:
                        _TipoImpuesto = DatosIva.TipoImpuesto.IPSI;
                        break;
                    default:
                        _TipoImpuesto = DatosIva.TipoImpuesto.NO_SELECCIONADO;
                        break;
                }
            }
        }

        #region validaciones

        /// <summary>
        /// Shared check for all four pickers. toTipoCuenta tells _ComprobarIva which account is
        /// being tested, and setting tlOk to false rejects the candidate code.
        /// </summary>
        private void _Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk, DatosIva.TipoCuenta toTipoCuenta)
        {
            if (!_oDatos._ComprobarIva(tcValorCandidato, toTipoCuenta))
            {
                // Messages containing "Expenses" in any case get the information icon; every other
                // message gets the warning icon.
                if (!string.IsNullOrEmpty(_oDatos._ErroMessage) && _oDatos._ErroMessage.IndexOf("Expenses", StringComparison.OrdinalIgnoreCase) >= 0)
                    FUNCTIONS._MessageBox(_oDatos._ErroMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                else
                    FUNCTIONS._MessageBox(_oDatos._ErroMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                tlOk = false;
            }
        }

        #endregion

        #region automatismos

        DatosIva.TipoImpuesto _TipoImpuesto
        {
            get
            {
                return _oTipoImpuesto;
            }
            set
            {
                // Only a real change runs the body, so setting the same kind twice neither
                // rewrites _oDatos._Tipo nor redraws the labels.
                if (_oTipoImpuesto != value)
                {
                    _oTipoImpuesto = value;
                    switch (_oTipoImpuesto)
                    {
                        case DatosIva.TipoImpuesto.IVA:
                            _oDatos._Tipo = TipoIVA.TipoImpuesto.IVA;
                            break;
                        case DatosIva.TipoImpuesto.IGIC:
                            _oDatos._Tipo = TipoIVA.TipoImpuesto.IGIC;
                            break;
                        case DatosIva.TipoImpuesto.IPSI:
                            _oDatos._Tipo = TipoIVA.TipoImpuesto.IPSI;
                            break;
                        // NO_SELECCIONADO is stored on the data as IVA.
                        default:
                            _oDatos._Tipo = TipoIVA.TipoImpuesto.IVA;
                            break;
                    }
                    // Fills the designer's "{0}" caption with the kind, so IGIC gives "Cta. IGIC
                    // soportado:", on both the main and ISP labels.
                    ewLabelSopor.Text = string.Format("Cta. {0} soportado:", _oDatos._Tipo);
                    ewLabelSoporISP.Text = string.Format("Cta. {0} soportado:", _oDatos._Tipo);
                    ewLabelReper.Text = string.Format("Cta. {0} repercutido:", _oDatos._Tipo);
                    ewLabelReperISP.Text = string.Format("Cta. {0} repercutido:", _oDatos._Tipo);
                }
            }
        }

        #endregion

        private void TipoIvaAsistenteResumenDatos_Load(object sender, EventArgs e)
        {
            // Validation is moved to the _Codigo_Cambiado_Before_Extended handlers below, and
            // unknown codes open no creation screen.
            txtCuentaSopor._Validar_Codigo = false;
            txtCuentaReper._Validar_Codigo = false;
            txtCuentaRecargoSopor._Validar_Codigo = false;
            txtCuentaRecargoReper._Validar_Codigo = false;

            txtCuentaSopor._CrearManteSiCodigoNoExiste = false;
            txtCuentaReper._CrearManteSiCodigoNoExiste = false;
            txtCuentaRecargoSopor._CrearManteSiCodigoNoExiste = false;
            txtCuentaRecargoReper._CrearManteSiCodigoNoExiste = false;

            // Restricts each browser to codes whose first three characters equal the stored
            // prefix; single quotes are doubled for the SQL literal, so a prefix ab' becomes
            // 'ab'''. A null prefix gives an empty literal.
            txtCuentaSopor._Browser_Condicion = $"LEFT(CODIGO,3) = '{_oDatos._IvaSop3?.Replace("'", "''")}'";
            txtCuentaReper._Browser_Condicion = $"LEFT(CODIGO,3) = '{_oDatos._IvaRep3?.Replace("'", "''")}'";
            txtCuentaRecargoSopor._Browser_Condicion = $"LEFT(CODIGO,3) = '{_oDatos._IvaRecSop3?.Replace("'", "''")}'";
            txtCuentaRecargoReper._Browser_Condicion = $"LEFT(CODIGO,3) = '{_oDatos._IvaRecRep3?.Replace("'", "''")}'";

            // Each lambda adapts the picker's three-argument event to the shared check, adding
            // which account it guards.
            txtCuentaSopor._Codigo_Cambiado_Before_Extended += (object cuenta, string tcValorCandidato, ref bool tlOk) => _Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.SOPORTADO);
            txtCuentaReper._Codigo_Cambiado_Before_Extended += (object cuenta, string tcValorCandidato, ref bool tlOk) => _Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.REPERCUTIDO);
            txtCuentaRecargoSopor._Codigo_Cambiado_Before_Extended += (object cuenta, string tcValorCandidato, ref bool tlOk) => _Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.RECARGO_SOPORTADO);
            txtCuentaRecargoReper._Codigo_Cambiado_Before_Extended += (object cuenta, string tcValorCandidato, ref bool tlOk) => _Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.RECARGO_REPERCUTIDO);

            //Establecemos el visual simplificado para que solo se muestren los tipos de IVA normal.
            ewFlowLayoutPanelISP.Visible = false;
            // Hides the ISP title and its block of fields.
            ewPanelTituloISP.Visible = false;

            // Sizes the code box for _LenCodigo wide glyphs; with _LenCodigo 3 it is as wide as
            // "MMM" drawn in this control's font.
            Size textSize = TextRenderer.MeasureText(new string('M', DatosIva._LenCodigo), Font);
            ewCodigo.Width = textSize.Width;

            txtCuentaSopor.Focus();
        }
    }
}
