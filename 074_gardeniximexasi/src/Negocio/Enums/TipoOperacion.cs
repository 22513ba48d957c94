// Written from its caller (ImportacionXDiario.TipoOperacionLinea): no file held it. The caller
// assigns its members to the entry's operation (IAsientos._Operacion, an int), so they are int
// constants. Ninguna is 0, the entry with no special operation; the others are operations that
// brinoria.contabilidad.eOperacionesAsientos does not list (its codes run from 2 to 44), so they
// take the codes after its last one, in the order the caller lists them.
namespace gardenix.imexasi.Negocio.Enums
{
    /// <summary>
    /// Operation of an imported entry, from the file's operation type (R, S, T, U, V, W, Q, 51).
    /// </summary>
    public static class TipoOperacion
    {
        public const int Ninguna = 0;
        public const int FacturaRectVenta = 45;
        public const int FacturaRectManualVentas = 46;
        public const int FacturaRectCompra = 47;
        public const int FacturaRectManualCompra = 48;
        public const int FacturaRectReversion = 49;
        public const int FacturaRectManualReversion = 50;
        public const int TramitacionEfecto = 51;
        public const int Individual = 52;
    }
}
