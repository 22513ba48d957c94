/*
 * Builds the SQL text that records one step in the history of a serial item in the HISSERIE table.
 * It covers purchases, sales, deposits, stock adjustments, warehouse transfers, production and
 * transformation. ObtenerQueryHisserie switches on an eOperacionesHisserie value and fills five
 * values: a document label, a one-letter motive, a cost, a sale amount and a description. It then
 * passes them to QueryInsertarHisserie. A few operations instead build a DELETE of every history
 * row for the serie. The values come from the instance itself (_Coste(), _Venta(), _Modelo,
 * _Serie, _CosteParaAlta) and from the current document line _oDocLin, so that line must be set
 * before requesting any operation that reads it. The statement text is returned to the caller, and
 * every result ends with Environment.NewLine so several results can be joined one per line.
 */
namespace brinoria.serie
{
    #region Using Directives

    using System;

    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.interficies;

    #endregion Using Directives

    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region HISTORICO DE REGISTRO DE LA SERIE

        /// <summary>
        /// Obtiene la query de actualización de datos de la tabla HISSERIE
        /// </summary>
        /// <param name="teOperacion">Tipo de operación que desencadena la actualización del histórico</param>
        /// <param name="tnCoste">Coste cuando teOperacion = eOperacionesHisserie.Doc_Añadir</param>
        /// <param name="tcObserva">Observaciones cuando teOperacion = eOperacionesHisserie.Doc_Añadir</param>
        /// <param name="tcDocumento">Documento cuando teOperacion = eOperacionesHisserie.Doc_Añadir</param>
        /// <param name="tlUsarParametroCoste">Determina si se usa el _Coste o el tnCoste para la operación "Compra"</param>
        protected internal virtual String ObtenerQueryHisserie(eOperacionesHisserie teOperacion, decimal tnCoste = 0, String tcObserva = "", String tcDocumento = "", Boolean tlUsarParametroCoste = false)
        {
            // Locals start empty or zero. Every branch that calls QueryInsertarHisserie assigns
            // all five values first, so these defaults never reach a history row. The delete and
            // default branches do not use them at all.
            String lcQueryHisserie = String.Empty, lcDocumento = String.Empty, lcMotivo = String.Empty;
            decimal lnCoste = 0, lnVenta = 0;
            String lcTextoOperacion = string.Empty;

            // Each case follows the same recipe and differs only in the five values. Among the
            // paired cases shown, the case that undoes an operation uses the opposite of A and B:
            // Compra A and Borrar_Compra B, DEPOVEN_Alta B and DEPOVEN_Borrar_Alta A,
            // Produccion_Consumo B and Produccion_CancelarConsumo A. Keep that pairing when adding
            // a new operation and its cancellation.
            switch (teOperacion)
            {
                // Moving a sales deposit to a delivery note logs VENTA with motive M. Both amount
                // columns receive _Coste(), not _Venta(). The cancellation below logs the same
                // values under DEPOSITO, so only the label tells the two rows apart.
                case eOperacionesHisserie.DEPOVEN_Traspaso_ToAlbaran:
                    lcDocumento = "VENTA";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Coste(); ;
                    lcTextoOperacion = "Traspaso de depósitos a albaranes";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.DEPOVEN_Cancelar_Traspaso_ToAlbaran:
                    lcDocumento = "DEPOSITO";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Coste(); ;
                    lcTextoOperacion = "Cancelar traspaso de depósitos a albaranes";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // This is the purchase-side counterpart. The transfer is labelled COMPRA and its
                // cancellation DEPCOM. Both amounts are again _Coste().
                case eOperacionesHisserie.DEPCOM_Traspaso_ToAlbaran:
                    lcDocumento = "COMPRA";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Coste(); ;
                    lcTextoOperacion = "Traspaso de depósitos a albaranes";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.DEPCOM_Cancelar_Traspaso_ToAlbaran:
                    lcDocumento = "DEPCOM";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Coste();
                    lcTextoOperacion = "Cancelar traspaso de depósitos a albaranes";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // A new sales deposit records only the cost, with the sale amount at 0.
                case eOperacionesHisserie.DEPOVEN_Alta:
                    lcDocumento = "DEPOSITO";
                    lcMotivo = "B";
                    lnCoste = this._Coste();
                    lnVenta = 0;
                    // The string is spliced from two pieces. With _Modelo true it reads "Depósito
                    // del montaje"; with _Modelo false it reads "Depósito de la serie".
                    lcTextoOperacion = "Depósito de" + (this._Modelo ? "l montaje" : " la serie");
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Deleting a deposit entry and crediting it share one recipe, so both produce an
                // identical history row.
                case eOperacionesHisserie.DEPOVEN_Borrar_Alta:
                case eOperacionesHisserie.DEPOVEN_Abonar:
                    lcDocumento = "DEPOSITO";
                    lcMotivo = "A";
                    lnCoste = this._Coste();
                    lnVenta = 0;
                    // With _Modelo true the text is "Anulado montaje del depósito"; with _Modelo
                    // false it is "Anulada serie del depósito".
                    lcTextoOperacion = "Anulad" + (this._Modelo ? "o montaje" : "a serie") + " del depósito";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Cancelling a deposit credit returns to motive B, the same letter as
                // DEPOVEN_Alta, and it also records a sale of 0.
                case eOperacionesHisserie.DEPOVEN_Cancelar_Abono:
                    lcDocumento = "DEPOSITO";
                    lcMotivo = "B";
                    lnCoste = this._Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Reasignar " + (this._Modelo ? "el montaje" : "la serie");
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Compra:
                    lcDocumento = "COMPRA";
                    lcMotivo = "A";
                    // tlUsarParametroCoste is read only here. With the default false, the cost
                    // comes from the current line and tnCoste is ignored; for example, a tnCoste
                    // of 50 is used only when the flag is true. When the flag is false, _oDocLin
                    // must not be null.
                    lnCoste = tlUsarParametroCoste ? tnCoste : _oDocLin._Coste;
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Compra de la serie";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Deleting or crediting a purchase logs the serie's current _Coste() and _Venta(),
                // not the line's cost. Deleting the credit (the next case but one) records a sale
                // of 0.
                case eOperacionesHisserie.Borrar_Compra:
                    lcDocumento = "COMPRA";
                    lcMotivo = "B";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Borrado de la compra de la serie";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Abono_compra:
                    lcDocumento = "COMPRA";
                    lcMotivo = "B";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Abono de compra";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Borrar_Abono_Compra:
                    lcDocumento = "COMPRA";
                    lcMotivo = "A";
                    lnCoste = this._Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Borrar abono de compra";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Substitution of a serie during a purchase credit is labelled SIN ESPECIFICAR,
                // with motive A and the current cost.
                case eOperacionesHisserie.Sustitucion_serie_Abono_Compra:
                    lcDocumento = "SIN ESPECIFICAR";
                    lcMotivo = "A";
                    lnCoste = this._Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Borrar abono de compra";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Produccion_Establecer_Coste:
                    lcDocumento = "PRODUCCION";
                    lcMotivo = "M";
                    // This case takes the line's unit cost (_Coste_Unitario) rather than _Coste or
                    // the serie's _Coste(), so the history shows the production cost being set.
                    lnCoste = _oDocLin._Coste_Unitario;
                    lnVenta = 0;
                    lcTextoOperacion = "Establecido el coste de producción";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Modificacion_Coste:
                    lcDocumento = "COMPRA";
                    lcMotivo = "M";
                    // A cost change on a delivery note records the new line cost with a sale of 0.
                    // It needs _oDocLin to be set.
                    lnCoste = _oDocLin._Coste;
                    lnVenta = 0;
                    lcTextoOperacion = "Modificado coste en albaran";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Date changes on the sale and sales-deposit side record a sale of 0. The
                // purchase-side date changes below record _Venta() as well.
                case eOperacionesHisserie.Modificacion_Fecha_Venta:
                    lcDocumento = "VENTA";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Modificada la fecha del albaran";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Modificacion_Fecha_Deposito:
                    lcDocumento = "DEPOSITO";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Modificada la fecha del depósito";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Modificacion_Fecha_Compra:
                    lcDocumento = "COMPRA";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Modificada la fecha de compra";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // The DEPCOM label marks purchase deposits, so date changes on a purchase deposit
                // and on its credit use DEPCOM rather than COMPRA.
                case eOperacionesHisserie.Modificacion_Fecha_Compra_Deposito:
                    lcDocumento = "DEPCOM";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Modificada la fecha del depósito";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Modificacion_Fecha_Abono_Compra:
                    lcDocumento = "COMPRA";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Modificada la fecha de abono de compra";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Modificacion_Fecha_Abono_Deposito_Compra:
                    lcDocumento = "DEPCOM";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Modificada la fecha abono del depósito";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Supplier and customer changes record both _Coste() and _Venta(), including the
                // deposit variants. Only the label and the text differ between these four cases.
                case eOperacionesHisserie.Modificacion_Proveedor_Compra:
                    lcDocumento = "COMPRA";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Modificado el proveedor de compra";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Modificacion_Proveedor_Deposito_Compra:
                    lcDocumento = "DEPCOM";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Modificado el proveedor del depósito";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Modificacion_Cliente_Venta:
                    lcDocumento = "VENTA";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Modificado el cliente de venta";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Modificacion_Cliente_Deposito_Venta:
                    lcDocumento = "DEPOSITO";
                    lcMotivo = "M";
                    lnCoste = this._Coste();
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Modificado el cliente del depósito";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // A purchase deposit entry and its cancellation both take the cost from the
                // current line and the sale amount from the serie's _Venta(). The motives are A
                // for the entry and B for the cancellation.
                case eOperacionesHisserie.DEPCOM_Alta:
                    lcDocumento = "DEPCOM";
                    lcMotivo = "A";
                    lnCoste = this._oDocLin._Coste;
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Deposito de material";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.DEPCOM_Cancelar_Alta:
                    lcDocumento = "DEPCOM";
                    lcMotivo = "B";
                    lnCoste = this._oDocLin._Coste;
                    lnVenta = this._Venta();
                    lcTextoOperacion = "Borrado material";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Venta:
                    lcDocumento = "VENTA";
                    lcMotivo = "B";
                    lnCoste = this._Coste();
                    // The sale amount is the line's price, while the cost stays the serie's own
                    // _Coste().
                    lnVenta = _oDocLin._Precio;
                    // The sign of the units picks the text. For example, 1 unit gives "Venta de la
                    // serie" and -1 gives "Reasignar la serie". Zero counts as a sale.
                    lcTextoOperacion = Convert.ToInt32(_oDocLin._Unidades) >= 0 ? "Venta de la serie" : "Reasignar la serie";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // A model sale uses the same values as Venta except for motive A instead of B. The
                // text reads "Venta del modelo" or "Reasignar el modelo".
                case eOperacionesHisserie.VentaModelo:
                    lcDocumento = "VENTA";
                    lcMotivo = "A";
                    lnCoste = this._Coste();
                    lnVenta = _oDocLin._Precio;
                    lcTextoOperacion = Convert.ToInt32(_oDocLin._Unidades) >= 0 ? "Venta del modelo" : "Reasignar el modelo";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // A credit on a sale writes two history rows. The first is labelled ABONO with
                // motive B and carries no amounts.
                case eOperacionesHisserie.Abono:
                    lcDocumento = "ABONO";
                    lcMotivo = "B";
                    lnCoste = 0;
                    lnVenta = 0;
                    lcTextoOperacion = "Anulad" + (this._Modelo ? "o el montaje" : "a la serie") + " de la venta (1 de 2)";
                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);

                    // The first statement is passed through __ToConcatenableQuery and given a line
                    // break before the second is appended with +=, so the two statements stay on
                    // separate lines. The final return then applies __ToConcatenableQuery once
                    // more to the combined text.
                    lcQueryHisserie = lcQueryHisserie.__ToConcatenableQuery() + Environment.NewLine;
                    lcDocumento = "VENTA";
                    lcMotivo = "A";
                    // The second row reverses the sale. It is labelled VENTA with motive A and
                    // carries the serie's cost and the line's price. It must follow the ABONO row,
                    // as its "(2 de 2)" text says.
                    lnCoste = this._Coste();
                    lnVenta = _oDocLin._Precio;
                    lcTextoOperacion = "Anulad" + (this._Modelo ? "o el montaje" : "a la serie") + " de la venta (2 de 2)";
                    lcQueryHisserie += this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Removing an intermediate line is the only case that uses motive X and the
                // ELIMINACION label. Both amounts are zero.
                case eOperacionesHisserie.Borrado_Intermedio:
                    lcDocumento = "ELIMINACION";
                    lcMotivo = "X";
                    lnCoste = 0;
                    lnVenta = 0;
                    lcTextoOperacion = "Se borra una línea de";

                    // For example, 2 units with _Modelo false give "Se borra una línea de venta de
                    // la serie", and -1 unit with _Modelo true gives "Se borra una línea de abono
                    // del montaje".
                    lcTextoOperacion += Convert.ToInt32(_oDocLin._Unidades) >= 0 ? " venta " + (this._Modelo ? "del montaje" : "de la serie") : " abono " + (this._Modelo ? "del montaje" : "de la serie");

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Generic document entries let the caller supply the label, the text and the cost.
                // These three cases are the only readers of tcDocumento and tcObserva.
                case eOperacionesHisserie.Doc_Añadir:
                case eOperacionesHisserie.Doc_Modificar:
                case eOperacionesHisserie.Doc_Borrar:
                    // The outer cases admit only these three values, so this inner switch always
                    // assigns lcMotivo: A for Doc_Añadir, M for Doc_Modificar and B for
                    // Doc_Borrar.
                    switch (teOperacion)
                    {
                        case eOperacionesHisserie.Doc_Añadir:
                            lcMotivo = "A";
                            break;

                        case eOperacionesHisserie.Doc_Modificar:
                            lcMotivo = "M";
                            break;

                        case eOperacionesHisserie.Doc_Borrar:
                            lcMotivo = "B";
                            break;
                    }

                    lcDocumento = tcDocumento;
                    lcTextoOperacion = tcObserva;
                    // The sale amount is fixed at 0 here, whatever the caller passes.
                    lnCoste = tnCoste;
                    lnVenta = 0;

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // A transfer between companies logs VENTA with motive M and zero amounts.
                case eOperacionesHisserie.Traspaso_Empresa:
                    lcDocumento = "VENTA";
                    lcMotivo = "M";
                    lnCoste = 0;
                    lnVenta = 0;
                    lcTextoOperacion = "Traspaso entre empresas";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Regularization documents use the ALBAREGU label. Creating a regularization uses
                // B and creating a negative one uses A, and each cancellation below swaps the
                // letter.
                case eOperacionesHisserie.Stock_Crear_Regularizacion:
                    lcDocumento = "ALBAREGU";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Regularización de la serie";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Stock_Crear_Regularizacion_Negativa:
                    lcDocumento = "ALBAREGU";
                    lcMotivo = "A";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Alta por regularización de la serie";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Stock_Cancelar_Regularizacion:
                    lcDocumento = "ALBAREGU";
                    lcMotivo = "A";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Anular regularización de la serie";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Stock_Cancelar_Regularizacion_Negativa:
                    lcDocumento = "ALBAREGU";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Anular alta por regularización de la serie";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Inventory regularization uses REGULARI: B for a removal, A for cancelling it.
                case eOperacionesHisserie.REGULARISER_Baja:
                    lcDocumento = "REGULARI";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Inventario de regularización baja";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.REGULARISER_Delete:
                case eOperacionesHisserie.Produccion_Delete:
                    // This case inserts nothing. It deletes every HISSERIE row whose SERIE equals
                    // _Serie, in the table that DB.SQLDatabase resolves for COMUNES. The serie
                    // value is turned into a SQL literal by DB.SQLString, and REGULARISER_Delete
                    // and Produccion_Delete share this branch.
                    lcQueryHisserie = lcQueryHisserie = "DELETE FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " WHERE SERIE = " + DB.SQLString(this._Serie);
                    break;

                case eOperacionesHisserie.REGULARISER_Cancelar_Baja:
                    lcDocumento = "REGULARI";
                    lcMotivo = "A";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Inventario de regularización anular baja";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.REGULARISER_Alta:
                    lcDocumento = "REGULARI";
                    lcMotivo = "A";
                    // A positive _CosteParaAlta takes precedence. For example, 12.5 is logged as
                    // is, while null, 0 or -5 fall back to _Coste().
                    lnCoste = this._CosteParaAlta.HasValue && this._CosteParaAlta.Value > 0 ? _CosteParaAlta.Value : _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Inventario de regularización alta";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.REGULARISER_Cancelar_Alta:
                    lcDocumento = "REGULARI";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Inventario de regularización anular alta";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Initial stock rows use the INICIAL label, with B for removals and A for entries
                // and for cancelled removals.
                case eOperacionesHisserie.INICIALSER_Baja:
                    lcDocumento = "INICIAL";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Stock inicial baja";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.INICIALSER_Delete:
                    // This builds the same full-history delete text as the REGULARISER_Delete
                    // branch, for INICIALSER_Delete.
                    lcQueryHisserie = lcQueryHisserie = "DELETE FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " WHERE SERIE = " + DB.SQLString(this._Serie);
                    break;

                case eOperacionesHisserie.INICIALSER_Cancelar_Baja:
                    lcDocumento = "INICIAL";
                    lcMotivo = "A";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Stock inicial anular baja";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.INICIALSER_Alta:
                    lcDocumento = "INICIAL";
                    lcMotivo = "A";
                    // The cost follows the same rule as REGULARISER_Alta: a positive
                    // _CosteParaAlta wins, otherwise _Coste() is used.
                    lnCoste = this._CosteParaAlta.HasValue && this._CosteParaAlta.Value > 0 ? _CosteParaAlta.Value : _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Stock inicial alta";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.INICIALSER_Cancelar_Alta:
                    lcDocumento = "INICIAL";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Stock inicial anular alta";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Initial stock rows created by a regularization record zero cost and zero sale,
                // unlike the other INICIAL rows, which record _Coste().
                case eOperacionesHisserie.INICIALSER_AltaPorRegularizacion:
                    lcDocumento = "INICIAL";
                    lcMotivo = "A";
                    lnCoste = 0;
                    lnVenta = 0;
                    lcTextoOperacion = "Stock inicial alta (regularización)";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.INICIALSER_BajaPorRegularizacion:
                    lcDocumento = "INICIAL";
                    lcMotivo = "B";
                    lnCoste = 0;
                    lnVenta = 0;
                    lcTextoOperacion = "Stock inicial baja (regularización)";

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // A warehouse transfer and its cancellation both use motive M, with _Coste() in
                // both amount columns.
                case eOperacionesHisserie.Stock_Crear_Traspaso:
                    lcDocumento = "TRASPASO";
                    lcMotivo = "M";
                    lnCoste = _Coste();
                    lnVenta = _Coste();
                    // _oDocLin must implement IDocStockLinea here, or the cast throws
                    // InvalidCastException. For example, warehouses 01 and 02 give "Traspaso serie
                    // almacén 01 al 02".
                    lcTextoOperacion = "Traspaso serie almacén " + ((IDocStockLinea)_oDocLin)._Almacen + " al " + ((IDocStockLinea)_oDocLin)._AlmacenDestino;

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Stock_Cancelar_Traspaso:
                    lcDocumento = "TRASPASO";
                    lcMotivo = "M";
                    lnCoste = _Coste();
                    lnVenta = _Coste();
                    lcTextoOperacion = "Borrar traspaso serie almacén " + ((IDocStockLinea)_oDocLin)._Almacen + " al " + ((IDocStockLinea)_oDocLin)._AlmacenDestino;

                    lcQueryHisserie = this.QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Production uses two labels: PRODUC for a serie consumed by production, and
                // PRODUCCION for a serie produced as output.
                case eOperacionesHisserie.Produccion_Consumo:
                    lcDocumento = "PRODUC";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Producción de la serie";
                    lcQueryHisserie = QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Produccion_CancelarConsumo:
                    lcDocumento = "PRODUC";
                    lcMotivo = "A";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Cancelar producción de la serie";
                    lcQueryHisserie = QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Produccion_CancelarProducionSerie:
                    lcDocumento = "PRODUCCION";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Cancelar entrada producción";
                    lcQueryHisserie = QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Producing a serie writes _Coste() into both columns, while cancelling the
                // production entry records only the cost.
                case eOperacionesHisserie.Produccion_ProducirSerie:
                    lcDocumento = "PRODUCCION";
                    lcMotivo = "A";
                    lnCoste = _Coste();
                    lnVenta = _Coste();
                    lcTextoOperacion = "Entrada producción";
                    lcQueryHisserie = QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // Transformation mirrors production. TRANSFORM marks a consumed serie, and
                // TRANSFORMA marks the transformed entry and its cancellation.
                case eOperacionesHisserie.Transformacion_Consumo:
                    lcDocumento = "TRANSFORM";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Transformación de la serie";
                    lcQueryHisserie = QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Transformacion_CancelarConsumo:
                    lcDocumento = "TRANSFORM";
                    lcMotivo = "A";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Cancelar transformación de la serie";
                    lcQueryHisserie = QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Transformacion_CancelarTransformacionSerie:
                    lcDocumento = "TRANSFORMA";
                    lcMotivo = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcTextoOperacion = "Cancelar entrada transformación";
                    lcQueryHisserie = QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                case eOperacionesHisserie.Transformacion_TransformarSerie:
                    lcDocumento = "TRANSFORMA";
                    lcMotivo = "A";
                    lnCoste = _Coste();
                    lnVenta = _Coste();
                    lcTextoOperacion = "Entrada transformación";
                    lcQueryHisserie = QueryInsertarHisserie(lcDocumento, lcMotivo, lnCoste, lnVenta, lcTextoOperacion);
                    break;

                // An operation with no case produces no history statement of its own.
                default:
                    lcQueryHisserie = "";
                    break;
            }

            // Every branch's text, including the already joined Abono pair, passes through
            // __ToConcatenableQuery here. Environment.NewLine is then appended, so each result
            // ends with a line break.
            return lcQueryHisserie.__ToConcatenableQuery() + Environment.NewLine;
        }
        #endregion HISTORICO DE REGISTRO DE LA SERIE
    }
}
