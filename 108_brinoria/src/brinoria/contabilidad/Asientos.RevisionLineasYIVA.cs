/*
 * Keeps a purchase or sales invoice entry consistent with its VAT, retention and exempt records,
 * and caches lookups made while the entry is edited. RevisarLineasAsiento builds one batch of
 * DELETE statements from ConsultaDeleteLineasNoRelacionadas to clear table rows left behind for
 * each invoice account. Two prior-year helpers delete duplicated VAT or exempt rows in the
 * "gestion-1" database according to operation dates. The remaining methods rewrite invoice,
 * account, order and counterpart values on the in-memory lines and memoise VAT type, account,
 * client and supplier data in dictionaries that live as long as the entry object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using brinoria.formul;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        /// <summary>
        /// Cleans up records for the current entry only when it has a positive number, is shown in
        /// a frmAsientos form and is a sales or purchase invoice entry; any other case returns
        /// without touching the database.
        /// </summary>
        private void RevisarLineasAsiento()
        {
           if (_Numero <= 0 || _oForm == null
                        || _oForm != null && !(_oForm is frmAsientos) 
                        || _TipoAsiento != eTipoAsiento.AsientoFacturaVenta && _TipoAsiento != eTipoAsiento.AsientoFacturaCompra)
            {
                return;
            }

            StringBuilder loSQL = new StringBuilder();
            int lnregistros;
            // Entries listing more than 50 invoice accounts are skipped entirely, so no cleanup
            // runs for them.
            List<IAsientosBaseDatosIva> loCuentasFact = _ListaFacturasAsiento();
            if (loCuentasFact.Count > 50)
            {
                return;
            }

            foreach (var item in loCuentasFact)
            {
                // Pairs with a blank account or invoice are ignored, because the generated WHERE
                // clause would otherwise match rows with empty keys.
                if (!string.IsNullOrWhiteSpace(item._Cuenta) && !string.IsNullOrWhiteSpace(item._Factura))
                {
                    if (_TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                    {
                        // Sales entries clean the output VAT and the retention tables; purchase
                        // entries clean the input VAT and the retention table of the other side,
                        // and every entry type also cleans IVA_EXEN, whose invoice column is
                        // "factura" rather than "numfra".
                        loSQL.Append(ConsultaDeleteLineasNoRelacionadas("IVAREPER", "numfra", item._Cuenta, item._Factura.Trim()) + ";");
                        loSQL.Append(ConsultaDeleteLineasNoRelacionadas("RETSOPOR", "numfra", item._Cuenta, item._Factura.Trim()) + ";");
                    }
                    else if (_TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                    {
                        loSQL.Append(ConsultaDeleteLineasNoRelacionadas("IVASOPOR", "numfra", item._Cuenta, item._Factura.Trim()) + ";");
                        // A nonzero order number is also looked up as an invoice key in IVAREPER,
                        // written as plain text; for example, an order of 7 matches numfra "7".
                        // This is the same keying that the second pass in
                        // _ActualizarCompraFacturaCuentaOrden relies on.
                        if (item._Orden != 0)
                        {
                            loSQL.Append(ConsultaDeleteLineasNoRelacionadas("IVAREPER", "numfra", item._Cuenta,
                                                Convert.ToString(item._Orden).Trim()) + ";");
                        }

                        loSQL.Append(ConsultaDeleteLineasNoRelacionadas("RETREPER", "numfra", item._Cuenta, item._Factura.Trim()) + ";");
                    }

                    loSQL.Append(ConsultaDeleteLineasNoRelacionadas("IVA_EXEN", "factura", item._Cuenta, item._Factura.Trim()) + ";");
                }
            }

            loCuentasFact?.Clear();
            loCuentasFact = null;

            // All statements are sent as one semicolon-separated batch, and lnregistros holds the
            // affected-row count that DB.SQLExec reports for it.
            if (loSQL.Length > 0)
            {
                if (DB.SQLExec(loSQL.ToString(), out lnregistros))
                {
                    // The analysis log is written only when rows were affected, so a clean entry
                    // leaves no log line.
                    if (lnregistros != 0)
                    {
                        DB.Escribir_En_Log_Analisis("Asiento Núm " + _Numero.ToString() + ". Revisión lineas. Afectadas " +
                            Convert.ToString(lnregistros), DB.Modo_Analisis.ElementManager, decimal.Zero, decimal.Zero, "");
                    }
                }
                
            }


            
        }

        /// <summary>
        /// Builds a DELETE for table tcTaula. The derived table selects the asi values of rows for
        /// this company, account and trimmed invoice value whose asi is not among that same set's
        /// asi values with a matching ASIENTOS row. An empty asi never counts as matched. Every row
        /// of the table whose asi is one of those selected values is then deleted.
        /// </summary>
        private string ConsultaDeleteLineasNoRelacionadas(string tcTaula, string tcCampoFra, string tcCuenta, string tcFactura)
        {
            // Values go through DB.SQLString, but the table and column names are concatenated as
            // given, so callers must pass only fixed identifiers.
            return
                    @"
	                    Delete " + DB.SQLDatabase("GESTION", tcTaula) + @"
	                    From " + DB.SQLDatabase("GESTION", tcTaula) + @" inf
	                    Inner Join (Select i.empresa, i.asi 
		                                From " + DB.SQLDatabase("GESTION", tcTaula) + @" i
		                                Where i.empresa = " + DB.SQLString(_Empresa) + @" and i.cuenta = " + DB.SQLString(tcCuenta) + @" 
			                                    and " + DB.SQLAlltrim("i." + tcCampoFra) + @" = " + DB.SQLString(tcFactura) + @" 
			                                    and i.asi not in (Select iva.asi 
								                                    From " + DB.SQLDatabase("GESTION", tcTaula) + @" iva 
								                                    Inner Join " + DB.SQLDatabase("GESTION", "ASIENTOS") + @" a On iva.empresa = a.empresa and iva.asi = a.asi
								                                    Where iva.empresa = " + DB.SQLString(_Empresa) + @" and iva.cuenta = " + DB.SQLString(tcCuenta) + @" 
										                                and " + DB.SQLAlltrim("iva." + tcCampoFra) + @" = " + DB.SQLString(tcFactura) + @"
										                                and iva.asi!=''
								                                ) 
		                                ) as asiiva On inf.asi = asiiva.asi"
                                ;
        }

        /// <summary>
        /// Removes a prior-year duplicate when an operation date moves out of the prior fiscal
        /// year. Nothing happens unless the old date is before the current period start and inside
        /// _DicEjerAntDatos's periodoini to periodofin range.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected internal void RevisarBorrarRegIvaReperExenDuplEjerAnt(string tcEmpresa, string tcFactura, string tcAsi, DateTime? tdFechaOperAnt,
            DateTime? tdFechaOperNew, int tnTipo)
        {
            if (!tdFechaOperAnt.HasValue)
            {
                return;
            }
            DateTime poPeriodoIn = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime poPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));


            bool abltransejerant = false;
            // The previous-year dictionary is read only when it has entries, so an empty one
            // disables the whole check instead of throwing on missing keys.
            if (tdFechaOperAnt < poPeriodoIn && _DicEjerAntDatos.Count > 0)
            {
                if (tdFechaOperAnt >= Convert.ToDateTime(_DicEjerAntDatos["periodoini"]))
                {
                    if (tdFechaOperAnt <= Convert.ToDateTime(_DicEjerAntDatos["periodofin"]))
                    {
                        abltransejerant = true;
                    }
                }
            }


            if (abltransejerant)
            {
                // If the new date is also inside the prior-year range, the record still belongs
                // there and is kept. A null new date counts as having left the range.
                if (tdFechaOperNew.HasValue)
                {
                    if (tdFechaOperNew < poPeriodoIn && _DicEjerAntDatos.Count > 0)
                    {
                        if (tdFechaOperNew >= Convert.ToDateTime(_DicEjerAntDatos["periodoini"]))
                        {
                            if (tdFechaOperNew <= Convert.ToDateTime(_DicEjerAntDatos["periodofin"]))
                            {
                                return;
                            }
                        }
                    }
                }

                List<DB.QueryParams> lcParams = new List<DB.QueryParams>() {
                                    new DB.QueryParams("@empresa",tcEmpresa,SqlDbType.NVarChar),
                                    new DB.QueryParams("@factura",tcFactura,SqlDbType.NVarChar),
                                    new DB.QueryParams("@asi",tcAsi,SqlDbType.NVarChar)
                                };

                // A tnTipo of 1 selects ivareper with column numfra; any other value, including 2,
                // selects iva_exen with column factura.
                string lcTabla = tnTipo == 1 ? "ivareper" : "iva_exen";//1ivareper 2ivasopor 3ivaEXENT
                string lcCampofra = tnTipo == 1 ? "numfra" : "factura";//1ivareper 2ivasopor 3ivaEXENT
                // Only rows not yet transferred, flagged as coming from a later year and not in a
                // liquidation are deleted (trasejant=0, asiejepost=1, liq_op=0).
                DB.SQLExecParams("delete from " + DB.SQLDatabase("gestion-1", lcTabla) + " where empresa=@empresa and " + lcCampofra + "=@factura "
                                    + " and asi=@asi and trasejant=0 and asiejepost=1 and liq_op=0", lcParams);


            }
        }

        /// <summary>
        /// Deletes the prior-year VAT or exempt row for a company, invoice and entry when the
        /// operation date lies before the current period start and inside the stored prior-year
        /// range, and the caller passes tlTrasEjAnt as true. No date means no action.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected internal void BorrarRegIvaReperExenDuplEjerAntSegunFechaOper(string tcEmpresa, string tcFactura, string tcAsi, DateTime? tdFechaOper,
                        bool tlTrasEjAnt, int tnTipo)
        {
            if (!tdFechaOper.HasValue)
            {
                return;
            }


            bool llBorrar = false;
            bool abltransejerant = false;

            DateTime poPeriodoIn = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime poPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));


            if (tdFechaOper < poPeriodoIn && _DicEjerAntDatos.Count > 0)
            {
                if (tdFechaOper >= Convert.ToDateTime(_DicEjerAntDatos["periodoini"]))
                {
                    if (tdFechaOper <= Convert.ToDateTime(_DicEjerAntDatos["periodofin"]))
                    {
                        abltransejerant = true;
                    }
                }
            }

            // Both conditions are required: a date in the prior year without the transfer flag, or
            // the flag without such a date, leaves llBorrar false.
            if ((abltransejerant) && (tlTrasEjAnt))
            {
                llBorrar = true;
            }

            if (llBorrar)
            {
                List<DB.QueryParams> lcParams = new List<DB.QueryParams>() {
                                    new DB.QueryParams("@empresa",tcEmpresa,SqlDbType.NVarChar),
                                    new DB.QueryParams("@factura",tcFactura,SqlDbType.NVarChar),
                                    new DB.QueryParams("@asi",tcAsi,SqlDbType.NVarChar)
                                };

                string lcTabla = tnTipo == 1 ? "IVAREPER" : "IVA_EXEN";//1ivareper 2ivasopor 3ivaEXENT
                string lcCampofra = tnTipo == 1 ? "numfra" : "factura";//1ivareper 2ivasopor 3ivaEXENT
                // Unlike RevisarBorrarRegIvaReperExenDuplEjerAnt, this delete has no trasejant,
                // asiejepost or liq_op filter, so every matching row for that entry is removed.
                DB.SQLExecParams("delete from " + DB.SQLDatabase("gestion-1", lcTabla) + " where empresa=@empresa and " + lcCampofra + "=@factura "
                                    + " and asi=@asi", lcParams);
            }
        }


        /// <summary>
        /// Returns the listed TIPO_IVA columns for a VAT code, reading the GESTION table only on
        /// the first request for that code. Later calls return the same stored dictionary, so
        /// changes a caller makes to it are seen by every later caller on this entry.
        /// </summary>
        protected internal Dictionary<string, Object> _Informacion_Tipo_Iva(string tcCodigo)
        {
            if (!_TiposIvaAsiento.ContainsKey(tcCodigo))
            {
                var _loColumnas = new string[] { "iva", "recarg",
                "cta_iv_sop", "cta_iv_rep", "cta_re_sop", "cta_re_rep",
                "comunitari", "inmovil",
                "iva_cee", "deduce",
                "exento", "ag_viaje", "pendevrep", "pendedsop", "importar",
                "guid",
                "recsopcdev","recrepcdev",
                "grupoiva","ivaequierp","territerp"
                                        };

                Dictionary<string, Object> _loTipoIva = new Dictionary<string, Object>();
                _loTipoIva = brinoria.db.DB.SQLValor("TIPO_IVA", new string[] { "CODIGO" }, new string[] { tcCodigo }, _loColumnas, "GESTION");

                // Whatever DB.SQLValor returns is cached, so a code looked up once is never
                // re-read while this entry object lives.
                _TiposIvaAsiento.Add(tcCodigo, _loTipoIva);
            }
            return _TiposIvaAsiento[tcCodigo];

        }
  
       
        /// <summary>
        /// On purchase invoice entries, moves every other line that points to the old invoice,
        /// account and order onto the new ones. Line tnLinea is excluded because it is the line
        /// whose values the caller is already changing.
        /// </summary>
        protected internal void _ActualizarCompraFacturaCuentaOrden(string tcCuenta, string tcFactura, int tnOrden, string tcCuentaOld, string tcFacturaOld,
                                            int tnOrdenOld, int tnLinea = 0)
        {
            if (_eTipoAsiento != eTipoAsiento.AsientoFacturaCompra || string.IsNullOrWhiteSpace(tcCuenta))
            {
                return;
            }

            // IVA Soportado
            _Lineas.Where(lin => lin._EsIva && lin._DatosIva != null
                && lin._DatosIva._Factura == tcFacturaOld && lin._DatosIva._Cuenta == tcCuentaOld && lin._DatosIva._Orden == tnOrdenOld
                && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) && lin._Linea != tnLinea).ToList()
                .ForEach(lin =>
                {
                    this.ActualizarInformacionLinea(lin, tcFactura, tcCuenta, tnOrden);
                });

            // Output VAT lines are matched by an invoice value that parses as a number equal to
            // the old order, so they follow the order number rather than the invoice text.
            _Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._Factura.__IsNumeric() && Convert.ToInt32(lin._DatosIva._Factura) == tnOrdenOld
                && lin._DatosIva._Cuenta == tcCuentaOld && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) && lin._Linea != tnLinea).ToList()
                .ForEach(lin =>
                {
                    this.ActualizarInformacionLinea(lin, tcFactura, tcCuenta, tnOrden);
                });

            // Retención
            _Lineas.Where(lin => (lin._EsRetencion && lin._DatosRetencion != null && lin._Linea != tnLinea && lin._DatosRetencion._Factura == tcFacturaOld && lin._DatosRetencion._Cuenta== tcCuentaOld)).ToList()
                .ForEach(lin =>
                {
                   this.ActualizarInformacionLinea(lin, tcFactura, tcCuenta, tnOrden);
                });

            // IVA Exento
            _Lineas.Where(lin => (lin._EsIvaExento && lin._DatosIvaExento != null && lin._Linea != tnLinea && lin._DatosIvaExento._Factura == tcFacturaOld && lin._DatosIvaExento._Cuenta == tcCuentaOld)).ToList()
                .ForEach(lin =>
                {
                    this.ActualizarInformacionLinea(lin, tcFactura, tcCuenta, tnOrden);
                });

            // With exactly one invoice in the entry, every line whose supplier was the old account
            // is renamed as well; with several invoices, supplier values are left unchanged to
            // avoid touching other invoices' lines.
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && _Facturas.Count() == 1)
            {
                _Lineas.Where(lin => lin._Proveedor == tcCuentaOld).ToList()
                .ForEach(lin =>
                {
                    lin._Proveedor = tcCuenta;
                });
            }

        }

        /// <summary>
        /// Sets _Operacion when the entry has VAT and no delivery and the account is a client whose
        /// additional data passes the cadastral-reference check, or a supplier with a retention
        /// carrying a cadastral reference. A pending delete of the additional data stops the method
        /// first.
        /// </summary>
        protected internal void _RevisarReferenciaCatastral(string tcCuenta, bool tlReiniciarOperacion = false)
        {
            // Starts true so the supplier path, which never calls the additional-data check, can
            // still update the operation.
            bool llRevisada = true;
            if (((DatosAdicionalesFactura)this._DatosAdicionalesFactura)._DeletePending)
            {
                return;
            }
            if (!_ExisteIVA())
            {
                return;
            }

            if (_ExisteEntrega())
            {
                return;
            }

            bool llCliente = _EsCliente(tcCuenta);
            bool llProveedor = _EsProveedor(tcCuenta) && _ExisteRetencionConReferenciaCatastral();

            if (llCliente)
            {
                llRevisada = ((DatosAdicionalesFactura)_DatosAdicionalesFactura)._RevisarReferenciaCatastral(tcCuenta);
            }

            if (llRevisada && (llCliente || llProveedor))
            {               
                // The reset flag selects 0, otherwise 2; ForceRefreshProperty is called afterwards
                // so that listeners see the new value even when it has not changed.
                _Operacion = tlReiniciarOperacion ? 0 : 2;
                ForceRefreshProperty("_Operacion");
            }

        }

       

        /// <summary>
        /// A blank code returns an empty name without creating or caching a Cuenta.
        /// </summary>
        protected internal string _NombreCuenta(string tcCodigo)
        {
            if (string.IsNullOrWhiteSpace(tcCodigo))
            {
                return "";
            }
            if (!_loCuentasAsiento.ContainsKey(tcCodigo))
            {
                // The Cuenta stays in the cache, and
                // later calls read _Nombre from it.
                var loCuenta = new Cuenta(tcCodigo);
                {
                    _loCuentasAsiento.Add(tcCodigo, loCuenta);
                }
            }
            return _loCuentasAsiento[tcCodigo]._Nombre;
        }

        /// <summary>
        /// A blank code returns a new, uncached Cuenta, so each such call gets a separate instance.
        /// Non-blank codes share one cached instance in _loCuentasAsiento.
        /// </summary>
        protected internal Cuenta _ObtenerCuenta(string tcCodigo)
        {
            if (string.IsNullOrWhiteSpace(tcCodigo))
            {
                return new Cuenta();
            }
            if (!_loCuentasAsiento.ContainsKey(tcCodigo))
            {
                var loCuenta = new Cuenta(tcCodigo);
                {
                    _loCuentasAsiento.Add(tcCodigo, loCuenta);
                }
            }
            return _loCuentasAsiento[tcCodigo];
        }

        /// <summary>
        /// Memoises FUNCTIONS._Es_Cliente per code for the life of this entry, so a change made
        /// elsewhere to the account's client status is not picked up here.
        /// </summary>
        protected internal bool _EsCliente(string tcCodigo)
        {
            if (!_loEsCliente.ContainsKey(tcCodigo))
            {
                _loEsCliente.Add(tcCodigo, FUNCTIONS._Es_Cliente(tcCodigo));
            }
            return _loEsCliente[tcCodigo];
        }

        /// <summary>
        /// Memoises FUNCTIONS._Es_Proveedor per code in the same way as _EsCliente.
        /// </summary>
        protected internal bool _EsProveedor(string tcCodigo)
        {
            if (!_loEsProveedor.ContainsKey(tcCodigo))
            {
                _loEsProveedor.Add(tcCodigo, FUNCTIONS._Es_Proveedor(tcCodigo));
            }
            return _loEsProveedor[tcCodigo];
        }

        /// <summary>
        /// Not cached: each call goes straight to CONTABILIDAD.
        /// </summary>
        protected internal bool _EsAcreedor(string tcCodigo)
        {
            return CONTABILIDAD._EsAcreedor(tcCodigo);
        }

        protected internal bool _EsTrabajador(string tcCodigo)
        {
            return CONTABILIDAD._EsTrabajador(tcCodigo);
        }

        /// <summary>
        /// Renames an account from tcCuentaOld to tcCuenta in both the counterpart and the account
        /// fields. A blank old account does nothing.
        /// </summary>
        protected internal void _ActualizarContrapartidaLinea(brinoria.interficies.IAsientosLinea toAsientoLinea, string tcCuentaOld, string tcCuenta)
        {
            if (toAsientoLinea == null)
            {
                return;
            }
            if (!string.IsNullOrWhiteSpace(tcCuentaOld))
            {
                // When the line can gather the entry's distinct invoices into _lstLineasFra, the
                // rename is applied to that list; otherwise it falls back to the entry lines that
                // share the given line's invoice.
                if (((AsientosLinea)toAsientoLinea)._LineaAsientos._ObtenerDistintasFacturasDelAsiento(this, toAsientoLinea, false) && ((AsientosLinea)toAsientoLinea)._LineaAsientos._lstLineasFra != null)
                {
                    ((AsientosLinea)toAsientoLinea)._LineaAsientos._lstLineasFra.Where(l => !string.IsNullOrWhiteSpace(l._ContrapartidaAsiento) && l._ContrapartidaAsiento == tcCuentaOld)
                        .ToList().ForEach(r => r._ContrapartidaAsiento = tcCuenta);

                    ((AsientosLinea)toAsientoLinea)._LineaAsientos._lstLineasFra.Where(l => l._Cuenta == tcCuentaOld).ToList().ForEach(r => r._Cuenta = tcCuenta);

                }
                else
                {
                    _Lineas.Where(l => l._Factura == toAsientoLinea._Factura && !string.IsNullOrWhiteSpace(l._ContrapartidaAsiento) && l._ContrapartidaAsiento == tcCuentaOld)
                      .ToList().ForEach(r => r._ContrapartidaAsiento = tcCuenta);

                    _Lineas.Where(l => l._Factura == toAsientoLinea._Factura && l._Cuenta == tcCuentaOld).ToList().ForEach(r => r._Cuenta = tcCuenta);
                }

            }
        }

        /// <summary>
        /// Renames an invoice on every line except tnLinea, after refusing the change, with a
        /// message, when the invoice has linked forecasts or liquidated VAT. Returns false for a
        /// blank invoice or a refusal; returns true even if no line carried the old invoice.
        /// </summary>
        protected internal bool _ActualizarFacturaIVA(string tcFactura, string tcFacturaNueva, string tcCuenta, int tnOrden, int tnLinea)
        {
            #region " Validaciones "
            if (string.IsNullOrWhiteSpace(tcFactura))
            {
                return false;
            }
            string lcCuenta = tcCuenta;
            if (!_ConsultarPrevisionesAlbaranes(tcFactura, lcCuenta))
            {
                _MessageBox("Existen registros de " + EW_GLOBAL._GetVariable("wc_iva") + " que tienen previsiones/iva relacionado, no se ha modificado la factura.");
                return false;
            }

            if (_IvaLiquidado(tcFactura))
            {
                _MessageBox("Existen registros de " + EW_GLOBAL._GetVariable("wc_iva") + " liquidados, no se ha podido modificar la factura.");
                return false;
            }
            #endregion

            _Lineas.Where(lin => ((lin._Linea != tnLinea) && lin._Factura == tcFactura)).ToList()
                .ForEach(lin =>
                {
                    lin._Factura = tcFacturaNueva;
                });

            // A nonzero order is then copied to the VAT records of the new invoice, limited to the
            // given account.
            if (tnOrden != 0)
            {
                _ActualizarOrdenIVA(tcFacturaNueva, tnOrden, lcCuenta);
            }

            return true;
        }

        /// <summary>
        /// Passing an empty supplier makes the three-argument overload update VAT records of every
        /// account for that invoice.
        /// </summary>
        protected internal void _ActualizarOrdenIVA(string tcFactura, int tnOrden)
        {
            _ActualizarOrdenIVA(tcFactura, tnOrden, string.Empty);
        }

        protected internal void _ActualizarOrdenIVA(string tcFactura, int tnOrden, string tcProveedor)
        {
            if (string.IsNullOrWhiteSpace(tcFactura))
            {
                return;
            }
            // Sets the order on each record in _LineasIVA with the given invoice, and the given
            // account when one is supplied. A null _LineasIVA or a blank invoice leaves everything
            // unchanged.
            if (_LineasIVA != null)
            {
                _LineasIVA.Where(iva => iva._Factura == tcFactura
                                        && (string.IsNullOrWhiteSpace(tcProveedor) || iva._Cuenta == tcProveedor)).ToList()
                    .ForEach(iva => { iva._Orden = tnOrden; });
            }
        }

        /// <summary>
        /// Returns the highest existing VAT order among the other lines that match, or 0 when none
        /// match or when _Tipo is not "0", the document is empty or _LineasIVA is null. For
        /// example, matching lines with orders 3 and 5 give 5.
        /// </summary>
        protected internal int _Orden_IVA(eTipoCuenta teIVA, int tnLinea, string tcTipoIva, bool tlComunitario, string tcFactura)
        {
            int lnOrden = 0;
            if (_Tipo == "0" && !_Documento_Vacio() && this._LineasIVA != null)
            {

                IEnumerable<IAsientosLinea> loLinIVA;
                IEnumerable<IAsientosLinea> loLinIVABis;
                if (teIVA == eTipoCuenta.IVASoportado)
                {    //IVA SOPORTADO
                    // A blank tcFactura makes the invoice filter pass for every line. The query is
                    // deferred and is evaluated twice, once by Count and once by Max.
                    loLinIVA = _Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && tnLinea != lin._Linea
                                && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)
                                && lin._DatosIva._Orden != 0 && lin._DatosIva._Comunitari == tlComunitario
                                && (!string.IsNullOrWhiteSpace(tcFactura) ? lin._DatosIva._Factura == tcFactura : true));
                    if (loLinIVA.Count() != 0)
                    {
                        lnOrden = loLinIVA.Max(linIVA => linIVA._DatosIva._Orden);
                    }
                    else
                    {
                        // The fallback runs only for a named invoice. It takes lines with the
                        // opposite community flag and excludes lines whose prorrata is
                        // non-deductible.
                        if (!string.IsNullOrWhiteSpace(tcFactura))
                        {//LINEAS SIN EL MISMO COMUNITARIO
                            loLinIVABis = _Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && tnLinea != lin._Linea
                                        && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)
                                        && lin._DatosIva._Orden != 0 && lin._DatosIva._Comunitari != tlComunitario
                                        && lin._DatosIva._Factura == tcFactura
                                        && lin._DatosIva._ProrrataNoDeducible == false);

                            if (loLinIVABis.Count() != 0)
                            {
                                lnOrden = loLinIVABis.Max(linIVA => linIVA._DatosIva._Orden);
                            }
                        }
                    }
                }
                else if (teIVA == eTipoCuenta.IVARepercutido)
                {        // IVA REPERCUTIDO
                    // The output VAT branch reads its order from input VAT lines that have the
                    // same VAT type code and community flag. It has no fallback, so a miss returns
                    // 0.
                    loLinIVA = _Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && tnLinea != lin._Linea
                                && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)
                                && lin._DatosIva._Orden != 0 && lin._DatosIva._TipoIva == tcTipoIva && lin._DatosIva._Comunitari == tlComunitario
                                && (!string.IsNullOrWhiteSpace(tcFactura) ? lin._DatosIva._Factura == tcFactura : true));
                    if (loLinIVA.Count() != 0)
                    {
                        lnOrden = loLinIVA.Max(linIVA => linIVA._DatosIva._Orden);
                    }

                }

            }
            return lnOrden;
        }
    }
}
