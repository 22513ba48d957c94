/*
 * Extends a purchase-document line with lookup of its associated lines, a stock and field refresh,
 * unit-cost recalculation, VAT type resolution and display of the source document line. Each
 * method works through the owning document in _oDocumentoRef, which supplies the stock flag, the
 * document number, the currency mode, VAT information and the form. _Recalcular_Stock runs a stock
 * update only for numbered, stock-updating documents, then calls _Update on each tracked field of
 * the line.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.interficies;
using Microsoft.VisualBasic;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            public List<IDocCompraLin> _Lineas_Asociadas()
            {
                return _oDocumentoRef._Consultar_Asociadas(_Escandal, _Linea);
            }
            public void _Recalcular_Stock()
            {
                // Stock is only touched when the owning document updates stock and already has a
                // number.
                if (_oDocumentoRef._lActualizaStock && !string.IsNullOrWhiteSpace(_oDocumentoRef._Numero))
                {
                    // Lines without an article code or VAT type skip the stock update, but their
                    // fields are still refreshed below.
                    if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo) && !string.IsNullOrWhiteSpace(_TipoIva))
                    {
                        _oUpdatestock._Update();
                    }
                }
                _ewCampoArticulo._Update();
                _nCajas._Update();
                _nUnidades._Update();
                _nPeso._Update();
                _cTalla._Update();
                _cColor._Update();
                _nPrecio._Update();
                _nDto1._Update();
                _nDto2._Update();
                _nDto3._Update();
                _nDto4._Update();
                _nDto5._Update();
                _nDto6._Update();
                _nImporte._Update();
                _nImporteDivisa._Update();
                _nCoste._Update();                
                _nServidas._Update();
                _nCajaserv._Update();
            }
            
            public virtual void _Recalcular_Importe_Procesos_Adicionales()
            {
                if (_Unidades != decimal.Zero)
                {
                    // With units present, cost is the amount per unit; an amount of 100 over 4
                    // units gives 25.
                    _nCoste._NewVal = _Importe / _Unidades;
                }
                else
                {
                    // With zero units, division is avoided: cost is the price (the currency price
                    // on multi-currency documents) reduced by each discount in turn, so 100 with
                    // 10% and 5% gives 100*0.9*0.95 = 85.5.
                    var lCosteDivisa = _oDocumentoRef._Multidivisa ? _PrecioDivisa : _Precio;
                    var nValue = lCosteDivisa * (1 - _Dto1 / 100) * (1 - _Dto2 / 100) *
                    (1 - _Dto3 / 100) * (1 - _Dto4 / 100) * (1 - _Dto5 / 100) * (1 - _Dto6 / 100);
                    _nCoste._NewVal = nValue;
                }
            }

            public void _Tipo_Iva_Linia(string tcProveedor, string tcEmpresa, string tcTipoIva = "")
            {
                string lcCodigoIva = string.Empty;
                // The VAT code comes from the explicit argument, else the article, else the
                // uncoded-article lookup when a VAT type is already set; with none of these the
                // line is left unchanged.
                if (!string.IsNullOrWhiteSpace(tcTipoIva))
                {
                    lcCodigoIva = tcTipoIva;
                }
                else if (!string.IsNullOrWhiteSpace(_Articulo))
                {
                    lcCodigoIva = _oArticulo._Codigo_Iva(tcProveedor, tcEmpresa);
                }
                else if (!string.IsNullOrWhiteSpace(_TipoIva))
                {
                    lcCodigoIva = _Tipo_Iva_Articulos_Sin_Codificar(tcProveedor, tcEmpresa);
                }
                else return;
                // The code's "iva_cee" value is kept when non-empty and accepted by
                // _Validaciones_Tipo_Iva, which may rewrite it by ref; otherwise the code itself
                // is stored.
                string lcTipoIva = _oDocumentoRef._Informacion_Tipo_Iva(lcCodigoIva)["iva_cee"].ToString();

                if (!string.IsNullOrWhiteSpace(lcTipoIva) && _Validaciones_Tipo_Iva(lcCodigoIva, ref lcTipoIva))
                {
                    _TipoIva = lcTipoIva;
                }
                else _TipoIva = lcCodigoIva;
            }

            /// <summary>
            /// Empty here, so calling it changes nothing.
            /// </summary>
            public virtual void _UpdateSilent(Dictionary<string, object> toValores) { }

            public virtual void _Show_Documento_Linea_Origen() 
            {
                // Without a form on the document, nothing is shown.
                if (_oDocumentoRef._oForm == null)
                    return;
                _Show_Documento_Linea(eTipoDocumento.Indeterminado, true, brinoria.@global.eTipoDocumentoTraspaso.DocumentoOrigen);
            }
        }
    }
}
