/*
 * Names seven editable fields, three on the company side and four on the client side.
 */
namespace gardenix.factucert.Negocio.Clases
{
    internal enum CampoModificable
    {
        RazonSocialEmpresa,
        NombreEmpresa,
        CifEmpresa,
        NombreCliente,
        TipoIdentificacionFiscalCliente,
        CifCliente,
        PaisCliente
    }
}
