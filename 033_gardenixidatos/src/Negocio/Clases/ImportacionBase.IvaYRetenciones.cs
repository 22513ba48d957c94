/*
 * Resolves VAT and withholding codes for each row of a CSV/Excel import, and creates codes in
 * maintenance tables when an imported value is missing or new. BuscarIVA first asks
 * ObtenerCodigoIvaS50 for an explicit VAT code taken from the mapped column. Only when that yields
 * nothing does it build a TIPO_IVA query from the proposed percentage, narrowed by what
 * IncluirRecargo reads from a flag column. The lookups read the guide's field map from PLINTER_D
 * for codigoGuia and the cell value from dataRowEnImportacion, and report unresolved codes through
 * RegistrarIncidencia. BuscarIVA and CrearCodigo both rewrite the shared field valorPropuesto,
 * while CrearCodigo keeps dtCodigos and dtValoresExistentes up to date so later rows reuse
 * mappings and avoid codes already handed out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.cliente;
using static brinoria.cliente.FormaDePago;
using brinoria.ewbase;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.@global;
using TipoRetencion = brinoria.contabilidad.TipoRetencion;

namespace gardenix.idatos.Negocio.Clases
{
	public partial class ImportacionBase
	{
		#region MÉTODOS

		/// <summary>
		/// Returns a TIPO_IVA code for the current row. An explicit code wins; otherwise the
		/// percentage is normalised and matched. Example: valorPropuesto "10,5%" becomes "10.5",
		/// giving WHERE IVA = 10.5 AND RECARG = 0 ... plus the code exclusions when IncluirRecargo
		/// is false. An empty value on template types 1 or 2 returns "" with no query.
		/// </summary>
		protected virtual string BuscarIVA()
		{
			// Set only on the non-zero percentage path without recargo, and it adds the CODIGO
			// exclusions to the query.
			bool lEmitidoEspecial = false;

			// A valid or defaulted code from the mapped VAT code column short-circuits the whole
			// percentage search.
			string codigoIvaS50 = ObtenerCodigoIvaS50();
			if (!string.IsNullOrEmpty(codigoIvaS50))
			{
				return codigoIvaS50;
			}

			bool lExpedidaLinver = this.IncluirRecargo();

			// These replacements are written back to the shared valorPropuesto, so code that runs
			// after this method sees the stripped value.
			if (valorPropuesto.Contains("%"))
			{
				valorPropuesto = valorPropuesto.Replace("%", "");
			}

			if (valorPropuesto.Contains(","))
			{
				valorPropuesto = valorPropuesto.Replace(",", ".");
			}

			int tipoPlantilla = this.tipoPlantilla(codigoGuia);

			// Controlamos si el lote es EXPEDIDAS y LOTERECIBIDAS y está vacío el campo de VAL_DEF.
			if (String.IsNullOrEmpty(valorPropuesto.Trim())) {
				// For these template types an empty value leaves the VAT blank instead of falling
				// back to a default rate.
				if (tipoPlantilla == 1 || tipoPlantilla == 2) return "";
			}


			string iva = valorPropuesto;

			// En caso de que el campo iva esté vacío, marcamos el porcentaje por defecto.
			if (String.IsNullOrEmpty(valorPropuesto.Trim())) {
				// The default rate depends on the global wc_iva variable: 21 when it is "IVA", 10
				// otherwise.
				if (Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim() == "IVA") {
					iva = "21";
				} else {
					iva = "10";
				}

			}


			DataTable data = new DataTable();
			string sqlstring = "SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA");

			if (string.IsNullOrWhiteSpace(iva))
			{
				sqlstring = sqlstring + " WHERE IVA = 21 AND ";

				if (lExpedidaLinver)
				{
					sqlstring = sqlstring + "RECARG <> 0 AND IVA_CEE != '' AND ";
				}
				else
				{
					sqlstring = sqlstring + "RECARG = 0 AND ";
				}

				sqlstring = sqlstring + "DEDUCE = 1 AND EXENTO = 0";
			}
			else if (Convert.ToDecimal(iva) == 0)
			{
				sqlstring = sqlstring + " WHERE IVA = 0 AND DEDUCE = 1 AND EXENTO = 0";
			}
			else
			{
				// The percentage is concatenated as a numeric literal, which is why commas were
				// turned into dots above.
				sqlstring = sqlstring + " WHERE IVA = " + iva + " AND ";
				
				if (lExpedidaLinver)
				{
					sqlstring = sqlstring + "RECARG <> 0 AND IVA_CEE != '' AND ";
				}
				else
				{
					sqlstring = sqlstring + "RECARG = 0 AND ";
					lEmitidoEspecial = true;
				}

				sqlstring = sqlstring + "DEDUCE = 1 AND EXENTO = 0";
			}

			if (lEmitidoEspecial)
			{
				// Besides the listed codes, it drops every code that another TIPO_IVA row names in
				// its IVA_CEE column.
				sqlstring = sqlstring + " AND CODIGO NOT IN ('11', '12', '13') AND CODIGO NOT IN (SELECT DISTINCT IVA_CEE FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE IVA_CEE != '') ";
			}

			DB.SQLExec(sqlstring, ref data, 0, false);
			if (data.Rows.Count > 0)
			{
				// With no ORDER BY, which of several matching rows comes first is left to the
				// database.
				return data.Rows[0]["CODIGO"].ToString();
			}
			else
			{
				// On no match, the problem is logged at severity 2 and the method falls back to
				// the first 21% row with recargo and IVA_CEE, or the literal "03" when even that
				// is missing.
				string msgError = "Fila " + this.filaenproceso.ToString().Trim() + ": No se ha podido encontrar un tipo de IVA para el porcentaje " + iva + " % especificado en el fichero CSV-EXCEL." + "Revisa el fichero de datos, y si el porcentaje es correcto asegurate de tenerlo creado dentro de tu  " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

				this.RegistrarIncidencia(this.filaenproceso, msgError, 2);

				DataTable data2 = new DataTable();
				string sqlstring2 = "SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE IVA = 21 AND RECARG <> 0 AND IVA_CEE != '' AND DEDUCE = 1 AND EXENTO = 0";
				DB.SQLExec(sqlstring2, ref data2, 0, false);
				if (data2.Rows.Count > 0)
				{
					return data2.Rows[0]["CODIGO"].ToString();
				}
				else
				{
					return "03";
				}
			}
		}
		/// <summary>
		/// Only an explicit code from the mapped column is used. A missing or unresolved code
		/// becomes "" rather than null.
		/// </summary>
		protected virtual string BuscarRetencion()
		{
			string codigoRetS50 = this.ObtenerCodigoRetencionS50();
			if (!string.IsNullOrEmpty(codigoRetS50))
			{
				return codigoRetS50;
			}

			return "";
		}

		/// <summary>
		/// Adds a single installment for payment form codigo carrying 100% of the amount, saved
		/// before it is appended to _Giros.
		/// </summary>
		private void SaveoFP(BindingList<FPagoGiro> _Giros, string codigo)
		{
			FPagoGiro fPagoGiro = new FPagoGiro(codigo, 1, 100);
			fPagoGiro._Porcentaje = 100;
			fPagoGiro._Save();
			_Giros.Add(fPagoGiro);
		}

		/// <summary>
		/// Finds or creates a TIPO_RET entry for the rate in row fila, reading a different field
		/// depending on idTablaNegocio. For other tables tip_ret stays empty and "" is returned.
		/// Example: "15,5" is looked up as 15.5 by RETENCION. If it is not found, a fresh code is
		/// generated that avoids every existing code.
		/// </summary>
		private string CrearRetencion(int fila)
		{
			ImportManager tiporetIm = new ImportManager(this, codigoGuia, "TIPO_RET", "", "");
			List<string> c_tiporet = new List<string>();
			DataTable data = new DataTable();
			// Every existing code is collected so NewCodigo cannot hand out one already in
			// TIPO_RET.
			DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "TIPO_RET"), ref data, 0, false);
			foreach (DataRow row in data.Rows)
			{
				c_tiporet.Add(row["codigo"].ToString());
			}

			string codRetencion = string.Empty;
			string name_tipo_ret = "TIPO DE RETENCIÓN IMPORTADA";
			string tip_ret = string.Empty;
			DataRow row2 = dtCSV.Rows[fila];
			tiporetIm.SetDataRow(row2);
			switch (this.idTablaNegocio)
			{
			case 55:
				tip_ret = tiporetIm.getValue(9758, "");
				break;
			case 60:
				tip_ret = tiporetIm.getValue(50059, "");
				break;
			case 107:
				tip_ret = tiporetIm.getValue(50060, "");
				break;
			}

			decimal retencion = 0;
			if (!string.IsNullOrEmpty(tip_ret))
			{
				tip_ret = tip_ret.Replace(',', '.');
				// Decimal separators are switched to dots for the lookup, then back to commas
				// before Convert.ToDecimal.
				codRetencion = DB.SQLValor("TIPO_RET", "RETENCION", tip_ret, "CODIGO", "GESTION").ToString();
				tip_ret = tip_ret.Replace('.', ',');
				if (string.IsNullOrWhiteSpace(codRetencion))
				{
					codRetencion = this.NewCodigo("GESTION", "TIPO_RET", c_tiporet, c_tiporet, "");
					c_tiporet.Add(codRetencion);
				}

				retencion = Convert.ToDecimal(tip_ret);
				
			}

			if (!string.IsNullOrEmpty(codRetencion))
			{
				TipoRetencion tipoRetencion = new TipoRetencion();
				tipoRetencion._Codigo = codRetencion;
				tipoRetencion._Load();
				if (tipoRetencion._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
				{
					tipoRetencion._Codigo = "";
				}

				tipoRetencion._Codigo = codRetencion;
				// An existing entry keeps its name unless that name is blank. A new entry gets the
				// default name and its accounts from the wc_retreper and wc_retsopor globals.
				if (tipoRetencion._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
				{
					if (string.IsNullOrWhiteSpace(tipoRetencion._Nombre.ToString()))
					{
						tipoRetencion._Nombre = name_tipo_ret;
					}
				}
				else
				{
					tipoRetencion._Nombre = name_tipo_ret;
					tipoRetencion._CTA_RE_REP = EW_GLOBAL._GetVariable("wc_retreper").ToString();
					tipoRetencion._CTA_RE_SOP = EW_GLOBAL._GetVariable("wc_retsopor").ToString();
				}

				// The rate is overwritten and saved for both new and existing entries.
				tipoRetencion._Retencion = retencion;
				tipoRetencion._Save();
			}

			return codRetencion;

		}

		/// <summary>
		/// Decides whether the VAT search must require recargo. It uses the first mapped field
		/// among the three ids that has a column. The cell is compared case-insensitively with
		/// cs._BooleanoTrue or ".T.", and VAL_DEF stands in when the cell is empty. Example: empty
		/// cell with VAL_DEF ".t." gives true. An unmapped guide also gives true.
		/// </summary>
		private bool IncluirRecargo()
		{
			string valCasillaOperVincu = cs._BooleanoTrue.Trim();
			string valCasillaOperVincuFalse = cs._BooleanoFalse.Trim();
			
			DataTable data = new DataTable();
			DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref data, 0, false);
			if (data != null || data.Rows.Count > 0)
			{
				DataRow dataRow = (from d in data.Rows.OfType<DataRow>()
								   where (Convert.ToInt32(d["IDCAMPO"]) == 50029 || Convert.ToInt32(d["IDCAMPO"]) == 50056 || Convert.ToInt32(d["IDCAMPO"]) == 50054) && !string.IsNullOrWhiteSpace(d["columna"].ToString())
								   select d).FirstOrDefault();
				if (dataRow == null)
				{
					return true;
				}

				string textoEncabezado = dataRow["COLUMNA"].ToString().Trim();
				string valDef = dataRow["VAL_DEF"].ToString().Trim();
				if (textoEncabezado != null)
				{
					// posicionColumna turns the header text into an index into
					// dataRowEnImportacion's values.
					int posCol = posicionColumna(textoEncabezado);
					string valorEnCasilla = this.dataRowEnImportacion.ItemArray[posCol].ToString().Trim();
					if (string.IsNullOrEmpty(valorEnCasilla))
					{
						return valDef.ToUpper() == valCasillaOperVincu.ToUpper() || valDef.ToUpper() == ".T.";
					}

					return valorEnCasilla.ToUpper() == valCasillaOperVincu.ToUpper() || valorEnCasilla.ToUpper() == ".T.";
					
				}
			}

			return true;
		}

		/// <summary>
		/// Returns the VAT code typed in the mapped column, or null when the guide has no such
		/// mapping or the cell is blank. An unknown code is logged. Then VAL_DEF is returned
		/// without being checked, or else the same 21%/"03" fallback used by BuscarIVA.
		/// </summary>
		private string ObtenerCodigoIvaS50()
		{
			DataTable data = new DataTable();
			DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref data, 0, false);
			if (data != null || data.Rows.Count > 0)
			{
				string textoEncabezado = "";
				string valDef = "";
				// Unlike IncluirRecargo, the first matching mapping is used even if its column is
				// blank.
				DataRow dataRow = (from d in data.Rows.OfType<DataRow>()
								   where Convert.ToInt32(d["IDCAMPO"]) == 50030 || Convert.ToInt32(d["IDCAMPO"]) == 1091 || Convert.ToInt32(d["IDCAMPO"]) == 107
								   select d).FirstOrDefault();

				if (dataRow != null)
				{
					textoEncabezado = dataRow["COLUMNA"].ToString().Trim();
					valDef = dataRow["VAL_DEF"].ToString().Trim();
				}
				else
				{
					return null;
				}

				if (textoEncabezado != null)
				{
					int posCol = posicionColumna(textoEncabezado);

					string valorEnCasilla = this.dataRowEnImportacion.ItemArray[posCol].ToString();

					if (string.IsNullOrEmpty(valorEnCasilla.Trim()))
					{
						return null;
					}

					// Se comprueba el código:
					bool esValido = true;

					string sqlstring = "SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE CODIGO = " + DB.SQLString(valorEnCasilla);
					DataTable data2 = new DataTable();
					DB.SQLExec(sqlstring, ref data2, 0, false);
					if (data2.Rows.Count == 0)
					{
						esValido = false;
					}
					if (!esValido)
					{
						string linea = dataRow["LINEA"].ToString().Trim();
						string msg = this.MensajeIncidencia(this.filaenproceso.ToString(), linea, valorEnCasilla, "No se ha podido encontrar el tipo de IVA con código " + valorEnCasilla + " especificado en el fichero CSV-EXCEL. Revisa el fichero de datos, y si el código de IVA es correcto asegurate de tenerlo creado dentro de tu " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
						this.RegistrarIncidencia(this.filaenproceso, msg, 2);
						if (!string.IsNullOrEmpty(valDef))
						{
							return valDef;
						}
						else
						{
							DataTable data3 = new DataTable();
							string sqlstring2 = "SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE IVA = 21 AND RECARG <> 0 AND IVA_CEE != '' AND DEDUCE = 1 AND EXENTO = 0";
							DB.SQLExec(sqlstring2, ref data3, 0, false);
							if (data3.Rows.Count > 0)
							{
								return data3.Rows[0]["CODIGO"].ToString();
							}
							else
							{
								return "03";
							}
						}
					}
					else
					{
						// The code is returned as read from the cell, without trimming.
						return valorEnCasilla;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Same flow as the VAT lookup, but against TIPO_RET. An unknown code with no VAL_DEF
		/// yields null, so BuscarRetencion ends up with "".
		/// </summary>
		private string ObtenerCodigoRetencionS50()
		{
			DataTable data = new DataTable();
			DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref data, 0, false);
			if (data != null || data.Rows.Count > 0)
			{
				string textoEncabezado = "";
				string valDef = "";
				DataRow dataRow = (from d in data.Rows.OfType<DataRow>()
								   where Convert.ToInt32(d["IDCAMPO"]) == 9757 || Convert.ToInt32(d["IDCAMPO"]) == 1096 || Convert.ToInt32(d["IDCAMPO"]) == 108
								   select d).FirstOrDefault();
				if (dataRow != null)
				{
					textoEncabezado = dataRow["COLUMNA"].ToString().Trim();
					valDef = dataRow["VAL_DEF"].ToString().Trim();
				}
				else
				{
					return null;
				}

				if (textoEncabezado != null)
				{
					int posCol = posicionColumna(textoEncabezado);
					string valorEnCasilla = this.dataRowEnImportacion.ItemArray[posCol].ToString();
					// This test does not trim, so a whitespace-only cell goes on to the TIPO_RET
					// lookup and is logged as unknown.
					if (string.IsNullOrEmpty(valorEnCasilla))
					{
						return null;
					}

					// Se comprueba el código:
					bool esValido = true;

					string sqlstring = "SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_RET") + " WHERE CODIGO = " + DB.SQLString(valorEnCasilla);
					DataTable data2 = new DataTable();
					DB.SQLExec(sqlstring, ref data2, 0, false);
					if (data2.Rows.Count == 0)
					{
						esValido = false;
					}
					if (!esValido)
					{
						string linea = dataRow["LINEA"].ToString().Trim();
						string msg = this.MensajeIncidencia(this.filaenproceso.ToString(), linea, valorEnCasilla, "No se ha podido encontrar el tipo de retención con código " + valorEnCasilla + " especificado en el fichero CSV-EXCEL. Revisa el fichero de datos, y si el código de retención es correcto asegurate de tenerlo creado dentro de tu " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
						this.RegistrarIncidencia(this.filaenproceso, msg, 2);
						if (!string.IsNullOrEmpty(valDef))
						{
							return valDef;
						}
						else
						{
							return null;
						}
					}
					else
					{
						return valorEnCasilla;
					}

				}
			}

			return null;
		}
		
		/// <summary>
		/// Returns a code for maintenance table idMante, found from COMUNES.TABLAS. An unknown id
		/// gives "". Depending on the flags, it reuses a mapping made earlier in this run, accepts
		/// the proposed code, matches by name, or generates a new code with NewCodigo. New
		/// assignments are recorded in dtCodigos and dtValoresExistentes.
		/// </summary>
		protected virtual string CrearCodigo(int idMante, List<string> valoresCSV, bool lcodigo = true, string nombre = "", bool lCrear = false, bool lAjuste = true, string nombreNegocio = "", bool nomValDef = false, bool lnombre = false)
		{
			if (valoresCSV == null)
			{
				valoresCSV = new List<string>();
			}

			// Forcing lCrear for these tables skips the reuse lookup, so each call may produce a
			// fresh code.
			if (idMante == 3 || idMante == 136 || idMante == 53)
			{
				lCrear = true;
			}

			string baseDatos = string.Empty;
			string tabla = string.Empty;
			DataTable data = new DataTable();
			DB.SQLExec("SELECT BASEDATOS, TABLA FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " WHERE ID = " + idMante.ToString(), ref data, 0, false);
			if (data.Rows.Count > 0)
			{
				baseDatos = data.Rows[0]["BASEDATOS"].ToString().Trim();
				tabla = data.Rows[0]["TABLA"].ToString().Trim();
			}
			else
			{
				return "";
			}


			if (idMante != this.idTablaNegocio)
			{
				List<string> clavesYaAsignadas = null;

				if (!lCrear)
				{
					if (!lnombre)
					{
						// The reuse key is the proposed value as it came from the file, matched by
						// code or, with lnombre, by name.
						clavesYaAsignadas = (from g in dtCodigos.AsEnumerable()
											 where g.Field<int>("idtabla") == idMante && g.Field<string>("idpropuesto") == valorPropuesto.Trim()
											 select g.Field<string>("idasignado")).ToList();
					}
					else
					{
						clavesYaAsignadas = (from g in dtCodigos.AsEnumerable()
											 where g.Field<int>("idtabla") == idMante && g.Field<string>("nombrepropuesto") == valorPropuesto.Trim()
											 select g.Field<string>("idasignado")).ToList();
					}

					// An empty proposed value never reuses a mapping, even if one was recorded for
					// it.
					if (clavesYaAsignadas.Count > 0 && !string.IsNullOrEmpty(valorPropuesto.Trim()))
					{
						return clavesYaAsignadas.First();
					}
				}
			}

			string texto_check = string.Empty;
			string dat_info = string.Empty;

			ValoresDtAux(tabla, ref data);

			List<DataRow> codigos = new List<DataRow>();

			// GetCodigoNombre fills this list, and the code below reads entries 0 and 1 as the
			// code and name field rows. A null entry keeps the CODIGO/NOMBRE default.
			GetCodigoNombre(idMante, codigos);

			string _codigo = "CODIGO";
			string _nombre = "NOMBRE";

			if (codigos[0] != null)
			{
				_codigo = codigos[0]["CAMPO"].ToString().Trim();
			}

			if (codigos[1] != null)
			{
				_nombre = codigos[1]["CAMPO"].ToString().Trim();
			}

			// Loads every code and name in the target table, so the checks below work on the live
			// table.
			DB.SQLExec("SELECT " + _codigo + ", " + _nombre + " FROM " + DB.SQLDatabase(baseDatos, tabla), ref data, 0, false);
			string nuevoCodigo = string.Empty;
			var lCodigos = data.AsEnumerable().Select(dr => dr.Field<string>(_codigo).Trim()).ToList();
			var lNombres = data.AsEnumerable().Select(dr => dr.Field<string>(_nombre).Trim()).ToList();
			bool lRegPropuesto = false;
			bool canRegAsig = false;
			
			// Captured before any length adjustment or name substitution, so dtCodigos stores the
			// file's own value that the reuse lookup compares against.
			var origenPropuesto = valorPropuesto.Trim();
			// Excepción de que quieras buscar un código ya existente:
			if (!lAjuste || idMante == this.idTablaNegocio)
			{
				// On this path a code is generated only when the proposed one is absent from the
				// table. An existing code is returned as is.
				if (lcodigo && !lCodigos.Contains(valorPropuesto.Trim()))
				{
					if (!lnombre)
					{
						valorPropuesto = this.AjustarLongitud(valorPropuesto, idMante);
					}

					if (dtValoresExistentes != null && dtValoresExistentes.Rows.Count > 0)
					{
						DataTable copiaVal = new DataTable();

						int idCampoNes = 0;

						// Maps the table to the field id under which codes created earlier in the
						// run sit in dtValoresExistentes. Other tables use 0.
						switch (tabla)
						{
							case "ARTICULO":
								idCampoNes = 809;
								break;
							case "CLIENTES":
								idCampoNes = 18;
								break;
							case "PROVEED":
								idCampoNes = 1079;
								break;
							case "PARTINVE":
								idCampoNes = 8291;
								break;
						}

						copiaVal = dtValoresExistentes.Clone();

						copiaVal = ExtensionesListados.__CopyToDataTable<DataRow>(from g in dtValoresExistentes.AsEnumerable()
									where g.Field<int>("idcampo") == idCampoNes
									select g);

						if (copiaVal != null && copiaVal.Rows.Count > 0)
						{
							// Joining database codes with codes created earlier but possibly not
							// yet saved keeps NewCodigo from repeating them.
							lCodigos = data.AsEnumerable().Union(copiaVal.AsEnumerable()).Select(d => d.Field<string>(_codigo).Trim()).Distinct().ToList();
						}
					}

					nuevoCodigo = this.NewCodigo(baseDatos, tabla, lCodigos, valoresCSV, "");
					lRegPropuesto = true;
					canRegAsig = true;

				}
				else
				{
					nuevoCodigo = valorPropuesto;
				}
			}
			else
			{
				// Entramos para los ivas propietarios y aadiantados
				if (idMante == 3 || idMante == 136 || idMante == 53)
				{
					// For these tables a new code is always generated, and since canRegAsig stays
					// false nothing is added to dtCodigos.
					nuevoCodigo = this.NewCodigo(baseDatos, tabla, lCodigos, valoresCSV, "");

					// Solo se registran al crear nuevo tipo de IVA, si encuentra uno en sistema no lo registramos.
				}
				else
				{
					// Lo mismo pero con propuesto y check NOMBRE existentes
					if (!lcodigo)
					{
						// Matching by name ignores case. Example: name "Madrid" with no match sets
						// valorPropuesto to the adjusted "0", and because lcodigo is false the
						// flow reaches NewCodigo and registers the new code.
						if (!string.IsNullOrEmpty(nombre))
						{
							valorPropuesto = nombre;
						}

						string cod = data.AsEnumerable().Where(dr => dr.Field<string>(_nombre).Trim().ToUpper() == valorPropuesto.Trim().ToUpper()).Select(dr => dr.Field<string>(_codigo).Trim()).ToList().FirstOrDefault();

						if (!string.IsNullOrEmpty(cod))
						{
							return cod;
						}

						// En el caso de que no encuentre el nombre, se crea un codigo nuevo, sino hay Cp, hay cuentas sin Cp que son incorrectos
						valorPropuesto = "0";
						valorPropuesto = this.AjustarLongitud(valorPropuesto, idMante);
					}
					else
					{
						// Table 1538 keeps the proposed code at its original length.
						if (idMante != 1538)
						{
							valorPropuesto = this.AjustarLongitud(valorPropuesto, idMante);
						}
					}

					if (lcodigo && !lCodigos.Contains(valorPropuesto.Trim()) && !string.IsNullOrEmpty(valorPropuesto.Trim()))
					{
						if (string.IsNullOrWhiteSpace(valorPropuesto) && !string.IsNullOrEmpty(valorPropuestoNombre) && valorPropuestoNombre.Trim() != this.nombreVal_def.Trim())
						{
							var cod = data.AsEnumerable().Where(dr => dr.Field<string>(_nombre).Trim().ToUpper() == valorPropuestoNombre.Trim().ToUpper()).Select(dr => dr.Field<string>(_codigo).Trim()).ToList().FirstOrDefault();

							if (!string.IsNullOrEmpty(cod))
							{
								return cod;
							}
						}

						// A proposed code not yet in the table is taken as the new code, but it is
						// not registered in dtCodigos.
						nuevoCodigo = valorPropuesto;
					}
					else if (lcodigo && lCodigos.Contains(valorPropuesto.Trim()) && !string.IsNullOrEmpty(valorPropuesto.Trim()))
					{
						nuevoCodigo = valorPropuesto;
					}
					else
					{
						// With a blank code, a name that differs from nombreVal_def is tried
						// before generating a new code.
						if (lcodigo && string.IsNullOrWhiteSpace(valorPropuesto) && !string.IsNullOrEmpty(valorPropuestoNombre) && valorPropuestoNombre.Trim() != this.nombreVal_def.Trim())
						{
							var codNombre = data.AsEnumerable().Where(dr => dr.Field<string>(_nombre).Trim().ToUpper() == valorPropuestoNombre.Trim().ToUpper()).Select(dr => dr.Field<string>(_codigo).Trim()).ToList().FirstOrDefault();

							if (!string.IsNullOrEmpty(codNombre))
							{
								return codNombre;
							}
						}

						nuevoCodigo = this.NewCodigo(baseDatos, tabla, lCodigos, valoresCSV, "");
						canRegAsig = true;
					}
				}
			}

			if (canRegAsig)
			{
				// The test uses valorPropuesto after it may have been replaced above, while the
				// stored key is origenPropuesto. nombreNegocio fills both name columns.
				if (!string.IsNullOrEmpty(valorPropuesto) || !string.IsNullOrEmpty(nombreNegocio))
				{
					DataRow dr2 = dtCodigos.NewRow();
					dr2["idtabla"] = idMante;
					dr2["idpropuesto"] = origenPropuesto;
					dr2["nombrepropuesto"] = nombreNegocio;
					dr2["idasignado"] = nuevoCodigo;
					dr2["nombreasignado"] = nombreNegocio;
					dtCodigos.Rows.Add(dr2);
				}
			}
			
			if (lRegPropuesto)
			{
				//Guardamso los valores existentes que tenemos por si los tenemos que usar más adelante sin preguntar a la bd
				DataRow dfl = dtValoresExistentes.NewRow();
				// The row is stored under idCampoNegocio. The union above only finds it when that
				// id equals the one mapped from the table name.
				dfl[_codigo] = nuevoCodigo;
				dfl["idcampo"] = this.idCampoNegocio;
				dtValoresExistentes.Rows.Add(dfl);

				if (nomValDef)
				{
					string tipo = string.Empty;

					// Only field 809 gets a type word. For any other field the message has an
					// empty type.
					if (idCampoNegocio == 809)
					{
						tipo = "artículo";
					}

					// The message is left in incidenc before GestionIncidencias is called.
					incidenc = "Se ha creado el " + tipo.ToString() + " " + nuevoCodigo.ToString() + " que tenía un valor vacío. " + Environment.NewLine;

					GestionIncidencias();
				}

			}

			return nuevoCodigo;
		}
		#endregion
	}
}
