/*
 * Holds the cost of a sales document line: setting it tells the owning document when the value
 * changes, and a zero cost is replaced by the article's escandallo cost.
 */
using System.Data.OleDb;

using brinoria.ewbase;
using brinoria.articulo;
using brinoria.interficies;

// obveVanLin
// Documentos linea
namespace brinoria.docsven {
    partial class Docsven  {
        /// <summary>
        /// Descripción resumida de obveVanLin.
        /// </summary>
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable {
            #region Campos de clase/factura
            public decimal _Coste {
                get { return _nCoste; }
                set {
                    // Captures the old and new cost before assignment so _Changed can compare
                    // them.
                    ewCampo _nCoste_g = new ewCampo(_nCoste, value);
                    _nCoste = value;

                    if (_nCosteExtendido._NewVal == null) { _nCosteExtendido._NewVal = 0.0M; }
                    if ((_oDocVentaRef != null) && (_nCoste_g._Changed())) {
                        _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Coste, this, _nCoste_g);
                    }
                    // Runs after the event, so listeners receive the value as set (for example 0),
                    // not the escandallo cost substituted here.
                    if ((_nCoste == 0.0M) && (_oArticulo != null)) { _nCoste = _oArticulo._CosteEscandallo(); }
                }
            }
			#endregion
        }
    }
}
