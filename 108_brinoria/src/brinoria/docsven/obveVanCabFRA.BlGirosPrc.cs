using System.ComponentModel;
using brinoria.ewbase.Clases;

namespace brinoria.docsven {
    /// <summary>
    /// Business Logic class that contains all the methods and variables needed for manage the last or actual edited or created 
    /// sales document.
    /// </summary>
    public partial class obveVanCabFRA : brinoria.docventatpv.obveVanCabTPV
    {
        /// <summary>
        /// Alias over the overridden _lsGirosPrc with no backing field of its own, so reads and
        /// writes through either name always hit the same list.
        /// </summary>
        protected internal BindingList<LineaGiro> _blGirosPrc
        {
            get
            {
                return _lsGirosPrc;
            }
            set
            {
                // Replaces the whole list reference, not its contents.
                _lsGirosPrc = value;
            }
        }
    }
}
