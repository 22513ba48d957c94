using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraCab: IDocCompraCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            /// <summary>
            ///     Crea los sellos de facturado y de traspaso de ejercicio en el formulario del documento
            ///     y los ubica sobre la rejilla de líneas
            /// </summary>
            /// <param name="tlForzar">Si es true fuerza la carga del sello ya previamente existente y visible</param>
            /// <remarks></remarks>
            public virtual void _Cargar_Sellos(bool tlForzar = false)
            {
                // The non-short-circuit | still evaluates tlForzar when the stamp is null. A
                // forced call skips creation if the stamp already exists and only brings it to the
                // front and repositions it.
                if (_loSelloFacturado == null | tlForzar)
                {
                    if (_loSelloFacturado == null)
                    {
                        _loSelloFacturado = new ewSelloFacturado();
                        // The stamp is created hidden. Adding or positioning it never shows it.
                        _loSelloFacturado.Visible = false;
                        // The name must match the key used below with Controls["sello_facturado"].
                        // Otherwise the lookup returns null and the cast call fails.
                        _loSelloFacturado.Name = "sello_facturado";
                        ((dynamic)this._oDocumentoRef)._oForm.Controls.Add(_loSelloFacturado);
                    }

                    ((Control)((dynamic)this._oDocumentoRef)._oForm.Controls["sello_facturado"]).BringToFront();
                    // The invoiced stamp is centred on the grid first. The transfer stamp is then
                    // placed relative to its final position.
                    _Posicion_Objeto_Documento("gridArtDocCompra", _loSelloFacturado);
                }

                if (_loSelloTraspEjer == null | tlForzar)
                {
                    if (_loSelloTraspEjer == null)
                    {
                        _loSelloTraspEjer = new ewSelloTraspEjer();
                        _loSelloTraspEjer.Visible = false;
                        _loSelloTraspEjer.Name = "sello_traspejer";
                        ((dynamic)this._oDocumentoRef)._oForm.Controls.Add(_loSelloTraspEjer);
                    }

                    ((Control)((dynamic)this._oDocumentoRef)._oForm.Controls["sello_traspejer"]).BringToFront();
                    // Positioning takes the invoiced stamp as reference, so it sits 15 pixels to
                    // the right of it at the same Top.
                    _Posicion_Objeto_Documento("gridArtDocCompra", _loSelloTraspEjer, _loSelloFacturado);
                }
            }

            /// <summary>
            ///     Ubica el sello en el centro del objeto indicado o, si se pasa un sello de
            ///     referencia, justo a la derecha de éste
            /// </summary>
            /// <param name="lcObjeto">Texto con el nombre del objeto a usar como base</param>
            /// <param name="toSello">Sello a ubicar</param>
            /// <param name="toSelloRef">Sello de referencia a cuya derecha se coloca el sello</param>
            /// <remarks></remarks>
            protected internal bool _Posicion_Objeto_Documento(string lcObjeto, ewSello toSello, ewSello toSelloRef = null)
            {
                bool tlOk = false;
                // Without a linked form, nothing is moved and the method returns false.
                if (((dynamic)this._oDocumentoRef)._LinkForm)
                {
                    // Find searches nested containers too, so the grid may sit inside panels. Only
                    // the first match is used.
                    Control[] toCtlImagen = ((dynamic)this._oDocumentoRef)._oForm.Controls.Find(lcObjeto, true);

                    int lnIzq;
                    int lnTop;
                    if (toCtlImagen.Length > 0)
                    {
                        if (toSelloRef == null)
                        {
                            // Example: a grid with Left 10 and Width 601 gives 10 + 300 = 310.
                            // Decimal division plus truncation rounds the half width down.
                            lnIzq = toCtlImagen[0].Left + (Convert.ToInt32(Math.Truncate(((decimal)(toCtlImagen[0].Width / 2M)))));
                            lnTop = toCtlImagen[0].Top + (Convert.ToInt32(Math.Truncate(((decimal)(toCtlImagen[0].Height / 2M)))));
                            var lnIzqOffset = (Convert.ToInt32(Math.Truncate(((decimal)(toSello.Width / 2M)))));
                            // The half-size offset is subtracted only when it is smaller than the
                            // centre coordinate. This keeps Left and Top from going to zero or
                            // below.
                            if (lnIzqOffset < lnIzq)
                            {
                                lnIzq -= lnIzqOffset;
                            }

                            var lnTopOffset = (Convert.ToInt32(Math.Truncate(((decimal)(toSello.Height / 2M)))));
                            if (lnTopOffset < lnTop)
                            {
                                lnTop -= lnTopOffset;
                            }
                        }
                        else
                        {
                            lnTop = toSelloRef.Top;
                            lnIzq = toSelloRef.Left + toSelloRef.Width + 15;
                        }

                        tlOk = true;
                    }
                    else
                    {
                        // When the named control is not found, the stamp goes to the fixed 15,15
                        // corner and the result is false.
                        lnIzq = 15;
                        lnTop = 15;
                        tlOk = false;
                    }

                    toSello.Left = lnIzq;
                    toSello.Top = lnTop;
                }

                return tlOk;
            }
        }
    }
}
