/*
 * Contract for a folder: a bindable list of child objects, its parent id, and creation under a
 * parent.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;

namespace gardenix.gestdoc.Negocio.Interfices
{
    public interface ICarpeta : IObjetoGestDoc
    {
        [DefaultValue(null)]
        BindingList<IObjetoGestDoc> _Children { get; set; }

        int _Parent { get; }

        bool _New(int tnIdParent, IGestionDocumental toEnlace);
    }
}
