using System.Collections.Generic;

namespace brinoria.interficies
{
    /// <summary>
    /// Card terminal contract.
    /// </summary>
    public interface IDatafono
    {
        /// <summary>
        /// Contenido de la última excepción controlada en los métodos públicos implementados.
        /// </summary>
        string _Mensaje_Error { get; set; }

        /// <summary>
        /// Obtiene o asigna un indicador que informa sobre si se imprime o no se imprime en esa ocasión el comprobante que genera el datáfono en toda operación.
        /// </summary>
        /// <remarks>.F.: El datáfono no imprime el comprobante.                    .T.: El datáfono imprime el comprobante.</remarks>
        bool _Imprimir { get; set; }

        /// <summary>
        /// Procesa los cobros de las líneas de la colección de movimientos de caja.
        /// </summary>
        /// <param name="tlisMovCajaLineas">Colección de líneas de movimientos de caja.</param>
        /// <returns>.F.: Si se producen errores en el procesamiento de los cobros.                .T.: Si no se produce ningún error en el procesamiento de los cobros.</returns>
        /// <remarks>Si el código de formas de cobro está en blanco se obtiene siguiendo los siguientes criterios: 1.- Si una línea tiene metálico se le asocia la orden 0 más el código de la forma del cobro activo. 2.- En caso contrario si existe la orden 1, se le pone el código en que tenga valor la orden. 3- Si no existe la orden la orden 0 más el código de la forma del cobro activo y se genera un pagaré por el importe correspondiente a la línea.</remarks>
        bool _ProcesarCobro(List<IMovCajaLinea> tlisMovCajaLineas);

        /// <summary>
        /// Obtiene del datáfono la formas de cobro, el importe y en su caso la cantidad a devolver para la línea de movimiento de caja.
        /// </summary>
        /// <param name="mvlItem">Línea de movimiento de caja </param>
        /// <param name="tcFormasCobro">Parámetro en el que se devuelven las líneas de cobro tratadas: Separador con # ([OrdenCobro]:[CodigoFormaCobro]#[OrdenCobro]:[CodigoFormaCobro]).</param>
        /// <param name="tcImporteCobro">Parámetro en el que se devuelven los importes de las formas de cobro tratadas: Separador con # ([OrdenCobro]:[ImporteCobro]#[OrdenCobro]:[ImporteCobro]).</param>
        /// <param name="tcDevolucion">Parámetro en el que se devuelve la cantirdad a entregar en caso de pagare en metálico.</param>
        /// <returns>.F.: Se produce algún error al obtener la información del datáfono.                .T.: Si no se produce ningún error al obtener la información del datáfono.</returns>
        /// <remarks>Si el código de formas de cobro está en blanco se obtiene siguiendo los siguientes criterios: 1.- Si una línea tiene metálico se le asocia la orden 0 más el código de la forma del cobro activo. 2.- En caso contrario si existe la orden 1, se le pone el código en que tenga valor la orden. 3- Si no existe la orden la orden 0 más el código de la forma del cobro activo y se genera un pagaré por el importe correspondiente a la línea.</remarks>
        bool _ObtenerDatosCobro(IMovCajaLinea mvlItem, ref string tcFormasCobro, ref string tcImporteCobro, ref string tcDevolucion);

        /// <summary>
        /// Imprime la copia del comprobante de una operación realizada en el datáfono siempre que exista el comprobante de esa línea.
        /// </summary>
        /// <param name="mvlItem">Línea del movimiento de caja del que se quiere imprimir el comprobante de la operación de cobro.</param>
        /// <returns>.F.: En caso de producirse algún error</returns>
        bool _ImprimirComprobanteOperacionCobro(IMovCajaLinea mvlItem);
    }
}
