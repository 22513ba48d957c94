/*
 * Picks which customer field of a sales document header applies and reports whether it holds a
 * customer that is both coded and loaded. Future quotes use the potential-customer field; all
 * other documents use the regular customer field.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.ewbase;

namespace gardenix.rgpd.Negocio.Clases
{
    /// <summary>
    /// Clase para detectar si un cliente que se va a crear en un documento cumple con la proteccion RGPD
    /// </summary>
    public partial class ExtDocVentaRgpd : _ExtensionDocVentaDocumento
    {
        /// <summary>
        /// Returns true only when the code is not blank and its customer object is set; teCampo is
        /// assigned on every path, even when false.
        /// </summary>
        private bool CodigoClienteDocumento(out CampsDocVentaCab teCampo)
        {
            if (_Documento._TipoDocumento != eTipoDocumento.PresupuestoVenta)
            {
                teCampo = CampsDocVentaCab.Cliente;
                return !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente) && _Documento._Cabecera._oCliente != null;
            }
            else if (!_Documento._Cabecera._Futuro)
            {
                teCampo = CampsDocVentaCab.Cliente;
                return !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente) && _Documento._Cabecera._oCliente != null;
            }
            else
            {
                // Only a quote with _Futuro set reaches here.
                teCampo = CampsDocVentaCab.ClientePotencial;
                return !string.IsNullOrWhiteSpace(_Documento._Cabecera._Futuro_Cliente) && _Documento._Cabecera._oFuturo_Cliente != null;
            }
        }
    }
}
