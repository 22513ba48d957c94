/*
 * Helpers for deleting a sales invoice: read-only checks that warn the user, and delete or update
 * steps that clear the invoice's data from related tables and release its delivery notes. Most
 * check methods query a table, show a message through _MessageBox when something blocks deletion,
 * and return true when it does; the delete methods return the success of their SQLExec calls. Two
 * pairs share state. EsFacturaEjercicioAnterior sets _lDesmarcarDocEjercicioAnterior, which
 * DesmarcarFacturaEjercicioAnterior then reads, so it must run first.
 * Obtener_Datos_Retencion_FraExist refills _RepefacCondiRetencion, and the generator's
 * PropertyChanged handler passes its errors into _Mensaje_Error.
 */
namespace brinoria.docsven
{
    /// <summary>
    /// Clase Base de Documentos de Venta.
    /// <para> este objeto define los campos de cabecera, el array de lineas y los campos de pie </para>
    /// </summary>
    public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>,
                                                         brinoria.interficies.IDocumentoImprimible,
                                                         brinoria.interficies.ISageReportsFilterProvider,
                                                         brinoria.interficies.ISageReportsDataProvider,
                                                         brinoria.interficies.IDocumentoImprimibleVFP, 
                                                         brinoria.interficies.IDocumentoMarcas,
                                                         brinoria.interficies.IGridPlanesAnaliticos

