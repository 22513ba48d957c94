using System;
using brinoria.db;
using brinoria.articulo;
namespace brinoria.docscompra
{
  /// <summary>
  /// Linea de una factura de proveedor
  /// </summary>
  public partial class ewDocCompraLinFACTURA : ewDocCompraLinALBARAN
  {
    private bool _lLineaVirtual = false;

    public bool _LineaVirtual
    {
      get { return _lLineaVirtual; }
      internal set { _lLineaVirtual = value; }
    }
    protected internal int _nLineaReal = 0;
    protected internal int _nTipoLinea = 0;
    protected internal string _lcNumero = string.Empty;
    protected internal string _cNumeroReal = string.Empty;
    /// <summary>
    /// Constructor
    /// </summary>
    public ewDocCompraLinFACTURA( )
    {
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="toParent">Documento de compra/venta al que pertenece la línea</param>
    public ewDocCompraLinFACTURA( object toParent )
    {
      // Only the parent reference is stored; the line gets no other initialization here.
      _oDocumentoRef= toParent;
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="toDocCompra">Documento de compra/venta al que pertenece la línea</param>
    /// <param name="toArticulo">Artículo para la línea</param>
    /// <param name="tnUnidades">Unidades</param>
    /// <param name="tnPrecio">Precio unitario</param>
    /// <param name="tnInsertLinea">Posición de inserción de la línea dentro del documento</param>
    public ewDocCompraLinFACTURA( object toDocCompra, Articulo toArticulo, decimal tnUnidades= 1, decimal tnPrecio= 0, Int32 tnInsertLinea= -1 )
    {
      // The dynamic cast chooses the initializer overload at runtime from the document's actual
      // type.
      bool llOk = Inicializar_Constructor_ewDocCompra_Lin( (dynamic)toDocCompra, toArticulo, tnUnidades, tnPrecio, tnInsertLinea);
    }

	/// <summary>
    /// Gets or sets the document line number.
    /// </summary>
    /// <value>The document line number.</value>
    public override string _Numero
    {
      // The getter trims and pads again on every read, so a value placed in the field directly
      // still comes back right-aligned; a null field is returned as null.
      get {
        if (_lcNumero != null)
          _lcNumero = _lcNumero.Trim().PadLeft(10);
        return _lcNumero;
	  }
      set {
	  	// "123" becomes seven spaces then "123"; a value longer than ten characters after trimming
	  	// is kept whole. A null value makes Trim throw.
	  	_lcNumero= value.Trim().PadLeft(10);
	  }
	}
  }
}
