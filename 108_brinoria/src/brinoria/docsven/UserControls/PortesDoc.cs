/*
 * Edits the freight and Intrastat expense data of a sales document inside a host form. Global
 * settings are read when the control is built. `_Load` then subscribes the control events,
 * configures and binds the controls, sets the host form's title and fills the two info buttons.
 * The interface properties are plain stores, so the caller assigns the document, freight object
 * and form before `_Load` and the handlers read them. `Aceptar` checks the entry before closing.
 * Unticking Manual recalculates freight for the shown document and, on an `obveVanFRA`, for each
 * of its delivery notes, then rebinds the grid.
 */
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;

// Portes no facturados: No llevan % de IVA, pero es un cálculo para el valor estadístico de Intrastat
namespace brinoria.docsven.UserControls
{
    public partial class PortesDoc : UserControl, IObjetoDocumento
    {
        /// <summary>
        /// These settings are read once, when the instance is built. `wl_cliport` decides whether
        /// the amount boxes get Enter/Leave handlers and whether the Manual checkbox triggers
        /// recalculation.
        /// </summary>
        private bool _llFactser = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
        private bool _llDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisa"));
        private bool _llCliPort = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cliport"));
        private string _lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private string _lcTextoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        private string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
        private bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Unlike the fields above, this is read in `_Load`, so it takes the setting's value at
        /// load time rather than at construction.
        /// </summary>
        private bool _llDivisaVenta;

        private Divisa _loDivMonedaEmpresa;
        private string _cTitulo = "";
        private bool _lMostrarDocOrigen = true;
        private bool _lSoloLectura = true;
        private bool _bIsBinding;
        /// <summary>
        /// Held as dynamic so `PortesTitulo` can set `Text` on it without a cast. A null value
        /// means there is no host form, and the title step does nothing.
        /// </summary>
        private dynamic _oFormPortes;
        private IPortes _oPortes;
        /// <summary>
        /// Held as dynamic so `_TipoDocumento` and `_MessageBox` are resolved at run time.
        /// `EwChkManual_Click` also tests it against `obveVanFRA`.
        /// </summary>
        private dynamic _oDocVentaRef;
        private _TiposFormulario _oTipoFormulario;
        private bool _lReadOnly;

        #region Propiedades de la interfaz "IObjetoDocumento"

        public object _FormPortes
        {
            get { return _oFormPortes; }
            set { _oFormPortes = value; }
        }

        public IPortes _Portes
        {
            get { return _oPortes; }
            set { _oPortes = value; }
        }

        public object _Documento
        {
            get { return _oDocVentaRef; }
            set { _oDocVentaRef = value; }
        }

        public _TiposFormulario _TipoFormulario
        {
            get { return _oTipoFormulario; }
            set { _oTipoFormulario = value; }
        }

        public string _Titulo
        {
            get { return _cTitulo; }
            set { _cTitulo = value; }
        }

        public bool _MostrarDocOrigen
        {
            get { return _lMostrarDocOrigen; }
            set { _lMostrarDocOrigen = value; }
        }

        public bool _SoloLectura
        {
            get { return _lSoloLectura; }
            set { _lSoloLectura = value; }
        }

        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set { _lReadOnly = value; }
        }

        #endregion Propiedades de la interfaz "IObjetoDocumento"

