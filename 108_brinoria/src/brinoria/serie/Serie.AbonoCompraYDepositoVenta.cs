/*
 * Builds and runs SQL batches that move one serial unit between purchase, purchase-return,
 * sale-deposit and sale states. Each operation has a public method, which passes the text to
 * DB.SQLExec and returns its result, and an internal ObtenerQuery_ method, which only builds the
 * text so callers can join it into larger batches. The builders share the instance field _oDocLin:
 * a non-null line argument replaces it, while a null one reuses whatever line an earlier call left
 * there. Each batch joins fragments from ObtenerQueryCompras, ObtenerQueryHisserie and the
 * per-table builders in a fixed order, and returns an empty string when its guard fails.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using System.Text;

namespace brinoria.serie
{
    /// <summary>
    /// Clase para gesti√≥n de Series y expediciones para control de Stock
    /// </summary>
    /// <remarks>
    /// Extensions:
    ///     Depositos
    /// </remarks>
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region Atributos
        #endregion
     

        /// <summary>
        /// Builds the text that undoes a transfer from a purchase deposit to a delivery note, using
        /// whatever line is already in _oDocLin; it has no line parameter.
        /// </summary>
        internal String ObtenerQuery_Cancelar_Traspasar_DepcToAlbCompra()
        {
            String vcQuery = "";
            // The runtime type is checked by reflection for a _Doc property before it is read
            // through dynamic. Without this check, a line type lacking _Doc would throw at run
            // time instead of producing an empty query.
            if (((dynamic)_oDocLin).GetType().GetProperty("_Doc") != null)
            {
                // Only lines whose _Doc equals 3 produce a query; any other value leaves vcQuery
                // empty.
                if (((dynamic)_oDocLin)._Doc == 3)
                {
                    // The same key set of company, document number and real line is passed to both
                    // the purchases and deposit fragments, so both target one source line.
                    // _Doc_Lin is turned into text because the dictionary only holds strings.
                    Dictionary<String, String> vdDocKeys = new Dictionary<String, String>();
                    vdDocKeys.Add("_Empresa", ((dynamic)_oDocLin)._Empresa);
                    vdDocKeys.Add("_Numero", ((dynamic)_oDocLin)._Doc_Num);
                    vdDocKeys.Add("_LineaReal", ((dynamic)_oDocLin)._Doc_Lin.ToString());
                    vcQuery += this.ObtenerQueryCompras(eOperacionesCompras.DEPCOM_Cancelar_Traspaso_ToAlbaran, vdDocKeys);
                    vcQuery += this.ObtenerQueryHisserie(eOperacionesHisserie.DEPCOM_Cancelar_Traspaso_ToAlbaran);
                    vcQuery += this.ObtenerQueryDepcser(eOperacionesDepcser.Desmarcar_Traspaso, vdDocKeys);
                    vcQuery += this.ObtenerQueryComser(eOperacionesComser.Borrar);
                }
            }

            return vcQuery;
        }

        public Boolean _Abonar_Compra_Serie(IDocCompraLin toLinea = null)
        {
            Boolean teRes;
            String sqlComandText = ObtenerQuery_Abonar_Compra_Serie(toLinea);
            teRes = DB.SQLExec(sqlComandText);
            return teRes;
        }

        /// <summary>
        /// Both the line and a non-blank _Codigo are needed; with either one missing, nothing is
        /// appended.
        /// </summary>
        internal String ObtenerQuery_Abonar_Compra_Serie(IDocCompraLin toLinea = null)
        {
            String vcQuery = "";
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }
            if (((dynamic)_oDocLin) != null && !string.IsNullOrWhiteSpace(_Codigo))
            {
                vcQuery += this.ObtenerQueryCompras(eOperacionesCompras.AbonoCompra);
                vcQuery += this.ObtenerQueryHisserie(eOperacionesHisserie.Abono_compra);
                vcQuery += this.ObtenerQueryComser(eOperacionesComser.InsertarAbono);
            }

            return vcQuery;
        }
        public Boolean _Cancelar_Abono_Compra_Serie(IDocumentLinea toLinea = null)
        {
            Boolean teRes;
            String sqlComandText = ObtenerQuery_Cancelar_Abono_Compra_Serie(toLinea);
            teRes = DB.SQLExec(sqlComandText);
            return teRes;
        }

        /// <summary>
        /// TengoLineaySerie replaces the inline null and blank checks used by the credit-note
        /// builder.
        /// </summary>
        internal String ObtenerQuery_Cancelar_Abono_Compra_Serie(IDocumentLinea toLinea = null)
        {
            StringBuilder vcQuery = new StringBuilder();
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }
            if (this.TengoLineaySerie())
            {
                vcQuery.Append(this.ObtenerQueryCompras(eOperacionesCompras.Alta));
                vcQuery.Append(this.ObtenerQueryHisserie(eOperacionesHisserie.Borrar_Abono_Compra));
                vcQuery.Append(this.ObtenerQueryComser(eOperacionesComser.Borrar));
            }

            return vcQuery.ToString();
        }
        public Boolean _Sustituir_Serie_Abono_Compra(String tcSerieNueva, IDocumentLinea toLinea = null)
        {
            Boolean teRes;
            String sqlComandText = ObtenerQuery_Sustituir_Serie_Abono_Compra(tcSerieNueva, toLinea);
            teRes = DB.SQLExec(sqlComandText);
            return teRes;
        }

        /// <summary>
        /// No guard is applied here, so the fragments are built even when _oDocLin is null or
        /// _Codigo is blank.
        /// </summary>
        internal String ObtenerQuery_Sustituir_Serie_Abono_Compra(String tcSerieNueva, IDocumentLinea toLinea = null)
        {
            String vcQuery = "";
            // The field carries the current _Codigo as the old value and tcSerieNueva as the new
            // one for the purchases update.
            ewCampo voCampo = new ewCampo();
            voCampo._OldVal = _Codigo;
            voCampo._NewVal = tcSerieNueva;
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            vcQuery += ObtenerQueryCompras(eOperacionesCompras.Sustitucion_serie_Abono_Compra, voCampo);
            vcQuery += ObtenerQueryComser(eOperacionesComser.Sustitucion_serie_Abono_Compra, tcSerieNueva);
            vcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Sustitucion_serie_Abono_Compra, 0, "Anulada serie");


            // The assignment falls between the fragments, so only the last history fragment is
            // built after _Serie holds tcSerieNueva. Moving it earlier would change what the
            // replacement and cancellation fragments are built with.
            this._Serie = tcSerieNueva;
            // A second history entry with zero is appended as a credit-note record for the
            // replacing serial.
            vcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Abono_compra, decimal.Zero);

            return vcQuery;
        }
        public Boolean _Traspasar_AlbCompraToAlbVenta(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestiono)
        {
            Boolean teRes;
            String sqlComandText = ObtenerQuery_Traspasar_AlbCompraToAlbVenta(toLineaOrigen, toLineaDestiono);
            teRes = DB.SQLExec(sqlComandText);
            return teRes;
        }

        internal String ObtenerQuery_Traspasar_AlbCompraToAlbVenta(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestiono)
        {
            String vcQuery = "";
            // The origin line is only checked for null and is not used afterwards; every fragment
            // is built against the destination line stored in _oDocLin.
            if (toLineaOrigen != null && toLineaDestiono != null && !string.IsNullOrWhiteSpace(_Codigo))
            {
                _oDocLin = toLineaDestiono;
                vcQuery += this.ObtenerQueryCompras(eOperacionesCompras.Baja);
                vcQuery += this.ObtenerQueryHisserie(eOperacionesHisserie.Venta);
                vcQuery += this.ObtenerQueryVenser(eOperacionesVenser.Insertar);
            }
            return vcQuery;
        }
        public Boolean _Crear_Deposito_Venta(IDocumentLinea toLinea = null)
        {
            Boolean teRes;
            String sqlComandText = ObtenerQuery_Crear_Deposito_Venta(toLinea);
            teRes = DB.SQLExec(sqlComandText);
            return teRes;
        }

        /// <summary>
        /// Builds the sale-deposit creation batch: a purchases update, a history entry and a new
        /// deposit row, in that order.
        /// </summary>
        internal String ObtenerQuery_Crear_Deposito_Venta(IDocumentLinea toLinea = null)
        {
            String vcQuery = "";
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }
            if (this.TengoLineaySerie())
            {
                vcQuery += this.ObtenerQueryCompras(eOperacionesCompras.DEPOVEN_Alta);
                vcQuery += this.ObtenerQueryHisserie(eOperacionesHisserie.DEPOVEN_Alta);
                vcQuery += this.ObtenerQueryDepser(eOperacionesDepser.Insertar);
            }
            return vcQuery;
        }

        public Boolean _Cancelar_Deposito_Venta(IDocumentLinea toLinea = null)
        {
            Boolean teRes;
            String sqlComandText = ObtenerQuery_Cancelar_Deposito_Venta(toLinea);
            teRes = DB.SQLExec(sqlComandText);
            return teRes;
        }
        /// <summary>
        /// Cancelling a sale deposit always removes the deposit row, but how the purchase side is
        /// undone depends on the history.
        /// </summary>
        internal String ObtenerQuery_Cancelar_Deposito_Venta(IDocumentLinea toLinea = null)
        {
            String vcQuery = "";
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }
            if (this.TengoLineaySerie())
            {
                //NO NECESITAMOS MARCAR DEPOSITO VENSER PARA BORRAR DEPSER.
                //PORQUE CUANDO SE FACTURA EL ALBARAN SE SABE QUE EL ALBARAN GENERO DEPOSITO
                //Y LA VENSER SE ACTUALIZA CON EL LADO VENTA PERTENECIENTE AL SERIE
                //SE ESTABLECE LA ECUACION DE QUE UN SERIE DE VENSER + DEPSER NO SE PUEDEN
                //BORRAR INDEPENDIENTEMENTE UNO DE OTRO.

                //cuando se desfactura el albaran, se debe restablecer la venser con el estado de compra, o con en su caso con la metodologia de anulaciones existente en la compra
                if (!this.ObtenerQuery_RestablecerCancelacionEnBaseHisserie(ref vcQuery))
                {                    
                    //Borramos el alta
                    vcQuery += this.ObtenerQueryCompras(eOperacionesCompras.DEPOVEN_Borrar_Alta);
                    // This history deletion pairs with the purchases deletion above, so both are
                    // appended or neither is.
                    vcQuery += this.ObtenerQueryHisserie(eOperacionesHisserie.DEPOVEN_Borrar_Alta);

                }
                

                // The deposit row is deleted whichever branch ran, as the last statement of the
                // batch.
                vcQuery += this.ObtenerQueryDepser(eOperacionesDepser.Borrar);
            }

            return vcQuery;
        }

        /// <summary>
        /// Executes the sale-deposit credit-note text built for the given line, or for the stored
        /// line when none is passed.
        /// </summary>
        public Boolean _Abono_Deposito_Venta(IDocumentLinea toLinea = null)
        {
            Boolean teRes;
            String sqlComandText = ObtenerQuery_Abono_Deposito_Venta(toLinea);
            teRes = DB.SQLExec(sqlComandText);
            return teRes;
        }
    }
}
