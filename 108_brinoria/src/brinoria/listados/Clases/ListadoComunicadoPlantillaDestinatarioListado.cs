/*
 * Extends the recipient-type filter with a match on a listing code inside the CONFIG text.
 */
namespace brinoria.listados.Clases
{

    public class ListadoComunicadoPlantillaDestinatarioListado : ListadoComunicadoPlantillaDestinatario
    {
        public string _CodigoListado { get; set; }

        public override string _GetCondicionFiltro()
        {
            // For code A1 this appends AND CONFIG LIKE '%"_CodigoListado":"A1"%'. A null code
            // leaves the quotes empty, and single quotes in the code are doubled.
            return base._GetCondicionFiltro() + $" AND CONFIG LIKE '%\"_CodigoListado\":\"{_CodigoListado?.Replace("'", "''")}\"%'";
        }

        public ListadoComunicadoPlantillaDestinatarioListado(string tcCodigoListado)
        {
            _CodigoListado = tcCodigoListado;
        }
    }
}
