/*
 * Refreshes the data-protection notice on a sales document's form, reading the "RGPD" addon of
 * either the customer or the future customer, depending on which header field
 * CodigoClienteDocumento reports. The last code seen is kept in _cClienteDocumento so
 * RefrescarDatosCliente can tell whether the customer changed.
 */
using gardenix.rgpd;
using brinoria.docsven;
using brinoria.ewbase;
using System.Windows.Forms;

namespace gardenix.rgpd.Negocio.Clases
{
	public partial class ExtDocVentaRgpd : _ExtensionDocVentaDocumento
	{
		private void AvisoEntidadDocumento(bool tlSinDatos = false)
		{
			// This checks only the header customer's addon, even when the future customer's addon
			// is read below.
			if (base._Documento._Cabecera._oCliente._Addons == null || !base._Documento._Cabecera._oCliente._Addons.ContainsKey("RGPD"))
				return;

			if (_Documento._LinkForm && _Documento._FormDocumento != null)
			{
				// An empty notice is what gets passed on when tlSinDatos is true or no code is
				// read.
				AvisoEntidad p = new AvisoEntidad();
				bool r = false;

				if (!tlSinDatos && CodigoClienteDocumento(out _leCampoCab))
				{
					_llVacio = string.IsNullOrEmpty(_cClienteDocumento);

					if (_leCampoCab == CampsDocVentaCab.Cliente)
					{
						// r is true when the code matches the one stored by the previous call, so
						// the same code twice gives true.
						r = _cClienteDocumento == _Documento._Cabecera._oCliente._Codigo;
						_cClienteDocumento = _Documento._Cabecera._oCliente._Codigo;

						if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._oCliente._Codigo)
							&& string.IsNullOrWhiteSpace(_Documento._Cabecera._oCliente._Addons["RGPD"]._CodigoInstancia)
							&& string.IsNullOrWhiteSpace(_Documento._Cabecera._oCliente._Addons["RGPD"]._CodigoEntidad))
						{
							// The addon is loaded only when a code exists and the addon has
							// neither instance nor entity yet, so filled data is not reloaded.
							_Documento._Cabecera._oCliente._Addons["RGPD"]._Load();
						}

						p = _Documento._Cabecera._oCliente._Addons["RGPD"]._ValorAvisoEntidad();
					}
					else
					{
						r = _cClienteDocumento == _Documento._Cabecera._oFuturo_Cliente._Codigo;
						_cClienteDocumento = _Documento._Cabecera._oFuturo_Cliente._Codigo;

						if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._oFuturo_Cliente._Codigo)
							&& string.IsNullOrWhiteSpace(_Documento._Cabecera._oFuturo_Cliente._Addons["RGPD"]._CodigoInstancia)
							&& string.IsNullOrWhiteSpace(_Documento._Cabecera._oFuturo_Cliente._Addons["RGPD"]._CodigoEntidad))
						{
							_Documento._Cabecera._oFuturo_Cliente._Addons["RGPD"]._Load();
						}

						p = _Documento._Cabecera._oFuturo_Cliente._Addons["RGPD"]._ValorAvisoEntidad();
					}
				}
				else if (tlSinDatos)
				{
					// Clearing the stored code means the next call with data sees r as false.
					_cClienteDocumento = string.Empty;
				}
				RefrescarDatosCliente(p, tlSinDatos, r);
			}
		}
	}
}
