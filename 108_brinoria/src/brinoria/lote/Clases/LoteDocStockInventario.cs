/*
 * Treats a lot as part of an inventory stock document: both constructors set _lDocEntrada to true,
 * the lock check adds the line's inventory read-only flag, and both document-type checks return
 * true.
 */
using brinoria.interficies;

namespace brinoria.lote.Clases
{
public partial class LoteDocStockInventario : Lote, IStockExt, ILinVenDetOperable
{
    #region Constructor

    public LoteDocStockInventario()
    {
        _lDocEntrada = true;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="tcLote">Cadena que representa al lote.</param>
    public LoteDocStockInventario(string tcLote, IDocumentLinea toLinea = null)
    {
        _lDocEntrada = true;
    }

    #endregion Constructor

    #region Funciones particulares

    protected override void _ComprobarBloqueos()
    {
        // A lock already set is kept; this only adds the inventory flag, so _oDocLin and its
        // _StockINV must already be set.
        _ReadOnly = _ReadOnly || _oDocLin._StockINV._Solo_Lectura;

    }

    protected override bool _Es_Documento_Inventario()
    {
        return true;
    }

    protected override bool _Es_Documento_Stock()
    {
        return true;
    }
    #endregion Funciones particulares
}
}
