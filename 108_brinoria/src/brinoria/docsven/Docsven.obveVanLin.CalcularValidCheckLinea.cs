using System;
using System.Collections.Generic;
using brinoria.functions;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin
        {
            /// <summary>
            /// 
            /// Calcula el camp i el valor de validació de la línia a partir de la seva clau.
            /// 
            /// </summary>
            /// <param name="tcCampoValidCheck">Camp de validació.</param>
            /// <param name="tcValorValidCheck">Valor de validació.</param>
            protected internal virtual void _CalcularValidCheckLinea(ref string tcCampoValidCheck, ref string tcValorValidCheck)
            {
                // The key is the line's company, document number, letter and line number, in that
                // order, so two lines of one document differ only by the line number.
                List<Tuple<string, object>> loClaves = new List<Tuple<string, object>>();
                loClaves.Add(new Tuple<string, object>("EMPRESA", _Empresa));
                loClaves.Add(new Tuple<string, object>("NUMERO", _Numero));
                loClaves.Add(new Tuple<string, object>("LETRA", _Letra));
                loClaves.Add(new Tuple<string, object>("LINIA", _Linea));

                // The table name is read late-bound from the parent document, so a parent without
                // _cTablaDatos fails only at run time.
                FUNCTIONS._GetCampoValorInsertValidCheck("GESTION", ((dynamic)_oDocVentaRef)._cTablaDatos, loClaves, ref tcCampoValidCheck, ref tcValorValidCheck);
            }
        }
    }
}
