/*
 * Builds and runs SQL batches that keep serial-number records in step with changes to purchase,
 * deposit and sales document lines. Each public method calls a matching ObtenerQuery_ builder and
 * passes the text to DB.SQLExec only when it is not blank. Each builder first stores the given
 * line in the shared _oDocLin field. It then looks up the serial rows linked to that line and, for
 * each row, sets _Serie before appending the fragments returned by ObtenerQueryCompras,
 * ObtenerQueryHisserie and related helpers. Because _oDocLin and _Serie are instance state
 * overwritten by every call, overlapping operations on one Serie object would replace each other's
 * line and serial.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.serie;

namespace brinoria.serie
{
    public partial class Serie : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {
        #region Querys por tipo de operación
        /// <summary>
        /// Returns the batch that cancels a transfer out of a deposit note, or an empty string when
        /// the line fails the check below. Fragments are appended in a fixed order: compras,
        /// hisserie, the venser delete, then the depser unmarking.
        /// </summary>
        internal string ObtenerQuery_Cancelar_Traspasar_DepToAlbVenta()
        {
            string sQuery = "";
            //Si el albarán es de un albarán de deposito -> hay que hacer un borrado en hisserie y en venser.
            if (_oDocLin.GetType().GetProperty("_Doc") != null && _oDocLin._Doc == 2)
            {
                //Llamar a los Borrados de SERIE

                Dictionary<string, string> d = new Dictionary<string, string>();
                // Reached only when the reflection check finds a public _Doc property on the
                // line's runtime type and _Doc equals 2, because && stops at the first false test.
                // The dictionary carries company, document number and real line number, all as
                // strings, to the compras and depser builders.
                d.Add("_Empresa", _oDocLin._Empresa);
                d.Add("_Numero", _oDocLin._Doc_Num);
                // _Doc_Lin is converted with ToString because the dictionary holds only string
                // values.
                d.Add("_LineaReal", _oDocLin._Doc_Lin.ToString());

                sQuery += ObtenerQueryCompras(eOperacionesCompras.DEPOVEN_Cancelar_Traspaso_ToAlbaran, d);

                // The trailing 0, "", "" and false are passed as fixed arguments to the hisserie
                // builder.
                sQuery += ObtenerQueryHisserie(eOperacionesHisserie.DEPOVEN_Cancelar_Traspaso_ToAlbaran, 0, "", "", false);
                
                sQuery += ObtenerQueryVenser(eOperacionesVenser.Borrar);
                
                sQuery += ObtenerQueryDepser(eOperacionesDepser.Desmarcar_Traspaso, d);
            }

            // Callers that concatenate this result add nothing when the line is not type 2.
            return sQuery;
        }


        public bool _Sustituir_Serie(string tcSerieNueva, IDocumentLinea toLinea = null)
        {
            string query = ObtenerQuery_Sustituir_Serie(tcSerieNueva, toLinea);
            // A blank batch returns false without touching the database, so false means either
            // nothing to run or a failed SQLExec.
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }
       
        /// <summary>
        /// Builds the batch that replaces the current serial with tcSerieNueva on the current line.
        /// When toLinea is null, the line already held in _oDocLin is used.
        /// </summary>
        internal string ObtenerQuery_Sustituir_Serie(string tcSerieNueva, IDocumentLinea toLinea = null)
        {
            string sQuery = "";

            // The field pairs the old value, taken from _Codigo, with the new serial. It is passed
            // to the compras builder as the change to apply.
            ewCampo campoSerieNueva = new ewCampo() { _OldVal = this._Codigo, _NewVal = tcSerieNueva };

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }
            
            sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Sustitucion_serie, campoSerieNueva);

            sQuery = sQuery + ObtenerQueryComser(eOperacionesComser.Sustitucion_serie, tcSerieNueva);

            // The order matters. Borrar_Compra is requested while _Serie still holds its previous
            // value, and Compra only after _Serie is set to tcSerieNueva. Swapping them would
            // build both fragments with _Serie in the same state.
            sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Borrar_Compra);

            // This assignment happens at build time. _Serie keeps the new value even if the batch
            // is never executed or SQLExec fails.
            _Serie = tcSerieNueva;

            sQuery =sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Compra);
            
            return sQuery;
        }

        public bool _ActualizarProveedor(IDocCompraLin toLinea, object toValores)
        {
            string query = ObtenerQuery_ActualizarProveedor(toLinea, toValores);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }
        /// <summary>
        /// Builds one compras, comser and hisserie fragment per serial found in comser for the
        /// line, so three serials give nine fragments in row order.
        /// </summary>
        internal string ObtenerQuery_ActualizarProveedor(IDocCompraLin toLinea, object toValores)
        {
            string sQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }
            // toValores must be an ewCampo whose _OldVal is not null. The as cast yields null for
            // any other type, and the _OldVal.ToString call below would then throw.
            brinoria.ewbase.ewCampo lValores = toValores as ewCampo;

            // Convert.ToInt32 rounds fractional units to the nearest even integer, for example 2.5
            // becomes 2. It throws when the units exceed the Int32 range.
            int lUnidades = System.Convert.ToInt32(this._oDocLin._Unidades);

            DataTable dtSeries = new DataTable();
            // The loop runs only when the lookup reports success and returns at least one row;
            // otherwise the result is an empty string. The old value from lValores is passed as
            // the lookup's last argument.
            if (this._ConsultarComser(toLinea, ref dtSeries, true, "", lValores._OldVal.ToString()) && dtSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSeries.Rows)
                {
                    // Each row overwrites _Serie, trimmed of surrounding spaces, before its
                    // fragments are built. After the loop, _Serie holds the last row's serial.
                    this._Serie = dr["serie"].ToString().Trim();
                    sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Modificacion_Proveedor);
                    sQuery = sQuery + ObtenerQueryComser(eOperacionesComser.Modificacion_Proveedor);
                    sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Proveedor_Compra);                
                }
            }
            return sQuery;
        }

        public bool _ActualizarProveedorDeposito(IDocCompraLin toLinea = null)
        {
            string query = ObtenerQuery_ActualizarProveedorDeposito(toLinea);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }
        
        /// <summary>
        /// Deposit version of the supplier update. Serials come from the Depcser lookup, and only
        /// compras and hisserie fragments are added per row.
        /// </summary>
        internal string ObtenerQuery_ActualizarProveedorDeposito(IDocCompraLin toLinea = null)
        {
            string sQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }
            
            // _oDocLin must already be set when toLinea is null, because _Unidades is read here in
            // either case.
            int lUnidades = System.Convert.ToInt32(this._oDocLin._Unidades);

            DataTable dtSeries = new DataTable();
            // toLinea is passed as received, so a null argument reaches the lookup as null even
            // when _oDocLin holds a line.
            if (this._ConsultarDepcser(toLinea, ref dtSeries, true) && dtSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSeries.Rows)
                {
                    this._Serie = dr["serie"].ToString().Trim();
                    sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Modificacion_Proveedor);
                    sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Proveedor_Deposito_Compra);
                }
            }
            return sQuery;
        }

        public bool _Actualizar_Fecha_Compra(IDocCompraLin toLinea = null)
        {
            string query = ObtenerQuery_Actualizar_Fecha_Compra(toLinea);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }

        /// <summary>
        /// Updates the purchase date for every serial that comser links to the line, adding one
        /// compras and one hisserie fragment per serial.
        /// </summary>
        internal string ObtenerQuery_Actualizar_Fecha_Compra(IDocCompraLin toLinea = null)
        {
            string sQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }
            
            int lUnidades = System.Convert.ToInt32(this._oDocLin._Unidades);

            DataTable dtSeries = new DataTable();
            if (this._ConsultarComser(toLinea, ref dtSeries, true) && dtSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSeries.Rows)
                {
                    this._Serie = dr["serie"].ToString().Trim();
                    sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Modificacion_Fecha_Compra);

                    sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Fecha_Compra);
                }
            }

            return sQuery;
        }

        public bool _Actualizar_Fecha_Abono_Compra(IDocCompraLin toLinea = null)
        {
            string query = ObtenerQuery_Actualizar_Fecha_Abono_Compra(toLinea);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }
        
        /// <summary>
        /// Same row loop as the purchase-date update, but with the credit-note date operations.
        /// This builder does not read _Unidades, so it does not need _oDocLin to be set.
        /// </summary>
        internal string ObtenerQuery_Actualizar_Fecha_Abono_Compra(IDocCompraLin toLinea = null)
        {
            string sQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }
            
            DataTable dtSeries = new DataTable();
            if (this._ConsultarComser(toLinea, ref dtSeries, true) && dtSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSeries.Rows)
                {
                    this._Serie = dr["serie"].ToString().Trim();
                    sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Modificacion_Fecha_Abono_Compra);

                    sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Fecha_Abono_Compra);
                }
            }
            return sQuery;
        }

        public bool _Actualizar_Fecha_Compra_Deposito(IDocCompraLin toLinea = null)
        {
            string query = ObtenerQuery_Actualizar_Fecha_Compra_Deposito(toLinea);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }
        
        /// <summary>
        /// Deposit purchase-date update. Serials come from Depcser instead of comser.
        /// </summary>
        internal string ObtenerQuery_Actualizar_Fecha_Compra_Deposito(IDocCompraLin toLinea = null)
        {
            string sQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }
            
            int lUnidades = System.Convert.ToInt32(this._oDocLin._Unidades);

            DataTable dtSeries = new DataTable();
            if (this._ConsultarDepcser(toLinea, ref dtSeries, true) && dtSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSeries.Rows)
                {
                    this._Serie = dr["serie"].ToString().Trim();
                    sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Modificacion_Fecha_Compra_Deposito);

                    sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Fecha_Compra_Deposito);
                }
            }
            return sQuery;
        }

        public bool _Actualizar_Fecha_Abono_Deposito_Compra(IDocCompraLin toLinea = null)
        {
            string query = ObtenerQuery_Actualizar_Fecha_Abono_Deposito_Compra(toLinea);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }
        
        /// <summary>
        /// Deposit credit-note date update. Like its purchase counterpart, it does not read
        /// _Unidades.
        /// </summary>
        internal string ObtenerQuery_Actualizar_Fecha_Abono_Deposito_Compra(IDocCompraLin toLinea = null)
        {
            string sQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }
            
            DataTable dtSeries = new DataTable();
            if (this._ConsultarDepcser(toLinea, ref dtSeries, true) && dtSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSeries.Rows)
                {
                    this._Serie = dr["serie"].ToString().Trim();
                    sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Modificacion_Fecha_Abono_Deposito_Compra);

                    sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Fecha_Abono_Deposito_Compra);
                }
            }
            return sQuery;
        }

        public bool _Actualizar_Fecha_Venta(IDocumentLinea toLinea = null)
        {
            string query = ObtenerQuery_Actualizar_Fecha_Venta(toLinea);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }
        
        /// <summary>
        /// Sales-side date update. Serials linked to the line are found through the venser lookup.
        /// </summary>
        internal string ObtenerQuery_Actualizar_Fecha_Venta(IDocumentLinea toLinea = null)
        {
            string sQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }

            int lUnidades = System.Convert.ToInt32(this._oDocLin._Unidades);

            DataTable dtSeries = new DataTable();
            // The explicit cast leaves null as null but throws InvalidCastException for a non-null
            // line that does not implement IDocumentoLineaExtensiones.
            if (this._ConsultarVenser((IDocumentoLineaExtensiones)toLinea, ref dtSeries, true) && dtSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSeries.Rows)
                {
                    this._Serie = dr["serie"].ToString().Trim();
                    sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Modificacion_Fecha_Venta);

                    sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Fecha_Venta);
                }
            }
            return sQuery;
        }

        public bool _Actualizar_Fecha_Deposito(IDocumentLinea toLinea = null)
        {
            string query = ObtenerQuery_Actualizar_Fecha_Deposito(toLinea);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }

        /// <summary>
        /// Deposit-side date update. The depser lookup supplies the serials, with the same cast
        /// rule on toLinea as the venser lookup.
        /// </summary>
        internal string ObtenerQuery_Actualizar_Fecha_Deposito(IDocumentLinea toLinea = null)
        {
            string sQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }

            int lUnidades = System.Convert.ToInt32(this._oDocLin._Unidades);

            DataTable dtSeries = new DataTable();
            if (this._ConsultarDepser((IDocumentoLineaExtensiones)toLinea, ref dtSeries, true) && dtSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSeries.Rows)
                {
                    this._Serie = dr["serie"].ToString().Trim();
                    sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Modificacion_Fecha_Deposito);

                    sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Fecha_Deposito);
                }
            }
            return sQuery;
        }
        
        public bool _ActualizarCliente(IDocumentLinea toLinea = null)
        {
            string query = ObtenerQuery_ActualizarCliente(toLinea);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }
        /// <summary>
        /// Rewrites the customer on every serial sold on the line, adding a compras fragment and a
        /// hisserie sales fragment per serial. It does not read _Unidades.
        /// </summary>
        internal string ObtenerQuery_ActualizarCliente(IDocumentLinea toLinea = null)
        {
            string sQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }
            
            DataTable dtSeries = new DataTable();
            if (this._ConsultarVenser((IDocumentoLineaExtensiones)toLinea, ref dtSeries, true) && dtSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSeries.Rows)
                {
                    this._Serie = dr["serie"].ToString().Trim();
                    sQuery = sQuery + ObtenerQueryCompras(eOperacionesCompras.Modificacion_Cliente);

                    sQuery = sQuery + ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Cliente_Venta);
                }
            }
            return sQuery;
        }

        /// <summary>
        /// Same pattern as the other wrappers: build the deposit customer batch, then execute it
        /// only when it is not blank.
        /// </summary>
        public bool _ActualizarClienteDeposito(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string query = ObtenerQuery_ActualizarClienteDeposito(toLinea);
            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }
        #endregion

    }
}
