
/*
 * Tells the sales document's addons that a line has been moved or renumbered, acting only on the
 * After pass. Each method loops over the entries in _oDocVentaRef._Addons, casts each value to
 * IExtensionDocVentaDocumento and skips null ones. The TPV move overload renumbers this line's
 * addon extensions before calling each addon's own move handler. The renumbering method finds this
 * line's extension in each addon and gives it the new number.
 */
using brinoria.docventatpv;









using brinoria.docsven;


using brinoria.ewbase;





















using brinoria.interficies;








using System.Collections.Generic;





using System.Runtime.CompilerServices;


using System.Windows.Forms;






namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            protected internal void _Addons_MoverLinea(TipoExecute teBeforeAfter, int tnLineaAnt, int tnLineaDestino)
            {
                // Invoices return at once, so no addon hears about the move, on either pass.
                if (_oDocVentaRef._TipoDocumento == eTipoDocumento.FacturaVenta) return;

                if (teBeforeAfter == TipoExecute.After)
                {
                    foreach (KeyValuePair<string, object> objEntry in _oDocVentaRef._Addons)
                    {
                        // The explicit cast throws InvalidCastException if a non-null entry holds
                        // another type. A null entry passes the cast and is skipped on the next
                        // line.
                        IExtensionDocVentaDocumento objAdd = (IExtensionDocVentaDocumento)objEntry.Value;
                        if (objAdd != null) objAdd._LineaMover(tnLineaAnt, tnLineaDestino);
                    }
                }
            }

            protected internal void _Addons_MoverLinea(TipoExecute teBeforeAfter, obveVanLinTPV toLinAlb, int tnLineaAnt, int tnLineaDestino)
            {
                if (teBeforeAfter == TipoExecute.After)
                {
                    foreach (KeyValuePair<string, object> objEntry in _oDocVentaRef._Addons)
                    {
                        IExtensionDocVentaDocumento objAdd = (IExtensionDocVentaDocumento)objEntry.Value;
                        if (objAdd != null)
                        {
                            // This runs once per non-null addon, and each run loops over every
                            // addon. With three addons, each line extension is renumbered three
                            // times before the last addon's move handler is called.
                            _Addons_Cambio_Numero_Linea(TipoExecute.After, tnLineaAnt, tnLineaDestino);
                            objAdd._LineaMover(toLinAlb, tnLineaAnt, tnLineaDestino);
                        }
                    }
                }
            }

            protected internal void _Addons_Cambio_Numero_Linea(TipoExecute teBeforeAfter, int lnOldLinea, int lnNewLinea)
            {
                if (teBeforeAfter == TipoExecute.After)
                {
                    foreach (KeyValuePair<string, object> objEntry in _oDocVentaRef._Addons)
                    {
                        IExtensionDocVentaDocumento objAdd = (IExtensionDocVentaDocumento)objEntry.Value;
                        if (objAdd != null)
                        {
                            // An addon may keep no extension for this line. A null result then
                            // leaves nothing to renumber.
                            IExtensionDocsDocumentoLinea iEx = objAdd._Get_Linea_Ext(this);
                            if (iEx != null) iEx._Cambio_Numero_Linea(lnNewLinea);
                        }
                    }
                }
            }
        }
    }
}
