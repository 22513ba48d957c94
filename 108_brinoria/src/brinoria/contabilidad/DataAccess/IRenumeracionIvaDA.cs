using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.contabilidad.DataAccess
{
    /// <summary>
    /// Builds the SQL text for renumbering VAT register rows, and runs it. The Get methods only
    /// return the query. ExecuteUpdate is the step that applies a query to the given fiscal years.
    /// </summary>
    public interface IRegistroIvaRenumerableDA
    {
        /// <summary>
        /// Devuelve la query para realizar la actualización de los registros que se reenumeran en IVA soportado.
        /// </summary>
        /// <param name="newOrden">nuevo valor para el campo ORDEN</param>
        /// <param name="asi">código de asiento a buscar</param>
        /// <returns>Devuelve la query solicitada.</returns>
        string GetQueryIvaSopor(int newOrden, string asi);

        /// <summary>
        /// Devuelve la query para realizar la actualización de los registros que se reenumeran en IVA soportado 
        /// con tratamiento de entrega en puerto franco.
        /// </summary>
        /// <param name="newOrden">nuevo valor para el campo ORDEN</param>
        /// <param name="longitud">longitud del campo número de factura (variable)</param>
        /// <param name="empresa">código de la empresa</param>
        /// <param name="numFra">código de la factura</param>
        /// <param name="cuenta">cuenta a buscar</param>
        /// <returns>Devuelve la query solicitada.</returns>
        string GetQueryFracee(int newOrden, int longitud, string empresa, string numFra, string cuenta);

        /// <summary>
        /// Obtiene la query para realizar la actualización de los registros que se reenumeran en IVA repercutido.
        /// </summary>
        /// <param name="newOrden">nuevo valor para el campo ORDEN</param>
        /// <param name="longitud">longitud del campo número de factura (variable)</param>
        /// <param name="asiReper">código de cuenta donde el ASI_REPER = cuenta</param>
        /// <returns>Devuelve la query solicitada.</returns>
        string GetQueryIvaReper(int newOrden, int longitud, string asiReper);

        /// <summary>
        /// Ejecuta el update sobre las tablas seleccionadas.
        /// Aqui es donde se ejecuta la query, para ello se pueden en funcionamiento tres variables booleanas:
        /// 
        /// tlIvaSoportado = true, se ejecuta el update sobre la tabla IVA_SOPOR
        /// tlIvaRepercutido = true, se ejecuta el update sobre la tabla IVA_REPER
        /// tlFracee = true, se ejecuta el update también sobre la tabla FRACEE (éste es para facturas recibidas en puerto libre).
        /// </summary>
        /// <param name="tcSql"></param>
        /// <param name="tcEjercicios"></param>
        /// <returns></returns>
        bool ExecuteUpdate(string tcSql, string[] tcEjercicios);
    }

    /// <summary>
    /// Data access for the VAT renumbering process. It covers which fiscal years are involved, a
    /// backup before changing data, checks on settled periods, and the normal, intra-community and
    /// special-series order counters.
    /// </summary>
    public interface IRenumeracionIvaDA : IBaseDA
    {
        /// <summary>
        /// ejercicioPartido selects handling of a fiscal year that does not coincide with the
        /// calendar year. ejercicioInvocacion is the year the process is started from.
        /// </summary>
        IEnumerable<string> GetEjercicios(bool ejercicioPartido, string ejercicioInvocacion);
        /// <summary>
        /// Backup of the company data for the given year, written under nombreDestino. The result
        /// tells whether it succeeded.
        /// </summary>
        bool RealizarCopiaDeSeguridad(string nombreDestino, string codigoEmpresa, string tcEjercicio);
        /// <summary>
        /// These two checks distinguish all periods settled from at least one settled, which
        /// callers can use to decide whether renumbering may proceed.
        /// </summary>
        bool TodosLosPeriodosLiquidados();
        bool AlgunPeriodoLiquidado();
        /// <summary>
        /// ExisteEjercicioAnterior should be checked before GetEjercicioAnterior, whose result for
        /// a first year is not defined here.
        /// </summary>
        bool ExisteEjercicioAnterior(string tcEjercicio);
        string GetEjercicioAnterior(string ejercicio);

        /// <summary>
        /// Three counters are kept apart. Normal, intra-community and special ones keyed by series
        /// each need their own update after renumbering.
        /// </summary>
        void ActualizarContadorNormal(int contador, string empresa, string ejercicio);
        void ActualizarContadorComunitario(int contador, string empresa, string ejercicio);
        void ActualizarContadorEspecial(int contador, string empresa, string serie, string ejercicio);

        /// <summary>
        /// Each Load has an "Anterior" variant for the previous year and an "EjercicioPartido"
        /// variant with desplazamientoInverso. Together they let numbering continue from where the
        /// earlier year ended.
        /// </summary>
        int LoadContadorOrdenNormal(string ejercicio, string empresa); // LibroRegistroIvaDA:: -> LoadOrdenNormal
        int LoadContadorOrdenNormalAnterior(string ejercicio, string empresa); // LibroRegistroIvaDA:: -> LoadOrdenNormalAnterior
        int LoadContadorOrdenNormalAnteriorEjercicioPartido(bool desplazamientoInverso, string ejercicio, string empresa); // LibroRegistroIvaDA:: -> LoadOrdenNormalAnterior
        int LoadContadorOrdenComunitario(string ejercicio, string empresa); // LibroRegistroIvaDA:: -> LoadOrdenComunitario
        int LoadContadorOrdenComunitarioAnterior(string ejercicio, string empresa); // LibroRegistroIvaDA:: -> LoadOrdenComunitarioAnterior
        int LoadContadorOrdenComunitarioAnteriorEjercicioPartido(bool desplazamientoInverso, string ejercicio, string empresa); // LibroRegistroIvaDA:: -> LoadOrdenComunitarioAnterior
        /// <summary>
        /// Special counters are keyed also by serie, unlike the normal and intra-community ones.
        /// </summary>
        int LoadContadorOrdenEspecial(string ejercicio, string empresa, string serie);
        int LoadContadorOrdenEspecialAnterior(string ejercicio, string empresa, string serie);
        int LoadContadorOrdenEspecialAnteriorEjercicioPartido(bool desplazamientoInverso, string ejercicio, string empresa, string serie);

        /// <summary>
        /// When tlFiltroInicioPeriodo is true, inicioPeriodo restricts the rows to those from that
        /// period start. renumerarIVAcomunitario includes intra-community records.
        /// </summary>
        DataTable ObtenerRegistrosRenumerables(string ejercicio, string empresa, bool renumerarIVAcomunitario, bool tlFiltroInicioPeriodo, DateTime inicioPeriodo);
    }
}
