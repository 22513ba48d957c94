/*
 * Transfer state of a line: a transfer flag, and box, unit and weight amounts to transfer. It also
 * holds transfer, served and box quantities and its Articulo.
 */
namespace brinoria.interficies
{
    public interface ILineaTraspasable
    {
        bool _TraspasarLinea { get; set; }
        decimal _Traspasar_Cajas { get; set; }
        decimal _Traspasar_Unidades { get; set; }
        decimal _Traspasar_Peso { get; set; }
        decimal _Traspaso { get; set; }
        decimal _Servidas { get; set; }
        decimal _CajaServ { get; set; }
        decimal _Cajas { get; set; }
        brinoria.articulo.Articulo _oArticulo { get; set; }
    }
}
