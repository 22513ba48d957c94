/*
 * Loyalty and gift card logic for sales documents. It computes the points each line of a document
 * earns, opens the card forms, and lists documents, card payments and pending web sends. It also
 * normalises CIF values and deletes or renumbers card records when the FACTUCERT add-on files an
 * invoice under a borrador number. Points come from rule tables read through the injected
 * IFidelizaFuncsDA and are rounded by the mode of the shared fideliza object's web service. Most
 * other methods build SQL through the static DB helpers, against that object's database alias or
 * the fixed TUEFID alias, and show results in Seleccionar dialogs. Company, year and the
 * wl_torbetro flag are captured when an instance is built, while several methods read them again
 * from EW_GLOBAL on each call.
 */
using Diccionarios = brinoria.@global.Diccionarios;
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.listados.Clases;
using brinoria.cliente;
using brinoria.docsven;
using CallaBex.S50.Addons;
using gardenix.fideliza.Visual.Forms;
using gardenix.fideliza.DataAccess;
using brinoria.@global;
using Unity;


namespace gardenix.fideliza.Negocio.Clases
{
	public class fideliza
	{
		/// <summary>
		/// Data-access object supplied through the constructor. Only _Calcular_Puntos and
		/// _ComprobarEntorno use it; every other query goes through the static DB helpers.
		/// </summary>
		IFidelizaFuncsDA oFidelizaFuncsDA;

		/// <summary>
		/// These three values are read from EW_GLOBAL once, when the instance is built. A later
		/// change of company or year is not seen by the methods that use them (_Calcular_Puntos,
		/// _Buscar_Documentos, _Es_Articulo_Regalo, _Mensaje_TarjetasRegalo), while several other
		/// methods read wc_empresa and wc_any afresh on each call.
		/// </summary>
		private bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
		private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
		private string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

		/// <summary>
		/// Shared loyalty object fetched at construction. _Calcular_Puntos and _Redondeo_Puntos
		/// take the rounding mode from its web service, and _ObtenerPuntosALiquidar takes its
		/// database alias. Other methods fetch their own reference through
		/// FIDELIZA._Get_Objeto_Fideliza.
		/// </summary>
		gardenix.fideliza.fideliza _ofideliza = FIDELIZA._Get_Objeto_Fideliza();



		/// <summary>
		/// The InjectionConstructor attribute makes Unity build the class through this constructor,
		/// resolving IFidelizaFuncsDA from the container.
		/// </summary>
		[InjectionConstructor]
		public fideliza(IFidelizaFuncsDA fidelizaFuncsDA)
		{
			this.oFidelizaFuncsDA = fidelizaFuncsDA;
		}


