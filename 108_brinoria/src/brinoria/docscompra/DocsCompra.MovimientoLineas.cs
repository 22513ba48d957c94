/*
 * Moves a purchase document line within its owning document's line list: down one step, to the
 * start or to the end. Each move ends in _LineaMover, which hands the target index to MoverLineas.
 * Moving down requires a following line, and when related lines exist it steps past the last of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        /// <summary>
        /// Línea de un documento de compra
        /// </summary>
        public partial class ewDocCompraLin : IDocCompraLin, ILineaOrdenable
        {
            #region Line Move

            public bool _LineaBajar()
            {
                int index = (int)_oDocumentoRef._Lineas.IndexOf(this);
                // A following line must exist: with 5 lines, index 3 passes (5 <= 5), while index
                // 4, the last, returns false.
                if (index >= 0 && index + 1 + 1 <= _oDocumentoRef._Lineas.Count)
                {
                    //Con líneas relacionadas se toma como referencia la última de ellas
                    List<IDocCompraLin> relacionadas = LineasRelacionadas();
                    if (relacionadas.Count > 0)
                    {
                        // The related line with the highest _Linea becomes the reference.
                        IDocCompraLin linea = relacionadas.OrderByDescending(l => l._Linea).FirstOrDefault();
                        index = (int)_oDocumentoRef._Lineas.IndexOf(linea);
                        if (!(index >= 0 && index + 1 + 1 <= _oDocumentoRef._Lineas.Count))
                        {
                            return false;
                        }
                    }
                    // The target is one position past the reference line.
                    return _LineaMover(index + 1);
                }
                return false;
            }

            public bool _LineaPrincipio()
            {
                return _LineaMover(0);

            }

            public bool _LineaFinal()
            {
                int index = (int)(_oDocumentoRef._Lineas.Count - 1);
                return _LineaMover(index);
            }

            public virtual bool _LineaMover(int rowIndexDestino)
            {
                return this.MoverLineas(rowIndexDestino, true);
            }

            #endregion

        }
    }
}
