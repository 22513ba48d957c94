/*
 * Turns selected quota rows into delivery notes (albaranes), optionally invoices each one, and
 * records a collection forecast for every invoice created. GenerarAlbaranFactura drives the run:
 * it groups the detail table with AgruparCuotas, then walks _dicAlbCuo, reporting progress to the
 * observers, choosing a series, calling GenerarAlbaran and then invoicing through obveVanFRA. A
 * remittance number is reserved before the loop by ObtenerNumeroRemesa and deleted afterwards by
 * ValidarExisteRemesa if no forecast ended up using it. GuardarCuota writes links between quota
 * lines and a delivery note into cuo_alb. Failures collect as rows in _dtErrores, which
 * CrearDtErrorres must create or clear before AnadirError or _AnadirError add to it.
 */
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace brinoria.listados.Procesos
{
    public partial class FacturacionCuotas : FacturacionBase
    {

        private void GenerarAlbaranFactura(ref DataTable tdtDetalle)
        {
            // The global wl_Serfact flag decides whether the series typed in loTxtSerie serves as
            // the fallback series and whether a differing client series forces its own invoice
            // counter.
            var lFacturarSeriesCliente = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
            var llFacturaContabiliza = _Opcion_Logico("lFacturacontabiliza");
            var lUtilizarSeriesCli = _Opcion_Logico("lUtilizarseriedelcl");
            string lcSerieAlbaran = string.Empty;
            // When AgruparCuotas returns false, nothing else runs: no observer is started, the
            // error table is left as it was and no remittance is reserved.
            if (AgruparCuotas(tdtDetalle))
            {
                int lnProgres = 0, lnContador = 0;
                bool llImprimir = false;
                // Progress is scaled to 99 so that OnCompleted marks the end. For example, 3
                // grouped entries give 33 per entry, so the reported progress goes 33, 66, 99.
                decimal lnPorcentaje = ((_dicAlbCuo.Count() > 0) ? (Convert.ToDecimal(99.0) / Convert.ToDecimal(_dicAlbCuo.Count())) : 0);

                // This must run before the loop because AnadirError and _AnadirError write into
                // _dtErrores without checking it.
                CrearDtErrorres();

                _lisObservadores.ForEach(loEle => loEle.OnStart());
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ewbase.ProgresoProceso(this, "", 1, "")));

                string lcSerie = (lFacturarSeriesCliente) ? this.loTxtSerie._Codigo : "";
                // The result is 0 when remittance conversion is off, no bank account is given, or
                // no number could be reserved.
                int lnContRemesa = this.ObtenerNumeroRemesa();

                foreach (var item in _dicAlbCuo)
                {
                    lnContador++;
                    lnProgres = Convert.ToInt32(lnContador * lnPorcentaje);
                    _lisObservadores.ForEach(loEle => loEle.OnNext(new ewbase.ProgresoProceso(this, "", lnProgres, "")));
                    // The flag is reset for each entry. GenerarAlbaran sets it through ref, and
                    // its value is later passed to ActualizarCamposPrevision.
                    llImprimir = false;

                    lcSerieAlbaran = string.Empty;
                    if (lUtilizarSeriesCli)
                    {
                        lcSerieAlbaran = _SerieCliente(item.Value._Cliente, item.Value._LetDefVenCli, item.Value._LetDefRectCli);
                    }
                    if (string.IsNullOrWhiteSpace(lcSerieAlbaran))
                    {
                        lcSerieAlbaran = lcSerie;
                    }
                    // A null result means no delivery note was produced for this entry, so
                    // invoicing is skipped for it.
                    var docVent = GenerarAlbaran(item.Value, tdtDetalle, ref llImprimir, lcSerieAlbaran);

                    if (docVent != null)
                    {
                        if (_Opcion_Logico("lFactura"))
                        {
                            string lcLastFactura = string.Empty;
                            // The counter argument passed to _Facturar is chosen here. With
                            // _ContadorCuotas the next number comes from the series with mode 3.
                            // Otherwise, a client series that differs from the note's letter gets
                            // mode 0. In every other case an empty string is passed.
                            if (_ValorDefecto._ContadorCuotas)
                            {
                                lcLastFactura = CONTABILIDAD._Suma_Numero_Factura_Venta(docVent._Empresa, lcSerieAlbaran, 3);
                            }
                            else if (lFacturarSeriesCliente && lcSerieAlbaran != docVent._Letra)
                            {
                                lcLastFactura = CONTABILIDAD._Suma_Numero_Factura_Venta(docVent._Empresa, lcSerieAlbaran, 0);
                            }

                            obveVanFRA lDocFac = new obveVanFRA();
                            lDocFac._Cabecera._FechaFac = _dFechaDocumento;
                            lDocFac._ContabilizarFactura = llFacturaContabiliza;

                            // FechaTractoSucesivo returns the operation date for successive-tract
                            // quotas and, when so configured, for the others as well.
                            lDocFac._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = FechaTractoSucesivo(item.Value._TSucesivo);

                            if (item.Value._TSucesivo) lDocFac._DatosAdicionalesFactura._DatosGenerales._Operacion = _OperacionTSucesivo;

                            // Only this one delivery note is invoiced, identified by its number
                            // followed by its letter.
                            if (lDocFac._Facturar(new List<String>() { docVent._Numero + docVent._Letra }, lcLastFactura, lcSerieAlbaran, EW_GLOBAL._Empresa._CalcularVencimientosFechaOperacion))
                            {
                                _lisFacturas.Add(lDocFac);

                                // The forecast is built from the invoice's company, the period
                                // derived from the invoice date and the invoice number, and it is
                                // then kept in _lisPrevisiones.
                                using (PrevisionCobro previCobro = new PrevisionCobro(lDocFac._Empresa, FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(lDocFac._Cabecera._FechaFac)), lDocFac._Cabecera._Factura))
                                {
                                    _lisPrevisiones.Add(previCobro);
                                }

                                // The year passed is the invoice date's year, except when the
                                // fiscal year is split, in which case _nAny is used.
                                ActualizarCamposPrevision(lnContRemesa, lDocFac._Cabecera._Factura, (!_lEjerPartido) ? lDocFac._Fecha.Year : _nAny, llImprimir, lDocFac._Cabecera._Vendedor, lDocFac._Cabecera._FormaPago);
                            }
                            else
                            {
                                // An empty invoice number means no invoice was produced, so the
                                // error is built from the delivery note, the quota and the month
                                // name. Otherwise the invoice itself carries the error.
                                if (string.IsNullOrWhiteSpace(lDocFac._Numero))
                                {
                                    AnadirError(docVent._Cabecera._Cliente, "Facturación", "No se ha podido facturar el albarán " + docVent._Numero + docVent._Letra + " del concepto " + item.Value._Cuota + " de " + (FUNCTIONS._Proper(FUNCTIONS._Month_Name(item.Value._Mes))).Trim() + ". " + lDocFac._Mensaje_Error);
                                }
                                else
                                {
                                    this._AnadirError(lDocFac);
                                }
                            }

                            lDocFac = null;
                        }
                    }

                    docVent = null;
                }
                // This runs after every entry has been handled, so a remittance left without any
                // forecast is removed.
                ValidarExisteRemesa(lnContRemesa);
                _lisObservadores.ForEach(loEle => loEle.OnCompleted());
            }
        }

        /// <summary>
        /// Función que nos dice la fecha a informar en un documento de venta en función del tracto.
        /// </summary>
        /// <param name="tlTractoSucesivo"></param>
        /// <returns></returns>
        private DateTime FechaTractoSucesivo(bool tlTractoSucesivo)
        {
            if (tlTractoSucesivo)
            {
                return _dFechaOperacion;
            }
            if (_UsarFechaOperacionNoTSucesivo)
            {
                return _dFechaOperacion;
            }
            return _dFechaDocumento;
        }

        /// <summary>
        /// Borra el numero de remesa generado si al final no se carga ni se utiliza.
        /// </summary>
        /// <param name="tnRemesa"></param>
        private void ValidarExisteRemesa(int tnRemesa)
        {
            // The guard matches the one in ObtenerNumeroRemesa, so cleanup is only attempted when
            // a remittance could have been created.
            if (_ValorDefecto._ConvertirRemesa && !string.IsNullOrWhiteSpace(lotxtCuentaBanco._Codigo))
            {
                DataTable ldtResultado = new DataTable();
                DB.SQLExec("Select factura FROM " + DB.SQLDatabase("Comunes", "previ_cl") + " Where empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "and remesa = " + DB.SQLString(tnRemesa), ref ldtResultado);

                // A failed query that returns null leaves the remittance in place. Only an empty
                // result leads to deleting the REMESA row and then stepping the counter back with
                // _RestaNumero.
                if (ldtResultado != null && ldtResultado.Rows.Count == 0)
                {
                    if (DB.SQLExec("DELETE FROM " + DB.SQLDatabase("REMESA") + " Where empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "and numero = " + DB.SQLString(tnRemesa)))
                    {
                        FUNCTIONS._RestaNumero(EW_GLOBAL._GetVariable("wc_empresa").ToString(), tnRemesa, "remesa", "empresa", "gestion");
                    }
                }
            }
        }


        /// <summary>
        /// Obtiene y genera los datos necesarios para convertir la cuota en remesa.
        /// </summary>
        /// <returns>Retorna el numero de remesa.</returns>
        private int ObtenerNumeroRemesa()
        {
            int lnRetorno = 0;
            // Remittance numbers are only reserved when conversion to remittance is enabled and a
            // bank account is entered.
            if (_ValorDefecto._ConvertirRemesa && !string.IsNullOrWhiteSpace(lotxtCuentaBanco._Codigo))
            {
                string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                string lcSigRemesa = "";
                bool llContinuar = false;
                int lnContContinuar = 0;
                DataTable ldtCue_Remesa = new DataTable();

                #region Busqueda de Numero de Remesa.
                do
                {
                    // Each attempt advances the stored remittance counter, so skipped numbers are
                    // consumed.
                    lcSigRemesa = FUNCTIONS._SumaNumero(lcEmpresa, "remesa", "empresa", "gestion");
                    // A lookup value of 0 means no REMESA row has this number, so it is accepted
                    // at once.
                    llContinuar = Convert.ToInt32(DB._ValorSQL("remesa", "empresa = " + DB.SQLString(lcEmpresa) + " and numero", lcSigRemesa, "numero")) == 0;

                    // Si existe el número, dar por valido que no esta ocupado.
                    if (!llContinuar)
                    {
                        // An existing REMESA row is still reusable when no previ_cl row references
                        // its number, that is, when the count is 0 or the result is empty.
                        DB.SQLExec("Select count(*) as numregistros FROM " + DB.SQLDatabase("Comunes", "previ_cl") + " where empresa=" + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "and remesa=" + Convert.ToString(Convert.ToInt32(lcSigRemesa)), ref ldtCue_Remesa);
                        // Verificamos que no existan registros con el número de remesa calculado
                        llContinuar = ldtCue_Remesa.Rows.Count == 0 || (ldtCue_Remesa.Rows.Count == 1 && ldtCue_Remesa.Rows[0]["numregistros"] != DBNull.Value && Convert.ToInt32(ldtCue_Remesa.Rows[0]["numregistros"]) == 0);
                        FUNCTIONS._DisposeDatatable(ldtCue_Remesa);
                    }

                    // The counter starts at 0 and the loop continues while it is at most 5000, so
                    // up to 5001 numbers are tried.
                    lnContContinuar++;

                } while (!llContinuar && lnContContinuar <= 5000);

                if (!llContinuar && lnContContinuar > 5000)
                {
                    // Returning 0 makes the caller proceed as if no remittance applied, with the
                    // message left in _Error_Message.
                    this._Error_Message = "No se ha podido dar un número para convertir en remesa.";
                    return 0;
                }

                #endregion

                // The remittance is created as type "D", with the chosen bank, the document date
                // and _TipoRemesa. If the insert fails, 0 is returned.
                if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("REMESA") + "(empresa,numero,tipo,banco,fecha,tiporemesa) " + "VALUES(" + DB.SQLString(lcEmpresa) + ", " + DB.SQLString(Convert.ToInt32(lcSigRemesa)) + ", " + DB.SQLString("D") + ", " + DB.SQLString(lotxtCuentaBanco._Codigo) + ", " + DB.SQLString(_dFechaDocumento) + ", " + DB.SQLString(_TipoRemesa) + ") "))
                {
                    return 0;
                }
                lnRetorno = Convert.ToInt32(lcSigRemesa);
            }
            return lnRetorno;
        }

        private void GuardarCuota(string tcCliente, string tcCuota, string tcEmpresa, string tcNumero, string tcLetra, DateTime tdFecha, DataTable tdtDetalle, int tnMes, int tnLinea = 0, bool tlCsb19 = false, bool tlAlbaFac = false, string tcMandato = "")
        {
            var ldDateFinal = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            int ldAlbYear = 0;

            // The year of the delivery date is derived from the month. With a range from month 11
            // of year Y to month 2 of Y+1, month 12 takes Y (11 < 12) and month 1 takes Y+1 (2 >
            // 1). When none of the checks match, the year of wd_periodofin is used.
            if (Convert.ToDateTime(_dFechaDesde).Month == tnMes)
            {
                ldAlbYear = Convert.ToDateTime(_dFechaDesde).Year;
            }
            else
                if (Convert.ToDateTime(_dFechaHasta).Month == tnMes)
            {
                ldAlbYear = Convert.ToDateTime(_dFechaHasta).Year;
            }
            else
                    if (Convert.ToDateTime(_dFechaDesde).Month < tnMes)
            {
                ldAlbYear = Convert.ToDateTime(_dFechaDesde).Year;
            }
            else if (Convert.ToDateTime(_dFechaHasta).Month > tnMes)
            {
                ldAlbYear = Convert.ToDateTime(_dFechaHasta).Year;
            }
            else
            {
                ldAlbYear = ldDateFinal.Year;
            }


            //dataTime no pasa null hay que cambiar la fecha como se hacia en diseño.
            int nDiaFecha = tdFecha.Day;
            // The day of tdFecha is clamped to the month's length. For example, day 31 in month 2
            // of a non-leap year becomes 28.
            int nUltimoDiaMes = DateTime.DaysInMonth(ldAlbYear, tnMes);
            if (nUltimoDiaMes < nDiaFecha) nDiaFecha = nUltimoDiaMes;
            DateTime ldAlbDate = new DateTime(ldAlbYear, tnMes, nDiaFecha);



            // Filtering by concept only applies when delivery notes are split per concept. A
            // nonzero tnLinea limits the update to that single line.
            string lcCondicion = (_ValorDefecto._AlbaranConcepto) ? "and concepto= '" + tcCuota + "'" : "";
            string lcCondicionLinea = (tnLinea == 0) ? "" : " and linea =  " + tnLinea;
            string lcCondicionCSB = "", lcCondicionMandato = "";


            if (tlAlbaFac && _ValorDefecto._ConvertirRemesa)
            {
                // The CSB19 filter is only applied when invoicing delivery notes with remittance
                // conversion enabled. It keeps quotas with and without CSB19 apart.
                lcCondicionCSB = (tlCsb19) ? " and csb19 = true " : " and csb19 = false ";
            }
            // Al introducir un mandato, se deben facturar las cuotas de dicho mandato establecido en la pantalla de facturación de cuotas, incluso sea diferente al mandato establecido en el detalle de la cuota
            if (!string.IsNullOrWhiteSpace(tcMandato))
            {
                // En el caso de venir informado el mandato en el detalle general no es necesario filtrarlo ya que todas las cuotas seleccionadas son de ese mandato
                // En el caso de no venir informado en el detalle general cada linea podra tener uno diferente y debera filtrar las lineas por mandato
                if (tnLinea == 0 && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factman")))
                {
                    lcCondicionMandato = " and mandato= '" + tcMandato + "' ";
                }
                else
                {
                    lcCondicionMandato = " and cuenta_mandato = '" + tcMandato + "' ";
                }
            }

            // Only selected rows for this client and month with a nonzero line number qualify.
            var filtrosConc = tdtDetalle.Select("cliente = '" + tcCliente + "' " + lcCondicion + " and mes= '" + tnMes.ToString() + "' and linea <> 0 " + lcCondicionLinea + " and sel" + (lcCondicionCSB) + lcCondicionMandato);

            string cuoLetra = tcLetra;
            foreach (DataRow row in filtrosConc)
            {
                string[] campos = { "empresa" };
                string[] camposfiltro = { "EMPRESA = " + DB.SQLString(tcEmpresa), "CLIENTE = " + DB.SQLString(tcCliente), "CUOTA = " + DB.SQLString(row["concepto"]) + " ",
                    "FECHA = " + DB.SQLString(ldAlbDate), "LINEA = " + DB.SQLString(row["linea"]) };

                // A cuo_alb row with the same company, client, quota, date and line prevents a
                // second insert, so repeated calls don't duplicate links.
                string camp_empresa = DB._ValorSQL("CUO_ALB", camposfiltro, campos, "GESTION").TrimEnd();

                if (string.IsNullOrWhiteSpace(camp_empresa))
                {

                    if (!(DB.SQLExec("insert into " + DB.SQLDatabase("gestion", "cuo_alb") + " (empresa,cliente,albaran,letra,fecha,cuota,linea) values (" + DB.SQLString(tcEmpresa) + "," + DB.SQLString(tcCliente) + "," + DB.SQLString(tcNumero) + "," + DB.SQLString(cuoLetra) + "," + DB.SQLString(ldAlbDate) + "," + DB.SQLString(row["concepto"]) + "," + DB.SQLString(row["linea"]) + ")")))
                    {
                        // A failed insert is logged against the client and the remaining rows are
                        // still processed.
                        String lcMensaje = "No se han podido actualizar las cuotas del albarán Nº " + cuoLetra + tcNumero;
                        AnadirError(tcCliente, "Cuotas albarán", lcMensaje);
                    }
                }
            }
        }

        private DateTime FechaDocumento()
        {
            return this.GetFecha("dewdate");
        }

        private DateTime FechaOperacion()
        {
            return this.GetFecha("dewdate1");
        }

        /// <summary>
        /// GetFecha falls back to today when the option key is absent or null. The time part is
        /// always dropped.
        /// </summary>
        private DateTime GetFecha(string lcDate)
        {
            DateTime ld = DateTime.Today;
            Object lceFecha = null;
            _Opciones.TryGetValue(lcDate, out lceFecha);
            if (lceFecha != null)
            {
                ld = Convert.ToDateTime(lceFecha).Date;
                lceFecha = null;
            }
            return ld;
        }

        private void CrearDtErrorres()
        {
            // The table is created once with three columns. Later runs only clear its rows, so
            // each run reports just its own errors.
            if (_dtErrores == null)
            {
                _dtErrores = new DataTable();
                _dtErrores.Columns.Add("Cliente", typeof(String)); // Cod.cliente
                _dtErrores.Columns.Add("Accion", typeof(String)); // Albaran, Compensar, (Factura)
                _dtErrores.Columns.Add("Mensaje", typeof(String)); // Err.Msg()
                return;
            }
            _dtErrores.Clear();
        }

        private void AnadirError(String tcCliente, String tcAccion = "", String tcMensajeError = "")
        {
            DataRow lDr = _dtErrores.NewRow();
            lDr["Cliente"] = tcCliente;
            lDr["Accion"] = tcAccion;
            lDr["Mensaje"] = tcMensajeError;
            _dtErrores.Rows.Add(lDr);
        }


        protected override void _AnadirError(obveVanFRA toImpFac)
        {
            // Null or empty invoice documents add no row.
            if (toImpFac != null && !(toImpFac._Documento_Vacio()))
            {
                var lDr = _dtErrores.NewRow();
                lDr["Accion"] = "Factura " + toImpFac._Numero.Trim();
                lDr["Cliente"] = toImpFac._Cabecera._Cliente;
                lDr["Mensaje"] = toImpFac._Mensaje_Error;
                _dtErrores.Rows.Add(lDr);
            }
        }

    }
}
