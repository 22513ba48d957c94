/*
 * Reads and writes the certified-invoicing add-on tables and a few shared management tables by
 * building SQL text, with values quoted through SQLString, and running it through SQLExec.
 * Single-row lookups go through the private GetValoresTabla, which returns the first row's values
 * or null, and can switch the query cache off for one call. Company, fiscal year and terminal come
 * from EW_GLOBAL variables, and system and certification mode come from
 * FACTUCERT._FactuCertConfig, which most methods need to be loaded. ObtainDBLock and ReleaseDBLock
 * share the ENVIO timestamp in CFG_ADDON as a cross-process lock, so every successful ObtainDBLock
 * should be paired with ReleaseDBLock. Otherwise the lock stays held until it is maxLockMinutes
 * old.
 */
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace gardenix.factucert.DataAccess.Clases
{
	public partial class CertificationDA : BaseDA, ICertificationDA
	{
		/// <summary>
		/// Age in minutes after which an ENVIO lock timestamp counts as stale and may be taken
		/// over; 180 is three hours.
		/// </summary>
		private const int MaxLockMinutes = 180;

		/// <summary>
		/// Yields the lines of a corrective invoice from FCLINERECTIFICATIVAS for the company and
		/// number, ordered by REGISTROEXISTE. Because it is an iterator, the query runs only when
		/// enumeration starts, not when the method is called. Text columns lose their trailing
		/// padding. A NULL in a numeric or boolean column makes the Convert call throw while
		/// enumerating.
		/// </summary>
		public IEnumerable<DetalleFacturaRectificativaDTO> ObtenerDatosFacturasRectificadas(string ejercicio, string empresa, string factura)
		{
			DataTable dataTable = new DataTable();
			string strSql = "SELECT ID, CONCEPTO, CANTIDAD, PRECIO, IMPORTE, IVA, TIPO, SIGNO,  DETALLE, ESHOSTELERIA, COMENTARIO,   CODIGOBARRAS, PRODUCTO, ARTICULO, SENALADO, ACUMULADO, NAT_SERVICIO, PRODREC, CCOSTE FROM " + this.SQLDatabase(FACTUCERT._NombreAddOn, "FCLINERECTIFICATIVAS") + "  WHERE EMPRESA = " + this.SQLString(empresa) + " AND NUMERO = " + this.SQLString(factura) + " ORDER BY REGISTROEXISTE";
			bool isDataTable = this.SQLExec(strSql, ref dataTable, 0, false);

			if (isDataTable)
			{
				foreach (DataRow detalle in dataTable.Rows)
				{
					yield return new DetalleFacturaRectificativaDTO()
					{
						Id = detalle["ID"].ToString().TrimEnd(),
						Concepto = detalle["CONCEPTO"].ToString().TrimEnd(),
						Cantidad = Convert.ToDecimal(detalle["CANTIDAD"]),
						PrecioUnidad = Convert.ToDecimal(detalle["PRECIO"]),
						ImporteLinea = Convert.ToDecimal(detalle["IMPORTE"]),
						PorcentajeIVA = Convert.ToDecimal(detalle["IVA"]),
						Tipo = Convert.ToInt32(detalle["TIPO"]),
						Signo = Convert.ToInt32(detalle["SIGNO"]),
						Detalle = Convert.ToBoolean(detalle["DETALLE"]),
						EsHosteleria = Convert.ToInt32(detalle["ESHOSTELERIA"]),
						Comentario = detalle["COMENTARIO"].ToString().TrimEnd(),
						CodigoBarras = detalle["CODIGOBARRAS"].ToString().TrimEnd(),
						Producto = detalle["PRODUCTO"].ToString().TrimEnd(),
						Articulo = detalle["ARTICULO"].ToString().TrimEnd(),
						Senalado = Convert.ToBoolean(detalle["SENALADO"]),
						Acumulado = Convert.ToBoolean(detalle["ACUMULADO"]),
						NatServicio = Convert.ToInt32(detalle["NAT_SERVICIO"]),
						ProdRec = Convert.ToInt32(detalle["PRODREC"]),
						CCoste = detalle["CCOSTE"].ToString().TrimEnd()
					};
				}
			}
			else
			{
				// When the query fails, the sequence holds a single null element instead of being
				// empty, so callers must expect a null item.
				yield return null;
			}
		}

		/// <summary>
		/// Same mapping as ObtenerDatosFacturasRectificadas, but it reads FCLINETRECTIFICATIVOS and
		/// also filters by fiscal year and series letter. It is lazy in the same way, and on query
		/// failure it also yields one null element.
		/// </summary>
		public IEnumerable<DetalleTicketRectificativoDTO> ObtenerDatosTicketsRectificados(string ejercicio, string empresa, string ticket, string letra)
		{
			DataTable dataTable = new DataTable();
			string strSql = "SELECT ID, CONCEPTO, CANTIDAD, PRECIO, IMPORTE, IVA, TIPO, SIGNO,  DETALLE, ESHOSTELERIA, COMENTARIO,   CODIGOBARRAS, PRODUCTO, ARTICULO, SENALADO, ACUMULADO, NAT_SERVICIO, PRODREC, CCOSTE FROM " + this.SQLDatabase(FACTUCERT._NombreAddOn, "FCLINETRECTIFICATIVOS") + "  WHERE EMPRESA = " + this.SQLString(empresa) + " AND EJERCICIO = " + this.SQLString(ejercicio) + " AND NUMERO = " + this.SQLString(ticket) + "  AND LETRA = " + this.SQLString(letra) + " ORDER BY REGISTROEXISTE";
			bool isDataTable = this.SQLExec(strSql, ref dataTable, 0, false);

			if (isDataTable)
			{
				foreach (DataRow detalle in dataTable.Rows)
				{
					yield return new DetalleTicketRectificativoDTO()
					{
						Id = detalle["ID"].ToString().TrimEnd(),
						Concepto = detalle["CONCEPTO"].ToString().TrimEnd(),
						Cantidad = Convert.ToDecimal(detalle["CANTIDAD"]),
						PrecioUnidad = Convert.ToDecimal(detalle["PRECIO"]),
						ImporteLinea = Convert.ToDecimal(detalle["IMPORTE"]),
						PorcentajeIVA = Convert.ToDecimal(detalle["IVA"]),
						Tipo = Convert.ToInt32(detalle["TIPO"]),
						Signo = Convert.ToInt32(detalle["SIGNO"]),
						Detalle = Convert.ToBoolean(detalle["DETALLE"]),
						EsHosteleria = Convert.ToInt32(detalle["ESHOSTELERIA"]),
						Comentario = detalle["COMENTARIO"].ToString().TrimEnd(),
						CodigoBarras = detalle["CODIGOBARRAS"].ToString().TrimEnd(),
						Producto = detalle["PRODUCTO"].ToString().TrimEnd(),
						Articulo = detalle["ARTICULO"].ToString().TrimEnd(),
						Senalado = Convert.ToBoolean(detalle["SENALADO"]),
						Acumulado = Convert.ToBoolean(detalle["ACUMULADO"]),
						NatServicio = Convert.ToInt32(detalle["NAT_SERVICIO"]),
						ProdRec = Convert.ToInt32(detalle["PRODREC"]),
						CCoste = detalle["CCOSTE"].ToString().TrimEnd()
					};
				}
			}
			else
			{
				yield return null;
			}
		}

		/// <summary>
		/// Reads ENC_DISP from CFG_ADDON for the current company, read from wc_empresa, and
		/// converts it to an int. The SISTEMA filter is added only when the config object exists.
		/// Without it, the first matching row for any system is used.
		/// </summary>
		public int ObtenerTipoEncadenamiento()
		{
			var sistemaConfig = "";
			if (FACTUCERT._FactuCertConfig != null)
				sistemaConfig = $" AND SISTEMA = {FACTUCERT._FactuCertConfig._Sistema} ";

			var dbValues = this.GetValoresTabla(new string[] { "ENC_DISP" }, FACTUCERT._NombreAddOn, "CFG_ADDON", $"EMPRESA = {this.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))} {sistemaConfig}");

			// GetValoresTabla gives null when the query fails or finds no row, and otherwise gives
			// one value per requested column. Length 1 is therefore the only valid shape here.
			if (dbValues == null || dbValues.Length != 1)
			{
				throw new Exception(@"No ha podido leerse correctamente la información del Tipo de Encadenamiento de la tabla de configuración del Addon de Facturación Certificada");
			}

			return Convert.ToInt32(dbValues[0]);
		}

		/// <summary>
		/// Reads the company's Territorio from CFG_ADDON with no SISTEMA filter, so the first row
		/// returned for the company decides. It throws when no row exists.
		/// </summary>
		public int ObtenerTerritorio(string codigoEmpresa)
		{
			string condition = "EMPRESA = " + this.SQLString(codigoEmpresa);
			object[] dbValues = this.GetValoresTabla(new string[] { "Territorio" }, FACTUCERT._NombreAddOn, "CFG_ADDON", condition);

			if (dbValues == null || dbValues.Length != 1)
			{
				throw new Exception(@"No ha podido leerse correctamente la información del Territorio de la tabla de configuración del Addon de Facturación Certificada");
			}

			return Convert.ToInt32(dbValues[0]);
		}

		/// <summary>
		/// Looks up the client's Id_Fiscal in MODIDFIS by account code. A missing row or a failed
		/// query gives 0 instead of an exception.
		/// </summary>
		public int ObternerTipoIdFiscal(string codigoCliente)
		{
			string condition = "CUENTA = " + this.SQLString(codigoCliente);
			object[] dbValues = this.GetValoresTabla(new string[] { "Id_Fiscal" }, "GESTION", "MODIDFIS", condition);

			if (dbValues == null || dbValues.Length == 0)
				return 0;

			return Convert.ToInt32(dbValues[0]);
		}

		/// <summary>
		/// Returns the country's Letra from PAISES, trimmed and upper-cased. A blank code returns
		/// "" without querying, and an unknown code also returns "".
		/// </summary>
		public string ObternerLetraPais(string codigoPais)
		{
			if (string.IsNullOrWhiteSpace(codigoPais))
			{
				return "";
			}

			string condition = "CODIGO = " + this.SQLString(codigoPais);
			object[] dbValues = this.GetValoresTabla(new string[] { "Letra" }, "COMUNES", "PAISES", condition);

			if (dbValues == null || dbValues.Length == 0)
				return "";

			return dbValues[0].ToString().ToUpper().Trim();
		}

		/// <summary>
		/// Computes the next LINEA for one draft in FCREGCERT as MAX(LINEA) + 1, for example 4 when
		/// the highest stored line is 3. BORRADOR is formatted to width 10 with spaces, the same
		/// way InsertarRegistroFcregcert stores it. Without that, the filter would not match stored
		/// rows.
		/// </summary>
		public int ObternerMaxLineaFcregcert(string empresa, string ejercicio, string serieTicket, string numBorrador)
		{
			int siguienteLinea;
			string condition = "EMPRESA = " + this.SQLString(empresa) + " " +
							   "AND EJERCICIO = " + this.SQLString(ejercicio) + " " +
							   "AND LETRA = " + this.SQLString(serieTicket) + " " +
							   "AND BORRADOR = " + this.SQLString(numBorrador, 10, ' ', true);
			// The cache is bypassed so that a line inserted moments ago is counted.
			object[] dbValues = this.GetValoresTabla(new string[] { "MAX(LINEA)" }, FACTUCERT._NombreAddOn, "FCREGCERT", condition, true);

			// MAX over no rows still returns one row holding NULL, so the DBNull check is what
			// starts numbering at 1.
			if (dbValues == null || dbValues.Length != 1 || dbValues[0] == null || dbValues[0] == DBNull.Value)
			{
				siguienteLinea = 1;
			}
			else
			{
				siguienteLinea = Convert.ToInt32(dbValues[0]) + 1;
			}

			return siguienteLinea;
		}

		/// <summary>
		/// True only when MODCONFI.M_nombre2 for the company equals 1. A missing row gives false,
		/// and a NULL value makes Convert.ToInt16 throw.
		/// </summary>
		public bool UserRazonComercial(string codigoEmpresa)
		{
			string condition = "EMPRESA = " + this.SQLString(codigoEmpresa);
			object[] dbValues = this.GetValoresTabla(new string[] { "M_nombre2" }, "GESTION", "MODCONFI", condition);

			if (dbValues != null && dbValues.Length != 0)
			{
				if (Convert.ToInt16(dbValues[0]) == 1)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Finds which certificate a terminal uses. It first reads the fc_term row, then uses a
		/// per-company override from fc_termemp when the terminal's company-certificate flag is on.
		/// VeriFactu and Requerido systems read the *_VE / *V column variants instead of the
		/// defaults. This method needs FACTUCERT._FactuCertConfig set, since it is dereferenced
		/// without a check.
		/// </summary>
		public CertificadoInfoDTO ObtenerDatosCertificado(string nombreTerminal, string codigoEmpresa)
		{
			var caseUserCertField = "CRTF_NOM";
			var caseUserEmpCertField = "CERTXEMP";

			if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ||
				FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
			{
				caseUserCertField = "CRTF_NOMVE";
				caseUserEmpCertField = "CERTXEMPV";
			}

			var n_serie = string.Empty;
			var n_certificado = string.Empty;
			var sello = false;
			string condition;
			object[] dbValues;

			condition = $"CODIGO = {this.SQLString(nombreTerminal)}";
			// Columns come back in request order: 0 is N_SERIE, 1 is the certificate name, 2 is
			// the per-company flag and 3 is SELLO. The indexes below depend on this order.
			dbValues = this.GetValoresTabla(new string[] { "N_SERIE", caseUserCertField, caseUserEmpCertField, "SELLO" }, FACTUCERT._NombreAddOn, "fc_term", condition, true);

			if (dbValues != null)
			{
				n_serie = dbValues[0].ToString().Trim();
				n_certificado = dbValues[1].ToString().Trim();
				sello = Convert.ToBoolean(dbValues[3]);

				// The per-company row replaces the terminal's name and SELLO only when its
				// certificate name is non-blank. An empty override keeps the terminal-level
				// values.
				if (Convert.ToBoolean(dbValues[2]))
				{
					condition = $"TERMINAL = {this.SQLString(nombreTerminal)} and EMPRESA={this.SQLString(codigoEmpresa)}";
					var dbValues2 = this.GetValoresTabla(new string[] { caseUserCertField, "SELLO" }, FACTUCERT._NombreAddOn, "fc_termemp", condition, true);
					if (dbValues2 != null)
					{
						var empcertificado = dbValues2[0].ToString().Trim();
						if (!string.IsNullOrWhiteSpace(empcertificado))
						{
							n_certificado = empcertificado;
							sello = Convert.ToBoolean(dbValues2[1]);
						}
					}
				}
			}

			// With no fc_term row, the result carries an empty certificate name and Sello false.
			// The identifier is the terminal name in VeriFactu certification mode and the
			// terminal's N_SERIE otherwise.
			var result = new CertificadoInfoDTO();
			if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
			{
				result.Identificador = nombreTerminal;
				result.NombreCertificado = n_certificado;
				result.Sello = sello;
			}
			else
			{
				result.Identificador = n_serie;
				result.NombreCertificado = n_certificado;
				result.Sello = sello;
			}


			return result;
		}

		#region Bloqueo Reintentos
		/// <summary>
		/// Takes the shared send lock by writing the current time into CFG_ADDON.ENVIO for this
		/// company and system. It returns false when a recent timestamp is present or when another
		/// process's write wins the race. Check, write, wait, re-read is a best-effort guard and
		/// not a database lock. Example with the default of 180: ENVIO set 30 minutes ago gives
		/// false, and ENVIO set 200 minutes ago is overwritten.
		/// </summary>
		public bool ObtainDBLock(int maxLockMinutes = MaxLockMinutes)
		{
			// Rounds the current time to whole milliseconds by formatting and parsing it, so
			// dtLock matches the text written into ENVIO. The read-back below is compared against
			// this value.
			DateTime dtLock = Convert.ToDateTime(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"));

			// The UPDATE is only built here. It runs after the stale check below passes.
			var strSql = "UPDATE " + this.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON") +
						 " SET ENVIO = '" + dtLock.ToString("dd/MM/yyyy HH:mm:ss.fff") + "'" +
						 " WHERE EMPRESA = " + this.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
						 " AND SISTEMA = " + FACTUCERT._FactuCertConfig._Sistema.ToString().Trim();

			// Cache is bypassed on both reads so the comparison sees what is actually stored.
			object[] dbValues = GetValoresTabla(new string[] { "ENVIO" }, FACTUCERT._NombreAddOn, "CFG_ADDON",
				"EMPRESA = " + this.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
				" AND SISTEMA = " + FACTUCERT._FactuCertConfig._Sistema.ToString().Trim(), true);

			if (dbValues == null || dbValues.Length != 1)
			{
				throw new Exception(@"No ha podido leerse correctamente el campo de bloqueo para Envios de Facturación Certificada de la tabla de configuración del Addon");
			}

			if (dbValues[0] != null && dbValues[0] != DBNull.Value)
			{
				if ((DateTime.Now - Convert.ToDateTime(dbValues[0])).TotalMinutes < maxLockMinutes)
				{
					return false;
				}
			}

			// A failed UPDATE is an error and not a lost race, so it throws instead of returning
			// false.
			if (!this.SQLExec(strSql))
			{
				throw new Exception(@"No ha podido obtenerse correctamente el bloqueo para Envios de Facturación Certificada de la tabla de configuración del Addon");
			}

			// The pause gives a competitor that passed the same check at about the same time a
			// chance to finish its write before the read-back.
			Thread.Sleep(500);

			dbValues = GetValoresTabla(new string[] { "ENVIO" }, FACTUCERT._NombreAddOn, "CFG_ADDON",
				"EMPRESA = " + this.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
				" AND SISTEMA = " + FACTUCERT._FactuCertConfig._Sistema.ToString().Trim(), true);

			if (dbValues == null || dbValues.Length != 1)
			{
				throw new Exception(@"No ha podido leerse correctamente el campo de bloqueo para Envios de Facturación Certificada de la tabla de configuración del Addon");
			}

			if (dbValues[0] != null && dbValues[0] != DBNull.Value)
			{
				// A stored value more than 2 ms away from dtLock means another process's timestamp
				// replaced ours, so the lock belongs to it. A NULL found here falls through to
				// true.
				if (Math.Abs((Convert.ToDateTime(dbValues[0]) - dtLock).TotalMilliseconds) > 2)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Clears ENVIO for the current company and system no matter which process wrote it, and
		/// returns whether the UPDATE ran.
		/// </summary>
		public bool ReleaseDBLock()
		{
			var sql = "UPDATE " + this.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON") + " SET ENVIO = NULL " +
					 " WHERE EMPRESA = " + this.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
					 " AND SISTEMA = " + FACTUCERT._FactuCertConfig._Sistema.ToString().Trim();

			return this.SQLExec(sql);
		}

		/// <summary>
		/// Passes both texts to the platform trace log with a fixed level argument of 0.
		/// </summary>
		public void RegistrarTraza(string basicInfo, string extendedInfo)
		{
			brinoria.db.DB.Registrar_Traza(basicInfo, extendedInfo, 0);
		}
		#endregion Bloqueo Reintentos

		/// <summary>
		/// Inserts one FCREGCERT row with every value passed through SQLString. NUMERO and BORRADOR
		/// are formatted to width 10 with spaces, matching the BORRADOR filter in
		/// ObternerMaxLineaFcregcert, which supplies the next free LINEA for that key. It returns
		/// SQLExec's success flag.
		/// </summary>
		public bool InsertarRegistroFcregcert(FcregcertDTO registro)
		{
			string strSql = "INSERT INTO " + this.SQLDatabase(FACTUCERT._NombreAddOn, "FCREGCERT") + Environment.NewLine +
						 " (USUARIO, EMPRESA, EJERCICIO, LETRA, NUMERO, BORRADOR, FECHA, TIPO_DOC, LINEA, TIPO, MOTIVO, XMLRESP)" + Environment.NewLine +
						 " VALUES(" + this.SQLString(registro.Usuario) + "," +
						 this.SQLString(registro.Empresa) + "," +
						 this.SQLString(registro.Ejercicio) + "," +
						 this.SQLString(registro.Letra) + "," +
						 this.SQLString(registro.Numero, 10, ' ', true) + "," +
						 this.SQLString(registro.Borrador, 10, ' ', true) + "," +
						 this.SQLString(registro.Fecha) + "," +
						 this.SQLString(registro.Tipo_doc) + "," +
						 this.SQLString(registro.Linea) + "," +
						 this.SQLString(registro.Tipo) + "," +
						 this.SQLString(registro.Motivo) + "," +
						 this.SQLString(registro.XmlResp) + ") ";

			return this.SQLExec(strSql);
		}

		/// <summary>
		/// Sets or clears an incident bit on the current terminal's FC_TERM row, found through
		/// wc_terminal. Envio selects INCIENVIO, and every other Incidencia value selects INCIRESP.
		/// The UPDATE result is ignored.
		/// </summary>
		public void SetIncidencia(bool valor, Negocio.Enums.Incidencia incidencia)
		{
			string incidenciaSufix = incidencia == Incidencia.Envio ? "INCIENVIO" : "INCIRESP";

			var terminalId = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).TrimEnd();
			string strSql = "UPDATE " + this.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERM") +
							" SET " + incidenciaSufix + " = " + (valor ? "CAST(1 as BIT)" : "CAST(0 AS BIT)") +
							"  WHERE CODIGO = " + this.SQLString(terminalId);

			this.SQLExec(strSql);
		}

		/// <summary>
		/// Writes a new send state onto the pending document's row. Modifications update MODOCERT
		/// first. Self-invoices go to AUTOFACTUR, tickets to FCTICKETS and everything else to
		/// FCFACTUVEN. VeriFactu annulments are also mirrored into ANFACTUVEN. Failures are logged
		/// through Registrar_Error and not thrown.
		/// </summary>
		public void ActualizarEstadoEnvioDocumentoGestion(EnvioPendiente docPendiente, int estadoEnvio)
		{
			//Se actualiza FcFactuVen o bien el registro en cuestion de ModocertFTE (Modificacion FTE)
			var empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().TrimEnd();
			// A blank Ejercicio on the caller's object is replaced in place with the session year,
			// so the caller sees the change.
			var ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
			if (string.IsNullOrWhiteSpace(docPendiente.Ejercicio))
			{
				docPendiente.Ejercicio = ejercicio;
			}

			// Non-annulments reset ANULADO to 0. Annulments get 2 while estadoEnvio is 2–6 and 1
			// for any other state. Under the Requerido system, a non-annulment leaves ANULADO
			// unchanged because the fragment is empty.
			string camposAnular = ", ANULADO = 0 ";

			if (docPendiente.EsAnulacion)
			{
				var enEnvioOComprobacion = (estadoEnvio == 2 || estadoEnvio == 3 || estadoEnvio == 4 || estadoEnvio == 5 || estadoEnvio == 6);
				camposAnular = ", ANULADO = " + (enEnvioOComprobacion ? "2" : "1");
			}
			else if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
			{
				camposAnular = "";
			}

			var entorno = FunctionsFactuCert._GetEntorno();
			// An environment of "PRE" stores the PRE send type, and any other value stores PRO.
			// The AUTOFACTUR, FCTICKETS and FCFACTUVEN updates all append this fragment.
			var camposTipoEnvio = ", TIPOENVIO = " + Convert.ToString(entorno == "PRE" ? Convert.ToInt32(TipoEnvio.PRE) : Convert.ToInt32(TipoEnvio.PRO));

			var idReferencia = docPendiente.Id_fc;

			string sql;
			// For a modification, the MODOCERT row is updated by its own GUID. idReferencia is
			// then switched to the invoice's IDFCFACTU, so the ticket GUID check and the
			// ANFACTUVEN update use the original document's id. If that lookup finds nothing, the
			// modification's GUID is kept.
			if (docPendiente.EsModificacionDeFactura() || docPendiente.EsModificacionDeTicket())
			{
				sql = "UPDATE " + this.SQLDatabase(FACTUCERT._NombreAddOn, "MODOCERT") + " SET ESTADO = " + estadoEnvio + " " +
					   "WHERE GUID_ID = " + this.SQLString(idReferencia);
				this.SQLExec(sql);

				//Obtenemos el Id_ DE la Factura si se trata de una modificacion
				var dt = new DataTable();
				var sqlSelect = "SELECT IDFCFACTU FROM " + this.SQLDatabase(FACTUCERT._NombreAddOn, "MODOCERT") + " WHERE GUID_ID = " + this.SQLString(idReferencia);

				if (this.SQLExec(sqlSelect, ref dt) && dt.Rows.Count > 0)
				{
					idReferencia = Convert.ToString(dt.Rows[0]["IDFCFACTU"]).TrimEnd();
				}
			}

			// The self-invoice update sets only state and send type, never ANULADO.
			if (docPendiente.EsAutofactura())
			{
				sql = "UPDATE " + this.SQLDatabase(FACTUCERT._NombreAddOn, "AUTOFACTUR") +
					   " SET ESTADO = " + estadoEnvio + " " + camposTipoEnvio +
					   " WHERE EMPRESA = " + this.SQLString(empresa) + " " +
					   "AND EJERCICIO = " + this.SQLString(docPendiente.Ejercicio) + " " +
					   "AND FACTURA = " + this.SQLString(docPendiente.Numero) + " ";
			}
			else if (docPendiente.EsTicket)
			{
				// CompareTo returning -1 means estadoEnvio is below Enviada. In that case, a
				// ticket whose stored ESTADO is already past PendienteEnvio keeps its state, and
				// the method returns before any update, including ANFACTUVEN. For example, a retry
				// writing PendienteEnvio does not undo an already-sent ticket.
				if (estadoEnvio.CompareTo((int)EstadoFactuCert.Enviada).Equals(-1))
				{
					var estado = new DataTable();
					var sqlCheckTicket = "SELECT ESTADO FROM " + this.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS") + "  " +
										 "WHERE EMPRESA = " + this.SQLString(empresa) + " " +
										 "AND EJERCICIO = " + this.SQLString(docPendiente.Ejercicio) + " " +
										 "AND LETRA = " + this.SQLString(docPendiente.Letra) + "  " +
										 "AND NUMERO = " + this.SQLString(docPendiente.Numero) + " " +
										 "AND GUID_ID = " + this.SQLString(idReferencia) + " ";
					if (this.SQLExec(sqlCheckTicket, ref estado) && estado.Rows.Count > 0 && Convert.ToInt32(estado.Rows[0]["ESTADO"]) > (int)EstadoFactuCert.PendienteEnvio)
					{
						return;
					}
				}

				sql = "UPDATE " + this.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS") +
					   " SET ESTADO = " + estadoEnvio + " " + camposAnular + " " + camposTipoEnvio +
					   " WHERE EMPRESA = " + this.SQLString(empresa) + " " +
					   "AND EJERCICIO = " + this.SQLString(docPendiente.Ejercicio) + " " +
					   "AND LETRA = " + this.SQLString(docPendiente.Letra) + " " +
					   "AND NUMERO = " + this.SQLString(docPendiente.Numero) + " ";
			}
			else
			{
				sql = "UPDATE " + this.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") +
					   " SET ESTADO = " + estadoEnvio + " " + camposAnular + " " + camposTipoEnvio +
					   " WHERE EMPRESA = " + this.SQLString(empresa) + " " +
					   "AND EJERCICIO = " + this.SQLString(docPendiente.Ejercicio) + " " +
					   "AND NUMERO = " + this.SQLString(docPendiente.Numero) + " ";
			}
			int rowsResul = 0;
			// A failed statement or zero affected rows both count as failure. They are only
			// logged, so the caller continues as if the update succeeded.
			if (!this.SQLExec(sql, out rowsResul) || rowsResul.Equals(0))
			{
				Registrar_Error(new NotSupportedException($"Actualización elemento procesado fallida: {Environment.NewLine} {sql}"));
			}

			// In VeriFactu certification mode, an annulment's state is also copied to its
			// ANFACTUVEN row, matched by the reference GUID resolved above.
			if (docPendiente.EsAnulacion && FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
			{
				sql = $"UPDATE {this.SQLDatabase(FACTUCERT._NombreAddOn, "ANFACTUVEN")} SET ESTADO = {estadoEnvio} " +
						" WHERE GUID_ID = " + this.SQLString(idReferencia);
				int rowsResul2 = 0;
				if (!this.SQLExec(sql, out rowsResul2) || rowsResul2.Equals(0))
				{
					Registrar_Error(new NotSupportedException($"Actualización elemento procesado fallida ANAFACTUVEN: {Environment.NewLine} {sql}"));
				}
			}
		}

		/// <summary>
		/// Builds "SELECT f1, f2 ... FROM db.table", adds WHERE only when a clause is given, and
		/// returns the first row's values in field order. It returns null on query failure or when
		/// there are no rows, and ignores any extra rows. Fields are inserted raw, so expressions
		/// such as MAX(LINEA) work.
		/// </summary>
		private object[] GetValoresTabla(string[] fields, string tableDatabase, string tableName, string whereClause, bool desactivarCacheDB = false)
		{
			var dt = new System.Data.DataTable();
			var query = " SELECT ";
			for (int i = 0; i < fields.Length; i++)
			{
				if (i == 0)
					query += fields[i];
				else
					query += ", " + fields[i];
			}

			query += " FROM " + this.SQLDatabase(tableDatabase, tableName) + Environment.NewLine;

			if (!string.IsNullOrWhiteSpace(whereClause))
			{
				query += " WHERE " + whereClause;
			}
			bool cacheState = true;
			// With desactivarCacheDB, the cache time is set to 0 for this query. Afterwards it is
			// set back to 2, but only if caching was on before, so a caller that had caching off
			// keeps it off.
			if (desactivarCacheDB)
			{
				cacheState = _UsamosCache();
				_SetTimeCacheTo(0);
			}

			bool executeSqlOk = this.SQLExec(query, ref dt);

			if (desactivarCacheDB && cacheState)
				_SetTimeCacheTo(2);

			object[] dbValues = null;

			if (executeSqlOk && dt != null && dt.Rows.Count > 0)
			{
				dbValues = dt.Rows[0].ItemArray;
			}

			// The table is disposed here. The returned ItemArray is a separate array, so the
			// values stay usable after disposal.
			FUNCTIONS._DisposeDatatable(dt);

			return dbValues;
		}

		/// <summary>
		/// Joins MODCONFI to EMPRESA on the company code to get name, surname, NIF and the
		/// company's GUID_ID. Empresa is taken from the argument and not from the row. It returns
		/// null when the query fails or the company has no row in both tables.
		/// </summary>
		public ModconfiDTO ObtenerDatosModconfi(string codigoEmpresa)
		{
			DataTable table = new DataTable();

			string strSql = "SELECT a.EMPRESA, a.NOMBRE, a.APELLIDO, a.NIF, b.GUID_ID " + Environment.NewLine +
						 "FROM " + this.SQLDatabase("GESTION", "MODCONFI") + " a " +
						 "INNER JOIN " + this.SQLDatabase("GESTION", "EMPRESA") + " b ON a.EMPRESA = b.CODIGO" +
						 " WHERE a.EMPRESA = " + this.SQLString(codigoEmpresa) + " ";

			if (this.SQLExec(strSql, ref table) && table.Rows.Count > 0)
			{
				return new ModconfiDTO()
				{
					Empresa = codigoEmpresa,
					Nombre = Convert.ToString(table.Rows[0]["NOMBRE"]).TrimEnd(),
					Apellido = Convert.ToString(table.Rows[0]["APELLIDO"]).TrimEnd(),
					Nif = Convert.ToString(table.Rows[0]["NIF"]).TrimEnd(),
					Guid_id = Convert.ToString(table.Rows[0]["GUID_ID"]).TrimEnd()
				};
			}

			return null;
		}

		/// <summary>
		/// Reads the sales invoice row from GESTION.C_FACTUVEN by company and number. It returns
		/// null when nothing matches, and a NULL in any numeric or boolean column throws during
		/// conversion.
		/// </summary>
		public RegistroFactuvenDTO ObtenerRegistroFactuven(string codigoEmpresa, string numfra)
		{
			DataTable table = new DataTable();

			string strSql = "SELECT EMPRESA, NUMERO, OPERACION, RETPORCEN, SIITERCERO, TBTERCERO, SIIFRAMOD, SIINUMDER, SIINUMINI, SIINUMFIN " + Environment.NewLine +
						 "FROM " + this.SQLDatabase("GESTION", "C_FACTUVEN") + " " +
						 " WHERE EMPRESA = " + this.SQLString(codigoEmpresa) + " " +
						 "AND NUMERO = " + this.SQLString(numfra) + " ";

			if (this.SQLExec(strSql, ref table) && table.Rows.Count > 0)
			{
				return new RegistroFactuvenDTO()
				{
					Empresa = codigoEmpresa,
					Numero = Convert.ToString(table.Rows[0]["NUMERO"]).TrimEnd(),
					Operacion = Convert.ToInt32(table.Rows[0]["OPERACION"]),
					Retporcen = Convert.ToDecimal(table.Rows[0]["RETPORCEN"]),
					Siitercero = Convert.ToBoolean(table.Rows[0]["SIITERCERO"]),
					Tbtercero = Convert.ToInt32(table.Rows[0]["TBTERCERO"]),
					Siiframod = Convert.ToString(table.Rows[0]["SIIFRAMOD"]).TrimEnd(),
					Siinumder = Convert.ToString(table.Rows[0]["SIINUMDER"]).TrimEnd(),
					Siinumini = Convert.ToString(table.Rows[0]["SIINUMINI"]).TrimEnd(),
					Siinumfin = Convert.ToString(table.Rows[0]["SIINUMFIN"]).TrimEnd()
				};
			}

			return null;
		}

		/// <summary>
		/// Reads the certification record of an invoice from FCFACTUVEN by company, number and
		/// year. SELECT * is read back by column name, so every mapped column must exist, and a
		/// NULL HORA or FECHA_FAC makes Convert.ToDateTime throw. It returns null when no row
		/// matches.
		/// </summary>
		public RegistroFcfactuvenDTO ObtenerRegistroFcfactuven(string codigoEmpresa, string numfra, string ejercicio)
		{
			DataTable table = new DataTable();

			String strSql = "SELECT * " + Environment.NewLine +
						 "FROM " + this.SQLDatabase("FACTUCERT", "FCFACTUVEN") + " " +
						 " WHERE EMPRESA = " + this.SQLString(codigoEmpresa) + " " +
						 "AND NUMERO = " + this.SQLString(numfra) + " " +
						 "AND EJERCICIO = " + this.SQLString(ejercicio) + " ";

			if (this.SQLExec(strSql, ref table) && table.Rows.Count > 0)
			{
				return new RegistroFcfactuvenDTO()
				{
					Usuario = Convert.ToString(table.Rows[0]["USUARIO"]).TrimEnd(),
					Empresa = codigoEmpresa,
					Ejercicio = Convert.ToString(table.Rows[0]["EJERCICIO"]).TrimEnd(),
					Numero = Convert.ToString(table.Rows[0]["NUMERO"]).TrimEnd(),
					Borrador = Convert.ToString(table.Rows[0]["BORRADOR"]).TrimEnd(),
					Sistema = Convert.ToInt32(table.Rows[0]["SISTEMA"]),
					Territorio = Convert.ToInt32(table.Rows[0]["TERRITORIO"]),
					Tipo_cert = Convert.ToInt32(table.Rows[0]["TIPO_CERT"]),
					Tbai = Convert.ToString(table.Rows[0]["TBAI"]).TrimEnd(),
					QR_Tbai = Convert.ToString(table.Rows[0]["QR_TBAI"]).TrimEnd(),
					Firma = Convert.ToString(table.Rows[0]["FIRMA"]).TrimEnd(),
					Huella = Convert.ToString(table.Rows[0]["HUELLA"]).TrimEnd(),
					Estado = Convert.ToInt32(table.Rows[0]["ESTADO"]),
					Huella_ant = Convert.ToString(table.Rows[0]["HUELLA_ANT"]).TrimEnd(),
					Hora = Convert.ToDateTime(table.Rows[0]["HORA"]),
					N_serie = Convert.ToString(table.Rows[0]["N_SERIE"]).TrimEnd(),
					Modtipenv = Convert.ToInt32(table.Rows[0]["MODTIPENV"]),
					Modestado = Convert.ToInt32(table.Rows[0]["MODESTADO"]),
					Modautoriz = Convert.ToString(table.Rows[0]["MODAUTORIZ"]).TrimEnd(),
					Modautorif = Convert.ToString(table.Rows[0]["MODAUTORIF"]).TrimEnd(),
					Modperiod = Convert.ToString(table.Rows[0]["MODPERIOD"]).TrimEnd(),
					Modiae = Convert.ToString(table.Rows[0]["MODIAE"]).TrimEnd(),
					Anulado = Convert.ToInt32(table.Rows[0]["ANULADO"]),
					Tipoenvio = Convert.ToInt32(table.Rows[0]["TIPOENVIO"]),
					Totaldoc = Convert.ToDecimal(table.Rows[0]["TOTALDOC"]),
					Ter_no_env = Convert.ToBoolean(table.Rows[0]["TER_NO_ENV"]),
					Cliente = Convert.ToString(table.Rows[0]["CLIENTE"]).TrimEnd(),
					Fecha_fac = Convert.ToDateTime(table.Rows[0]["FECHA_FAC"]),
					Base = Convert.ToDecimal(table.Rows[0]["BASE"]),
					Husohora = Convert.ToString(table.Rows[0]["HUSOHORA"]).TrimEnd(),
					QR_verifac = Convert.ToString(table.Rows[0]["QR_VERIFAC"]).TrimEnd(),
					Terminal = Convert.ToString(table.Rows[0]["TERMINAL"]).TrimEnd(),
					Modificado = Convert.ToInt32(table.Rows[0]["MODIFICADO"]),
					Guid_Id = Convert.ToString(table.Rows[0]["GUID_ID"]).TrimEnd(),
				};
			}

			return null;
		}

		/// <summary>
		/// Maps a FCTICKETS row into the invoice DTO so tickets and invoices share one shape.
		/// Numero joins the trimmed letter and number, so LETRA "A" and NUMERO "15" give "A15".
		/// Modautorif, Modificado and Guid_Id are not read and keep the DTO's defaults.
		/// </summary>
		public RegistroFcfactuvenDTO ObtenerRegistroFcticket(string codigoEmpresa, string letra, string numero, string ejercicio)
		{
			DataTable table = new DataTable();

			String strSql = "SELECT * " + Environment.NewLine +
						 "FROM " + this.SQLDatabase("FACTUCERT", "FCTICKETS") + " " +
						 " WHERE EMPRESA = " + this.SQLString(codigoEmpresa) + " " +
						 "AND LETRA = " + this.SQLString(letra) + " " +
						 "AND NUMERO = " + this.SQLString(numero) + " " +
						 "AND EJERCICIO = " + this.SQLString(ejercicio) + " ";

			if (this.SQLExec(strSql, ref table) && table.Rows.Count > 0)
			{
				return new RegistroFcfactuvenDTO()
				{
					Usuario = Convert.ToString(table.Rows[0]["USUARIO"]).TrimEnd(),
					Empresa = codigoEmpresa,
					Ejercicio = Convert.ToString(table.Rows[0]["EJERCICIO"]).TrimEnd(),
					Numero = Convert.ToString(table.Rows[0]["LETRA"]).TrimEnd() + Convert.ToString(table.Rows[0]["NUMERO"]).TrimEnd(),
					Borrador = Convert.ToString(table.Rows[0]["BORRADOR"]).TrimEnd(),
					Sistema = Convert.ToInt32(table.Rows[0]["SISTEMA"]),
					Territorio = Convert.ToInt32(table.Rows[0]["TERRITORIO"]),
					Tipo_cert = Convert.ToInt32(table.Rows[0]["TIPO_CERT"]),
					Tbai = Convert.ToString(table.Rows[0]["TBAI"]).TrimEnd(),
					QR_Tbai = Convert.ToString(table.Rows[0]["QR_TBAI"]).TrimEnd(),
					Firma = Convert.ToString(table.Rows[0]["FIRMA"]).TrimEnd(),
					Huella = Convert.ToString(table.Rows[0]["HUELLA"]).TrimEnd(),
					Estado = Convert.ToInt32(table.Rows[0]["ESTADO"]),
					Huella_ant = Convert.ToString(table.Rows[0]["HUELLA_ANT"]).TrimEnd(),
					Hora = Convert.ToDateTime(table.Rows[0]["HORA"]),
					N_serie = Convert.ToString(table.Rows[0]["N_SERIE"]).TrimEnd(),
					Modtipenv = Convert.ToInt32(table.Rows[0]["MODTIPENV"]),
					Modestado = Convert.ToInt32(table.Rows[0]["MODESTADO"]),
					Modautoriz = Convert.ToString(table.Rows[0]["MODAUTORIZ"]).TrimEnd(),
					Modperiod = Convert.ToString(table.Rows[0]["MODPERIOD"]).TrimEnd(),
					Modiae = Convert.ToString(table.Rows[0]["MODIAE"]).TrimEnd(),
					Anulado = Convert.ToInt32(table.Rows[0]["ANULADO"]),
					Tipoenvio = Convert.ToInt32(table.Rows[0]["TIPOENVIO"]),
					Totaldoc = Convert.ToDecimal(table.Rows[0]["TOTALDOC"]),
					Ter_no_env = Convert.ToBoolean(table.Rows[0]["TER_NO_ENV"]),
					Cliente = Convert.ToString(table.Rows[0]["CLIENTE"]).TrimEnd(),
					Fecha_fac = Convert.ToDateTime(table.Rows[0]["FECHA_FAC"]),
					Base = Convert.ToDecimal(table.Rows[0]["BASE"]),
					Husohora = Convert.ToString(table.Rows[0]["HUSOHORA"]).TrimEnd(),
					QR_verifac = Convert.ToString(table.Rows[0]["QR_VERIFAC"]).TrimEnd(),
					Terminal = Convert.ToString(table.Rows[0]["TERMINAL"]).TrimEnd()
				};
			}

			return null;
		}
	}
}
