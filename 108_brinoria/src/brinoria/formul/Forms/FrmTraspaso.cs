/*
 * Holds the state of a dialog that transfers a source sales or purchase document into a
 * destination document, and it reports progress through IProgresoObserver<ProgresoProceso>. Most
 * configuration is read once per instance from global variables, field-length lookups and masks,
 * through field initializers. Assigning _Documento drives the rest of the state. It picks the
 * screen key and whether amounts are visible, fixes the general and origin types, derives the
 * operator and currency flags, and builds the OperacionTraspaso bound to that document. The
 * column-index fields and the designer controls below hold the grid and layout the dialog works
 * with.
 */
using CallaBex.ERP.SEPA;
using CallaBex.FaceB2B.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Office.Interop.Word;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using Newtonsoft.Json;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.docsven.Forms;
using brinoria.ewbase;
using brinoria.images;
using brinoria.interficies;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.reports;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
	public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
	{

		#region Propiedades

		internal bool _lOperario;

		bool _lConvertirEnVenta = false;

		private bool _lDivisaCliente = false;

		private bool _lClientePotencial = false;

		private bool _actualizandoValores;

		private bool _lExisteDocDestino;

		int _lnEspacioEntreChecks = 0;

		private eTipoDocumentoGeneral _TipoDocumentoGeneral;

		/// <summary>
		/// Because the document is dynamic, every member it reads is resolved at run time. If the
		/// document lacks _TipoDocumentoGeneral or _TipoDocumento, the setter throws a runtime
		/// binder exception.
		/// </summary>
		public dynamic _Documento
		{
			get
			{
				return _oDocumento;
			}

			set
			{
				_oDocumento = value;
				// The general type arrives as a dynamic value, so it is cast explicitly before the
				// switch. If it is neither Ventas nor Compras, no case matches, and _Pantalla,
				// _TipoDocOrigen and the general type keep their previous values.
				eTipoDocumentoGeneral tipoDocumentoGeneral = (eTipoDocumentoGeneral)this._oDocumento._TipoDocumentoGeneral;
				eTipoDocumento tipoDocumento = this._oDocumento._TipoDocumento;
				switch (tipoDocumentoGeneral)
				{
					case eTipoDocumentoGeneral.Ventas:
						{
							if (tipoDocumento == eTipoDocumento.PresupuestoVenta)
							{
								this._Pantalla = "PRESTRAS";
							}
							else
							{
								this._Pantalla = "VENTRASP";
							}

							this.llVisibleImporte = true;
							this._TipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas;
							this._TipoDocOrigen = tipoDocumento;
							break;
						}

					case eTipoDocumentoGeneral.Compras:
						{
							this._TipoDocumentoGeneral = eTipoDocumentoGeneral.Compras;
							this._TipoDocOrigen = tipoDocumento;
							switch (tipoDocumento)
							{
								// A purchase delivery note is switched to the sales general type.
								// As a result, the operator flag, the currency variable and the
								// screen key below all follow the sales path, and
								// _lConvertirEnVenta becomes true.
								case eTipoDocumento.AlbaranCompra:
									{
										this._Pantalla = "VENTRASP";
										this._TipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas;
										break;
									}

								case eTipoDocumento.PropuestaCompra:
									{
										this._Pantalla = "PRECTRASP";
										break;
									}

								default:
									{
										this._Pantalla = "COMTRASP";
										break;
									}
							}

							// Amounts are hidden for purchases only when the user option check
							// returns true.
							this.llVisibleImporte = !usuario.Usuario._This._Opcesp("0041");
							break;
						}
				}

				this._lConvertirEnVenta = (this._TipoDocOrigen == eTipoDocumento.AlbaranCompra);
				// This must run after the switch, because a purchase delivery note has already
				// been moved to Ventas and so takes _lOperarioVenta.
				this._lOperario = (this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas) ? this._lOperarioVenta : this._lOperarioCompra;
				// Order matters here, because TrabajarTraspasoConDivisa reads
				// _TipoDocumentoGeneral to choose which currency variable to check.
				this._UsarDivisa = TrabajarTraspasoConDivisa();
				// The transfer operation is rebuilt on every assignment, so any earlier
				// OperacionTraspaso is replaced.
				this._oTraspaso = new OperacionTraspaso(this._oDocumento);
			}
		}

		/// <summary>
		/// Returns true only when two things hold: currency handling is enabled for the current
		/// side (purchases or sales), and the document's currency code differs from the system
		/// currency. For example, with the flag on, a document code equal to
		/// EW_GLOBAL._Moneda._Codigo still gives false.
		/// </summary>
		private bool TrabajarTraspasoConDivisa()
		{
			bool functionReturnValue = false;
			// When the flag is off, the function returns early and never calls divisaDocumento.
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable(this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras ? "wl_divisacompra" : "wl_divisaventa", false)) == false)
			{
				return functionReturnValue;
			}

			string dia = this.divisaDocumento();
			string diaSistema = EW_GLOBAL._Moneda._Codigo;
			if (dia == diaSistema)
			{
				return functionReturnValue;
			}

			return true;
		}

		eTipoDocumento _TipoDocOrigen;

		/// <summary>
		/// This is nullable so that the property can tell a first assignment apart from a change.
		/// </summary>
		eTipoDocumento? tipoDocDestino;

		eTipoDocumento tipoDocDestinoAnterior;

		/// <summary>
		/// Reading this before any assignment throws InvalidOperationException, because Value is
		/// read without a HasValue check.
		/// </summary>
		eTipoDocumento _TipoDocDestino
		{
			get
			{
				return tipoDocDestino.Value;
			}

			set
			{
				// Only a real change records the previous destination. For example, setting Pedido
				// and then Albaran leaves tipoDocDestinoAnterior = Pedido. Setting Albaran again,
				// or making the very first assignment, leaves it untouched.
				if (tipoDocDestino.HasValue && tipoDocDestino.Value != value)
				{
					tipoDocDestinoAnterior = tipoDocDestino.Value;
				}
				tipoDocDestino = value;
			}
		}

		public string _TituloIva
		{
			get
			{
				return _cTituloIva;
			}

			set
			{
				// A null, empty or whitespace-only title falls back to "IVA" before normalizing,
				// so ToUpper never runs on null.
				if (string.IsNullOrWhiteSpace(value))
				{
					value = "IVA";
				}

				// The stored title is upper-cased and trimmed. For example, " iva " becomes "IVA".
				_cTituloIva = value.ToUpper().Trim();
			}
		}

		bool _UsarDivisa = false;

		private bool _lEsDevolucion = false;

		private ConfiguradorTraspasoAlbaran _ConfTraspaso;

		private bool llVerTodo;

		/// <summary>
		/// These field lengths are looked up from the global dictionary once per form instance.
		/// Later changes to the global settings do not affect a dialog that is already open.
		/// </summary>
		internal int _lnLenVendedor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));

		internal int _lnLenCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

		internal int _lnLenAlmacen = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen));

		internal int _lnLenObra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_obra));
		internal int _lnLenFpago = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_fpag));

		/// <summary>
		/// Like the lengths above, these global flags are captured when the instance is created.
		/// The operator flag in use is chosen from _lOperarioVenta or _lOperarioCompra when
		/// _Documento is assigned.
		/// </summary>
		internal bool _lObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
		internal bool _lOperarioVenta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
		internal bool _lOperarioCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_opercomp"));

		/// <summary>
		/// The value is read once and is readonly, so it cannot change for the life of the form.
		/// </summary>
		readonly string _ejercici = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

		internal bool _llCliPort = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cliport"));

		internal bool _lModUnicaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modunicaja"));

		private string _cTipoDocDestino = "";

		/// <summary>
		/// This is the default that _TituloIva falls back to. It is kept in the same upper-case,
		/// trimmed form that the setter produces.
		/// </summary>
		private string _cTituloIva = "IVA";

		/// <summary>
		/// This starts as true, and it is overwritten only when a document is assigned.
		/// </summary>
		private bool llVisibleImporte = true;

		private bool TrabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));

		private bool TrabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));

		private bool EsUnTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

		bool _lIvaIncluido = false;

		private Dictionary<string, object> loDicStocArt = new Dictionary<string, object>();

		private bool ExcederPendientes = false;

		private Color _oColorActivos = Color.LightGreen;

		private Color _oColorExcedidos = Color.Orange;

		/// <summary>
		/// These three masks use fixed patterns. The mask for boxes, in contrast, comes from the
		/// global mask dictionary.
		/// </summary>
		private ewMascara loMascaraUnidades = new ewMascara("99,999.99");

		private ewMascara loMascaraImport = new ewMascara("9,999,999.99");

		private ewMascara loMascaraPeso = new ewMascara("99,999.9999");
		bool _lNoCalcularRatioPeso = false;

		/// <summary>
		/// The mask pattern is converted from the global setting with Convert.ToString. If that
		/// setting is null, an empty pattern is passed to ewMascara.
		/// </summary>
		private ewMascara loMascaraCajas = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascaracajas)));

		private bool lMostrarMsgPortes = true;
		#endregion

		#region "INDEXS DE COLUMNAS"

		/// <summary>
		/// The column-index fields all default to 0 until they are assigned. Before then, every
		/// column index points at the same first column as _nIndexColSeleccionada.
		/// </summary>
		int _nIndexColSeleccionada = 0;

		int _nIndexColArticulo;

		int _nIndexColTalla;

		int _nIndexColColor;

		int _nIndexColUnidades;

		int _nIndexColPeso;

		int _nIndexColCajas;

		int _nIndexColImporte;

		int _nIndexColServidas;

		int _nIndexColCajasServidas;

		int _nIndexColRatioPeso;

		int _nIndexColRatioCajas;

		int _nIndexColUnidadTrabajo;

		int _nIndexColAlbaranVenta;

		int _nIndexColMaximoCajas;

		int _nIndexColMaximoUnidades;

		int _nIndexColRestoUnidades;

		int _nIndexColExceso;

		int _nIndexColUnidadesTraspaso;

		int _nIndexColCajasTraspaso;

		int _nIndexColPesoTraspaso;

		#endregion

		#region NUEVA ESTRUCTURA
		/// <summary>
		/// These record the default color and the original heights of the line frame and of the
		/// form. The names suggest they are baselines for resizing.
		/// </summary>
		Color _oColorPerDefecte;
		int _nAltoRecuadroLinOriginal;
		int _nAltoFormOriginal;

		private bool _llVisibleForzado = false;
		#endregion

		private bool _lCargaCompleta = false;

		/// <summary>
		/// The constructor only builds the designer controls and turns off the shortcut and
		/// favorites options. The dialog has no document state until _Documento is assigned.
		/// </summary>
		public frmTraspaso()
			: base()
		{
			InitializeComponent();
			this._MostrarCrearAccesoDirecto = false;
			this._MostrarAccesoFavoritos = false;
		}

		private bool lClientePotencialPortesAuto = false;
		/// <summary>
		/// Freight handling is reached only through the IPortes interface, so this field can hold
		/// any implementation.
		/// </summary>
		private interficies.IPortes _oPortes;

		private OperacionTraspaso _oTraspaso;

		/// <summary>
		/// This is the backing store for _Documento. It should be assigned through the property so
		/// that the derived flags and _oTraspaso stay consistent with it.
		/// </summary>
		private dynamic _oDocumento;
		private bool reinicioGridPendiente;
		private bool _revisandoTraspaso;
		private bool _EventoCellClickAsignado;

		/// <summary>
		/// From here down, the fields are the designer-created controls and the container that owns
		/// their disposal.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private brinoria.objetos.ewcheckbox chkUdsAlmacen;
		private brinoria.objetos.ewcheckbox chkComentarios;
		private brinoria.objetos.ewcheckbox chkUnidades;
		private brinoria.txtbox.ewTxtImporte ewTxtImporte1;
		private brinoria.objetos.ewlabel lblImporte;
		private brinoria.objetos.ewtabcontrol ewtabcontrol1;
		private brinoria.objetos.ewTabPage tabPage1;
		private brinoria.objetos.ewlabel lblFormaPago;
		private brinoria.txtbox.UserControls.txtOperario txtOperario1;
		private brinoria.txtbox.UserControls.txtFormaPagoVentas txtFormaPago1;
		private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen1;
		private brinoria.txtbox.UserControls.txtVendedor txtVendedor1;
		private brinoria.objetos.ewlabel lblOperario;
		private brinoria.objetos.ewlabel lblAlmacen;
		private brinoria.objetos.ewlabel lblVendedor;
		private brinoria.objetos.ewtextbox ewtxtNumAlb;
		private brinoria.objetos.ewlabel lblAlbaran;
		private brinoria.objetos.ewlabel lblTraspaso;
		private brinoria.objetos.ewradiobutton ewradioAlbaran;
		private brinoria.objetos.ewradiobutton ewradioTicket;
		private brinoria.objetos.ewTabPage tabPage2;
		private brinoria.objetos.ewcheckbox chkOpPresentar;
		private brinoria.objetos.ewcheckbox chkOpcRefCli;
		private brinoria.objetos.ewcheckbox chkOpcInsertar;
		private brinoria.objetos.ewbutton btOpciones;
		private brinoria.objetos.ewgrid ewgridDetalle;
		private brinoria.objetos.ewlabel lblFecha;
		private brinoria.txtbox.UserControls.txtAlmacen txtAlmacenStock;
		private System.Windows.Forms.Panel panel1;
		private brinoria.objetos.ewlabel lblleyenda;
		private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
		private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape1;
		private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape2;
		private brinoria.objetos.ewtextbox ewtxtFechaCab;
		private brinoria.objetos.ewtextbox ewtxtNumCab;
		private brinoria.objetos.ewlabel lblFechaCab;
		private brinoria.objetos.ewlabel lblNumeroCab;
		private brinoria.objetos.ewlabel lblCuentaCab;
		private brinoria.objetos.ewlabel lblLetraCab;
		private brinoria.objetos.ewlabel lblObra;
		private brinoria.txtbox.UserControls.txtObraVentas txtObra1;
		private brinoria.objetos.ewdate ewdate1;
		private brinoria.txtbox.UserControls.txtSerie txtSerie1;
		private brinoria.objetos.ewradiobutton ewradioPedido;
		private brinoria.objetos.ewradiobutton ewradioDeposito;
		private brinoria.objetos.ewcheckbox chkOpcActCoste;
		private brinoria.objetos.ewradiobutton ewradioDevolucionDeposito;
		private brinoria.objetos.ewcheckbox chkOpcConvertirEnVenta;
		private brinoria.txtbox.UserControls.txtSerie txtSerieDestino;
		private brinoria.txtbox.UserControls.txtCliente txtCliente;
		private brinoria.txtbox.UserControls.txtProveed txtProveed;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloLin;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCab;
		private brinoria.objetos.ewlabel lblbarras;
		private brinoria.objetos.ewtextbox ewTxtCodigoBarrass;
		private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
		private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
		private brinoria.objetos.ewpanel ewPanelAlmacen;
		private brinoria.objetos.ewpanel ewPanelObra;
		private brinoria.objetos.ewpanel ewPanelFecha;
		private brinoria.objetos.ewpanel ewPanelFP;
		private brinoria.objetos.ewFlowLayoutPanel ewFlowCodigoBarras;
		private brinoria.objetos.ewbutton btConsultarAsignacion;
		private brinoria.objetos.ewcheckbox chOpCajaActiva;
		private brinoria.objetos.ewpanel _oPanelCliPro;
		private brinoria.objetos.ewpanel _oPanelDocOrigen;
		private brinoria.objetos.ewFlowLayoutPanel _oFlowDatosCabecera;
		private brinoria.objetos.ewpanel _oPanelCotiza;
		/// <summary>
		/// This currency control sits next to _UsarDivisa, which decides whether the transfer works
		/// in a currency other than the system one.
		/// </summary>
		private brinoria.objetos.UserControls.DivisaDocumentos _oDivisaDoc;
		private brinoria.objetos.ewcheckbox chTraspasarCambio;
		private brinoria.objetos.ewFlowLayoutPanel _oFlowOpciones;
		private brinoria.objetos.ewtablelayoutpanel _oTablePpal;
		private brinoria.objetos.ewstatusstrip _oStatusBar;
		private System.Windows.Forms.ToolStripStatusLabel _oStatusLabel;
		private System.Windows.Forms.ToolStripProgressBar _oProgressBar;
		private System.Windows.Forms.ToolStripStatusLabel _oOperationLabel;
		/// <summary>
		/// This is the option to carry freight over to the destination. It appears alongside the
		/// freight text box and its panel.
		/// </summary>
		private brinoria.objetos.ewcheckbox chTraspasarPortes;
		private brinoria.objetos.ewTxtPortes ewTxtPortes1;
		private brinoria.objetos.ewpanel ewPanelPortes;
		private brinoria.objetos.ewlabel lblleyendaUnidades;
	}
}
