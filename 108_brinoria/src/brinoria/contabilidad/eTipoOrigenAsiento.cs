namespace brinoria.contabilidad
{
    /// <summary>
    /// Values are explicit from 0 to 8. Defecto, 0, also covers entries with no recognised origin.
    /// </summary>
    public enum eTipoOrigenAsiento
    {
        Defecto = 0,        // Asientos sin configuración o no reconocidos
        EntradaAsientos = 1,    // Entrada de Asientos
        GeneradorVentas = 2,    // Generador de Asientos de Ventas
        GeneradorCompras = 3,   // Generador de Asientos de Compras
        GeneradorCobros = 4,    // Generador de Asientos de Cobros
        GeneradorPagos = 5,     // Generador de Asientos de Pagos
        GeneradorPredefinidos = 6,  // Generador de Asientos Predefinidos
        RepeticionFactura = 7,      // Repeticiones de Factura
        Negocio = 8,                 // Asientos predifinidos de negocio
        // Written from their callers in 024 (Visual/UserControls/DatosTicketRectificado.CargarDatosTicket.cs)
        TPV
    }
}
