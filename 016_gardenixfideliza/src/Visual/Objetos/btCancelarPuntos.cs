/*
 * Starts the cancellation mode of the same loyalty-points process for the document bound to this
 * button. Unlike accumulation, it does not check certified invoicing, validate or save the
 * document, or set the associated form before loading. After loading, it shows either the process
 * or its error message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using gardenix.fideliza.Negocio.Clases;
using gardenix.fideliza.Properties;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using CallaBex.S50.Addons;
using brinoria.@global;

namespace gardenix.fideliza.Visual.Objetos
{
	public class btCancelarPuntos : ewbutton, IObjetoDocumento
	{
		/// <summary>
		/// Untyped backing store for the document; the click handler reads it dynamically, so a
		/// missing _Numero member fails at run time.
		/// </summary>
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

		public btCancelarPuntos()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			base.Image = Resources.remove_points_loyalty_card;
			Text = "Cancelar puntos";
			base.Click += new EventHandler(btCancelarPuntos_Click);
			ResumeLayout(false);
		}

		private void btCancelarPuntos_Click(object sender, EventArgs e)
		{
			// A blank number stops the cancellation with a message; a null document throws a
			// runtime binder exception instead.
			if (string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
			{
				FUNCTIONS._MessageBox("Debe estar situado en un documento antes de proceder a la cancelación de puntos.", "Cancelar puntos", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
				return;
			}
			AcumulacionPuntosTarjetaFidelizacion acumulacionPuntosTarjetaFidelizacion = new AcumulacionPuntosTarjetaFidelizacion
			{
				_Documento = _Documento
			};
			// Cancelacion selects removal of points rather than accumulation in the shared process
			// class.
			acumulacionPuntosTarjetaFidelizacion._TipoProceso = AcumulacionPuntosTarjetaFidelizacion._TiposProceso.Cancelacion;
			if (!acumulacionPuntosTarjetaFidelizacion._Load(""))
			{
				FUNCTIONS._MessageBox(acumulacionPuntosTarjetaFidelizacion._Error_Message, "Cancelar puntos", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
			}
			else
			{
				acumulacionPuntosTarjetaFidelizacion._Show();
			}
			// The form is refreshed whether loading failed or the process was shown.
			acumulacionPuntosTarjetaFidelizacion._Documento._Refrescar_Form();
		}
	}
}
