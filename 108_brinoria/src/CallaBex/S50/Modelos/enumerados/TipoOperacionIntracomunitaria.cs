// Written from its callers: LibroBase._ColumnaTipoOperacionIntracomunitaria offers these values
// in the book's intra-community operation type combo, bound to DatosIVABase._TipoOperacionIntra
// (SIIDOIOPE). The SII generator sends 1 as type A and any other value as the other type.
using System.ComponentModel;

namespace CallaBex.S50.Modelos.enumerados
{
    public enum TipoOperacionIntracomunitaria
    {
        [Description("A - Envío o recepción de bienes para informes parciales o trabajos (art. 70.Uno.7º LIVA)")]
        A = 1,
        [Description("B - Transferencias y adquisiciones intracomunitarias de bienes (arts. 9.3º y 16.2º LIVA)")]
        B = 2
    }
}
