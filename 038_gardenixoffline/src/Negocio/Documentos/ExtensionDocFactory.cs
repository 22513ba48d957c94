/*
 * Maps each ExtensionsDoc value to an extension object resolved from the dependency injector.
 * Callers choose the value, pass the running process, and cast the returned object to the type
 * they expect; for example, facturacompra yields ExtensionDocFactCompra. The running process is
 * used only by the asientos case.
 */
using gardenix.offline.Negocio.Mantes;
using brinoria.@global.DependencyInjection;

namespace gardenix.offline.Negocio.Documentos
{
    class ExtensionDocFactory
    {
        /// <summary>
        /// One value per kind of document or process; each named value has a matching case in
        /// GetExtensionDoc. The values take their integers from their order, so reordering them
        /// changes the numbers behind any value cast from an int.
        /// </summary>
        public enum ExtensionsDoc
        {
            presupuestoventa,
            pedidoventa,
            depositoventa,
            albaranventa,
            facturaventa,
            asientos,
            albarancompra,
            pedidocompra,
            depositocompra,
            facturacompra,
            stockini,
            stockalbregulari,
            stockalbtraspaso,
            stockinventario,
            solicitudmaterial,
            arqueotpv
        }

        /// <summary>
        /// Returns whatever the injector supplies for the chosen type. A value outside the named
        /// ones, such as (ExtensionsDoc)99, matches no case, so the method returns null.
        /// </summary>
        public object GetExtensionDoc(ExtensionsDoc extension
                                    , brinoria.ewbase.ProcesosEnEjecucion tipoProceso)
        {
            object extensionDoc = null;
            switch (extension)
            {
                case ExtensionsDoc.arqueotpv:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ManteExtArqueos>();
                    break;
                case ExtensionsDoc.presupuestoventa:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocPresuVenta>();
                    break;
                case ExtensionsDoc.pedidoventa:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocPedVenta>();
                    break;
                case ExtensionsDoc.depositoventa:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocDepoVenta>();
                    break;
                case ExtensionsDoc.albaranventa:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocAlbVenta>();
                    break;
                case ExtensionsDoc.facturaventa:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocFactVenta>();
                    break;
                case ExtensionsDoc.asientos:
                    // The only case that uses tipoProceso: its enum name is passed to Retrieve as
                    // a string argument alongside the type.
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionAsientos>(tipoProceso.ToString());
                    break;
                case ExtensionsDoc.albarancompra:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocAlbCompra>();
                    break;
                case ExtensionsDoc.pedidocompra:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocPedCompra>();
                    break;
                case ExtensionsDoc.depositocompra:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocDepoCompra>();
                    break;
                case ExtensionsDoc.facturacompra:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocFactCompra>();
                    break;
                case ExtensionsDoc.stockini:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocStockIni>();
                    break;
                case ExtensionsDoc.stockalbregulari:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocAlbRegulari>();
                    break;
                case ExtensionsDoc.stockalbtraspaso:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocAlbTraspaso>();
                    break;
                case ExtensionsDoc.stockinventario:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocStockInventario>();
                    break;
                case ExtensionsDoc.solicitudmaterial:
                    extensionDoc = DependencyInjector.Instance.Retrieve<ExtensionDocPedInt>();
                    break;
            }

            return extensionDoc;
        }
    }
}
