/*
 * SII book kinds numbered explicitly 0 to 8, with Indefinido as 0.
 */
namespace brinoria.contabilidad
{
    public enum eTipoLibroSII
    {
        Indefinido=0,
        Emitidas=1,
        Recibidas=2,
        Intracomunitarias=3,
        CobrosRECC=4,
        PagosRECC=5,
        Bienes=6,
        Seguros=7,
        Metalico=8,
    }
}
