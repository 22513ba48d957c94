/*
 * Assigns lots for an outgoing document line from the candidate rows in _oDataTable, which are
 * filtered to a non-empty lote and ordered by caducidad. One path adds a LinVenDetLotes entry to
 * _oLinVenDetLotes._lisCodigos for each filtered row and then compares the line quantity with the
 * table totals. The automatic path also fills those entries in order until the line's units, or
 * its weight when _lSoloPeso is set, are covered. Both report a shortage with a message box when
 * _oDocLin is linked to a form, or otherwise through _Error_Message. _Consultar_Asignacion calls
 * the stock lookup first and then branches on the document direction.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System.Data.Common;
using System.Runtime.Remoting;
using brinoria.docscompra;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        protected void _Nueva_Asignacion_Salidas_Stock()
        {
            // Totals cover every row of _oDataTable, including rows with an empty lote, so they
            // can exceed what the filtered lots offer.
            decimal dTotU = _oDataTable.AsEnumerable().Sum(lin => lin.Field<decimal>("unidades"));
            decimal dTotP = _oDataTable.AsEnumerable().Sum(lin => lin.Field<decimal>("peso"));

            DataRow[] drLotes;

            string cWhereLote = " lote <> '' ";

            // A negative line quantity drops the positive-stock filter, so lots with zero or
            // negative stock are still offered.
            if (_lSoloPeso)
            {
                if (_Get_Peso_Linea() >= 0)
                {
                    cWhereLote += " and peso > 0 ";
                }
            }
            else
            {
                if (_Get_Unidades_Linea() >= 0)
                {
                    cWhereLote += " and unidades > 0 ";
                }
            }

            // The default sort is ascending, so lots with the earliest caducidad come first.
            drLotes = _oDataTable.Select(cWhereLote, "caducidad");

            foreach (DataRow drl in drLotes)
            {
                _oLinVenDetLotes._lisCodigos.Add(new LinVenDetLotes(_oDocLin, drl, _oLinVenDetLotes._TratarEntradaStock));
            }

            // && binds tighter than ||, so only the quantity that matches the mode is checked
            // against its total.
            if (!_lSoloPeso && _Get_Unidades_Linea() > dTotU || _lSoloPeso && _Get_Peso_Linea() > dTotP)
            {
                string cMsg = "No hay stock disponible de " + _oLotesConfig._Definicion.ToLower().Trim() + ", revisar las existencias del artículo " + _Articulo.Trim() + ".";

                if (_oDocLin._LinkForm)
                {
                    FUNCTIONS._MessageBox(cMsg, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None, true);
                }
                else
                {
                    _Error_Message = cMsg;
                }

                // Lots already added stay in _lisCodigos when the shortage is reported.
                return;
            }
        }

        protected bool _Nueva_Asignacion_Salidas_Automatica()
        {
            string cCond;
            decimal sumUnid;
            decimal sumUnidCalc;
            decimal sumPeso;
            decimal sumPesoCalc;
            decimal pesoDispo;

            sumUnid = 0;
            sumUnidCalc = 0;
            sumPeso = 0;
            sumPesoCalc = 0;
            pesoDispo = 0;

            int i = 0;

            cCond = " lote <> '' ";

            if (_lSoloPeso)
            {
                if (_Get_Peso_Linea() >= 0)
                {
                    cCond += " and peso > 0 ";
                }
            }
            else
            {
                if (_Get_Unidades_Linea() >= 0)
                {
                    cCond += "and unidades > 0 ";
                }
            }

            // Ties on caducidad are ordered by smaller unidades first.
            DataRow[] drLotes = _oDataTable.Select(cCond, "caducidad,unidades");

            // Index i is treated as the entry just added, so _lisCodigos must be empty on entry.
            for (i = 0; i < drLotes.Length; i++)
            {
                _oLinVenDetLotes._lisCodigos.Add(new LinVenDetLotes(_oDocLin, drLotes[i], _oLinVenDetLotes._TratarEntradaStock));

                if (_lSoloPeso)
                {
                    // Once the line weight is reached, later lots are still added to the list but
                    // are left unselected.
                    if (_Get_Peso_Linea() != sumPesoCalc)
                    {
                        //Cálculo del peso

                        if (sumPeso < _Get_Peso_Linea())
                        {
                            // Example: line weight 10 and units 4, with lot A holding 6. Here
                            // pesoDispo = min(6, 10) = 6, and units = ceil(6/10*4) - 0 = 3. Lot B
                            // holding 8 then gives min(8, 4) = 4; sumPesoCalc reaches 10, so it
                            // takes 4 - 3 = 1 unit.
                            pesoDispo = _oLinVenDetLotes._lisCodigos[i]._StockPeso - _oLinVenDetLotes._lisCodigos[i]._Peso;
                            pesoDispo = Math.Min(pesoDispo, _Get_Peso_Linea() - sumPeso);
                            _oLinVenDetLotes._lisCodigos[i]._Peso = _oLinVenDetLotes._lisCodigos[i]._Peso + pesoDispo;
                            sumPeso = sumPeso + pesoDispo;

                            sumPesoCalc = sumPesoCalc + pesoDispo;

                            //Se sabe del peso spuesto para las unidades y se calcula por regla de tres

                            _oLinVenDetLotes._lisCodigos[i]._Sel = true;

                            //Si coincide el peso que se lleva acumulado con el peso de la línea, se coge lo que queda de unidades,
                            //en caso contrario (penúltima línea, por ejemplo), se hace la regla de tres.
                            if (sumPesoCalc == _Get_Peso_Linea())
                                _oLinVenDetLotes._lisCodigos[i]._Unidades =  _Get_Unidades_Linea() - sumUnidCalc;
                            else
                                _oLinVenDetLotes._lisCodigos[i]._Unidades = Math.Ceiling((sumPesoCalc / _Get_Peso_Linea() * _Get_Unidades_Linea())) - sumUnidCalc;

                            // The running unit total lets each lot take only the difference from
                            // the proportional figure, so the rounding does not build up.
                            sumUnidCalc = sumUnidCalc + _oLinVenDetLotes._lisCodigos[i]._Unidades;
                        }
                    }
                }
                else
                {
                    if (_Get_Unidades_Linea() != sumUnidCalc)
                    {
                        if (sumUnid < _Get_Unidades_Linea())
                        {
                            //Cálculo de unidades

                            decimal unidadesDisponibles = _oLinVenDetLotes._lisCodigos[i]._Stock - _oLinVenDetLotes._lisCodigos[i]._Unidades;
                            // Example: line units 5 with lot stocks 3 and 4. The first lot takes 3
                            // and the second takes min(4, 2) = 2.
                            unidadesDisponibles = Math.Min(unidadesDisponibles, _Get_Unidades_Linea() - sumUnid);
                            _oLinVenDetLotes._lisCodigos[i]._Unidades = _oLinVenDetLotes._lisCodigos[i]._Unidades + unidadesDisponibles;
                            sumUnid = sumUnid + unidadesDisponibles;

                            sumUnidCalc = sumUnidCalc + unidadesDisponibles;

                            // Weight is assigned alongside the units and capped by the line weight
                            // still outstanding, but it plays no part in the unit check.
                            pesoDispo = _oLinVenDetLotes._lisCodigos[i]._StockPeso - _oLinVenDetLotes._lisCodigos[i]._Peso;
                            pesoDispo = Math.Min(pesoDispo, _Get_Peso_Linea() - sumPeso);
                            _oLinVenDetLotes._lisCodigos[i]._Peso = _oLinVenDetLotes._lisCodigos[i]._Peso + pesoDispo;
                            sumPeso = sumPeso + pesoDispo;

                            sumPesoCalc = sumPesoCalc + pesoDispo;

                            _oLinVenDetLotes._lisCodigos[i]._Sel = true;
                        }
                    }
                }
            }

            // The shortage is judged on the quantities actually assigned, not on the table totals.
            if (!_lSoloPeso && _Get_Unidades_Linea() > sumUnidCalc || _lSoloPeso && _Get_Peso_Linea() > sumPesoCalc)
            {
                string cMsg = "No hay stock disponible de " + _oLotesConfig._Definicion.ToLower().Trim() + ", revisar las existencias del artículo " + _Articulo.Trim() + ".";

                if (_oDocLin._LinkForm)
                {
                    FUNCTIONS._MessageBox(cMsg, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None, true);
                }
                else
                {
                    _Error_Message = cMsg;
                }

                return false;
            }

            // Returns false, even when everything is assigned, if the line is linked to a form and
            // _Ver_Asigna is set.
            return !_oDocLin._LinkForm || !_oLotesConfig._Ver_Asigna;
        }

        protected bool _Consultar_Asignacion()
        {
            // The stock lookup runs before the branch, so both the entry and the exit consultation
            // follow it.
            _Consultar_Asignacion_Buscar_Stock();

            if (_Es_Documento_Entrada())
                return _Consultar_Asignacion_Entradas();
            else
                return _Consultar_Asignacion_Salidas();
        }
    }
}
