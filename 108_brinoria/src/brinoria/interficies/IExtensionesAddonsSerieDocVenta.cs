namespace brinoria.interficies
{
    /// <summary>
    /// Lets an add-on take over the lock and update checks for serial-number lines on sales
    /// documents.
    /// </summary>
    public interface IExtensionesAddonsSerieDocVenta
    {
        /// <param name="readonlyAddon"> Si devuelve false, para que mi control esté en readonly. </param>
        bool AsumirComprobarBloqueosReadOnly(object linea, out bool readonlyAddon);
        /// <param name="permitir"> Si devuelve false, para que no me permita actualizar el documento de origen, estando ya actualizado en un TRelSerie. </param>
        bool AsumirPermitirActualizarDocumentoOrigen(object linea, out bool permitir);
    }
}
