using System;
using System.Linq;

namespace brinoria.docsven{
    
    public partial class Docsven {

        /// <summary>Línea de documento de venta</summary>
        public partial class obveVanLin : IDocVentaLin {

            /// <summary>Validar stock ampliado</summary>
            public virtual void _Validar_Stock_Ampliado(decimal tnUnidadesAnt, decimal tnUnidadesAct, ref decimal tnStock){
            }

            /// <summary>Subimos la línea una posición en el documento de venta.</summary>
            public bool _LineaSubir()
            {
                // The first line (index 0) or a line not in the list (-1) cannot move up.
                int lnLinea = _oDocVentaRef._Lineas.IndexOf(this);
                return (lnLinea > 0)
                    ? _LineaMover(--lnLinea)
                    : false;
            }

            /// <summary>Bajamos la línea una posición en el documento de venta.</summary>
            public bool _LineaBajar()
            {
                int lnLinea = _oDocVentaRef._Lineas.IndexOf(this);
                // Needs a line below: at index 3 of 5 lines, 3 + 2 = 5 passes, while index 4
                // fails.
                if (lnLinea >= 0 && (lnLinea + 2) <= _oDocVentaRef._Lineas.Count)
                {
                    var lcRelacionadas = LineasRelacionadas();
                    if (lcRelacionadas.Count > 0)
                    {
                        // The related line with the highest _Linea is taken as the block's last
                        // line, so the move target is counted from below it rather than from this
                        // line.
                        var loDesplaza = lcRelacionadas.OrderByDescending(l => l._Linea).FirstOrDefault();
                        lnLinea = _oDocVentaRef._Lineas.IndexOf(loDesplaza);

                        // There must be at least one line below the last related line; if it is
                        // the last in the list or not found, the move is refused.
                        if (!(lnLinea >= 0 && (lnLinea + 2) <= _oDocVentaRef._Lineas.Count))
                            return false;
                    }

                    return _LineaMover(lnLinea + 1);
                }

                return false;
            }

            /// <summary>Subimos la línea al principio en el documento de venta.</summary>
            public bool _LineaPrincipio()
            {
                return _LineaMover(0);
            }
        }
    }
}
