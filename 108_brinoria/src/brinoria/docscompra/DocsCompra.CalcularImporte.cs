/*
 * Computes a purchase document line's amount from the article's pricing type, the quantity and the
 * line discounts, then rounds it with the company currency mask or the document's currency mask.
 * The one private method reads the article fields, chooses the quantity and the price, rescales
 * the price by pricing type and then applies the discounts.
 */
using System;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.Controls;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {

        #region Clases

        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            #region funciones

            /// <summary>
            /// Returns 0 for any tcTipoPrecio other than "IMPORTE" or "IMPORTEDIV", since only
            /// those two cases assign retorno.
            /// </summary>
            private decimal Calcular_Importe(string tcTipoPrecio)
            {
                decimal _volumen = 0;
                decimal _peso = 0;
                decimal _cajas = 0;
                decimal _precio = 0;
                decimal importe = 0;
                decimal retorno = 0;
                // Stays 1 when the line has no article code, so the quantity then comes from
                // weight or units below.
                int _tipoPVP = 1;
                bool esKg = false;
                string peso = string.Empty;

                if (!string.IsNullOrWhiteSpace(this._oArticulo._Codigo))
                {
                    peso = Convert.ToString(_oArticulo._Campo("PESO"));
                    _volumen = Convert.ToDecimal(_oArticulo._Campo("UNICAJA"));
                    // A blank PESO field counts as zero weight, which later keeps the quantity on
                    // units.
                    _peso = string.IsNullOrEmpty(peso.Trim()) ? 0 : Convert.ToDecimal(peso);
                    _tipoPVP = Convert.ToInt32(_oArticulo._Campo("TIPO_PVP"));
                }

                if (_tipoPVP == 2 || _tipoPVP == 3)
                {
                    // Types 2 and 3 price by box, so boxes are used when set and units otherwise.
                    _cajas = this._Cajas != 0 ? this._Cajas : this._Unidades;
                }
                else
                {
                    // Weight replaces units only when the document works by weight and the article
                    // has a nonzero weight.
                    _cajas = this._oDocumentoRef._llPeso == true && _peso != 0 ? this._Peso : this._Unidades;
                }
                _precio = tcTipoPrecio == "IMPORTEDIV" ? this._PrecioDivisa : this._Precio;

                switch (_tipoPVP)
                {
                    case 2:
                    case 3:
                        // With no boxes the box price becomes a unit price: price 12 with UNICAJA
                        // 6 on 10 units gives 10 × 2 = 20.
                        _precio = _Cajas == 0 ? _precio / _volumen : _precio;
                        break;
                    case 4:
                        // Type 4 prices per thousand: price 5 on 2000 units gives 2000 × 0.005 =
                        // 10.
                        _precio = _precio / 1000;
                        break;
                }

                switch (tcTipoPrecio)
                {
                    case "IMPORTE":
                        importe = Descuento_Lineal(_cajas * _precio, _Dto1, _Dto2, 0, _Dto3, _Dto4, _Dto5, _Dto6, false);
                        // The base amount is rounded with the company currency mask.
                        retorno = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(importe);
                        break;
                    case "IMPORTEDIV":
                        importe = Descuento_Lineal(_cajas * _precio, _Dto1, _Dto2, 0, _Dto3, _Dto4, _Dto5, _Dto6, false);
                        // The divisa amount is rounded with the document header's currency mask
                        // instead.
                        retorno = this._oDocumentoRef._Cabecera._oDivisa._MascaraImporte.Redondeo(importe);
                        break;
                }

                if (esKg)
                {
                    decimal tipoIVA;
                    tipoIVA = Convert.ToDecimal(this._oDocumentoRef._Informacion_Tipo_Iva(this._TipoIva)["iva"]);
                    decimal tipoRecargo = Convert.ToDecimal(this._oDocumentoRef._Informacion_Tipo_Iva(this._TipoIva)["recarg"]);
                    retorno = importe + FUNCTIONS._Calcular_Importe_TPC(importe, tipoIVA, "");

                    if (tcTipoPrecio == "IMPORTEDIV")
                    {
                        retorno = this._oDocumentoRef._Cabecera._oDivisa._MascaraImporte.Redondeo(retorno);
                    }
                    else
                    {
                        retorno = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(retorno);
                    }
                }

                return retorno;
            }

            #endregion
        }
        #endregion
    }
}
