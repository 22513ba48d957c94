/*
 * Selects templates by recipient type. The filter lists every TipoDestinatarios value for which
 * the assigned recipient kind reports itself visible. Assigning the kind also copies its
 * description into the wizard description.
 */
namespace brinoria.listados.Clases
{
    using System.Collections.Generic;
    using System.Linq;

    using brinoria.enumerations;
    using brinoria.interficies;

    public class ListadoComunicadoPlantillaDestinatario : ListadoComunicadoPlantillaBase
    {
        private List<TipoDestinatarios> _oTypes = System.Enum.GetValues(typeof(TipoDestinatarios)).Cast<TipoDestinatarios>().ToList();

        private IListadoComunicado _oListadoComunicado;
        public IListadoComunicado _ListadoComunicado
        {
            get 
            { 
                return _oListadoComunicado; 
            }

            set 
            { 
                _oListadoComunicado = value; 
                _DescripcionAsistente = value?._Descripcion;
            }
        }

        /// <summary>
        /// Requires _ListadoComunicado to be set. A visible type gives DESTTARIOS = n, using that
        /// type's number, and several types are joined with OR. When no type is visible the result
        /// is 1 = 0, which matches no row.
        /// </summary>
        public override string _GetCondicionFiltro()
        {
            List<string> loTipos = new List<string>();
            _oTypes.ForEach(f =>
            {
                if (_oListadoComunicado._IsVisibleFor(f))
                {
                    loTipos.Add($"DESTTARIOS = {System.Convert.ToInt32(f)}");
                }
            });

            return loTipos.Count > 0
                ? string.Join(" OR ", loTipos)
                : " 1 = 0";
        }

        public ListadoComunicadoPlantillaDestinatario() : 
            base (ListadoComunicadoPlantillaFiltro.TipoDestinatario)
        {
        }
    }
}
