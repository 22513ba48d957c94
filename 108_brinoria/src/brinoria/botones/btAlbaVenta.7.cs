/*
 * Declares the two delegate types for this part of btAlbaVenta: a parameterless one for after a
 * click, and one whose by-ref flag lets a handler cancel.
 */
#pragma warning disable CS1591

namespace brinoria.botones
{
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using brinoria.interficies;
    using brinoria.functions;
    using brinoria.netvfp;
    using brinoria.objetos;

    public partial class btAlbaVenta : ewbutton, IObjetoDocumento
    {
        public delegate void _Click_After_Handler();

        public delegate void _Click_Before_Handler(ref bool tlOk);
    }
}
