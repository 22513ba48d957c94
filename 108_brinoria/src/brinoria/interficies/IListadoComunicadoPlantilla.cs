/*
 * Wizard title and description, predefined IExpresionComunicado list, and a filter condition
 * string.
 */
namespace brinoria.interficies
{
    using System.Collections.Generic;

    public interface IListadoComunicadoPlantilla
    {
        string _TituloAsistente { get; set; }
        string _DescripcionAsistente { get; set; }
        List<IExpresionComunicado> _ExpresionesPredefinidas { get; set; }
        string _GetCondicionFiltro();
    }
}
