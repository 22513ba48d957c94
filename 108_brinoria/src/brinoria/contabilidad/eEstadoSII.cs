// Written from its callers: the entry lines compare the SII state of their VAT records
// (SIIESTADO) with it; the states are those lblEstadoSII shows (0 pending, 1 accepted, 2 accepted
// with errors, 3 rejected, 8 file generated).
namespace brinoria.contabilidad
{
    /// <summary>
    /// Estado de envío al SII de un registro de IVA.
    /// </summary>
    public enum eEstadoSII
    {
        NoEnviado = 0,
        Aceptada = 1,
        AceptadaConErrores = 2,
        Rechazada = 3,
        FicheroGenerado = 8
    }

    /// <summary>
    /// Clasificación de las líneas del libro de gastos e ingresos por su IVA (columna ivaok de sus
    /// consultas): con IVA correcto, sin factura, nómina o a descartar.
    /// </summary>
    public enum eIVAOK
    {
        IvaCorrecto,
        SinFactura,
        Nomina,
        Descartar
    }
}
