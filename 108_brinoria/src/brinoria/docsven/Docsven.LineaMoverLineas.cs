using System;

namespace brinoria.docsven
{

    /// <summary>
    /// Clase de objetos que guarda la informacion necesaria de un objeto Venta
    /// </summary>
    public partial class Docsven
    {

        #region Lineas de document

        /// <summary>
        /// Classe linea de document de vende
        /// </summary>
        public partial class obveVanLin : IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {

            /// <summary>
            /// Moves this line to the row at rowIndexDestino. Returns false only when validation is
            /// on and the target row belongs to a kit that LineaEnEscandallo rejects; otherwise
            /// true.
            /// </summary>
            private bool MoverLineas(int rowIndexDestino, bool tlValidar = true)
            {
                if (_oDocVentaRef is obveVanFRA) _Save();

                bool tlNoEsUltimaLinea = !(rowIndexDestino + 1 == _oDocVentaRef._Lineas.Count);
                // Compares line numbers, not row indexes: a lower number at the target means the
                // line moves up.
                bool tlSubir = _oDocVentaRef._Lineas[rowIndexDestino]._Linea < _Linea;

                // The kit check runs only when the target row has a non-blank _Escandal value.
                if (tlValidar && !string.IsNullOrWhiteSpace(_oDocVentaRef._Lineas[rowIndexDestino]._Escandal) && LineaEnEscandallo(tlSubir, rowIndexDestino))
                    return false;

                // En principi, primer traiem si caldria les linies pare
                if (tlSubir)
                    MoverLineasRelacionadas(rowIndexDestino, true);

                // moviment de linies
                int nIndiceNuevaPosicion = LineaDestino(tlNoEsUltimaLinea, rowIndexDestino);
                // The line is parked in a temporary position before being inserted at the
                // destination index.
                int nIndicePosicionIntroducir = MoverLineaPosicionTemporal(tlNoEsUltimaLinea);

                MoverLiniaADestino(nIndicePosicionIntroducir, nIndiceNuevaPosicion, tlNoEsUltimaLinea);

                // per ultim mirem si hi ha que moure altres linies depenents (escandalls) al final
                if (!tlSubir)
                    MoverLineasRelacionadas(rowIndexDestino, false);

                // actualitzar l'objecte
                _oDocVentaRef._nLinMax = _oDocVentaRef._Maximo_Numero_Linea(false);

                return true;
            }
        }
        #endregion


    }
}
