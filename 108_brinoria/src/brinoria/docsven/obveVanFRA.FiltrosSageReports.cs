/*
 * Supplies the data and filter values a report engine needs to print a sales invoice, and also
 * drives the older VFP print path. The additional-data method widens the incoming report table
 * with delivery-note columns. It fills each row from a matching delivery-note line or, failing
 * that, from a cached header query. The filter method starts from the base dictionary and adds or
 * overrides dates, eight installment slots and flags, and puts supplier details into the company
 * fields for self-billing invoices. The bank method appends customer bank data, and the VFP method
 * passes positional parameter arrays to external forms and functions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.empresa;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.cliente;
using brinoria.contabilidad;

namespace brinoria.docsven
{
	public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>,
																  IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
	{
		#region Metodos Publicos
		/// <summary>
		/// The public entry point uses the non-grouped mode. Rows missing from the delivery-note
		/// table then look up the header by their own numero and letra rather than by invoice.
		/// </summary>
		public override void _Obtener_Datos_SageReports_Adicional(DataTable tdtDatos)
		{
			this._Obtener_Datos_SageReports_Adicional(tdtDatos, false);
		}

		private void _Obtener_Datos_SageReports_Adicional(DataTable tdtDatos, bool tlAgrupado)
		{
			DataTable ldt_Factura = new DataTable();
			// Holds only the columns this method added, so the copy loops below never overwrite
			// columns the report table already had.
			List<string> llst_Columnas = new List<string>();
			// Cache keyed by the WHERE fragment, so rows that share numero and letra (or every
			// row, in grouped mode) cause a single header query.
			Dictionary<string, DataTable> ldic_cabalb = new Dictionary<string, DataTable>();

			// This table must have numero, letra and linia columns, because the Select filter
			// below refers to them.
			ldt_Factura = this._Albaranes_Factura(false);

			//Añadir columnas
			foreach (DataColumn ldc in ldt_Factura.Columns)
			{
				string lc_ColName = ldc.ColumnName.ToLower();

				//Aseguramos de añadir columnas a la tabla que no se repitan. Si ya existen deberían poseer el mismo valor.
				if (!tdtDatos.Columns.Contains(lc_ColName))
				{
					//Posible colisión de columnas con un número al final, si esta columna existe al crearla le añade un numero al final. En este caso no añadimos al no ser necesaria.
					if (!lc_ColName.EndsWith("1") || !tdtDatos.Columns.Contains(lc_ColName.Substring(0, lc_ColName.Length - 1)))
					{
						// For example, "importe1" is skipped when "importe" already exists, but it
						// is added when there is no "importe" column.
						tdtDatos.Columns.Add(lc_ColName);
						llst_Columnas.Add(lc_ColName);
					}
				}
			}

			//Añadir rows
			foreach (DataRow ldr in tdtDatos.Rows)
			{
				// Values are spliced into the filter text: numero and letra are quoted, while
				// linia is unquoted and so must be numeric. Only the first match is copied.
				DataRow[] lr_AlbLins = ldt_Factura.Select(string.Format("numero = '{0}' AND letra = '{1}' AND linia = {2}",
					ldr["numero"], ldr["letra"], ldr["linia"]));

				//Si existe el row en el datatable procesado lo utilizamos, si no realizamos una consulta a cabecera.
				if (lr_AlbLins.Length > 0)
				{
					foreach (string lc_Col in llst_Columnas)
					{
						ldr[lc_Col] = lr_AlbLins[0][lc_Col];
					}
				}
				else
				{
					// Grouped mode filters by this document's invoice number; otherwise the filter
					// uses the row's own number and letter. Quotes in both are doubled by
					// _EscaparValorSql.
					string lc_Where = tlAgrupado ? string.Format(" and c.factura = '{0}' ", _EscaparValorSql(this._Cabecera._Factura)) : string.Format(" and c.numero = '{0}' and c.letra = '{1}' ", _EscaparValorSql(ldr["numero"]), _EscaparValorSql(ldr["letra"]));
					DataTable ldt_AlbCab = ldic_cabalb.ContainsKey(lc_Where) ? ldic_cabalb[lc_Where] : this._ConsultaCabeceraAlbaran(lc_Where);

					if (!ldic_cabalb.ContainsKey(lc_Where))
						ldic_cabalb.Add(lc_Where, ldt_AlbCab);

					// An empty header result leaves the added columns at DBNull for this row.
					if (ldt_AlbCab.Rows.Count > 0)
					{
						foreach (string lc_Col in llst_Columnas)
						{
							// Added columns that the header query does not return are skipped and
							// stay DBNull.
							if (ldt_AlbCab.Columns.Contains(lc_Col))
								ldr[lc_Col] = ldt_AlbCab.Rows[0][lc_Col];
						}
					}
				}
			}
		}

		/// <summary>
		/// Doubles single quotes so a value such as D'A becomes D''A inside a quoted SQL literal;
		/// null becomes an empty string.
		/// </summary>
		private static string _EscaparValorSql(object toValor)
		{
			return (Convert.ToString(toValor) ?? string.Empty).Replace("'", "''");
		}

		public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros)
		{
			// Currency mask of the invoice's currency, used below to format installment amounts.
			ewMascara lo_MascaraDivisa = this._Cabecera._oDivisa._MascaraImporte;

			// The later Add calls throw ArgumentException if the base dictionary already holds
			// wc_FechaOper, wl_ImpVentaRec, wl_ExentaArt25 or a giro key.
			var ldicFiltros = base._Obtener_Filtros_SageReports(tdicParametros);

			//Si el cliente introdujo un comentario en la factura, este reemplaza al del pedido.
			if (ldicFiltros.ContainsKey("wc_Comentario") && ldicFiltros.ContainsKey("wc_ComentarioFactura"))
				ldicFiltros["wc_Comentario"] = Convert.ToString(ldicFiltros["wc_ComentarioFactura"]);

			//Ponemos el nombre del cliente si no es de contado
			if (ldicFiltros.ContainsKey("wc_NombreCli") && this._Cabecera._oCli != null && !this._Cabecera._oCli._Es_Contado() && !string.IsNullOrWhiteSpace(this._Cabecera._oCli._Nombre))
				ldicFiltros["wc_NombreCli"] = this._Cabecera._oCli._Nombre;

			// Replaced only when the base supplied the key, using the day/month/two-digit-year
			// format of the other dates.
			if (ldicFiltros.ContainsKey("wc_Fecha"))
				ldicFiltros["wc_Fecha"] = string.Format("{0:dd/MM/yy}", this._Cabecera._FechaFac);

			// Formatting a null operation date yields an empty string.
			ldicFiltros.Add("wc_FechaOper", String.Format("{0:dd/MM/yy}", this.ObtenerFechaOperacion()));

			//Generamos una lista con las filas devueltas por la consulta ya que consulta a base de datos cada vez
			//que llamas un GetRow(numero) y es bastante lento
			DataTable ldt_GirosFactura = this._ListaGirosFactura();
			DataRow ldr;
			string lc_GiroFecha, lc_GiroImporte;
			// Always writes exactly eight pairs, wc_GiroFecha_1..8 and wc_GiroImporte_1..8. With
			// three installments, slots 1–3 are filled and 4–8 are empty strings; any installments
			// beyond eight are dropped.
			for (int i = 0; i < 8; i++)
			{
				lc_GiroFecha = lc_GiroImporte = "";

				if (ldt_GirosFactura != null && ldt_GirosFactura.Rows.Count > i)
				{
					ldr = ldt_GirosFactura.Rows[i];
					lc_GiroFecha = String.Format("{0:dd/MM/yy}", ldr["VENCIM"]);
					// Convert.ToDecimal throws if IMPORTEDIV is DBNull.
					lc_GiroImporte = lo_MascaraDivisa.StringFormatNet(Convert.ToDecimal(ldr["IMPORTEDIV"]));
				}

				ldicFiltros.Add(string.Format("wc_GiroFecha_{0}", i + 1), lc_GiroFecha);
				ldicFiltros.Add(string.Format("wc_GiroImporte_{0}", i + 1), lc_GiroImporte);
			}

			ldicFiltros.Add("wl_ImpVentaRec", this._Cabecera._Recc.ToString());
			// Ensures the report can always read wc_Copia, even when the base did not set it.
			if (!ldicFiltros.ContainsKey("wc_Copia"))
				ldicFiltros.Add("wc_Copia", string.Empty);

			//Usamos la propiedad _oAsiento en vez de _Accion ya que en caso de venir de documentacion se comprueba la contra-partida generada y en caso de ser 'Exenta Artículo 25' se han mostrado las combinaciones de cuentas correspondientes.
			bool llExentaArt25 = (this._oAsiento._Operacion == 21);
			// Stored as lowercase "true"/"false", unlike wl_ImpVentaRec above, which keeps the
			// casing of ToString.
			ldicFiltros.Add("wl_ExentaArt25", llExentaArt25.ToString().ToLower().Trim());

			//Factura de autofacturación; añadimos los datos de proveedor
			if (this is obveVanFraAutoFactura)
			{
				// The supplier's own filter dictionary supplies the values. Each company key is
				// created if absent and then overwritten, so the report shows the supplier in
				// place of the issuing company. Indexing ldicProv throws KeyNotFoundException if a
				// supplier key is missing.
				var loProv = new brinoria.docscompra.Proveedor(((obveVanFraAutoFactura)this)._Proveedor);
				Dictionary<string, Object> ldicProv = loProv._Obtener_Filtros_SageReports(tdicParametros);
				if (!ldicFiltros.ContainsKey("wc_NombreEmpresa"))
					ldicFiltros.Add("wc_NombreEmpresa", "");
				ldicFiltros["wc_NombreEmpresa"] = ldicProv["wc_NombreProveedor"];

				if (!ldicFiltros.ContainsKey("wc_NombreEmpresa2"))
					ldicFiltros.Add("wc_NombreEmpresa2", "");
				ldicFiltros["wc_NombreEmpresa2"] = ldicProv["wc_NombreProveedor2"];

				if (!ldicFiltros.ContainsKey("wc_DireccionEmpresa"))
					ldicFiltros.Add("wc_DireccionEmpresa", "");
				ldicFiltros["wc_DireccionEmpresa"] = ldicProv["wc_DireccionProveedor"];

				if (!ldicFiltros.ContainsKey("wc_EmpresaNumTelf"))
					ldicFiltros.Add("wc_EmpresaNumTelf", "");
				ldicFiltros["wc_EmpresaNumTelf"] = ldicProv["wc_TelefonoProveedor"];

				if (!ldicFiltros.ContainsKey("wc_EmpresaNumFax"))
					ldicFiltros.Add("wc_EmpresaNumFax", "");
				// The fax is always blanked, since no supplier fax key is read.
				ldicFiltros["wc_EmpresaNumFax"] = "";

				if (!ldicFiltros.ContainsKey("wc_EmpresaCIF"))
					ldicFiltros.Add("wc_EmpresaCIF", "");
				ldicFiltros["wc_EmpresaCIF"] = ldicProv["wc_ProveedorNIF"];

				if (!ldicFiltros.ContainsKey("wc_EmpresaEmail"))
					ldicFiltros.Add("wc_EmpresaEmail", "");
				ldicFiltros["wc_EmpresaEmail"] = ldicProv["wc_EmailProveedor"];

				if (!ldicFiltros.ContainsKey("wc_EmpresaWeb"))
					ldicFiltros.Add("wc_EmpresaWeb", "");
				ldicFiltros["wc_EmpresaWeb"] = ldicProv["wc_WebProveedor"];

				//Si es una FraAutoFactura ponemos a menos uno la propiedad tipo de certificado para que no se seleccione la opción de certificado.
				if (ldicFiltros.ContainsKey("wn_TipoCert") && ldicFiltros["wn_TipoCert"] != null && Convert.ToInt16(ldicFiltros["wn_TipoCert"]) != 2)
					ldicFiltros["wn_TipoCert"] = -1;
			}

			return ldicFiltros;
		}

		/// <summary>
		/// Precedence: the explicit operation date from the additional invoice data, then the
		/// latest delivery-note date, then the invoice date. Any exception while reading the
		/// delivery notes falls back to the invoice date.
		/// </summary>
		private DateTime? ObtenerFechaOperacion()
		{
			DateTime? ldt_FechaOperacion;

			if (this._DatosAdicionalesFactura != null && this._DatosAdicionalesFactura._DatosGenerales != null)
			{
				ldt_FechaOperacion = this._DatosAdicionalesFactura._DatosGenerales._FechaOperacion;

				if (ldt_FechaOperacion.HasValue)
					return this._DatosAdicionalesFactura._DatosGenerales._FechaOperacion;
			}

			try
			{
				// Max over the delivery notes' header dates picks the most recent one.
				if (this._ListaAlbaranesVenta.Count > 0)
					ldt_FechaOperacion = this._ListaAlbaranesVenta.Select(x => x._Cabecera._Fecha).Max();
				else
					ldt_FechaOperacion = this._Cabecera._FechaFac;
			}
			catch (Exception)
			{
				ldt_FechaOperacion = this._Cabecera._FechaFac;
			}

			return ldt_FechaOperacion;
		}

		/// <summary>
		/// Always adds the three keys, empty when no payment method is set. Bank name and account
		/// are filled only for non-cash payment methods with a matching customer bank record.
		/// </summary>
		public override void _Obtener_Filtros_SageReports_Banco(ref Dictionary<string, object> ldicFiltros)
		{
			FormaDePago lo_FormaPago;
			DataTable ldt_Banco = new DataTable();
			string lc_Banco, lc_Cliente;
			string lc_BancoCliente = lc_Banco = "";
			string lc_CuentaBancoCliente = "";
			string lc_InfoAdiFPAG = string.Empty;


			if (!string.IsNullOrWhiteSpace(this._Cabecera._FormaPago))
			{
				lo_FormaPago = this._Cabecera._FormaDePago;

				if (!lo_FormaPago._Efectivo)
				{
					lc_Cliente = this._Cabecera._oCliente._ClienteFactura.Trim();

					//si el campo factura esta relleno utilizamos ese codido de cliente, si no utilizamos el código de cliente de la cabecera del albaran
					lc_Cliente = !string.IsNullOrEmpty(lc_Cliente) ? lc_Cliente : this._Cabecera._Cliente;

					// Joins customer banks to delivery-note headers through BANC_CLI, matching
					// company, invoice (letter plus number) and customer. Only the first returned
					// row is used.
					if (brinoria.db.DB.SQLExec(string.Format("SELECT a.* " +
																					"FROM {0} a " +
																					"INNER JOIN {1} c ON c.BANC_CLI = a.CODIGO " +
																					"WHERE c.EMPRESA = '{2}' AND c.FACTURA = '{3}' AND a.CLIENTE = '{4}' ",
						db.DB.SQLDatabase("GESTION", "BANC_CLI"),
						db.DB.SQLDatabase("GESTION", "C_ALBVEN"),
						_EscaparValorSql(this._Empresa), _EscaparValorSql(this._Letra + this._Numero),
						_EscaparValorSql(lc_Cliente)), ref ldt_Banco) && ldt_Banco.Rows.Count > 0)
					{
						// The print object is checked only after a bank row is found, so a print
						// object of another type throws only in that case.
						DocPrintVenta loDocPrint = this._DocPrint as DocPrintVenta;
						if (loDocPrint == null)
							throw new NullReferenceException("_Obtener_Datos_SageReports: No se ha podido convertir " +
																							 "IDocPrint a ewDocPrint.");

						// Reads the "nombre" column when present, otherwise "banco".
						lc_BancoCliente = Convert.ToString(ldt_Banco.Rows[0][ldt_Banco.Columns.Contains("nombre") ? "nombre" : "banco"]);
						lc_CuentaBancoCliente = CuentaBancaria._FormateaCuentaBancaria(Convert.ToString(ldt_Banco.Rows[0]["IBAN"]),
																																					 Convert.ToString(ldt_Banco.Rows[0]["CUENTAIBAN"]),
																																					 true, loDocPrint._Imprimir_Cuenta_Bancaria_Desencriptada);
					}
				}
				// Taken for every payment method with a code, cash included.
				lc_InfoAdiFPAG = lo_FormaPago._Info_adi;
			}

			// Add throws if the caller's dictionary already contains any of these keys.
			ldicFiltros.Add("wc_Banco", lc_BancoCliente);
			ldicFiltros.Add("wc_CuentaBanco", lc_CuentaBancoCliente);
			ldicFiltros.Add("wc_InfoAdiFPAG", lc_InfoAdiFPAG);
		}

    #region IDocumentoImprimible
    bool IDocumentoImprimible._Show_Print(int tnAbrirEn)
		{
			bool llreturn = true;

			// Only mode 2 (the sub-panel mode, as in Docsven.17) opens the dialog; any other mode returns true without
			// showing anything.
			if (tnAbrirEn == 2)
			{
				// The form is loaded according to the document. The method returns true only when
				// the dialog closes with OK.
				var loFormImpAlb = new frmImpAlb(this, frmImpAlb.CargaTipoFormulario.SegunDocumento);

				loFormImpAlb._ShowDialog();

				llreturn = loFormImpAlb.DialogResult == DialogResult.OK;
			}

			return llreturn;
		}
		#endregion

		#region IDocumentoImprimibleVFP
		bool IDocumentoImprimibleVFP._PrintVFP()
		{
			// Requires invoice-specific print settings; any other print object throws.
			DocPrintVentaFRA tDocPrintFRA = this._DocPrint as DocPrintVentaFRA;

			if (tDocPrintFRA == null)
				throw new NullReferenceException("_PrintVFP: No se ha podido convertir IDocPrint a ewDocPrintFRA.");

			bool Resultado = true;
			int idAgrupar = 0;
			bool imprimeAgrupado = tDocPrintFRA._Imprimir_Agrupado;

			// Type 0 sets idAgrupar to 1 and keeps the grouping flag. Type 1 forces ungrouped
			// printing with idAgrupar 0. Type 2 sets idAgrupar to 2. Any other value keeps
			// idAgrupar 0 and the flag.
			switch (tDocPrintFRA._Tipo_Agrupacion)
			{
				case 0: idAgrupar = 1; break;
				case 1: imprimeAgrupado = false; break;
				case 2: idAgrupar = 2; break;
			}

			// Asks the user only when email sending with a message is set and copies are
			// requested; the default answer is No. The answer overwrites _Imprimir_Numero_Copias,
			// which gates the second call below.
			if (tDocPrintFRA._Mensaje_Impresion && !string.IsNullOrWhiteSpace(tDocPrintFRA._Destinatario_Email) && this._DocPrint._Numero_Copias > 0)
			{
				tDocPrintFRA._Imprimir_Numero_Copias = functions.FUNCTIONS._MessageBox(
					"Se ha marcado el envío de factura por email " + Environment.NewLine +
					"y ha solicitado la impresión de la factura." + Environment.NewLine + Environment.NewLine +
					"¿Desea imprimir las copias adicionales?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2,
					DialogResult.No, true, "Impresión de factura") == DialogResult.Yes;
			}

			Object[] Parametros;
			try
			{
				// A positional array whose order and count must match what FRMFUNSNET reads; the
				// eighteenth element is true when the grouping type is 1.
				Parametros = new Object[] {3, _Cabecera._Factura, this._Cabecera._Divisa, false, tDocPrintFRA._Imprimir_Cabecera,
																									false, imprimeAgrupado, this._DocPrint._Numero_Copias, tDocPrintFRA._Idioma,
																									tDocPrintFRA._Imprimir_Series, this._Cabecera._IvaInc, idAgrupar,
																									tDocPrintFRA._FormatoTiket, tDocPrintFRA._Destinatario_Email,
																									tDocPrintFRA._Ruta_Fichero, tDocPrintFRA._EmailAut, false,
																									tDocPrintFRA._Tipo_Agrupacion == 1,
																									tDocPrintFRA._FacturaElectronica, this._DocPrint._Vista_Preliminar};

				netvfp.NETVFP._Abrir_Formulario_VFP("FRMFUNSNET", Parametros);
			}
			catch (Exception loEx)
			{
				// A failure is logged and reported as false, but the copy printing below still
				// runs.
				db.DB.Registrar_Error(loEx);
				Resultado = false;
			}

			if (tDocPrintFRA._Imprimir_Numero_Copias)
			{
				try
				{
					// Compared with the first array, this one drops the leading number, passes
					// empty email and path values and false for electronic invoice, so the copies
					// are plain prints.
					Parametros = new Object[] { this._Cabecera._Factura, this._Cabecera._Divisa, false, tDocPrintFRA._Imprimir_Cabecera,
																										false, imprimeAgrupado, this._DocPrint._Numero_Copias, tDocPrintFRA._Idioma,
																										tDocPrintFRA._Imprimir_Series, this._Cabecera._IvaInc, idAgrupar,
																										tDocPrintFRA._FormatoTiket, "", "", false, false,
																										tDocPrintFRA._Tipo_Agrupacion == 1, false,
																										this._DocPrint._Vista_Preliminar};

					netvfp.NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_FACTURA", Parametros, false);
				}
				catch (Exception loEx)
				{
					db.DB.Registrar_Error(loEx);
					Resultado = false;
				}
			}

			// True only if every attempted call completed without an exception.
			return Resultado;
		}
		#endregion
		#endregion
	}
}
