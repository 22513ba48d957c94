/*
 * Walks the rows of _dtAnuales from the shared _nIndice onward, running tratamientoDatos on each
 * row and advancing the index. When the next row has the same PARE as the row just processed,
 * NuevoHijo is called. The walk stops once the next row's PARE differs from the current account.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.global;
using brinoria.listados;
using brinoria.contabilidad;

namespace brinoria.contabilidad
{
	public partial class BalanceBaseAnuales: brinoria.listados.Clases.Listados
    {
        //si no es vacio seguirá el recorrido
        private void NuevoHermano()
        {
            bool bFinal = false;
            decimal dDebe;
            decimal dHaber;
            string sCta_padre;
            string sCta_actual;

            while ((!bFinal) && (_nIndice < _dtAnuales.Rows.Count))
            {
                // Fills the totals and account codes for the row at _nIndice; only the two account
                // codes are used afterwards.
                tratamientoDatos(out dDebe, out dHaber, out sCta_padre, out sCta_actual);

                _nIndice++;
                
                if (_nIndice < _dtAnuales.Rows.Count)
                {
                    //Comprobamos si seguimos con el mismo nivel
                    if (sCta_padre == _dtAnuales.Rows[_nIndice].Field<string>("PARE"))
                    {
                        NuevoHijo();
                    }

                    //Si el nivel actual no tiene hijo, controlamos vacios
                    if (_nIndice < _dtAnuales.Rows.Count && sCta_actual != _dtAnuales.Rows[_nIndice].Field<string>("PARE"))
                    {
                        // The two codes differ here, so a blank account followed by a blank PARE
                        // does not end the walk.
                        if (!string.IsNullOrWhiteSpace(sCta_actual) || !string.IsNullOrWhiteSpace(_dtAnuales.Rows[_nIndice].Field<string>("PARE")))
                        {
                            // Ending the walk leaves _nIndice on the first row that was not
                            // processed.
                            bFinal = true;
                        }
                    }
                }
            }
        }
    }
}
