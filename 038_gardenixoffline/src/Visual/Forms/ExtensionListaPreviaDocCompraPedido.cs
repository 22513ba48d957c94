/*
 * Lets a preview-list form holding a purchase order (ewDocCompraPEDIDO) transfer it: clicks on the
 * btTraspasar button, or on an options item titled "Traspasar", run Traspasar. That routine lifts
 * the read-only flag of the document's ExtensionDocPedCompra add-on, drives a code-clicked
 * btTraspasoCompras over the document, refreshes it and restores the flag.
 * SubscripcionEventosInvalidate attaches the button, options and FormClosed handlers, and closing
 * the form calls Dispose to remove them.
 */
using System;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.db;
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.docscompra.UserControls;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul;

namespace gardenix.offline.Visual.Forms
{
	public class ExtensionListaPreviaDocCompraPedido
	{
		/// <summary>
		/// This initial instance is replaced in SubscripcionEventosInvalidate by the control found
		/// on the form, which may be null.
		/// </summary>
		private ewbutton ewbtTraspasar = new ewbutton();
		private bool soloLectura;
		private readonly frmListasPrevias _oFormListaPrevia;
		private ewDocCompraPEDIDO loDoc;

		public ExtensionListaPreviaDocCompraPedido(IFormBase _toFormBase)
		{
			if (!(_toFormBase is frmListasPrevias))
				return;
			_oFormListaPrevia = (frmListasPrevias)_toFormBase;
			if (_oFormListaPrevia._Documento != null)
				loDoc = (ewDocCompraPEDIDO)_oFormListaPrevia._Documento;
			SubscripcionEventosInvalidate();
		}

		/// <summary>
		/// Detaches the button, options and FormClosed handlers. The early return covers
		/// construction with a form that was not a frmListasPrevias.
		/// </summary>
		public void Dispose()
		{
			if (_oFormListaPrevia == null) return;
			if (ewbtTraspasar != null)
			{
				ewbtTraspasar.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(EwbtTraspasar_OnClickInvalidate);
				ewbtTraspasar = null;
			}
			_oFormListaPrevia._GetOpciones -= new FormBase.GetOpciones_Handler(_oFormListaPreviaDocCompraPedido__GetOpciones);
			_oFormListaPrevia.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(_oFormListaPreviaDoccompraPedido_FormClosed);
		}

		private void SubscripcionEventosInvalidate()
		{
			ewbtTraspasar = (ewbutton)_oFormListaPrevia._FindControl("btTraspasar");

			_oFormListaPrevia._GetOpciones -= new FormBase.GetOpciones_Handler(_oFormListaPreviaDocCompraPedido__GetOpciones);
			_oFormListaPrevia._GetOpciones += new FormBase.GetOpciones_Handler(_oFormListaPreviaDocCompraPedido__GetOpciones);
			if (ewbtTraspasar != null)
			{
				ewbtTraspasar.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(EwbtTraspasar_OnClickInvalidate);
				ewbtTraspasar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(EwbtTraspasar_OnClickInvalidate);
			}
			_oFormListaPrevia.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(_oFormListaPreviaDoccompraPedido_FormClosed);
			_oFormListaPrevia.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_oFormListaPreviaDoccompraPedido_FormClosed);
		}

		private void EwbtTraspasar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
		{
			tlCancel = Traspasar();
		}

		private bool Traspasar()
		{
			// The form's current document must be an ewDocCompraPEDIDO here, because the cast
			// throws for any other type.
			loDoc = (ewDocCompraPEDIDO)_oFormListaPrevia._Documento;
			if (loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocPedCompra)
			{
				soloLectura = ((Negocio.Documentos.ExtensionDocPedCompra)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
				if (((Negocio.Documentos.ExtensionDocPedCompra)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
				{
					((Negocio.Documentos.ExtensionDocPedCompra)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
				}
			}

			// The button exists only for this call. The using block disposes it after the click
			// and the data download.
			using (btTraspasoCompras lbtTraspasoCompra = new btTraspasoCompras())
			{
				lbtTraspasoCompra._Documento = loDoc;
				lbtTraspasoCompra.Enabled = true;
				lbtTraspasoCompra.PerformClick();

				dynamic dynamicDoc = lbtTraspasoCompra._Documento;
				dynamicDoc._DescargarDatos();
			}

			// The flag is restored after the refresh, and only when it was true before the run:
			// true is set to false for the transfer, then back to true.
			loDoc._Refresh(false);
			if (soloLectura && loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocPedCompra)
			{
				((Negocio.Documentos.ExtensionDocPedCompra)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
			}

			soloLectura = false;
			return true;
		}

		/// <summary>
		/// Attached each time the form builds its options. Items match only on the exact,
		/// case-sensitive text "Traspasar", and the -=/+= pair keeps one handler per item. A null
		/// or empty list leaves nothing to do.
		/// </summary>
		private void _oFormListaPreviaDocCompraPedido__GetOpciones(EventArgsOpciones toEnventArgOpciones)
		{
			if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0)
			{
				return;
			}

			foreach (ToolStripMenuItemBase loToolStripMenuItemBase in toEnventArgOpciones.Opciones)
			{
				if (loToolStripMenuItemBase.Text == "Traspasar")
				{
					loToolStripMenuItemBase.OnClickInvalidate -= new ToolStripMenuItemBase.OnClickInvalidate_Handler(LoToolStripMenuItemBase_OnClickInvalidate);
					loToolStripMenuItemBase.OnClickInvalidate += new ToolStripMenuItemBase.OnClickInvalidate_Handler(LoToolStripMenuItemBase_OnClickInvalidate);
				}
			}
		}

		private void LoToolStripMenuItemBase_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
		{
			tlCancel = Traspasar();
		}

		/// <summary>
		/// Detaching here releases this object's handlers when the form closes.
		/// </summary>
		private void _oFormListaPreviaDoccompraPedido_FormClosed(Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			Dispose();
		}
	}
}
