/*
 * Intra-community operation kind: 1 for sending or receiving goods, 2 for transfers and
 * intra-community acquisitions. No member is 0.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoOperacionIntracomunitaria
    {
        [Description("Envío o recepción de bienes")]
        EnvioRecepcion = 1,
        [Description("Transferencias de bienes y adquisiciones intracomunitarias")]
        Transferencia = 2
    }
}
