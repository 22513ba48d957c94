/*
 * Supports a purchase line with discount, stock, extended description and price helpers that
 * delegate to the parent document reached through _oDocumentoRef and its _Cabecera. The discount
 * helper picks the currency, and the stock loader fills _oUpdatestock from header and line values.
 * The extended-description helpers split the article's nombre2 into lines and build a tag from
 * _Escandal. The price helper lets per-size/colour values in _lisPreciosTalCol override what the
 * document returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.articulo;
using System.Collections.Generic;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.interficies;
using static brinoria.functions.FUNCTIONS;
using velnetor;
using brinoria.docscompra;

namespace brinoria.docscompra
{
    /// <summary>
    /// La classe de ewDocumentLinia es la el objeto base para la clase de cabecera de los
    /// albaranes de venta, facturas de venta, herencias y ultimas operaciones.
    /// </summary>
    public partial class DocsCompra
    {

        /// <summary>
        /// Encapsula los campos y propiedades de un objeto ALBAQPC.
        /// </summary>
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            #region Campos Privados

            #endregion

            #region Propiedades Públicas

            /// <summary>
            /// Unset discounts default to 0. When tlEsDivisa is true, the header's currency is
            /// used; otherwise the global currency is used.
            /// </summary>
            private decimal Descuento_Lineal(decimal tnImporte,
                decimal tnDto1 = 0, decimal tnDto2 = 0,
                decimal tnDto3_Imp = 0, decimal tnDto4 = 0, decimal tnDto5 = 0,
                decimal tnDto6 = 0, decimal tnDto7 = 0,
                bool tlEsDivisa = false)
                => EW_PRECIOS._Descuento_Lineal(tnImporte
                , tnDto1, tnDto2, tnDto3_Imp, tnDto4, tnDto5,
                tnDto6, tnDto7, tlEsDivisa ? ((dynamic)_oDocumentoRef)._Cabecera._oDivisa : EW_GLOBAL._Moneda);


            #endregion Propiedades Públicas

            #region Metodos GetSet Offline

            protected internal virtual void _Cargar_Valores_Stock()
            {
                // A line with no article has no stock to load, so _oUpdatestock is left untouched.
                if (String.IsNullOrWhiteSpace(_Articulo))
                    return;

                // This runs before the assignments below, which then fill _oUpdatestock for a
                // purchase delivery note.
                _Configura_Stock(Update_Stocks._TipoDocumento.Albacom);

                _oUpdatestock._Almacen = ((dynamic)_oDocumentoRef)._Cabecera._ewCampoAlmacen;
                _oUpdatestock._Fecha = ((dynamic)_oDocumentoRef)._Cabecera._ewCampoFecha;
                _oUpdatestock._Coef = new ewCampo(((dynamic)_oDocumentoRef)._Cabecera._Stock_Coef);
                _oUpdatestock._Articulo = _ewCampoArticulo;
                _oUpdatestock._Color = _cColor;
                _oUpdatestock._Talla = _cTalla;
                _oUpdatestock._Unidades = _nUnidades;

                // Both amount slots receive the same line amount.
                _oUpdatestock._Importe1 = _nImporte;
                _oUpdatestock._Importe2 = _nImporte;
                _oUpdatestock._Servidas = _nServidas;

                _oUpdatestock._Numero = ((dynamic)_oDocumentoRef)._Numero;
            }

            #endregion

            #region Metodos Publicos

            /// <summary>
            /// Su función es la de establecer el porcentaje de descuento en los campos 
            /// nDto1 a nDto6 de la linea de venta.
            /// </summary>
            /// <param name="tnDto1">descuento 1</param>
            /// <param name="tnDto2">descuento 2</param>
            /// <param name="tnDto3">descuento 3</param>
            /// <param name="tnDto4">descuento 4</param>
            /// <param name="tnDto5">descuento 5</param>
            /// <param name="tnDto6">descuento 6</param>
            /// <returns>true o false</returns>
            private bool Aplicar_Dto(decimal tnDto1 = 0, decimal tnDto2 = 0, decimal tnDto3 = 0,
                decimal tnDto4 = 0, decimal tnDto5 = 0, decimal tnDto6 = 0)
            {
                // NewVal and OldVal get the same value, so no pending change is recorded between
                // them. Omitted arguments reset that discount to 0.
                _nDto1._NewVal = _nDto1._OldVal = tnDto1;
                _nDto2._NewVal = _nDto2._OldVal = tnDto2;
                _nDto3._NewVal = _nDto3._OldVal = tnDto3;
                _nDto4._NewVal = _nDto4._OldVal = tnDto4;
                _nDto5._NewVal = _nDto5._OldVal = tnDto5;
                _nDto6._NewVal = _nDto6._OldVal = tnDto6;

                // No path returns false.
                return true;
            }

            private void Ampliacion_Definicion()
            {
                // Related lines are built only when the document's _llAmDefCom flag is set.
                if (((dynamic)_oDocumentoRef)._llAmDefCom)
                {
                    // Carriage returns are removed so both "\r\n" and "\n" text split per line.
                    // For example, "A\r\nB" becomes ["A","B"]. An empty nombre2 yields a single
                    // empty entry.
                    string[] myrows = Convert.ToString(_oArticulo._Campo("nombre2")).Replace("\r", "").Trim().Split('\n');
                    LineasRelacionadasDefinicion(myrows);
                }
            }

            private string AsiAmpliacionDefinicion()
            {
                string texto;
                // The first call stores a new value in _Escandal, prefixed with "AMP". Later calls
                // reuse it.
                if (string.IsNullOrWhiteSpace(_Escandal))
                {
                    texto = _Random_Asi(14);
                    _Escandal = "AMP" + texto;
                }
                else
                {
                    // Every "AMP" occurrence is removed, not only the prefix.
                    texto = _Escandal.Replace("AMP", "");
                }

                // The tag ends in "AMP". For example, _Escandal "AMPX12" gives "X12AMP".
                texto = texto.Trim() + "AMP";
                return texto;
            }

            private int DonaPreu(Proveedor tcProveedor, Articulo toArticulo, DateTime tdFecha,
                string tcDivisa, ref DataTable tdtResposta, string tcTalla, string tcColor, decimal tnUnidades)
            {
                // The document computes the price row and the return code. This method passes the
                // code through unchanged.
                int respuesta = ((dynamic)_oDocumentoRef)._DonaPreu(tcProveedor, toArticulo, tdFecha, tcDivisa, ref tdtResposta, tcTalla, tcColor, tnUnidades);

                // Overrides apply only to the first row and only for the keys present in
                // _lisPreciosTalCol. Missing keys keep the document's value.
                if (tdtResposta.Rows.Count > 0)
                {
                    if (_lisPreciosTalCol.ContainsKey("precio"))
                        tdtResposta.Rows[0]["precio"] = Convert.ToDecimal(_lisPreciosTalCol["precio"]);
                    if (_lisPreciosTalCol.ContainsKey("dto1"))
                        tdtResposta.Rows[0]["dto1"] = Convert.ToDecimal(_lisPreciosTalCol["dto1"]);
                    if (_lisPreciosTalCol.ContainsKey("dto2"))
                        tdtResposta.Rows[0]["dto2"] = Convert.ToDecimal(_lisPreciosTalCol["dto2"]);
                }
                return respuesta;
            }

            #endregion
        }
    }
}
