/*
 * Decides whether a sales line's lot assignment can be accepted without further input, working on
 * the shared lot list in _oLinVenDetLotes, the lot table _oDataTable and the settings in
 * _oLotesConfig. The EAN-128 check only compares what is already assigned with the line's units
 * and weight. The reassign check first tops up matching lots from the table and marks them
 * selected, then tests the result.
 */
#region Using

#region Referencia Sage.

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docventatpv;

#endregion

#endregion // Fin Using

namespace brinoria.lote.Clases
{
    #region [Clase Lote]
    /// <summary>
    /// Clase que define los métodos y atributos comunes para aplicar lotes en los artículos.
    /// </summary>
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region [Métodos Privados]

        #region [Métodos de la Interface IProceso]

        #region [_Consultar_Asignacion_Ean128]
        protected Boolean _Consultar_Asignacion_Ean128()
        {
            // Zero or one selected lot is allowed; two or more reject.
            if (_oLinVenDetLotes._lisCodigos.Count(ele => ele._Sel) > 1)
                return false;

            if (_oLinVenDetLotes._UniAsig != _Get_Unidades_Linea())
                return false;

            if (_oLinVenDetLotes._PesAsig != _Get_Peso_Linea())
                return false;

            return true;
        }
        #endregion

        #region [_Consultar_Asignacion_Reasignar]
        protected Boolean _Consultar_Asignacion_Reasignar()
        {
            decimal Sel, SelTotal, UniSelTotal, Peso, PesSelTotal, PesUniSelTotal;

            Sel = 0;
            SelTotal = 0;
            UniSelTotal = 0;
            Peso = 0;
            PesSelTotal = 0;
            PesUniSelTotal = 0;

            if (_oLinVenDetLotes._lisCodigos.Count(ele => ele._Sel) > 1)
                return false;

            // Totals start from what every lot already holds, so new assignments only fill the
            // remaining gap. Example: line of 10 units, 4 already assigned, a lot with stock 5 and
            // 0 assigned gives Sel = min(5, 6) = 5, total 9.
            SelTotal = _oLinVenDetLotes._lisCodigos.Sum(ele => ele._Unidades);
            PesSelTotal = _oLinVenDetLotes._lisCodigos.Sum(ele => ele._Peso);

            //Auto-Asignación
            String strSelect = " lote <> '' ";
            // With positive line units, table rows with zero units are skipped.
            if (_Get_Unidades_Linea() > 0)
                strSelect += " and unidades > 0 ";

            // Ordering by caducidad fills the earliest-expiring lots first.
            foreach (DataRow oRow in this._oDataTable.Select(strSelect, "caducidad"))
            {
                foreach (LinVenDetLotes oLote in _oLinVenDetLotes._lisCodigos)
                {
                    if (oLote._Codigo.Trim() == Convert.ToString(oRow["LOTE"]).Trim() && String.IsNullOrWhiteSpace(Convert.ToString(oRow["ASI"])))
                    {
                        Sel = oLote._Stock - oLote._Unidades;
                        Sel = Math.Min(Sel, _Get_Unidades_Linea() - SelTotal);

                        oLote._Unidades = oLote._Unidades + Sel;

                        SelTotal += Sel;
                        // UniSelTotal stays 0 if no lot matches, so the check below then passes
                        // only for a line of 0 units.
                        UniSelTotal = SelTotal;

                        Peso = oLote._StockPeso - oLote._Peso;
                        Peso = Math.Min(Peso, _Get_Peso_Linea() - PesSelTotal);

                        oLote._Peso = oLote._Peso + Peso;

                        PesSelTotal += Peso;
                        PesUniSelTotal += PesSelTotal;

                        oLote._Sel = true;
                    }
                }
            }

            // Success also requires _Ver_Asigna to be off.
            if (_Get_Unidades_Linea() == UniSelTotal && !_oLotesConfig._Ver_Asigna)
                return true;

            return false;
        }
        #endregion

        /// <summary>
        /// The base version always returns true; subclasses can override it.
        /// </summary>
        public virtual Boolean _Delete_Linial(object toDocumentoLinea)
        {
            return true;
        }
        #endregion

        #endregion
    }
    #endregion [Fin Clase Lote]
}
