/*
 * Declares the recalculation contract a price list exposes: the article selection, error text,
 * full save, increment and base-swap operations, plus TipoIncremento, choosing percentage or fixed
 * amount.
 */
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IRecalculo
    {
        List<IArticuloPrecio> _Articulos { get; set; }
        string _Mensaje_Error { get; }
        bool _Save();
        bool _IncrementarEnBase(decimal toIncremento, TipoIncremento teTipoIncremento);
        bool _IntercambiarEnBase(string tcCodigoTarifa);
    }

    public enum TipoIncremento
    {
        /// <summary>
        /// 082 - Porsentage.
        /// </summary>
        PorCiento,
        /// <summary>
        /// 082 - Importe.
        /// </summary>
        Importe
    }
}