    {
        /// <summary>
        /// Saves the administrative centres only when all four conditions hold: the document has a
        /// non-blank _Asi, the invoicing setting "ef_enabl" converts to true, a client is set, and
        /// that client's _ImprimirFacturaElectronica flag is true. If any one fails, the method
        /// returns and nothing is saved.
        /// </summary>
        private void CentrosAdministrativos()
        {
            // Se realiza aqui para que funcione automáticamente cuando se recalculen vencimientos cuando se cambie el cliente en window
            if (string.IsNullOrWhiteSpace(_Asi) || !System.Convert.ToBoolean(((brinoria.interficies.Diccionario.IDiccionario<string, object>)brinoria.@global.EW_GLOBAL._diccionarioCfgFact).GetValue("ef_enabl"))
                || string.IsNullOrWhiteSpace(_Cabecera._Cliente) || !System.Convert.ToBoolean(_Cabecera._oCliente._ImprimirFacturaElectronica))
            {
                return;
            }

            _CentrosAdministrativos._Save(false);
        }

        /// <summary>
        /// Fills _RepefacCondiRetencion from the retention stored for this invoice. Both branches
        /// add the same seven keys (hayretencion, codigo_ret, retencion, modo_ret, cta_re_sop,
        /// tipo_iva, recargo), so code that reads the dictionary finds every key whether or not a
        /// retention exists.
        /// </summary>
        private void Obtener_Datos_Retencion_FraExist()
        {
            bool llRecargoEquivalencia = false;
            System.Data.DataTable loRetencion = new System.Data.DataTable();
            string tcTipoIVA = "";
            string lcFactu = _Numero;

            // With a series, the stored invoice key is the letter plus the trimmed number
            // right-aligned to 8 characters. For example, letter "A" and number " 125 " give "A"
            // followed by five spaces and "125". Without a series, _Numero is used unchanged.
            if (_ll_SerFact) // Es Factura con serie.
                lcFactu = _Letra + (_Numero.Trim()).PadLeft(8);
            // Clearing first makes each call start from an empty set, so the Adds below never meet
            // keys left by an earlier call.
            _RepefacCondiRetencion.Clear();

            // Obtengo la retención en la que se incluyo la factura.
            brinoria.db.DB.SQLExec("SELECT a.*, b.cta_re_sop FROM " + brinoria.db.DB.SQLDatabase("GESTION", "RETSOPOR") + " a "
                                + "INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "TIPO_RET") + " b ON a.CODIGO_RET=b.CODIGO "
                                + "WHERE a.empresa = " + brinoria.db.DB.SQLString(_cEmpresa) + " and a.numfra = "
                                + brinoria.db.DB.SQLString(lcFactu),
                                ref loRetencion);
            if (loRetencion.Rows.Count > 0)
            {
                System.Collections.Generic.Dictionary<string, object> loIVARepeer = new System.Collections.Generic.Dictionary<string, object>();
                // Looks up the VAT record with the same company and invoice key. When SQLValor
                // finds nothing, the dictionary is empty, so tipo_iva stays "" and recargo stays
                // false.
                loIVARepeer = brinoria.db.DB.SQLValor("IVAREPER", new string[] { "empresa", "numfra" }
                                                                        , new object[] { _cEmpresa, lcFactu }
                                                                        , new string[] { "tipo_iva", "recargo" }, "GESTION");
                if (loIVARepeer.Count > 0)
                {
                    tcTipoIVA = System.Convert.ToString(loIVARepeer["tipo_iva"]);
                    // Any non-zero surcharge counts as having surcharge: 5.2 gives true and 0
                    // gives false.
                    llRecargoEquivalencia = System.Convert.ToDecimal(loIVARepeer["recargo"]) != 0.0m;
                }

                _RepefacCondiRetencion.Add("hayretencion", true);
                _RepefacCondiRetencion.Add("codigo_ret", System.Convert.ToString(loRetencion.Rows[0]["codigo_ret"]));
                _RepefacCondiRetencion.Add("retencion", System.Convert.ToDecimal(loRetencion.Rows[0]["tipo_ret"]));
                // modo_ret is true only when the stored value is exactly 1. A value of 2 or 0
                // gives false.
                _RepefacCondiRetencion.Add("modo_ret", System.Convert.ToDecimal(loRetencion.Rows[0]["modo_ret"]) == 1 ? true : false);
                _RepefacCondiRetencion.Add("cta_re_sop", System.Convert.ToString(loRetencion.Rows[0]["cta_re_sop"]));
                _RepefacCondiRetencion.Add("tipo_iva", tcTipoIVA);
                _RepefacCondiRetencion.Add("recargo", llRecargoEquivalencia);
            }
            else
            {
                // No retention row was found, so every key gets a neutral default: false, empty
                // string or zero.
                _RepefacCondiRetencion.Add("hayretencion", false);
                _RepefacCondiRetencion.Add("codigo_ret", "");
                _RepefacCondiRetencion.Add("retencion", 0.0m);
                _RepefacCondiRetencion.Add("modo_ret", false);
                _RepefacCondiRetencion.Add("cta_re_sop", "");
                _RepefacCondiRetencion.Add("tipo_iva", "");
                _RepefacCondiRetencion.Add("recargo", false);
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref loRetencion);
        }

        /// <summary>
        /// Copies a non-blank error message from the invoice generator into _Mensaje_Error and then
        /// blanks it on the generator. If blanking raises this event again, the IsNullOrWhiteSpace
        /// check turns that second call into a no-op.
        /// </summary>
        private void _oGeneradorFactura_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender != null)
                if ((e.PropertyName == "_Error_Message") && (!string.IsNullOrWhiteSpace(_oGeneradorFactura._Error_Message)))
                {
                    _Mensaje_Error = _oGeneradorFactura._Error_Message;
                    _oGeneradorFactura._Error_Message = "";
                }
        }

       
        /// <summary>
        /// Runs only when the bank actually changes. It then sets banc_cli on every C_ALBVEN
        /// delivery note of this company whose factura equals _Letra plus _Numero, concatenated
        /// with no padding. The MODIFIED stamp is taken once, before the update.
        /// </summary>
        private void Actualitzar_Banco_Albaranes(int tnBancoActual, int tnBanco)
        {
            System.DateTime ltfecha = System.DateTime.Now;
            if (tnBancoActual != tnBanco)
            {
                string lcFactura = _Letra + _Numero;
                brinoria.db.DB.SQLExec("Update " + brinoria.db.DB.SQLDatabase("GESTION", "C_ALBVEN") + " Set "
                                                + "banc_cli = " + brinoria.db.DB.SQLString(tnBanco) + ", "
                                                + "MODIFIED = " + brinoria.db.DB.SQLString(ltfecha) + "  " // DateTime.Now
                                                + "where empresa=" + brinoria.db.DB.SQLString(_Empresa) + "  "
                                                + "and factura=" + brinoria.db.DB.SQLString(lcFactura));
            }
        }

        /// <summary>
        /// Decides whether deleting this invoice must also unmark it in the previous year's
        /// database. If so, it appends a warning to tcMensaje and sets the flag that
        /// DesmarcarFacturaEjercicioAnterior reads.
        /// </summary>
        private void EsFacturaEjercicioAnterior(ref string tcMensaje)
        {
            // Resetting the flag first means a true left over from an earlier call cannot survive
            // any of the early returns below.
            _lDesmarcarDocEjercicioAnterior = false;

            if (!_LinkForm) return;
            if (!brinoria.db.DB._SqlDatabaseGestionExists("GESTION-1")) return;//no hay base de datos del ejercicio anterior -1

            string lcTablaHist = brinoria.db.DB.SQLDatabase("GESTION-1", _cTablaCab);
            if (string.IsNullOrWhiteSpace(lcTablaHist)) return;// si no hay tabla histórico.

            System.Data.DataTable loDt = new System.Data.DataTable();
            // Looks for this invoice and client marked as traspasado in the previous year's header
            // table. A failed query, a null table or zero rows all end the check with the flag
            // still false.
            if (!brinoria.db.DB.SQLExec("select * from " + lcTablaHist + " where empresa = " + brinoria.db.DB.SQLString(_Empresa)
                                       + " and factura = " + brinoria.db.DB.SQLString(_Cabecera._Factura) + "  and cliente = " + brinoria.db.DB.SQLString(_Cabecera._Cliente)
                                       + " and traspasado = " + brinoria.db.DB.SQLTrue()
                                       , ref loDt) || loDt == null || loDt.Rows.Count == 0)
            {
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref loDt);
                return;
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref loDt);

            // The year named in the message is the wc_any variable minus one: if wc_any holds N,
            // the text names N-1.
            string lcAnyo = System.Convert.ToString(System.Convert.ToInt16(brinoria.@global.EW_GLOBAL._GetVariable("wc_any")) - 1);
            string lcMensaje2 = $"La factura que desea eliminar se traspasó desde un ejercicio anterior, si elimina la factura se desmarcará como traspasado de ejercicio en el ejercicio {lcAnyo}.";
            // A newline separates this text from any earlier message. With a blank tcMensaje, the
            // warning is added without a leading newline.
            tcMensaje = tcMensaje + (string.IsNullOrWhiteSpace(tcMensaje) ? "" : System.Environment.NewLine) + lcMensaje2;
            _lDesmarcarDocEjercicioAnterior = true;
        }

        /// <summary>
        /// Depends on EsFacturaEjercicioAnterior having run first. When the flag is false it does
        /// nothing and returns true.
        /// </summary>
        private bool DesmarcarFacturaEjercicioAnterior()
        {
            if (!_lDesmarcarDocEjercicioAnterior) return true;

            // Only the C_ALBVEN header table also gets facturable set back to true. For other
            // tables the extra SET fragment is empty.
            string lcPonerfactunable = _cTablaCab.ToUpper().Trim() == "C_ALBVEN" ? " , facturable = " + brinoria.db.DB.SQLTrue() : "";

            // Clears traspasado by company and invoice in the GESTION-1 database. The method
            // returns true whatever this update returns.
            brinoria.db.DB.SQLExec("update " + brinoria.db.DB.SQLDatabase("GESTION-1", _cTablaCab) + " set traspasado = " + brinoria.db.DB.SQLFalse()
                                        + lcPonerfactunable + ", MODIFIED = " + brinoria.db.DB.SQLString(System.DateTime.Now) + "  where empresa = " + brinoria.db.DB.SQLString(_Empresa) + " and factura = " + brinoria.db.DB.SQLString(_Cabecera._Factura));

            return true;
        }

        /// <summary>
        /// Applies only when _llEntFac is set. The entre_cl lookup key is built from _Letra and
        /// _cNumero, while tcFactura is used only in the message text.
        /// </summary>
        private bool Consultar_Entregas_A_Cuenta(string tcFactura)
        {
            bool tlHayEntregas = false;
            if (_llEntFac)
            {
                string tcRuta = $"{_Letra}{_cNumero}";
                System.Data.DataTable dtEntCc = new System.Data.DataTable();
                if (string.IsNullOrWhiteSpace(tcRuta)) return false;
                // A matching entre_cl row for this company and client means the invoice came from
                // an advance payment. The user is shown the first row's Concepto, and the method
                // returns true.
                if (brinoria.db.DB.SQLExec("Select * From " + brinoria.db.DB.SQLDatabase(_EjercicioDB, "entre_cl")
                                        + " where empresa=" + brinoria.db.DB.SQLString(_Empresa)
                                        + " and cliente=" + brinoria.db.DB.SQLString(_Cabecera._Cliente)
                                        + " and factura = " + brinoria.db.DB.SQLString(tcRuta),
                                        ref dtEntCc)
                    && dtEntCc.Rows.Count > 0)
                {
                    tlHayEntregas = true;
                    _MessageBox("La factura " + tcFactura.Trim() + " se ha generado desde la entrega a cuenta con concepto: " + System.Environment.NewLine +
                            dtEntCc.Rows[0]["Concepto"].ToString().Trim() + System.Environment.NewLine +
                            "Si la desea descontabilizar deberá eliminar la factura o la entrega a cuenta en el mantenimiento de clientes y volver a generar factura para la entrega a cuenta.");
                }
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref dtEntCc);
            }
            return tlHayEntregas;
        }

        /// <summary>
        /// Returns true when forecasts in previ_cl for this invoice and period have a non-empty
        /// refundir grouping. The period comes from _PeriodoPrevision applied to the invoice date.
        /// GROUP BY gives one row per grouping code, and the message lists one code per line. A
        /// failed query returns false without a message.
        /// </summary>
        private bool Consultar_Previsiones_En_Agrupacion(string tcFactura)
        {
            bool tlHayPrevision = false;
            string tcAgrupacion = "";
            System.Data.DataTable dtPrevisiones = new System.Data.DataTable();
            if (brinoria.db.DB.SQLExec("Select refundir  "
                                    + "From " + brinoria.db.DB.SQLDatabase("comunes", "previ_cl") + " "
                                    + "Where empresa = " + brinoria.db.DB.SQLString(_Empresa)
                                    + "  and cliente = " + brinoria.db.DB.SQLString(_Cabecera._Cliente)
                                    + "  and factura = " + brinoria.db.DB.SQLString(tcFactura)
                                    + "  and periodo = " + brinoria.db.DB.SQLString(brinoria.functions.FUNCTIONS._PeriodoPrevision(_Cabecera._FechaFac)) // Se es Mes/Ejercicio ejercicio
                                    + "  and refundir!=''"
                                    + "  group by refundir",
                                    ref dtPrevisiones))
            {
                foreach (System.Data.DataRow dramenu in dtPrevisiones.Rows)
                {
                    tlHayPrevision = true;
                    tcAgrupacion = tcAgrupacion + dramenu["refundir"].ToString() + "\n";
                }
                if (tlHayPrevision && !string.IsNullOrWhiteSpace(tcAgrupacion))
                {
                    _MessageBox("La factura " + tcFactura.Trim() + " " + System.Environment.NewLine +
                                "tiene previsiones asociadas a las siguientes agrupaciones: " + System.Environment.NewLine + tcAgrupacion + System.Environment.NewLine +
                                "Antes de borrar la factura tendrá que deshacer dichas agrupaciones.");
                }
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref dtPrevisiones);
            return tlHayPrevision;
        }

        /// <summary>
        /// Same pattern as the grouping check, but on the pagare column. Each distinct
        /// promissory-note number is listed as "Pagaré núm.: " plus the number, and any row makes
        /// the method return true.
        /// </summary>
        private bool Consultar_Previsiones_En_Pagares(string tcFactura)
        {
            bool tlHayPrevision = false;
            string tcPagare = "";
            System.Data.DataTable dtPrevisiones = new System.Data.DataTable();
            if (brinoria.db.DB.SQLExec("Select pagare  "
                                    + "From " + brinoria.db.DB.SQLDatabase("comunes", "previ_cl") + " "
                                    + "Where empresa = " + brinoria.db.DB.SQLString(_Empresa)
                                    + "  and cliente = " + brinoria.db.DB.SQLString(_Cabecera._Cliente)
                                    + "  and factura = " + brinoria.db.DB.SQLString(tcFactura)
                                    + "  and periodo = " + brinoria.db.DB.SQLString(brinoria.functions.FUNCTIONS._PeriodoPrevision(_Cabecera._FechaFac)) // Se es Mes/Ejercicio ejercicio
                                    + "  and pagare!=''"
                                    + "  group by pagare",
                                    ref dtPrevisiones))
            {
                foreach (System.Data.DataRow dramenu in dtPrevisiones.Rows)
                {
                    tlHayPrevision = true;
                    tcPagare = tcPagare + "Pagaré núm.: " + dramenu["pagare"].ToString() + "\n";
                }
                if (tlHayPrevision && !string.IsNullOrWhiteSpace(tcPagare))
                {
                    _MessageBox("La factura " + tcFactura.Trim() + " tiene previsiones incluidas en los siguientes pagarés: " + System.Environment.NewLine + System.Environment.NewLine +
                                tcPagare + System.Environment.NewLine +
                                "Antes de borrar la factura tendrá que eliminar dichos pagarés.");
                }
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref dtPrevisiones);
            return tlHayPrevision;
        }

        /// <summary>
        /// Deletes the linked accounting entry only when its _Numero is above zero; otherwise it
        /// returns true. On failure, the entry's error text is copied into _Mensaje_Error.
        /// </summary>
        private bool Eliminar_Asiento_Previsiones(string tcFactura)
        {
            bool tlProceso = true;
            if (_oAsiento._Numero > 0)
            {
                // The delete runs between ActivaOptimizacionSoloLectura(true) and
                // ActivaOptimizacionSoloLectura(false). The second call runs whether or not the
                // delete succeeds.
                ActivaOptimizacionSoloLectura(true);
                tlProceso = _oAsiento._Delete();
                if ( !tlProceso ) _Mensaje_Error = _oAsiento._Mensaje_Error;
                ActivaOptimizacionSoloLectura(false);
            }
            return tlProceso;
        }

        private bool Eliminar_NivelesAnaliticos(string tcFactura)
        {
            // With a blank company or invoice, no delete is run and the step counts as successful.
            if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(tcFactura))
                return true;

            return brinoria.db.DB.SQLExec("delete from " + brinoria.db.DB.SQLDatabase("gestion", "c_factvana")
                + " where empresa=" + brinoria.db.DB.SQLString(_Empresa)
                + " and factura=" + brinoria.db.DB.SQLString(tcFactura));
        }

        /// <summary>
        /// Deletes the output-VAT rows for this client and invoice, then the iva_exen rows with
        /// tipo=2. The second delete runs only if the first succeeded, so the result is false at
        /// the first failure.
        /// </summary>
        private bool Eliminar_Iva_Repercutido_Exento(string tcFactura)
        {
            bool tlProceso = true;
            tlProceso = brinoria.db.DB.SQLExec("delete from " + brinoria.db.DB.SQLDatabase("gestion", "Ivareper")
                                                + " where empresa=" + brinoria.db.DB.SQLString(_Empresa)
                                                + " and cuenta = " + brinoria.db.DB.SQLString(_Cabecera._Cliente)
                                                + " and numfra = " + brinoria.db.DB.SQLString(tcFactura));
            if (tlProceso) tlProceso = brinoria.db.DB.SQLExec("delete from " + brinoria.db.DB.SQLDatabase("gestion", "iva_exen")
                                                + " where empresa=" + brinoria.db.DB.SQLString(_Empresa)
                                                + " and factura= " + brinoria.db.DB.SQLString(tcFactura) + " and tipo=2 ");
            return tlProceso;
        }

        /// <summary>
        /// Releases every delivery note tied to the invoice. It reads each C_ALBVEN row together
        /// with its payment method's EFECTIVO flag and the matching TPV row for the year in _lcAny.
        /// ISNULL turns a missing join into 0 or ''.
        /// </summary>
        private bool Eliminar_Forma_Pago(string tcFactura)
        {
            bool tlProceso = true;
            string lcSql = string.Empty;
            System.Data.DataTable dtforpago = new System.Data.DataTable();
            string lcFactura = string.Empty;

            lcSql = "SELECT c.letra, c.numero, c.banc_cli, c.fpag, c.cliente, c.fecha, c.FRADIRECTA, ISNULL(f.efectivo, 0) as EFECTIVO, ISNULL(t.TIPO_DOC, 0) as TIPO_DOC, ISNULL(t.TFACTURA, '') as TFACTURA " +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                    " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "FPAG") + " f ON c.fpag = f.CODIGO " +
                    " LEFT JOIN " + brinoria.db.DB.SQLDatabase("TPV", "C_ALBVEN") + " t ON c.EMPRESA = t.EMPRESA AND c.NUMERO = t.NUMERO AND c.LETRA = t.LETRA AND t.ejercicio=" + brinoria.db.DB.SQLString(_lcAny) +
                    " WHERE c.empresa=" + brinoria.db.DB.SQLString(_Empresa) + " and c.factura=" + brinoria.db.DB.SQLString(tcFactura);
            // tlProceso starts as the result of the select. Every later step is chained with &&,
            // so once any step fails, the remaining SQLExec calls in the loop are skipped, not
            // executed.
            tlProceso = brinoria.db.DB.SQLExec(lcSql, ref dtforpago);
            foreach (System.Data.DataRow line in dtforpago.Rows)
            {
                // Antes de eliminar la factura si la factura esta sin cobrar el  flag bance a 99 el albaran volvemos a ponerle 
                // el banco a 1 para que en facturación venga el cliente ( solo albaranes de clientes ).
                if (System.Convert.ToInt32(line["banc_cli"]) == 99)
                {
                    if (!string.IsNullOrWhiteSpace(line["fpag"].ToString()))
                    {
                        if (!(System.Convert.ToBoolean(line["EFECTIVO"])))
                        {
                            _MessageBox("El albarán " + line["letra"].ToString().Trim() + line["numero"].ToString() + ", no tiene asignados giros, porque era una factura al contado." + System.Environment.NewLine +
                                        "Se asignarán los giros del cliente indicado en el albarán de venta." + System.Environment.NewLine +
                                        "Recuerde que puede afectar la facturación agrupada.");
                            lcSql = "Update " + brinoria.db.DB.SQLDatabase("gestion", "c_albven") + " ";
                            lcSql = lcSql + "Set banc_cli = 1" + ", MODIFIED = " + brinoria.db.DB.SQLString(System.DateTime.Now) + " ";
                            lcSql = lcSql + "Where empresa=" + brinoria.db.DB.SQLString(_Empresa) + " and ";
                            lcSql = lcSql + "numero=" + brinoria.db.DB.SQLString(line["numero"].ToString()) + " and ";
                            lcSql = lcSql + "letra=" + brinoria.db.DB.SQLString(line["letra"].ToString());
                            tlProceso = tlProceso && brinoria.db.DB.SQLExec(lcSql);

                            System.Data.DataTable dtgiro_cli = new System.Data.DataTable();
                            // The client's giro_cli rows are looked up by cliente only. If there
                            // are none, alb_fpag is left as it was.
                            lcSql = "Select * From " + brinoria.db.DB.SQLDatabase("gestion", "giro_cli") + " where cliente =" + brinoria.db.DB.SQLString(line["cliente"].ToString());
                            if (brinoria.db.DB.SQLExec(lcSql, ref dtgiro_cli) && dtgiro_cli.Rows.Count > 0)
                            {
                                // Si encuentro asignaciones de cobro para el cliente ( no cuadra con favoritos ... )
                                lcSql = "delete from " + brinoria.db.DB.SQLDatabase("gestion", "alb_fpag") + " Where empresa=" + brinoria.db.DB.SQLString(_Empresa) + " and numero=" + brinoria.db.DB.SQLString(line["numero"].ToString()) + " and letra=" + brinoria.db.DB.SQLString(line["letra"].ToString());
                                tlProceso = tlProceso && brinoria.db.DB.SQLExec(lcSql);
                                if (tlProceso) // ok
                                {
                                    int lnlineas = 1;
                                    foreach (System.Data.DataRow linegiro in dtgiro_cli.Rows)
                                    {
                                        tlProceso = tlProceso && brinoria.db.DB.SQLExec("insert into " + brinoria.db.DB.SQLDatabase("gestion", "alb_fpag")
                                                                                + " (empresa,numero,letra,giro,prcreparto,linea) values (" + brinoria.db.DB.SQLString(_Empresa)
                                                                                + "," + brinoria.db.DB.SQLString(line["numero"].ToString())
                                                                                + "," + brinoria.db.DB.SQLString(line["letra"].ToString())
                                                                                + "," + brinoria.db.DB.SQLString(System.Convert.ToInt32(linegiro["giro"]))
                                                                                + "," + brinoria.db.DB.SQLString(System.Convert.ToDecimal(linegiro["prcreparto"]))
                                                                                + "," + brinoria.db.DB.SQLString(System.Convert.ToDecimal(lnlineas)) + ")");
                                        lnlineas = lnlineas + 1;
                                    }
                                }
                            }
                            brinoria.functions.FUNCTIONS._DisposeDatatable(ref dtgiro_cli);
                        }
                    }
                    else
                    {
                        // No tiene forma de pago asociada
                        lcSql = "Update " + brinoria.db.DB.SQLDatabase("gestion", "c_albven") + " ";
                        lcSql = lcSql + "Set banc_cli=1" + ", MODIFIED = " + brinoria.db.DB.SQLString(System.DateTime.Now) + " ";
                        lcSql = lcSql + "Where empresa=" + brinoria.db.DB.SQLString(_Empresa) + " and ";
                        lcSql = lcSql + "numero=" + brinoria.db.DB.SQLString(line["numero"].ToString()) + " and ";
                        lcSql = lcSql + "letra=" + brinoria.db.DB.SQLString(line["letra"].ToString());
                        tlProceso = tlProceso && brinoria.db.DB.SQLExec(lcSql);
                    }
                }

                // No desasignamos de la factura en el caso de que estemos en matriz y la tienda ha creado la factura en TPV
                // ( a los albaranes les pone en C_ALBVEN de TPV el valor TIPO_DOC = 1 )
                if (System.Convert.ToInt32(line["TIPO_DOC"]) == 1)
                {
                    lcFactura = System.Convert.ToString(line["TFACTURA"]).Trim();
                    if (string.IsNullOrEmpty(lcFactura))
                    {
                        // Fallback reference is "T" plus the last two digits of the year string,
                        // then the month and day padded to two digits. For month 3 and day 7, the
                        // tail is "0307".
                        lcFactura = "T" + System.Convert.ToString(System.Convert.ToDateTime(line["fecha"]).Year).Substring(2, 2) + 
                                          System.Convert.ToString(System.Convert.ToDateTime(line["fecha"]).Month).PadLeft(2, '0') + System.Convert.ToString(System.Convert.ToDateTime(line["fecha"]).Day).PadLeft(2, '0');
                    }
                    lcSql = "Update " + brinoria.db.DB.SQLDatabase("gestion", "c_albven") + " ";
                    // The note keeps a factura value (the TPV invoice or the generated reference),
                    // but asi is cleared.
                    lcSql = lcSql + "Set asi='', factura = " + brinoria.db.DB.SQLString(lcFactura ) + ", modified = " + brinoria.db.DB.SQLString(System.DateTime.Now) + " ";
                    lcSql = lcSql + "Where empresa=" + brinoria.db.DB.SQLString(_Empresa) + " and ";
                    lcSql = lcSql + "numero=" + brinoria.db.DB.SQLString(line["numero"].ToString()) + " and ";
                    lcSql = lcSql + "letra=" + brinoria.db.DB.SQLString(line["letra"].ToString());
                    tlProceso = tlProceso && brinoria.db.DB.SQLExec(lcSql);
                }
                else
                {
                    lcSql = "Update " + brinoria.db.DB.SQLDatabase("gestion", "c_albven") + " ";
                    // Both asi and factura are blanked, so the note becomes free to invoice again.
                    lcSql = lcSql + "Set asi='',  factura = ''" + ", modified = " + brinoria.db.DB.SQLString(System.DateTime.Now) + " ";
                    lcSql = lcSql + "Where empresa=" + brinoria.db.DB.SQLString(_Empresa) + " and ";
                    lcSql = lcSql + "numero=" + brinoria.db.DB.SQLString(line["numero"].ToString()) + " and ";
                    lcSql = lcSql + "letra=" + brinoria.db.DB.SQLString(line["letra"].ToString());
                    tlProceso = tlProceso && brinoria.db.DB.SQLExec(lcSql);

                    // The TPV copy is filtered by the current wc_any exercise, not by _lcAny as in
                    // the select. It is stamped with the user, and tipo_doc is set to 2 unless
                    // _llRepeticionFactura is set.
                    lcSql = "Update " + brinoria.db.DB.SQLDatabase("tpv", "c_albven") + " Set "
                          + "usuario = " + brinoria.db.DB.SQLString(_lc_Usuario) + ", MODIFIED = " + brinoria.db.DB.SQLString(System.DateTime.Now) + " "
                          + (_llRepeticionFactura ? "" : ", tipo_doc = 2 ")
                          + "Where empresa=" + brinoria.db.DB.SQLString(_Empresa)
                          + " and numero=" + brinoria.db.DB.SQLString(line["numero"].ToString())
                          + " and letra=" + brinoria.db.DB.SQLString(line["letra"].ToString())
                          + " and ejercicio = " + brinoria.db.DB.SQLString(System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any")));
                    tlProceso = tlProceso && brinoria.db.DB.SQLExec(lcSql);

                    // Because tlProceso accumulates, an earlier failure on any note also ends
                    // here. The method then returns false, and the remaining notes are not
                    // processed.
                    if (!tlProceso)
                    {
                        _MessageBox("No se ha podido actualizar el albarán.");
                        return false;
                    }
                }
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref dtforpago);

            return tlProceso;
        }

        private bool Eliminar_Entregas_A_Cuenta(string tcFactura)
        {
            bool tlProceso = true;
            if (_llEntFac)
            {
                // The invoice key is padded with ten spaces before it is passed: "A123" becomes
                // "A123" followed by ten spaces. Nothing happens unless _llEntFac is set.
                brinoria.cliente.Cliente.EntregasCliente loEntregasCliente = new brinoria.cliente.Cliente.EntregasCliente(_Cabecera._Cliente, tcFactura + new string(' ', 10));
                tlProceso = loEntregasCliente._DeleteEntregasFactura();
            }
            return tlProceso;
        }

        private bool Dejar_Pendiente_Entrega_A_Cuenta(string tcFactura)
        {
            bool tlProceso = true;
            if (_llEntFac)
            {
                // Uses the same padded key as Eliminar_Entregas_A_Cuenta, but leaves the advance
                // payment pending instead of deleting it.
                brinoria.cliente.Cliente.EntregasCliente loEntregasCliente = new brinoria.cliente.Cliente.EntregasCliente(_Cabecera._Cliente, tcFactura + new string(' ', 10));
                tlProceso = loEntregasCliente._DejarPendienteEntregaFactura();
            }
            return tlProceso;
        }
        
        /// <summary>
        /// An empty collection counts as success. Otherwise, a failed _Delete sets a fixed error
        /// text and returns false.
        /// </summary>
        private bool Eliminar_CCAAFAC(string tcFactura)
        {
            // Se realiza aqui para que funcione automáticamente cuando se recalculen vencimientos cuando se cambie el cliente en window
            if (System.Linq.Enumerable.Count(_CentrosAdministrativos) > 0)
                if (!_CentrosAdministrativos._Delete())
                {
                    _Mensaje_Error = "Error al borrar los centros administrativos.";
                    return false;
                }
            return true;
        }

        private bool EliminarRetSopor(string tcFactura)
        {
            // Removes the retention rows matching company, client account and invoice, which are
            // the same keys used when reading the retention.
            return brinoria.db.DB.SQLExec("delete from " + brinoria.db.DB.SQLDatabase("gestion", "retsopor") + ""
                                        + " where empresa=" + brinoria.db.DB.SQLString(_Empresa)
                                        + " and cuenta = " + brinoria.db.DB.SQLString(_Cabecera._Cliente)
                                        + " and numfra = " + brinoria.db.DB.SQLString(tcFactura));
        }
        private bool EliminarMod349R(string tcFactura)
        {
            // Only rows with tipo = 2 for this client account and invoice are removed.
            return brinoria.db.DB.SQLExec("delete from " + brinoria.db.DB.SQLDatabase("gestion", "mod349r") + ""
                   + " where empresa=" + brinoria.db.DB.SQLString(_Empresa)
                   + " and cuenta = " + brinoria.db.DB.SQLString(_Cabecera._Cliente)
                   + " and numfra = " + brinoria.db.DB.SQLString(tcFactura)
                   + " and tipo = 2");
        }

        private bool EliminarMod347I(string tcFactura)
        {
            // Filters by company, invoice and tipo 'R' only. Unlike the other deletes, this one
            // does not filter by client account.
            return brinoria.db.DB.SQLExec("delete from " + brinoria.db.DB.SQLDatabase("gestion", "mod347i") + ""
                   + " where empresa=" + brinoria.db.DB.SQLString(_Empresa)
                   + " and numfra = " + brinoria.db.DB.SQLString(tcFactura)
                   + " and tipo = 'R'");
        }
    }
}
