using brinoria.interficies;
using System.Data;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    /// <summary>
    /// Data access for inventory items, identified throughout by account plus reference.
    /// </summary>
    public interface IPartidasDA : IBaseDA
    {
        /// <summary>
        /// Obtiene la referencia de la partida.
        /// </summary>
        /// <param name="tcCuenta">Cuenta</param>
        /// <returns>En caso de excepción devuelve cadena vacía</returns>
        string _Obtener_Numero_Referencia(string tcCuenta);

        /// <summary>
        /// Elimina las partidas de la base de datos.
        /// </summary>
        /// <param name="tcCuenta">Cuenta</param>
        /// <param name="tcReferencia">Referencia</param>
        /// <returns>Devuelve si ha borrado o no la partida</returns>
        bool _Delete(string tcCuenta, string tcReferencia);

        /// <summary>
        /// Salva el motivo de baja deseleccionada.
        /// </summary>
        /// <param name="tcCuenta">Cuenta</param>
        /// <param name="tcReferencia">Referencia</param>
        /// <param name="tcMotivoBaja">Motivo de la baja</param>
        /// <returns>true si guarda el motivo de baja, false en caso contrario</returns>
        bool _SaveMotivoBaja(string tcCuenta, string tcReferencia, string tcMotivoBaja);

        /// <summary>
        /// Establece el porcentaje contable y físcal a 0.
        /// </summary>
        bool _EstablecerPorcentajeContable(string tcCuenta, string tcReferencia);

        /// <summary>
        /// Actualiza la tabla de addon con el ClaveIdBien.
        /// </summary>
        /// <param name="tcClaveIdBien">ClaveIdBien</param>
        /// <returns>true si actualiza, false en caso contrario</returns>
        bool _UpdateCfgAddon(string tcClaveIdBien);

        /// <summary>
        /// Consulta las subcuentas de la referencia
        /// </summary>
        /// <param name="tcCuenta"></param>
        /// <param name="tcRefencia"></param>
        DataTable _SecundariasPartidaLinea(string tcCuenta, string tcRefencia);

        /// <summary>
        /// Si se ha cancelado una eliminación de una partida restamos el numero.
        /// </summary>
        /// <param name="tcClaveIdBien">tcClaveIdBien</param>
        /// <returns>true ok falso algún fallo</returns>
        bool _Resta_Numero_UpdateCfgAddon(string tcClaveIdBien);

        /// <summary>
        /// Consulta si una asiento esta agrupado.
        /// </summary>
        /// <param name="tcAsi">Número del asiento</param>
        /// <returns>Devuelve true si hay registros</returns>
        bool _PerteneceAsientoAgrupado(string tcAsi,int tnMes);

        /// <summary>
        /// Elimina el detalle del plan de amortización para las partidas de inventario 
        /// </summary>
        /// <param name="tcCuenta">Cuenta</param>
        /// <param name="tcReferencia">Referencia</param>
        /// <returns>Devuelve si ha borrado o no el plan de amortización</returns>
        bool _BorrarPlanAmortizacionFiscal(string tcCuenta, string tcReferencia);

        /// <summary>
        /// Elimina el detalle del plan de amortización para las partidas de inventario 
        /// </summary>
        /// <param name="tcCuenta">Cuenta</param>
        /// <param name="tcReferencia">Referencia</param>
        /// <returns>Devuelve si ha borrado o no el plan de amortización</returns>
        bool _BorrarPlanAmortizacionContable(string tcCuenta, string tcReferencia);

        /// <summary>
        /// Obtiene el contador y el prefijo de la configuración del addon.
        /// </summary>
        DataTable _ObtenerCfgAddon();

        /// <summary>
        /// Obtiene las partidas que tienen información el ClaveIdBien con el identificador del Addon
        /// </summary>
        /// <param name="lcPrefijoLike">Ejercicio fiscal de inventario</param>
        /// <returns>Datatable con las partidas encontradas</returns>
        DataTable ObtenerPartidasPorClaveId(string lcPrefijoLike = "");

        /// <summary>
        /// Verifica si hay partidas de las cuentas origén y actualiza con la cuenta destino
        /// </summary>
        /// <param name="lcOldCuenta">Cuenta origen</param>
        /// <param name="lcNewCuenta">Cuenta destino</param>
        /// <param name="lcOldReferencia">Referencia origen</param>
        /// <param name="lcNewReferencia">Referencia destino</param>
        bool _Cambio_Cuenta(string lcOldCuenta, string lcNewCuenta, string lcOldReferencia, string lcNewReferencia);

        /// <summary>
        /// Verifica que la cuenta origén y referencia existan como partida
        /// </summary>
        /// <param name="tcCuenta">Cuenta origén</param>
        /// <param name="tcReferencia">Referencia</param>
        DataTable _Existe_Partida(string tcCuenta, string tcReferencia);

        /// <summary>
        /// Obtenemos el histórico de la prorrata regularizada para esa cuenta referencia y ejercicio
        /// </summary>
        /// <param name="tcCuenta">Cuenta origén</param>
        /// <param name="tcReferencia">Referencia</param>
        DataTable _ObtenerHistoricoRegularizacion(string tcCuenta, string tcReferencia);

        /// <summary>
        /// Obtiene los datos del detalle iva de soportado
        /// </summary>
        /// <param name="tcEjercicio">Ejercicio</param>
        /// <param name="tcProveedor">Proveedor</param>
        /// <param name="tcFactura">Factura</param>
        DataTable _ObtenerDatosIVASopor(string tcEjercicio, string tcProveedor, string tcFactura);

        /// <summary>
        /// The entry is looked up by number within a single year.
        /// </summary>
        DataTable _ObtenerAsiCompra(string tcEjercicio,int tnNumeroAsiento);

        /// <summary>
        /// Returns whether the given entry exists for that company and year.
        /// </summary>
        bool ExisteAsiento(string empresa, string ejercicio, string idAsiento);

        /// <summary>
        /// Detects a purchase invoice already recorded for the same supplier.
        /// </summary>
        bool EsFacturaDuplicada(string tcFacturaCompra, string tcProveedor);

        /// <summary>
        /// Counterpart of the input-VAT query, for output VAT by customer and invoice.
        /// </summary>
        DataTable _ObtenerDatosIVAReper(string tcEjercicio, string tcCliente,string tcFactura);
    }
}
