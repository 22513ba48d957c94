/*
 * Declares txtArtDefinibles as an ewtextbox subclass that adds no members or behavior of its own.
 */
#region

#region

using System.Windows.Forms;
using brinoria.objetos;
using brinoria.reports;

#endregion
#endregion

namespace brinoria.tpv
{
    public class txtArtDefinibles
        : ewtextbox
    {


        /// <summary>
        /// Empty body, so only the implicitly called parameterless ewtextbox constructor does any
        /// setup.
        /// </summary>
        public txtArtDefinibles()
        {


        }
    }
}
