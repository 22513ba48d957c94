/*
 * Places a hidden transfer stamp control on the sales document's form and works out the invoice
 * series and rectifying-invoice series for the current client. Both series methods start from the
 * client's default, let an addon hook replace it, and normalise the result to a space-padded code
 * or an empty string.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider
        {
            /// <summary>
            /// Builds the stamp on the first call, or again when tlForzar is true; otherwise it
            /// does nothing.
            /// </summary>
            public virtual void _Cargar_Sellos(bool tlForzar = false)
            {
                if (_loSelloTraspEjer == null | tlForzar)
                {
                    // A forced call reuses a live control and only creates a new one when none
                    // exists or it was disposed, so a live stamp is not added twice.
                    if (_loSelloTraspEjer == null || _loSelloTraspEjer.IsDisposed)
                    {
                        _loSelloTraspEjer = new objetos.UserControls.ewSelloTraspEjer { Visible = false, Name = "sello_traspejer" };
                        _oDocVentaRef._oForm.Controls.Add(_loSelloTraspEjer);
                    }
                    if (_oDocVentaRef != null && _oDocVentaRef._oForm != null)
                    {
                        ((Control)_oDocVentaRef._oForm.Controls["sello_traspejer"]).BringToFront();
                    }
                    // Positions the stamp relative to the article grid control.
                    _Posicion_Objeto_Documento("gridArtDocVenta", _loSelloTraspEjer);
                }
            }
            protected virtual string _SerieCliente()
            {
                string lSerieCliente = string.Empty;
                // When series invoicing is off, the result stays empty.
                if (_oDocVentaRef._llFactSer)
                {

                    
                    lSerieCliente = _oCliente._SerieDefecto;

                    // If the addon hook returns false, any change it made is dropped and the
                    // client default is used.
                    if (!_Addons_SerieCliente(ref lSerieCliente))
                        lSerieCliente = _oCliente._SerieDefecto;

                    if (lSerieCliente == null)
                        lSerieCliente = string.Empty;

                    // Pads without truncating: "A" becomes "A ", while "ABC" stays "ABC". A
                    // whitespace-only value is returned unchanged.
                    if (!string.IsNullOrWhiteSpace(lSerieCliente))
                        lSerieCliente = lSerieCliente.Trim().PadRight(2);

                }
                return lSerieCliente;
            }
            /// <summary>
            /// Follows the same steps as _SerieCliente, using the client's rectifying-invoice
            /// default and its own addon hook.
            /// </summary>
            protected virtual string _SerieClienteRectificativa()
            {
                string lSerieClienteRectificativa = string.Empty;
                if (_oDocVentaRef._llFactSer)
                {

                    
                    lSerieClienteRectificativa = _oCliente._SerieRectificativaDefecto;

                    if (!_Addons_SerieClienteRectificativa(ref lSerieClienteRectificativa))
                        lSerieClienteRectificativa = _oCliente._SerieRectificativaDefecto;

                    if (lSerieClienteRectificativa == null)
                        lSerieClienteRectificativa = string.Empty;

                    if (!string.IsNullOrWhiteSpace(lSerieClienteRectificativa))
                        lSerieClienteRectificativa = lSerieClienteRectificativa.Trim().PadRight(2);
                }
                return lSerieClienteRectificativa;
            }
        }
    }
}
