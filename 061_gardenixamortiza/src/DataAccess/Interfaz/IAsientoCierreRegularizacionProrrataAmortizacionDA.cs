/*
 * Declares the data-access contract, built on IBaseDA, for closing entries that adjust the VAT
 * prorrata of inventory items. Most members are keyed by company, account, reference and a
 * fiscal-year string, and some also take a split-fiscal-year flag. The members read VAT periods,
 * earlier entries, calculation data, invoices and prorrata history. Others insert or delete
 * closing entries and update prorrata percentages, returning a success flag.
 */
using brinoria.interficies;
using System;
using System.Data;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    public interface IAsientoCierreRegularizacionProrrataAmortizacionDA : IBaseDA
    {
        /// <summary>
        /// Returns the VAT periods as a single string rather than a table.
        /// </summary>
        string ConsultarPeriodosIva(string tcEmpresa, string tcAny, bool tlEjercicioPartido);

        bool EsUltimoPeriodo(string tcEmpresa, string tcAny, DateTime tdFechaAsiento, bool tlEjercicioPartido);

        DataTable ObtenerAsientosGeneradosAnteriormente(string tcEmpresa, string tcAny, string tcCuenta, string tcReferencia);

        bool EliminarAsientoCierre(string tcEmpresa, string tcCuenta, string tcReferencia, string tcAny);

        bool InsertarAsientoCierre(string tcEmpresa, string tcCuenta, string tcReferencia, string tcAsi, string tcAny);

        /// <summary>
        /// Takes the period as a start and end date, unlike the insert and delete members, which
        /// take a year string.
        /// </summary>
        bool ActualizarPorcentajeProrrata(string tcEmpresa, string tcCuenta, string tcReferencia, decimal tnProrrataDefinitivo, DateTime tdPeriodoIni, DateTime tdPeriodoFin);

        /// <summary>
        /// The string array it returns has the same type as the tcEjercicios argument of
        /// ObtenerDatosCalculo.
        /// </summary>
        string[] ObtenerEjerciciosConsulta(string tcAny, bool tlEjercicioPartido);

        DataTable ObtenerDatosCalculo(string tcEmpresa,
                                    DateTime tdFechaIni,
                                    DateTime tdFechaFin,
                                    bool tlMostrarPartidasBaja,
                                    string[] tcEjercicios);

        DataTable BuscarFacturaCompraRECC(string tcEmpresa,
                                         string tcCuenta,
                                         string tcNumFra,
                                         System.DateTime tdPeriodoIni,
                                         System.DateTime tdPeriodoFin);

        DataTable ObtenerDatosIvaCJSopor(string tcAsi);

        /// <summary>
        /// Returns the entry number as a string, the same type as tcAsi in InsertarAsientoCierre
        /// and ObtenerDatosIvaCJSopor.
        /// </summary>
        string ObtenerAsientoCierre(string tcEmpresa, string tcCuenta, string tcReferencia, string tcAny);

        DataTable ObtenerHistoricoPorcentajeProrrata(string tcEmpresa, DateTime tdFecha);

        bool ActualizarPorrataPrcEmpresa(string tcEmpresa, decimal tnProrrataDefinitivo);

        /// <summary>
        /// Only tdFinProrrat and tdFfiProrrat accept null; the other date is required.
        /// </summary>
        bool InsertarHistoricoPrcProrrata(
            string tcEmpresa,
            string tcAny,
            DateTime tdFecha,
            string tcHora,
            bool tlAplicarAnterior,
            DateTime? tdFinProrrat,
            bool tlBajaAnterior,
            DateTime? tdFfiProrrat,
            int tnTipoProrrata,
            decimal tnProrrataDefinitivo);

    }
}
