/*
 * Two settable properties, an article code and a decimal cost, with no logic.
 */
namespace brinoria.articulo.DataAccess.Clases
{
    public class DatosModificarUltimoCosteArticuloDto
    {
        public string _Articulo { set; get; }
        public decimal _Cost_Ult1 { set; get; }
    }
}
