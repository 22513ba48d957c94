/*
 * Specialises Listados for sales by reporting _TipoListado.Ventas as its listing type.
 */
namespace brinoria.listados.Clases
{
    public class ListadosVenta : Listados
    {
        protected override _TipoListado _ModuloListado
        {
            get
            {
                return _TipoListado.Ventas;
            }
        }
    }
}
