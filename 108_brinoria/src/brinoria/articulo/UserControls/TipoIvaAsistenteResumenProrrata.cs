using System;
using System.Windows.Forms;

using brinoria.articulo.Clases;

namespace brinoria.articulo.UserControls
{
    public partial class TipoIvaAsistenteResumenProrrata : DatosAsiententeIvaBase, IDatosAsiententeIva
    {
        /// <summary>
        /// Starts unselected, so the first IVA, IGIC or IPSI assignment always updates the labels.
        /// </summary>
        DatosIva.TipoImpuesto _oTipoImpuesto = DatosIva.TipoImpuesto.NO_SELECCIONADO;

        /// <summary>
        /// Constructor de la clase TipoIvaAsistenteResumenProrrata, inicializa los componentes del UserControl.
        /// </summary>
        public TipoIvaAsistenteResumenProrrata()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Manejador de eventos para el evento Load del UserControl, configura las propiedades iniciales de los controles.
        /// </summary>
        /// <param name="sender">El origen del evento.</param>
        /// <param name="e">Los datos del evento.</param>
        private void TipoIvaAsistenteResumenDatos_Load(object sender, EventArgs e)
        {
            // Code validation and creating a record for an unknown code are turned off here, so
            // account checks go only through the handlers below, each with its own account type.
            txtCuentaSopor._Validar_Codigo = false;
            txtCuentaSoportadoPteDev._Validar_Codigo = false;

            // No crear el mantenimiento si el código no existe
            txtCuentaSopor._CrearManteSiCodigoNoExiste = false;
            txtCuentaSoportadoPteDev._CrearManteSiCodigoNoExiste = false;

            // Establecer si la cuenta existe
            txtCuentaSopor._Codigo_Cambiado_Before_Extended += delegate(object cuenta, string tcValorCandidato, ref bool tlOk)
            {
                _Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.PRORRATA_SOPORTADO);
            };

            // Establecer si la cuenta existe
            txtCuentaSoportadoPteDev._Codigo_Cambiado_Before_Extended += delegate(object cuenta, string tcValorCandidato, ref bool tlOk)
            {
                _Codigo_Cambiado_Before_Extended(cuenta, tcValorCandidato, ref tlOk, DatosIva.TipoCuenta.PTE_PRORRATA_SOPORTADO);
            };

            // Asignar la Anchura según el tamaño fijo
            System.Drawing.Size grid = System.Windows.Forms.TextRenderer.MeasureText(new string('M', DatosIva._LenCodigo), this.Font);
            ewCodigo.Width = grid.Width;

            txtCuentaSopor.Focus();
        }

        #region Propiedades de la entidad

        private DatosIva.TipoImpuesto _TipoImpuesto
        {
            set
            {
                // Labels are rewritten only when the tax type changes, so assigning the same data
                // again leaves their text untouched.
                if (_oTipoImpuesto != value)
                {
                    _oTipoImpuesto = value;
                    // The label text comes from the tax type in _oDatos, so _oDatos must be
                    // assigned before this setter runs.
                    this.ewLabelSopor.Text = string.Format("Cta. {0} soportado no deducible:", _oDatos._Tipo);
                    this.ewLabelSoporPte.Text = string.Format("Cta. {0} soportado no deducible pdte. devengo:", _oDatos._Tipo);
                }
            }
            get { return _oTipoImpuesto; }
        }

        public override DatosIva _DatosIva
        {
            get { return _oDatos; }
            set
            {
                _oDatos = value;

                // Codigo y nombre
                ewCodigo.Text = _oDatos._Codigo;
                ewNombre.Text = _oDatos._Nombre;

                // Binding only once the control is created; if this setter runs before the handle
                // exists, the binding is not added here and the account box stays unbound until
                // the setter runs again.
                if (txtCuentaSopor.Created)
                {
                    // Clearing first keeps repeated assignments from adding a second binding to
                    // "_Codigo", which would throw or leave the box bound to an earlier data
                    // object.
                    txtCuentaSopor.DataBindings.Clear();
                    txtCuentaSopor.DataBindings.Add("_Codigo", _oDatos, "_CuentaSoportadoProrrata");
                }

                if (txtCuentaSoportadoPteDev.Created)
                {
                    txtCuentaSoportadoPteDev.DataBindings.Clear();
                    txtCuentaSoportadoPteDev.DataBindings.Add("_Codigo", _oDatos, "_CuentaSoportadoProrrataPte");
                }

                // Tipo de IVA
                switch (_oDatos._Tipo)
                {
                    // Maps the tax type of the data to the enum of this control; any other value
                    // falls back to NO_SELECCIONADO.
                    case TipoIVA.TipoImpuesto.IVA:
                        _TipoImpuesto = brinoria.articulo.Clases.DatosIva.TipoImpuesto.IVA;
                        break;
                    case TipoIVA.TipoImpuesto.IGIC:
                        _TipoImpuesto = brinoria.articulo.Clases.DatosIva.TipoImpuesto.IGIC;
                        break;
                    case TipoIVA.TipoImpuesto.IPSI:
                        _TipoImpuesto = brinoria.articulo.Clases.DatosIva.TipoImpuesto.IPSI;
                        break;
                    default:
                        _TipoImpuesto = brinoria.articulo.Clases.DatosIva.TipoImpuesto.NO_SELECCIONADO;
                        break;
                }

                // The pending-accrual account applies only under cash accounting, so its panel is
                // hidden otherwise.
                ewPanelCuentaSoportadoPteDev.Visible = _oDatos._CriterioCaja;
            }
        }

        /// <summary>
        /// Método que se ejecuta antes de extender el código cambiado en un control de código.
        /// </summary>
        /// <param name="sender">El control que ha cambiado el valor del código.</param>
        /// <param name="tcValorCandidato">El valor candidato al que se intenta cambiar el código.</param>
        /// <param name="tlOk">Asigna 'true' para continuar con el cambio o 'false' para abortarlo.</param>
        /// <param name="toTipoCuenta">El tipo de cuenta asociado al cambio.</param>
        private void _Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk, DatosIva.TipoCuenta toTipoCuenta)
        {
            // Rejecting the candidate leaves the previous account code in place; the warning text
            // comes from _oDatos._ErroMessage, set by the check.
            if (!_oDatos._ComprobarIva(tcValorCandidato, toTipoCuenta))
            {
                brinoria.functions.FUNCTIONS._MessageBox(_oDatos._ErroMessage,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Exclamation,
                                                        MessageBoxDefaultButton.Button1,
                                                        DialogResult.OK,
                                                        true);
                tlOk = false;
            }
        }
    }
        #endregion
}
