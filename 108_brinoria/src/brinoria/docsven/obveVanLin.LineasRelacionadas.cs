/*
 * Finds the sales lines tied to this line through its bundle code, and moves or removes lines in
 * the owning document's shared _Lineas list. Related lines come from the owning document's
 * association query, and each is moved through a dynamic call to MoverLineas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {

        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {

        private List<IDocVentaLin> LineasRelacionadas()
        {
            List<IDocVentaLin> lineas = new List<IDocVentaLin>();

            // A code whose suffix is one of these yields an empty list and no query.
            List<string> escandallosProveedor = new List<string>() { "REG", "AMP", "TYC", "LIN" };
            // The bundle kind is the last three characters of the trimmed code, or the whole code
            // when it is shorter.
            string escandal = !String.IsNullOrWhiteSpace(this._Escandal) ? this._Escandal.Trim().Substring(Math.Max(0, this._Escandal.Trim().Length - 3)) : "";
            // For example, " X12REG " trims to "X12REG", whose suffix "REG" is listed, so nothing
            // is queried; "AB" is kept whole and queried.
            if (!String.IsNullOrWhiteSpace(escandal) && !escandallosProveedor.Contains(escandal))
            {
                lineas = this._oDocVentaRef._Consultar_Asociadas(this._Escandal, this._Linea);
            }

            return lineas;
        }


        private void MoverLineasRelacionadas(Int32 rowIndexDestino, Boolean tlSubir)
        {
            var lineas = this.LineasRelacionadas();

            if (lineas.Count > 0)
            {
                if (tlSubir)
                {
                    // When moving up, related lines go from highest to lowest _Linea, each to the
                    // same destination row.
                    foreach (dynamic lin in lineas.OrderByDescending(l => l._Linea))
                    {
                        // The dynamic call binds at run time, so a line type without MoverLineas
                        // fails only when reached.
                        lin.MoverLineas(rowIndexDestino, false);
                    }
                }
                else
                {
                    // When moving down, only related lines numbered below this one are moved.
                    foreach (dynamic lin in lineas.Where(l => l._Linea < this._Linea))
                    {
                        lin.MoverLineas(rowIndexDestino, false);
                    }
                }
            }
        }

        private void RemoveLineaLista()
            {

                int index = this._oDocVentaRef._Lineas.IndexOf(this);
                // IndexOf gives -1 when this line is absent, and then nothing is removed.
                if (index > -1)
                {
                    this._oDocVentaRef._Lineas.RemoveAt(index);
                }
            }

        }
    }
}