		/// <summary>
		/// Returns one row per sale line, with the points it earns in puntoscalc. Sale lines are
		/// left-joined to every points rule that matches them. For each line, the first matching
		/// rule row in joined order supplies factor and sumar. Then the base amount, factor, fixed
		/// addition and rounding are applied in that order. The out values of
		/// GetLineasFacturacionPtos feed every narrower rule query, so that call must come first.
		/// </summary>
		public DataTable _Calcular_Puntos(string tcNumero, string tcLetra, DateTime tdFecha, decimal tnValorPunto,
			int tnSession = 0, bool tlCancelar = false)
		{
			int y = 0;
			decimal _xNumeroPuntos = y, _xPuntosDeValor = y, _xTotal2 = 0, _xPuntos = 0;
			bool _xCancelado = false, _xPuntosEnDocumento;
			string _xTabla = string.Empty, _xExterna = string.Empty, _xExterna2 = string.Empty;


			DataTable _xDtLineaVenta = oFidelizaFuncsDA.GetLineasVenta(_cEmpresa, tcNumero, tcLetra, _cAny);

			DataTable _xDtFacturacion = oFidelizaFuncsDA.GetLineasFacturacionPtos(_cEmpresa, tcNumero, tcLetra, tdFecha, out _xTabla, out _xExterna, out _xExterna2);

			// Each narrower rule set (by customer, tariff, article, family, subfamily, brand and
			// their combinations) is appended to _xDtFacturacion, so one sale line can match
			// several rule rows.
			DataTable _xDtFactPorCliente = oFidelizaFuncsDA.GetLineasFacturacionPtosPorCliente(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorCliente);

			DataTable _xDtFactPorTarifa = oFidelizaFuncsDA.GetLineasFacturacionPtosPorTarifa(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorTarifa);

			DataTable _xDtFactPorArticulo = oFidelizaFuncsDA.GetLineasFacturacionPtosPorArticulos(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorArticulo);

			DataTable _xDtFactPorFamilia = oFidelizaFuncsDA.GetLineasFacturacionPorFamilias(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorFamilia);

			DataTable _xDtFactPorSub = oFidelizaFuncsDA.GetLineasFacturacionPorSubFamilia(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorSub);

			DataTable _xDtFactPorMarca = oFidelizaFuncsDA.GetLineasFacturacionPorMarcas(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorMarca);

			DataTable _xDtFactPorSuFa = oFidelizaFuncsDA.GetLineasFacturacionPorFamiliaYSubfamilia(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorSuFa);

			DataTable _xDtFactPorFaMa = oFidelizaFuncsDA.GetLineasFacturacionPorFamiliaYMarca(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorFaMa);

			DataTable _xDtFactPorSuMa = oFidelizaFuncsDA.GetLineasFacturacionPorSubfamiliaYMarca(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorSuMa);

			DataTable _xDtFactPorFaSuMa = oFidelizaFuncsDA.GetLineasFacturacionPorFamiliaSubfamiliaYMarca(_xTabla, _xExterna, _xExterna2);
			DBfunctions.SQLUnionDatatable(ref _xDtFacturacion, _xDtFactPorFaSuMa);


			// The partial tables are no longer needed once merged; only _xDtFacturacion is used
			// from here on.
			_xDtFactPorCliente = null;
			_xDtFactPorTarifa = null;
			_xDtFactPorArticulo = null;
			_xDtFactPorFamilia = null;
			_xDtFactPorSub = null;
			_xDtFactPorMarca = null;
			_xDtFactPorSuFa = null;
			_xDtFactPorFaMa = null;
			_xDtFactPorSuMa = null;
			_xDtFactPorFaSuMa = null;


			// Left join on linia. A line with no rule still yields one row, with Factor 99999 as
			// the no-factor marker, Sumar 0 and empty F columns. A line matching three rules
			// yields three rows.
			DataTable dtLV = (from a in _xDtLineaVenta.AsEnumerable()
							  join b in _xDtFacturacion.AsEnumerable() on a.Field<int>("linia") equals b.Field<int>("linia") into leftJoin
							  from c in leftJoin.DefaultIfEmpty()
							  select new
							  {
								  Actividad = a.Field<string>("actividad"),
								  Cliente = a.Field<string>("cliente"),
								  Tarifa = a.Field<string>("tarifa"),
								  Articulo = a.Field<string>("articulo"),
								  nombre_articulo = a.Field<string>("definicion"),
								  Linia = a.Field<int>("linia"),
								  ImporteIva = a.Field<decimal>("importeiva"),
								  Puntos = a.Field<decimal>("puntos"),
								  Subfamilia = a.Field<string>("subfamilia"),
								  Familia = a.Field<string>("familia"),
								  Marca = a.Field<string>("marca"),
								  Factor = c == null ? 99999 : c.Field<decimal>("factor"),
								  Sumar = c == null ? 0 : c.Field<int>("sumar"),
								  FActividad = (c == null ? string.Empty : c.Field<string>("actividad")),
								  FCliente = (c == null ? string.Empty : c.Field<string>("cliente")),
								  FTarifa = (c == null ? string.Empty : c.Field<string>("tarifa")),
								  FArticulo = (c == null ? string.Empty : c.Field<string>("articulo")),
								  FSubfamilia = (c == null ? string.Empty : c.Field<string>("subfamilia")),
								  FFamilia = (c == null ? string.Empty : c.Field<string>("familia")),
								  FMarca = (c == null ? string.Empty : c.Field<string>("marca")),
								  numreg = 0,
								  aplicar = true,
								  puntoscalc = 0.0M
							  }).__CopyToDataTable();


			// Numbers the joined rows 1, 2, 3 in dtLV order. The selection loop below recognises
			// the current row by comparing numreg with its own running counter, so both loops must
			// walk dtLV in the same order.
			int _NumReg = 0;
			foreach (DataRow row in dtLV.Rows)
			{
				_NumReg = _NumReg + 1;
				row["numreg"] = _NumReg;
			}


			// One row per line. Max only picks the sale-line values repeated on every joined row
			// of the line. The summed Factor and Sumar are provisional: for an unmatched line they
			// stay 99999 and 0, which the later checks treat as no factor and nothing to add.
			DataTable dtLVSum = (from item in dtLV.AsEnumerable()
								 group item by new
								 {
									 linia = item.Field<int>("linia")
								 } into g
								 select new
								 {
									 Articulo = g.Max(x => x.Field<string>("articulo")),
									 NombreArticulo = g.Max(x => x.Field<string>("nombre_articulo")),
									 Linia = g.Key.linia,
									 ImporteIva = g.Max(x => x.Field<decimal>("importeiva")),
									 Puntos = g.Max(x => x.Field<decimal>("puntos")),
									 Factor = g.Sum(x => x.Field<decimal>("factor")),
									 Sumar = g.Sum(x => x.Field<int>("sumar")),
									 puntoscalc = g.Max(x => x.Field<decimal>("puntoscalc"))
								 }).__CopyToDataTable();


			_NumReg = 0;
			foreach (DataRow row in dtLV.Rows)
			{
				_NumReg = _NumReg + 1;
				_xPuntosEnDocumento = false;
				// Holds the line number here, used to find the line's summary row and its sibling
				// rows.
				_xNumeroPuntos = Convert.ToInt32(row["linia"]);
				if (Convert.ToBoolean(row["aplicar"]) == true)
				{
					// A non-blank rule column marks the row as carrying a real rule. An unmatched
					// row has them all empty, so it never replaces the provisional sums.
					if (!string.IsNullOrWhiteSpace(Convert.ToString(row["factividad"])))
						_xPuntosEnDocumento = true;
					else if (!string.IsNullOrWhiteSpace(Convert.ToString(row["fcliente"])))
						_xPuntosEnDocumento = true;
					else if (!string.IsNullOrWhiteSpace(Convert.ToString(row["ftarifa"])))
						_xPuntosEnDocumento = true;
					else if (!string.IsNullOrWhiteSpace(Convert.ToString(row["farticulo"])))
						_xPuntosEnDocumento = true;
					else if (!string.IsNullOrWhiteSpace(Convert.ToString(row["fsubfamilia"])))
						_xPuntosEnDocumento = true;
					else if (!string.IsNullOrWhiteSpace(Convert.ToString(row["ffamilia"])))
						_xPuntosEnDocumento = true;
					else if (!string.IsNullOrWhiteSpace(Convert.ToString(row["fmarca"])))
						_xPuntosEnDocumento = true;
				}

				if (_xPuntosEnDocumento == true)
				{
					// dtLVSum was grouped by linia, so this finds at most one row.
					DataRow[] xraCursor = dtLVSum.Select("linia=" + _xNumeroPuntos);
					if (xraCursor.Length == 1)
					{
						xraCursor[0]["factor"] = Convert.ToDecimal(row["factor"]);
						xraCursor[0]["sumar"] = Convert.ToInt32(row["sumar"]);
					}
					foreach (DataRow rowz in dtLV.Rows)
					{
						if (Convert.ToInt32(rowz["linia"]) == _xNumeroPuntos)
						{
							if (Convert.ToInt32(rowz["numreg"]) != _NumReg)
								rowz["aplicar"] = false;
						}

					}
				}
			}


			// The base is importeiva × tnValorPunto when the line has no fixed points or
			// tlCancelar is set; otherwise it is the line's own puntos. A negative amount in the
			// first case flags the line as cancelled, which makes sumar subtract. Example:
			// importeiva 12.40, value 1, factor 2, sumar 5 gives 12.40, then 24.80, then 29.80,
			// stored as 29 in mode 1 and as 30 in modes 2 and 3. Importeiva -12.40 gives -29.80,
			// stored as -29, -30 and -30.
			foreach (DataRow row in dtLVSum.Rows)
			{
				_xCancelado = false;
				if ((Convert.ToDecimal(row["puntos"]) == 0) || (tlCancelar == true))
				{
					_xTotal2 = Convert.ToDecimal(row["importeiva"]) * tnValorPunto;
					if (Convert.ToDecimal(row["importeiva"]) < 0)
						_xCancelado = true;
				}
				else
				{
					_xTotal2 = Convert.ToDecimal(row["puntos"]);
				}

				// 99999 is the join's no-rule marker, so only a real factor multiplies. A null
				// factor also leaves the total unchanged.
				if ((row["factor"] != DBNull.Value) && (Convert.ToDecimal(row["factor"]) != 99999))
					_xTotal2 = _xTotal2 * Convert.ToDecimal(row["factor"]);

				if ((row["sumar"] != DBNull.Value) && (Convert.ToInt32(row["sumar"]) != 0))
					_xTotal2 = _xTotal2 + (Convert.ToInt32(row["SUMAR"]) * (_xCancelado == true ? -1 : 1));

				// Mode 1 truncates toward zero, mode 2 rounds halves away from zero, and mode 3
				// rounds the magnitude up. Any other mode leaves the value unrounded.
				switch (_ofideliza._FidelizaWS._RedondeoPuntos)
				{
					case 1:
						_xTotal2 = Math.Truncate(_xTotal2);
						break;
					case 2:
						_xTotal2 = Math.Round(_xTotal2, 0, MidpointRounding.AwayFromZero);
						break;
					case 3:
						// Ceiling works on the absolute value, so the total is made negative again
						// only for lines flagged as cancelled.
						_xTotal2 = Math.Ceiling(Math.Abs(_xTotal2));
						if (_xCancelado == true)
						{
							_xTotal2 = _xTotal2 * -1;
						}
						break;
				}

				row["puntoscalc"] = _xTotal2;

			}

			_xDtFacturacion = null;
			dtLV = null;

			return dtLVSum;
		}

