/*
 * Selects templates by template type. The filter compares TIPO_PLAN with the enum's numeric value.
 * The wizard description is the enum's __GetDescription text, set once in the constructor.
 */
namespace brinoria.listados.Clases
{
    using brinoria.enumerations;
    using brinoria.objetos;

    public class ListadoComunicadoPlantillaTipo : ListadoComunicadoPlantillaBase
    {
        private TipoPlantillaComunicados _oTipoPlantillaComunicados;

        public override string _GetCondicionFiltro()
        {
            return $"TIPO_PLAN = {System.Convert.ToInt32(_oTipoPlantillaComunicados)}";
        }

        public ListadoComunicadoPlantillaTipo(TipoPlantillaComunicados toTipoPlantilla) : 
            base(ListadoComunicadoPlantillaFiltro.TipoPlantilla)
        {
            _oTipoPlantillaComunicados = toTipoPlantilla;
            _DescripcionAsistente = _oTipoPlantillaComunicados.__GetDescription();
        }
    }
}
