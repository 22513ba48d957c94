/*
 * Narrows the general recipient chooser to three kinds: customers, suppliers and ledger accounts.
 * The number given at construction picks one of them. When a listing is passed in, a new
 * single-item list of the chosen kind is built, keyed on CODIGO. Without a listing, the three-item
 * list held by the base class is returned.
 */
namespace brinoria.listados.Clases
{
    using System.Collections.Generic;

    using brinoria.interficies;

    public class Comunicado347 : ComunicadoIndeterminado
    {
        /// <summary>
        /// Picks the kind: 0 gives customers, 1 gives suppliers, and any other value, negatives
        /// included, gives ledger accounts.
        /// </summary>
        private int _nTipo;

        protected override List<IListadoComunicado> GetComunicados(IListados toListado)
        {
            List<IListadoComunicado> ret = null;

            if (toListado != null)
            {
                switch (_nTipo)
                {
                    case 0:
                        ret = new List<IListadoComunicado>() { new ComunicadoClientes("CODIGO") };
                        break;
                    
                    case 1:
                        ret = new List<IListadoComunicado>() { new ComunicadoProveedores("CODIGO") };
                        break;

                    default:
                        ret = new List<IListadoComunicado>() { new ComunicadoCuentasContables("CODIGO") };
                        break;
                }
            }
            else
            {
                ret = base.GetComunicados(toListado);
            }

            return ret;
        }

        public Comunicado347(int tnTipo) : base (
            new List<IListadoComunicado>
            {
                new ComunicadoClientes(),
                new ComunicadoProveedores(),
                new ComunicadoCuentasContables(),
            })
        {
            _nTipo = tnTipo;
        }
    }
}
