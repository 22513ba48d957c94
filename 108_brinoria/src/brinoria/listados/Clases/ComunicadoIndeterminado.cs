/*
 * Groups several recipient kinds behind one object, which is visible for a recipient type when any
 * member is. Subclasses narrow what is handed out by overriding GetComunicados. _GetComunicados
 * falls back to the full member list when that override returns an empty list.
 */
namespace brinoria.listados.Clases
{
    using System.Collections.Generic;
    using System.Linq;

    using brinoria.enumerations;
    using brinoria.interficies;

    public class ComunicadoIndeterminado : ListadoComunicadoBase
    {
        private List<IListadoComunicado> _oList;

        public List<IListadoComunicado> _GetComunicados(IListados toListado = null)
        {
            List<IListadoComunicado> ret = GetComunicados(toListado);
            
            return (ret.Count > 0) ? ret : _oList;
        }

        protected virtual List<IListadoComunicado> GetComunicados(IListados toListado)
        {
            return _oList;
        }

        protected override bool IsVisibleFor(TipoDestinatarios toTipo)
        {
            return _oList.Any(f => f._IsVisibleFor(toTipo));
        }

        public ComunicadoIndeterminado(List<IListadoComunicado> toList)
        {
            _oList = toList;
            // Every member stops validating its key field once it joins the group.
            _oList.ForEach(f => f._ValidateKeyCampo = false);
        }

        /// <summary>
        /// The default group holds the seven recipient kinds, the external file included.
        /// </summary>
        public ComunicadoIndeterminado() : this(new List<IListadoComunicado>
            {
                new ComunicadoClientes(),
                new ComunicadoClientesPotenciales(),
                new ComunicadoProveedores(),
                new ComunicadoUsuarios(),
                new ComunicadoCuentasContables(),
                new ComunicadoVendedores(),
                new ComunicadoFichero()
            })
        {
        }
    }
}
