/*
 * Reports whether _oDocLin pairs an IDocCompraLin with _Doc 3 or an IDocVentaLin with _Doc 2.
 */
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using velnetor;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        internal bool _Proviene_de_Deposito()
        {
            bool functionReturnValue = false;
            // If the runtime type has no public _Doc property, both tests are skipped and the
            // result stays false.
            if (_oDocLin.GetType().GetProperty("_Doc") != null)
            {
                if ((_oDocLin is IDocCompraLin) && _oDocLin._Doc == 3)
                    functionReturnValue = true;
                // Either match is enough to return true.
                if ((_oDocLin is brinoria.docsven.Docsven.IDocVentaLin) && _oDocLin._Doc == 2)
                    functionReturnValue = true;
            }

            return functionReturnValue;
        }
    }
}
