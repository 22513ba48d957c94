/*
 * Opens the loyalty-card point accumulation process for the document bound to this toolbar button.
 * The document is held as an untyped object through the IObjetoDocumento property and is reached
 * only by dynamic binding, so member errors appear at run time. A click runs these checks in
 * order: the document has a number, certified invoicing allows it when the loyalty addon is
 * loaded, and the document validates. It then saves the document, loads the process, shows either
 * the process or its error, and refreshes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using gardenix.fideliza.Negocio.Clases;
using gardenix.fideliza.Properties;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using CallaBex.S50.Addons;

namespace gardenix.fideliza.Visual.Objetos
{
	public class btAcumularPuntos : ewbutton, IObjetoDocumento
	{
		/// <summary>
		/// Backing store for _Documento, with no type checks; the click handler expects _Numero,
		/// _Empresa, _Letra and _TipoDocumento members on it.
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

		public btAcumularPuntos()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			base.Image = Resources.add_points_loyalty_card;
			Text = "Acumular puntos";
			base.Click += new EventHandler(btAcumularPuntos_Click);
			ResumeLayout(false);
		}

		private void btAcumularPuntos_Click(object sender, EventArgs e)
		{
			// A blank number means no document is selected; a null _Documento throws a runtime
			// binder exception here instead.
			if (string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
			{
				FUNCTIONS._MessageBox("Debe estar situado en un documento antes de proceder a la acumulación de puntos.", "Acumular puntos", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
				return;
			}
			object addon = AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);
			// The wc_any global is read even when the addon is absent, but it is used only by the
			// certified-invoicing check below.
			string text = EW_GLOBAL._GetVariable("wc_any").ToString();
			// Without a registered addon, the certified-invoicing check is skipped and flow goes
			// straight to validation.
			if (addon != null)
			{
				fideliza fidelizaAddon = (fideliza)addon;
				if (!fidelizaAddon._FidelizaFuncs._PuedeAcumularPuntosFactucert(((dynamic)_Documento)._Empresa, ((dynamic)_Documento)._Numero, ((dynamic)_Documento)._Letra, text, ((dynamic)_Documento)._TipoDocumento))
				{
					FUNCTIONS._MessageBox("Con facturación certificada, no se puede acumular puntos en un Ticket sin certificar.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
					return;
				}
			}
			if (!new Validar((dynamic)_Documento)._Validar_Documento(MessageBoxString.NoHayDocumento))
			{
				return;
			}
			AcumulacionPuntosTarjetaFidelizacion acumulacionPuntosTarjetaFidelizacion = new AcumulacionPuntosTarjetaFidelizacion();
			acumulacionPuntosTarjetaFidelizacion._Documento = _Documento;
			// The document is saved before _Load runs.
			acumulacionPuntosTarjetaFidelizacion._Documento._Save();
			acumulacionPuntosTarjetaFidelizacion._TipoProceso = AcumulacionPuntosTarjetaFidelizacion._TiposProceso.Acumulacion;
			// The owning form must be a FormBase, or the cast throws.
			acumulacionPuntosTarjetaFidelizacion._FormAssociat = (FormBase)FindForm();
			if (!acumulacionPuntosTarjetaFidelizacion._Load(""))
			{
				FUNCTIONS._MessageBox(acumulacionPuntosTarjetaFidelizacion._Error_Message, "Acumular puntos", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
			}
			else
			{
				acumulacionPuntosTarjetaFidelizacion._Show();
			}
			// Runs after both a failed load and a shown process.
			acumulacionPuntosTarjetaFidelizacion._Documento._Refrescar_Form();
		}
	}
}
