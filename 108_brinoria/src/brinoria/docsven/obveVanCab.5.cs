using System.ComponentModel;
using System.Runtime.CompilerServices;

using brinoria;
using brinoria.ewbase;
using brinoria.interficies;

using l10n = brinoria.l10n;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.libEX30;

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