        public PortesDoc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// `toFormPortes` may be null, in which case no title is set. The configuration steps run
        /// before `Bindings`, and the title and column checks run after it.
        /// </summary>
        public void _Load(object toFormPortes = null)
        {
            _llDivisaVenta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
            _loDivMonedaEmpresa = new Divisa(_lcMoneda);
            _oFormPortes = toFormPortes;

            SubscripcionEventos();

            ConfigurarFormularioTorbetro();

            // Parámetros Táctil
            ConfigurarFormularioTactil();
            ConfigurarControlesImportes();

            // Parámetros Traspaso desde Pedido
            ConfigurarFormularioTraspaso();

            ConfigurarFormularioFactura();

            Bindings();

            ConfigurarFormulario();

            PortesTitulo();

            // This check runs after `Bindings` and `ConfigurarFormulario`, so it sees the checkbox
            // state they leave. The freight column is set up only when VAT is included and the
            // document is a sales invoice.
            if (ewChkIvaInc.Checked && _oDocVentaRef._TipoDocumento == eTipoDocumento.FacturaVenta)
            {
                ConfigurarColumnaPortes();
            }

            // The info buttons only carry explanatory text. They explain that unbilled expenses
            // feed the Intrastat statistical value and that triangular operations are left out of
            // Intrastat.
            this.ewbtnGastos._TextoInformacion = new TextoInformacion
            {
                _Titulo = "Gastos no facturados",
                _TextoParrafos = new List<string> { "Gastos correspondientes a portes y seguros sin impuestos, que no se incluyen en la factura, pero si se tendrán en cuenta para el cálculo del Valor estadístico en el fichero de INTRASTAT." }
            };
            this.ewbtnGastos._btInfo._Tooltip = "Información sobre funcionamiento de gastos no facturados";

            this.ewbtnTriangular._TextoInformacion = new TextoInformacion
            {
                _Titulo = "Operación triangular",
                _TextoParrafos = new List<string> { "Las operaciones marcadas como operación triangular, no se tendrán en cuenta en Intrastat." }
            };
            this.ewbtnTriangular._btInfo._Tooltip = "Las operaciones marcadas como operación triangular, no se tendrán en cuenta en Intrastat.";
        }

