using System.ComponentModel;
using System.Runtime.CompilerServices;

using brinoria;
using brinoria.ewbase;
using brinoria.interficies;

using brinoria.articulo;
using brinoria.cliente;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// <seealso cref="bLinkToDocPadre"/>
        /// <seealso cref="bLinkToDocLinPadre"/>
        /// <seealso cref="ewDocLinLineaTipo"/>
        /// </summary>
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {

        }
    }
}
