/*
 * Builds, without running it, one SQL INSERT that records a movement of the current serial number
 * in the HISSERIE table. The document type picks the number, account, company and document date,
 * read from the line object _oDocLin. Explicit company and number arguments override the derived
 * values. The text goes through ExtensionesSerie.__ToConcatenableQuery and gets a trailing
 * newline, so callers can join several statements into one batch.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;
using System.Data.Common;
using brinoria.articulo;

namespace brinoria.serie
{
	public partial class Serie : brinoria.ewbase.ewMante, IOperacionesExtendidas, IArticulosExtendidos
	{
		#region Metodos Protegidos

		/// <summary>
		/// tcEmpresa and lcNumero are optional overrides. When blank, the company comes from the
		/// global setting or the line, and the number from the line's source document.
		/// </summary>
		protected string QueryInsertarHisserie(string tcDocumento, string tcMovimiento, decimal tnCoste, decimal tnPrecio, string tcObserva, bool ignorarRegistro = false, string tcEmpresa = "", string lcNumero = "")
		{
			string lcAlmacen = "";
			string lcEmpresa = "";
			// The property is read only when the line's runtime type declares it, so line types
			// without a letter or customer give an empty string.
			string lcLetra = _oDocLin != null && _oDocLin.GetType().GetProperty("_Letra") != null && _oDocLin._Letra != null ? _oDocLin._Letra : "";
			string lcCliente = _oDocLin != null && _oDocLin.GetType().GetProperty("_Cliente") != null && _oDocLin._Cliente != null ? _oDocLin._Cliente : "";
			// This global company stays in place for the stock documents; the branches for sales,
			// purchases and similar documents replace it with the line's own _Empresa.
			lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim() : tcEmpresa;
			DateTime? fechadoc = null;

			// With no line object, the number stays as passed (unpadded), the account is empty and
			// the document date is null.
			if (_oDocLin != null)
			{
				if (tcDocumento == "TRASPASO")
				{
					// Numbers are right-aligned to width 10: "123" becomes seven spaces followed
					// by "123". Longer values are not cut.
					lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._StockAlbTr._Numero.ToString()).TrimEnd().PadLeft(10);
					fechadoc = _oDocLin._StockAlbTr._Fecha;
				}
				else if (tcDocumento == "ALBAREGU")
				{
					lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._StockAlbRe._Numero.ToString()).TrimEnd().PadLeft(10);
					fechadoc = _oDocLin._StockAlbRe._Fecha;
					lcAlmacen = "ALBAREGU";
				}
				else if (tcDocumento == "REGULARI")
				{
					// Unlike the other branches, a number taken from _StockINV._Documento is used
					// as stored, without padding.
					lcNumero = !string.IsNullOrWhiteSpace(lcNumero) ? lcNumero.TrimEnd().PadLeft(10) : _oDocLin._StockINV._Documento;
					fechadoc = _oDocLin._StockINV._Fecha;
					lcAlmacen = "REGULARI";
				}
				else if (tcDocumento == "TRANSFORMA" || tcDocumento == "TRANSFORM" || tcDocumento == "PRODUC" || tcDocumento == "PRODUCCION")
				{
					lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._Numero.ToString()).TrimEnd().PadLeft(10);
					fechadoc = _oDocLin._Fecha;
					lcAlmacen = tcDocumento;
				}
				else if (tcDocumento == "INICIAL")
				{
					// An opening-stock line gets only a date and the INICIAL account. Its number
					// is not derived, so it stays as passed, unpadded.
					if (_oDocLin is velnetor.StockINI.ArticuloStockINI)
					{
						fechadoc = ((velnetor.StockINI.ArticuloStockINI)_oDocLin)._StockINI._Fecha;
					}
					else if (_oDocLin is LineaDocStockInicialVirtual)
					{
						fechadoc = ((LineaDocStockInicialVirtual)_oDocLin)._Fecha;
					}
					lcAlmacen = "INICIAL";
				}
				else if (tcDocumento == "COMPRA")
				{
					lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._Numero.ToString()).TrimEnd().PadLeft(10);
					lcAlmacen = _oDocLin._Proveedor.ToString().Trim();
					lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? _oDocLin._Empresa : tcEmpresa;
					fechadoc = _oDocLin.DocCompra._Fecha;
				}
				else if (tcDocumento == "MODELO")
				{
					lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._Numero.ToString()).TrimEnd().PadLeft(10);
					lcAlmacen = _oDocLin._Proveedor.ToString().Trim();
					lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? _oDocLin._Empresa : tcEmpresa;
				}
				else if (tcDocumento == "DEPOSITO")
				{
					// For this observation, with no number given, the number comes from
					// DB.SQLValor using the current _Serie, unpadded. No letter is appended.
					if (tcObserva == "Reasignar la serie")
					{
						lcNumero = string.IsNullOrWhiteSpace(lcNumero) ? Convert.ToString(brinoria.db.DB.SQLValor("COMPRAS", "SERIE", _Serie, "ALB_DEPO", "COMUNES")) : lcNumero.TrimEnd().PadLeft(10);
					}
					else
					{
						// The letter goes after the padding: number 45 with letter "A" gives eight
						// spaces, "45A", eleven characters.
						lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._Numero.ToString()).TrimEnd().PadLeft(10) + lcLetra.ToString().Trim();
					}

					lcAlmacen = lcCliente.ToString().Trim();
					lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? _oDocLin._Empresa : tcEmpresa;
					fechadoc = _oDocLin.DocVenta._Fecha;
				}
				else if (tcDocumento == "DEPCOM")
				{
					lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._Numero.ToString()).TrimEnd().PadLeft(10) + lcLetra.ToString().Trim();
					lcAlmacen = _oDocLin._Proveedor.ToString().Trim();
					lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? _oDocLin._Empresa : tcEmpresa;
					fechadoc = _oDocLin.DocCompra._Fecha;
				}
				else if (tcDocumento == "SIN ESPECIFICAR")
				{
					// A blank number stays empty here rather than becoming ten spaces.
					lcNumero = string.IsNullOrWhiteSpace(lcNumero) ? "" : lcNumero.TrimEnd().PadLeft(10);
					lcAlmacen = "";
					lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? _oDocLin._Empresa : tcEmpresa;
				}
				else if (tcDocumento == "VENTA")
				{
					lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._Numero.ToString()).TrimEnd().PadLeft(10) + lcLetra.ToString().Trim();
					lcAlmacen = lcCliente.ToString().Trim();
					lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? _oDocLin._Empresa : tcEmpresa;
					fechadoc = _oDocLin.DocVenta._Fecha;
				}
				else if (tcDocumento == "SERVICEMATERIAL")
				{
					lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._Numero.ToString()).TrimEnd().PadLeft(10) + lcLetra.ToString().Trim();
					lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? _oDocLin._Empresa : tcEmpresa;
					// When the line has no service document, the account stays empty and the date
					// null. Otherwise the service date is cut to midnight.
					if (_oDocLin != null && _oDocLin.GetType().GetProperty("_DocService") != null && _oDocLin._DocService != null)
					{
						lcAlmacen = _oDocLin._DocService._Cliente.Trim();
						fechadoc = ((DateTime)_oDocLin._DocService._Fecha).Date;
					}
				}
				else
				{
					// Any document type not listed above is treated like a sale. Its date is read
					// only when DocVenta exists; a failure while reading it is logged and the
					// insert is still built with a null date.
					lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : _oDocLin._Numero.ToString()).TrimEnd().PadLeft(10) + lcLetra.ToString().Trim();
					lcAlmacen = lcCliente.ToString().Trim();
					lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? _oDocLin._Empresa : tcEmpresa;
					try
					{
						if (_oDocLin != null && _oDocLin.GetType().GetProperty("DocVenta") != null && _oDocLin.DocVenta != null) fechadoc = _oDocLin.DocVenta._Fecha;
					}
					catch (Exception e)
					{
						brinoria.db.DB.Registrar_Error(e);
					}
				}
			}

			// When _Modelo is set, the code is stored in the MODELO column and SERIE is empty;
			// otherwise the reverse. FECHA and HORA hold the current time as culture-formatted
			// short-date and long-time strings.
			string lcSentencia = "INSERT INTO " + DB.SQLDatabase("COMUNES", "HISSERIE") + "  " + Environment.NewLine + "(SERIE,FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,EMPRESA,ALMACEN,MODELO, IGNORAR, FECHADOC) " + Environment.NewLine + "Values(" + (!_Modelo ? DB.SQLString(_Serie, 0, ' ', false) : DB.SQLString("", 0, ' ', false)) + ", " + DB.SQLString(DateTime.Now.ToString("d"), 0, ' ', false) + ", " + DB.SQLString(DateTime.Now.ToString("T"), 0, ' ', false) + ", " + DB.SQLString(tcDocumento, 0, ' ', false) + ", " + DB.SQLString(lcNumero, 0, ' ', false) + " ";
			// The account chosen above goes into CUENTA, while ALMACEN always comes from
			// GetAlmacen(). IGNORAR is written as a literal BIT cast.
			lcSentencia += ", " + DB.SQLString(lcAlmacen, 0, ' ', false) + ", " + DB.SQLString(tcMovimiento, 0, ' ', false) + ", " + DB.SQLString(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper(), 0, ' ', false) + ", " + DB.SQLString(tnCoste, 0, ' ', false) + ", " + DB.SQLString(tnPrecio, 0, ' ', false) + ", " + DB.SQLString(tcObserva, 0, ' ', false) + ", " + DB.SQLString(Environment.MachineName.Trim().ToUpper(), 0, ' ', false) + ", " + DB.SQLString(lcEmpresa, 0, ' ', false) + ", " + DB.SQLString(GetAlmacen(), 0, ' ', false) + ", " + (_Modelo ? DB.SQLString(_Serie, 0, ' ', false) : DB.SQLString("", 0, ' ', false)) + ", " + (ignorarRegistro ? " CAST(1 as BIT) " : " CAST(0 as BIT) ") + ", " + DB.SQLString(fechadoc, 0, ' ', false) + ")";
			return ExtensionesSerie.__ToConcatenableQuery(lcSentencia) + Environment.NewLine;
		}

		#endregion
	}
}
