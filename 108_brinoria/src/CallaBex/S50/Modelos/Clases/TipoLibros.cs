/*
 * Lists the kinds of record book the models handle, numbered 1 to 9 without gaps, each with a
 * Description attribute giving its Spanish title.
 */
namespace CallaBex.S50.Modelos.Clases
{
    using System.ComponentModel;

    /// <summary>
    /// Enumero de los tipos de libros que hay.
    /// </summary>
    public enum TipoLibros
    {
        [Description("Libro facturas emitidas")]
        LibroEmitidas = 1,
        [Description("Libro facturas recibidas")]
        LibroRecibidas = 2,
        [Description("Libro determinadas operaciones intracomunitarias")]
        LibroDetOperIntracomunitarias = 3,
        /// <summary>
        /// Four descriptions are marked Anual: investment goods, insurance, cash collections and
        /// business premises leases. Entries 5 and 6 are the RECC collection and payment supplies.
        /// </summary>
        [Description("Libro bienes de inversión (Anual)")]
        LibroBienesInversion = 4,
        [Description("Suministro de cobro (RECC)")]
        LibroCobrosRECC = 5,
        [Description("Suministro de pago (RECC)")]
        LibroPagosRECC = 6,
        [Description("Libro de operaciones de seguros (Anual)")]
        LibroSeguros = 7,
        [Description("Libro de cobros en metálico (Anual)")]
        LibroCobrosEnMetalico = 8,
        [Description("Libro de arrendamiento local negocio (Anual)")]
        LibroArrendamientosLocalNegocio = 9,
    }
}
