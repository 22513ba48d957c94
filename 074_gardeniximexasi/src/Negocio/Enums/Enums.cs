/*
 * Enumerations used across the import: validation outcome, variable kind, file structure, file
 * kind, import result, two choices for analytic accounting, and the invoice type of an entry. Most
 * members carry a Description attribute with display text, while AsientoFactura carries none. The
 * explicit values matter because callers cast members to int, as TratamientoTipoRetencion does
 * with TipoFichero and TipoFicheroEstructura.
 */
using System;

namespace gardenix.imexasi.Negocio.Enums
{
    public enum TipoValidacion
    {
        [System.ComponentModel.Description("Error")]
        Error = 1,
        [System.ComponentModel.Description("Aviso")]
        Aviso = 2,
        [System.ComponentModel.Description("Ok")]
        Ok = 3
    }
    public enum TipoVariable
    {
        [System.ComponentModel.Description("string")]
        String = 1,
        [System.ComponentModel.Description("char")]
        Char = 2,
        [System.ComponentModel.Description("int")]
        Int = 3,
        [System.ComponentModel.Description("int16")]
        Int16 = 4,
        [System.ComponentModel.Description("int32")]
        Int32 = 5,
        [System.ComponentModel.Description("bool")]
        Bool = 6,
        [System.ComponentModel.Description("float")]
        Float = 7,
        [System.ComponentModel.Description("decimal")]
        Decimal = 8,
        [System.ComponentModel.Description("double")]
        Double = 9,
        [System.ComponentModel.Description("datetime")]
        Datetime = 10
    }
    /// <summary>
    /// Desconocido is the fallback member, with the value 5 and the description "Otros".
    /// </summary>
    public enum TipoFicheroEstructura
    {
        [System.ComponentModel.Description("Diario ContaPlus")]
        DiarioCPlus = 1,
        [System.ComponentModel.Description("Asientos Zallavia")]
        AsientosEW = 2,
        [System.ComponentModel.Description("Subcuentas ContaPlus")]
        SubcuentasCPlus = 3,
        [System.ComponentModel.Description("Comentarios ContaPlus")]
        ComentariosASICPlus = 4,
        [System.ComponentModel.Description("Otros")]
        Desconocido = 5
    }
    public enum TipoFichero
    {
        [System.ComponentModel.Description("Cuentas")]
        Cuentas = 1,
        [System.ComponentModel.Description("Asientos")]
        Asientos = 2,
        [System.ComponentModel.Description("Observaciones de asientos")]
        Observaciones = 3
    }
    public enum ResultadoImportacion
    {
        [System.ComponentModel.Description("Con incidencias")]
        ConIncidencias = 1,
        [System.ComponentModel.Description("Con errores")]
        ConErrores = 2,
        [System.ComponentModel.Description("Correcta")]
        Correcto = 3,
        [System.ComponentModel.Description("Cancelada")]
        Cancelada = 4
    }
    /// <summary>
    /// Unlike most enums here, the two analytic option enums and AsientoFactura start at 0, so 0 is
    /// a real option and not an unset value.
    /// </summary>
    public enum ImportarAnaliticaAsientos
    {
        [System.ComponentModel.Description("Sólo en cuentas de grupos 6, 7 o con analítica configurada")]
        SoloCuentasGrupos67 = 0,
        [System.ComponentModel.Description("En todas las cuentas contables")]
        TodasCuentas = 1,
    }
    public enum AsignarCuentasPlanesAnaliticos
    {
        [System.ComponentModel.Description("Sólo en cuentas de grupos 6 y 7 según analítica en asientos")]
        SoloCuentasGrupos67 = 0,
        [System.ComponentModel.Description("En todas las cuentas contables según analítica en asientos")]
        TodasCuentas = 1,
        [System.ComponentModel.Description("No asignar analítica de asientos en ninguna cuenta contable")]
        NoAsignarCuentas = 2
    }
    public enum AsientoFactura
    {
        SinFactura = 0,
        Venta = 1,
        Compra = 2
    }
}
