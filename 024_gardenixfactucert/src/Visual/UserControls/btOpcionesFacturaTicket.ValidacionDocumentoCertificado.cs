/*
 * Guards for the ticket/invoice options button: each check gets the document's certification
 * extension and compares its certified state to an expected value. On a match it shows a warning
 * and returns false so the caller can stop. A null document passes with true and no message.
 */
using Microsoft.CSharp.RuntimeBinder;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Visual.Forms;
using brinoria;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
	public partial class btOpcionesFacturaTicket : AddonBotonMenuDoc
	{
		private bool ValidTicketCertificado(dynamic toDocumento, string tcMensaje, bool tlValor = true)
		{
			bool flag = true;
			if (toDocumento != null)
			{
				// Extensions other than ExtensionAlbaranVenta leave this false, so with the
				// default tlValor of true they pass without a message.
				bool isTicketCertificado = false;
				IExtensionBase extensionBase = FunctionsFactuCert._ExtensionBaseDocumento(toDocumento);
				if (extensionBase is ExtensionAlbaranVenta extensionAlbaranVenta)
				{
					isTicketCertificado = extensionAlbaranVenta._IsTicketCERTIFICADO();
				}
				// tlValor picks the rejected state: true rejects certified tickets, and false
				// rejects uncertified ones.
				if (isTicketCertificado == tlValor)
				{
					FUNCTIONS._MessageBox(tcMensaje, "Datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					flag = false;
				}
			}
			return flag;
		}

		private bool ValidFacturaCertificada(dynamic toDocumento, string tcMensaje, int tnOrigen, bool tlValor = true)
		{
			bool flag = true;
			if (toDocumento != null)
			{
				string windowTitle = "";
				MessageBoxIcon icon = MessageBoxIcon.Exclamation;
				// The origin picks the dialog title; any value other than 1, 2 or 3 keeps an empty
				// title, and 3 also switches to the information icon.
				switch (tnOrigen)
				{
				case 1:
					windowTitle = "Datos certificación";
					break;
				case 2:
					windowTitle = "Anular factura certificada";
					break;
				case 3:
					windowTitle = "Modificar factura certificada";
					icon = MessageBoxIcon.Asterisk;
					break;
				}
				IExtensionBase extensionBase = FunctionsFactuCert._ExtensionBaseDocumento(toDocumento);
				bool isFacturaCertificada = extensionBase._IsFacturaCERTIFICADA();
				// When a ticket is being charged, an ExtensionAlbaranVenta document is judged by
				// its ticket certification instead of its invoice certification.
				if (extensionBase is ExtensionAlbaranVenta extensionAlbaranVenta && EsCobroTicket())
				{
					isFacturaCertificada = extensionAlbaranVenta._IsTicketCERTIFICADO();
				}
				if (isFacturaCertificada == tlValor)
				{
					FUNCTIONS._MessageBox(tcMensaje, windowTitle, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
					flag = false;
				}
			}
			return flag;
		}
	}
}
