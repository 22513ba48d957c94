/*
 * Builds the preview-list screens for sales and purchase documents. Each leaf class fixes a
 * document type and a matching browser button, then hands both to the base PopulateBrowser
 * overload. The sales and purchase roots add a chart action that opens a btGraficas listing; a
 * before-show handler pre-fills the customer or supplier filter from the grid's current row. Leaf
 * classes add transfer, duplicate, ticket-collection or invoicing actions, which build a document
 * object and a menu button and pass them to base helpers. The invoice lists attach RowPrePaint in
 * _SetBrowserProperties and detach it in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.tpv;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
namespace brinoria.formul.UserControls;

public partial class ListasPreviasDocs : ListasPreviasUI, IListasPreviasDocumento, IListasPreviasPage
{

}

/// <summary>
/// Root for the sales lists: it sets no _TipoDocumento of its own, and its chart uses the
/// "GLOBALVEN" listing unless a subclass passes another name.
/// </summary>
public class ListasPreviasDocsDocumentoVenta : ListasPreviasDocs, IListasPreviasBotonGrafica, IListasPreviasBoton
{
	public ListasPreviasDocsDocumentoVenta(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
	}
	/// <summary>
	/// Calls the parameterless base overload; leaf classes instead pass their own browser button to
	/// the overload that takes one.
	/// </summary>
	public override void PopulateBrowser()
	{
		base.PopulateBrowser();
	}
	public void ListaPrevia_Grafica()
	{
		ShowGrafica("GLOBALVEN");
	}
	/// <summary>
	/// The handler is attached just before PerformClick and detached right after, so it runs only
	/// for this click; the using block disposes the button once the chart has been shown.
	/// </summary>
	protected internal virtual void ShowGrafica(string tcNombreListado = "GLOBALVEN")
	{
		using btGraficas lobtGrafiques = new btGraficas();
		lobtGrafiques._NombreListado = tcNombreListado;
		lobtGrafiques._Evento_ShowGrafica_before += new btGraficas._btGraficas_Show_Before_Handler(lobtGrafiques__Evento_ShowGrafica_before);
		lobtGrafiques.PerformClick();
		lobtGrafiques._Evento_ShowGrafica_before -= new btGraficas._btGraficas_Show_Before_Handler(lobtGrafiques__Evento_ShowGrafica_before);
	}
	/// <summary>
	/// Runs before the chart form appears. If there is no current row or no "cliente" column, text
	/// stays empty and the form's filters are left as they are.
	/// </summary>
	protected internal virtual void lobtGrafiques__Evento_ShowGrafica_before(object sender, ref FormListado toForm, ref bool tlOk)
	{
		string text = "";
		DataGridViewRow currentRow = _Browser._Grid.CurrentRow;
		if (currentRow != null && _Browser._Grid.Columns.Contains("cliente"))
		{
			text = currentRow.Cells["cliente"].Value.ToString();
		}
		// Whitespace-only values count as empty. Otherwise the customer range filter is narrowed
		// to that one value, so a row whose cliente is C001 opens the chart filtered to C001
		// alone.
		if (!string.IsNullOrWhiteSpace(text))
		{
			((txtClienteDesdeHasta)toForm._Filtros["txtClienteDesdeHasta"])._SetValorUnico(text);
		}
	}
}

public class ListasPreviasDocsPresupuestoVenta : ListasPreviasDocsDocumentoVenta, IListasPreviasBotonTraspasar, IListasPreviasBoton, IListasPreviasBotonDuplicar
{
	public ListasPreviasDocsPresupuestoVenta(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
		// The type is set here and set again in PopulateBrowser, so the browser is always built
		// with this type even if the field changed after construction.
		_TipoDocumento = eTipoDocumento.PresupuestoVenta;
	}
	public override void PopulateBrowser()
	{
		_TipoDocumento = eTipoDocumento.PresupuestoVenta;
		// A new browser button is created on every populate, stored in btBrowDocuments and then
		// handed to the base overload.
		btBrowDocuments = new btBrowPresupuestoVenta();
		base.PopulateBrowser(btBrowDocuments);
	}
	public void ListaPrevia_Traspasar()
	{
		// The document object gets a fresh FormBase and goes with the sales transfer button to the
		// shared Trapaso helper.
		obveVanPRESUP loDocs = new obveVanPRESUP(new FormBase());
		brinoria.docsven.UserControls.btTraspasoVentas btMenu = new brinoria.docsven.UserControls.btTraspasoVentas();
		Trapaso(loDocs, btMenu);
	}
	public void ListaPrevia_Duplicar()
	{
		string tcOrigen = "";
		obveVanPRESUP obveVanPRESUP = new obveVanPRESUP();
		// RecuperarCodigo fills tcOrigen from the selected row using "|" as separator; nothing
		// happens when it returns false.
		if (obveVanPRESUP != null && RecuperarCodigo(ref tcOrigen, "|"))
		{
			// The company code comes from the global "wc_empresa" variable and is the first
			// argument to every _Load below.
			string tc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			// For "A|123" the text after the bar ("123") is the second _Load argument and the text
			// before it ("A") the third. A bar at position 0 or no bar sends the whole string as
			// the second argument with an empty third.
			if (tcOrigen.IndexOf("|") > 0)
			{
				obveVanPRESUP._Load(tc_empresa, tcOrigen.Substring(tcOrigen.IndexOf("|") + 1), tcOrigen.Substring(0, tcOrigen.IndexOf("|")), "GESTION");
			}
			else
			{
				obveVanPRESUP._Load(tc_empresa, tcOrigen, "", "GESTION");
			}
			brinoria.docsven.UserControls.btDuplicarVentas btMenu = new brinoria.docsven.UserControls.btDuplicarVentas();
			btMenu._Documento = obveVanPRESUP;
			btMenu.PerformClick();
			// The loaded document's data is released after the duplicate button has run, and the
			// list is refreshed to show the result.
			obveVanPRESUP._DescargarDatos();
			Refresco();
		}
	}
}

public class ListasPreviasDocsTicket : ListasPreviasDocsDocumentoVenta, IListasPreviasBotonCobrarTicket, IListasPreviasBoton
{
	public ListasPreviasDocsTicket(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
		_TipoDocumento = eTipoDocumento.Ticket;
	}
	public override void PopulateBrowser()
	{
		_TipoDocumento = eTipoDocumento.Ticket;
		btBrowDocuments = new btBrowTicket();
		base.PopulateBrowser(btBrowDocuments);
	}
	public void ListaPrevia_CobrarTicket()
	{
		// Ticket collection passes a new TPV document and the cash-collection button to the shared
		// CobrarTicket helper.
		obveVanTPV obveVanTPV = new obveVanTPV();
		btCobrosCaja btMenu = new btCobrosCaja();
		CobrarTicket(obveVanTPV, btMenu);
	}
}

public class ListasPreviasDocsAlbaranVenta : ListasPreviasDocsDocumentoVenta, IListasPreviasBotonFacturar, IListasPreviasBoton
{
	public ListasPreviasDocsAlbaranVenta(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
		_TipoDocumento = eTipoDocumento.AlbaranVenta;
	}
	public override void PopulateBrowser()
	{
		_TipoDocumento = eTipoDocumento.AlbaranVenta;
		btBrowDocuments = new btBrowAlbaranVenta();
		base.PopulateBrowser(btBrowDocuments);
	}
	public void ListaPrevia_Facturar()
	{
		// Invoicing a delivery note also uses a TPV document object, together with the
		// delivery-note invoicing button, through the shared Facturar helper.
		obveVanTPV palbaran = new obveVanTPV();
		btFacturarAlbaranVenta btMenu = new btFacturarAlbaranVenta();
		Facturar(palbaran, btMenu);
	}
}

public class ListasPreviasDocsDepositoVenta : ListasPreviasDocsDocumentoVenta, IListasPreviasBotonTraspasar, IListasPreviasBoton
{
	public ListasPreviasDocsDepositoVenta(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
		_TipoDocumento = eTipoDocumento.DepositoVenta;
	}
	public override void PopulateBrowser()
	{
		_TipoDocumento = eTipoDocumento.DepositoVenta;
		btBrowDocuments = new btBrowDepositoVenta();
		base.PopulateBrowser(btBrowDocuments);
	}
	public void ListaPrevia_Traspasar()
	{
		// Same transfer flow as the quote list, built on a deposit document object.
		obveVanDEPOSITO loDocs = new obveVanDEPOSITO(new FormBase());
		brinoria.docsven.UserControls.btTraspasoVentas btMenu = new brinoria.docsven.UserControls.btTraspasoVentas();
		Trapaso(loDocs, btMenu);
	}
}

public class ListasPreviasDocsPedidoVenta : ListasPreviasDocsDocumentoVenta, IListasPreviasBotonTraspasar, IListasPreviasBoton, IListasPreviasBotonDuplicar
{
	public ListasPreviasDocsPedidoVenta(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
		_TipoDocumento = eTipoDocumento.PedidoVenta;
	}
	public override void PopulateBrowser()
	{
		_TipoDocumento = eTipoDocumento.PedidoVenta;
		btBrowDocuments = new btBrowPedidoVenta();
		base.PopulateBrowser(btBrowDocuments);
	}
	public void ListaPrevia_Traspasar()
	{
		obveVanPED loDocs = new obveVanPED(new FormBase());
		brinoria.docsven.UserControls.btTraspasoVentas btMenu = new brinoria.docsven.UserControls.btTraspasoVentas();
		Trapaso(loDocs, btMenu);
	}
	public void ListaPrevia_Duplicar()
	{
		string tcOrigen = "";
		// Same duplicate flow as the quote list: same code split, same _Load arguments, then
		// duplicate, release and refresh.
		obveVanPED obveVanPED = new obveVanPED();
		if (obveVanPED != null && RecuperarCodigo(ref tcOrigen, "|"))
		{
			string tc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			if (tcOrigen.IndexOf("|") > 0)
			{
				obveVanPED._Load(tc_empresa, tcOrigen.Substring(tcOrigen.IndexOf("|") + 1), tcOrigen.Substring(0, tcOrigen.IndexOf("|")), "GESTION");
			}
			else
			{
				obveVanPED._Load(tc_empresa, tcOrigen, "", "GESTION");
			}
			brinoria.docsven.UserControls.btDuplicarVentas btMenu = new brinoria.docsven.UserControls.btDuplicarVentas();
			btMenu._Documento = obveVanPED;
			btMenu.PerformClick();
			obveVanPED._DescargarDatos();
			Refresco();
		}
	}
}

/// <summary>
/// Invoice list: rows not marked CONTABILIZADA are painted red, and its chart uses the "COM_CLI"
/// listing instead of the sales default.
/// </summary>
public class ListasPreviasDocsFacturaVenta : ListasPreviasDocsDocumentoVenta, IListasPreviasBotonGrafica, IListasPreviasBoton
{
	public ListasPreviasDocsFacturaVenta(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
		_TipoDocumento = eTipoDocumento.FacturaVenta;
	}

	/// <summary>
	/// Convert.ToBoolean turns a null cell into false, so that row is painted red too. A missing
	/// column or a value that cannot convert throws, and the empty catch swallows it so the row
	/// keeps its current colour and painting carries on.
	/// </summary>
	private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
	{
		try
		{
			if (!Convert.ToBoolean(_Browser._Grid.Rows[e.RowIndex].Cells["CONTABILIZADA"].Value))
			{
				_Browser._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
			}
		}
		catch
		{
		}
	}

	protected internal override void _SetBrowserProperties()
	{
		base._SetBrowserProperties();
		// Each call attaches the handler once more, so it should run only once per browser;
		// Dispose detaches one subscription.
		_Browser._Grid.RowPrePaint += EwdataGridViewDades_RowPrePaint;
	}

	public override void PopulateBrowser()
	{
		_TipoDocumento = eTipoDocumento.FacturaVenta;
		btBrowDocuments = new btBrowFacturaVenta();
		base.PopulateBrowser(btBrowDocuments);
	}

	public void ListaPrevia_Grafica()
	{
		ShowGrafica("COM_CLI");
	}

	protected override void Dispose(bool disposing)
	{
		// Detaches only when the browser, its UI and its grid all exist, then always continues
		// with base disposal.
		if (_Browser != null && _Browser._BrowserUI != null && _Browser._Grid != null)
		{
			_Browser._Grid.RowPrePaint -= EwdataGridViewDades_RowPrePaint;
		}
		base.Dispose(disposing);
	}
}

/// <summary>
/// Self-billing invoice list: read-only, with the New and Delete buttons hidden from construction.
/// </summary>
public class ListasPreviasDocsAutofacturas : ListasPreviasDocsDocumentoVenta, IListasPreviasBotonGrafica, IListasPreviasBoton
{
	public ListasPreviasDocsAutofacturas(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
		_TipoDocumento = eTipoDocumento.Autofactura;
		SoloLectura = true;
		base.BotonNuevoVisible = (base.BotonBorrarVisible = false);
	}

	/// <summary>
	/// Empty, so attaching it in _SetBrowserProperties changes no row painting.
	/// </summary>
	private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
	{
	}

	protected internal override void _SetBrowserProperties()
	{
		base._SetBrowserProperties();
		_Browser._Grid.RowPrePaint += EwdataGridViewDades_RowPrePaint;
	}

	public override void PopulateBrowser()
	{
		_TipoDocumento = eTipoDocumento.Autofactura;
		btBrowDocuments = new btBrowAutofactura();
		base.PopulateBrowser(btBrowDocuments);
	}

	protected override void Dispose(bool disposing)
	{
		if (_Browser != null && _Browser._BrowserUI != null && _Browser._Grid != null)
		{
			_Browser._Grid.RowPrePaint -= EwdataGridViewDades_RowPrePaint;
		}
		base.Dispose(disposing);
	}
}

public class ListasPreviasDocsDocumentoCompra : ListasPreviasDocs, IListasPreviasBotonGrafica, IListasPreviasBoton
{
	/// <summary>
	/// Computed once per instance: true only for a user who is not a superuser and holds special
	/// option "0087" or "0013".
	/// </summary>
	protected internal bool _NoVisualizarCostes = !Usuario._This._IsSuperUser && (Usuario._This._Opcesp("0087") || Usuario._This._Opcesp("0013"));

	public ListasPreviasDocsDocumentoCompra(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
	}

	public override void PopulateBrowser()
	{
		base.PopulateBrowser();
	}

	public void ListaPrevia_Grafica()
	{
		ShowGrafica("GLOBALCOM");
	}

	/// <summary>
	/// Same attach, click and detach sequence as the sales chart, but also sets
	/// _InformacionContextual and defaults to the "GLOBALCOM" listing.
	/// </summary>
	protected internal virtual void ShowGrafica(string tcNombreListado = "GLOBALCOM")
	{
		using btGraficas lobtGrafiques = new btGraficas();
		lobtGrafiques._InformacionContextual = true;
		lobtGrafiques._NombreListado = tcNombreListado;
		lobtGrafiques._Evento_ShowGrafica_before += new btGraficas._btGraficas_Show_Before_Handler(lobtGrafiques__Evento_ShowGrafica_before);
		lobtGrafiques.PerformClick();
		lobtGrafiques._Evento_ShowGrafica_before -= new btGraficas._btGraficas_Show_Before_Handler(lobtGrafiques__Evento_ShowGrafica_before);
	}

	/// <summary>
	/// Uses the "proveedor" column and the supplier range filter. With no current row, no such
	/// column or a blank value, the filters are left as they are.
	/// </summary>
	protected internal virtual void lobtGrafiques__Evento_ShowGrafica_before(object sender, ref FormListado toForm, ref bool tlOk)
	{
		string text = "";
		DataGridViewRow currentRow = _Browser._Grid.CurrentRow;
		if (currentRow != null && _Browser._Grid.Columns.Contains("proveedor"))
		{
			text = currentRow.Cells["proveedor"].Value.ToString();
		}
		if (!string.IsNullOrWhiteSpace(text))
		{
			((txtProveedDesdeHasta)toForm._Filtros["txtProveedDesdeHasta"])._SetValorUnico(text);
		}
	}
}

public class ListasPreviasDocsPropuestaCompra : ListasPreviasDocsDocumentoCompra, IListasPreviasBotonTraspasar, IListasPreviasBoton, IListasPreviasBotonDuplicar
{
	public ListasPreviasDocsPropuestaCompra(string tcClass, Type toTipoObjeto, string tcPantalla)
		: base(tcClass, toTipoObjeto, tcPantalla)
	{
		_TipoDocumento = eTipoDocumento.PropuestaCompra;
	}

	public override void PopulateBrowser()
	{
		_TipoDocumento = eTipoDocumento.PropuestaCompra;
		btBrowDocuments = new btBrowPropuestaCompra();
		base.PopulateBrowser(btBrowDocuments);
	}

	public void ListaPrevia_Traspasar()
	{
		// Purchase transfer uses the purchase transfer button in place of the sales one, through
		// the same Trapaso helper.
		ewDocCompraPROPUESTA loDocs = new ewDocCompraPROPUESTA(new FormBase());
		brinoria.docscompra.UserControls.btTraspasoCompras btMenu = new brinoria.docscompra.UserControls.btTraspasoCompras();
		Trapaso(loDocs, btMenu);
	}

	public void ListaPrevia_Duplicar()
	{
		string tcOrigen = "";
		ewDocCompraPROPUESTA ewDocCompraPROPUESTA = new ewDocCompraPROPUESTA();
		// Same duplicate flow as the sales lists, but it hands the document to the purchase
		// duplicate button.
		if (ewDocCompraPROPUESTA != null && RecuperarCodigo(ref tcOrigen, "|"))
		{
			string tc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			if (tcOrigen.IndexOf("|") > 0)
			{
				// "A|123" loads with "123" as the second argument and "A" as the third; a string
				// with no bar, or a bar at position 0, is passed whole with an empty third
				// argument.
				ewDocCompraPROPUESTA._Load(tc_empresa, tcOrigen.Substring(tcOrigen.IndexOf("|") + 1), tcOrigen.Substring(0, tcOrigen.IndexOf("|")), "GESTION");
			}
			else
			{
				ewDocCompraPROPUESTA._Load(tc_empresa, tcOrigen, "", "GESTION");
			}
			brinoria.docscompra.UserControls.btDuplicarCompras btMenu = new brinoria.docscompra.UserControls.btDuplicarCompras();
			btMenu._Documento = ewDocCompraPROPUESTA;
			btMenu.PerformClick();
			ewDocCompraPROPUESTA._DescargarDatos();
			Refresco();
		}
	}
}
