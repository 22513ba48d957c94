// Written from its caller (ImportacionXDiario.TipoOperacionLinea): no file held it. The caller
// assigns its members to the entry's operation (IAsientos._Operacion, an int), so they are int
// constants. Ninguna is 0, the entry with no special operation; the others are operations that
// brinoria.contabilidad.eOperacionesAsientos does not list, so they take the codes after its last
// one (an entry keeps one code, which the VAT books read by that enum), in the order the caller
// lists them.
namespace gardenix.imexasi.Negocio.Enums
{
    /// <summary>
    /// Operation of an imported entry, from the file's operation type (R, S, T, U, V, W, Q, 51).
    /// </summary>
    public static class TipoOperacion
    {
        public const int Ninguna = 0;
        public const int FacturaRectVenta = (int)brinoria.contabilidad.eOperacionesAsientos.LeasingRiesgo + 1;
        public const int FacturaRectManualVentas = (int)brinoria.contabilidad.eOperacionesAsientos.LeasingRiesgo + 2;
        public const int FacturaRectCompra = (int)brinoria.contabilidad.eOperacionesAsientos.LeasingRiesgo + 3;
        public const int FacturaRectManualCompra = (int)brinoria.contabilidad.eOperacionesAsientos.LeasingRiesgo + 4;
        public const int FacturaRectReversion = (int)brinoria.contabilidad.eOperacionesAsientos.LeasingRiesgo + 5;
        public const int FacturaRectManualReversion = (int)brinoria.contabilidad.eOperacionesAsientos.LeasingRiesgo + 6;
        public const int TramitacionEfecto = (int)brinoria.contabilidad.eOperacionesAsientos.LeasingRiesgo + 7;
        public const int Individual = (int)brinoria.contabilidad.eOperacionesAsientos.LeasingRiesgo + 8;
    }
}
