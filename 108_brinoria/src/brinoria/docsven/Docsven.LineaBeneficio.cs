/*
 * Computes profit figures for one sales-document line: profit with its cost, unit cost, line cost
 * and profit percentage. Flags on the owning document (_oDocVentaRef) decide whether cost is taken
 * per unit of weight or from the line cost, and the percentage reuses _Beneficio.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using brinoria.functions;
using brinoria.db;
using brinoria.reports;
using brinoria.docsven;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin
        {
            /// <summary>
            /// Does nothing here; derived line classes can override it.
            /// </summary>
            public virtual void _UpdateSilent(Dictionary<String, Object> toValores)
            {
            }

            public decimal _Beneficio(out decimal tnCoste)
            {
                decimal lnRes = 0.0M;
                if (_oDocVentaRef._llCosteLineal)
                    tnCoste = _Coste_Lineal;
                else
                    tnCoste = _Coste;
                // With zero units the profit stays 0, though tnCoste is still set.
                if (_Unidades != 0)
                {
                    if (_oDocVentaRef._llPeso && _Peso != 0)
                    {
                        // Example: amount 100, weight 2, unit cost 30 gives 100 - 60 = 40.
                        lnRes = _Importe - (_Peso * _Coste);
                    }
                    else
                        lnRes = _Importe - (_Coste_Lineal);
                }
                return lnRes;
            }

            public decimal _BeneficioCosteUnitario()
            {
                return _Coste;
            }
            public decimal _BeneficioCosteLinea()
            {
                // Weight is used only when the document flag is set and the weight is nonzero.
                if (_oDocVentaRef._llPeso && _Peso != 0)
                    return _Coste * _Peso;
                return _Coste * _Unidades;
            }
            public decimal _BeneficioPorcentajeLinea()
            {
                decimal lnCoste;
                decimal lnBeneficio = _Beneficio(out lnCoste);
                return FUNCTIONS._TPCBeneficioVenta(_Importe, lnBeneficio);
            }

            protected bool _DocumentoFacturado()
            {
                return _oDocVentaRef._DocumentoFacturado();
            }
        };
    }
}
