/*
 * Invoices the selected fee rows of a detail table directly, one sales invoice per row, and keeps
 * the collection forecast and the fee register in step with each invoice. GenerarFacturaDirecta
 * walks the rows whose Sel column is true and builds a ParamGenFactVenta for each. It hands that
 * to CONTABILIDAD._GenerarFacturaVenta, then calls GuardarCuota and ActualizarCamposPrevision with
 * the invoice number written back into the parameters, and queues a PrevisionCobro in
 * _lisPrevisiones. Every invoice shares one remittance number, taken before the loop and validated
 * after it, and each failure goes to the error table that PresentacionCuotasNoGeneradas later
 * shows. ValidarCuotasGeneradas and AgruparCuotas work on the detail before generation: the first
 * removes fees already in cuo_alb, or lets the user browse them, and the second groups selected
 * rows into _dicAlbCuo.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria;
using brinoria.db;
using brinoria.functions;
using brinoria.cliente;
using brinoria.cliente.Forms;
using brinoria.empresa;
using brinoria.articulo;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;

using brinoria.contabilidad;
using brinoria.docsven.Clases;
using brinoria.docsven.Forms;
using brinoria.perfiles.Forms;
using brinoria.listados.Clases;
using brinoria.formul.Forms;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Clase que encapsula el proceso de facturacion de albaranes
    /// </summary>
    public partial class FacturacionCuotas : FacturacionBase
    {
        #region Genera Facturacion

        private void GenerarFacturaDirecta(ref DataTable tdtDetalle)
        {

            // When the wl_serfact variable is true, the invoice takes the series typed in
            // loTxtSerie; otherwise the series is left empty.
            bool llVariosSerieFactura = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
            int lnProgres = 0;
            int n = 0;

            string lcCodigoIva = "";
            string lcVendedorFactura = "";
            string lcFormPagoFactura = "";
            string lcCuentaContrapartida = "";
            string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            decimal totalFactura = 0;
            decimal totalBase = 0;
            Divisa loDivisa = null;

            // Progress step per selected row, scaled to 0.99, with 0 on an empty selection so
            // there is no division by zero. With 4 selected rows the step is 0.2475, so n*lnCont
            // runs 0.2475, 0.495, 0.7425, 0.99, which Convert.ToInt32 rounds to 0, 0, 1, 1.
            decimal lnCont = tdtDetalle.Select("Sel").Count() > 0 ? (0.99m / tdtDetalle.Select("Sel").Count()) : 0;
            // Called before the loop so that AnadirError has a table to write to when an invoice
            // fails.
            CrearDtErrorres();

            // Observers get OnStart and an initial progress of 1 before any row is processed, and
            // OnCompleted only after the remittance check at the end.
            _lisObservadores.ForEach(loEle => loEle.OnStart());
            _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", 1, "")));

            //Proceso de facturacion
            int nNumeroRemesa = ObtenerNumeroRemesa();

            // The filter "Sel" keeps only rows whose Sel column is true, the same set that was
            // counted for lnCont.
            foreach (DataRow lin in tdtDetalle.Select("Sel"))
            {
                n++;
                // n counts rows already processed, including those whose invoice failed, so
                // progress advances either way.
                lnProgres = Convert.ToInt32(n * lnCont);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));

                //Reseteamos el concepto
                _ConceptoDocumentoAcumulado = "";

                // The client is loaded and disposed per row; its prompt payment, currency, seller,
                // payment method and giros settings drive the rest of the iteration.
                using (var cli = new Cliente(lin["cliente"].ToString()))
                {
                    // Receives the row's description, concept, concept name, month, period bounds
                    // and previous month flag; _ConceptoDocumentoAcumulado, reset just above, is
                    // what ActualizarCamposPrevision later writes as the forecast concept.
                    this.DescripcionCuota(lin["descripcion"].ToString(), lin["concepto"].ToString(), lin["nombreconcep"].ToString(), Convert.ToInt32(lin["mes"]), lin["fecha_ini"].ToString(), lin["fecha_fin"].ToString(), Convert.ToInt32(lin["mes_ant"]));

                    ParamGenFactVenta loParamGenFactVenta = new ParamGenFactVenta();
                    // Entry date and invoice date are both the process document date; the invoice
                    // year is reused below to pick the forecast period.
                    loParamGenFactVenta._FechaAsiento = _dFechaDocumento;
                    loParamGenFactVenta._FechaFactura = _dFechaDocumento;

                    bool tsucesivo = Convert.ToBoolean(lin["tsucesivo"]);
                    // The operation date always comes from FechaTractoSucesivo, but the operation
                    // code is only set for rows flagged as successive-tract (tsucesivo).
                    loParamGenFactVenta._FechaOperacion = this.FechaTractoSucesivo(tsucesivo);
                    if (tsucesivo)
                    {
                        loParamGenFactVenta._Operacion = _OperacionTSucesivo;
                    }

                    loParamGenFactVenta._Cliente = lin["cliente"].ToString();
                    loParamGenFactVenta._SerieFra = llVariosSerieFactura ? loTxtSerie._Codigo : "";
                    // Left empty here; after a successful generation it holds the new invoice
                    // number, which GuardarCuota and ActualizarCamposPrevision read.
                    loParamGenFactVenta._Factura = "";
                    // Invoice type 3 when the default values ask for the fee counter
                    // (_ContadorCuotas), type 0 otherwise.
                    loParamGenFactVenta._TipoFactura = _ValorDefecto._ContadorCuotas ? 3 : 0;
                    // Amounts are net of VAT, and the due date, bank collection date and entry
                    // presentation options and the collection posting are all switched off for
                    // this batch generation.
                    loParamGenFactVenta._IvaIncluido = false;
                    loParamGenFactVenta._PresentarVencimientos = false;
                    loParamGenFactVenta._ContabilizarCobro = false;
                    loParamGenFactVenta._PresentarFechaBancoCobro = false;
                    loParamGenFactVenta._PresentarAsiento = false;
                    loParamGenFactVenta._GirosPrc = cli._GirosPrc();

                    // A prompt payment percentage is only passed when the client has one; zero
                    // leaves the parameter at its default.
                    if (cli._ProntoPago != 0)
                    {
                        loParamGenFactVenta._PrcDtoPP = cli._ProntoPago;
                    }

                    // With an article, the VAT code comes from the article for this client and
                    // document date; without one, the company VAT type is used, and the row's
                    // tipo_iva only when the company has none.
                    if (!string.IsNullOrWhiteSpace(lin["articulo"].ToString()))
                    {
                        using (Articulo lAr = new Articulo(lin["articulo"].ToString().Trim(), "", ""))
                        {
                            lcCodigoIva = lAr._Codigo_Iva(cli._Codigo, "", _dFechaDocumento);
                        }
                    }
                    else
                    {
                        lcCodigoIva = EW_GLOBAL._Empresa._TipoIVA;
                        if (string.IsNullOrWhiteSpace(lcCodigoIva))
                        {
                            lcCodigoIva = lin["tipo_iva"].ToString();
                        }
                    }

                    // The credit line always gets the full amount, while the VAT base is reduced
                    // by the prompt payment discount rounded to the currency's decimals. Example:
                    // importe 200 with 2% prompt payment and 2 decimals gives 200*2/100 = 4, so
                    // the base is 196 and the credit is 200.
                    totalFactura = Convert.ToDecimal(lin["importe"]);
                    totalBase = Convert.ToDecimal(lin["importe"]);
                    if (cli._ProntoPago != 0)
                    {
                        // The client currency is used when set, the company currency otherwise;
                        // the Divisa is only needed for its decimal count and is dropped right
                        // after.
                        loDivisa = new Divisa(string.IsNullOrWhiteSpace(cli._Moneda) ? EW_GLOBAL._Empresa._Moneda : cli._Moneda);

                        totalBase = totalFactura - FUNCTIONS._Round(totalFactura * cli._ProntoPago / 100, loDivisa._Decimales);
                        loDivisa = null;
                    }
                    loParamGenFactVenta._AnadirTipoIva(lcCodigoIva, totalBase);

                    //Generamos contrapartida de ALBARANES
                    lcCuentaContrapartida = lin["cuenta"].ToString();
                    // A row without its own account falls back to the general sales account held
                    // in the wc_venta variable.
                    if (string.IsNullOrWhiteSpace(lcCuentaContrapartida))
                    {
                        lcCuentaContrapartida = EW_GLOBAL._GetVariable("wc_venta").ToString();
                    }

                    loParamGenFactVenta._AnadirContrapartida(lcCuentaContrapartida, totalFactura);

                    // On failure nothing else is written for this row; only an error line naming
                    // the concept and the month name is added.
                    if (CONTABILIDAD._GenerarFacturaVenta(loParamGenFactVenta))
                    {
                        //Factura generada
                        IAsientos loAsiento = loParamGenFactVenta._AsientoGenerado;
                        // Fee and forecast updates need the generated entry, so a successful call
                        // without an entry leaves this row without fee register or forecast
                        // changes.
                        if (loAsiento != null)
                        {
                            lcVendedorFactura = "";
                            lcFormPagoFactura = "";
                            // The default seller is forced when the options say not to use the
                            // client's seller, or the client has none; otherwise the value stays
                            // empty and ActualizarCamposPrevision leaves the forecast seller
                            // untouched. The payment method below follows the same rule.
                            if (!_ValorDefecto._VendedorCliente || string.IsNullOrWhiteSpace(cli._Vendedor))
                            {
                                lcVendedorFactura = _ValorDefecto._Vendedor;
                            }
                            if (!_ValorDefecto._FormaPagorCliente || string.IsNullOrWhiteSpace(cli._FormaPago))
                            {
                                lcFormPagoFactura = _ValorDefecto._FormaPago;
                            }

                            // Records the fee as invoiced under this invoice number, using the
                            // row's month and line, which are also what ValidarCuotasGeneradas
                            // matches against cuo_alb.
                            this.GuardarCuota(cli._Codigo, lin["concepto"].ToString(), lcEmpresa, loParamGenFactVenta._Factura, "", _dFechaDocumento, tdtDetalle, Convert.ToInt32(lin["mes"]), Convert.ToInt32(lin["linea"]));

                            // The forecast period is _nAny when the fiscal year is split
                            // (_lEjerPartido), otherwise the invoice year. Remittance fields are
                            // only written if the row's csb19 flag is true.
                            ActualizarCamposPrevision(nNumeroRemesa, loParamGenFactVenta._Factura, _lEjerPartido ? _nAny : loParamGenFactVenta._FechaFactura.Year, Convert.ToBoolean(lin["csb19"]), lcVendedorFactura, lcFormPagoFactura, lin["mandato"].ToString(), loParamGenFactVenta._Cliente);

                            // Actualiza campos de la prevision y obtiene la lista de prevision a la que se han actualizado los campos
                            using (PrevisionCobro loPrev = new PrevisionCobro(loAsiento._Empresa, FUNCTIONS._PeriodoPrevision(loParamGenFactVenta._FechaFactura), loAsiento._Factura, 1, 0, 0))
                            {
                                // La lista la pasaremos a la segunda parte, despues del Commit
                                _lisPrevisiones.Add(loPrev);
                            }
                        }
                    }
                    else
                    {
                        // The error names the client, the concept and the month in proper case,
                        // for example the name of month 3 for a row with mes = 3.
                        AnadirError(cli._Codigo, "Previsión de cobro", "No se ha podido generar la factura del concepto " + lin["concepto"].ToString() + " de " + FUNCTIONS._Proper(FUNCTIONS._Month_Name(Convert.ToInt32(lin["mes"]))));
                    }
                }
            }

            // Runs once after all rows, on the remittance number shared by every invoice of this
            // run.
            ValidarExisteRemesa(nNumeroRemesa);

            _lisObservadores.ForEach(loEle => loEle.OnCompleted());
        }

        /// <summary>
        /// Only acts when errors are to be shown and the process is not a scheduled task: with
        /// errors it opens the results form, with none it shows a completion message.
        /// </summary>
        protected virtual void PresentacionCuotasNoGeneradas()
        {
            if (_MostrarErrores)
            {
                // comprobamos que en la tabla de errores haya algun dato
                if (_dtErrores.Rows.Count > 0 && !_EjecucionTareaProgramada)
                {
                    // Sets a display caption with the accent for the accion column before the
                    // table is handed to the results form.
                    _dtErrores.Columns["accion"].Caption = "Acción";
                    frmResultadosCuotas loErrorCuotas = new frmResultadosCuotas();

                    loErrorCuotas._DataTable = _dtErrores;

                    // presentamos la la table de errores que se han generado
                    loErrorCuotas.ShowDialog();
                }
                else if (_dtErrores.Rows.Count == 0 && !_EjecucionTareaProgramada)
                {
                    // informamos que la facturación de cuotas a finalizado 
                    FUNCTIONS._MessageBox("La facturación ha terminado.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1,
                            DialogResult.None,
                            true, "Facturación cuotas");
                }
            }
        }

        /// <summary>
        /// Presenta las cuotas generadas por otro proceso de facturación
        /// </summary>
        /// <param name="tdtCuoGen"></param>
        private void PresentacionCuotasGeneradasOtraFacturacion(DataTable tdtCuoGen)
        {

            // comprobamos que en la tabla de cuotas a generar haya algun dato si no no tenemos nada que hacer 
            if (tdtCuoGen != null && tdtCuoGen.Rows.Count > 0)
            {
                // Read-only, fixed-size selector listing the fees already generated; Accept is
                // relabelled to open the document and Cancel to leave.
                Seleccionar loSelCuotasGen = new Seleccionar();
                loSelCuotasGen._Titulo = "Cuotas generadas";
                loSelCuotasGen._Boto_Aceptar = true;
                loSelCuotasGen._Width = 1000;
                loSelCuotasGen._Height = 400;
                loSelCuotasGen._Solo_lectura = true;
                loSelCuotasGen._Redimensionable = false;
                loSelCuotasGen._DataTable = tdtCuoGen;
                loSelCuotasGen._Texto_Aceptar = "Ver documento";
                loSelCuotasGen._Texto_Cancelar = "Salir";
                tdtCuoGen.Columns["descripcion"].Caption = "Descripción";
                tdtCuoGen.Columns["numero"].Caption = "Número";
                // Line, company and date stay in the table, hidden, because opening a document
                // needs the company and the date.
                tdtCuoGen.Columns["linea"].ExtendedProperties["NoVisible"] = true;
                tdtCuoGen.Columns["empresa"].ExtendedProperties["NoVisible"] = true;
                tdtCuoGen.Columns["fecha"].ExtendedProperties["NoVisible"] = true;

                bool llSalir = false;

                // The selector reopens after each document so several can be checked; the loop
                // ends when the user cancels or accepts with no row chosen.
                do
                {
                    loSelCuotasGen._ShowDialog();
                    if (DialogResult.OK == loSelCuotasGen.DialogResult && loSelCuotasGen._DataRowSelect != null)
                    {
                        string codigoFactura = Convert.ToString(loSelCuotasGen._DataRowSelect["numero"]);
                        string letraFactura = Convert.ToString(loSelCuotasGen._DataRowSelect["letra"]);

                        // A non-empty numero means the fee went through a delivery note (see
                        // ValidarCuotasGeneradas); an empty one means it was invoiced directly and
                        // only the collection forecast can be opened.
                        if (!string.IsNullOrWhiteSpace(codigoFactura))
                        {
                            // llamamos a la facturacion correspondiente, tpv o normal
                            frmDocVentaTpv loFactVenta;
                            // The TPV document form is used only when both the wl_sage50 flag is
                            // true and a TPV cash register (wc_cajatpv) is configured; otherwise
                            // the delivery note form is used.
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString()))
                            {
                                loFactVenta = new frmDocVentaTpv(true);
                            }
                            else
                            {
                                loFactVenta = new frmDocVentaAlbaran();
                            }
                            // cargamos segun la empresa el numero de factura
                            loFactVenta._Documento._Load(Convert.ToString(loSelCuotasGen._DataRowSelect["empresa"]), codigoFactura, letraFactura);
                            loFactVenta._ShowDialog();
                        }
                        else // llamamos al mantenimiento de la prevision de cobro
                        {
                            // Opens the forecast by company, the period derived from the fee date,
                            // the invoice in the factura column, and order 1, the same order used
                            // when forecasts are queued in GenerarFacturaDirecta.
                            new frmPrevisionCobroMante(new PrevisionCobro()
                            {
                                //cargamos los datos Codigo cliente,periodo (año de la fecha),numero factura, y lo ponemos con orden (=1)
                                _Empresa = Convert.ToString(loSelCuotasGen._DataRowSelect["empresa"]),
                                _Ejercicio = FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(Convert.ToString(loSelCuotasGen._DataRowSelect["fecha"]))),
                                _Factura = Convert.ToString(loSelCuotasGen._DataRowSelect["factura"]),
                                _Orden = 1
                            })._ShowDialog();
                        }

                    }
                    else
                    {
                        // Any close other than OK with a selected row ends the loop.
                        llSalir = true;
                    }
                } while (!llSalir);
            }
        }

        #endregion

        #region Utilidades

        /// <summary>
        /// Modifica los campos en la previsión de cobro
        /// </summary>
        /// <param name="tnNumeroRemesa">Remesa general</param>
        /// <param name="tcNumeroFactura">Numero de factura</param>
        /// <param name="tnEjercicio">Ejercicio de previsión</param>
        /// <returns>True o false</returns>
        private bool ActualizarCamposPrevision(int tnNumeroRemesa, string tcNumeroFactura, int tnEjercicio, bool tlIncluirRemesa, string tcVendedor = "", string tcFPago = "", string tcMandato = "", string tcCliente = "")
        {
            // Builds an UPDATE on previ_cl from optional fragments; each fragment starts with a
            // comma so that it can follow the always-present concepto assignment. Returns the
            // result of DB.SQLExec.
            string loSQL = "";
            // Remittance number and date are written only when remittance conversion is enabled, a
            // remittance number exists (not 0) and the row allows it.
            if (_ValorDefecto._ConvertirRemesa && tnNumeroRemesa != 0 && tlIncluirRemesa)
            {
                loSQL = ", remesa = " + (tnNumeroRemesa).SQLString() + ", fecreme = " + (_dFechaDocumento).SQLString() + " ";
            }
            if (!string.IsNullOrWhiteSpace(tcVendedor))
            {
                // The seller is written both as seller and as collector.
                tcVendedor = ", vendedor = " + tcVendedor.SQLString() + ", cobrador = " + tcVendedor.SQLString();
            }
            if (!string.IsNullOrWhiteSpace(tcFPago))
            {
                tcFPago = ", f_pago = " + tcFPago.SQLString();
            }

            string loReferenciaMandato = "";
            if (!string.IsNullOrWhiteSpace(tcMandato))
            {
                // The mandate's client bank number is added only when the mandate is found and its
                // bank number is above zero.
                DataRow ldtMandato = Mandatos._DatosMandato(tcCliente, tcMandato);
                string lcBanco_cli = "";
                if (ldtMandato != null)
                {
                    int lnBanco = Convert.ToInt32(ldtMandato["banc_cli"]);
                    if (lnBanco > 0)
                    {
                        lcBanco_cli = " , num_banco=" + lnBanco.SQLString() + " ";
                    }
                }

                tcMandato = ", mandato = " + tcMandato.SQLString() + " " + lcBanco_cli;
            }

            // Concept is trimmed and cut to at most 250 characters; for example, 300 characters of
            // accumulated text keep the first 250.
            loReferenciaMandato = _ConceptoDocumentoAcumulado.Trim().Length > 250 ? _ConceptoDocumentoAcumulado.Trim().Substring(0, 250) : _ConceptoDocumentoAcumulado.Trim();

            // The WHERE matches the current company, the invoice number and the forecast period,
            // so every forecast row of that invoice gets the same values.
            loSQL = "Update " + DB.SQLDatabase("Comunes", "previ_cl") + " Set concepto= " + loReferenciaMandato.SQLString() + loSQL + tcVendedor + tcFPago +
                tcMandato + " Where empresa = " + (EW_GLOBAL._GetVariable("wc_empresa").ToString()).SQLString() +
                "and factura = " + tcNumeroFactura.SQLString() + " and periodo = " + tnEjercicio.SQLString();
            return DB.SQLExec(loSQL);
        }

        /// <summary>
        /// Método que agrupa los albaranes a partir de cliente y concepto
        /// </summary>
        /// <param name="tdtAlbaranes">Datatable con los datos</param>
        /// <returns>True</returns>
        private bool AgruparCuotas(DataTable tdtAlbaranes)
        {
            // Fills _dicAlbCuo with one Cuotas per distinct key among the selected rows; the
            // dictionary is cleared first, so each call starts from scratch. Always returns true.
            string claveAlbaran = string.Empty;
            string lcCuenta_mandato = string.Empty;
            string lcCuenta_mandatoCampo = string.Empty;
            bool lcUsarCuentaMandatoFactura = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factman"));

            _dicAlbCuo.Clear();

            foreach (DataRow dr in tdtAlbaranes.Rows)
            {
                // si está seleccionado
                if (Convert.ToBoolean(dr["sel"]))
                {
                    // Key is client plus month, with csb19 appended when remittances are converted
                    // and the concept when delivery notes go by concept. Example: client C001,
                    // month 3, csb19 true gives C0013True before the concept and mandate parts.
                    claveAlbaran = dr["cliente"].ToString() + dr["mes"].ToString();
                    if (_ValorDefecto._ConvertirRemesa)
                    {
                        claveAlbaran += dr["csb19"].ToString();
                    }
                    if (_ValorDefecto._AlbaranConcepto)
                    {
                        claveAlbaran += dr["concepto"].ToString();
                    }

                    // Si estan las dos opciones seleccionadas da prioridad a la cuenta de mandato de la factura
                    lcCuenta_mandatoCampo = (lcUsarCuentaMandatoFactura ? "mandato" : "cuenta_mandato");
                    // wl_factman picks the invoice mandate column over the client mandate account
                    // column. An empty value is replaced by the matching _defecto column and
                    // written back into the row, so later steps see the filled value.
                    lcCuenta_mandato = dr[lcCuenta_mandatoCampo].ToString();
                    if (string.IsNullOrEmpty(lcCuenta_mandato.Trim()))
                    {
                        lcCuenta_mandato = dr[lcCuenta_mandatoCampo + "_defecto"].ToString();
                        dr[lcCuenta_mandatoCampo] = lcCuenta_mandato;
                    }

                    claveAlbaran += lcCuenta_mandato;

                    // si ya existe el albarán
                    if (!_dicAlbCuo.ContainsKey(claveAlbaran))
                    {
                        // The first selected row for each key builds the Cuotas entry; later rows
                        // with the same key add nothing to the dictionary.
                        _dicAlbCuo.Add(
                                claveAlbaran,
                                new Cuotas(
                                        dr["cliente"].ToString(),
                                        dr["concepto"].ToString(),
                                        Convert.ToInt32(dr["mes"]),
                                        Convert.ToBoolean(dr["csb19"]),
                                        lcCuenta_mandato,
                                        Convert.ToString(dr["letdefven"]),
                                        Convert.ToString(dr["letdefrect"]),
                                        Convert.ToBoolean(dr["tsucesivo"]))
                        );
                    }
                }
            }
            // There is no failure path; the result is always true.
            return true;
        }

        /// <summary>
        /// Valida los albaranes con el mismo mes y cliente y presenta un mensaje.
        /// </summary>
        private bool ValidarCuotasGeneradas(ref DataTable tdtDetalle)
        {
            // Starts as Yes so that, with no message shown, continuing is the default.
            DialogResult resDiaValidar = DialogResult.Yes;
            DateTime ldFechaDesde = Convert.ToDateTime(_dFechaDesde);
            DateTime ldFechaHasta = Convert.ToDateTime(_dFechaHasta);

            bool llExisteOtraFacturacion;
            string lcWhereCuotas = String.Empty;

            // With a split fiscal year (wl_parti) and a range crossing years, the filter uses the
            // full dates. Otherwise it bounds month and year separately; a range over months 3 to
            // 5 of one year gives month between 3 and 5 and year equal to that year.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti")) && ldFechaDesde.Year != ldFechaHasta.Year)
            {
                lcWhereCuotas = " and cuo.fecha >= " + ldFechaDesde.SQLString() + " and cuo.fecha <= " + ldFechaHasta.SQLString();
            }
            else
            {
                lcWhereCuotas = "and month(cuo.fecha) >= " + ldFechaDesde.Month.SQLString() + " and month(cuo.fecha) <= " + ldFechaHasta.Month.SQLString() +
                    " and year(cuo.fecha) >= " + ldFechaDesde.Year.SQLString() + " and year(cuo.fecha) <= " + ldFechaHasta.Year.SQLString();
            }

            // Adds the process client filters on cuo.cliente, if any, to the query on fee records.
            var lcFiltrosCliente = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "cuo", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            DataTable tdtExisteCuotas = new DataTable();
            // Reads the company's fee records in the range, left-joined to delivery note headers;
            // coalesce turns a missing note into empty factura and numalb. The variable first
            // holds only whether the query ran.
            llExisteOtraFacturacion = DB.SQLExec("select cuo.albaran, cuo.cliente, cuo.cuota, cuo.empresa, cuo.fecha, cuo.letra, linea, month(cuo.fecha) as mes," +
                "coalesce(c.factura,'') as factura, coalesce(c.numero,'' ) as numalb " +
                "  from " + DB.SQLDatabase("gestion", "cuo_alb") + " cuo " +
                " left join " + DB.SQLDatabase("gestion", "c_albven") + " c On c.empresa = cuo.empresa and c.numero= cuo.albaran and c.letra =cuo.letra" +
                " where cuo.empresa=" + (EW_GLOBAL._GetVariable("wc_empresa").ToString()).SQLString() + " " +
                (!string.IsNullOrWhiteSpace(lcFiltrosCliente) ? lcFiltrosCliente : string.Empty) + " " + lcWhereCuotas, ref tdtExisteCuotas);



            // Hacemos el join en las cuotas no generadas y las existentes en la tabla cuo_alb, comparando el campo externo concatenado cliente + cuota + mes + Linea.
            DataTable tDtCuotasYaGeneradas = (from cuotas in tdtDetalle.AsEnumerable()
                                              join gen in tdtExisteCuotas.AsEnumerable() on cuotas.Field<string>("cliente") + cuotas.Field<string>("concepto") + cuotas.Field<int>("mes").ToString() + cuotas.Field<int>("linea").ToString()
                                              equals gen.Field<string>("cliente") + gen.Field<string>("cuota") + gen.Field<int>("mes").ToString() + gen.Field<int>("linea").ToString()
                                              select new
                                              {
                                                  // Rows are matched on client, concept, month and
                                                  // line concatenated. When no delivery note exists
                                                  // (numalb empty), numero is empty and the albaran
                                                  // field is taken as the invoice number; otherwise
                                                  // numero is the note and factura the note's invoice.
                                                  cliente = cuotas.Field<string>("cliente"),
                                                  nomcli = cuotas.Field<string>("nomcli"),
                                                  empresa = gen.Field<string>("empresa"),
                                                  letra = gen.Field<string>("letra"),
                                                  numero = string.IsNullOrWhiteSpace(gen.Field<string>("numalb")) ? "" : gen.Field<string>("albaran"),
                                                  factura = string.IsNullOrWhiteSpace(gen.Field<string>("numalb")) ? gen.Field<string>("albaran") : gen.Field<string>("factura"),
                                                  fecha = gen.Field<DateTime>("fecha"),
                                                  concepto = cuotas.Field<string>("concepto"),
                                                  descripcion = cuotas.Field<string>("descripcion"),
                                                  mes = FUNCTIONS._Proper(FUNCTIONS._Month_Name(cuotas.Field<int>("mes"))),
                                                  linea = cuotas.Field<int>("linea")
                                              }).__CopyToDataTable();


            // si tenemos resultados, presentamos un mensaje para continuar o salir
            if (tDtCuotasYaGeneradas.Rows.Count > 0)
            {
                // A scheduled task shows no dialog: the message is stored in _Error_Message and
                // the answer stays Yes, so the process continues.
                string lcMensajeCuotaGeneradas = "Se han detectado cuotas generadas.";
                // solo presentamos mensaje en caso de no ser ejecución por tarea programada
                if (!_EjecucionTareaProgramada)
                {
                    resDiaValidar = FUNCTIONS._MessageBox(lcMensajeCuotaGeneradas + Environment.NewLine +
                    "¿Desea continuar con la facturación de cuotas? " + Environment.NewLine + "Estas cuotas no se tendrán en cuenta.",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1,
                            DialogResult.Yes,
                            true, "Facturación cuotas");
                }
                else // si estamos en ejecución por tarea programada, lo registramos en el LOG y seguimos
                {
                    this._Error_Message = lcMensajeCuotaGeneradas;
                }

                // From here the return value means the user chose to go on; on No the already
                // generated fees are shown for browsing and the method returns false.
                llExisteOtraFacturacion = resDiaValidar == DialogResult.Yes;

                if (!llExisteOtraFacturacion)
                {
                    // Presentamos un "saltar a facturación" para generar factura para las cuotas generadas
                    // si quiere y puede, editar la prevision de cobro para poner el albaran
                    this.PresentacionCuotasGeneradasOtraFacturacion(tDtCuotasYaGeneradas);
                }
                else
                {
                    // Borramos las lineas de la tabla cuotas para que no se generen albaranes para ellas
                    foreach (DataRow dr in tDtCuotasYaGeneradas.Rows)
                    {
                        // mediante lambda se borran las lineas generadas
                        (from lin in tdtDetalle.AsEnumerable()
                         where lin.Field<string>("cliente") == dr["cliente"].ToString() &&
                         lin.Field<string>("concepto") == dr["concepto"].ToString() &&
                         FUNCTIONS._Proper(FUNCTIONS._Month_Name(lin.Field<int>("mes"))) == dr["mes"].ToString() &&
                         lin.Field<int>("linea") == Convert.ToInt32(dr["linea"])
                         select lin).ToList().ForEach(lin => lin.Delete());

                        // Hacemos el AcceptChanges para que se queden borradas del datatable
                        tdtDetalle.AcceptChanges();
                    }
                }
            }
            // With no already generated fees, the result is whether the lookup query succeeded.
            return llExisteOtraFacturacion;
        }
        #endregion

    }
}
