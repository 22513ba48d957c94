/*
 * Validation entry with a TipoValidacion, a description and a string of additional parameters.
 */
namespace brinoria.interficies
{
    public interface IValidacionRegistro
    {
        brinoria.enumerations.TipoValidacion _TipoValidacion { get; set; }
        string _Descripcion { get; set; }
        string _ParametrosAdicionales { get; set; }
    }
}
