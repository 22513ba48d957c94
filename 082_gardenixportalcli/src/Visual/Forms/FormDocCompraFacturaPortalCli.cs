/*
 * Adds an add-on submenu to a purchase invoice form's options menus, and changes the invoice's
 * export state when the user confirms one of its choices. The user can mark an exported invoice as
 * modified (to be sent again or not), or clear its exported mark. The constructor hooks the form's
 * option events and its message-box events. Each menu choice only shows a confirmation dialog. The
 * change itself happens in the after-message-box handler, which finds out which dialog closed by
 * matching fragments of its text, so the dialog wording and the matched substrings must stay in
 * sync.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docscompra.Forms;
using brinoria.objetos;
using brinoria.docsven;
using brinoria.botones;
using brinoria.perfiles.Forms;
using brinoria;
using System.Text.RegularExpressions;
using brinoria.docsven.Forms;
using gardenix.portalcli.Negocio.Mantes;
using brinoria.formul;
using gardenix.portalcli.Negocio.Documentos;
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;

namespace gardenix.portalcli.Visual.Forms
{
	public class FormDocCompraFacturaPortalCli : FormBasePortalcli
	{
		private ewbutton _oButtonDescontabilizarFactura;
		private btDocBorrar _oButtonBorrar;
		private btFacturarAlbaranVenta _obtFacturarAlbaranVenta;
		private frmDocCompraFactura _oFrmDocCompra;
		private List<string> _oListCompletados = new List<string>();
		
		/// <summary>
		/// Option events are hooked only when the wrapped form is a purchase invoice form. The
		/// message-box hooks are added for every form, and the cast throws InvalidCastException if
		/// the form does not derive from FormBase.
		/// </summary>
		public FormDocCompraFacturaPortalCli(IFormBase toFormBase) : base(toFormBase)
		{
			if (toFormBase is frmDocCompraFactura)
			{
				_oFrmDocCompra = toFormBase as frmDocCompraFactura;
				_oFrmDocCompra._GetOpciones += _Form__GetOpciones;
				// Both the options menu and the tools menu go through the same handler, so the
				// submenu can appear in either.
				_oFrmDocCompra._GetOpcionesHerramientas += _Form__GetOpciones;
			}

			
			((FormBase)toFormBase).onMessageBoxBefore += FormDocCompraPortalCli_onMessageBoxBefore;
			((FormBase)toFormBase).onMessageBoxAfter += FormDocCompraPortalCli_onMessageBoxAfter;
		}

		/// <summary>
		/// Controls are looked up before events are subscribed, so any handler added later can rely
		/// on the button fields.
		/// </summary>
		public override void _Init()
		{
			FindControls();
			SubscripcionEventos();
		}

		#region Eventos Formulario
		private void _Form__GetOpciones(EventArgsOpciones toEnventArgOpciones)
		{
			// The submenu is offered only when the invoice has an export state. GetEstado also
			// returns SinRegistro when the form is not an invoice form, so those forms never get
			// the menu.
			if (GetEstado() != ExtensionAsientos.Estado.SinRegistro)
				CargarMenu(toEnventArgOpciones);
		}
		#endregion
		
		#region Menú contextual

		private void CargarMenu(EventArgsOpciones toEnventArgOpciones)
		{
			// Only a ContextMenuStrip sender is extended; a null sender or any other sender type
			// adds nothing.
			if (toEnventArgOpciones.Sender == null) return;

			if(toEnventArgOpciones.Sender is ContextMenuStrip)
			{
				var loContextMenu = (ContextMenuStrip)toEnventArgOpciones.Sender;
				// ContainsKey compares item names, so the Name set below is what stops the submenu
				// from being added again each time the options event fires for the same strip.
				if (!loContextMenu.Items.ContainsKey("Mi Asesoría"))
				{
					loContextMenu.Items.Add(new ToolStripSeparator());
					
					var item = new ToolStripMenuItem("Mi Asesoría");
					item.Name = "Mi Asesoría";
					
					// Item 1
					var loItem1 = item.DropDownItems.Add("Modificar factura y enviar al despacho");
					loItem1.Name = "ewtoolstripModificarFacturaEnviarDespacho";
					loItem1.BackColor = System.Drawing.SystemColors.Menu;
					loItem1.Enabled = true;
					loItem1.Click += ewtoolstripDocModificarFacturaEnviar_Click;
					
					// Item 2
					var loItem2 = item.DropDownItems.Add("Modificar factura y no enviar al despacho");
					loItem2.Name = "ewtoolstripModificarFacturaNoEnviarDespacho";
					loItem2.BackColor = System.Drawing.SystemColors.Menu;
					loItem2.Enabled = true;
					loItem2.Click += ewtoolstripDocModificarFacturaNoEnviar_Click;
					
					// Item 3
					var loItem3 = item.DropDownItems.Add("Desmarcar como exportada");
					loItem3.Name = "ewtoolstripDesmarcarExportada";
					loItem3.BackColor = System.Drawing.SystemColors.Menu;
					loItem3.Enabled = true;
					loItem3.Click += ewtoolstripDesmarcarExportada_Click;
					
					loContextMenu.Items.Add(item);
				}
			}			
		}

		/// <summary>
		/// Only asks for confirmation; onMessageBoxAfter acts on the result by finding "proceso se
		/// marcará la factura como modificada" in this text.
		/// </summary>
		private void ewtoolstripDocModificarFacturaEnviar_Click(Object sender, EventArgs e)
		{
			var lcMsg = "Si continua con el proceso se marcará la factura como modificada, recuerde informar a su despacho que ha modificado la factura y enviar la modificación marcando la opción ‘Incluir datos modificados anteriores a fechas definidas’ en el proceso de Exportación a Sage Despachos.";
			var lcTitulo = "Mi Asesoría";
						
			PreguntaUsuario(lcMsg, lcTitulo);
		}
		
		/// <summary>
		/// Its text must keep "proceso podrá modificar la factura" for onMessageBoxAfter to
		/// recognise the reply.
		/// </summary>
		private void ewtoolstripDocModificarFacturaNoEnviar_Click(Object sender, EventArgs e)
		{
			var lcMsg = "Si continua con el proceso podrá modificar la factura, pero dicha modificación no se enviará a su despacho al ejecutar proceso de Exportación a Sage Despachos. ";
			var lcTitulo = "Mi Asesoría";
						
			PreguntaUsuario(lcMsg, lcTitulo);			
		}
		
		/// <summary>
		/// Its text must keep "proceso se desmarcará el documento como exportado" for
		/// onMessageBoxAfter to recognise the reply.
		/// </summary>
		private void ewtoolstripDesmarcarExportada_Click(Object sender, EventArgs e)
		{
			var lcMsg = "Si continua con el proceso se desmarcará el documento como exportado, por lo que si ejecuta el proceso de Exportación a Sage Despachos y la fecha de contabilización del documento está incluida dentro de las fechas inicio y fin definidas en el proceso se enviará de nuevo el asiento a tu despacho. ";
			var lcTitulo = "Mi Asesoría";
			
			PreguntaUsuario(lcMsg, lcTitulo);
		}
		
		/// <summary>
		/// The OK and Cancel buttons are relabelled "Continuar" and "Cancelar", but the reply still
		/// comes back as DialogResult.OK or Cancel for the after handler.
		/// </summary>
		private void PreguntaUsuario(string lcMsg, string lcTitulo)
		{
			var loDicBotones = new Dictionary<eBotonesMessagebox, string>();
			loDicBotones.Add(eBotonesMessagebox.Ok, "Continuar");
			loDicBotones.Add(eBotonesMessagebox.Cancel, "Cancelar");
			
			_oForm._MessageBox(lcMsg, lcTitulo, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, loDicBotones);
		}
		#endregion
		
		/// <summary>
		/// Reads the export state from the invoice's add-on extension stored under
		/// PORTALCLI._NombreAddOn, and returns SinRegistro when there is no form or the document is
		/// not an invoice.
		/// </summary>
		private ExtensionAsientos.Estado GetEstado()
		{
			var loEstado = ExtensionAsientos.Estado.SinRegistro;
			if (_oFrmDocCompra != null && _oFrmDocCompra._Documento is ewDocCompraFACTURA)
			{
				var loDocCompra = _oFrmDocCompra._Documento as ewDocCompraFACTURA;
				if  (loDocCompra != null)
				{
					var loExtencion = loDocCompra._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra;
					loEstado = loExtencion._Estado;					
				}
			}
				
			return loEstado;
		}
		
		/// <summary>
		/// Passes the state to the extension's _ShowStamps, which decides the stamp that is shown;
		/// SinRegistro is used to clear it.
		/// </summary>
		private void ActualizaStamps(ExtensionAsientos.Estado loEstado)
		{
			if (_oFrmDocCompra != null && _oFrmDocCompra._Documento is ewDocCompraFACTURA)
			{
				var loDocCompra = _oFrmDocCompra._Documento as ewDocCompraFACTURA;
				if  (loDocCompra != null)
				{
					var loExtencion = loDocCompra._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra;
					loExtencion._ShowStamps(loEstado);					
				}
			}			
		}
		
		/// <summary>
		/// The parameter is passed by ref, so changes to _Mensaje change the text the user actually
		/// sees. Only invoices in state Modificado or NoModificado (already exported) are affected.
		/// </summary>
		private void FormDocCompraPortalCli_onMessageBoxBefore(ref MessageBoxParam toParam)
		{
			if (_oFrmDocCompra != null && _oFrmDocCompra._Documento is ewDocCompraFACTURA)
			{
				var loEstadoDoc = GetEstado();
				
				// Si el documento está exportado y queremos eliminarlo, cambiamos el mensaje
				if (loEstadoDoc == ExtensionAsientos.Estado.Modificado || loEstadoDoc == ExtensionAsientos.Estado.NoModificado)
				{
					
					// Adds a hint after the read-only refusal, pointing the user to the add-on
					// options under the Options button.
					if (Regex.IsMatch(toParam._Mensaje, "El documento es de sólo lectura, no se puede borrar."))
						toParam._Mensaje = toParam._Mensaje.Replace("se puede borrar.", "se puede borrar. " + System.Environment.NewLine + System.Environment.NewLine + "La factura ha sido exportada a Sage Despachos, en el botón Opciones puedes utilizar las opciones del add-on Mi Asesoría.");
					
					// Puts a reminder before the standard delete warning to tell the advisor's
					// office about the deletion.
					if (Regex.IsMatch(toParam._Mensaje, "Se eliminará el asiento, el IVA y las previsiones relacionadas con la factura"))
						toParam._Mensaje = "Vas a eliminar una factura que has exportado a Sage Despachos. Recuerda informar a tu despacho que has eliminado la factura en el caso que ya le hayas enviado los datos exportados." + System.Environment.NewLine + System.Environment.NewLine + toParam._Mensaje;					
				}
			}
		}
		
		private void FormDocCompraPortalCli_onMessageBoxAfter(ref MessageBoxParam toParam)
		{			
			if (_oFrmDocCompra == null || !(_oFrmDocCompra._Documento is ewDocCompraFACTURA))
				return;
			
			// Modificar factura Compra
			var loDocFacturaVenta = (ewDocCompraFACTURA)_oFrmDocCompra._Documento;
			var loAddFacturaVenta = loDocFacturaVenta as ewDocCompraFACTURA;
			
			// Stops when the add-on extension is missing or of another type, so the branches below
			// can cast it without checks.
			if (!loAddFacturaVenta._Addons.ContainsKey(PORTALCLI._NombreAddOn) || !(loAddFacturaVenta._Addons[PORTALCLI._NombreAddOn] is ExtensionFacturaCompra))
				return;
				
			// The export state comes from the add-ons of the invoice's accounting entry, not from
			// the invoice's own extension; the cast throws if that entry has no such add-on.
			var loEstadoDocumento = (ExtensionAsientos)((IAddons)loAddFacturaVenta._oAsiento)._Addons[PORTALCLI._NombreAddOn];
			
			// Modificar factura
			if (toParam._Mensaje.IndexOf("proceso se marcará la factura como modificada") >= 0 && 
			    toParam._Mensaje.IndexOf("Exportación a Sage Despachos") >= 0)
			{						
				// On OK, the previous guid and state are saved and read-only checks are lifted.
				// The static flags allow deleting the entry while keeping its state record. The
				// state is set to Modificado, then stamps are cleared before the refresh and shown
				// as Modificado after it.
				if (toParam._DialogResult == DialogResult.OK)
				{
					(loAddFacturaVenta._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra)._lNoValidarSoloLectura = true;
					(loAddFacturaVenta._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra)._cGuidAnt = loEstadoDocumento._Guid;
					(loAddFacturaVenta._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra)._oEstadoAnt = loEstadoDocumento._Estado;
				    ExtensionAsientos._PermitirEliminarAsiento = true;
				    ExtensionAsientos._PermitirEliminarEstado = false;
					loEstadoDocumento?._UpdateEstado(ExtensionAsientos.Estado.Modificado, true);
					ActualizaStamps(ExtensionAsientos.Estado.SinRegistro);
					loAddFacturaVenta._Refresh(false);
					ActualizaStamps(ExtensionAsientos.Estado.Modificado);
				}
				// Returns whatever the reply, so a Cancel never reaches the other branches.
				return;
			}
			
			// Modificar factura - No enviar
			if (toParam._Mensaje.IndexOf("proceso podrá modificar la factura") >= 0 &&
			    toParam._Mensaje.IndexOf("Exportación a Sage Despachos") >= 0)
			{
				// Prepares the same as the branch above but leaves the state unchanged, and the
				// stamp stays cleared after the refresh.
				if (toParam._DialogResult == DialogResult.OK)
				{
					(loAddFacturaVenta._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra)._lNoValidarSoloLectura = true;
					(loAddFacturaVenta._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra)._cGuidAnt = loEstadoDocumento._Guid;
					(loAddFacturaVenta._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra)._oEstadoAnt = loEstadoDocumento._Estado;
				    ExtensionAsientos._PermitirEliminarAsiento = true;
				    ExtensionAsientos._PermitirEliminarEstado = false;					
					ActualizaStamps(ExtensionAsientos.Estado.SinRegistro);
					loAddFacturaVenta._Refresh(false);
				}
				return;
			}
			
			// Desmarcar documento como exportado
			if (toParam._Mensaje.IndexOf("proceso se desmarcará el documento como exportado") >= 0 &&
			    toParam._Mensaje.IndexOf("Exportación a Sage Despachos") >= 0)
			{
				// Unlike the modify branches, _oEstadoAnt is not saved, and
				// _PermitirEliminarEstado is true so the state record itself may be deleted.
				if (toParam._DialogResult == DialogResult.OK)
				{
					(loAddFacturaVenta._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra)._lNoValidarSoloLectura = true;
					(loAddFacturaVenta._Addons[PORTALCLI._NombreAddOn] as ExtensionFacturaCompra)._cGuidAnt = loEstadoDocumento._Guid;
				    ExtensionAsientos._PermitirEliminarAsiento = true;
				    ExtensionAsientos._PermitirEliminarEstado = true;
					
					// Removes the export state, so GetEstado then yields SinRegistro and the
					// submenu is no longer offered.
					loEstadoDocumento?._RemoveEstado();
					ActualizaStamps(ExtensionAsientos.Estado.SinRegistro);
					
					loAddFacturaVenta._Refresh(false);					
				}
				return;
			}			
		}
		
		#region Inicializar Formulario
		
		private void FindControls()
		{
			// The field named for uncontabilizing holds the form's btContabilizarFactura button.
			_oButtonDescontabilizarFactura = this._FindControl<brinoria.docscompra.btContabilizarFactura>();
			_oButtonBorrar = this._FindControl<btDocBorrar>();
			_obtFacturarAlbaranVenta = this._FindControl<btFacturarAlbaranVenta>();
		}

		private void SubscripcionEventos()
		{
		}

		#endregion

		/// <summary>
		/// Disposes this wrapper when called as a Disposed event handler.
		/// </summary>
		private void FormDocVentaTpvPortalCli_Disposed(object sender, EventArgs e)
		{
			Dispose();
		}

		public override void Dispose()
		{
			base.Dispose();
			// Dropping the form reference makes GetEstado return SinRegistro and makes the
			// message-box handlers do nothing if they fire later.
			_oFrmDocCompra = null;
		}
	}
}
