/*
 * Extends a sales document header with till-specific state. Loading runs the base load and then
 * the till-specific load. Resetting clears the till fields before the base reset. Cloning copies
 * those fields from another header of the same type. Changing customer can ask for confirmation
 * first, then resets the bank, applies the base change and reloads the default tariff.
 */
using brinoria.cliente;
using static brinoria.docsven.Docsven;
using System;
using System.Windows.Forms;

namespace brinoria.docventatpv;

public partial class obveVanCabTPV : obveVanCab, brinoria.interficies.IMarcaFacturable
{
	public override bool _Load(System.Data.DataRow tdrCab)
	{
		// The base result is stored first so the till-specific load below still runs when the base
		// load fails; true only if both succeed.
		bool result = base._Load(tdrCab);
		return _Load_Cab_TPV(tdrCab) && result;
	}

	public override bool _DescargarDatos()
	{
		_cTarifa = string.Empty;
		_Caja = string.Empty;
		_Aparcado = false;
		_ImpAparcad = decimal.Zero;
		_Arqueo = 0;
		_Reservar = false;
		_Hora = DateTime.Now;
		_Imprimir_Tiquet = false;
		_Imprimir_Albaran = false;
		_CliFinal = "";
		_Facturable = true;
		_Coste = decimal.Zero;
		_Puntos = decimal.Zero;
		_Cot_punt = decimal.Zero;
		_nBanc_Cli = 0;
		_cPedido = "";
		_DescFac = string.Empty;
		_Recc = false;
		_Mandato = string.Empty;
		// Zero stored with scale 1, i.e. 0.0.
		_TpcRetNoFi = new decimal(0, 0, 0, isNegative: false, 1);
		_lTraspasar_Central = true;
		_oCertifObra = null;
		_GirosMesesCompletos = false;
		_nCertific = 0;
		_cPresup = string.Empty;
		// Only for headers linked to a form and not an invoice; a failure is logged and keeps the
		// previous type.
		if (_oDocVentaRef._LinkForm && _oDocVentaRef._TipoDocumento != brinoria.docsven.eTipoDocumento.FacturaVenta)
		{
			try
			{
				_Tipo_Doc = _oDocVentaRef._oForm._Tipo_Documento_Habitual;
			}
			catch (Exception ex)
			{
				brinoria.db.DB.Registrar_Error(ex);
			}
		}
		llPrevisionesCobradas = null;
		_TFactura = string.Empty;
		// The base reset runs after the till fields have been cleared.
		return base._DescargarDatos();
	}

	public override bool _Cambiar_Caracteristicas_Cliente(Cliente toClienteNuevo, bool tlPresentarMensaje = true)
	{
		if (tlPresentarMensaje)
		{
			string str = _oDocVentaRef._FormDocumento?._Pantalla;
			string _UserKey = "57C1CA9B-6092-456E-B45B-6DF268460375";
			string Text = "¿Desea cambiar las características del documento?";
			if (brinoria.@global.EW_GLOBAL._SaborCallevan != brinoria.@global.EW_GLOBAL.SaboresCallevan.AsesorContable)
			{
				Text = Text + Environment.NewLine + "Se asignará el vendedor, la forma de pago, giros y pronto pago del nuevo cliente";
			}
			// Answering No aborts with no change to the document; Yes is the default button.
			if ((DialogResult)_oDocVentaRef._MessageBox(Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, brinoria.functions.FUNCTIONS._MessageBoxAutomatico(str, _UserKey)) == DialogResult.No)
			{
				return false;
			}
		}
		// The bank is cleared before the base change, which is called without a message so the
		// question is not asked twice.
		_Banc_Cli = 0;
		bool result = base._Cambiar_Caracteristicas_Cliente(toClienteNuevo, tlPresentarMensaje: false);
		// The default tariff is reloaded only after the base has applied the new customer.
		_Cargar_Tarifa_Defecto(true, false);
		return result;
	}

	public override void _Clonar(dynamic toCabecera)
	{
		// Throws InvalidCastException if the source is not this header type.
		obveVanCabTPV obveVanCabTPV = (obveVanCabTPV)toCabecera;
		base._Clonar(obveVanCabTPV);
		_cCaja = obveVanCabTPV._Caja;
		_nArqueo = obveVanCabTPV._Arqueo;
		_nTipo_Doc = obveVanCabTPV._Tipo_Doc;
		_cTarifa = obveVanCabTPV._Tarifa;
		_nImpAparcad = obveVanCabTPV._ImpAparcad;
		_Aparcado = obveVanCabTPV._Aparcado;
		_Reservar = obveVanCabTPV._Reservar;
		_lImprimir_Tiquet = obveVanCabTPV._Imprimir_Tiquet;
		_dtHora = obveVanCabTPV._Hora;
		_cEjercicio = obveVanCabTPV._Ejercicio;
		_cPedido = obveVanCabTPV._Pedido;
		_cDescFac = obveVanCabTPV._DescFac;
		_lFacturable = obveVanCabTPV._Facturable;
		_nCoste = obveVanCabTPV._Coste;
		_nPuntos = obveVanCabTPV._Puntos;
		_nCot_punt = obveVanCabTPV._Cot_punt;
		_nBanc_Cli = obveVanCabTPV._Banc_Cli;
		_lRecc = obveVanCabTPV._Recc;
		_cMandato = obveVanCabTPV._Mandato;
		_nTpcRetNoFi = obveVanCabTPV._TpcRetNoFi;
		_lImprimir_Albaran = obveVanCabTPV._Imprimir_Albaran;
		_blGiros = obveVanCabTPV._blGiros;
		_blGirosPrc = obveVanCabTPV._blGirosPrc;
		_nCertific = obveVanCabTPV._Certific;
		_cPresup = obveVanCabTPV._Presup;
		_lGirosMesesCompletos = obveVanCabTPV._GirosMesesCompletos;
	}

	protected internal void _InicializarInformacionFacturacion()
	{
		// Clears the bank, payment method and mandate together.
		_nBanc_Cli = 0;
		_cFormaPago = string.Empty;
		_cMandato = string.Empty;
	}
}
