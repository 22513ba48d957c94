/*
 * Toggles a loaded agrupación de previsiones between closed and editable. The handler first
 * refuses when nothing is loaded, when access is not complete, or when the document is in use. If
 * the agrupación is being entered or edited, it is closed. Any other loaded state is reopened for
 * editing. Each path runs a check on _oDocumento, shows _Error_Message on failure, asks for
 * confirmation with No as the default, and then calls _Cerrar or _Editar. Paths that do not return
 * end by refreshing the button texts, the stamps and the control locking.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.contabilidad.Form
{
	public partial class frmAgrupacionPrevisiones : FormBaseDocumento
	{
				private void btCerrarEditar_Click(System.Object eventSender, System.EventArgs eventArgs)
				{
					// EsperandoCodigo means no agrupación is on screen, so the handler only warns
					// and does nothing else.
					if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EsperandoCodigo)
					{
						FUNCTIONS._MessageBox("No tiene cargada ninguna agrupación de previsiones en pantalla.", "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					}
					else
					{
						// Only EntrandoNuevo gives the verb "cerrar". Every other loaded state
						// puts "editar" into the refusal messages below.
						var strMensajeCerrarEditar = (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo ? "cerrar" : "editar");
						
						// Only complete access may close or edit. Any other level is refused with
						// the verb chosen above.
						if (_NivelAcceso != _TiposAccesosPantalla.Completo)
						{
							FUNCTIONS._MessageBox(Conversions.ToString("No es posible " + strMensajeCerrarEditar + " la agrupación de previsiones debido a que el usuario activo tiene acceso a esta pantalla sólamente en modo 'Sólo lectura'."), "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						}
						else if (_oDocumento._EnUso)
						{
							// When the document is flagged as in use, the same read-only refusal
							// text is shown.
							FUNCTIONS._MessageBox(Conversions.ToString("No es posible " + strMensajeCerrarEditar + " la agrupación de previsiones debido a que el usuario activo tiene acceso a esta pantalla sólamente en modo 'Sólo lectura'."), "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						}
						else
						{
						  // Both EditandoRegistro and EntrandoNuevo take the close path. Any other
						  // loaded state takes the reopening path.
						  var blnEditando = (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro || _oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo);
						  // Cleared first so that any message read afterwards comes from this
						  // click's checks or actions only.
						  _oDocumento._Error_Message = "";
						  // Only Cobro is described as "cobro". Every other type is worded as
						  // "pago".
						  var strTipoAgrupacion = (_oAgrupacion._TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro ? "cobro" : "pago");

						  if (blnEditando == true)
						  {
							  // If the close checks fail, a generic text stands in when
							  // _Error_Message is blank, and the handler returns without
							  // refreshing.
							  if (Convert.ToBoolean(!_oDocumento._Comprobaciones_Cerrar()))
							  {
								  var strErrorMessage = (string) _oDocumento._Error_Message;

								  if (string.IsNullOrWhiteSpace(strErrorMessage))
									  strErrorMessage = "No se puede cerrar la agrupación de previsiones.";

								  FUNCTIONS._MessageBox(strErrorMessage, "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
								  return;
							  }
							  else
							  {
								  // The pending count goes into the prompt; for example, 3 pending
								  // cobros read "Se van a crear 3 previsiones de cobro".
								  var intPrevisionesAGenerar = _oAgrupacion._PrevisionesGenerar.Count;
								  
								  var blnConfirmacion = FUNCTIONS._MessageBox("Se van a crear " + intPrevisionesAGenerar.ToString().Trim() + " previsiones de " + strTipoAgrupacion + Environment.NewLine + Environment.NewLine + "¿Está seguro de cerrar la agrupación? ", "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;

								  // Answering No, the default, changes nothing and falls through
								  // to the final refresh.
								  if (blnConfirmacion)
								  {
									  // A failed close shows the document's message as is, with no
									  // fallback text, and returns before the final refresh.
									  if (Convert.ToBoolean(_oDocumento._Cerrar()))
									  {
										  refrescarTextoBotones();
										  _Bloquear_Controles();
									  }
									  else
									  {
										 var strErrorMessage = (string) _oDocumento._Error_Message;

										  FUNCTIONS._MessageBox(strErrorMessage, "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
										  return;
									  }
								  }
							  }
						  }
						  else
						  {
							  // If the edit checks fail, the same fallback rule applies with the
							  // "editar" text.
							  if (Convert.ToBoolean(!_oDocumento._Comprobaciones_Editar()))
							  {
								  var strErrorMessage = (string) _oDocumento._Error_Message;
								  if (string.IsNullOrWhiteSpace(strErrorMessage))
									  strErrorMessage = "No se puede editar la agrupación de previsiones.";

								  FUNCTIONS._MessageBox(strErrorMessage, "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
								  return;
							  }
							  else
							  {
								  var intPrevisionesGeneradas = _oAgrupacion._DataTablePrevisionesGeneradas.Rows.Count;
								  // The prompt warns that Yes deletes the generated previsiones
								  // and recreates them when the agrupación is closed again.
								  var blnConfirmacion = FUNCTIONS._MessageBox("¿Está seguro de editar la agrupación?" + Environment.NewLine + Environment.NewLine + "Sí: Se van a eliminar las previsiones generadas en la agrupación. Una vez finalice la edición, se crearán las nuevas previsiones de " + (_oAgrupacion._TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro ? "cobro" : "pago") + ", de acuerdo a los nuevos criterios introducidos." + Environment.NewLine + Environment.NewLine + "No: No se realizará ningún cambio. Se entrará en modo consulta a la agrupación generada.", "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;
								  if (blnConfirmacion)
								  {
									  // A failed edit returns early, so the stamps are not
									  // refreshed.
									  if (Convert.ToBoolean(!_oDocumento._Editar()))
									  {
										  var strErrorMessage = (string) _oDocumento._Error_Message;

										  FUNCTIONS._MessageBox(strErrorMessage, "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
										  return;
									  }
									  else
									  {
										  refrescarTextoBotones();
										  _Bloquear_Controles();
									  }
								  }
							  }
						  }
						  // This block runs after a successful close or edit and also after a
						  // declined confirmation, and it is the only place that calls
						  // refrescarSellos.
						  refrescarTextoBotones();
						  refrescarSellos();
						  _Bloquear_Controles();
						}
					}
				}
    }
}
