namespace brinoria.interficies
{
    /// <summary>
    /// Lets an add-on take over the lock and update checks for batch lines on sales documents.
    /// </summary>
    public interface IExtensionesAddonsLoteDocVenta
    {
        /// <param name="readonlyAddon"> Si devuelve false, para que mi control esté en readonly. </param>
        bool AsumirComprobarBloqueosReadOnly(object linea, out bool readonlyAddon);
        /// <param name="permitir"> Si devuelve false, para que no me permita actualizar el documento de origen, estando ya actualizado en un TRelLote. </param>
        bool AsumirPermitirActualizarDocumentoOrigen(object linea, out bool permitir);
    }
}
