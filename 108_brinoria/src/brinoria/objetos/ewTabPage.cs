/*
 * Declares a tab page type that only adds a parameterless constructor.
 */
using System.Windows.Forms;
using brinoria.functions;
using System.Runtime.CompilerServices;

namespace brinoria.objetos
{
    public class ewTabPage : ewTabPagebase
    {
        public ewTabPage() { }
    }
}
