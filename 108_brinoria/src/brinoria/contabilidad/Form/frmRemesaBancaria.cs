/*
 * A Windows Forms header screen for a bank remittance document. It can open a remittance by
 * number, binds the number, date and bank account fields to the document object, and refreshes
 * totals and stamps after each binding. Assigning Documento runs _Constructor_Base, which reads
 * the company currency settings, links the document to this form and its navigation bar, and hides
 * shortcut options for remittances from a previous year. Navigation and new-document actions lock
 * the form while they save or create, after checking whether the current document may be left.
 */
using brinoria.botones.UserControls;
using brinoria.contabilidad.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public partial class frmRemesaBancaria : formul.FormBaseDocumento
    {
        private Timer _oTimerCargaPantalla;


        protected ewcontextmenustrip _oMenuOpciones = new ewcontextmenustrip();

        protected bool _lNumeroAutomatico;
        /// <summary>
        /// Read once when the form is created from the global variable wl_normal, so later changes
        /// to that variable are not picked up here.
        /// </summary>
        protected bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));

        /// <summary>
        /// Both masks stay null until _Constructor_Base runs outside design mode.
        /// </summary>
        protected ewMascara _mascaraImpGrantotal;
        protected ewMascara _mascaraNumElementos;

        protected string _cSimboloMonedaEmpresa;
        protected string _cMonedaEmpresa;

        public ewMante _ewMante;

        private IContainer components;
        protected ewlabel ewlblNumero;
        protected ewtextbox ewtextboxNumero;
        protected ewlabel ewlblTipoEsquemaSepa;
        protected ewlabel ewlblCuentaBancaria;
        protected txtCuentaBanco txtBanco;
        protected ewlabel ewlblRemesaContabilizadEn;
        protected ewlabel ewlblPrevPaga;
        protected ewlabel ewLblIRem;
        protected ewlabel ewlblNumElementosRemesa;
        protected ewlabel ewLblImporteTotalRemesa;
        protected ewSelloCerrada ewSelloCerrada;
        protected ewSelloContabilizada ewSelloContabilizada;
        protected ewlabel ewlblPrevPaga2;
        private ewFlowLayoutPanel ewFlowLayoutPanelBotonesCabecera;
        protected ewbutton ewbtBuscar;
        protected btRemesaCerrarAbrir ewbtCerrarAbrir;
        protected btRemesaContabDescontab ewbtContabDescontab;
        protected btRemesaGenerarSepa ewbtGenerarSepa;
        protected ewbutton ewbtOpciones;

        [AccesoDB(cNumTablas: "11", cGrupos: "S,F,I", cComentarios: "Formulario cabecera de REMESAS BANCARIAS")]
        public frmRemesaBancaria()
        {
            InitializeComponent();
            //activar el acceso en esPráctico
            _MostrarAccesoFavoritos = true;
            _MostrarGestionAccesos = true;
            _MostrarCrearAccesoDirecto = true;
            _MostrarCrearTareaProgramada = false;

        }

        public override bool _Init(object[] taParams)
        {
            int lnNumeroRemesa = 0;

            if ((taParams != null) && (taParams.Length > 0))
            {
                string lcWarrant = taParams[0]
                                            .ToString()
                                            .ToUpper()
                                            .Trim();
                // The first parameter must convert to an integer, so "12" opens remittance 12.
                // Zero or a negative value loads nothing but still returns true.
                lnNumeroRemesa = Convert.ToInt32(taParams[0]);

                if (lnNumeroRemesa > 0)
                {
                    // The number is written into the text box first, then the document properties
                    // and the document are loaded in that order.
                    ewtextboxNumero.Text = lnNumeroRemesa.ToString();

                    _Cargar_Propiedades_Documento();

                    _CargarDocumento();
                }
            }
            return true;
        }

        protected override void _Constructor_Base(dynamic toDocumento)
        {
            // At design time, or when not running as an executable, no currency or document setup
            // happens at all.
            if (DesignMode || !EW_GLOBAL._EsEjecutable)
            {
                return;
            }

            _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            Divisa loDivisa = new Divisa(_cMonedaEmpresa);
            _mascaraImpGrantotal = loDivisa._MascaraImporte;
            _mascaraNumElementos = new ewMascara("99,999,999");
            _cSimboloMonedaEmpresa = loDivisa._Simbolo.Trim();
            // If the currency has a blank symbol, its abbreviation is shown instead.
            if (string.IsNullOrWhiteSpace(_cSimboloMonedaEmpresa))
            {
                _cSimboloMonedaEmpresa = loDivisa._Abrev.Trim();
            }

            // With no document, the currency settings are still loaded, but nothing is linked to
            // the form.
            if (toDocumento == null)
            {
                return;
            }

            // The same object is kept as both _ewMante and _oDocumento and is told which form owns
            // it.
            _ewMante = toDocumento;
            _oDocumento = toDocumento;
            _oDocumento._Set_FormMante(this);
            btNavegacion._Navegacion = _oDocumento.Navegacion;

            // _oRemesa casts the document just stored to IRemesaBancaria, so the base setup
            // receives the same object seen through that interface.
            base._Constructor_Base(_oRemesa);
            if (_oRemesa != null && _oRemesa._RemesaEjercicioAnterior)
            {
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;
                _MostrarCrearAccesoDirecto = false;
            }
        }

        protected override void _BtNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            // _NavegacionClickBefore may clear tlOk. Only if it stays true is the document saved
            // with the form locked. tlOk then becomes the result of abandoning the document.
            _NavegacionClickBefore(teAccion, ref tlOk);
            if (tlOk)
            {
                FUNCTIONS._BloquearFormulario(toFormulario: this, tlBloquear: true);
                _oDocumento._Save();

                FUNCTIONS._BloquearFormulario(toFormulario: this, tlBloquear: false);
                tlOk = (bool)_oDocumento._Abandonar_Documento();
            }
        }

        protected override void _Imprimir()
        {
            // Printing is ignored unless a document is loaded.
            if (_EstadoDocumento == formul.EstadosDocumento.HayDocumento)
            {
                base._Imprimir();
            }
        }

        /// <summary>
        /// The cast throws if the current document does not implement IRemesaBancaria.
        /// </summary>
        private IRemesaBancaria _oRemesa => (IRemesaBancaria)Documento;

        public dynamic Documento
        {
            get
            { 
                return _oDocumento;
            }

            set
            { 
                // Setting a document runs the full setup instead of just storing the value.
                _Constructor_Base(value);
            }
        }

        protected override void _Binding()
        {
            if (DesignMode || !EW_GLOBAL._EsEjecutable)
            {
                return;
            }

            base._Binding();
            // When the control is already bound, the bound value is re-read rather than adding a
            // second Text binding, which WinForms would reject. DataBindings[0] is taken to be
            // that existing binding.
            if (ewtextboxNumero.DataBindings["Text"] != null)
                ewtextboxNumero.DataBindings[0].ReadValue();
            else
                ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);

            if (txtFecha.DataBindings["Value"] != null)
                txtFecha.DataBindings[0].ReadValue();
            else
                txtFecha.DataBindings.Add("Value", Documento, "_Fecha", true);

            if (txtBanco.DataBindings["_Codigo"] != null)
                txtBanco.DataBindings[0].ReadValue();
            else
                txtBanco.DataBindings.Add("_Codigo", Documento, "_Banco", true);

            // Totals and stamps are refreshed only after all three bindings reflect the current
            // document.
            refrescarTotales();
            refrescarSellos();
        }

        protected override void _Nuevo_Documento() 
        {
            // Nothing happens unless the current document may be abandoned. The form is locked
            // while the base and local New steps run, then the number field gets focus.
            if (comprobacionesAbandonarDocumento())
            {
                FUNCTIONS._BloquearFormulario(toFormulario: this, tlBloquear: true);
                base._Nuevo_Documento();

                New();
                FUNCTIONS._BloquearFormulario(toFormulario: this, tlBloquear: false);

                ewtextboxNumero.Focus();

            }
        }
    }
}