        /// <summary>
        /// Fails only when freight is included in the invoice, the amount is nonzero and no VAT
        /// code is given. For example, `Inc_Fra` ticked with amount 0 passes without a VAT code. On
        /// failure it shows an error, focuses `txtIva` and returns false.
        /// </summary>
        public bool Aceptar()
        {
            // The tax label is read again and trimmed here, so the message wording follows the
            // current `wc_iva` setting.
            string lcTextoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();

            if (ewChkInc_Fra.Checked && ewTxtImporte.Value != 0)
            {
                if (string.IsNullOrWhiteSpace(txtIva._Codigo))
                {
                    _oDocVentaRef._MessageBox("Debe indicar un tipo de " + lcTextoIva + " si va a incluir los portes en factura.",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    txtIva.Focus();

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A non-blank `_Titulo` always wins. Without a document the title defaults to the delivery
        /// note text. `Factura` and `FacturaVenta` share one title. Any other type leaves the empty
        /// string, which clears the form's text.
        /// </summary>
        private void PortesTitulo()
        {
            if (_oFormPortes == null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(_cTitulo))
            {
                _oFormPortes.Text = _cTitulo;
            }
            else
            {
                string ldcTitulo = "";

                if (_oDocVentaRef == null) ldcTitulo = "Portes albarán de venta";
                else
                {
                    switch ((eTipoDocumento) _oDocVentaRef._TipoDocumento)
                    {
                        case eTipoDocumento.PedidoVenta: ldcTitulo = "Portes pedido de venta"; break;
                        case eTipoDocumento.PresupuestoVenta: ldcTitulo = "Portes presupuesto de venta"; break;
                        case eTipoDocumento.DepositoVenta: ldcTitulo = "Portes depósito de venta"; break;
                        case eTipoDocumento.AlbaranVenta: ldcTitulo = "Portes albarán de venta"; break;
                        case eTipoDocumento.Factura:
                        case eTipoDocumento.FacturaVenta: ldcTitulo = "Portes factura de venta"; break;
                        default: break;
                    }
                }

                _oFormPortes.Text = ldcTitulo;
            }
        }

        private void SubscripcionEventos()
        {
            // Handlers are wired only at run time, so the designer never runs them.
            if (!this.DesignMode)
            {
                this.ewRdbAntesPronto.CheckedChanged += new EventHandler(this.ewRdbAntesPronto_CheckedChanged);
                this.ewRdbDespuesPronto.CheckedChanged += new EventHandler(this.ewRdbDespuesPronto_CheckedChanged);
                this.ewRdbPortesDebidos.CheckedChanged += new EventHandler(this.ewRdbPortesDebidos_CheckedChanged);
                this.ewRdbPortesPagados.CheckedChanged += new EventHandler(this.ewRdbPortesPagados_CheckedChanged);
                this.ewChkIvaInc.CheckedChanged += new EventHandler(this.ewChkIvaInc_CheckedChanged);
                this.ewTxtCondEntrega.TextChanged += new EventHandler(this.ewTxtCondEntrega_TextChanged);

                //Intrastat
                this.ewTxtGastosNF.ValueChanged += ewTxtGastosNF_ValueChanged;
                this.ewTxtKmDestino.ValueChanged += ewTxtKmDestino_ValueChanged;
                this.ewTxtKmFrontera.ValueChanged += ewTxtKmFrontera_ValueChanged;

                // Both numeric boxes share the same Enter and Leave handlers. Manual recalculation
                // is wired only under the same setting.
                if (_llCliPort)
                {
                    this.ewTxtDivisa.Enter += new EventHandler(this.ewTxtImporte_Enter);
                    this.ewTxtImporte.Enter += new EventHandler(this.ewTxtImporte_Enter);
                    this.ewTxtDivisa.Leave += new EventHandler(this.ewTxtImporte_Leave);
                    this.ewTxtImporte.Leave += new EventHandler(this.ewTxtImporte_Leave);

                    SubscripcionEventosRecalcularPortes();
                }
            }
        }

        /// <summary>
        /// `+=` adds the handler again on each call, so a second subscription without
        /// `CancelarSubscripcionEventosRecalcularPortes` would run the recalculation twice per
        /// click.
        /// </summary>
        private void SubscripcionEventosRecalcularPortes()
        {
            this.ewChkManual.Click += EwChkManual_Click;
        }

        private void CancelarSubscripcionEventosRecalcularPortes()
        {
            this.ewChkManual.Click -= EwChkManual_Click;
        }

        /// <summary>
        /// Acts only when the click leaves Manual unticked. Ticking it fixes the amounts and does
        /// nothing here.
        /// </summary>
        private void EwChkManual_Click(object sender, EventArgs e)
        {
            if (_llCliPort && !this.ewChkManual.Checked)
            {
                // This pushes the unticked state to the bound freight object right away instead of
                // waiting for validation, so the recalculation below sees Manual as false.
                this.ewChkManual.DataBindings["Checked"].WriteValue();

                // Cuando se desactiva el check de Manual (Importes fijados),
                // hay que recalcular el Portes del albarán que se muestra en pantalla,
                // así como todos los albaranes de cliente que se rescritan en el campo de observaciones con albaranes/portes
                if (_Documento is obveVanFRA)
                {
                    obveVanFRA docFactura = (obveVanFRA) _Documento;

                    foreach (string lcAlbaran in docFactura._dicAlbaranes.Keys)
                    {
                        IPortes ioPortes = docFactura._dicAlbaranes[lcAlbaran]._Pie._Portes;

                        // Each delivery note's manual flag is cleared first, so its recalculation
                        // is not kept at fixed amounts.
                        ioPortes._Manual = false;

                        ioPortes._Recalcular_Portes();
                    }
                }

                // The shown document is recalculated after the delivery notes loop.
                _oPortes._Recalcular_Portes();

                // The grid is rebound through a cast to `ewPortesVenta`, which throws if `_Portes`
                // holds another `IPortes` type. The amount bindings are then refreshed to show the
                // new values.
                this.ewgridAlbaranes.DataSource = ((ewPortesVenta)_Portes)._DatatablePortes;
                this.BindingsImporte();
            }
        }
    }
}
