/*
 * Sets delivery-note references on sales invoice lines, checks whether delivery notes may be
 * turned into an invoice, and deletes or saves the invoice's additional-properties row.
 * Facturar_Validaciones runs its checks in a fixed order and returns false at the first blocking
 * one. Depending on _Validaciones, it reports either through _MessageBox or by leaving text in
 * _Mensaje_Error for the caller. EsFacturaDTS also fills _Mensaje_Error, which its caller then
 * shows or passes on. Saving builds both an UPDATE and an INSERT and sends them as one IF EXISTS
 * batch, so the row is created or updated in a single call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;

using brinoria.db;
using brinoria.docsven;
using brinoria.@global;

using brinoria.contabilidad;
using System.Linq;



namespace brinoria.docsven
{
	public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
	{
		/// <summary>
		/// Método que se encarga de asignar el número de albarán a la línea de la factura, tanto para la modificación como para la inserción, depende del segundo parámetro
		/// </summary>
		/// <param name="toLin">Linea de la factura</param>
		/// <param name="tlInsertar">Es la inserción</param>
		private void AsignarNumeroAlbaran(obveVanLinFRA toLin, bool tlInsertar = false)
		{
			// A null line is left untouched.
			if (toLin != null)
			{
				//Asigno por defecto el numero y la letra del albarán de la cabecera.
				toLin._Letra = this._LetraAlb;
				// The header's delivery-note letter and number are the defaults, and the previous
				// line may override them below.
				toLin._Numero = this._NumeroAlb;
				int IndiceLinea;
				//Si la factura no es directa , es decir hay parte proporcional de lineas con albaran , chequeo la carga de las lineas , y si hay un albaran anterior guardo la letra y el número de dicho albarán para asigarlo.
				if (!this._Cabecera._FacturaDirecta)
				{
					IndiceLinea = _Lineas.IndexOf(toLin);
					if (IndiceLinea > 0 && !string.IsNullOrWhiteSpace(_Lineas[IndiceLinea - 1]._Numero))
					{
						toLin._Letra = _Lineas[IndiceLinea - 1]._Letra;
						toLin._Numero = _Lineas[IndiceLinea - 1]._Numero;
					}
				}
				//Si es un registro nuevo no ligado a ningún albarán.
				if (!tlInsertar)
				{
					// When not inserting, the line is detached from any real delivery note and
					// gets the next line number. For example, if _Maximo_Numero_Linea(true)
					// returns 5, _Linea becomes 6.
					toLin._nTipoLinea = TiposLineas.SinAlbaran;
					toLin._nLineaReal = 0;
					toLin._cLetraReal = string.Empty;
					toLin._cNumeroReal = string.Empty;
					toLin._Linea = (this._Maximo_Numero_Linea(true) + 1);
				}
				else
				{
					//si después esta el real.
					IndiceLinea = _Lineas.IndexOf(toLin);
					// On insertion, the -1 and Count checks make sure a following line exists
					// before it is read. Only a non-virtual next line passes its real letter,
					// number and line on, so the new line is marked AlbaranOrigen. In this branch
					// _Linea is not assigned.
					if (IndiceLinea != -1 && _Lineas.Count > (IndiceLinea + 1) && !_Lineas[IndiceLinea + 1]._LineaVirtual)
					{
						toLin._nTipoLinea = TiposLineas.AlbaranOrigen;
						toLin._cLetraReal = _Lineas[IndiceLinea + 1]._cLetraReal;
						toLin._cNumeroReal = _Lineas[IndiceLinea + 1]._cNumeroReal;
						toLin._nLineaReal = _Lineas[IndiceLinea + 1]._nLineaReal;
					}
					else
					{
						// With no real line after it, the inserted line gets the same detached
						// values as the non-insert branch.
						toLin._nTipoLinea = TiposLineas.SinAlbaran;
						toLin._nLineaReal = 0;
						toLin._cLetraReal = string.Empty;
						toLin._cNumeroReal = string.Empty;
					}
				}
			}
		}
		/// <summary>
		/// Looks for delivery notes of this company whose factura equals _Letra + _Numero and whose
		/// asi holds one of the two fixed values. Any match returns true. tnTipo 1 sets the repeat
		/// message, and 2 sets the delete message. Any other value returns true with _Mensaje_Error
		/// left empty, because it is cleared first.
		/// </summary>
		private Boolean EsFacturaDTS(Int32 tnTipo)
        {
			DataTable _oDsDatos = new DataTable();
			_Mensaje_Error = "";
			if (DB.SQLExec("Select c.letra,c.numero " +
						   " From " + DB.SQLDatabase("gestion", "c_albven") + " c " +
						   " Where c.empresa=" + DB.SQLString(this._Empresa) + " " +
						   " and c.factura= " + DB.SQLString(this._Letra + this._Numero) + " " +
						   " And (c.asi='FACTURAPLUS         ' or c.asi='CONTABILIZADA       ')", ref _oDsDatos))
			{
				if (_oDsDatos != null && _oDsDatos.Rows.Count > 0)
				{
					switch (tnTipo)
					{
						case 1:
							_Mensaje_Error = "No se puede repetir la factura '" + (this._Letra + this._Numero).Trim() + "' porque se ha traspasado desde FacturaPlus y no está relacionada con ningún asiento contable." + Environment.NewLine + Environment.NewLine + "Si se precisa modificar esta factura deberá realizar una rectificación de la misma.";
							break;
						case 2:
							_Mensaje_Error = "No se puede borrar la factura '" + (this._Letra + this._Numero).Trim() + "' porque se ha traspasado desde FacturaPlus.";
							break;
					}
					// The table is disposed on both return paths.
					FUNCTIONS._DisposeDatatable(ref _oDsDatos);
					return true;
				}
			}
			FUNCTIONS._DisposeDatatable(ref _oDsDatos);
			return false;
		}


		/// <summary>
		/// Si el pase de albaranes a factura es correcto.
		/// </summary>
		/// <param name="tlisAlbaranes">Lista que contiene los albaranes que se van a facturar. Formato letra+numero</param>
		/// <param name="tcNumeroFra">Número de factura</param>
		/// <returns>Si paso validaciones o no.</returns>
		[ExcludeFromCodeCoverage]
		private bool Facturar_Validaciones(List<string> tlisAlbaranes, string tcNumeroFra)
		{
			// A null or empty list stops the process before any other check.
			if (tlisAlbaranes == null || tlisAlbaranes.Count == 0)
			{
				_MessageBox("No ha declarado la lista de de albaranes a facturar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return false;
			}
			string lcMsg;
			//1º Validar fecha factura
			if (_Validaciones && _ContabilizarFactura.GetValueOrDefault() && FUNCTIONS._Fecha_FueraEjercicio(Convert.ToDateTime(_Cabecera._FechaFac), _LinkForm, true, 1, out lcMsg))
			{
				// The out message lcMsg is not used here.
				return false;
			}

			//2º Validar cobros
			if (_llRepeticionFactura && _Cabecera._oCliente._Previsiones_Cobradas(tcNumeroFra))
			{
				//si existen previsiones cobradas para el cliente en la factura, no permito refacturar.
				if (!_Validaciones)
				{
					// Outside validation mode the user is told directly. In validation mode the
					// text is only stored in _Mensaje_Error.
					_MessageBox("Existen previsiones cobradas para el cliente '" + _Cabecera._Cliente + "' en la factura '" + tcNumeroFra + "' " + Environment.NewLine + "Si desea repetir la factura deberá borrar manualmente las previsiones.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
				else
				{
					_Mensaje_Error = "Existen previsiones cobradas para el cliente '" + _Cabecera._Cliente + "' en la factura '" + tcNumeroFra + "' ";
				}
				return false;
			}
			// EsFacturaDTS(1) leaves its message in _Mensaje_Error. In interactive mode it is
			// shown and then cleared. In validation mode it stays for the caller.
			if (_llRepeticionFactura && EsFacturaDTS(1) )
            {
				if (!_Validaciones)
				{
					_MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
					_Mensaje_Error = "";
				}
				   
				return false;
			}

			//4º Validación del IVA liquidado
			string lcFra = !string.IsNullOrWhiteSpace(_Asi) ? tcNumeroFra : "";
			// The invoice number is passed only when _Asi is non-blank, otherwise an empty string.
			// Repeating an invoice in a liquidated period is always refused. A new invoice only
			// asks the user, with No as the default button.
			if (_ValidacionesIvaLiquidado && FUNCTIONS._Liquidado(Convert.ToDateTime(_Cabecera._FechaFac), lcFra))
			{
				if (_llRepeticionFactura)
				{

					// The tax label comes from the global wc_iva and falls back to "IVA" when
					// blank.
					string lcWg = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
					if(string.IsNullOrWhiteSpace(lcWg))
					{
						lcWg = "IVA";
					}
					_MessageBox("No es posible refacturar la factura nº " + tcNumeroFra + Environment.NewLine + " dado que pertenece a un periodo de " + lcWg + " liquidado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return false;
				}
				else if (_MessageBox("La fecha de la factura pertenece a un período liquidado" + Environment.NewLine + "¿Desea facturar de todas formas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.No)
				{
					return false;
				}
			}

			//5º Validación de la existencia de cobros contabilizados
			if (_ContabilizarCobro && _FacturaTicket==false && !Validar_Contabilizar_Cobro(_Empresa, tlisAlbaranes[0].Substring(0, 10), tlisAlbaranes[0].Substring(10).PadRight(2)))
			{
				// Only the first delivery note is checked. Each list entry holds ten characters of
				// number followed by the letter, padded to two. For example, "0000000123A" gives
				// number "0000000123" and letter "A ". An entry shorter than ten characters makes
				// Substring throw.
				return false;
			}

			//6º Validación del CIF del cliente que estamos facturando
			bool
				lbFACTUCERT = FUNCTIONS._FactucertActivo();

			// The CIF check applies only to new invoices, when the setting is on and Factucert is
			// off.
			if (!_llRepeticionFactura && _ValidacionesCifDeclarado && !lbFACTUCERT)
			{
				// For a non-cash client the query takes cli1.cif, where cli1 is CliFinal when that
				// is set and otherwise the document's client. For a cash client it prefers the cif
				// in the contado record, then cli1.cif, then blanks.
				DataTable loDsDatos = new DataTable();
				//obtenemos el NIF del cliente, ya sea un cliente ticket o un cliente real.
				string
					txtSQL = "select " +brinoria.db.DB.SQLIif("cli.contado="+brinoria.db.DB.SQLFalse(), "cli1.cif", brinoria.db.DB.SQLNvl("con.cif", brinoria.db.DB.SQLNvl("cli1.cif", "space(15)"))) +" as cif, cli.CliFinal, " +
					brinoria.db.DB.SQLIif("cli.contado=" + brinoria.db.DB.SQLTrue(), brinoria.db.DB.SQLTrue(), brinoria.db.DB.SQLFalse()) + " as escontado "+
					"from " + brinoria.db.DB.SQLDatabase("gestion", "c_albven") + " c " +
					"Inner Join " + brinoria.db.DB.SQLDatabase("gestion", "clientes") + " cli On cli.codigo = c.cliente " +
					"Inner Join " + brinoria.db.DB.SQLDatabase("gestion", "clientes") + " cli1 On cli1.codigo = "+ brinoria.db.DB.SQLIif("cli.CliFinal != ''","cli.CliFinal","c.cliente") +
					"left join " + brinoria.db.DB.SQLDatabase("gestion", "contado")+ " con ON con.empresa = c.empresa AND con.numero = c.numero AND con.letra = c.letra " +
					"and tipo=1 where c.empresa=" + brinoria.db.DB.SQLString(this._Empresa) + " and c.numero=" + brinoria.db.DB.SQLString(tlisAlbaranes[0].Substring(0, 10)) + " and c.letra=" + brinoria.db.DB.SQLString(tlisAlbaranes[0].Substring(10).PadRight(2));

				// Only the first row of the first delivery note is examined, and only a blank CIF
				// produces a warning.
				if (DB.SQLExec(txtSQL, ref loDsDatos) && loDsDatos.Rows.Count > 0 && string.IsNullOrWhiteSpace(Convert.ToString(loDsDatos.Rows[0]["cif"])))
				{
					string lcMensajeErrorCIF=string.Empty;
					//comprobamos que no es contado
					if (!Convert.ToBoolean(loDsDatos.Rows[0]["escontado"]))
					{
						if (!lbFACTUCERT)
						{
							// "factura " is added to the text when the client has a CliFinal.
							lcMensajeErrorCIF = "El cliente " + (!string.IsNullOrWhiteSpace(Convert.ToString(loDsDatos.Rows[0]["CliFinal"]))?"factura " : "") + "no tiene indicado CIF en su ficha.";
						}
						else
						{
							lcMensajeErrorCIF = "El cliente " + (!string.IsNullOrWhiteSpace(Convert.ToString(loDsDatos.Rows[0]["CliFinal"]))?"factura " : "")+ "del documento no tiene informado el CIF en su ficha." + Environment.NewLine;
							lcMensajeErrorCIF += "Si continua con el proceso se creará como una factura simplificada.";
						}
					}
					else if (!lbFACTUCERT)
					{
						lcMensajeErrorCIF = "El cliente es un cliente de introducción de datos al contado y no se ha declarado CIF en los datos al contado.";
					}
					else
					{
						lcMensajeErrorCIF = "El cliente del documento, es un cliente de contado y no se ha informado el CIF en datos al contado ni en el cliente." + Environment.NewLine;
						lcMensajeErrorCIF += "Si continua con el proceso se creará como una factura simplificada.";
					}
					// The question is asked only when _LinkForm is set, and answering No aborts.
					// Otherwise the warning is kept in _Mensaje_Error and validation continues, so
					// a missing CIF does not block by itself.
					if(_LinkForm && (this._MessageBox(lcMensajeErrorCIF +Environment.NewLine + "¿Desea facturar de todas formas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.No))
					{
						FUNCTIONS._DisposeDatatable(ref loDsDatos);
						return false;
					}
					else
					{
						_Mensaje_Error = lcMensajeErrorCIF;
					}
				}
				FUNCTIONS._DisposeDatatable(ref loDsDatos);
			}

			// The operation-type check runs last, and only after every earlier check has passed.
			if (!_ValidacionTipoOperacionFactura(true))
			{
				return false;
			}
			
			return true;
		}
				
		/// <summary>
		/// DeletePlantilla always runs. The additional data and the C_FACTUVEN row are removed only
		/// for a non-repeated invoice that is not being un-posted. When they are skipped the method
		/// returns true; otherwise it returns the DELETE's result.
		/// </summary>
		private bool DeletePropiedadesAdicionales(bool tlDescontabilizar)
		{
			bool lbRes = true;
			this.DeletePlantilla();

			if (!_llRepeticionFactura && !tlDescontabilizar)
			{
				IDatosAdicionalesFactura loDat = new DatosAdicionalesFactura();
				loDat._Load(this);
				loDat._Delete();
				lbRes = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "C_FACTUVEN") + "  WHERE empresa   = " + DB.SQLString(this._Empresa) + " AND numero    = " + DB.SQLString(this._Cabecera._Factura) + " ");
			} 

			return lbRes;
		}


		[ExcludeFromCodeCoverage]
		private bool SavePropiedadesAdicionales()
		{

			// Self-billing invoices use the AUTOFACTUR table keyed by "factura". All others use
			// C_FACTUVEN keyed by "numero". The same WHERE clause serves the existence test and
			// the UPDATE.
			string

				lcC_FACTUVEN = this is obveVanFraAutoFactura ? DB.SQLDatabase("GESTION", "AUTOFACTUR") : DB.SQLDatabase("GESTION", "C_FACTUVEN"),
				lcEmpresa = DB.SQLString(this._Empresa),
				lcFactu = DB.SQLString(this._Cabecera._Factura),
				lcImpreso = DB.SQLString(this._Cabecera._Impreso),
				lcCampoDoc = this is obveVanFraAutoFactura ? "factura" : "numero",
				lcWHERE = "empresa = " + lcEmpresa + " AND " + lcCampoDoc + " = " + lcFactu + " ",
				lcSELECT = "SELECT * FROM " + lcC_FACTUVEN + " WHERE " + lcWHERE + " ",
				lcUPDATE_ADICIONAL = "", lcINSERT_ADICIONAL1 = "", lcINSERT_ADICIONAL2 = "",
				lcUPDATE = "", lcINSERT = "";

			//si la factura no es de autofactura genero UPDATE o INSERT 
			if (!(this is obveVanFraAutoFactura))
			{
			

				//si la factura es directa , guardo los campos adicionales usando getCadenasFraDirectaPropAdic
				//como actualizo update y insert
				getCadenasFraDirectaPropAdic(ref lcUPDATE_ADICIONAL, ref lcINSERT_ADICIONAL1, ref lcINSERT_ADICIONAL2);

				// getCadenasFraDirectaPropAdic fills extra SET text for the UPDATE. It also fills
				// a column list and a value list for the INSERT, which must match in count and
				// order. INVOICEID is written only on INSERT, so an existing row keeps its
				// _GuidFactura value.
				lcUPDATE = "UPDATE " + lcC_FACTUVEN + " SET IMPRESO = " + lcImpreso + ", ENV_CLI = " + DB.SQLString(this._Cabecera._Env_cli) + ", SIIFRAMOD = " + DB.SQLString(this._Cabecera._SIIFraMod.Trim()) + ", IMPORTE = " + DB.SQLString(this._Cabecera._Importe) + ", IMPDIVISA = " + DB.SQLString(this._Cabecera._ImpDivisa) + ", TOTALDOC = " + DB.SQLString(this._Pie._TotalImporte) + ", TOTALDIV = " + DB.SQLString(this._Pie._TotalImporteDivisa) + ", REFERENCIA = " + DB.SQLString(this._Cabecera._Referencia) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " " + lcUPDATE_ADICIONAL + " WHERE " + lcWHERE + "  ";
				lcINSERT = "INSERT INTO " + lcC_FACTUVEN + " (EMPRESA, " + lcCampoDoc + ", IMPRESO, ENV_CLI, SIIFRAMOD, IMPORTE, IMPDIVISA, TOTALDOC, TOTALDIV, REFERENCIA, INVOICEID " + lcINSERT_ADICIONAL1 + ")  VALUES (" + lcEmpresa + ", " + lcFactu + ", " + lcImpreso + ", " + DB.SQLString(this._Cabecera._Env_cli) + ",  " + DB.SQLString(this._Cabecera._SIIFraMod.Trim()) + "," + DB.SQLString(this._Cabecera._Importe) + "," + DB.SQLString(this._Cabecera._ImpDivisa) + "," + DB.SQLString(this._Pie._TotalImporte) + ", " + DB.SQLString(this._Pie._TotalImporteDivisa) + ", " + DB.SQLString(this._Cabecera._Referencia) + ", " + DB.SQLString(this._GuidFactura) + " " + lcINSERT_ADICIONAL2 + ") ";
			} else {
				//si es autofactura, generamos UPDATE o INSERT
				lcUPDATE = "UPDATE " + lcC_FACTUVEN + " SET IMPRESO = " + lcImpreso + ", SIIFRAMOD = " + DB.SQLString(this._Cabecera._SIIFraMod.Trim()) + ", TOTALDOC = " + DB.SQLString(this._Pie._TotalImporte) + ", TOTALDIV = " + DB.SQLString(this._Pie._TotalImporteDivisa) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + "  WHERE " + lcWHERE + "  ";
				// Self-billing rows store only the printed flag, SIIFRAMOD and the two totals.
				lcINSERT = "INSERT INTO " + lcC_FACTUVEN + " (EMPRESA, " + lcCampoDoc + ", IMPRESO, SIIFRAMOD, TOTALDOC, TOTALDIV )  VALUES (" + lcEmpresa + ", " + lcFactu + ", " + lcImpreso + ", " + DB.SQLString(this._Cabecera._SIIFraMod.Trim()) + "," + DB.SQLString(this._Pie._TotalImporte) + ", " + DB.SQLString(this._Pie._TotalImporteDivisa) + ") ";
			}

			// The whole decision runs server-side in one T-SQL batch. The method returns whatever
			// DB.SQLExec reports for it.
			return DB.SQLExec("IF EXISTS( " + lcSELECT + " ) " + lcUPDATE + " ELSE  " + lcINSERT + " ");
		}
	}
}
