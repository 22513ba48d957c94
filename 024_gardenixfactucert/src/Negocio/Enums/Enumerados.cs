// Written from its callers (btOpcionesFacturaTicket.AnularYVerificarDocumento.cs and btOpcionesFacturaTicket.VerificarDocumentoVenta.cs): the origin of a check on the
// selected document, the values VerificarDocumento is called with (1 from the certification data
// option, 2 from cancelling a certified invoice, 3 from modifying one).
namespace gardenix.factucert.Negocio.Enums
{
    public static class Enumerados
    {
        public enum enumOrigen
        {
            VD_Certificado = 1,
            VD_Anulacion = 2,
            VD_Modificacion = 3
        }
    }
}
