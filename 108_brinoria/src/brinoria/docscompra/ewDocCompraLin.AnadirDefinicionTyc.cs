/*
 * Spreads the definitions of a list of purchase lines over one existing line and over newly added
 * document lines. The first entry's definition goes onto the given line. Each later entry gets a
 * new line from the referenced document, carrying a shared description and that entry's
 * definition. An empty list changes nothing.
 */
using brinoria.interficies;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    /// <summary>
    /// Description of DocsCompra.
    /// </summary>
    public partial class DocsCompra
    {
        /// <summary>
        /// LINEAS DE Compra
        /// </summary>
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            void AñadirDefinicionTyc(List<IDocCompraLin> tstlineas, dynamic toLin)
            {
                dynamic objetoOnX = null;
                if (tstlineas.Count > 0)
                {
                    string descripcion = toLin._Escandal;
                    // With a single entry no line is added, so the current text stays on the given
                    // line; otherwise that text is cleared first, so the call below runs with it
                    // empty.
                    if (tstlineas.Count > 1)
                    {
                        toLin._Escandal = "";
                        descripcion = toLin.AsiAmpliacionDefinicion();
                    }
                    bool DefinicionAnyadida = false;
                    foreach (IDocCompraLin doco in tstlineas)
                    {
                        if (!DefinicionAnyadida)
                        {
                            toLin._Definicion = doco._Definicion;
                            DefinicionAnyadida = true;
                        }
                        else
                        {
                            objetoOnX = ((dynamic)_oDocumentoRef)._AddLinea();
                            objetoOnX._Escandal = descripcion;
                            objetoOnX._Definicion = doco._Definicion;
                        }
                    }
                }
            }
        }
    }
}
