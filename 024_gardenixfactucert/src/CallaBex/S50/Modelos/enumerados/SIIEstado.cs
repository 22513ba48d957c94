// Written from its caller (LibroRecibidasGastosConFactura): the SII send state of a book row
// (IDatosIVA._SIIEstado); 0 is a row not yet sent, as the books test it (LibroBienesInversion).
namespace CallaBex.S50.Modelos.enumerados
{
    public static class SIIEstado
    {
        public const int NOENVIADA = 0;
    }
}
