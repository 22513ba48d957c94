/*
 * Builds SQL text that moves serial numbers between deposit, sales and purchase document lines,
 * and runs it. It also builds and runs the text that creates, credits or cancels purchase
 * deposits. Each ObtenerQuery_ method joins fragments from the ObtenerQueryCompras,
 * ObtenerQueryHisserie, ObtenerQueryDepser, ObtenerQueryDepcser, ObtenerQueryVenser and
 * ObtenerQueryComser builders in a fixed order. Before each line's fragments, it points the shared
 * _oDocLin field at the origin or destination line. The matching public method sends the whole
 * text to DB.SQLExec in a single call. Since _oDocLin keeps its last value, a call that passes no
 * line reuses the line assigned by an earlier call.
 */
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.ewbase;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.serie
{
    public partial class Serie : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {
        #region Cancelaciones_Ventas
        /// <summary>
        /// Returns the SQL that undoes a sales-deposit credit for the given line, or for the line
        /// already held in _oDocLin when toLinea is null; returns an empty string when
        /// TengoLineaySerie() is false.
        /// </summary>
        internal string ObtenerQuery_Cancelar_Abono_Deposito_Venta(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string vsQuery = "";

            if (toLinea != null)
            {
                // Assigned before TengoLineaySerie() runs, so that check sees the new line.
                _oDocLin = toLinea;
            }

            if (TengoLineaySerie())
            {
                vsQuery += ObtenerQueryCompras(eOperacionesCompras.DEPOVEN_Cancelar_Abono);
                vsQuery += ObtenerQueryHisserie(eOperacionesHisserie.DEPOVEN_Cancelar_Abono);
                vsQuery += ObtenerQueryDepser(eOperacionesDepser.Borrar);
                vsQuery += ObtenerQueryDepser(eOperacionesDepser.Marcar_Traspaso);
                // Reflection confirms that the line's runtime type exposes a public _Doc property
                // before its value is compared.
                if (_oDocLin.GetType().GetProperty("_Doc") != null)
                {
                    // Only when _Doc equals 2 is a fifth fragment added; for any other value the
                    // text ends after the Marcar_Traspaso fragment.
                    if (_oDocLin._Doc == 2)
                    {
                        // Si se cancela el depósito estando en Pedidos, hay que desmarcar las series en albaranes de venta con estado Traspasado o En curso

                        Dictionary<string, string> parameters = new Dictionary<string, string>();

                        parameters.Add("_Empresa", _oDocLin._Empresa);
                        parameters.Add("_Numero", _oDocLin._Doc_Num);
                        parameters.Add("_LineaReal", _oDocLin._Doc_Lin.ToString());

                        vsQuery += ObtenerQueryDepser(eOperacionesDepser.Desmarcar_Traspaso, parameters);
                    }
                }
            }

            return vsQuery;
        }

        #endregion Cancelaciones_Ventas

        #region Traspasos


        /// <summary>
        /// Passes the text straight to DB.SQLExec without an emptiness check, so a null line or
        /// blank _Codigo still reaches the database call with an empty string.
        /// </summary>
        public bool _Traspasar_DepToAlbVenta(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            return DB.SQLExec(ObtenerQuery_Traspasar_DepToAlbVenta(toLineaOrigen, toLineaDestiono));
        }

        internal string ObtenerQuery_Traspasar_DepToAlbVenta(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = "";

            // Both lines and a non-blank _Codigo are required; otherwise the result is an empty
            // string and _oDocLin is left untouched.
            if (toLineaOrigen != null && toLineaDestiono != null && !string.IsNullOrWhiteSpace(_Codigo))
            {

                // The Depser fragment must be built against the origin line, so _oDocLin is set to
                // it first and switched to the destination only afterwards.
                _oDocLin = toLineaOrigen;
                // 1º) Se desmarcan las series del deposito (unicamente las No Traspasadas ni En curso)
                vsQuery += ObtenerQueryDepser(eOperacionesDepser.Marcar_Traspaso);

                // 2º) Se "Vende" la serie en el albaran correspondiente
                _oDocLin = toLineaDestiono;

                // These three fragments all follow the switch, so each is built while _oDocLin is
                // the destination line.
                vsQuery += ObtenerQueryCompras(eOperacionesCompras.DEPOVEN_Traspaso_ToAlbaran);

                vsQuery += ObtenerQueryHisserie(eOperacionesHisserie.DEPOVEN_Traspaso_ToAlbaran);

                vsQuery += ObtenerQueryVenser(eOperacionesVenser.Insertar);
            }

            return vsQuery;
        }


        /// <summary>
        /// Like _Traspasar_DepToAlbVenta, this executes whatever text is returned, including an
        /// empty one.
        /// </summary>
        public bool _Traspasar_DepVentaToAnulacionDepVenta(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            return DB.SQLExec(ObtenerQuery_Traspasar_DepVentaToAnulacionDepVenta(toLineaOrigen, toLineaDestiono));
        }

        internal string ObtenerQuery_Traspasar_DepVentaToAnulacionDepVenta(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = "";

            // Same guard as the deposit-to-sales transfer: both lines and a non-blank _Codigo, or
            // an empty result.
            if (toLineaOrigen != null && toLineaDestiono != null && !string.IsNullOrWhiteSpace(_Codigo))
            {

                // 1º) Se "Vende" la serie en el albaran correspondiente
                _oDocLin = toLineaDestiono;

                // The destination line receives four fragments: the credit on Compras and
                // Hisserie, a Depser insert, and a Depser Marcar_Traspaso.
                vsQuery += ObtenerQueryCompras(eOperacionesCompras.DEPOVEN_Abonar);

                vsQuery += ObtenerQueryHisserie(eOperacionesHisserie.DEPOVEN_Abonar);

                vsQuery += ObtenerQueryDepser(eOperacionesDepser.Insertar);

                // 2º) Se desmarcan las series del deposito (unicamente las No Traspasadas ni En curso)
                vsQuery += ObtenerQueryDepser(eOperacionesDepser.Marcar_Traspaso);

                // 3º) Se desmarcan las series del deposito (unicamente las No Traspasadas ni En curso)
                _oDocLin = toLineaOrigen;

                // The same Marcar_Traspaso operation is then generated a second time, now for the
                // origin line; after this call _oDocLin stays on the origin.
                vsQuery += ObtenerQueryDepser(eOperacionesDepser.Marcar_Traspaso);
            }

            return vsQuery;
        }
        #endregion Traspasos

        #region SinSerieATraspasos
        public bool _Traspasar_SinSerieToAlbVenta(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            return DB.SQLExec(ObtenerQuery_Traspasar_SinSerieToAlbVenta(toLineaOrigen, toLineaDestiono));
        }

        /// <summary>
        /// Returns the text for a plain sale or a sales credit of the serial on the destination
        /// line, depending on _EsUnAbono().
        /// </summary>
        internal string ObtenerQuery_Traspasar_SinSerieToAlbVenta(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = "";

            if (toLineaOrigen != null && toLineaDestiono != null && !string.IsNullOrWhiteSpace(_Codigo))
            {
                // Set before _EsUnAbono() runs, so the credit-or-sale choice is made while
                // _oDocLin is the destination line.
                _oDocLin = toLineaDestiono;

                if (_EsUnAbono() == true)
                {
                    // Assigned with = rather than +=, so the result is exactly what the chosen
                    // builder returns.
                    vsQuery = ObtenerQuery_Abonar_Serie(toLineaDestiono);
                }
                else
                {
                    vsQuery = ObtenerQuery_Vender_Serie(toLineaDestiono);
                }
            }

            return vsQuery;
        }
        /// <summary>
        /// A blank query short-circuits to false, so DB.SQLExec is never called with empty text.
        /// </summary>
        public bool _Traspasar_SinSerieToDepVenta(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = ObtenerQuery_Traspasar_SinSerieToDepVenta(toLineaOrigen, toLineaDestiono);

            return !string.IsNullOrWhiteSpace(vsQuery) && DB.SQLExec(vsQuery);
        }

        /// <summary>
        /// Same pattern as the sales transfer, but it builds a sales-deposit credit or a new sales
        /// deposit instead.
        /// </summary>
        internal string ObtenerQuery_Traspasar_SinSerieToDepVenta(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = "";

            if (toLineaOrigen != null && toLineaDestiono != null && !string.IsNullOrWhiteSpace(_Codigo))
            {
                _oDocLin = toLineaDestiono;

                if (_EsUnAbono() == true)
                {
                    vsQuery = ObtenerQuery_Abono_Deposito_Venta(toLineaDestiono);
                }
                else
                {
                    vsQuery = ObtenerQuery_Crear_Deposito_Venta(toLineaDestiono);
                }
            }

            return vsQuery;
        }


        public bool _Traspasar_SinSerieToAlbCompra(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = ObtenerQuery_Traspasar_SinSerieToAlbCompra(toLineaOrigen, toLineaDestiono);

            return !string.IsNullOrWhiteSpace(vsQuery) && DB.SQLExec(vsQuery);
        }
        /// <summary>
        /// Same pattern for purchase delivery notes; the destination line must implement
        /// IDocCompraLin, because the cast throws InvalidCastException otherwise.
        /// </summary>
        internal string ObtenerQuery_Traspasar_SinSerieToAlbCompra(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = "";

            if (toLineaOrigen != null && toLineaDestiono != null && !string.IsNullOrWhiteSpace(_Codigo))
            {
                _oDocLin = toLineaDestiono;

                if (_EsUnAbono() == true)
                {
                    vsQuery = ObtenerQuery_Abonar_Compra_Serie((IDocCompraLin)toLineaDestiono);
                }
                else
                {
                    vsQuery = ObtenerQuery_Comprar_Serie((IDocCompraLin)toLineaDestiono);
                }
            }

            return vsQuery;
        }

        public bool _Traspasar_SinSerieToDepCompra(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = ObtenerQuery_Traspasar_SinSerieToDepCompra(toLineaOrigen, toLineaDestiono);

            return !string.IsNullOrWhiteSpace(vsQuery) && DB.SQLExec(vsQuery);
        }
        /// <summary>
        /// Same pattern for purchase deposits: a deposit credit when _EsUnAbono() is true, a
        /// deposit creation otherwise.
        /// </summary>
        internal string ObtenerQuery_Traspasar_SinSerieToDepCompra(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = "";

            if (toLineaOrigen != null && toLineaDestiono != null && !string.IsNullOrWhiteSpace(_Codigo))
            {
                _oDocLin = toLineaDestiono;

                if (_EsUnAbono() == true)
                {
                    vsQuery = ObtenerQuery_Abono_Deposito_Compra(toLineaDestiono);
                }
                else
                {
                    vsQuery = ObtenerQuery_Crear_Deposito_Compra(toLineaDestiono);
                }
            }

            return vsQuery;
        }
        #endregion SinSerieATraspasos

        #region DepCATraspaso
        public bool _Traspasar_DepcToAlbCompra(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = ObtenerQuery_Traspasar_DepcToAlbCompra(toLineaOrigen, toLineaDestiono);

            return !string.IsNullOrWhiteSpace(vsQuery) && DB.SQLExec(vsQuery);
        }
        /// <summary>
        /// Mirrors the sales deposit transfer: the origin purchase-deposit serials are marked
        /// through Depcser, then Compras, Hisserie and a Comser purchase insert are built for the
        /// destination.
        /// </summary>
        internal string ObtenerQuery_Traspasar_DepcToAlbCompra(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestiono)
        {
            string vsQuery = "";
            if (toLineaOrigen != null && toLineaDestiono != null && !string.IsNullOrWhiteSpace(_Codigo))
            {

                // 1º) Se desmarcan las series del deposito (unicamente las No Traspasadas ni En curso)
                _oDocLin = toLineaOrigen;
                // Built while _oDocLin is the origin line; after the switch below, the remaining
                // fragments use the destination.
                vsQuery += ObtenerQueryDepcser(eOperacionesDepcser.Marcar_Traspaso);

                // 2º) Se "Compran" las series en el albaran correspondiente
                _oDocLin = toLineaDestiono;

                vsQuery += ObtenerQueryCompras(eOperacionesCompras.DEPCOM_Traspaso_ToAlbaran);

                vsQuery += ObtenerQueryHisserie(eOperacionesHisserie.DEPCOM_Traspaso_ToAlbaran);

                vsQuery += ObtenerQueryComser(eOperacionesComser.InsertarCompra);
            }

            return vsQuery;
        }
        public bool _Cancelar_Traspasar_DepcToAlbCompra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string vsQuery = ObtenerQuery_Cancelar_Traspasar_DepcToAlbCompra(toLinea);

            return !string.IsNullOrWhiteSpace(vsQuery) && DB.SQLExec(vsQuery);
        }
        /// <summary>
        /// Reverses the purchase-deposit transfer in one batch for a single line: it cancels on
        /// Compras and Hisserie, unmarks Depcser and deletes the Comser row. It returns an empty
        /// string when TengoLineaySerie() is false.
        /// </summary>
        internal string ObtenerQuery_Cancelar_Traspasar_DepcToAlbCompra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string vsQuery = "";

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            if (TengoLineaySerie())
            {
                vsQuery += ObtenerQueryCompras(eOperacionesCompras.DEPCOM_Cancelar_Traspaso_ToAlbaran);

                vsQuery += ObtenerQueryHisserie(eOperacionesHisserie.DEPCOM_Cancelar_Traspaso_ToAlbaran);

                vsQuery += ObtenerQueryDepcser(eOperacionesDepcser.Desmarcar_Traspaso);

                vsQuery += ObtenerQueryComser(eOperacionesComser.Borrar);
            }

            return vsQuery;
        }
        #endregion DepCATraspaso

        #region Depósitos_Compra
        public bool _Crear_Deposito_Compra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string vsQuery = ObtenerQuery_Crear_Deposito_Compra(toLinea);

            return !string.IsNullOrWhiteSpace(vsQuery) && DB.SQLExec(vsQuery);
        }

        /// <summary>
        /// Has no guard: when toLinea is null, the three fragments are built from whatever _oDocLin
        /// already holds. The text is empty only if all three builders return empty.
        /// </summary>
        internal string ObtenerQuery_Crear_Deposito_Compra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string vsQuery = "";

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            // Registers the deposit in three places in a fixed order: the Compras movement, the
            // Hisserie history entry and the Depcser insert.
            vsQuery += ObtenerQueryCompras(eOperacionesCompras.DEPCOM_Alta);
            vsQuery += ObtenerQueryHisserie(eOperacionesHisserie.DEPCOM_Alta);
            vsQuery += ObtenerQueryDepcser(eOperacionesDepcser.Insertar);

            return vsQuery;
        }

        public bool _Cancelar_Crear_Deposito_Compra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string vsQuery = ObtenerQuery_Cancelar_Crear_Deposito_Compra(toLinea);

            return !string.IsNullOrWhiteSpace(vsQuery) && DB.SQLExec(vsQuery);
        }

        /// <summary>
        /// Counterpart of ObtenerQuery_Crear_Deposito_Compra: the same three builders in the same
        /// order, with cancel operations and a Depcser delete.
        /// </summary>
        internal string ObtenerQuery_Cancelar_Crear_Deposito_Compra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string vsQuery = "";

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            vsQuery += ObtenerQueryCompras(eOperacionesCompras.DEPCOM_Cancelar_Alta);
            vsQuery += ObtenerQueryHisserie(eOperacionesHisserie.DEPCOM_Cancelar_Alta);
            vsQuery += ObtenerQueryDepcser(eOperacionesDepcser.Borrar);

            return vsQuery;
        }
        public bool _Abono_Deposito_Compra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string vsQuery = ObtenerQuery_Abono_Deposito_Compra(toLinea);

            return !string.IsNullOrWhiteSpace(vsQuery) && DB.SQLExec(vsQuery);
        }
        /// <summary>
        /// Uses the same Depcser insert as deposit creation and differs only in the Compras and
        /// Hisserie operations, which are DEPCOM_Abonar here.
        /// </summary>
        internal string ObtenerQuery_Abono_Deposito_Compra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string vsQuery = "";

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            vsQuery += ObtenerQueryCompras(eOperacionesCompras.DEPCOM_Abonar);
            vsQuery += ObtenerQueryHisserie(eOperacionesHisserie.DEPCOM_Abonar);
            vsQuery += ObtenerQueryDepcser(eOperacionesDepcser.Insertar);

            return vsQuery;
        }
        #endregion Depósitos_Compra
    }
}
