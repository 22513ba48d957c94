/*
 * Button that shows the additional-document image and, on click, runs an optional cancellable
 * before event, then the virtual form-opening step, then an after event. Subclasses override only
 * that step. The document is stored untyped so each subclass reads it as it needs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.netvfp;
using brinoria.images;
using Microsoft.VisualBasic;

namespace brinoria.botones
{
	public class btDocAdiBase : ewbutton, IObjetoDocumento
	{
		private object _oDocumento;

		public object _Documento
		{
			get
			{
				return _oDocumento;
			}
			set
			{
				_oDocumento = value;
			}
		}

		public event _Click_Before_Handler _Click_Before;
		public delegate void _Click_Before_Handler(ref bool tlOk);

		public event _Click_After_Handler _Click_After;
		public delegate void _Click_After_Handler(bool tlAceptar);
		public btDocAdiBase()
		{
			Image = brinoria.images.Properties.Resources.DocVenta_Adi;
			Text = "";
			Click += new System.EventHandler(btDocAdi_Click);
		}

		public void btDocAdi_Click(object sender, EventArgs e)
		{
			bool llOk = true;
			bool llAceptar = false;
			if ((_Click_Before != null))
			{
				// Handlers may set the flag to false to stop the form from opening.
				_Click_Before(ref llOk);
			}
			if ((llOk))
			{
				_Abir_Formulario_Adicional();
				if ((_Click_After != null))
				{
					_Click_After(llAceptar);
				}
			}

		}

		public virtual void _Abir_Formulario_Adicional()
		{
		}
	}
}