		/// <summary>
		/// Opens the card form for new card tcTarjeta. With no principal card, the holder details
		/// are copied from customer tcCliente. With one, only the trimmed principal code is set and
		/// no customer data is copied, although the Cliente is still loaded.
		/// </summary>
		public void _AltaTarjetaFideliza(string tcCliente, string tcTarjeta, string tcPrincipal = "")
		{


			Cliente _oCliente = new Cliente(tcCliente);
			TarjetasFideliza _oTarjetasFideliza = new TarjetasFideliza();


			if (string.IsNullOrWhiteSpace(tcPrincipal))
			{
				_oTarjetasFideliza._Cif = _oCliente._NIF;
				_oTarjetasFideliza._Nombre = _oCliente._Nombre;
				_oTarjetasFideliza._Empresa = _oCliente._RazonComercial;
				_oTarjetasFideliza._CodPost = _oCliente._CodPost;
				_oTarjetasFideliza._Direccion = _oCliente._Direccion;
				_oTarjetasFideliza._Email = _oCliente._Email;
				_oTarjetasFideliza._Telefono = _oCliente._Telefono;
				_oTarjetasFideliza._Poblacion = _oCliente._Poblacion;
				_oTarjetasFideliza._Provincia = _oCliente._Provincia;
				_oTarjetasFideliza._Pais = _oCliente._Pais;
			}
			else
			{
				_oTarjetasFideliza._TPrincipal = tcPrincipal.Trim();
			}

			_oTarjetasFideliza._Codigo = tcTarjeta;

			_oTarjetasFideliza._Show(false);
			return;

		}

		/// <summary>
		/// Loads the card's stored data. The form is opened only when _Activa is false after
		/// loading; for an active card nothing is shown.
		/// </summary>
		public void _ConsultaTarjetaFideliza(string tcTarjeta, string tcPrincipal = "")
		{

			TarjetasFideliza _oTarjeta = new TarjetasFideliza();
			_oTarjeta._CargarDatosTarjeta(tcTarjeta);

			if (_oTarjeta._Activa == false)
			{
				_oTarjeta._Codigo = tcTarjeta;
				_oTarjeta._Show(true);
			}

		}

		/// <summary>
		/// Returns the number after tcMaxTarjeta. A numeric value is parsed as Int64 and
		/// incremented, so leading zeros are lost: "000123" gives "124", and "999" gives "1000".
		/// Anything __IsNumber rejects gives "0".
		/// </summary>
		public string _Obtener_Max_Tarjeta(string tcMaxTarjeta)
		{
			int _Largo;
			string _Tarjeta;

			_Largo = tcMaxTarjeta.Length;
			_Tarjeta = "";
			if (!tcMaxTarjeta.__IsNumber())
			{
				_Tarjeta = "0";
			}
			else
			{
				_Tarjeta = Convert.ToString(Convert.ToInt64(tcMaxTarjeta) + 1);
			}

			return _Tarjeta;
		}

		/// <summary>
		/// Reads TARJETAFID from CAB_AV for year tcEjercicio, the current company and document
		/// tcTarjetaAbono, through tcAliasDB. _newTarjeta holds the company code. The condition
		/// ends in "AND LETRA", and tcLetraAbono is passed to SQLValor as its own argument. Without
		/// series letters (wl_factser false), the letter becomes two spaces.
		/// </summary>
		public string _Get_Tarjeta_Ejercicio(string tcEjercicio, string tcTarjetaAbono, string tcLetraAbono, string tcAliasDB)
		{
			string _newTarjeta = EW_GLOBAL._GetVariable("wc_empresa").ToString();
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
				tcLetraAbono = "  ";

			return (DB.SQLValor(("CAB_AV"), "EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false) + " AND EMPRESA = " + DB.SQLString(_newTarjeta, 0, ' ', false) + " AND NUMERO = " + DB.SQLString(tcTarjetaAbono, 0, ' ', false) + " AND LETRA", tcLetraAbono, "TARJETAFID", tcAliasDB)).ToString();
		}

		/// <summary>
		/// Shows the card search dialog built with type 1. Returns the chosen card on OK, or an
		/// empty string on any other result.
		/// </summary>
		public string _Brow_Tarjetas(int tnTipo = 1)
		{

			Visual.Forms.frmBuscarTarjetas _frmBrowTarjetas;
			FIDELIZA._Get_Objeto_Fideliza();

			_frmBrowTarjetas = new Visual.Forms.frmBuscarTarjetas(1);
			_frmBrowTarjetas._ShowDialog();
			if (_frmBrowTarjetas.DialogResult == System.Windows.Forms.DialogResult.OK)
				return _frmBrowTarjetas._Tarjeta;
			else
				return string.Empty;

		}

		/// <summary>
		/// Lists sales documents in a read-only picker. On OK it fills loDatosDoc from the chosen
		/// row and returns true. Otherwise loDatosDoc keeps the blank values set at the start and
		/// the method returns false.
		/// </summary>
		public bool _Buscar_Documentos(string tcTarjeta, out Datos_Documento loDatosDoc)
		{

			// An out parameter must be assigned on every path, so all fields start blank. Linia
			// stays 0 on every path.
			loDatosDoc.Ejercicio = "";
			loDatosDoc.Numero = "";
			loDatosDoc.Letra = "";
			loDatosDoc.Tarjeta = "";
			loDatosDoc.Linia = 0;


			string _cLetra = string.Empty, _cNif = string.Empty;


			gardenix.fideliza.fideliza _ofideliza = FIDELIZA._Get_Objeto_Fideliza();

			_cLetra = "";
			// The LETRA and TARJETAFID columns are selected under the same conditions that later
			// read "Letra" and "TarjetaFid" from the chosen row, so those reads find their column.
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
			{
				_cLetra = ", V.LETRA";
			}

			if (string.IsNullOrWhiteSpace(tcTarjeta))
			{
				_cNif = ", V.TARJETAFID";
			}

			string _xActual = EW_GLOBAL._GetVariable("wc_any").ToString();
			DataTable _dt = new DataTable();

			string _any = string.Empty;

			// Looks up the year recorded as 'anterior' for the current year. When one exists, the
			// query runs over both years through SQLExecEjer; otherwise it runs over the current
			// year alone.
			DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") +
					   " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any"), 0, ' ', false), ref _dt);

			if (_dt.Rows.Count > 0)
				_any = Convert.ToString(_dt.Rows[0]["anterior"]).Trim();

			string _empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
			DataTable _dtDocumentos = new DataTable();

