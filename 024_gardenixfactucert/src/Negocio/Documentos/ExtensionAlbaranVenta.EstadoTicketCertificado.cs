/*
 * Reports whether a sales delivery-note ticket is certified, or certified and sent, from its
 * additional data and number. For VeriFactu tickets whose series letter and date fail
 * FACTUCERT.SerieCertificadaFacturaAnteriorAlta, it also reverts the ticket to non-certified and
 * saves the change.
 */
#region

using System.Runtime.CompilerServices;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;

#endregion

namespace gardenix.factucert.Negocio.Documentos
{
	public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
	{
		public bool _IsTicketCERTIFICADO()
		{
			return _oDatosAdicionales != null && !string.IsNullOrWhiteSpace(_Documento._Numero) &&
				   _oDatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada;
		}

		public bool _IsTicketCERTIFICADOEnviado()
		{
			// Sent means certified with _Estado at 2 or above, so _Estado 1 gives false.
			return _oDatosAdicionales != null && !string.IsNullOrWhiteSpace(_Documento._Numero) &&
				   _oDatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada && _oDatosAdicionales._Estado >= 2;
		}

		public bool _RevisarTicketVeriFactu()
		{
			bool resultado = true;

			if (!_VeriFactu) return true;

            // A true result leaves the ticket unchanged.
            if (FACTUCERT.SerieCertificadaFacturaAnteriorAlta(_Documento._Letra, _Documento._Fecha))
                return true;

            // Otherwise the ticket is reset to non-certified with state 0 and saved, so both
            // checks above then return false.
            _oDatosAdicionales._Territorio = 4;
            _oDatosAdicionales._TipoCert = TipoDocCrearFactura.NoCertificada;
            _oDatosAdicionales._Estado = 0;
            ((DatosTicket)_oDatosAdicionales)._Save();

            return resultado;
        }
	}
}
