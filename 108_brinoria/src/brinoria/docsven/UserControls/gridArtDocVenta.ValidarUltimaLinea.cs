/*
 * Decides whether the sales-document line at a given index, followed by all its associated lines,
 * makes up the end of the document's line list.
 */
#region

using static brinoria.docsven.Docsven;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using CallaBex.Onboarding;
using CallaBex.ERP.SEPA;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using Microsoft.CSharp.RuntimeBinder;
#endregion

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        protected override bool _Validar_Ultima_Linea(int tnIndice)
        {
            bool functionReturnValue = false;

            // Members are bound at run time through dynamic; a null or empty list gives false.
            List<IDocVentaLin> loAsociadas = ((dynamic)_oDocumento)._Lineas[tnIndice]._Lineas_Asociadas();

            // Example: five lines, index 2, two associated lines: 2 + 2 = 4, the last index, so
            // true, provided this line's _Linea is below the first associated line's.
            if (loAsociadas != null && loAsociadas.Count > 0 && ((dynamic)_oDocumento)._Lineas[tnIndice]._Linea < loAsociadas[0]._Linea && tnIndice + loAsociadas.Count == ((dynamic)_oDocumento)._Lineas.Count - 1)
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
    }
}
