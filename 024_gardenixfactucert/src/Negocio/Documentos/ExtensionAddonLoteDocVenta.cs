using brinoria.interficies;
using static brinoria.docsven.Docsven;
using brinoria.docsven;
using brinoria.docventatpv;

namespace gardenix.factucert.Negocio.Documentos
{

    /// <summary>
    /// Takes charge of a sales document line only when its document is an invoice, or a till ticket
    /// whose header already names an invoice; every other line is left to the default handling.
    /// </summary>
    public class ExtensionAddonLoteDocVenta : IExtensionesAddonsLoteDocVenta
   	{
        // Permite al Addon indicar si una línea de documento debe aparecer en modo solo-lectura
        /// <summary>
        /// Método que puede devolver que el addon indicara o no que la línea puede editarse
        /// </summary>
        /// <param name="linea"></param>
        /// <param name="readonlyAddon"></param>
        /// <returns></returns>

        public bool AsumirComprobarBloqueosReadOnly(dynamic linea, out bool readonlyAddon)
        {
            // The out value is set before any test because it must be assigned on every path,
            // including when false is returned.
            readonlyAddon = false;
            if (linea != null && linea is IDocVentaLin)
            {
                // The same condition guards both methods, so a line this class takes charge of is
                // always editable and never updates its source document.
                if (linea.DocVenta != null
                    && (linea.DocVenta is obveVanFRA
                    || (linea.DocVenta is obveVanTPV
                    && !string.IsNullOrWhiteSpace(linea.DocVenta._Cabecera._Factura))))
                {
                    readonlyAddon = false;
                    return true;
                }
            }

            // Returning false means the out value is ignored and the default check applies.
            return false;
        }


        /// <summary>
        /// Método que avisará de si el addon permite actualizar el documento origen o no
        /// </summary>
        /// <param name="linea"></param>
        /// <param name="permitir"></param>
        /// <returns></returns>
        public bool AsumirPermitirActualizarDocumentoOrigen(dynamic linea, out bool permitir)
        {
            // Defaults to allowing the update; the value only counts when the method returns true.
            permitir = true;
            if (linea != null && linea is IDocVentaLin)
            {
                if (linea.DocVenta != null
                    && (linea.DocVenta is obveVanFRA
                    || (linea.DocVenta is obveVanTPV
                    && !string.IsNullOrWhiteSpace(linea.DocVenta._Cabecera._Factura))))
                {
                    permitir = false;
                    return true;
                }
            }

            return false;
        }

    }
}
