/*
 * A message with description text and a TipoMensaje kind.
 */
namespace brinoria.interficies
{
    using brinoria.enumerations;

    public interface IMensaje
    {
        string _Descripcion { get; set; }
        TipoMensaje _Tipo { get; set; }
    }
}
