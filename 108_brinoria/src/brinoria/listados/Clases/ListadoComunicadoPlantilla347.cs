/*
 * Template selector for the 347 circular template type, titled Plantilla 347. Its expression hook
 * adds nothing to the base class's empty list.
 */
namespace brinoria.listados.Clases
{
    using System.Collections.Generic;

    using brinoria.enumerations;
    using brinoria.interficies;

    public class ListadoComunicadoPlantilla347 : ListadoComunicadoPlantillaTipo
    {
        protected override List<IExpresionComunicado> GetExpresiones()
        {
            return base.GetExpresiones();
        }

        public ListadoComunicadoPlantilla347() : base(TipoPlantillaComunicados.CircularModelo347)
        {
            _TituloAsistente = "Plantilla 347";
        }
    }
}