			string _ClienteERP = string.Empty;
			if (_llTorbetro == true)
				_ClienteERP = "C.CLIENTEERP";
			else
				_ClienteERP = "C.CLIENTE";

			// C_ALBVEN rows join when the year of FECHA equals EJERCICIO read as a number. Unless
			// _OrigenAbonos is set, only rows with TIPO 1, a card and an empty NUM_AB are offered.
			// A given tcTarjeta limits the list to that card. The customer column is CLIENTEERP
			// when wl_torbetro was set at construction.
			string _xQry =
				"Select V.EJERCICIO, V.NUMERO " + _cLetra + ", C.FECHA, " + _ClienteERP + _cNif +
				" From " + DB.SQLDatabase(_ofideliza._AliasDB, "CAB_AV") + " V " +
				" Inner Join [multiples_ejercicios].dbo.C_ALBVEN C ON V.EMPRESA = C.EMPRESA AND V.NUMERO = C.NUMERO AND V.LETRA = C.LETRA AND Year(C.FECHA) = [master].dbo.val(V.EJERCICIO) " +
				" Where (V.EMPRESA = " + DB.SQLString(_empresa, 0, ' ', false) + " " +
				(_ofideliza._Configuracion._OrigenAbonos == false ? "AND V.TIPO = 1 AND V.TARJETAFID <> '' AND V.NUM_AB = '' " : "") +
				(!string.IsNullOrWhiteSpace(tcTarjeta) ? "AND V.TARJETAFID = " + DB.SQLString(tcTarjeta, 0, ' ', false) : "") + ")";

			if (!string.IsNullOrWhiteSpace(_any))
			{
				DB.SQLExecEjer(_xQry, ref _dtDocumentos, new string[] { _xActual, _any });
			}
			else
			{
				DB.SQLExecEjer(_xQry, ref _dtDocumentos, new string[] { _xActual });
			}


			Seleccionar _frmSeleccFactura = new Seleccionar();
			_frmSeleccFactura._Titulo = "Documentos de venta a abonar";
			_frmSeleccFactura._DataTable = _dtDocumentos;
			_frmSeleccFactura._Solo_lectura = true;
			_frmSeleccFactura._ShowDialog();

			if (_frmSeleccFactura.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				loDatosDoc.Ejercicio = _frmSeleccFactura._DataRowSelect["Ejercicio"].ToString();
				loDatosDoc.Numero = _frmSeleccFactura._DataRowSelect["Numero"].ToString();

				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")) == true)
					loDatosDoc.Letra = _frmSeleccFactura._DataRowSelect["Letra"].ToString();

				if (string.IsNullOrWhiteSpace(tcTarjeta))
					loDatosDoc.Tarjeta = _frmSeleccFactura._DataRowSelect["TarjetaFid"].ToString();
				else
					loDatosDoc.Tarjeta = tcTarjeta;
			}

			return (_frmSeleccFactura.DialogResult == System.Windows.Forms.DialogResult.OK ? true : false);

		}

		/// <summary>
		/// Counts the card payments of type 4 in this year and company whose number, cut before the
		/// "/", matches tcFactura. "123/A" becomes "123". Without a slash, the cut takes len-1
		/// characters, so "1234" becomes "123". They are read from tcTablaCobros (loyalty cards by
		/// default) and lcCondicion, when given, is appended as raw SQL.
		/// </summary>
		public int _Cobros_Facturas_CobTarFid(string tcFactura, string tcTablaCobros = "COBTARJFID", string lcCondicion = "")
		{
			int _Retorno = 0;

			gardenix.fideliza.fideliza _ofideliza = FIDELIZA._Get_Objeto_Fideliza();
			DataTable _dtCobTarFid;
			string _Ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
			string _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

			_dtCobTarFid = new DataTable();
			if (DB.SQLExec("Select left(numero, (CASE WHEN charindex('/',numero) > 0 THEN charindex('/',numero) ELSE len(numero) END) - 1) As NUMERO " +
						" From " + DB.SQLDatabase(_ofideliza._AliasDB, tcTablaCobros) +
						" Where EJERCICIO = " + DB.SQLString(_Ejercicio, 0, ' ', false) +
						" And EMPRESA = " + DB.SQLString(_Empresa, 0, ' ', false) +
						" And NUMERO <> '' And TIPO = 4" + (string.IsNullOrWhiteSpace(lcCondicion) ? "" : " And " + lcCondicion), ref _dtCobTarFid) == true)
			{
				if (_dtCobTarFid.Rows.Count > 0)
				{
					// Matching is done in memory with DataTable.Select, trimming both sides. A
					// one-character number such as "7" was cut to "" by the query, so NUMERO <> ''
					// drops it. The count stays 0 when the query fails or returns nothing.
					_Retorno = _dtCobTarFid.Select("Trim(NUMERO) = Trim('" + tcFactura + "') AND NUMERO <> ''").Count();
				}

			}

			return _Retorno;

		}

		/// <summary>
		/// Overload that discards the rows read and returns only their count.
		/// </summary>
		public int _CobrosTarjeta(string tcTablaCobros, string tcNumeroDocumento, string tcLetraDocumento, string lcCondicion = "")
		{
			DataTable _dtCobTarFid;

			_dtCobTarFid = new DataTable();
			return _CobrosTarjeta(tcTablaCobros, tcNumeroDocumento, tcLetraDocumento, lcCondicion, out _dtCobTarFid);
		}

		/// <summary>
		/// Counts rows of tcTablaCobros for the current year and company and the given number and
		/// letter, with lcCondicion appended as raw SQL when present. Unlike
		/// _Cobros_Facturas_CobTarFid, it does not filter on TIPO. tdtCobros starts as an empty
		/// table and is filled by SQLExec; the count is 0 if the query fails.
		/// </summary>
		public int _CobrosTarjeta(string tcTablaCobros, string tcNumeroDocumento, string tcLetraDocumento, string lcCondicion, out DataTable tdtCobros)
		{
			int _Retorno = 0;

			tdtCobros = new DataTable();
			gardenix.fideliza.fideliza _ofideliza = FIDELIZA._Get_Objeto_Fideliza();

			string _Ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
			string _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
			string _xQry;

			DataTable _dtCobTarFid;

			_dtCobTarFid = new DataTable();

			_xQry = "Select *  From " + DB.SQLDatabase(_ofideliza._AliasDB, tcTablaCobros) +
					" Where EJERCICIO = " + DB.SQLString(_Ejercicio, 0, ' ', false) +
					" And EMPRESA = " + DB.SQLString(_Empresa, 0, ' ', false) +
					" And NUMERO = " + DB.SQLString(tcNumeroDocumento, 0, ' ', false) +
					" And LETRA = " + DB.SQLString(tcLetraDocumento, 0, ' ', false);
			if (!string.IsNullOrWhiteSpace(lcCondicion))
				_xQry = _xQry + " And " + lcCondicion;

			if (DB.SQLExec(_xQry, ref tdtCobros))
			{
				if (tdtCobros != null)
				{
					if (tdtCobros.Rows.Count > 0)
					{
						_Retorno = tdtCobros.Rows.Count;
					}
				}
			}

			return _Retorno;

		}


