/*
 * Writes an automatic stock regularization document when a lot assigned to a sales line would go
 * below zero stock. Header data comes from the sales line held in _oLinVenDetLotes and lot data
 * from the LinVenDetLotes item passed in. The shortfall becomes one article line carrying one lot
 * record, and the document is then saved and reset.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Resources;
using System.Web;

namespace brinoria.lote.Forms
{
    public partial class frmAsignacionLotes : brinoria.formul.Forms.FormSatelite
    {
        /// <summary>
        /// Sales-line detail that supplies company, date, warehouse, article, size and colour; it
        /// must be assigned before GrabarLotes_Regulariza runs, since it is dereferenced there
        /// without a check.
        /// </summary>
        private brinoria.docventatpv.LinVenDet<brinoria.lote.Clases.LinVenDetLotes> _oLinVenDetLotes;
        private void GrabarLotes_Regulariza(brinoria.lote.Clases.LinVenDetLotes loItem)
        {
            decimal ldUnidadesGenerar = 0m;
            decimal ldPesoGenerar = 0m;
            // Nothing is written unless _Ven_Inv is on and the requested units exceed the lot's
            // stock; equal stock and units give zero and do not trigger it.
            if (_oLotesConfig._Ven_Inv && loItem._Stock - loItem._Unidades < 0m)
            {
                velnetor.StockAlbRegulari loAlbRegulari = new velnetor.StockAlbRegulari();
                loAlbRegulari._Empresa = _oLinVenDetLotes._Lineas._Empresa;
                loAlbRegulari._Fecha = _oLinVenDetLotes._Lineas._Fecha;
                loAlbRegulari._Almacen = _oLinVenDetLotes._AlmacenOperaciones;
                // The new number is left-padded with spaces to width 10, so "123" becomes seven
                // spaces followed by "123".
                loAlbRegulari._Numero = loAlbRegulari._Obten_Nuevo_Numero().PadLeft(10);
                loAlbRegulari._TipoRegularizacion = _oLotesConfig._Tipo_Reg;
                // The operator is copied only when the global variable wl_operari converts to
                // true.
                if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_operari")))
                    loAlbRegulari._Operario = _oLinVenDetLotes._Lineas._Operario;
                loAlbRegulari._Observaciones = "Autoregulación relacionada con el albarán de venta: " + _oLinVenDetLotes._Lineas._Letra + " - " + _oLinVenDetLotes._Lineas._Numero;
                // The quantity is the negative shortfall: stock 3 and units 5 give -2. Weight is
                // taken the same way but has no check of its own.
                ldUnidadesGenerar = loItem._Stock - loItem._Unidades;
                ldPesoGenerar = loItem._StockPeso - loItem._Peso;
                velnetor.StockAlbRegulari.ArticuloStockAlbRegulari loArticuloAlb = new velnetor.StockAlbRegulari.ArticuloStockAlbRegulari(loAlbRegulari);
                loArticuloAlb._Add(_oLinVenDetLotes._Lineas._Articulo, ldUnidadesGenerar, _oLinVenDetLotes._Lineas._Talla, _oLinVenDetLotes._Lineas._Color, 0, ldPesoGenerar);

                brinoria.articulo.Articulo loArticulo = new brinoria.articulo.Articulo(_oLinVenDetLotes._Lineas._Articulo);
                loArticulo._Load();
                loArticuloAlb._NombreArticulo = loArticulo._Nombre;

                // The lot record repeats the document's key fields and falls back to today's date
                // when the document date is null.
                brinoria.lote.Clases.LoteAlbRegulari loLoteAlbaran = new brinoria.lote.Clases.LoteAlbRegulari
                {
                    _Empresa = loAlbRegulari._Empresa,
                    _Fecha = loAlbRegulari._Fecha.HasValue ? Convert.ToDateTime(loAlbRegulari._Fecha) : DateTime.Today,
                    _Almacen = loAlbRegulari._Almacen,
                    _Numero = loAlbRegulari._Numero,
                    _Articulo = _oLinVenDetLotes._Lineas._Articulo,
                    _Codigo = loItem._Codigo,
                    _Caducidad = loItem._Caducidad,
                    _Unidades = ldUnidadesGenerar,
                    _Peso = ldPesoGenerar,
                    _Talla = _oLinVenDetLotes._Lineas._Talla,
                    _Color = _oLinVenDetLotes._Lineas._Color
                };
                List<brinoria.lote.Clases.LoteAlbRegulari> loLotes = new List<brinoria.lote.Clases.LoteAlbRegulari>
                {
                    loLoteAlbaran
                };
                loArticuloAlb._Lotes = loLotes;
                loAlbRegulari._AddLinea(loArticuloAlb, -1);
                // The save is bracketed by the two _Bloquear_Documento calls.
                loAlbRegulari._Bloquear_Documento(true);
                loAlbRegulari._Save();
                loAlbRegulari._Bloquear_Documento(false);
                loAlbRegulari._New();
            }
        }
    }
}
