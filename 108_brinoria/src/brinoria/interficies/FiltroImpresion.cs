using brinoria.enumerations;

namespace brinoria.interficies
{
    /// <summary>
    /// A filter or sort applied to the documents of a mass print; _Valor is the value the
    /// filtered column must hold (none for the sorts).
    /// </summary>
    public class FiltroImpresion
    {
        public FiltroImpresion(TipoFiltroImpresion teTipoFiltroImpresion, object toValor = null)
        {
            _TipoFiltroImpresion = teTipoFiltroImpresion;
            _Valor = toValor;
        }

        public TipoFiltroImpresion _TipoFiltroImpresion { get; set; }

        public object _Valor { get; set; }
    }
}