		/// <summary>
		/// Each kind of card payment is looked up by document number and letter first. Only when
		/// that finds nothing and an invoice is given does it fall back to the invoice's payments of
		/// the same kind.
		/// </summary>
		public Cobros_Con_Tarjeta _Comprobar_Cobros_Con_Tarjeta(string tcFactura, string tcNumero, string tcLetra)
		{

			int _ConTarjetaFidelizacion, _ConTarjetaRegalo, _ConTarjetaVales;

			// This lookup counts rows of any TIPO for the number and letter. The invoice fallback
			// counts only TIPO 4 rows whose number before the "/" equals tcFactura.
			_ConTarjetaFidelizacion = _CobrosTarjeta("COBTARJFID", tcNumero, tcLetra);
			if (_ConTarjetaFidelizacion == 0)
			{
				if (!string.IsNullOrWhiteSpace(tcFactura))
				{
					_ConTarjetaFidelizacion = _Cobros_Facturas_CobTarFid(tcFactura);
				}
			}

			// Gift cards and vouchers share COBTARJREG and differ only by TIPOTARJ: 0 feeds
			// ConTarjetaRegalo and 1 feeds ConTarjetaVales. Each invoice fallback keeps the same
			// TIPOTARJ condition.
			_ConTarjetaRegalo = _CobrosTarjeta("COBTARJREG", tcNumero, tcLetra, "TIPOTARJ = 0");

			if (_ConTarjetaRegalo == 0)
			{
				if (!string.IsNullOrWhiteSpace(tcFactura))
				{
					_ConTarjetaRegalo = _Cobros_Facturas_CobTarFid(tcFactura, "COBTARJREG", "TIPOTARJ = 0");
				}
			}

			_ConTarjetaVales = _CobrosTarjeta("COBTARJREG", tcNumero, tcLetra, "TIPOTARJ = 1");

			if (_ConTarjetaVales == 0)
			{
				if (!string.IsNullOrWhiteSpace(tcFactura))
				{
					_ConTarjetaVales = _Cobros_Facturas_CobTarFid(tcFactura, "COBTARJREG", "TIPOTARJ = 1");
				}
			}

			return new Cobros_Con_Tarjeta { ConTarjetaFidelizacion = _ConTarjetaFidelizacion, ConTarjetaRegalo = _ConTarjetaRegalo, ConTarjetaVales = _ConTarjetaVales };


		}

		/// <summary>
		/// True when ART_REG lists tcArticulo for tcTarifa in the company captured at construction.
		/// A blank article or tariff returns false without querying, and so does a failed query.
		/// </summary>
		public bool _Es_Articulo_Regalo(string tcArticulo, string tcTarifa)
		{

			gardenix.fideliza.fideliza _ofideliza = FIDELIZA._Get_Objeto_Fideliza();

			bool _bExisteArticuloRegalo = false;

			if (string.IsNullOrWhiteSpace(tcArticulo) || string.IsNullOrWhiteSpace(tcTarifa))
				return false;

			string _xQry =
			"Select ART_REG.ARTICULO " +
			" From " + DB.SQLDatabase(_ofideliza._AliasDB, "ART_REG") + " ART_REG " +
			" Where ART_REG.EMPRESA = " + DB.SQLString(_cEmpresa, 0, ' ', false) +
			" And ART_REG.ARTICULO = " + DB.SQLString(tcArticulo, 0, ' ', false) +
			" And ART_REG.TARIFA = " + DB.SQLString(tcTarifa, 0, ' ', false);

			DataTable _dtArtReg = new DataTable();
			if (DB.SQLExec(_xQry, ref _dtArtReg) == true)
			{
				if (_dtArtReg.Rows.Count > 0)
				{
					_bExisteArticuloRegalo = true;
				}
			}

			return _bExisteArticuloRegalo;

		}

