/*
 * Adds an untyped document property to a partial WinForms user control that also declares two
 * project interfaces.
 */
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.botones;
using brinoria.interficies;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using Microsoft.CSharp.RuntimeBinder;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// An auto-property with no checks: it keeps whatever object is assigned and is null until
        /// set.
        /// </summary>
        public object _Documento { get; set; }
    }
}
