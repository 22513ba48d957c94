/*
 * Holds one lot assignment for a document line: lot code, units, weight, size, color, location,
 * expiry, ASI and stock figures. Assigning the document line picks an operating mode and creates a
 * matching helper in `_oInstacia`. `_Load` hands lot assignment to that helper. `_Save` deletes
 * this lot's row in LTALBVE and inserts it again when units are nonzero. Units and weight keep new
 * and old values in `ewCampo`, so an edit that is refused (because pesadas exist or stock is
 * short) can be rolled back. Origin and cost are read from the lot tables when their properties
 * are read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;
using brinoria.lote.Forms;
using static velnetor.AlbaranTraspaso.AlbaranTraspasoDetalle;
using static velnetor.StockAlbRegulari;
using static velnetor.StockAlbTraspaso;
using static velnetor.StockINI;
using static velnetor.StockInventario;

namespace brinoria.lote.Clases;

/// <summary>
/// Each instance can also act as a parent: `_lisCodigos` holds child lot lines, and `_UniAsig` and
/// `_PesAsig` total them.
/// </summary>
public class LinVenDetLotes : ILinVenDetalle<LinVenDetLotes>
{
	/// <summary>
	/// The mode is chosen by `DeterminarModoFuncionamiento` from the runtime type of the document
	/// line.
	/// </summary>
	internal enum eTipoFuncionamiento
	{
		DocumentoVenta,
		DepositoVenta,
		InicialStock,
		InventarioStock,
		TraspasoStock,
		RegularizacionStock,
		DocumentoCompra,
		DepositoCompra
	}

	/// <summary>
	/// Recomputed each time `_LineaDocumento` is assigned, together with `_oInstacia`.
	/// </summary>
	internal eTipoFuncionamiento _oModoOperacion;

	/// <summary>
	/// Set only by the DataRow constructor from column UNIDADES; the public `_Stock` setter
	/// discards writes.
	/// </summary>
	private decimal _nStock;

	private decimal _nStockPeso;

	private string _cCodigo = string.Empty;

	/// <summary>
	/// Read once at construction from global "wc_any" and written as PERIODO by `_Insert` and
	/// `_Delete`, so a later change of that variable does not reach this instance.
	/// </summary>
	private string _cPeriodo = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));

	/// <summary>
	/// `_NewVal` is the current value and `_OldVal` the previous one; the setter shifts new to old
	/// before storing, which is what the rollback paths in `_Unidades` rely on.
	/// </summary>
	private ewCampo _nUnidades = new ewCampo();

	/// <summary>
	/// Kept as a string inside `ewCampo`; `_Posicion` parses it with `Convert.ToInt32` on every
	/// read.
	/// </summary>
	private ewCampo _cPosicionLista = new ewCampo();

	private DateTime? _dCaducidad;

	private ewCampo _nPeso = new ewCampo();

	private string _cTalla = string.Empty;

	private string _cColor = string.Empty;

	private string _cUbicacion = string.Empty;

	private string _cAsi = string.Empty;

	private string _cOrigen = string.Empty;

	private bool _lSel;

	private bool _lModified;

	private bool _lMermas;

	private decimal _nCoste;

	private bool _lPeso = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_peso"));

	private IDocumentLinea _oLineaDocumento;

	/// <summary>
	/// Child lot lines; every read of `_UniAsig` or `_PesAsig` sums this list again.
	/// </summary>
	public BindingList<LinVenDetLotes> _lisCodigos = new BindingList<LinVenDetLotes>();

	/// <summary>
	/// `_Load` casts this to the concrete helper class that matches the line type, so it must have
	/// been built for the same line that is current.
	/// </summary>
	internal ILinVenDetOperable _oInstacia;

	private LinVenDetLotes _oLinDocumento;

	private decimal _nUniAsig;

	private decimal _nPesAsig;

	/// <summary>
	/// Every assignment replaces `_oInstacia` with a new helper, so any state held by the previous
	/// helper is dropped.
	/// </summary>
	private IDocumentLinea _LineaDocumento
	{
		get
		{
			return _oLineaDocumento;
		}
		set
		{
			_oLineaDocumento = value;
			_oModoOperacion = DeterminarModoFuncionamiento();
		}
	}

	/// <summary>
	/// A null value becomes empty, and surrounding spaces are trimmed, so " L1 " is stored as "L1".
	/// </summary>
	public string _Codigo
	{
		get
		{
			return _cCodigo;
		}
		set
		{
			if (value != null)
			{
				_cCodigo = value.Trim();
			}
			else
			{
				_cCodigo = string.Empty;
			}
		}
	}

	public decimal _Unidades
	{
		get
		{
			// On first read a null new value becomes 0 and the old value copies it, so a fresh
			// field reads 0 with old 0.
			if (_nUnidades._NewVal == null)
			{
				_nUnidades._NewVal = 0.0m;
			}
			if (_nUnidades._OldVal == null)
			{
				_nUnidades._OldVal = _nUnidades._NewVal;
			}
			return Convert.ToDecimal(_nUnidades._NewVal);
		}
		set
		{
			// This rule applies only when the line has an ASI. If the PESADAS table holds rows for
			// it, the edit is refused and the value is forced back. With new 5, old 3 and value 7:
			// value becomes 5, and the tail at the end leaves new 5, old 5. With value 5: new is
			// first restored to 3, so the line ends at 3.
			if (!string.IsNullOrWhiteSpace(_cAsi))
			{
				if (_Hay_Pesadas(_cAsi))
				{
					if (value == Convert.ToDecimal(_nUnidades._NewVal))
					{
						_nUnidades._NewVal = _nUnidades._OldVal;
					}
					value = Convert.ToDecimal(_nUnidades._NewVal);
					FormBase formBase = new FormBase();
					formBase._MessageBox("Esta línea tiene pesadas introducidas. Debe modificar su valor a través del botón de pesadas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
			}
			else if (!_DocEntrada && Convert.ToDecimal(_nUnidades._NewVal) != value)
			{
				LotesConfig lotesConfig = (LotesConfig)brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig");
				// The check applies when ARTLOT does not mark the article SOLOPESO. It compares
				// against stock plus the old value: stock 10, old 2, value 13 gives 12 < 13 and
				// triggers.
				if (!Convert.ToBoolean(DB.SQLValor("ARTLOT", "ARTICULO", _LineaDocumento._Articulo, "SOLOPESO", "LOTES")) && _Stock + Convert.ToDecimal(_nUnidades._OldVal) < value && value > 0m)
				{
					// Without `_Ven_Inv` the excess is refused and rolled back the same way as for
					// pesadas. With it, only a warning is shown and the value is kept.
					if (!lotesConfig._Ven_Inv)
					{
						if (value == Convert.ToDecimal(_nUnidades._NewVal))
						{
							_nUnidades._NewVal = _nUnidades._OldVal;
						}
						value = Convert.ToDecimal(_nUnidades._NewVal);
						FormBase formBase = new FormBase();
						formBase._MessageBox("No se pueden asignar más unidades que las existentes en stock en la fecha del documento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					}
					else
					{
						FormBase formBase = new FormBase();
						formBase._MessageBox("Ha excedido las unidades existentes, si continua se generara un albarán de regularización para no dejar el stock negativo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
					}
				}
			}
			// This tail runs on every path, including refused ones, so `_lModified` becomes true
			// even when the value was restored.
			if (_nUnidades._NewVal == null)
			{
				_nUnidades._NewVal = 0.0m;
			}
			_nUnidades._OldVal = _nUnidades._NewVal;
			_nUnidades._NewVal = value;
			// Selection follows units being nonzero; the `_Peso` setter overwrites the same flag
			// from weight.
			_Sel = Convert.ToDecimal(_nUnidades._NewVal) != 0m;
			_lModified = true;
		}
	}

	public decimal _Peso
	{
		get
		{
			if (_nPeso._NewVal == null)
			{
				_nPeso._NewVal = 0.0m;
			}
			if (_nPeso._OldVal == null)
			{
				_nPeso._OldVal = _nPeso._NewVal;
			}
			return Convert.ToDecimal(_nPeso._NewVal);
		}
		set
		{
			// Same rollback as `_Unidades` when pesadas exist, but with no message and no stock
			// check.
			if (!string.IsNullOrWhiteSpace(_cAsi) && _Hay_Pesadas(_cAsi))
			{
				if (value == Convert.ToDecimal(_nPeso._NewVal))
				{
					_nPeso._NewVal = _nPeso._OldVal;
				}
				value = Convert.ToDecimal(_nPeso._NewVal);
			}
			if (_nPeso._NewVal == null)
			{
				_nPeso._NewVal = 0.0m;
			}
			_nPeso._OldVal = _nPeso._NewVal;
			_nPeso._NewVal = value;
			// Setting weight to 0 clears `_Sel` even when units are nonzero.
			_Sel = Convert.ToDecimal(_nPeso._NewVal) != 0m;
			_lModified = true;
		}
	}

	/// <summary>
	/// Writes are ignored; only the DataRow constructor sets stock.
	/// </summary>
	public decimal _Stock
	{
		get
		{
			return _nStock;
		}
		set
		{
		}
	}

	public decimal _StockPeso
	{
		get
		{
			return _nStockPeso;
		}
		set
		{
		}
	}

	public string _Talla
	{
		get
		{
			return _cTalla;
		}
		set
		{
			_cTalla = value;
		}
	}

	public string _Color
	{
		get
		{
			return _cColor;
		}
		set
		{
			_cColor = value;
		}
	}

	public string _Ubicacion
	{
		get
		{
			return _cUbicacion;
		}
		set
		{
			_cUbicacion = value;
		}
	}

	/// <summary>
	/// Unlike the size, color and location setters, this setter marks the line modified.
	/// </summary>
	public DateTime? _Caducidad
	{
		get
		{
			return _dCaducidad;
		}
		set
		{
			_dCaducidad = value;
			_lModified = true;
		}
	}

	public string _Asi
	{
		get
		{
			return _cAsi;
		}
		set
		{
			_cAsi = value;
		}
	}

	public int _Posicion
	{
		get
		{
			return Convert.ToInt32(_cPosicionLista._NewVal);
		}
		set
		{
			_cPosicionLista._Update();
			_cPosicionLista._NewVal = value.ToString();
		}
	}

	/// <summary>
	/// Each read runs `_Obtener_Origen_Lote`, so it queries the database every time; writes are
	/// ignored.
	/// </summary>
	public string _Origen
	{
		get
		{
			_cOrigen = _Obtener_Origen_Lote();
			return _cOrigen;
		}
		set
		{
		}
	}

	/// <summary>
	/// For lines that are not new, the cost is fetched lazily from COSTELOT. A real cost of 0 keeps
	/// the field at 0, so every read queries again.
	/// </summary>
	public decimal _Coste
	{
		get
		{
			if (!_Nou && _nCoste == 0m)
			{
				_nCoste = _Obtener_Coste_Lote();
			}
			return _nCoste;
		}
		set
		{
			_nCoste = value;
		}
	}

	public bool _Modified
	{
		get
		{
			return _lModified;
		}
		set
		{
		}
	}

	public bool _Sel
	{
		get
		{
			return _lSel;
		}
		set
		{
			_lSel = value;
		}
	}

	public bool _Mermas
	{
		get
		{
			return _lMermas;
		}
		set
		{
			_lMermas = value;
		}
	}

	public bool _Nou { get; set; }

	public bool _DocEntrada { get; set; }

	public bool _ReadOnly { get; set; }

	public LinVenDetLotes _LinDocumento
	{
		get
		{
			return _oLinDocumento;
		}
		set
		{
			_oLinDocumento = value;
		}
	}

	/// <summary>
	/// Recomputed on each read; reading a child's `_Unidades` also turns its null fields into 0.
	/// </summary>
	public decimal _UniAsig
	{
		get
		{
			_nUniAsig = _lisCodigos.Sum((LinVenDetLotes ele) => ele._Unidades);
			return _nUniAsig;
		}
	}

	public decimal _PesAsig
	{
		get
		{
			_nPesAsig = _lisCodigos.Sum((LinVenDetLotes ele) => ele._Peso);
			return _nPesAsig;
		}
	}

	public bool? _Abono { get; set; }

	/// <summary>
	/// Gives the instance an `obveVanLinTPV` line, so that a mode and helper exist before any other
	/// call.
	/// </summary>
	public LinVenDetLotes()
	{
		_LineaDocumento = new obveVanLinTPV();
	}

	public LinVenDetLotes(IDocumentLinea toDocumentoLinea, bool tlDocEntrada = false)
	{
		_LineaDocumento = toDocumentoLinea;
		_DocEntrada = tlDocEntrada;
	}

	/// <summary>
	/// Fields are written directly, bypassing the setters, so there is no stock check, no message,
	/// and `_lModified` stays false. The old units stay null until the first read of `_Unidades`
	/// copies the new value into them. Only CADUCIDAD is checked for DBNull; `Convert.ToDecimal`
	/// and `Convert.ToBoolean` throw on DBNull in the numeric columns and in SEL.
	/// </summary>
	public LinVenDetLotes(IDocumentLinea toDocumentoLinea, DataRow tdrLin, bool tlDocEntrada = false)
	{
		_LineaDocumento = toDocumentoLinea;
		_cCodigo = Convert.ToString(tdrLin["LOTE"]).Trim();
		_dCaducidad = null;
		if (tdrLin["CADUCIDAD"] != DBNull.Value)
		{
			_dCaducidad = Convert.ToDateTime(tdrLin["CADUCIDAD"]);
		}
		_nUnidades._NewVal = Convert.ToDecimal(tdrLin["UNIASIG"]);
		_nPeso._NewVal = Convert.ToDecimal(tdrLin["PESASIG"]);
		_cTalla = Convert.ToString(tdrLin["TALLA"]).Trim();
		_cColor = Convert.ToString(tdrLin["COLOR"]).Trim();
		_cUbicacion = Convert.ToString(tdrLin["UBICA"]).Trim();
		_cAsi = Convert.ToString(tdrLin["ASI"]).Trim();
		_nStock = Convert.ToDecimal(tdrLin["UNIDADES"]);
		_nStockPeso = Convert.ToDecimal(tdrLin["PESO"]);
		_lSel = Convert.ToBoolean(tdrLin["SEL"]);
		_DocEntrada = tlDocEntrada;
	}

	/// <summary>
	/// The order of the checks matters: `ewDocCompraLinDEPOSITO` is tested before `ewDocCompraLin`,
	/// so a deposit line that is also an `ewDocCompraLin` still gets the deposit helper.
	/// `ArticuloStockAlbTraspaso` and `Linia` both map to traspaso, and any type not listed falls
	/// to DocumentoVenta with `LoteDocVenta`.
	/// </summary>
	internal eTipoFuncionamiento DeterminarModoFuncionamiento()
	{
		eTipoFuncionamiento modo = eTipoFuncionamiento.DocumentoVenta;
		if (_oLineaDocumento is ArticuloStockAlbRegulari)
		{
			modo = eTipoFuncionamiento.RegularizacionStock;
			_oInstacia = new LoteDocStockRegulari();
		}
		else if (_oLineaDocumento is ArticuloStockAlbTraspaso || _oLineaDocumento is Linia)
		{
			modo = eTipoFuncionamiento.TraspasoStock;
			_oInstacia = new LoteDocStockTraspaso();
		}
		else if (_oLineaDocumento is ArticuloStockInventario)
		{
			modo = eTipoFuncionamiento.InventarioStock;
			_oInstacia = new LoteDocStockInventario();
		}
		else if (_oLineaDocumento is ArticuloStockINI)
		{
			modo = eTipoFuncionamiento.InicialStock;
			_oInstacia = new LoteDocStockINI();
		}
		else if (_oLineaDocumento is ewDocCompraLinDEPOSITO)
		{
			modo = eTipoFuncionamiento.DepositoCompra;
			_oInstacia = new LoteDocCompraDeposito();
		}
		else if (_oLineaDocumento is ewDocCompraLin)
		{
			modo = eTipoFuncionamiento.DocumentoCompra;
			_oInstacia = new LoteDocCompra();
		}
		else if (_oLineaDocumento is obveVanLinDEPOSITO)
		{
			modo = eTipoFuncionamiento.DepositoVenta;
			_oInstacia = new LoteDocVentaDeposito();
		}
		else
		{
			modo = eTipoFuncionamiento.DocumentoVenta;
			_oInstacia = new LoteDocVenta();
		}
		return modo;
	}

	/// <summary>
	/// Reassigning the line rebuilds `_oInstacia`. The independent if-blocks then call the helper's
	/// `_Iniciar_Asignacion_Lotes`. Among purchase lines, only `ewDocCompraLinALBARAN` triggers a
	/// call; another `ewDocCompraLin` leaves `flag` false. The list returned is the new empty one
	/// created here.
	/// </summary>
	public BindingList<LinVenDetLotes> _Load(IDocumentLinea toDocumentoLinea, bool tlAutomatico = false, bool tlPedido = false, bool? tlAbono = null)
	{
		bool flag = false;
		BindingList<LinVenDetLotes> bindingList = new BindingList<LinVenDetLotes>();
		bindingList.Clear();
		_LineaDocumento = toDocumentoLinea;
		if (_LineaDocumento is ArticuloStockAlbRegulari)
		{
			flag = ((LoteDocStockRegulari)_oInstacia)._Iniciar_Asignacion_Lotes(toDocumentoLinea, tlAutomatico, tlPedido);
		}
		if (_LineaDocumento is ArticuloStockAlbTraspaso || _LineaDocumento is Linia)
		{
			flag = ((LoteDocStockTraspaso)_oInstacia)._Iniciar_Asignacion_Lotes(toDocumentoLinea, tlAutomatico, tlPedido);
		}
		if (_LineaDocumento is ArticuloStockInventario)
		{
			flag = ((LoteDocStockInventario)_oInstacia)._Iniciar_Asignacion_Lotes(toDocumentoLinea, tlAutomatico, tlPedido);
		}
		if (_LineaDocumento is ArticuloStockINI)
		{
			flag = ((LoteDocStockINI)_oInstacia)._Iniciar_Asignacion_Lotes(toDocumentoLinea, tlAutomatico, tlPedido);
		}
		if (_LineaDocumento is obveVanLinTPV)
		{
			flag = ((LoteDocVenta)_oInstacia)._Iniciar_Asignacion_Lotes(toDocumentoLinea, tlAutomatico, tlPedido);
		}
		if (_LineaDocumento is ewDocCompraLinALBARAN)
		{
			flag = ((LoteDocCompra)_oInstacia)._Iniciar_Asignacion_Lotes(toDocumentoLinea, tlAutomatico, tlPedido);
		}
		if (_LineaDocumento is obveVanLinDEPOSITO)
		{
			flag = ((LoteDocVentaDeposito)_oInstacia)._Iniciar_Asignacion_Lotes(toDocumentoLinea, tlAutomatico, tlPedido);
		}
		if (_LineaDocumento is ewDocCompraLinDEPOSITO)
		{
			flag = ((LoteDocCompraDeposito)_oInstacia)._Iniciar_Asignacion_Lotes(toDocumentoLinea, tlAutomatico, tlPedido);
		}
		// Saving happens only when the helper reports true and the line is an `obveVanTPV`.
		// `_Save` writes this instance's own lot fields.
		if (flag && _LineaDocumento is obveVanTPV)
		{
			_Save();
		}
		return bindingList;
	}

	/// <summary>
	/// A blank lot code never counts as pending, even if fields were edited.
	/// </summary>
	public bool _Cambios_Pendientes()
	{
		if (string.IsNullOrWhiteSpace(_Codigo) || !_Modified)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Delete-then-insert acts as an upsert keyed by period, company, number, letter, line, lot,
	/// location, size and color. Zero units leaves the row deleted. The result is true even if
	/// either SQL statement fails.
	/// </summary>
	public bool _Save()
	{
		Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_peso"));
		_Delete();
		if (_Unidades != 0m)
		{
			_Insert();
		}
		return true;
	}

	/// <summary>
	/// LINIA comes from `_LineaReal`, FECHA2 is the current time, and reading `_Unidades` and
	/// `_Peso` here also turns null fields into 0. FECHA, ARTICULO and ASI are written here but are
	/// not part of the `_Delete` key.
	/// </summary>
	public bool _Insert()
	{
		if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBVE") + "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" + DB.SQLString(_LineaDocumento._Empresa) + ", " + DB.SQLString(_LineaDocumento._Letra) + ", " + DB.SQLString(_LineaDocumento._Numero) + ", " + DB.SQLString(_LineaDocumento._Fecha) + ", " + DB.SQLString(_LineaDocumento._Articulo) + ", " + DB.SQLString(_LineaDocumento._LineaReal) + ", " + DB.SQLString(_Codigo) + ", " + DB.SQLString(_Unidades) + ", " + DB.SQLString(_cPeriodo) + ", " + DB.SQLString(_LineaDocumento._Almacen) + ", " + DB.SQLString(_Caducidad) + ", " + DB.SQLString(_Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(_Peso) + ", " + DB.SQLString(_Talla) + ", " + DB.SQLString(_Color) + ", " + DB.SQLString(_Asi) + ") "))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The key excludes ASI and CADUCIDAD, so rows that differ only in those columns are removed
	/// together.
	/// </summary>
	public bool _Delete()
	{
		if (!DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_LineaDocumento._Empresa) + "  AND NUMERO = " + DB.SQLString(_LineaDocumento._Numero) + "  AND LETRA = " + DB.SQLString(_LineaDocumento._Letra) + "  AND LINIA = " + DB.SQLString(_LineaDocumento._LineaReal) + "  AND LOTE = " + DB.SQLString(_Codigo) + "  AND UBICA = " + DB.SQLString(_Ubicacion) + "  AND TALLA = " + DB.SQLString(_Talla) + "  AND COLOR = " + DB.SQLString(_Color) + " "))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// `toPadre` must be a `LinVenDet&lt;LinVenDetLotes&gt;`, or the cast throws
	/// `InvalidCastException`. The result is true only when the form closes with OK.
	/// </summary>
	public virtual bool _Show(object toPadre)
	{
		frmAsignacionLotes frmAsignacionLotes2 = new frmAsignacionLotes();
		frmAsignacionLotes2._LinVenDetLotes = (LinVenDet<LinVenDetLotes>)toPadre;
		frmAsignacionLotes2._ShowDialog();
		return frmAsignacionLotes2.DialogResult == DialogResult.OK;
	}

	public virtual bool _Show(object toPadre, bool tlReadOnly)
	{
		frmAsignacionLotes frmAsignacionLotes2 = new frmAsignacionLotes();
		frmAsignacionLotes2._LinVenDetLotes = (LinVenDet<LinVenDetLotes>)toPadre;
		// A read-only request is lifted when the parent's lines belong to a purchase auto-invoice.
		if (tlReadOnly)
		{
			tlReadOnly = !EsFacturaCompraAutoFactura(toPadre);
		}
		frmAsignacionLotes2._ReadOnly = tlReadOnly;
		frmAsignacionLotes2._ShowDialog();
		return frmAsignacionLotes2.DialogResult == DialogResult.OK;
	}

	/// <summary>
	/// Refreshes stock for the article, warehouse, size and color of the document line, not only
	/// for this lot.
	/// </summary>
	public void _Refrescar_Stocks()
	{
		Lote lote = new Lote();
		lote._Refrescar_Stocks(_LineaDocumento._Articulo, _LineaDocumento._Almacen, _LineaDocumento._Talla, _LineaDocumento._Color);
	}

	/// <summary>
	/// `DocCompra` is reached through `dynamic`, resolved at run time. The check runs only when
	/// `_Lineas` implements `IDocCompraLin`; otherwise the result is false.
	/// </summary>
	private bool EsFacturaCompraAutoFactura(object toPadre)
	{
		DocsCompraUtils docsCompraUtils = new DocsCompraUtils();
		if (((LinVenDet<LinVenDetLotes>)toPadre)._Lineas is IDocCompraLin)
		{
			return docsCompraUtils.EsFacturaCompraAutoFactura(((dynamic)((LinVenDet<LinVenDetLotes>)toPadre)._Lineas).DocCompra);
		}
		return false;
	}

	/// <summary>
	/// Tries one lot table after another, stopping at the first query that returns rows. It formats
	/// the first row as a label prefix, then "Nombre (code)". `toDts` is reused through `ref`
	/// across the queries, and the result is empty when nothing matches.
	/// </summary>
	private string _Obtener_Origen_Lote()
	{
		string empty = string.Empty;
		DataTable toDts = new DataTable();
		if (DB.SQLExec("SELECT A.PROVEEDOR,B.NOMBRE FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + " A  INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " B ON A.PROVEEDOR=B.CODIGO WHERE A.ARTICULO=" + DB.SQLString(_LineaDocumento._Articulo) + " AND A.LOTE= " + DB.SQLString(_Codigo), ref toDts) && toDts.Rows.Count > 0)
		{
			empty = Convert.ToString(toDts.Rows[0]["Nombre"]).Trim() + " (" + Convert.ToString(toDts.Rows[0]["Proveedor"]).Trim() + ")";
		}
		if (string.IsNullOrEmpty(empty) && DB.SQLExec("SELECT A.PROVEEDOR,B.NOMBRE FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + " A  INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " B ON A.PROVEEDOR=B.CODIGO WHERE A.ARTICULO=" + DB.SQLString(_LineaDocumento._Articulo) + " AND A.LOTE= " + DB.SQLString(_Codigo), ref toDts) && toDts.Rows.Count > 0)
		{
			empty = "DEPÓSITO: " + Convert.ToString(toDts.Rows[0]["Nombre"]).Trim() + " (" + Convert.ToString(toDts.Rows[0]["Proveedor"]).Trim() + ")";
		}
		if (string.IsNullOrEmpty(empty) && DB.SQLExec("SELECT A.ALMACEN,B.NOMBRE FROM " + DB.SQLDatabase("LOTES", "LTCPROD") + " A  INNER JOIN " + DB.SQLDatabase("GESTION", "ALMACEN") + " B ON A.ALMACEN=B.CODIGO WHERE A.ARTICULO=" + DB.SQLString(_LineaDocumento._Articulo) + " AND A.LOTE= " + DB.SQLString(_Codigo), ref toDts) && toDts.Rows.Count > 0)
		{
			empty = "PRODUCIÓN: " + Convert.ToString(toDts.Rows[0]["Nombre"]).Trim() + " (" + Convert.ToString(toDts.Rows[0]["Almacen"]).Trim() + ")";
		}
		if (string.IsNullOrEmpty(empty) && DB.SQLExec("SELECT A.ALMACEN,B.NOMBRE FROM " + DB.SQLDatabase("LOTES", "LTDTRAN") + " A  INNER JOIN " + DB.SQLDatabase("GESTION", "ALMACEN") + " B ON A.ALMACEN=B.CODIGO WHERE A.ARTICULO=" + DB.SQLString(_LineaDocumento._Articulo) + " AND A.LOTE= " + DB.SQLString(_Codigo), ref toDts) && toDts.Rows.Count > 0)
		{
			empty = "TRANSFORM: " + Convert.ToString(toDts.Rows[0]["Nombre"]).Trim() + " (" + Convert.ToString(toDts.Rows[0]["Almacen"]).Trim() + ")";
		}
		if (string.IsNullOrEmpty(empty) && DB.SQLExec("SELECT A.ALMACEN,B.NOMBRE FROM " + DB.SQLDatabase("LOTES", "LTALBRE") + " A  INNER JOIN " + DB.SQLDatabase("GESTION", "ALMACEN") + " B ON A.ALMACEN=B.CODIGO WHERE A.ARTICULO=" + DB.SQLString(_LineaDocumento._Articulo) + " AND A.LOTE= " + DB.SQLString(_Codigo), ref toDts) && toDts.Rows.Count > 0)
		{
			empty = "A.REGULA: " + Convert.ToString(toDts.Rows[0]["Nombre"]).Trim() + " (" + Convert.ToString(toDts.Rows[0]["Almacen"]).Trim() + ")";
		}
		if (string.IsNullOrEmpty(empty) && DB.SQLExec("SELECT A.ALMACEN,B.NOMBRE FROM " + DB.SQLDatabase("LOTES", "LTCPROD") + " A  INNER JOIN " + DB.SQLDatabase("GESTION", "ALMACEN") + " B ON A.ALMACEN=B.CODIGO WHERE A.ARTICULO=" + DB.SQLString(_LineaDocumento._Articulo) + " AND A.LOTE= " + DB.SQLString(_Codigo), ref toDts) && toDts.Rows.Count > 0)
		{
			empty = "INVENTARIO: " + Convert.ToString(toDts.Rows[0]["Nombre"]).Trim() + " (" + Convert.ToString(toDts.Rows[0]["Almacen"]).Trim() + ")";
		}
		if (string.IsNullOrEmpty(empty) && DB.SQLExec("SELECT A.ALMACEN,B.NOMBRE FROM " + DB.SQLDatabase("LOTES", "LTSTINI") + " A  INNER JOIN " + DB.SQLDatabase("GESTION", "ALMACEN") + " B ON A.ALMACEN=B.CODIGO WHERE A.ARTICULO=" + DB.SQLString(_LineaDocumento._Articulo) + " AND A.LOTE= " + DB.SQLString(_Codigo), ref toDts) && toDts.Rows.Count > 0)
		{
			empty = "INICIAL: " + Convert.ToString(toDts.Rows[0]["Nombre"]).Trim() + " (" + Convert.ToString(toDts.Rows[0]["Almacen"]).Trim() + ")";
		}
		toDts = null;
		return empty;
	}

	/// <summary>
	/// The first row under FECHA DESC is the most recent cost for this article and lot; with no row
	/// the result is 0.
	/// </summary>
	private decimal _Obtener_Coste_Lote()
	{
		decimal result = default(decimal);
		DataTable toDts = new DataTable();
		string text = string.Empty;
		text = " AND ARTICULO = " + DB.SQLString(_LineaDocumento._Articulo) + " AND LOTE = " + DB.SQLString(_Codigo);
		if (DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("LOTES", "COSTELOT") + " WHERE 1 = 1 " + text + " ORDER BY ARTICULO,LOTE,FECHA DESC ", ref toDts) && toDts.Rows.Count > 0)
		{
			result = Convert.ToDecimal(toDts.Rows[0]["Coste"]);
		}
		toDts = null;
		return result;
	}

	/// <summary>
	/// The result of `SQLExec` is ignored. On failure the table stays empty and the method returns
	/// false, the same as when no pesadas exist.
	/// </summary>
	private bool _Hay_Pesadas(string tcAsi)
	{
		DataTable dataTable = new DataTable();
		DB.SQLExec("select asi from " + DB.SQLDatabase("LOTES", "PESADAS") + " where asi = " + DB.SQLString(tcAsi) + " ", ref dataTable);
		if (dataTable != null && dataTable.Rows.Count > 0)
		{
			return true;
		}
		return false;
	}
}