		public void _Mensaje_TarjetasRegalo(dynamic toDocumento)
		{

			string _xEmpresa, _xNumero, _xLetra;
			gardenix.fideliza.fideliza _ofideliza = FIDELIZA._Get_Objeto_Fideliza();

			_xEmpresa = toDocumento._Empresa;
			_xNumero = toDocumento._Numero;
			_xLetra = toDocumento._Letra;

			string _sqlQuery = "Select LIN_AV.TARJETAREG" +
							  " From " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D_ALBVEN " +
							  " Inner Join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " C_ALBVEN " +
							  " On C_ALBVEN.EJERCICIO = " + DB.SQLString(_cAny, 0, ' ', false) +
							  " And D_ALBVEN.EMPRESA = C_ALBVEN.EMPRESA " +
							  " And D_ALBVEN.NUMERO = C_ALBVEN.NUMERO " +
							  " And C_ALBVEN.LETRA = D_ALBVEN.LETRA " +
								" Inner Join " + DB.SQLDatabase(_ofideliza._AliasDB, "LIN_AV") + " LIN_AV " +
								" On LIN_AV.EJERCICIO = " + DB.SQLString(_cAny, 0, ' ', false) +
								" And D_ALBVEN.EMPRESA = LIN_AV.EMPRESA " +
								" And D_ALBVEN.NUMERO = LIN_AV.NUMERO " +
								" And D_ALBVEN.LETRA = LIN_AV.LETRA " +
							  " And D_ALBVEN.LINIA = LIN_AV.LINIA " +
								" Inner Join " + DB.SQLDatabase(_ofideliza._AliasDB, "ART_REG") + " ART_REG " +
								" On ART_REG.ARTICULO = D_ALBVEN.ARTICULO " +
							  " And ART_REG.TARIFA = C_ALBVEN.TARIFA " +
							  " And ART_REG.EMPRESA = C_ALBVEN.EMPRESA " +
							" Where LIN_AV.EJERCICIO = " + DB.SQLString(_cAny, 0, ' ', false) +
							" And D_ALBVEN.EMPRESA = " + DB.SQLString(_xEmpresa, 0, ' ', false) +
							" And D_ALBVEN.NUMERO = " + DB.SQLString(_xNumero, 0, ' ', false) +
							" And D_ALBVEN.LETRA = " + DB.SQLString(_xLetra, 0, ' ', false) +
							" And D_ALBVEN.ARTICULO <> '' " +
							" And D_ALBVEN.TIPO_IVA <> '' " +
							" And LIN_AV.TARJETAREG = ''";

			DataTable _dtDatos = new DataTable();
			if (DB.SQLExec(_sqlQuery, ref _dtDatos) == true)
			{
				if (_dtDatos.Rows.Count > 0)
				{
					toDocumento._MessageBox("El albarán contiene líneas con tarjetas de regalo asociadas que no han sido activadas.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return;
				}
			}
		}

		/// <summary>
		/// Each FIDELILOG row with TIPO other than 0 is parsed from ENVXML, and the first NODO row
		/// supplies date, card, number and letter. Rows whose XML gives no NODO rows are skipped. A
		/// TIPO outside 1 to 6 still gets a row, with an empty Proceso. Nothing is shown if the
		/// query fails or no row was built.
		/// </summary>
		public void _Mostrar_Log_Error()
		{
			gardenix.fideliza.fideliza _ofideliza = FIDELIZA._Get_Objeto_Fideliza();
			DataTable _dtLog;
			string _cQuery;

			DataTable _dtLogError = new DataTable();

			_dtLogError.Columns.Add("Fecha", typeof(DateTime));
			_dtLogError.Columns.Add("Proceso", typeof(string));

			_cQuery = "Select *  From " + DB.SQLDatabase(_ofideliza._AliasDB, "FIDELILOG") + " Where TIPO <> 0";

			_dtLog = new DataTable();
			if (DB.SQLExec(_cQuery, ref _dtLog) == false)
				return;

			foreach (DataRow _dr in _dtLog.Rows)
			{
				string _xEnvXml = _dr["ENVXML"].ToString().Trim();
				int _nTipo = Convert.ToInt32(_dr["TIPO"]);

				DataTable _dtXml = _ofideliza._FidelizaWS._XmlToCursor(_xEnvXml, "NODO");
				if (_dtXml.Rows.Count > 0)
				{
					string _cNumeroDocumento = _dtXml.Rows[0]["numero"].ToString();
					string _cLetraDocumento = _dtXml.Rows[0]["letra"].ToString();
					string _cTarjetaFidelizacion = _dtXml.Rows[0]["tarjeta"].ToString();
					DateTime _cFecha = Convert.ToDateTime(_dtXml.Rows[0]["FECHA"]);
					string _txtProceso = "";

					// Example: TIPO 1, letter "A" and number "000123" end in "para el documento
					// A000123", with the letter written directly before the number. TIPO 6 omits
					// the document.
					switch (_nTipo)
					{
						case 1: //Envio de puntos
							_txtProceso = "Envío de puntos de la tarjeta de fidelización " + _cTarjetaFidelizacion + " para el documento " + _cLetraDocumento + _cNumeroDocumento;
							break;
						case 2: //Liquidación de puntos
							_txtProceso = "Liquidación de puntos de la tarjeta de fidelización " + _cTarjetaFidelizacion + " para el documento " + _cLetraDocumento + _cNumeroDocumento;
							break;
						case 3: //Cobro saldo tarjeta regalo
							_txtProceso = "Cobro saldo de la tarjeta de regalo " + _cTarjetaFidelizacion + " para el documento " + _cLetraDocumento + _cNumeroDocumento;
							break;
						case 4: //Abono saldo tarjeta regalo
							_txtProceso = "Abono saldo de la tarjeta de regalo " + _cTarjetaFidelizacion + " para el documento " + _cLetraDocumento + _cNumeroDocumento;
							break;
						case 5: //Activar tarjeta regalo
							_txtProceso = "Activación de la tarjeta de regalo " + _cTarjetaFidelizacion + " para el documento " + _cLetraDocumento + _cNumeroDocumento;
							break;
						case 6: //Activar tarjeta fidelización
							_txtProceso = "Activación de la tarjeta de fidelización " + _cTarjetaFidelizacion;
							break;
					}

					DataRow drRow = _dtLogError.NewRow();
					drRow["Fecha"] = _cFecha;
					drRow["Proceso"] = _txtProceso;
					_dtLogError.Rows.Add(drRow);

				}

			}

			if (_dtLogError.Rows.Count > 0)
			{
				new Seleccionar()
				{
					_DataTable = _dtLogError,
					_Boto_Aceptar = false,
					_Solo_lectura = true,
					_Texto_Cancelar = "&Cerrar",
					_Titulo = "Envíos pendientes a la web de fidelización"
				}._ShowDialog();
			}



		}

		/// <summary>
		/// Points the shared web service at the trimmed, lower-cased name and checks it. Every path
		/// returns true, so the outcome reaches the user only through message boxes: an unknown
		/// site (company code 0), a disabled site (non-zero code), a connection error, or the two
		/// point values.
		/// </summary>
		public bool _Probar_Url_Fideliza(string tcNombre)
		{

			gardenix.fideliza.fideliza _ofideliza;
			decimal _nPuntos, _npuntosAImporte;
			int _nCodigoEmpresa;
			string _xUrlVieja = string.Empty;

			_nPuntos = _npuntosAImporte = _nCodigoEmpresa = 0;
			_xUrlVieja = tcNombre.Trim().ToLower();
			_ofideliza = FIDELIZA._Get_Objeto_Fideliza();
			_ofideliza._FidelizaWS._URL = _xUrlVieja;
			if (_ofideliza._FidelizaWS._ExisteFideliza(out _nCodigoEmpresa) == false)
			{
				if (_nCodigoEmpresa == 0)
				{
					FUNCTIONS._MessageBox("El nombre de la web de fidelización entrado no existe. " + Environment.NewLine + "Debe registrar mediante el botón Registrar web.", "Probar URL", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					FUNCTIONS._MessageBox("La web de fidelización entrada está desactivada.", "Probar URL", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}
				return true;
			}

			_ofideliza._FidelizaWS._URL = _xUrlVieja;
			// As the final message shows, _ValorPunto(1) gives points per euro earned and
			// _ValorPunto(2) gives euros per point liquidated. The second call is made only if the
			// first left no error message.
			_nPuntos = _ofideliza._FidelizaWS._ValorPunto(1);
			if (string.IsNullOrWhiteSpace(_ofideliza._FidelizaWS._Error_Message))
			{
				_npuntosAImporte = _ofideliza._FidelizaWS._ValorPunto(2);
			}

			if (!string.IsNullOrWhiteSpace(_ofideliza._FidelizaWS._Error_Message))
			{
				FUNCTIONS._MessageBox(_ofideliza._FidelizaWS._Error_Message, "Error conexión", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

				return true;
			}

			// Both values use the wc_precioven mask. "PUNTO" is singular only when the
			// accumulation value is exactly 1.
			ewMascara _mPrecio = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven)));
			FUNCTIONS._MessageBox("ACUMULACIÓN: POR CADA 1 € = " + _nPuntos.ToString(_mPrecio._Mascara_Net) + (_nPuntos == 1 ? " PUNTO " : " PUNTOS ") + _ofideliza._FidelizaWS._NombreSistema.ToUpper() + Environment.NewLine + Environment.NewLine + "LIQUIDACIÓN: POR CADA 1 PUNTO " + _ofideliza._FidelizaWS._NombreSistema.ToUpper() + " = " + _npuntosAImporte.ToString(_mPrecio._Mascara_Net) + " € ", "Probar URL", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			return true;

		}

		/// <summary>
		/// Trims the CIF value, removes '-', '.' and spaces, then left-pads with zeros to 9
		/// characters; longer values are kept whole. Example: " B-1234.5" becomes "B12345" (6
		/// characters), then "000B12345". A blank value returns an empty string. tcValor must not
		/// be null, since Trim runs before the check.
		/// </summary>
		public string _Revisar_Cif(string tcValor)
		{
			string _nuevoCif = string.Empty;
			string _tCif = tcValor.Trim();
			int _pCif = 0;
			int _nLona = 0;

			if (!string.IsNullOrWhiteSpace(_tCif))
			{
				_tCif = _tCif.Replace("-", "");
				_tCif = _tCif.Replace(".", "");
				_tCif = _tCif.Replace(" ", "");
				_pCif = _tCif.Length;
				if (_pCif < 9)
				{
					_nLona = 9 - _pCif;
					_tCif = string.Concat(Enumerable.Repeat("0", _nLona)) + _tCif;
				}
				_nuevoCif = _tCif.Replace("-", "").Trim();
			}

			return _nuevoCif;
		}

		/// <summary>
		/// With tlLiquidar false, the amount is tnImporte × tnValorPunto. With true, it is
		/// tnImporte ÷ tnValorPunto, which throws DivideByZeroException when tnValorPunto is 0. The
		/// web service's rounding mode is then applied, and a mode other than 1 to 3 returns 0.
		/// </summary>
		public decimal _Redondeo_Puntos(decimal tnImporte, decimal tnValorPunto, bool tlLiquidar)
		{

			decimal _nPuntos = new decimal();

			switch (_ofideliza._FidelizaWS._RedondeoPuntos)
			{
				// Floor here, unlike the Truncate in _Calcular_Puntos, moves negatives down: -2.5
				// gives -3 here but -2 there.
				case 1:
					if (tlLiquidar == true)
						_nPuntos = Math.Floor(tnImporte / tnValorPunto);
					else
						_nPuntos = Math.Floor(tnImporte * tnValorPunto);
					break;
				// Math.Round without a MidpointRounding argument rounds halves to even: 2.5 gives
				// 2 and 3.5 gives 4. _Calcular_Puntos rounds halves away from zero instead.
				case 2:
					if (tlLiquidar == true)
						_nPuntos = Math.Round(tnImporte / tnValorPunto);
					else
						_nPuntos = Math.Round(tnImporte * tnValorPunto);
					break;
				// The magnitude is rounded up, and whole results stay as they are. 10 times 0.25 is
				// 2.5, which gives 3, and 10 times 0.2 is 2, which stays 2. The sign comes from
				// tnImporte.
				case 3:
					if (tlLiquidar == true)
						_nPuntos = Math.Ceiling(Math.Abs(tnImporte) / tnValorPunto);
					else
						_nPuntos = Math.Ceiling(Math.Abs(tnImporte) * tnValorPunto);

					if (tnImporte < 0)
						_nPuntos = _nPuntos * -1;

					break;
			}

			return _nPuntos;

		}



		/// <summary>
		/// Returns true at once unless the document is an invoice, FACTUCERT is loaded and its
		/// FactucertActivo returns true. For such invoices, a number ending in "TB" (such as
		/// "000045TB") returns false, as does one with no TIPO_DOC 2 row in FCREGCERT. Otherwise
		/// the TUEFID CAB_AV and LIN_AV rows filed under the register's borrador number are
		/// deleted, and the method returns true.
		/// </summary>
		public bool _PuedeAcumularPuntosFactucert(string tcEmpresa, string tcNumero, string tcLetra, string tcEjercicio, eTipoDocumento toTipo)
		{
			try
			{
				// The && chain stops at the first false term. The addon object is fetched and
				// FactucertActivo is called only for an invoice with FACTUCERT loaded.
				if (!(toTipo == eTipoDocumento.Factura && AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT") &&
					(bool)( AddonsController.Instance.AddonsManager.GetAddons()["FACTUCERT"] as dynamic).FactucertActivo()))
					return true;

				// Math.Max keeps Substring's start at 0 or above, so a one-character number is
				// compared whole instead of throwing.
				if (tcNumero.Substring(Math.Max(0, tcNumero.Length - 2)) == "TB")
					return false;

				DataTable _dtDatosFactucert = new DataTable();
				DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("FACTUCERT", "FCREGCERT") +
								" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
								" AND NUMERO = " + DB.SQLString(tcNumero, 0, ' ', false) +
								" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
								" AND TIPO_DOC = 2 " +
								" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false), ref _dtDatosFactucert, 0, false);

				if (_dtDatosFactucert.Rows.Count == 0)
					return false;

				string _cBorrador = Convert.ToString(_dtDatosFactucert.Rows[0]["borrador"]);
				DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TUEFID", "CAB_AV") +
								" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
								" AND NUMERO = " + DB.SQLString(_cBorrador, 0, ' ', false) +
								" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
								" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false));
				DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TUEFID", "LIN_AV") +
								" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
								" AND NUMERO = " + DB.SQLString(_cBorrador, 0, ' ', false) +
								" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
								" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false));


			}
			catch (Exception ex)
			{
				// Any exception, from the dynamic FactucertActivo call or the SQL, is logged, and
				// the method falls through to true.
				DB.Registrar_Error(ex);
			}
			return true;

		}

		/// <summary>
		/// For an invoice with FACTUCERT loaded (it need not be active here), moves TIPO 1 rows of
		/// TUEFID's COBTARJFID from the register's borrador number to the final number tcNumero.
		/// Returns true only when the SELECT found such rows, after the UPDATE has run.
		/// </summary>
		public bool _ActualizarCobTarjetaFidSiFactuCert(string tcEmpresa, string tcNumero, string tcLetra, string tcEjercicio, eTipoDocumento toTipo)
		{

			bool _bRetorno = false;

			if ((AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT") && toTipo == eTipoDocumento.Factura))
			{
				DataTable _dtDatosFactucert = new DataTable();
				DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("FACTUCERT", "FCREGCERT") +
								" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
								" AND NUMERO = " + DB.SQLString(tcNumero, 0, ' ', false) +
								" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
								" AND TIPO_DOC = 2 " +
								" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false), ref _dtDatosFactucert, 0, false);

				if (_dtDatosFactucert.Rows.Count > 0)
				{

					DataTable _dtCobrosTarj = new DataTable();
					string _cBorrador = Convert.ToString(_dtDatosFactucert.Rows[0]["borrador"]);
					DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("TUEFID", "COBTARJFID") +
											" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
											" AND NUMERO = " + DB.SQLString(_cBorrador, 0, ' ', false) +
											" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
											" AND TIPO = 1 " +
											" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false), ref _dtCobrosTarj, 0, false);

					if (_dtCobrosTarj.Rows.Count > 0)
					{
						DB.SQLExec("UPDATE " + DB.SQLDatabase("TUEFID", "COBTARJFID") +
													" SET NUMERO = " + DB.SQLString(tcNumero, 0, ' ', false) +
													" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
													" AND NUMERO = " + DB.SQLString(_cBorrador, 0, ' ', false) +
													" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
													" AND TIPO = 1 " +
													" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false));

						_bRetorno = true;

					}


				}


			}

			return _bRetorno;

		}

		/// <summary>
		/// Works like _ActualizarCobTarjetaFidSiFactuCert, but on COBTARJREG and limited to
		/// TIPOTARJ 0 in both the check and the UPDATE. TIPOTARJ 1 rows under the borrador number
		/// are not moved by this method.
		/// </summary>
		public bool _ActualizarCobTarjetaRegSiFactuCert(string tcEmpresa, string tcNumero, string tcLetra, string tcEjercicio, eTipoDocumento toTipo)
		{

			bool _bRetorno = false;

			if ((AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT") && toTipo == eTipoDocumento.Factura))
			{
				DataTable _dtDatosFactucert = new DataTable();
				DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("FACTUCERT", "FCREGCERT") +
								" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
								" AND NUMERO = " + DB.SQLString(tcNumero, 0, ' ', false) +
								" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
								" AND TIPO_DOC = 2 " +
								" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false), ref _dtDatosFactucert, 0, false);

				if (_dtDatosFactucert.Rows.Count > 0)
				{

					DataTable _dtCobrosTarj = new DataTable();
					string _cBorrador = Convert.ToString(_dtDatosFactucert.Rows[0]["borrador"]);
					DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("TUEFID", "COBTARJREG") +
											" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
											" AND NUMERO = " + DB.SQLString(_cBorrador, 0, ' ', false) +
											" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
											" AND TIPO = 1 " +
											" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false) +
											" AND TIPOTARJ = 0", ref _dtCobrosTarj, 0, false);

					if (_dtCobrosTarj.Rows.Count > 0)
					{
						DB.SQLExec("UPDATE " + DB.SQLDatabase("TUEFID", "COBTARJREG") +
													" SET NUMERO = " + DB.SQLString(tcNumero, 0, ' ', false) +
													" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
													" AND NUMERO = " + DB.SQLString(_cBorrador, 0, ' ', false) +
													" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
													" AND TIPO = 1 " +
													" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false) +
													" AND TIPOTARJ = 0");

						_bRetorno = true;

					}


				}


			}

			return _bRetorno;

		}

		/// <summary>
		/// True when TUEFID's CAB_AV has a TIPO 1 row with a non-empty TARJETAFID for this
		/// document. False when there is none or the result table is null.
		/// </summary>
		public bool _HaAcumuladoPuntosTicket(string tcEmpresa, string tcNumero, string tcLetra, string tcEjercicio)
		{

			DataTable _dtDatosTicket = new DataTable();
			DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("TUEFID", "CAB_AV") +
							" WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
							" AND NUMERO = " + DB.SQLString(tcNumero, 0, ' ', false) +
							" AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
							" AND TIPO = 1 " +
							" AND TARJETAFID <> '' " +
							" AND EJERCICIO = " + DB.SQLString(tcEjercicio, 0, ' ', false), ref _dtDatosTicket, 0, false);

			if ((_dtDatosTicket != null) && (_dtDatosTicket.Rows.Count > 0))
			{
				return true;
			}

			return false;

		}




		/// <summary>
		/// Sets the shared FIDELIZA protocol to "https" on every call.
		/// </summary>
		public void _ComprobarProtocoloWeb()
		{

			FIDELIZA._ProtocoloWeb = "https";
		}

		/// <summary>
		/// Copies the environment value from the data-access layer into the shared FIDELIZA state.
		/// </summary>
		public void _ComprobarEntorno()
		{

			FIDELIZA._Entorno = oFidelizaFuncsDA.GetEntorno();

		}

		/// <summary>
		/// Returns true, after a warning, when tcSerie is already the non-blank letra of a row in
		/// multitiend of database tablaTuefid. Rows of every company are checked. The comparison is
		/// exact, with no trimming or case folding, so "A " does not match "A", and the first match
		/// stops the loop. A missing database or no match returns false.
		/// </summary>
		public bool ComprobarSerieDocumentalFideliza(string tcSerie, string tablaTuefid)
		{

			DataTable _dtQuery = new DataTable();
			bool _lYaExiste = false;

			if (DB._SQLExisteBBDD(tablaTuefid))
			{
				_lYaExiste = DB.SQLExec($"select empresa, letra from [{tablaTuefid}].dbo.multitiend", ref _dtQuery);
				// The SQLExec result only fills _dtQuery; resetting the flag leaves a matching
				// series as the only way to set it.
				_lYaExiste = false;

				foreach (DataRow _dr in _dtQuery.Rows)
				{
					string _xDatoSerieTienda = Convert.ToString(_dr["letra"]);

					if (!string.IsNullOrWhiteSpace(_xDatoSerieTienda))
					{
						if (_xDatoSerieTienda == tcSerie)
						{
							FUNCTIONS._MessageBox("ATENCIÓN: No se puede utilizar la serie "+ tcSerie + " porque ya se está utilizando en la opción de Tiendas en Tuefideliza",
								"Configuración Tu-Efideliza", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							_lYaExiste = true;
							break;
						}

					}
					else
					{
						_lYaExiste = false;
						continue;
					}


				}
			}

			return _lYaExiste;

		}

		/// <summary>
		/// Adds up PUNTOS from the current year and company's COBTARJFID rows for this number and
		/// letter with TIPO 1 and ENLAZADO 0, converting each value to int. Returns 0 when there
		/// are none. The database alias comes from the _ofideliza field set at construction.
		/// </summary>
		public int _ObtenerPuntosALiquidar(string tcNumero, string tcLetra)
		{
			int _nRetorno = 0;
			string _tTarjeta = string.Empty;

			DataTable _dtCobTarj = new DataTable();
			string _xAnyo = EW_GLOBAL._GetVariable("wc_any").ToString();
			string _xEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

			DB.SQLExec("SELECT TARJETA, LINEA, PUNTOS, IMPORTE FROM " + DB.SQLDatabase(_ofideliza._AliasDB, "COBTARJFID") +
						 " WHERE EJERCICIO = " + DB.SQLString(_xAnyo, 0, ' ', false) +
						 " AND EMPRESA = " + DB.SQLString(_xEmpresa, 0, ' ', false) +
						 " AND NUMERO = " + DB.SQLString(tcNumero, 0, ' ', false) +
						 " AND LETRA = " + DB.SQLString(tcLetra, 0, ' ', false) +
						 " AND TIPO = " + DB.SQLString(1, 0, ' ', false) +
						 " AND ENLAZADO = 0 ", ref _dtCobTarj, 0, false);

			if ((_dtCobTarj != null) && (_dtCobTarj.Rows.Count > 0))
			{
				foreach (DataRow _dr in _dtCobTarj.Rows)
				{
					_nRetorno = _nRetorno + Convert.ToInt32(_dr["PUNTOS"]);
				}
			}

			return _nRetorno;

		}




	}
}
