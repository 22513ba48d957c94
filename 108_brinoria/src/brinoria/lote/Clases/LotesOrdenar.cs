// Written from its callers: no file held these enums. Lote._Iniciar_Ordenar_Lista compares
// LotesConfig._Ord_Campo and _Ord_Tipo (ord_campo / ord_tipo of the lots configuration, 0 when
// unset) with them; the numbers follow the order in which that method lists the fields, and 0
// (unset) takes its "no recognised sort field" branch. The direction is stored as the lots
// configuration's combo saves it (078 Configtrazabilidad): 0 no order, 1 ascending, 2 descending.
namespace brinoria.lote.Clases
{
    /// <summary>Campo por el que se ordenan los lotes al asignarlos.</summary>
    public enum LotesOrdenarCampo : short
    {
        _Codigo = 1,
        _Caducidad = 2,
        _Stock = 3,
        _StockPeso = 4,
        _Ubicacion = 5,
    }

    /// <summary>Sentido de la ordenación de los lotes.</summary>
    public enum LotesOrdenarTipo : short
    {
        _Ascendente = 1,
    }
}
