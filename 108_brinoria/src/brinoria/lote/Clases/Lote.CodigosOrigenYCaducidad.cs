/*
 * Reads lot data (article, lot, units, weight and expiry) from a scanned barcode and works out
 * where a lot came from and when it expires. _Codigo_Barras_Lotes tries _EAN128 first, then
 * _Codigo_Barras_Especial, then _Codigo_Barras_QR, and stops at the first reader that succeeds.
 * The readers that succeed write their result into the shared _Articulo, _Lote, _Unidades, _Peso
 * and _Caducidad properties, which the two formul__Event handlers also set or clear. _EAN128 calls
 * _Buscar_Caducidad to settle the expiry and _Formulario_Lotes to decide whether the EAN128 window
 * must be shown. _Origen_Lote and _Buscar_Caducidad each query a fixed series of lot tables in
 * order and return the first match.
 */
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.lote.Clases
{
	public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
	{
		#region Métodos - EAN128

		/// <summary>
		/// Accepts only codes longer than 18 characters that start with 01 or 02 and carry a known
		/// identifier at position 16. It looks up the 14-digit code, reads the identifiers after
		/// it, and on success stores the values and calls _Formulario_Lotes. tlPresentarEan128
		/// decides whether a dialog may open and whether the looked-up default units apply.
		/// </summary>
		public bool _EAN128(string tcCodigoBarras, bool tlPresentarEan128 = true)
		{
			// Holds the unread remainder of the code, starting at the first identifier after the
			// 14-digit code; the parse loop consumes it from the front.
			string e18 = string.Empty;


			string fecha_caducidad = string.Empty;
			string icodigo = string.Empty;

			DataTable ltblCodigo = new DataTable();
			bool lBucle = true;
			bool lok;
			int indDec = 0;
			string cArticulo = string.Empty;
			string cLote = string.Empty;
			int nUnidades = 0;

			decimal nPeso = 0;
			DateTime? dCaducidad = null;

			tcCodigoBarras = tcCodigoBarras.Trim();
			if (tcCodigoBarras.Length > 18 && (tcCodigoBarras.Substring(0, 2) == "01" || tcCodigoBarras.Substring(0, 2) == "02")
				&& (tcCodigoBarras.Substring(16, 2) == "15" || tcCodigoBarras.Substring(16, 2) == "10" || tcCodigoBarras.Substring(16, 2) == "30"
				|| tcCodigoBarras.Substring(16, 2) == "37" || tcCodigoBarras.Substring(16, 2) == "17" || tcCodigoBarras.Substring(16, 3) == "310"
				|| tcCodigoBarras.Substring(16, 2) == "11" || tcCodigoBarras.Substring(16, 2) == "13"))
			{
				// The 14 characters after the 01/02 prefix are the item code used for both
				// lookups.
				icodigo = tcCodigoBarras.Substring(2, 14);
				DB.SQLExec("select articulo,unidades,nombre from " + DB.SQLDatabase("LOTES", "barean") + " where ean=" + DB.SQLString(icodigo), ref ltblCodigo);
				if (ltblCodigo == null || ltblCodigo.Rows.Count <= 0)
				{
					// Falls back to the GESTION referpro references when LOTES barean has no
					// match. This query gives 0 units, so no default units come from it.
					DB.SQLExec("select articulo,0 as unidades,space(10) as nombre from " + DB.SQLDatabase("GESTION", "referpro") + " where referencia=" + DB.SQLString(icodigo), ref ltblCodigo);
				}
				if (ltblCodigo != null && ltblCodigo.Rows.Count > 0)
				{
					cArticulo = ltblCodigo.Rows[0]["articulo"].ToString();
					// e18 is only filled once an article is found, so an unknown code never enters
					// the parse loop.
					e18 = tcCodigoBarras.Substring(16);
				}

				if (!string.IsNullOrEmpty(cArticulo))
				{
					// The loop ends when the remainder is used up or when an identifier is not
					// recognised (lBucle = false).
					while (!string.IsNullOrWhiteSpace(e18) & lBucle)
					{
						if (e18.Substring(0, 2) == "13")
						{
							// Skips an identifier 13 block by keeping only the last eight
							// characters of the remainder, or nothing when eight or fewer are
							// left.
							e18 = e18.Length > 8 ? e18.Substring(e18.Length - 8) : string.Empty;
						}
						else
						{
							if (e18.Length >= 8 && (e18.Substring(0, 2) == "15" || e18.Substring(0, 2) == "17" || e18.Substring(0, 2) == "11"))
							{
								// Identifiers 15, 17 and 11 take six digits in YYMMDD order. They
								// are rearranged to dd/MM/yy for ParseExact, and a date that fails
								// to parse becomes null.
								fecha_caducidad = e18.Substring(2, 6);
								if (!string.IsNullOrWhiteSpace(fecha_caducidad))
								{
									try
									{
										dCaducidad = DateTime.ParseExact(fecha_caducidad.Substring(4, 2) + "/" + fecha_caducidad.Substring(2, 2) + "/" + fecha_caducidad.Substring(0, 2), "dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture);
									}
									catch (Exception)
									{
										dCaducidad = null;
									}
								}
								e18 = e18.Substring(8);
							}
							else
							{
								if (e18.Substring(0, 2) == "10")
								{
									// Lot (10) runs to the end of the code. It is kept only if its
									// length is at most the configured _wn_Lote, and the loop ends
									// either way because the remainder is cleared.
									if (e18.Length <= (2 + Convert.ToInt32(_oLotesConfig._wn_Lote)))
									{
										cLote = e18.Substring(2);
									}
									e18 = "";
								}
								else if (e18.Length >= 10 && e18.Substring(0, 3) == "310")
								{
									// 310n carries six weight digits, and n is the number of
									// decimals. For example, 3102001250 gives 1250 / 10^2 = 12.5.
									nPeso = Convert.ToInt32(e18.Substring(4, 6));
									indDec = Convert.ToInt32(e18.Substring(3, 1));
									if (indDec > 0 && nPeso > 0)
									{
										nPeso = nPeso / Convert.ToInt32(Math.Pow(10, Convert.ToDouble(indDec)));
									}
									// When the weight is not kept and _UniPeso is set, the decoded
									// value becomes the unit count and the weight is reset to 0.
									if (!_lPeso && _oLotesConfig._UniPeso)
									{
										nUnidades = Convert.ToInt32(nPeso);
										nPeso = 0;
									}
									e18 = e18.Substring(10);
								}
								else
								{
									if (e18.Length >= 10 && (e18.Substring(0, 2) == "37" || e18.Substring(0, 2) == "30"))
									{
										// Identifiers 37 and 30 are read as exactly eight digits
										// of units.
										nUnidades = Convert.ToInt32(e18.Substring(2, 8));
										e18 = e18.Substring(10);
									}
									else
									{
										lBucle = false;
									}
								}
							}
						}
					}
				}
				// When the code gave no units, the units column of the lookup row is used, but
				// only if it is positive.
				if (nUnidades == 0 & tlPresentarEan128 && ltblCodigo.Rows.Count > 0)
				{
					if (Convert.ToInt32(ltblCodigo.Rows[0]["unidades"]) > 0) nUnidades = Convert.ToInt32(ltblCodigo.Rows[0]["unidades"]);
				}

				if (!string.IsNullOrWhiteSpace(cArticulo.Trim()) && !string.IsNullOrWhiteSpace(cLote))
				{
					// The date read from the code is passed as the fallback. Any expiry stored for
					// this lot in the lot tables takes precedence over the printed one.
					dCaducidad = _Buscar_Caducidad(cLote, cArticulo, null, null, false, dCaducidad);
				}

				// Fails when there is no article, or when there is no lot and _EanAsis is off.
				// With _EanAsis a lot-less result can still go on to the dialog.
				if (string.IsNullOrWhiteSpace(cArticulo) || (string.IsNullOrWhiteSpace(cLote) && !_oLotesConfig._EanAsis))
				{
					lok = false;
				}
				else
				{
					_Articulo = cArticulo;
					_Lote = cLote;
					_Unidades = nUnidades;
					if (nPeso == 0)
					{
						// When no weight came from the code, the weight is units times the
						// article's PESO, read as text with '.' replaced by ',' before conversion.
						// For example, 3 units × 0,5 gives 1,5.
						string cPeso = Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", cArticulo, "PESO", "GESTION")).Replace(".", ",");
						nPeso = (Convert.ToDecimal(nUnidades)) * (!string.IsNullOrWhiteSpace(cPeso) ? Convert.ToDecimal(cPeso) : 0.0m);
					}
					_Peso = nPeso;
					_Caducidad = dCaducidad;
					lok = _Formulario_Lotes(tcCodigoBarras, cArticulo, cLote, nUnidades, nPeso, dCaducidad, tlPresentarEan128);
				}
			}
			else
			{
				lok = false;
			}
			return lok;

		}


		/// <summary>
		/// True when any code in _oLinVenDetLotes._lisCodigos is flagged _Modified.
		/// </summary>
		bool _Modificado()
		{
			return _oLinVenDetLotes._lisCodigos.Count(ele => ele._Modified) > 0;
		}


		/// <summary>
		/// Clears all five shared lot properties, so a cancelled entry leaves no partial data
		/// behind.
		/// </summary>
		void formul__Event_Cancelar()
		{
			_Articulo = string.Empty;
			_Lote = string.Empty;
			_Unidades = 0;
			_Peso = 0;
			_Caducidad = null;
		}

		/// <summary>
		/// Copies the values confirmed by the caller into the shared lot properties, replacing
		/// whatever _EAN128 stored.
		/// </summary>
		void formul__Event_Aceptar(string tcArticulo, string tcLote, int tnUnidades, decimal tnPeso, DateTime? tdCaducidad)
		{
			_Articulo = tcArticulo;
			_Lote = tcLote;
			_Unidades = tnUnidades;
			_Peso = tnPeso;
			_Caducidad = tdCaducidad;
		}

		/// <summary>
		/// Returns true unless the EAN128 window is shown and returns false. The window is only
		/// considered when an article is given and _EanAsis is on, and only when some required
		/// value is missing.
		/// </summary>
		bool _Formulario_Lotes(string tcCodigoBarras, string tcArticulo, string tcLote, int tnUnidades, decimal tnPeso, DateTime? tdCaducidad, bool tlPresentarEan128)
		{
			var lok = false;
			var llOblLote = false;
			var llResul = true;

			var dataResul = new Dictionary<string, object>();

			dataResul = DB.SQLREGValor("ARTLOT", "ARTICULO", tcArticulo, "LOTES");
			if (dataResul != null)
			{
				// lok here means the article is lot-controlled. It is read from the lote or lote2
				// column of the ARTLOT row, depending on the WL_CAOTILOT and WL_MODLOTUBI globals,
				// and stays false if no row exists.
				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_CAOTILOT")) == false)
				{
					lok = Convert.ToBoolean(dataResul["lote"]);
				}
				else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_MODLOTUBI")) == true)
				{
					lok = Convert.ToBoolean(dataResul["lote2"]);
				}
			}
			// An expiry is required only for lot-controlled articles, and only when the config
			// does not set _Sin_Caducidad.
			var llObliFeca = lok && !_oLotesConfig._Sin_Caducidad;

			// Despite its name, llOblLote marks that a weight is required: either weight is kept
			// and the article has a PESO value, or _UniPeso is on.
			llOblLote = _lPeso && !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", tcArticulo, "Peso", "GESTION")));
			llOblLote = llOblLote || _oLotesConfig._UniPeso;

			if (!string.IsNullOrWhiteSpace(tcArticulo) && _oLotesConfig._EanAsis)
			{
				// Complete means all four of these hold: a lot is present or not required, an
				// expiry is present or not required, units are positive, and a weight is present
				// or not required.
				if ((!lok || !string.IsNullOrWhiteSpace(tcLote)) && ((tdCaducidad != new DateTime() || !llObliFeca)) && tnUnidades > 0 && (!llOblLote || tnPeso > 0))
				{
					// Todo OK => No es necesario preguntar
				}
				else
				{
					// Falta algún dato => Ventana ean128
					if (tlPresentarEan128)
					{
						llResul = _Show_Ean128(tcCodigoBarras, tcArticulo, tcLote, tnUnidades, tnPeso, tdCaducidad);
					}
				}
			}
			return llResul;
		}
		#endregion


		#region Métodos - Código de barras
		/// <summary>
		/// Each reader is tried only when the previous one returned false. The result is false only
		/// if all three fail.
		/// </summary>
		public bool _Codigo_Barras_Lotes(string tcCodigoBarras)
		{
			var llOk = true;

			llOk = _EAN128(tcCodigoBarras);
			if (!llOk)
			{
				llOk = _Codigo_Barras_Especial(tcCodigoBarras);
				if (!llOk)
				{
					llOk = _Codigo_Barras_QR(tcCodigoBarras);
				}
			}

			return llOk;
		}

		/// <summary>
		/// First looks for the whole barcode in the LOTES tables LTALBCO and then LTCPROD. If
		/// neither has it and the code is longer than 3 characters, the code is decoded offline
		/// from its own layout. Any success sets 1 unit and, when the article has a PESO value,
		/// that weight.
		/// </summary>
		public bool _Codigo_Barras_Especial(string tcCodigoBarras)
		{
			var llOk = true;
			DataTable ltblCodigo = new DataTable();
			string lcCodigoBarras;
			DateTime? ldFecha = null;

			llOk = DB.SQLExec(" select * from " + DB.SQLDatabase("LOTES", "LTALBCO") + " where barras= " + DB.SQLString(tcCodigoBarras) + " ", ref ltblCodigo);
			if (llOk && ltblCodigo.Rows.Count == 0)
			{
				llOk = DB.SQLExec(" select * from " + DB.SQLDatabase("LOTES", "LTCPROD") + " where barras= " + DB.SQLString(tcCodigoBarras) + " ", ref ltblCodigo);
			}
			if (llOk && ltblCodigo.Rows.Count > 0)
			{
				_Articulo = ltblCodigo.Rows[0]["articulo"].ToString();
				_Lote = ltblCodigo.Rows[0]["lote"].ToString();
				// A null caducidad leaves _Caducidad unchanged.
				if (ltblCodigo.Rows[0]["caducidad"] != System.DBNull.Value)
					_Caducidad = Convert.ToDateTime(ltblCodigo.Rows[0]["caducidad"]);
				_Unidades = 1;
				// Peso
				llOk = DB.SQLExec(" select peso from " + DB.SQLDatabase("GESTION", "ARTICULO") + " where CODIGO= " + DB.SQLString(_Articulo) + " ", ref ltblCodigo);
				if (llOk && ltblCodigo.Rows.Count > 0 && !string.IsNullOrWhiteSpace(ltblCodigo.Rows[0]["peso"].ToString()))
				{
					_Peso = Convert.ToDecimal(Convert.ToString(ltblCodigo.Rows[0]["peso"]).Replace(".", ","));
				}
			}
			else
			{
				llOk = false;
				// The first three characters give the article length, the lot length and the
				// length of the trailing control part. Each is a digit worth 0–9, or a letter
				// worth 10 or more: A or a = 10, B or b = 11.
				if (tcCodigoBarras.Length > 3)
				{
					// control offline
					int i = Convert.ToChar((tcCodigoBarras.Substring(0, 1)));
					int lnItems = 10;
					int lnLonc = 10;
					int lnControl = 6;

					if (i >= 48 && i <= 57)
					{
						lnItems = Convert.ToInt32(tcCodigoBarras.Substring(0, 1));
					}
					else
						if (i >= 65 && i < 97)
					{
						lnItems = i - 64 + 9;
					}
					else if (i >= 97)
					{
						lnItems = i - 96 + 9;
					}

					i = Convert.ToChar((tcCodigoBarras.Substring(1, 1)));
					if (i >= 48 && i <= 57)
					{
						lnLonc = Convert.ToInt32(tcCodigoBarras.Substring(1, 1));
					}
					else
						if (i >= 65 && i < 97)
					{
						lnLonc = i - 64 + 9;
					}
					else if (i >= 97)
					{
						lnLonc = i - 96 + 9;
					}

					i = Convert.ToChar(tcCodigoBarras.Substring(2, 1));
					if (i >= 48 && i <= 57)
					{
						lnControl = Convert.ToInt32(tcCodigoBarras.Substring(2, 1));
					}
					else
						if (i >= 65 && i < 97)
					{
						lnControl = i - 64 + 9;
					}
					else if (i >= 97)
					{
						lnControl = i - 96 + 9;
					}

					llOk = false;
					// The trimmed length must be the header (3) plus the article and lot lengths
					// plus 6. For example, 236 needs 2+3+9 = 14 characters: a 2-character article,
					// a 3-character lot and 6 trailing characters.
					if (((lnItems + lnLonc + 9) == tcCodigoBarras.Trim().Length))
					{
						lcCodigoBarras = tcCodigoBarras.Substring(3, lnItems);
						// The article part must exist as a CODIGO in GESTION ARTICULO; the stored
						// code is what is kept.
						lcCodigoBarras = Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", lcCodigoBarras, "CODIGO", "GESTION"));
						if (!string.IsNullOrWhiteSpace(lcCodigoBarras))
						{
							llOk = true;
							_Articulo = lcCodigoBarras;
							_Lote = tcCodigoBarras.Substring(3 + lnItems, lnLonc);
							// The control part is the last lnControl characters of the trimmed
							// code. With fewer than 6 usable characters the read fails and the
							// article and lot are cleared again.
							var lcControl = tcCodigoBarras.Trim().Substring(tcCodigoBarras.Trim().Length - lnControl);
							if (lcControl.Trim().Length < 6)
							{
								llOk = false;
								_Articulo = "";
								_Lote = "";
							}
							else
							{
								if (!string.IsNullOrWhiteSpace(lcControl) && !string.IsNullOrWhiteSpace(_Lote))
								{
									// The first six control characters are joined as two-digit
									// groups with slashes and parsed by Convert.ToDateTime under
									// the current culture.
									ldFecha = Convert.ToDateTime(lcControl.Substring(0, 2) + "/" + lcControl.Substring(2, 2) + "/" + lcControl.Substring(4, 2));
									_Caducidad = ldFecha;
								}
								_Unidades = 1;
								// Peso
								llOk = DB.SQLExec(" select peso from " + DB.SQLDatabase("GESTION", "ARTICULO") + " where CODIGO= " + DB.SQLString(_Articulo) + " ", ref ltblCodigo);
								if (llOk && ltblCodigo.Rows.Count > 0 && !string.IsNullOrWhiteSpace(ltblCodigo.Rows[0]["peso"].ToString()))
								{
									_Peso = Convert.ToDecimal(Convert.ToString(ltblCodigo.Rows[0]["peso"]).Replace(".", ","));
								}
							}
						}
					}
				}
			}
			return llOk;
		}
		#endregion

		#region Métodos - Origen de lote

		/// <summary>
		/// Función que devuelve el origen del stock.
		/// </summary>
		/// <param name="tcLote"></param>
		/// <param name="tcArticulo"></param>
		/// <returns></returns>
		public string _Origen_Lote(String tcLote, String tcArticulo)
		{
			// Each helper sets lcTexto by ref, and a helper returns true only when lcTexto is
			// non-empty. The first source that finds the lot wins.
			var lcTexto = "";
			var lcOperacion = "";

			// Without both a lot and an article there is nothing to search, so the empty text is
			// returned.
			if (string.IsNullOrWhiteSpace(tcLote) || string.IsNullOrWhiteSpace(tcArticulo))
			{
				return lcTexto;
			}

			// Albaranes
			var lcTabla = "ltalbco";
			if (_Origen_Lote_ConsultaProveedor(tcLote, tcArticulo, lcTabla, ref lcTexto))
			{
				return lcTexto;
			}

			// Pedidos
			lcTabla = "ltdepco";
			if (_Origen_Lote_ConsultaProveedor(tcLote, tcArticulo, lcTabla, ref lcTexto))
			{
				return lcTexto;
			}

			// Producción
			lcTabla = "ltcprod";
			lcOperacion = "PRODUCCIÓN:";
			if (_Origen_Lote_ConsultaAlmacen(tcLote, tcArticulo, lcTabla, lcOperacion, ref lcTexto))
			{
				return lcTexto;

			}

			// Transformación
			lcTabla = "ltdtran";
			lcOperacion = "TRANSFORMACIÓN:";
			if (_Origen_Lote_ConsultaAlmacen(tcLote, tcArticulo, lcTabla, lcOperacion, ref lcTexto))
			{
				return lcTexto;

			}

			// Regularizacipon de Albaranes de Stock
			lcTabla = "ltalbre";
			lcOperacion = "ALB.REGULA:";
			if (_Origen_Lote_ConsultaAlmacen(tcLote, tcArticulo, lcTabla, lcOperacion, ref lcTexto))
			{
				return lcTexto;

			}

			// Regularizacipos del Inventario
			lcTabla = "ltregul";
			lcOperacion = "INVENTARIO:";
			if (_Origen_Lote_ConsultaAlmacen(tcLote, tcArticulo, lcTabla, lcOperacion, ref lcTexto))
			{
				return lcTexto;

			}

			// Stock inicial
			lcTabla = "ltstini";
			lcOperacion = "STK.INICIAL:";
			if (_Origen_Lote_ConsultaAlmacen(tcLote, tcArticulo, lcTabla, lcOperacion, ref lcTexto))
			{
				return lcTexto;

			}

			return lcTexto;
		}

		/// <summary>
		/// Builds "name (code)" of the supplier from the first row joining the given LOTES table to
		/// GESTION proveed on the supplier code. When nothing matches, lcTexto is left as passed
		/// in.
		/// </summary>
		private bool _Origen_Lote_ConsultaProveedor(string tcLote, string tcArticulo, String tcTabla, ref string lcTexto)
		{
			string lcSql;

			DataTable ltblProveedor = new DataTable();
			lcSql = " SELECT a.proveedor, b.nombre FROM " + DB.SQLDatabase("lotes", tcTabla) + " AS a " +
					" INNER JOIN " + DB.SQLDatabase("gestion", "proveed") + " AS b ON a.proveedor=b.codigo " +
					" WHERE a.articulo =" + DB.SQLString(tcArticulo) + " AND a.lote =" + DB.SQLString(tcLote);
			DB.SQLExec(lcSql, ref ltblProveedor);
			if (ltblProveedor != null && ltblProveedor.Rows.Count > 0)
			{
				lcTexto = Convert.ToString(ltblProveedor.Rows[0]["nombre"].ToString().Trim()) + " (" + Convert.ToString(ltblProveedor.Rows[0]["proveedor"].ToString().Trim()) + ")";

			}

			return !String.IsNullOrEmpty(lcTexto);
		}

		/// <summary>
		/// Same as the supplier lookup but joined to GESTION almacen, and the text is prefixed with
		/// tcOperacion. For example, PRODUCCIÓN:name (code).
		/// </summary>
		private bool _Origen_Lote_ConsultaAlmacen(string tcLote, string tcArticulo, String tcTabla, String tcOperacion, ref string lcTexto)
		{
			string lcSql;

			DataTable ltblZona = new DataTable();
			lcSql = " SELECT a.almacen, b.nombre FROM " + DB.SQLDatabase("lotes", tcTabla) + " AS a " +
					" INNER JOIN " + DB.SQLDatabase("gestion", "almacen") + " AS b ON a.almacen=b.codigo " +
					" WHERE a.articulo =" + DB.SQLString(tcArticulo) + " AND a.lote =" + DB.SQLString(tcLote);
			DB.SQLExec(lcSql, ref ltblZona);
			if (ltblZona != null && ltblZona.Rows.Count > 0)
			{
				lcTexto = tcOperacion + Convert.ToString(ltblZona.Rows[0]["nombre"].ToString().Trim()) + " (" + Convert.ToString(ltblZona.Rows[0]["almacen"].ToString().Trim()) + ")";

			}

			return !String.IsNullOrEmpty(lcTexto);
		}
		#endregion



		#region Método caducidad
		/// <summary>
		/// Función que devuelve la caducidad del stock. Si no se encuentra la caducidad, se calcula a partir de la garantía
		/// </summary>
		/// <param name="tcLote">Código de lote</param>
		/// <param name="tcArticulo">Código de artículo</param>
		/// <param name="toAlbaran">Se le pasará si necesita que vaya a buscar a la tabla d_albcomm en lugar de d_albcom</param>
		/// <param name="toProduccion">Se le pasará si necesita que vaya a buscar a la tabla d_ptprm en lugar de d_ptpr, y que busque con el dprpr++d_ptprm.ordenacab, en lugar de dprpr++d_ptpr.numero</param>
		/// <param name="tlNoCalcular">Si es cierto, no se calcula la fecha de caducidad con la garantía.</param>
		/// <param name="tdCaducidad">Si tiene alguna fecha y es igual a null, se calcula la de caducidad con la garantía.</param>
		/// <returns>La caducidad si existe, si no null</returns>
		public DateTime? _Buscar_Caducidad(string tcLote, string tcArticulo, oAlbaranCompraProduccion toAlbaran = null, oAlbaranCompraProduccion toProduccion = null, bool tlNoCalcular = false, DateTime? tdCaducidad = null)
		{
			// The search order below decides priority: the first helper that sets ldFechaCad
			// returns it.
			DateTime ldFechaGarantiaProv = new DateTime();
			DateTime? ldFechaCad = null;
			if (string.IsNullOrWhiteSpace(tcLote) || string.IsNullOrWhiteSpace(tcArticulo))
				return null;
			//COMPRAS
			if (_Buscar_Caducidad_Compras(tcLote, tcArticulo, toAlbaran, ref ldFechaCad))
				return ldFechaCad;
			//PRODUCCION
			if (_Buscar_Caducidad_Produccion(tcLote, tcArticulo, toProduccion, ref ldFechaCad))
				return ldFechaCad;
			//TRANSFORMACION
			if (_Buscar_Caducidad_Transformacion(tcLote, tcArticulo, ref ldFechaCad))
				return ldFechaCad;
			//STOCK INICIAL
			if (_Buscar_Caducidad_Inicial(tcLote, tcArticulo, ref ldFechaCad))
				return ldFechaCad;
			//TRASPASO
			if (_Buscar_Caducidad_Traspaso(tcLote, tcArticulo, ref ldFechaCad))
				return ldFechaCad;
			//VENTAS
			if (_Buscar_Caducidad_Venta(tcLote, tcArticulo, ref ldFechaCad))
				return ldFechaCad;
			//ALBARAN DE REGULARIZACION
			if (_Buscar_Caducidad_Albaregu(tcLote, tcArticulo, ref ldFechaCad))
				return ldFechaCad;
			//REGULARIZACION
			if (_Buscar_Caducidad_Regularizacion(tcLote, tcArticulo, ref ldFechaCad))
				return ldFechaCad;
			//LOTES
			if (toAlbaran is null && toProduccion is null && _Buscar_Caducidad_Stocklotes(tcLote, tcArticulo, ref ldFechaCad))
				return ldFechaCad;

			//CALCULO A PARTIR DE LA FECHA DE ENTRADA + GARANTIA
			if (ldFechaCad == null && !tlNoCalcular)
			{
				if (tdCaducidad != null)
				{
					return tdCaducidad;
				}
				else
				{
					// Without a caller date, the article's GARANTIA value is added as days to a
					// base date.
					int lnGarantia = Convert.ToInt32(DB.SQLValor("ARTICULO", "CODIGO", tcArticulo, "GARANTIA", "GESTION"));
					if (ldFechaGarantiaProv != new DateTime())
						return ldFechaGarantiaProv.AddDays(lnGarantia);
					else
						return DateTime.Today.AddDays(lnGarantia);
				}
			}

			return null;
		}
		/// <summary>
		/// Takes the first stocklotes row for the stock company (via _EmpStock), lot and article
		/// that has a non-empty caducidad and nonzero units. The value is parsed with
		/// DateTime.Parse under the current culture.
		/// </summary>
		private bool _Buscar_Caducidad_Stocklotes(string tcLote, string tcArticulo, ref DateTime? ldFechaCad)
		{
			string lcSql;
			DataTable ltblCaducidades = new DataTable();
			lcSql = " SELECT lt.Caducidad FROM " + DB.SQLDatabase("LOTES", "stocklotes") + " AS lt " +
					" WHERE " + _EmpStock("lt.empresa") + " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) + " " +
					" AND lt.caducidad!='' AND lt.unidades<>0 ";
			DB.SQLExec(lcSql, ref ltblCaducidades);
			if (ltblCaducidades != null && ltblCaducidades.Rows.Count > 0)
			{
				ldFechaCad = DateTime.Parse(Convert.ToString(ltblCaducidades.Rows[0]["caducidad"]));
			}
			return ldFechaCad != null;
		}

		/// <summary>
		/// Joins ltregul to regulari on the concatenated company, warehouse, date and line. Only
		/// rows from the latest regularization date for this lot and article count.
		/// </summary>
		private bool _Buscar_Caducidad_Regularizacion(string tcLote, string tcArticulo, ref DateTime? ldFechaCad)
		{
			string lcSql;
			DataTable ltblCaducidades = new DataTable();
			lcSql = " SELECT lt.Caducidad, r.PmCom As Coste FROM " + DB.SQLDatabase("GESTION", "regulari") + " AS r " +
					" INNER JOIN " + DB.SQLDatabase("LOTES", "ltregul") + " AS lt " +
					" ON lt.Empresa+lt.Almacen+CONVERT(VARCHAR, lt.Fecha, 120)+STR(lt.Linia, 7)=r.Empresa+r.Almacen+CONVERT(VARCHAR, r.Fecha, 120)+STR(r.Linia, 7) " +
					" WHERE " + _EmpStock("lt.empresa") + " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) + " " +
					" AND lt.caducidad!='' AND CONVERT(VARCHAR, r.Fecha, 120) IN (SELECT CONVERT(VARCHAR, MAX(Fecha), 120) " +
					" FROM " + DB.SQLDatabase("LOTES", "ltregul") + " " +
					" WHERE " + _EmpStock("empresa") + " " +
					" AND lote=" + DB.SQLString(tcLote) + " " +
					" AND Articulo=" + DB.SQLString(tcArticulo) + ")";
			DB.SQLExec(lcSql, ref ltblCaducidades);
			if (ltblCaducidades != null && ltblCaducidades.Rows.Count > 0)
			{
				ldFechaCad = DateTime.Parse(Convert.ToString(ltblCaducidades.Rows[0]["caducidad"]));
			}
			return ldFechaCad != null;
		}

		/// <summary>
		/// The lot line's period must equal the global wc_any, so only documents of that period
		/// match. Only lines with nonzero units count.
		/// </summary>
		private bool _Buscar_Caducidad_Albaregu(string tcLote, string tcArticulo, ref DateTime? ldFechaCad)
		{
			string lcSql;
			DataTable ltblCaducidades = new DataTable();
			lcSql = " SELECT lt.Caducidad, d.Coste FROM " + DB.SQLDatabase("GESTION", "d_albare") + " AS d " +
					" INNER JOIN " + DB.SQLDatabase("LOTES", "ltalbre") + " AS lt " +
					" ON lt.Periodo+lt.Empresa+lt.Numero+STR(lt.Linia, 7)=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + "+d.Empresa+d.Numero+STR(d.Linia, 7) " +
					" WHERE " + _EmpStock("lt.empresa") + " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) + " " +
					" AND lt.caducidad!='' AND lt.unidades<>0 ";
			DB.SQLExec(lcSql, ref ltblCaducidades);
			if (ltblCaducidades != null && ltblCaducidades.Rows.Count > 0)
			{
				ldFechaCad = DateTime.Parse(Convert.ToString(ltblCaducidades.Rows[0]["caducidad"]));
			}
			return ldFechaCad != null;
		}

		/// <summary>
		/// Matches sales lines (ltalbve to d_albven) by period wc_any, company, number, letter and
		/// line; the first row with an expiry wins.
		/// </summary>
		private bool _Buscar_Caducidad_Venta(string tcLote, string tcArticulo, ref DateTime? ldFechaCad)
		{
			string lcSql;
			DataTable ltblCaducidades = new DataTable();
			lcSql = " SELECT lt.Caducidad, d.Coste FROM " + DB.SQLDatabase("GESTION", "d_albven") + " AS d " +
					" INNER JOIN " + DB.SQLDatabase("LOTES", "ltalbve") + " AS lt " +
					" ON lt.Periodo+lt.Empresa+lt.Numero+lt.Letra+STR(lt.Linia, 7)=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + "+d.Empresa+d.Numero+d.Letra+STR(d.Linia, 7) " +
					" WHERE " + _EmpStock("lt.empresa") + " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) + " " +
					" AND lt.caducidad!=''";
			DB.SQLExec(lcSql, ref ltblCaducidades);
			if (ltblCaducidades != null && ltblCaducidades.Rows.Count > 0)
			{
				ldFechaCad = DateTime.Parse(Convert.ToString(ltblCaducidades.Rows[0]["caducidad"]));
			}
			return ldFechaCad != null;
		}

		/// <summary>
		/// Matches transfer lines (ltalbtr to d_albatr) by period wc_any, company, number and line.
		/// </summary>
		private bool _Buscar_Caducidad_Traspaso(string tcLote, string tcArticulo, ref DateTime? ldFechaCad)
		{
			string lcSql;
			DataTable ltblCaducidades = new DataTable();
			lcSql = " SELECT lt.Caducidad, d.PmCom As Coste FROM " + DB.SQLDatabase("GESTION", "d_albatr") + " AS d " +
					" INNER JOIN " + DB.SQLDatabase("LOTES", "ltalbtr") + " AS lt " +
					" ON lt.Periodo+lt.Empresa+lt.Numero+STR(lt.Linia, 7)=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + "+d.Empresa+d.Numero+STR(d.Linia, 7) " +
					" WHERE " + _EmpStock("lt.empresa") + " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) + " " +
					" AND lt.caducidad <> ''";
			DB.SQLExec(lcSql, ref ltblCaducidades);
			if (ltblCaducidades != null && ltblCaducidades.Rows.Count > 0)
			{
				ldFechaCad = DateTime.Parse(Convert.ToString(ltblCaducidades.Rows[0]["caducidad"]));
			}
			return ldFechaCad != null;
		}

		/// <summary>
		/// Uses only the most recent initial-stock date for this lot and article. The join is on
		/// company, warehouse and date concatenated with the line.
		/// </summary>
		private bool _Buscar_Caducidad_Inicial(string tcLote, string tcArticulo, ref DateTime? ldFechaCad)
		{
			string lcSql;
			DataTable ltblCaducidades = new DataTable();
			lcSql = " SELECT lt.caducidad, i.PmCom As Coste FROM " + DB.SQLDatabase("GESTION", "stockini") + " AS i " +
					" INNER JOIN " + DB.SQLDatabase("LOTES", "ltstini") + " AS lt " +
					" ON lt.Empresa+lt.Almacen+CONVERT(VARCHAR, lt.Fecha, 120)+STR(lt.Linia, 7)=i.Empresa+i.Almacen+CONVERT(VARCHAR, i.Fecha, 120)+STR(lt.Linia, 7) " +
					" WHERE " + _EmpStock("lt.empresa") + " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) + " " +
					" AND lt.caducidad <> '' AND CONVERT(VARCHAR, i.Fecha, 120) IN (SELECT CONVERT(VARCHAR, MAX(Fecha), 120) " +
					" FROM " + DB.SQLDatabase("LOTES", "ltstini") + " " +
					" WHERE " + _EmpStock("empresa") + " AND lote = " + DB.SQLString(tcLote) + " AND Articulo = " + DB.SQLString(tcArticulo) + " ) ";
			DB.SQLExec(lcSql, ref ltblCaducidades);
			if (ltblCaducidades != null && ltblCaducidades.Rows.Count > 0)
			{
				ldFechaCad = DateTime.Parse(Convert.ToString(ltblCaducidades.Rows[0]["caducidad"]));
			}

			return ldFechaCad != null;
		}

		/// <summary>
		/// Matches transformation lines (ltdtran to d_trans) by period wc_any, company and number,
		/// and pairs the lot's Linia with the document's Linea.
		/// </summary>
		private bool _Buscar_Caducidad_Transformacion(string tcLote, string tcArticulo, ref DateTime? ldFechaCad)
		{
			string lcSql;
			DataTable ltblCaducidades = new DataTable();
			lcSql = " SELECT lt.Caducidad, d.PC As Coste FROM " + DB.SQLDatabase("GESTION", "d_trans") + " AS d " +
					" INNER JOIN " + DB.SQLDatabase("LOTES", "ltdtran") + " AS lt " +
					" ON lt.Periodo+lt.Empresa+lt.Numero+STR(lt.Linia, 7)=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + "+d.Empresa+d.Numero+STR(d.Linea, 7) " +
					" WHERE " + _EmpStock("lt.empresa") + " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) + " " +
					" AND lt.caducidad <> ''";
			DB.SQLExec(lcSql, ref ltblCaducidades);
			if (ltblCaducidades != null && ltblCaducidades.Rows.Count > 0)
			{
				ldFechaCad = DateTime.Parse(Convert.ToString(ltblCaducidades.Rows[0]["caducidad"]));
			}
			return ldFechaCad != null;

		}
		#endregion
	}
}
