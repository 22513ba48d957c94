using brinoria.interficies;

namespace gardenix.factucert.Negocio.Documentos
{
    /// <summary>
    /// Implementación de las extensiones de serie de documento de venta para FACTUCERT.
    /// </summary>
    public class ExtensionAddonSerieDocVenta : IExtensionesAddonsSerieDocVenta
    {
        #region IExtensionesAddonsSerieDocVenta

        /// <summary>
        /// Asume las comprobaciones de línea de documento de venta respecto a la propiedad ReadOnly de los datos del addon.
        /// Solo aplica a líneas de FACTURAS de venta o de tickets TPV con factura: en ellas el addon no queda en ReadOnly.
        /// </summary>
        /// <param name="linea">El objeto de línea de documento de venta.</param>
        /// <param name="readonlyAddon"> indica si el addon está en ReadOnly o no.</param>
        /// <returns>Devuelve true si asume el método (se asume y se informa readonlyAddon), false en caso contrario.</returns>
        public bool AsumirComprobarBloqueosReadOnly(dynamic linea, out bool readonlyAddon)
        {
            // Out parameters must be assigned on every path, including the early false return.
            readonlyAddon = false;

            // Short-circuit order matters: with dynamic, each check runs only after the previous
            // one holds, so DocVenta is never read on a null line and _Cabecera._Factura is only
            // read on a TPV ticket.
            if (linea != null && linea is brinoria.docsven.Docsven.IDocVentaLin
                                && linea.DocVenta != null
                                && (linea.DocVenta is brinoria.docsven.obveVanFRA
                                    || (linea.DocVenta is brinoria.docventatpv.obveVanTPV
                                        && !string.IsNullOrWhiteSpace(linea.DocVenta._Cabecera._Factura))))
            {
                // No tocar nada en FRA
                readonlyAddon = false;
                // Returning true means this add-on takes over the check; readonlyAddon false keeps
                // the line editable.
                return true;
            }

            // False leaves the decision to the default handling; the out value is not meant to be
            // used.
            return false;
        }


        /// <summary>
        /// Same line filter as AsumirComprobarBloqueosReadOnly; keep both conditions identical so
        /// editable lines and blocked origin updates apply to the same documents.
        /// </summary>
        public bool AsumirPermitirActualizarDocumentoOrigen(dynamic linea, out bool permitir)
        {
            permitir = true;

            if (linea != null && linea is brinoria.docsven.Docsven.IDocVentaLin
                                && linea.DocVenta != null
                                && (linea.DocVenta is brinoria.docsven.obveVanFRA
                                    || (linea.DocVenta is brinoria.docventatpv.obveVanTPV
                                        && !string.IsNullOrWhiteSpace(linea.DocVenta._Cabecera._Factura))))
            {
                // No actualizar en FRAS
                permitir = false;
                // Claims the decision and forbids updating the source document.
                return true;
            }

            return false;
        }

        #endregion IExtensionesAddonsSerieDocVenta
    }
}
