// Written from its caller (Docsven.LineaMoverLineas.cs, MoverLineas): the sales twin of the purchase line's
// method of the same name (docscompra/DocsCompra.LineaEnEscandallo.cs).
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Returns true when the line may not be moved to rowIndexDestino because that row is
            /// inside the group of a bundle's head line (the user is told which one); tlSubir is
            /// true when moving upward.
            /// </summary>
            private bool LineaEnEscandallo(bool tlSubir, int rowIndexDestino)
            {
                obveVanLin loPrincipal = (obveVanLin)_oDocVentaRef._LineaPrincipal(_oDocVentaRef._Lineas[rowIndexDestino]._Escandal, _oDocVentaRef._Lineas[rowIndexDestino]._Linea);
                if (loPrincipal == null)
                    loPrincipal = (obveVanLin)_oDocVentaRef._Lineas[rowIndexDestino];

                List<IDocVentaLin> loRelacionadas = loPrincipal.LineasRelacionadas();
                if (loRelacionadas != null && loRelacionadas.Count > 0)
                {
                    int lnPrimera = loPrincipal._Linea;
                    int lnUltima = loRelacionadas.Max(l => l._Linea);
                    int lnDestino = _oDocVentaRef._Lineas[rowIndexDestino]._Linea;

                    if ((lnPrimera < lnDestino && lnDestino < lnUltima) || (tlSubir && lnDestino == lnUltima) || (!tlSubir && lnDestino == lnPrimera))
                    {
                        _oDocVentaRef._MessageBox("No es posible mover la línea a esta posición porque el registro esta relacionado con la definición '" + loPrincipal._Definicion.Trim() + "'. ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
