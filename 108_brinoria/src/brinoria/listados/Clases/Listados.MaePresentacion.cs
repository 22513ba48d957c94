// Written from its callers (CallaBex.S50.Comunicados ConfiguracionExpresionesListados, which reads
// the saved presentation of a listing through `using static brinoria.listados.Clases.Listados`):
// the names of the columns of a presentation row (_SelectedConfig, a row of COMUNES list_userc as
// _GetListUserC selects it) that the callers read.
namespace brinoria.listados.Clases
{
    public partial class Listados
    {
        public static class ListadoMaePresentacion
        {
            public enum Campo
            {
                id,
                usuario,
                nombre,
                publico
            }
        }
    }
}
