/*
 * Two checks for the invoice-ticket menu button, each showing a message when it blocks: one
 * rejects profile forms opened on the "albatpv" screen, the other detects an invoice series that
 * is not certifiable.
 */
using System;
using brinoria.functions;
using brinoria.objetos;
using brinoria.perfiles.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class btOpcionesFacturaTicket : AddonBotonMenuDoc
    {
		private Boolean EsUnPerfilValido()
		{
			if (_oForm != null && _oForm is frmGestionPerfil)
			{
				frmGestionPerfil oPerfil = (frmGestionPerfil)_oForm;
				if (oPerfil?._Pantalla == "albatpv")
				{
					FUNCTIONS._MessageBox("No se puede anular la factura desde terminal punto de venta. Opción solo accesible desde Facturas de venta.", "Anular factura certificada");
					return false;
				}
			}

			// Any form that is not a frmGestionPerfil, including null, passes.
			return true;
		}
		private Boolean CheckSerieNoCertificada(String tcSerie)
		{
			if (FACTUCERT.SerieNoCertificada(tcSerie))
			{
				FUNCTIONS._MessageBox("Factura con serie no certificable, no se puede visualizar los datos de certificación.", "Datos certificación");
				// True here means the series is blocked, the opposite sense of EsUnPerfilValido.
				return true;
			}
			return false;
        }
    }
}
