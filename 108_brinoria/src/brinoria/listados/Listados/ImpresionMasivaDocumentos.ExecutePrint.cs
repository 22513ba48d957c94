/*
 * For each selected row, the code loads the matching document, builds its print settings and then
 * prints it directly, exports it, or queues an email row for it, optionally signing it as an
 * electronic invoice first. All rows reuse one document object, picked once from _TipoDocumento,
 * that is loaded per row and unloaded before the next. Email rows gather in a DataTable that is
 * sent through _SendMails when automatic email is on and nothing was cancelled. The table is also
 * stored on the progress bar and returned.
 */
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.listados.Clases;
using brinoria.enumerations;
using System;
using System.Data;
using System.IO;
using brinoria.db;
using brinoria.@global;
using brinoria.docsven.Clases;

namespace brinoria.listados.Listados
{
	public abstract partial class ImpresionMasivaDocumentos : brinoria.listados.Clases.Listados
	{       
		/// <summary>
        /// Imprimir documentos
        /// </summary>
        /// <param name="toDocPrintConfig">Configuracion de la impresion</param>
        /// <param name="tcTipo">Imprimir/enviar documentos/emails</param>
        /// <param name="trRowList">Documentos seleccionados y a cerrar</param>
        /// <returns>Datatable que contine la lista de emails generados</returns>
		protected DataTable _ExecutePrint(DocPrint toDocPrintConfig, string tcTipo, string tcTipoDocumentos, string tcCampoClienteProveedor, DataRow[] trRowList)
		{
			// Dynamic, so members such as _FirmarFactura or _Cabecera are resolved at run time on
			// whichever concrete document class the switch below creates.
			dynamic documento;
			TiposReport TiposReport;
			string numero;
			string tsconc;
			string letra;
			string descripcion;
			string empresa;
			string idioma;
            DocPrint oDocPrint;
			// One row per document to email; _SendMails and the progress bar's _Result consume
			// this column layout.
			DataTable emailList = new DataTable();
			brinoria.docsven.Clases.DatosFraElectronicaDoc replacement = null;
			emailList.Columns.Add("Codigo", typeof(string));
			emailList.Columns.Add("Nombre", typeof(string));
			emailList.Columns.Add("Documento", typeof(string));
			emailList.Columns.Add("Email", typeof(string)); 
			emailList.Columns.Add("Adjunto", typeof(string));
			emailList.Columns.Add("ImpFacElec", typeof(bool));
			emailList.Columns.Add("AdjuntoFacElec", typeof(string));
            emailList.Columns.Add("EmailAut", typeof(bool));
            emailList.Columns.Add("xsig", typeof(bool));
            emailList.Columns.Add("BodyExtraClienteFactElec", typeof(string));
			// Picks the document class, report type and label once for the whole batch; an
			// unmatched type falls back to the AlbaranVenta setup, and only AlbaranVenta
			// overwrites the caller's tcTipoDocumentos text.
			switch (_TipoDocumento)
			 {
				 case eTipoDocumento.AlbaranVenta:
					 documento = new brinoria.docventatpv.obveVanTPV();
					 TiposReport = brinoria.enumerations.TiposReport.Albaven;
					 tcTipoDocumentos = "albaranes de venta";
					 tsconc = "albaran de venta";
					 break;

				 case eTipoDocumento.Ticket:
					 documento = new brinoria.docventatpv.obveVanTPV();
					 TiposReport = brinoria.enumerations.TiposReport.Ticket;
					 tsconc = "ticket de venta";
					 break;

				 case eTipoDocumento.PedidoVenta:
					 documento = new brinoria.docsven.obveVanPED();
					 TiposReport = brinoria.enumerations.TiposReport.Pediven;
					 tsconc = "pedido de venta";
					 break;

				 case eTipoDocumento.PresupuestoVenta:
					 documento = new brinoria.docsven.obveVanPRESUP();
					 TiposReport = brinoria.enumerations.TiposReport.Presuven;
					 tsconc = "presupuesto de venta";
					 break;

				 case eTipoDocumento.DepositoVenta:
					 documento = new brinoria.docsven.obveVanDEPOSITO();
					 TiposReport = brinoria.enumerations.TiposReport.Depoven;
					 tsconc = "depósito de venta";
					 break;

				 case eTipoDocumento.FacturaVenta:
					 documento = new brinoria.docsven.obveVanFRA();
					 TiposReport = brinoria.enumerations.TiposReport.Factuven;
					 tsconc = "factura de venta";
					 break;
				 case eTipoDocumento.AlbaranCompra:
					 documento = new brinoria.docscompra.ewDocCompraALBARAN();
					 TiposReport = brinoria.enumerations.TiposReport.Albacom;
					 tsconc = "albaran de compra";
					 break;
				 case eTipoDocumento.FacturaCompra:
					 documento = new brinoria.docscompra.ewDocCompraFACTURA();
					 TiposReport = brinoria.enumerations.TiposReport.Factucom;
					 tsconc = "factura de compra";
					 break;
				 case eTipoDocumento.PedidoCompra:
					 documento = new brinoria.docscompra.ewDocCompraPEDIDO();
					 TiposReport = brinoria.enumerations.TiposReport.Pedicom;
					 tsconc = "pedido de compra";
					 break;
				 case eTipoDocumento.PropuestaCompra:
					 documento = new brinoria.docscompra.ewDocCompraPROPUESTA();
					 TiposReport = brinoria.enumerations.TiposReport.Precom;
					 tsconc = "propuesta de compra";
					 break;
				 case eTipoDocumento.DepositoCompra:
					 documento = new brinoria.docscompra.ewDocCompraDEPOSITO();
					 TiposReport = brinoria.enumerations.TiposReport.Depocom;
					 tsconc = "depósito de compra";
					 break;
				 default:
					 documento = new brinoria.docventatpv.obveVanTPV();
					 TiposReport = brinoria.enumerations.TiposReport.Albaven;
					 tsconc = "albaran de venta";
					 break;                
			   }
			int contador = 0;
			int size = trRowList.Length;
			bool marcarImpreso = false;
			// The gauge runs from 0 to the number of selected rows, whether or not each one loads.
			this._oProcessBar?.InitGauge(0, size, tcTipo + " " + tcTipoDocumentos);
			foreach (DataRow row in trRowList)
			{
				try
				{
					// Cancellation is checked per row, so once _isCancel is set the remaining rows
					// are skipped but the loop still runs to its end.
					if (!this._isCancel)
					{
						marcarImpreso = false; 
						empresa = Convert.ToString(row["EMPRESA"]);
						// Picks the key columns per type, where letra acts as a series or supplier
						// code; for example LETRA "A" and NUMERO "125" give the description
						// "albaran de venta (A125)" and the Documento value "A125", while purchase
						// types put PROVEEDOR in front of the number.
						switch (_TipoDocumento)
						{
							case eTipoDocumento.AlbaranVenta:
							case eTipoDocumento.Ticket:
							case eTipoDocumento.PedidoVenta:
							case eTipoDocumento.PresupuestoVenta:
							case eTipoDocumento.DepositoVenta:
								numero = Convert.ToString(row["NUMERO"]);
								letra = Convert.ToString(row["LETRA"]);
								descripcion = $"{tsconc} ({letra}{numero})";
								break;
							case eTipoDocumento.FacturaVenta:
								numero = Convert.ToString(row["FACTURA"]);
								letra = "";
								descripcion = $"{tsconc} ({row["FACTURA"]})";
								break;
							case eTipoDocumento.FacturaCompra:
								numero = Convert.ToString(row["FACTURA"]);
								letra = Convert.ToString(row["PROVEEDOR"]);
								descripcion = $"{tsconc} ({row["FACTURA"]})";
								break;
							case eTipoDocumento.AlbaranCompra:
							case eTipoDocumento.PedidoCompra:
							case eTipoDocumento.PropuestaCompra:
							case eTipoDocumento.DepositoCompra:
								numero = Convert.ToString(row["NUMERO"]);
								letra = Convert.ToString(row["PROVEEDOR"]);
								descripcion = $"{tsconc} ({row["NUMERO"]})";
								break;
							default:
								numero = "";
								descripcion = "";
								letra = "";
								break;
						}
						idioma = Convert.ToString(row["IDIOMA"]);
						this._oProcessBar?.UpdateGauge(contador, tcTipo + " " + descripcion);
						// A row whose document fails to load is skipped without printing, emailing
						// or advancing contador.
						if (this._DocumentLoad(ref documento, numero, letra, empresa))
						{
                            oDocPrint = this._ConfiguraDocPrint(documento, toDocPrintConfig, idioma, TiposReport);
							string fileFacElec = "";
							replacement = null;
							// Signing only happens for FacturaVenta rows flagged FRAESI;
							// replacement stays null unless a signed file path comes back and the
							// print settings are the FRA print type.
							if ((_TipoDocumento == eTipoDocumento.FacturaVenta) && Convert.ToBoolean(row["FRAESI"]))
							{
								fileFacElec = documento._FirmarFactura(false);
								if (!string.IsNullOrWhiteSpace(fileFacElec) && (oDocPrint is brinoria.docsven.DocPrintVentaFRA))
								{
									((DocPrintVentaFRA)oDocPrint)._FacturaElectronica = Path.GetFileName(fileFacElec);
                                    // The electronic-invoice data is saved right after signing,
                                    // and from here on its non-null value switches the rest of the
                                    // row to the electronic-invoice rules.
                                    replacement = ((brinoria.docsven.obveVanFRA)documento)._DatosFraElectronicaDoc;                                    
                                    replacement._Save();                                  
								}
							}
							// Traced case by case: this prints when neither Exportar nor Email is
							// set, or when Exportar is set without electronic-invoice data; with
							// Email on it never prints here.
							if ((!toDocPrintConfig._Email || (replacement != null)) && ((!toDocPrintConfig._Exportar && !toDocPrintConfig._Email) || (replacement == null)))
							{
								documento._DocPrint = oDocPrint;
								documento._DocPrint._Print();
								// && binds before ||, so this reads (!Exportar && !Email) ||
								// _MarcarImpreso.
								marcarImpreso = !toDocPrintConfig._Exportar && !toDocPrintConfig._Email || toDocPrintConfig._MarcarImpreso;
							}
							// An email row is queued when Email is requested for an ordinary
							// document, or when the electronic-invoice data asks for email, even
							// if the Email option is off.
							if ((toDocPrintConfig._Email && (replacement == null)) || ((replacement != null) && replacement._EnviarFraElectrEmail))
							{
								// Makes the later _Print calls in this branch export to a file
								// rather than print, producing the attachment.
								oDocPrint._Exportar = true;
								DataRow emailRow = emailList.NewRow();
								emailRow["Codigo"] = row[tcCampoClienteProveedor];
								emailRow["Documento"] = letra + numero;
                                // Default for ordinary documents, replaced below by the company
                                // setting when an electronic invoice is sent.
                                emailRow["EmailAut"] = this._EnvioDirectoActivo && toDocPrintConfig._EmailAut;
                                emailRow["xsig"] = false;
                                emailRow["BodyExtraClienteFactElec"] = "";
								if ((_TipoDocumento == eTipoDocumento.FacturaVenta) && (replacement != null) && replacement._EnviarFraElectrEmail)
								{
									emailRow["ImpFacElec"] = true; 
									emailRow["AdjuntoFacElec"] = fileFacElec;
									emailRow["Nombre"] = replacement._NombreContacto;
									emailRow["Email"] = replacement._EmailDestino.Trim();
                                    emailRow["EmailAut"] = this._EnvioDirectoActivo && EW_GLOBAL._Empresa._EFEMailAut;
                                    emailRow["xsig"] = replacement._EXsig;
                                    emailRow["BodyExtraClienteFactElec"] = documento._Cabecera._oCliente._EF_TextoEmail;

                                    // Without this flag no export runs and Adjunto stays empty, so
                                    // only the signed file in AdjuntoFacElec goes with the email.
                                    if (replacement._AdjuntarPdfXlsHtmlXmlEnEmail)
									{
										switch (replacement._FormatoFicheroFraAdjuntar)
										{
											case ewTiposExportacion.HTML:
												oDocPrint._Formato_exportacion = DocPrint.eFormato_exportacion.Html;
                                                // The attachment path is the export path plus the
                                                // extension matching the chosen format, e.g.
                                                // _Ruta_Fichero + ".html".
                                                emailRow["Adjunto"] = oDocPrint._Ruta_Fichero + ".html";
												break;
											case ewTiposExportacion.Excel:
												oDocPrint._Formato_exportacion = DocPrint.eFormato_exportacion.Excel_xlsx;
                                                emailRow["Adjunto"] = oDocPrint._Ruta_Fichero + ".xlsx";
                                                break;
											case ewTiposExportacion.XML:
												oDocPrint._Formato_exportacion = DocPrint.eFormato_exportacion.Xml;
                                                emailRow["Adjunto"] = oDocPrint._Ruta_Fichero + ".xml";
                                                break;
											default:
												oDocPrint._Formato_exportacion = DocPrint.eFormato_exportacion.Pdf;
                                                emailRow["Adjunto"] = oDocPrint._Ruta_Fichero + ".pdf";
                                                break;
										}
										documento._DocPrint = oDocPrint;
										documento._DocPrint._Print();
									}
									// Keeps any marking already decided by the direct print and
									// adds the electronic invoice's own setting.
									marcarImpreso = marcarImpreso || replacement._MarcarDocumentoImpreso;

								}
								else
								{
									// Ordinary documents are always attached as PDF and addressed
									// from the row's NOMBRE and EMAIL columns; the print object's
									// own recipient is cleared.
									oDocPrint._Formato_exportacion = DocPrint.eFormato_exportacion.Pdf;
									oDocPrint._Destinatario_Email = string.Empty;
                                    emailRow["Nombre"] = row["NOMBRE"];
                                    emailRow["Email"] = Convert.ToString(row["EMAIL"]).Trim();
                                    emailRow["ImpFacElec"] = false;
                                    emailRow["AdjuntoFacElec"] = "";
									emailRow["Adjunto"] = oDocPrint._Ruta_Fichero + ".pdf";									
									
                                    documento._DocPrint = oDocPrint;									
                                    documento._DocPrint._Print();

                                    // Overwrites the earlier value, so in this branch only
                                    // _MarcarImpreso decides the marking.
                                    marcarImpreso = toDocPrintConfig._MarcarImpreso;
                                }								

								emailList.Rows.Add(emailRow);
							}
							if (marcarImpreso)
							{
								// Marks the document as printed only after all printing, exporting
								// and queuing for this row has run.
								documento._Printed();
							}
							// Unloads the document's data so the shared object is ready for the
							// next _DocumentLoad.
							documento._DescargarDatos();
							// Post-increment: the gauge shows the count before this document, and
							// contador then counts the documents that loaded.
							this._oProcessBar?.UpdateGauge(contador++, tcTipo + " " + descripcion);
						}
					}
				}
				catch (Exception exception)
				{
					// A failure on one row is logged and the loop goes on with the next row.
					DB.Registrar_Error(exception);
				}
			}
			// Emails go out automatically only when the batch was not cancelled, at least one row
			// was queued and _EmailAut is set; a cancelled batch with _EmailAut sends nothing.
			if (!this._isCancel && (emailList.Rows.Count > 0) && toDocPrintConfig._EmailAut)
			{
				this._SendMails(tcTipoDocumentos, toDocPrintConfig, emailList, true);
			}
			else if ((emailList.Rows.Count > 0) && !toDocPrintConfig._EmailAut)
			{
				// When sending is left to the caller, the gauge shows the sending step at the last
				// processed position, e.g. 4 after 5 documents.
				this._oProcessBar?.UpdateGauge(contador - 1, "Enviando emails");
			}
			if (this._oProcessBar != null)
			{
				// Exposes the email list to whoever owns the progress bar, as well as returning
				// it.
				this._oProcessBar._Result = emailList;
			}
			return emailList;
		}
	}
}
