/*
 * Intercepts the closing of the browser tab. When the dialog ends with OK, it carries out the
 * pending list action (Nuevo, Ver, Editar, Borrar, Refrescar, Imprimir or ImpresionMasiva) on the
 * selected record and then cancels the close. This keeps the tab open, with FormAccion set to
 * Editar and DialogResult cleared. The record key comes from RecuperarCodigo and is stored in
 * _CodigoDocumento. A document form opened through WidgetsNavigateClass is returned by ref in
 * loDoc and gets loDoc_OnFormClose attached to its FormClosing event. Any close without OK saves
 * the extension positions and then closes normally.
 */
#define TRACE
#define DEBUG
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul.Clases;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Listados;
using brinoria.perfiles.Forms;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using static brinoria.formul.Forms.BrowserTab;
using static brinoria.formul.Forms.BrowserTabDocs;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
	public partial class BrowserTabDocs : BrowserTab, IListasPreviasDocumento, IListasPreviasPage
	{
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Integer arithmetic in this block is checked, so an overflow such as in 2 + LongSerie
			// throws instead of wrapping.
			checked
			{
				if (!Information.IsNothing(DialogResult) && DialogResult == DialogResult.OK)
				{
					// Lets pending window messages run before any document form is opened.
					Application.DoEvents();
					string codDoc = "";
					IFormBase loDoc = null;
					// _OpenPantallaDocument hands back the opened form through the ref loDoc,
					// which starts null.
					var nav = new brinoria.objetos.Widgets.WidgetsNavigateClass();
					if (FormAccion == BrowserTab.AccionesBrowserTab.Nuevo)
					{
						// The journal entry form is opened with "-1" as its only argument, while
						// every other type opens with no arguments.
						if (Tipo == typeof(frmAsientos))
							nav._OpenPantallaDocument(Clase, Tipo, ref loDoc, new object[] { "-1" }, Pantalla);
						else
							nav._OpenPantallaDocument(Clase, Tipo, ref loDoc, null, Pantalla);
					}
					else if (RecuperarCodigo(ref codDoc, ""))
					{
						// Purchase delivery notes get the company code prepended, so the Imprimir
						// branch for this type skips the first two characters of _CodigoDocumento.
						if (TipoDocumento == eTipoDocumento.AlbaranCompra)
							codDoc = Conversions.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + codDoc;
						_CodigoDocumento = codDoc;
						string serieDoc = "";
						string numFactura = "";
						string idDocCompra = "";
						// The series length is read here but used only by the purchase print
						// branches to split the code.
						int LongSerie = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
						switch (FormAccion)
						{
							case BrowserTab.AccionesBrowserTab.Ver:
							case BrowserTab.AccionesBrowserTab.Editar:
								// Ver and Editar open the form the same way, passing the code as
								// the only argument.
								nav._OpenPantallaDocument(Clase, Tipo, ref loDoc, new object[] { _CodigoDocumento }, Pantalla);
								break;
							case BrowserTab.AccionesBrowserTab.Borrar:
								{
									// The document is opened first because the deletion runs
									// through the opened form, either through its document object
									// or its delete button.
									nav._OpenPantallaDocument(Clase, Tipo, ref loDoc, new object[] { _CodigoDocumento }, Pantalla);
									// Cancelar stays true only if both checks below pass, and only
									// then is _Delete called. Both checks run even when the first
									// one fails.
									bool Cancelar = true;
									if (TipoDocumento != eTipoDocumento.Indeterminado && loDoc is frmGestionPerfil)
									{
										if (!((frmGestionPerfil)loDoc)._Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento))
											Cancelar = false;
										if (!((frmGestionPerfil)loDoc)._Documento._Comprobaciones_Antes_Delete_Documento())
											Cancelar = false;

										if (Cancelar == true)
										{
											// On a failed delete, the document's own error text is
											// shown, or a generic message if that text is blank.
											if (((frmGestionPerfil)loDoc)._Documento._Delete() == false)
											{
												if (!string.IsNullOrWhiteSpace(((frmGestionPerfil)loDoc)._Documento._Mensaje_Error))
													((frmGestionPerfil)loDoc)._Documento._MessageBox((string)((frmGestionPerfil)loDoc)._Documento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
												else
													((frmGestionPerfil)loDoc)._Documento._MessageBox("Error no determinado en el documento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
											}
										}
									}
									else if (loDoc is FormBaseDocumento)
									{
										((FormBaseDocumento)loDoc).btBorrar.Enabled = true;
										((FormBaseDocumento)loDoc).btBorrar.PerformClick();
									}
									((FormBase)loDoc).Close();
									// The close handler is called directly and loDoc is cleared,
									// so no FormClosing handler is attached to the already closed
									// form further down.
									loDoc_OnFormClose(null, null);
									loDoc = null;
								}
								break;
							case BrowserTab.AccionesBrowserTab.Refrescar:
								{
									// Refrescar only reloads the list and opens no document.
									Refresco();
									break;
								}
							case BrowserTab.AccionesBrowserTab.Imprimir:
								{
									switch (TipoDocumento)
									{
										case eTipoDocumento.AlbaranVenta:
										case eTipoDocumento.Ticket:
											{
												var loAlbaran = new obveVanTPV();
												// Sales codes carry a two-character series followed
												// by the number. For example, "A1000123" becomes
												// serie "A1" and number "000123". A code shorter
												// than two characters makes Substring throw.
												serieDoc = _CodigoDocumento.Substring(0, 2);
												numFactura = _CodigoDocumento.Substring(2);
												loAlbaran._Load(EW_GLOBAL._Empresa._Codigo, numFactura, serieDoc);
												loAlbaran._Show_Print(2);
												break;
											}

										case eTipoDocumento.PedidoVenta:
											{
												// Declared dynamic, so _Load and _Show_Print are
												// bound at run time.
												dynamic loPedido = new obveVanPED();
												serieDoc = _CodigoDocumento.Substring(0, 2);
												numFactura = _CodigoDocumento.Substring(2);
												loPedido._Load(EW_GLOBAL._Empresa._Codigo, numFactura, serieDoc);
												loPedido._Show_Print(2);
												break;
											}

										case eTipoDocumento.PresupuestoVenta:
											{
												dynamic loPresup = new obveVanPRESUP();
												serieDoc = _CodigoDocumento.Substring(0, 2);
												numFactura = _CodigoDocumento.Substring(2);
												loPresup._Load(EW_GLOBAL._Empresa._Codigo, numFactura, serieDoc);
												loPresup._Show_Print(2);
												break;
											}

										case eTipoDocumento.DepositoVenta:
											{
												dynamic loDeposito = new obveVanDEPOSITO();
												serieDoc = _CodigoDocumento.Substring(0, 2);
												numFactura = _CodigoDocumento.Substring(2);
												loDeposito._Load(EW_GLOBAL._Empresa._Codigo, numFactura, serieDoc);
												loDeposito._Show_Print(2);
												break;
											}

										case eTipoDocumento.FacturaVenta:
											{
												dynamic loFactura = new obveVanFRA();
												// Sales invoices are loaded with the whole code, not
												// split into series and number.
												loFactura._Load(EW_GLOBAL._Empresa._Codigo, _CodigoDocumento);
												loFactura._Show_Print(2);
												break;
											}

										case eTipoDocumento.AlbaranCompra:
											{
												dynamic loAlbaranCompra = new ewDocCompraALBARAN();
												// With LongSerie 3, "01A0112345" gives series "A01"
												// (positions 2 to 4) and number "12345".
												idDocCompra = _CodigoDocumento.Substring(2, LongSerie);
												numFactura = _CodigoDocumento.Substring(2 + LongSerie);
												loAlbaranCompra._Load(EW_GLOBAL._Empresa._Codigo, numFactura, idDocCompra);
												loAlbaranCompra._Show_Print(2);
												break;
											}

										case eTipoDocumento.FacturaCompra:
											{
												dynamic loFactCompra = new ewDocCompraFACTURA();
												// Purchase invoices have no prefix, so the series
												// starts at position 0.
												idDocCompra = _CodigoDocumento.Substring(0, LongSerie);
												numFactura = _CodigoDocumento.Substring(LongSerie);
												loFactCompra._Load(EW_GLOBAL._Empresa._Codigo, numFactura, idDocCompra);
												loFactCompra._Show_Print(2);
												break;
											}

										case eTipoDocumento.PedidoCompra:
											{
												dynamic loPedidoCompra = new ewDocCompraPEDIDO();
												// Orders, proposals and deposits are loaded by the
												// whole code with no series.
												numFactura = _CodigoDocumento;
												loPedidoCompra._Load(EW_GLOBAL._Empresa._Codigo, numFactura);
												loPedidoCompra._Show_Print(2);
												break;
											}

										case eTipoDocumento.PropuestaCompra:
											{
												dynamic loPropCompra = new ewDocCompraPROPUESTA();
												numFactura = _CodigoDocumento;
												loPropCompra._Load(EW_GLOBAL._Empresa._Codigo, numFactura);
												loPropCompra._Show_Print(2);
												break;
											}

										case eTipoDocumento.DepositoCompra:
											{
												dynamic loDepCompra = new ewDocCompraDEPOSITO();
												numFactura = _CodigoDocumento;
												loDepCompra._Load(EW_GLOBAL._Empresa._Codigo, numFactura);
												loDepCompra._Show_Print(2);
												break;
											}

										// These types print nothing, but the list is still
										// refreshed below.
										case eTipoDocumento.Indeterminado:
											{
												break;
											}

										case eTipoDocumento.Asientos:
											{
												break;
											}

										case eTipoDocumento.AlbaranTraspaso:
											{
												break;
											}

										case eTipoDocumento.AlbaranRegularizacion:
											{
												break;
											}

										case eTipoDocumento.StockInventario:
											{
												break;
											}

										case eTipoDocumento.StockInicial:
											{
												break;
											}

										case eTipoDocumento.AlbaranProduccion:
											{
												break;
											}

										case eTipoDocumento.AlbaranTransformacion:
											{
												break;
											}
									}

									// Runs after every print attempt, including the types that
									// print nothing.
									Refresco();
									break;
								}

							case BrowserTab.AccionesBrowserTab.ImpresionMasiva:
								{
									// Stays empty for types not listed below, in which case no
									// bulk print listing is shown.
									string sPantalla = "";
									switch (TipoDocumento)
									{

										case eTipoDocumento.AlbaranVenta:
										case eTipoDocumento.Ticket:
										case eTipoDocumento.PedidoVenta:
										case eTipoDocumento.PresupuestoVenta:
										case eTipoDocumento.DepositoVenta:
										case eTipoDocumento.FacturaVenta:
											sPantalla = "IMPMASVENTA";
											break;
										case eTipoDocumento.AlbaranCompra:
										case eTipoDocumento.FacturaCompra:
										case eTipoDocumento.PedidoCompra:
										case eTipoDocumento.PropuestaCompra:
										case eTipoDocumento.DepositoCompra:
											sPantalla = "IMPMASCOMPRA";
											break;
									}

									if (Strings.Len(sPantalla) > 0)
									{
										var loFormListado = new FormListado(sPantalla);
										// The document type is set only once the listing is shown.
										// This cast requires _Listado to be an
										// ImpresionMasivaDocumentos.
										loFormListado.Shown += delegate (object s, EventArgs er)
										{
											((ImpresionMasivaDocumentos)loFormListado._Listado)._TipoDocumento = _TipoDocumento;
										};
										// Modal, so the list is refreshed only after the listing
										// closes.
										loFormListado._ShowDialog();
										Refresco();
									}

									break;
								}
						}
					}
					else if (FormAccion != BrowserTab.AccionesBrowserTab.Nuevo)
					{
						// With no record selected, the close is cancelled and DialogResult is
						// reset, so the tab stays open for the user to pick one.
						_MessageBox("No se ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a ejecutar la acción", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						e.Cancel = true;
						DialogResult = DialogResult.None;
						return;
					}

					// Attaches loDoc_OnFormClose only when a form is still open, which excludes
					// Refrescar, printing and completed deletes.
					if (!Information.IsNothing(loDoc))
						((FormBase)loDoc).FormClosing += new FormClosingEventHandler(loDoc_OnFormClose);

					// After any action the tab returns to Editar and stays open, because the close
					// is cancelled and DialogResult is cleared.
					FormAccion = BrowserTab.AccionesBrowserTab.Editar;
					e.Cancel = true;
					DialogResult = DialogResult.None;
				}
				else
				{
					// A close that is not an OK result saves the extension positions before the
					// base class closes the form.
					_GuardarPosExtensiones();
					base.OnFormClosing(e);
				}
			}
		}
	}
}
