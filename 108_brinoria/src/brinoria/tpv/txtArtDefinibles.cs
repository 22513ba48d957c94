#region

#region

using System.Windows.Forms;
using brinoria.objetos;
using brinoria.reports;
using brinoria.procesos;

#endregion
#endregion

namespace brinoria.tpv
{
    public class txtArtDefinibles
        : ewtextbox
    {


        public txtArtDefinibles()
        {


        }
    }
}
