/// <summary>
/// Interfaz de la clase ModeloFiscalLibrosBaseDA
/// </summary>

namespace CallaBex.S50.Modelos.DataAccess.Interfaz
{
    using System.Data;

    /// <summary>
    /// Interfaz base para los DataAccess de los modelos fiscales.
    /// </summary>
    public interface IModeloFiscalLibrosBaseDA : brinoria.interficies.IBaseDA
    {
        /// <summary>
        /// Método que realiza la consulta del IVA soportado/recibidas.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de los iva soportado.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaIVASoportado(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta de las bajas del IVA soportado/recibidas.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de las bajas del iva soportado.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaBajasIVASopor(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta del IVA repercutido/emitidas.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de los iva repercutido.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaIVARepercutido(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta de las bajas del IVA repercutido/emitidas.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de las bajas del iva repercutido.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaBajasIVAReper(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta del IVA exento/IVA de las operaciones exentas sin derecho a deducción.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos del IVA exento.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaIVAExento(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta de las bajas del IVA exento/IVA de las operaciones exentas sin derecho a deducción.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de las bajas del IVA exento.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <param name="toParametros">Valores de la consulta (fechas del periodo).</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaBajasIVAExen(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla,
            System.Collections.Generic.List<brinoria.db.DB.QueryParams> toParametros);

        /// <summary>
        /// Método que realiza la consulta de los suministros de cobros.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de los suministros de cobros.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaCobrosRECC(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta de las bajas del suministros de cobros.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de las bajas del suministros de cobros.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaBajasCobrosRECC(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta de los suministros de pagos.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de los suministros de pagos.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaPagosRECC(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta de las bajas de los suministros de pagos.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de las bajas del suministros de pagos.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaBajasPagosRECC(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta de los cobros en metálico.
        /// </summary>
        /// <param name="tdtDatos">DataTable con los datos de los cobros en metálico.</param>
        /// <param name="tcEjercicio">Ejercicio a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaCobrosEnMetalico(
            ref DataTable tdtDatos,
            string tcEjercicio,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta del historial de los cobros en metálico.
        /// </summary>
        /// <param name="tcConsulta">Consulta de sql.</param>
        /// <param name="tdtDatos">DataTable con los datos del historial del metálico.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>Un true o false dependiendo de si se ha cargado bien o no.</returns>
        bool ConsultaDatosHistorialMetalico(
            string tcConsulta,
            ref DataTable tdtDatos,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta del historial de estados de las operaciones de seguros.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los estados enviados.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <param name="toParametros">Valores de la consulta.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaDatosHistorialOperacionesSeguros(
            string tcConsulta,
            ref DataTable tdtDatos,
            string tcPantalla,
            System.Collections.Generic.List<brinoria.db.DB.QueryParams> toParametros);

        /// <summary>
        /// Método que realiza la consulta de los bienes de inversión.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de las bienes de inversión.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <param name="toParametros">Valores de la consulta (ejercicio y fechas).</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaBienesInversion(
            string tcConsulta,
            ref DataTable tdtDatos,
            string tcPantalla,
            System.Collections.Generic.List<brinoria.db.DB.QueryParams> toParametros);

        /// <summary>
        /// Método que realiza la consulta del IVA exento/IVA de las operaciones EOS.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos del IVA exento.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaEOS(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);

        /// <summary>
        /// Método que realiza la consulta de las bajas del IVA exento/IVA de las operaciones EOS.
        /// </summary>
        /// <param name="tcConsulta">Consulta sql.</param>
        /// <param name="tdtDatos">DataTable con los datos de las bajas del IVA exento.</param>
        /// <param name="tcEjercicios">Array con los ejercicios a consultar.</param>
        /// <param name="tcPantalla">Texto de Id de referencia de la pantalla.</param>
        /// <returns>True o false en función de si se carga</returns>
        bool ConsultaBajasEOS(
            string tcConsulta,
            ref DataTable tdtDatos,
            string[] tcEjercicios,
            string tcPantalla);
    }
}
