/*
 * Base of the template selectors. Each supplies a filter condition for templates, a wizard title
 * and description, and a predefined expression list built on first use.
 */
namespace brinoria.listados.Clases
{
    using System.Collections.Generic;

    using brinoria.enumerations;
    using brinoria.interficies;

    public abstract class ListadoComunicadoPlantillaBase : IListadoComunicadoPlantilla
    {
        public string _TituloAsistente { get; set; } = "Plantilla";

        public string _DescripcionAsistente { get; set; } = "";
        
        private List<IExpresionComunicado> _oExpresionesPredefinidas;
        /// <summary>
        /// Built on first read by GetExpresiones and cached after that. Assigning null makes the
        /// next read build it again.
        /// </summary>
        public List<IExpresionComunicado> _ExpresionesPredefinidas 
        {
            get
            {
                if (_oExpresionesPredefinidas == null)
                {
                    _oExpresionesPredefinidas = GetExpresiones();
                }

                return _oExpresionesPredefinidas;
            }

            set 
            { 
                _oExpresionesPredefinidas = value;
            }
        }

        /// <summary>
        /// Fixed by the constructor for the life of the object.
        /// </summary>
        protected ListadoComunicadoPlantillaFiltro _TipoFiltro { get; }

        public abstract string _GetCondicionFiltro();

        protected virtual List<IExpresionComunicado> GetExpresiones()
        {
            return new List<IExpresionComunicado>();
        }
        
        public ListadoComunicadoPlantillaBase(ListadoComunicadoPlantillaFiltro toTipo)
        {
            _TipoFiltro = toTipo;
        }
    }
}
