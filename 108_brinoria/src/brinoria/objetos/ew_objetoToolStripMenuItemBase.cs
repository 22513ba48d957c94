/*
 * Defines a menu item whose click can be vetoed and is bracketed by before and after events, plus
 * an event-argument type that carries a sender and a list of such items. OnClick asks
 * OnClickInvalidate first; when cancel comes back true, neither the base click nor the before and
 * after events run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace brinoria.objetos
{
	public class ToolStripMenuItemBase : ToolStripMenuItem
	{
		public delegate void OnClickInvalidate_Handler(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel);

		private System.ComponentModel.IContainer components;

		public event OnClickInvalidate_Handler OnClickInvalidate;
		public event EventHandler OnClickBefore;
		public event EventHandler OnClickAfter;

		public ToolStripMenuItemBase()
		{
			InitializeComponent();
		}
		public ToolStripMenuItemBase(string tcText, string tcName, string tcToolTipText = "")
		{
			Text = tcText;
			Name = tcName;
			if (!string.IsNullOrWhiteSpace(tcToolTipText))
			{
				ToolTipText = tcToolTipText;
			}
		}
		protected override void OnClick(EventArgs e)
		{
			if (ClickInvalidate())
			{
				return;
			}
			OnClickBefore?.Invoke(this, e);
			base.OnClick(e);
			OnClickAfter?.Invoke(this, e);
		}
		/// <summary>
		/// The cancel flag passes by reference through each subscriber in turn, so the last
		/// handler's value decides; with no subscribers the click proceeds.
		/// </summary>
		private bool ClickInvalidate()
		{
			bool tlCancel = false;
			OnClickInvalidate?.Invoke(this, ref tlCancel);
			return tlCancel;
		}
		private void InitializeComponent()
		{
			Name = "ToolStripMenuItemBase";
			Size = new System.Drawing.Size(170, 154);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	public class EventArgsOpciones : EventArgs
	{
		public object Sender { get; set; }

		public List<ToolStripMenuItemBase> Opciones { get; set; }

		public EventArgsOpciones(object sender, List<ToolStripMenuItemBase> tlstOpciones)
		{
			this.Sender = sender;
			this.Opciones = tlstOpciones;
		}
	}
}
