/*
 * Builds the proposed EOS lines of an accounting entry by spreading an EOS line amount over its
 * IVA, exempt-IVA and retention lines. It also holds related helpers: entry-type detection,
 * constructor defaults, line-number and reconciliation queries, the loading progress window,
 * loading an entry from SQL, and SQL fragments for the secondary-data flag. The three Proponer
 * methods share one running total, one line counter, one pending-per-key dictionary and one output
 * list, all passed by ref, so calling them in sequence continues where the previous call stopped.
 * Load runs a fixed order of loaders over one DataTable and shows a progress window only for large
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using Microsoft.CSharp.RuntimeBinder;
using CallaBex.Onboarding.Interfaces;
using brinoria.formul;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        #region Propuesta de líneas EOS

        /// <summary>
        ///     Procesa las líneas de EOS de albaran en el caso de que haya portes o financiación en las lineas del albaran
        /// </summary>
        /// <param name="toLinIVAS">Líneas de IVA</param>
        /// <param name="toLinAlb">Líneas del albaran</param>
        private bool RevisarLineasAlbaranEOSConEntregasPortes(IEnumerable<IAsientosDatosIva> toLinIVAS, ref List<LineaGestionEOS> toLinAlb)
        {
            IEnumerable<IAsientosDatosIva> lcsConsulta                                       = null;
            bool                           tlHayEntregaAlb                       = _ExisteEntrega();
            IEnumerable<LineaGestionEOS>   lcConsultaPortesEnAlb                             = toLinAlb.Where(lin => lin._Cuenta == "PORTES");
            // Freight counts only when the first PORTES line carries a nonzero amount.
            bool                           tlHayIvaPortes                        = lcConsultaPortesEnAlb != null && lcConsultaPortesEnAlb.Count() > 0 && lcConsultaPortesEnAlb.First()._Importe != 0;
            // Both conditions must hold; otherwise no line is touched and false is returned.
            if (tlHayEntregaAlb && tlHayIvaPortes)
            {
                // Items are changed in place, so the caller's list sees the new amount.
                foreach (LineaGestionEOS loLinAlb in toLinAlb)
                {
                    if (loLinAlb._Cuenta != "PORTES")
                    {
                        lcsConsulta = toLinIVAS.Where(lin => lin._TipoIva == loLinAlb._TipoIva);
                        if (lcsConsulta != null && lcsConsulta.Count() > 0)
                        {
                            // Only the first non-PORTES line whose IVA type appears among the IVA
                            // lines is adjusted. Its amount becomes that IVA line's base minus the
                            // freight amount, e.g. base 500 and freight 50 give 450, and the loop
                            // then stops.
                            loLinAlb._Importe = lcsConsulta.First()._Bimpo - lcConsultaPortesEnAlb.First()._Importe;
                            break;
                        }
                    }
                }

                // True is returned once the condition holds, even if no line matched an IVA type
                // and nothing was adjusted.
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Sacar líneas de Albaran que sean portes o financiación
        /// </summary>
        /// <param name="toLinAsiEOS">Línea de cuenta del EOS</param>
        /// <param name="toLinAlb">Líneas de albaran</param>
        private IEnumerable<LineaGestionEOS> ObtenerLineaAlbaranEspecial(IAsientosLinea toLinAsiEOS, List<LineaGestionEOS> toLinAlb)
        {
            // Portes compra o portes venta
            IEnumerable<LineaGestionEOS> lcsConsulta = toLinAlb.Where(lin => lin._Cuenta == "PORTES");
            if (lcsConsulta != null && lcsConsulta.Count() >= 0)
            {
                // Freight lines are returned only for an EOS line posted to the purchase or sale
                // freight account; the sequence may be empty when the delivery note has no PORTES
                // line.
                if (toLinAsiEOS._Cuenta == _cCuentaPortesCompra || toLinAsiEOS._Cuenta == _cCuentaPortesVenta)
                {
                    return lcsConsulta;
                }
            }
            
            // Recargo financeiro
            lcsConsulta = toLinAlb.Where(lin => lin._Cuenta == "RECFINAN");
            if (lcsConsulta != null && lcsConsulta.Count() >= 0)
            {
                // Financing-surcharge lines are returned only for an EOS line on the
                // financing-surcharge account.
                if (toLinAsiEOS._Cuenta == _cCuentaRecFinan)
                {
                    return lcsConsulta;
                }
            }

            // Null, not an empty sequence, when the account matches neither case, so callers must
            // check for null.
            return null;
        }

        /// <summary>
        ///     Propone líneas de IVA
        /// </summary>
        /// <param name="toLinAsiEOS">Línea de EOS</param>
        /// <param name="toLinIVAS">Líneas de IVA</param>
        /// <param name="tnImporteEOSTotal">Total importe línea EOS</param>
        private void ProponerLineasEOSIva(IAsientosLinea toLinAsiEOS, IEnumerable<IAsientosDatosIva> toLinIVAS, ref decimal tnImporteEOSTotal, ref int tnLineaEOS, ref Dictionary<string, decimal> toDicIvasPdtes, ref List<IAsientosDatosEOS> toListLineasEOS)
        {
            IAsientosDatosEOS lcDatosEOS = null;
            decimal           lnLinea    = 0;
            decimal           lnPdteAlb  = 0;
            decimal           lnImporte  = 0;

            // Null or empty IVA input leaves every ref argument untouched.
            if(toLinIVAS != null && toLinIVAS.Count() > 0)
            {
                // toDicIvasPdtes maps each _Asi key to the base still pending to be covered. A key
                // absent from it has had nothing placed yet, so its full _Bimpo is available.
                foreach (IAsientosDatosIva loIvas in toLinIVAS)
                {
                    // 1. Determinar lo que puede colocar la línea de EOS del IVA
                    if (! toDicIvasPdtes.ContainsKey(loIvas._Asi))
                        lnLinea = loIvas._Bimpo;
                    else
                        if (toDicIvasPdtes[loIvas._Asi] == 0)
                        {
                            // A key whose pending base is exactly zero places no base. If the IVA
                            // line has financing, a financing EOS line for _Finan is added instead
                            // and taken from the total.
                            if(loIvas._Finan != 0)
                            {
                                tnLineaEOS += 1;
                                lcDatosEOS = new AsientosDatosEOS(this, toLinAsiEOS, loIvas, loIvas._Finan, true);
                                lcDatosEOS._Linea = tnLineaEOS;
                                lcDatosEOS._Propuesta = true;
                                toListLineasEOS.Add(lcDatosEOS);
                                tnImporteEOSTotal -= loIvas._Finan;
                            }
                            continue;
                        }
                        else
                            lnLinea = toDicIvasPdtes[loIvas._Asi];

                    // 2. Determinar la base máxima para el IVA
                    if (lnLinea >= 0 ? lnLinea > tnImporteEOSTotal : lnLinea < tnImporteEOSTotal)
                    {
                        // The cap follows the sign of the pending amount. When it is positive, the
                        // line takes the smaller of pending and total; when it is negative, it
                        // takes whichever is nearer zero. E.g. pending 100 and total 60 place 60
                        // and leave 40 pending; pending -100 and total -60 place -60 and leave
                        // -40.
                        lnImporte = tnImporteEOSTotal;
                        lnPdteAlb = lnLinea - tnImporteEOSTotal;
                    }
                    else
                    {
                        // Otherwise the whole pending amount fits and nothing stays pending; e.g.
                        // pending 100 with total 150 places 100 and leaves 50 for the next IVA
                        // line.
                        lnImporte = lnLinea;
                        lnPdteAlb = 0;
                    }

                    tnImporteEOSTotal -= lnImporte;

                    // 3. Colocar la línea EOS con las caracteristicas del IVA
                    tnLineaEOS += 1;
                    // Each placed line takes the next number from the shared counter and is marked
                    // as proposed.
                    lcDatosEOS = new AsientosDatosEOS(this, toLinAsiEOS, loIvas, lnImporte);
                    lcDatosEOS._Linea = tnLineaEOS;
                    lcDatosEOS._Propuesta = true;
                    toListLineasEOS.Add(lcDatosEOS);
                    
                    // The remainder is stored so that a later line or call with the same key
                    // continues from it.
                    if (toDicIvasPdtes.ContainsKey(loIvas._Asi))
                        toDicIvasPdtes[loIvas._Asi] = lnPdteAlb;
                    else
                        toDicIvasPdtes.Add(loIvas._Asi, lnPdteAlb);

                    // Stops once the total is used up, judged in the sign of the current line: at
                    // or below zero for a positive line, at or above zero for a negative one.
                    if(lnLinea<0 ? tnImporteEOSTotal >=0 : tnImporteEOSTotal <= 0)
                        break;
                }
            }
        }

        /// <summary>
        ///     Propone líneas de IVA Exento
        /// </summary>
        /// <param name="toLinAsiEOS">Línea de EOS</param>
        /// <param name="toLinIVASEx">Líneas de IVA</param>
        /// <param name="tnImporteEOSTotal">Total importe línea EOS</param>
        private void ProponerLineasEOSIvaExento(IAsientosLinea toLinAsiEOS, List<IAsientosDatosIvaExento> toLinIVASEx, ref decimal tnImporteEOSTotal, ref int tnLineaEOS, ref Dictionary<string, decimal> toDicIvasPdtes, ref List<IAsientosDatosEOS> toListLineasEOS)
        {
            IAsientosDatosEOS lcDatosEOS = null;
            decimal           lnLinea    = 0;
            decimal           lnPdteAlb  = 0;
            decimal           lnImporte  = 0;

            if (toLinIVASEx != null && toLinIVASEx.Count() > 0)
            {
                foreach (IAsientosDatosIvaExento loIvas in toLinIVASEx)
                {
                    // 1. Determinar lo que puede colocar la línea de EOS del IVA
                    if (!toDicIvasPdtes.ContainsKey(loIvas._Asi))
                        lnLinea = loIvas._Importe;
                    else
                    {
                        // Unlike the IVA version, a key with zero or negative pending is skipped
                        // and no financing line is added.
                        if (toDicIvasPdtes[loIvas._Asi] <= 0)
                            continue;
                        else
                            lnLinea = toDicIvasPdtes[loIvas._Asi];
                    }
                         
                    // 2. Determinar la base máxima para el IVA
                    if (lnLinea >= tnImporteEOSTotal)
                    {
                        // This cap assumes positive amounts. E.g. importe 100 and total 121 place
                        // 100, leave 0 pending and leave 21 of the total.
                        lnImporte = tnImporteEOSTotal;
                        lnPdteAlb = lnLinea - tnImporteEOSTotal;
                    }
                    else
                    {
                        lnImporte = lnLinea;
                        lnPdteAlb = 0;
                    }

                    tnImporteEOSTotal -= lnImporte;

                    // 3. Colocar la línea EOS con las caracteristicas del IVA
                    tnLineaEOS += 1;
                    lcDatosEOS = new AsientosDatosEOS(this, toLinAsiEOS, loIvas, lnImporte);
                    lcDatosEOS._Linea = tnLineaEOS;
                    lcDatosEOS._Propuesta = true;
                    toListLineasEOS.Add(lcDatosEOS);

                    // With a positive percentage, the IVA and surcharge are also taken from the
                    // total, after the pending base was computed. Continuing the example, IVA 21
                    // brings the total to 0 and the loop stops.
                    if (loIvas._PorcenIVA > 0)
                        tnImporteEOSTotal -= (loIvas._IVA + loIvas._Recargo);

                    if (toDicIvasPdtes.ContainsKey(loIvas._Asi))
                        toDicIvasPdtes[loIvas._Asi] = lnPdteAlb;
                    else
                        toDicIvasPdtes.Add(loIvas._Asi, lnPdteAlb);

                    if (tnImporteEOSTotal <= 0)
                        break;
                }
            }
        }

        /// <summary>
        ///     Propone líneas de Retención
        /// </summary>
        /// <param name="toLinAsiEOS">Línea de EOS</param>
        /// <param name="toLinReten">Líneas de Retenciones</param>
        /// <param name="tnImporteEOSTotal">Total importe línea EOS</param>
        private void ProponerLineasEOSRetencion(IAsientosLinea toLinAsiEOS, List<IAsientosDatosRetencion> toLinReten, ref decimal tnImporteEOSTotal, ref int tnLineaEOS, ref Dictionary<string, decimal> toDicIvasPdtes, ref List<IAsientosDatosEOS> toListLineasEOS)
        {
            IAsientosDatosEOS lcDatosEOS    = null;
            decimal           lnLinea       = 0;
            decimal           lnPdteAlb     = 0;
            decimal           lnImporte     = 0;

            // Uses the same placement rules as the exempt version, based on each retention's
            // _Base; the retained amount itself is not taken from the total.
            if (toLinReten != null && toLinReten.Count() > 0)
            {
                foreach (IAsientosDatosRetencion loIvas in toLinReten)
                {
                    // 1. Determinar lo que puede colocar la línea de EOS del IVA
                    if (!toDicIvasPdtes.ContainsKey(loIvas._Asi))
                        lnLinea = loIvas._Base;
                    else
                    {
                        if (toDicIvasPdtes[loIvas._Asi] <= 0)
                            continue;
                        else
                            lnLinea = toDicIvasPdtes[loIvas._Asi];
                    }

                    // 2. Determinar la base máxima para el IVA
                    if (lnLinea >= tnImporteEOSTotal)
                    {
                        lnImporte = tnImporteEOSTotal;
                        lnPdteAlb = lnLinea - tnImporteEOSTotal;
                    }
                    else
                    {
                        lnImporte = lnLinea;
                        lnPdteAlb = 0;
                    }

                    tnImporteEOSTotal -= lnImporte;

                    // 3. Colocar la línea EOS con las caracteristicas del IVA
                    tnLineaEOS += 1;
                    lcDatosEOS = new AsientosDatosEOS(this, toLinAsiEOS, loIvas, lnImporte);
                    lcDatosEOS._Linea = tnLineaEOS;
                    lcDatosEOS._Propuesta = true;
                    toListLineasEOS.Add(lcDatosEOS);

                    if (toDicIvasPdtes.ContainsKey(loIvas._Asi))
                        toDicIvasPdtes[loIvas._Asi] = lnPdteAlb;
                    else
                        toDicIvasPdtes.Add(loIvas._Asi, lnPdteAlb);

                    // A total at or below zero ends the placement for this EOS line.
                    if (tnImporteEOSTotal <= 0)
                        break;
                }
            }
        }

    /// <summary>
    /// Classifies the entry from its lines in priority order. Any supported-IVA line means a
    /// purchase invoice. Otherwise, a charged-IVA line on a client account means a sale, and one on
    /// a supplier or worker account means a purchase. Next, a charged retention on a worker account
    /// means a purchase. Finally, the first exempt line with an account decides by _Tipo.
    /// </summary>
    private eTipoAsiento TipoAsiento(ref bool tlExento)
    {
        // Stays AsientoDefecto when no rule matches.
        var lteTipo = eTipoAsiento.AsientoDefecto;
        if (_Lineas.Count(lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado) == 0)
        {
            if (_Lineas.Count(lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && _EsCliente(lin._DatosIva._Cuenta)) != 0)
            {
                lteTipo = eTipoAsiento.AsientoFacturaVenta;
            }
            else if (_Lineas.Count(lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && (CONTABILIDAD._EsProveedor(lin._DatosIva._Cuenta) || CONTABILIDAD._EsTrabajador(lin._DatosIva._Cuenta))) != 0)
            {
                lteTipo = eTipoAsiento.AsientoFacturaCompra;
            }
            else if (_Lineas.Count(lin => lin._EsRetencion && lin._DatosRetencion != null && lin._DatosRetencion._eTipoRet == eTipoCuenta.RetencionRepercutida && CONTABILIDAD._EsTrabajador(lin._DatosRetencion._Cuenta)) != 0)
            {
                lteTipo = eTipoAsiento.AsientoFacturaCompra;
            }
            else
            {
                var consulta = _Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && !String.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta));

                if (consulta != null && consulta.Count() > 0)
                {
                    // A _Tipo of 2 gives a sale; any other value gives a purchase.
                    lteTipo = consulta.First()._DatosIvaExento._Tipo == 2 ? eTipoAsiento.AsientoFacturaVenta : eTipoAsiento.AsientoFacturaCompra;
                    // tlExento is only ever set to true, and only in this branch; otherwise the
                    // caller's value is kept.
                    tlExento = true;
                }
            }
        }
        else
        {
            lteTipo = eTipoAsiento.AsientoFacturaCompra;
        }

        return lteTipo;
    }

    /// <summary>
    /// Sets new-entry defaults: company and currency from the global variables wc_empresa and
    /// wc_moneda, today's date, an empty invoice and supplier, and a zero arqueo.
    /// </summary>
    private void Inicializar_Constructor(eTipoOrigenAsiento teOrigenAsiento = eTipoOrigenAsiento.Defecto)
        {
            // Creates the shared global currency only when none exists yet.
            if (EW_GLOBAL._Moneda == null)
            {
                EW_GLOBAL._Moneda = new Divisa();
                EW_GLOBAL._Moneda._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            }

            _cFormAcceso                                                         = "ASIENTO";
            _eOrigen                                  = teOrigenAsiento;
            _Empresa                                  = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _Divisa                                   = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            _Fecha                                    = DateTime.Today;
            _Factura                                  = String.Empty;
            _cProveedor                               = String.Empty;
            _Arqueo                                   = 0;
            // Each entry gets a fresh upper-case GUID.
            _Guid                                     = Convert.ToString(Guid.NewGuid()).ToUpper();

            // Addons are loaded last, after every default above is in place.
            _Addons_Cargar();
        }

        /// <summary>
        ///     Devuelve el máximo número de linea existente.
        /// </summary>
        private int Maximo_Numero_Linea(bool tlSinLineasEnBlanco = true)
        {
            var lnMaxLinea = -1;
            // An empty document gives 0, while a document whose lines all have blank accounts
            // gives -1 when blank lines are ignored.
            if (_Documento_Vacio())
                return 0;

            if (tlSinLineasEnBlanco)
            {
                // _Cuenta is trimmed, so every line is assumed to have a non-null account.
                var loQry = from lcConsulta in _Lineas.ToList()
                    where !String.IsNullOrEmpty(lcConsulta._Cuenta.Trim())
                    select lcConsulta;

                if (loQry.Count() != 0)
                    lnMaxLinea = loQry.Max(lcConsulta => lcConsulta._Linea);
            }
            else
            {
                // With blank lines included, the highest _Linea of all lines is returned.
                lnMaxLinea = _Lineas.ToList().Max(lcConsulta => lcConsulta._Linea);
            }

            return lnMaxLinea;
        }

        private bool GetAsientoConciliado()
        {
            // An empty document counts as not reconciled; otherwise any single line marked _Punteo
            // makes the result true.
            if (_Documento_Vacio())
                return false;

            var loQry = from lcConsulta in _Lineas.ToList()
                where lcConsulta._Punteo
                select lcConsulta;

            if (loQry.Count() != 0)
                return true;

            return false;
        }

        protected internal void _NewFrmProgreso(string tcTexto, int tnValorMaximo, string tcTipo = null, int? tnNumRegistros = null)
        {
            // Any open window is closed first, so at most one exists at a time.
            _CloseFrmProgreso();
            
            // Defaults to the current line count and the entry's own _Tipo.
            if (tnNumRegistros == null)
                tnNumRegistros = _Lineas.Count();
            if (tcTipo == null)
                tcTipo = _Tipo;

            // A window is shown only on a frmAsientos form, with 1000 or more records and a type
            // of "0" after trimming; e.g. 999 lines, or type "1", show no window.
            if (_oForm == null || !(_oForm is frmAsientos) || (tnNumRegistros < 1000 || tcTipo.Trim() != "0"))
                return;

            _ofrmProgreso = new frmProgreso
            {
                _ValorMaximo = tnValorMaximo,
                Text         = tcTexto
            };
            _ofrmProgreso._Show();
        }
        protected internal void _CloseFrmProgreso()
        {
            if (_oForm == null || !(_oForm is frmAsientos))
                return;

            // The bar is advanced one last step before closing; the null-conditional calls leave
            // the form alone when no window is open.
            _ofrmProgreso?._PerformStep();
            _ofrmProgreso?.Close();
            _ofrmProgreso = null;
        }

        /// <summary>
        ///     Recibe una consulta SQL y retorna true si la consulta ha sido realizada con éxito
        ///     en caso contrario false
        /// </summary>
        /// <param name="tcConsulta">Consulta SQL</param>
        /// <returns>Devuelve true si la consulta SQL se ha realizado sin errores, en caso contrario false</returns>
        private bool Load(string tcConsulta)
        {
            // The evaluation flag is refreshed even when the query returns nothing.
            _lEvaluacionBloqueada = Es_Version_Evaluacion();
            var llCargado = false;
            var loDB = new DataTable();

            // Returns false when the query fails or yields no rows; the first row supplies the
            // header values.
            if (DB.SQLExec(tcConsulta, ref loDB) && loDB.Rows.Count > 0)
            {
                var lcCantRegistros = loDB.Rows.Count;
                
                // The bar's maximum allows three steps per row plus 30, e.g. 1000 rows give 3030.
                // The first row's TIPO decides whether the window is shown.
                _NewFrmProgreso("Cargando asiento", (lcCantRegistros * 3) + 30, Convert.ToString(loDB.Rows[0]["TIPO"]), lcCantRegistros);
                _ofrmProgreso?._PerformStep();
            
                _Empresa                                                        = Convert.ToString(loDB.Rows[0]["empresa"]);
                _Numero                                                         = Convert.ToInt32(loDB.Rows[0]["numero"]);
                _CuentaContrapartidaAsiento                                     = String.Empty;

                _Comprovar_KeyCopy();
                // The document is locked only when it is not already in use.
                if (!_EnUso)
                    _Bloquear_Documento(true);

                // Addons run before and after the loaders, which read the header from the first
                // row and the lines from the whole table.
                _Addons_Load(TipoExecute.Before);
                Load_Asiento(loDB.Rows[0]);
                Load_Asiento_Lineas(loDB);
                Load_Referencia_Catastral();
                Load_EOS();
                // The entry type is computed after the lines and EOS data are loaded.
                _Tipo_Asiento();
                _DatosAdicionalesFactura._Load(this);
                InformacionFacturaDUA();
                // Per-line copies are taken last, after every loader above has filled the lines.
                CopiaDeTodasLineas();

                llCargado                                                       = true;
                FUNCTIONS._DocumentosGestionDocumental(this);
                _Addons_Load(TipoExecute.After);
            }

            // The DataTable is disposed whether or not anything was loaded.
            FUNCTIONS._DisposeDatatable(ref loDB);
            return llCargado;
        }

        private void CopiaDeTodasLineas()
        {
            // Each line must be an AsientosLinea, or the foreach cast throws; the bar advances
            // once per line.
            foreach (AsientosLinea loLinea in _Lineas)
            {
                _ofrmProgreso?._PerformStep();
                loLinea._CopiaLinea();
            }
        }

        /// <summary>
        /// Builds the select alias and LEFT JOIN for the HaySecund flag of the entry with the given
        /// number. Without the wl_secundar setting, the flag is a constant false and no join is
        /// added.
        /// </summary>
        private void ConsultaSecundaria(ref string tcAlias, ref string tcLeftJoin, string tcEmpresa, int tnNumero, string tcDatabase)
        {
            tcLeftJoin =  "";
            tcAlias    = DB.SQLFalse() + " as HaySecund ";

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
                return;

            // The flag is true when the join found a matching asi in Otrasien.
            tcAlias = DB.SQLIif("coalesce(maxotra.asi, '') != ''", DB.SQLTrue(), DB.SQLFalse()) + " AS HaySecund ";
            // GROUP BY leaves one row per company and asi pair, so the join does not multiply the
            // outer rows; the outer query must alias its table as A.
            tcLeftJoin = @"
                                LEFT JOIN (SELECT f.empresa,f.asi
                                           FROM " + DB.SQLDatabase(tcDatabase, "Otrasien") + @" f 
                                           INNER JOIN " + DB.SQLDatabase(tcDatabase, "asientos") + @" g ON f.empresa = g.empresa and f.asi =g.asi
                                           WHERE g.empresa = " + DB.SQLString(tcEmpresa) + " and g.numero = " + DB.SQLString(tnNumero) + @"
                                           GROUP BY f.empresa,f.asi)  
                                as maxotra ON maxotra.empresa = A.empresa and maxotra.asi = A.asi ";
        }

        /// <summary>
        /// Works like the number-based overload, but the entry numbers come from a subquery on the
        /// current table for the given asi. That inner step filters by _lcEmpresa, not tcEmpresa.
        /// </summary>
        private void ConsultaSecundaria(ref string tcAlias, ref string tcLeftJoin, string tcEmpresa, string tcAsi, string tcDatabase)
        {
            tcLeftJoin =  "";
            tcAlias    = DB.SQLFalse() + " as HaySecund ";

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
                return;

            tcAlias =  DB.SQLIif("coalesce(maxotra.asi, '') != ''", DB.SQLTrue(), DB.SQLFalse()) + " AS HaySecund ";
            tcLeftJoin = @"
                                LEFT JOIN (SELECT f.empresa,f.asi
                                           FROM " + DB.SQLDatabase(tcDatabase, "Otrasien") + @" f 
                                           INNER JOIN " + DB.SQLDatabase(tcDatabase, "asientos") + @" g ON f.empresa = g.empresa and f.asi = g.asi
                                           WHERE g.empresa = " + DB.SQLString(tcEmpresa) + @" and 
                                           g.NUMERO IN (SELECT h.numero FROM " + DB.SQLDatabase(_DataBase, _Tabla) + @" h 
                                                        WHERE h.empresa = " + DB.SQLString(_lcEmpresa) + " AND h.asi = " + DB.SQLString(tcAsi) + @")
                                           GROUP BY f.empresa,f.asi)  
                                as maxotra ON maxotra.empresa = A.empresa and maxotra.asi = A.asi ";
        }

        #endregion
    }
}
