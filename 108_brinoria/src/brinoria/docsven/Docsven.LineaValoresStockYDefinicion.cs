/*
 * Loads a sales line's stock data into the stock updater, and splits a definition text between
 * this line and related lines. _Cargar_Valores_Stock copies line values and header values
 * (warehouse, date, coefficient, customer) into _oUpdatestock, choosing letter and number by
 * document type. AsignarDefinicion breaks the text by newlines or by the document's name length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using velnetor;

#pragma warning disable 618		//Motivos de OBSOLETE en las funciones
namespace brinoria.docsven
{
    public partial class Docsven
    {

        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            protected internal virtual void _Cargar_Valores_Stock()
            {
                // Lines without an article return early and leave the stock updater untouched.
                if (string.IsNullOrWhiteSpace(_Articulo))
                    return;
                // Runs before the assignments below, all of which write to _oUpdatestock.
                _Configura_Stock(Update_Stocks._TipoDocumento.Albaven);
                _oUpdatestock._Almacen = _oDocVentaRef._Cabecera._ewCampoAlmacen;
                _oUpdatestock._Fecha = _oDocVentaRef._Cabecera._ewCampoFecha;
                _oUpdatestock._Coef = new ewCampo(_oDocVentaRef._Cabecera._Stock_Coef);
                _oUpdatestock._Articulo = _ewCampoArticulo;
                _oUpdatestock._Color = _cColor;
                _oUpdatestock._Talla = _cTalla;
                _oUpdatestock._Unidades = _nUnidades;
                // Both amount fields receive the same line amount.
                _oUpdatestock._Importe1 = _nImporte;
                _oUpdatestock._Importe2 = _nImporte;
                _oUpdatestock._Servidas = _nServidas;
                _oUpdatestock._CosteExtendido = _nCosteExtendido;
                _oUpdatestock._Cliente = _oDocVentaRef._Cabecera._ewCampoCliente;
                // For obveVanFRA, the letter comes from _LetraAlb and the number is _Letra joined
                // to _Numero.
                if (_oDocVentaRef is obveVanFRA)
                {
                    _oUpdatestock._Letra = ((obveVanFRA)_oDocVentaRef)._LetraAlb;
                    _oUpdatestock._Numero = ((obveVanFRA)_oDocVentaRef)._Letra + ((obveVanFRA)_oDocVentaRef)._Numero;    //EN CASO DE QUE SEA VENTFRA CONSERVO LA CONDICION DE NUMERO
                }
                else
                {
                    _oUpdatestock._Letra = _oDocVentaRef._Letra;      //en albaran y pedido si me vale solo la letra albaran
                    _oUpdatestock._Numero = _oDocVentaRef._Numero;
                }
            }
            private void AsignarDefinicion(string tcDefinicion)
            {
                List<string> aDefinicion = new List<string>();
                // "\r" is removed before splitting, so "A\r\nB" gives ["A", "B"].
                if (tcDefinicion.Contains("\n"))
                {
                    //La definicion enviada(texto a dividir, string[] de caracteres por donde partir     
                    aDefinicion = tcDefinicion.Replace("\r", "").Split(new char[] { '\n' }).ToList();
                }
                else
                {
                    // The length check uses trimmed text but splits the untrimmed text; with a
                    // limit of 30, a 45-character text is split and a 20-character one leaves the
                    // list empty.
                    if (tcDefinicion.Trim().Length > _oDocVentaRef._nLongNomArt)
                        aDefinicion = brinoria.functions.FUNCTIONS.SplitOnLength(tcDefinicion, _oDocVentaRef._nLongNomArt);
                }
                // An empty list, or a virtual invoice line, stores the whole text unchanged in
                // _cDefinicion.
                if (aDefinicion.Count > 0 && !(this is obveVanLinFRA && ((obveVanLinFRA)this)._LineaVirtual))
                {
                    // The first piece goes through _Definicion, while the else branch writes
                    // _cDefinicion directly.
                    this._Definicion = aDefinicion[0].ToString();
                    aDefinicion.RemoveAt(0);
                    if (aDefinicion.Count > 0)
                    {
                        // Only pieces left after the first are handed on.
                        this.LineasRelacionadasDefinicion(aDefinicion.ToArray());//para albaranar todas las unidades, esperaremos a completar las otras definiciones.
                    }
                }
                else
                    this._cDefinicion = tcDefinicion;
            }
        }
    }
}
