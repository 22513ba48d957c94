/*
 * Keeps a sales document line's article object and accounting account tied to the parent document.
 * The article is built lazily from the parent's form, customer and site, seeded with its stock and
 * the line's code, size and colour, and shared with the stock updater. Changing the account
 * notifies the parent document.
 */
namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// Linea Documento Venta
        /// </summary>
        public partial class obveVanLin : Docsven.IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            /// <summary>
            /// _oArticulo
            /// </summary>
            public virtual brinoria.articulo.Articulo _oArticulo
            {
                get
                {
                    // Without a parent document no article is built and null is returned.
                    if (_oArti == null && _oDocVentaRef != null)
                    {
                        _oArti = new brinoria.articulo.Articulo(_oDocVentaRef._LinkForm, _oDocVentaRef._Cabecera._oCliente, _oDocVentaRef._Cabecera._oObra);
                        _oArti._Stock = _oDocVentaRef._StockArt;
                        // Code, size and colour are copied only when the line has a non-blank
                        // article code.
                        if (!string.IsNullOrWhiteSpace(_Articulo))
                        {
                            _oArti._Codigo = _Articulo;
                            _oArti._Talla = _Talla;
                            _oArti._Color = _Color;
                        }

                        // The stock updater must work on this same article instance.
                        _oUpdatestock._oArticulo = _oArti;
                    }
                    return _oArti;
                }
                set
                {
                    if (_oArti == null && _oDocVentaRef != null)
                    {
                        _oArti = new brinoria.articulo.Articulo(_oDocVentaRef._LinkForm);
                        _oArti._Stock = _oDocVentaRef._StockArt;
                        _oUpdatestock._oArticulo = _oArti;
                    }
                    _oArti = value;
                    // The updater is re-pointed only when a parent document exists.
                    if (_oDocVentaRef != null)
                        _oUpdatestock._oArticulo = _oArti;
                }
            }

            /// <summary>
            /// _Cuenta
            /// </summary>
            public string _Cuenta
            {
                get { return _cCuenta; }
                set
                {
                    // Both the current and new account must be non-null. Trimmed values are
                    // compared, so a change in whitespace alone raises no event.
                    brinoria.ewbase.ewCampo tracker = new brinoria.ewbase.ewCampo(_cCuenta.Trim(), value.Trim());

                    // The untrimmed value is stored.
                    _cCuenta = value;
                    if (tracker._Changed() && _oDocVentaRef != null)
                    {
                        _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Cuenta, this, tracker); 
                    }
                }
            }
        }
    }
}
