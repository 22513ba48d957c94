/*
 * Builds and checks the bank-reconciliation data for one company and treasury account. It imports
 * a CSB43 statement file into in-memory statement lines, downloads transactions through the
 * bank-feed connection, and turns statement lines with a hand-entered contra account into reusable
 * rules. It also decides whether the statement lines and accounting entries the user has selected
 * can be reconciled. Duplicate checks query the CONCILIA table through _ExisteConcilia and
 * _ExisteConciliaDH, and new statement lines take their order from the highest linia stored there.
 * In _ComunicacionBancaria, _CSB43 and _ValidarExtractoBancario, prompts are skipped or replaced
 * by _Error_Message when _EjecucionTareaProgramada is set, so the same paths serve interactive and
 * scheduled runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.contabilidad
{
    public partial class Conciliacion : brinoria.listados.Clases.Procesos, INotifyPropertyChanged
    {
        #region funciones y procedimientos

        /// <summary>
        /// Proposes rules from statement lines that have a contra account typed in but no rule yet,
        /// lets the user edit them in frmConciliacionReglas, and keeps only the rules given a code.
        /// Returns -1 when there is nothing to propose or the user answers No, 0 when the dialog
        /// was shown but no rule got a code, and otherwise the number of rules created. With
        /// tlPregunta true it asks first and shows neither the result nor the empty-case messages.
        /// </summary>
        public int _CrearReglas(bool tlPregunta = false)
        {
            // -1 survives on every path that never opens the rule dialog.
            int lnRetorno = -1;
            if (_LineasExtractoBancario!=null && _LineasExtractoBancario.Count() > 0)
            {
                // Only lines with a contra account and no rule qualify, so lines already tied to a
                // rule are not proposed again.
                List<ExtractoBancario> lstLineasExtracto = _LineasExtractoBancario.Where(reg => !string.IsNullOrWhiteSpace(reg._Contrapartida) && string.IsNullOrWhiteSpace(reg._Regla)).ToList();
                if (lstLineasExtracto.Count != 0)
                {
                    List<ConciliacionReglas> lstReglas;
                    // The contra account goes to the side where the line has an amount: a line
                    // with Debe 120 and Haber 0 fills CtaDebe and leaves CtaHaber empty. A line
                    // with both amounts nonzero fills both sides.
                    lstReglas = new List<ConciliacionReglas>(lstLineasExtracto.Select(reg => new ConciliacionReglas()
                    {
                        _Sel = true,
                        _CodigoConcepto = reg._ConceptoComun,
                        _Definicion = reg._Concepto,
                        _CtaDebe = reg._Debe != 0 ? reg._Contrapartida : "",
                        _CtaHaber = reg._Haber != 0 ? reg._Contrapartida : "",
                        _Banco = _CuentaTesoreria
                    })).ToList();
                    if (lstReglas != null && lstReglas.Count() > 0)
                    {
                        // Defaults to Yes so that a call without the question goes straight to the
                        // dialog.
                        DialogResult lrRespuesta = DialogResult.Yes;
                        if (tlPregunta)
                        {
                            lrRespuesta = FUNCTIONS._MessageBox("¿Desea crear las reglas para que la próxima vez no haya que volver a introducir las cuentas contables en la  columna CONTRAPARTIDA del extracto bancario?" + Environment.NewLine +
                                Environment.NewLine + "Hay que tener en cuenta que si se establece diferentes códigos para la misma regla estos no se podrán crear.",
                              "Conciliación bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null);
                        }
                        if (lrRespuesta == DialogResult.Yes)
                        {
                            // From here -1 is no longer possible; 0 now means the dialog produced
                            // nothing usable.
                            lnRetorno = 0;
                            // The list is passed by reference and the rules the user accepts come
                            // back with _Codigo set; rules left without a code are dropped below.
                            frmConciliacionReglas lfrmConciliacionReglas = new frmConciliacionReglas(ref lstReglas);
                            lfrmConciliacionReglas.ShowDialog();
                            // Search text is stored in upper case, and the bank and default-text
                            // fields are left empty.
                            List<ConciliacionReglasMovimientos> lstReglasCreadas = new List<ConciliacionReglasMovimientos>(lstReglas.Where(reg => !string.IsNullOrWhiteSpace(reg._Codigo)).Select(reg => new ConciliacionReglasMovimientos()
                            {
                                _Codigo = reg._Codigo,
                                _Concepto = reg._CodigoConcepto,
                                _TextBus = reg._Definicion.ToUpper(),
                                _CtaDebe = reg._CtaDebe,
                                _CtaHaber = reg._CtaHaber,
                                _Banco = string.Empty,
                                _TextDef = string.Empty
                            }));
                            if (lstReglasCreadas != null && lstReglasCreadas.Count() > 0)
                            {
                                lnRetorno = lstReglasCreadas.Count();
                                //Se asocian las creadas
                                lstLineasExtracto.Where(reg => !string.IsNullOrWhiteSpace(reg._Contrapartida) && string.IsNullOrWhiteSpace(reg._Regla)).ToList().ForEach(e => e._oReglasMovimientos=BuscarRegla(e._ConceptoComun, e._Concepto, lstReglasCreadas, e._Debe, e._Haber));
                                lstReglasCreadas.ForEach(r =>_lstReglas.Add(r));
                            }
                            lstReglasCreadas = null;
                            if (!tlPregunta)
                            {
                                if (lnRetorno==0)
                                {
                                    FUNCTIONS._MessageBox("No se han podido crear reglas nuevas.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                                }
                                else
                                {
                                    // Builds a singular or plural Spanish message: 1 gives "Se ha
                                    // creado 1 regla nueva", and 3 gives "Se han creado 3 reglas
                                    // nuevas".
                                    FUNCTIONS._MessageBox("Se ha" + (lnRetorno > 1 ? "n" : "") + " creado " + lnRetorno.ToString() + " regla" + (lnRetorno > 1 ? "s" : "") + " nueva" + (lnRetorno > 1 ? "s" : ""), "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                                }
                            }
                        }
                    }
                    lstReglas = null;
                }
                else
                {
                    if (!tlPregunta)
                    {
                        FUNCTIONS._MessageBox("No se crearán reglas nuevas. En el extracto bancario no existe ningún registro con contrapartida asignada.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                    }
                }
            }
            else
            {
                if (!tlPregunta)
                {
                    FUNCTIONS._MessageBox("No se crearán reglas nuevas. No hay ningún movimiento en el extracto bancario.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                }
            }
            return lnRetorno;
        }

        /// <summary>
        /// Tells whether CONCILIA already holds a movement for this company and treasury account
        /// with the same concept and date, and with Debe+Haber equal to the amount. Because of that
        /// sum, the match does not depend on the side. If the query leaves the table null, the
        /// answer is true, so the movement counts as existing.
        /// </summary>
        public bool _ExisteConcilia(string lcConcepto, DateTime ldFechaValor, decimal lnImporte)
        {
            DataTable ldtConcilia = new DataTable();
            DB.SQLExec(" Select 1 From " + DB.SQLDatabase("GESTION", "CONCILIA") +
                        " Where EMPRESA = " + DB.SQLString(_cEmpresa) +
                        " And Cuenta = " + DB.SQLString(_CuentaTesoreria) +
                        " And Concepto = " + DB.SQLString(lcConcepto) +
                        " And Debe+Haber = " + DB.SQLString(lnImporte) +
                        " And Fecha = " + DB.SQLString(ldFechaValor), ref ldtConcilia);
            return ldtConcilia == null ? true : ldtConcilia.Rows.Count > 0;
        }

        /// <summary>
        /// Same check as _ExisteConcilia, but the amount is compared with one column only. "D"
        /// (case and surrounding spaces ignored) selects debe, and any other value selects haber,
        /// so an H movement of 50 does not match a stored D movement of 50. A null table also
        /// answers true.
        /// </summary>
        public bool _ExisteConciliaDH(string lcConcepto, DateTime ldFechaValor, decimal lnImporte, string lcDebeHaber)
        {
            string lcDebeHaberSql = lcDebeHaber.ToUpper().Trim() == "D" ? "debe" : "haber";
            DataTable ldtConcilia = new DataTable();
            DB.SQLExec(" Select 1 From " + DB.SQLDatabase("GESTION", "CONCILIA") +
                        " Where EMPRESA = " + DB.SQLString(_cEmpresa) +
                        " And Cuenta = " + DB.SQLString(_CuentaTesoreria) +
                        " And Concepto = " + DB.SQLString(lcConcepto) +
                        " And " + lcDebeHaberSql + " = " + DB.SQLString(lnImporte) +
                        " And Fecha = " + DB.SQLString(ldFechaValor), ref ldtConcilia);
            return ldtConcilia == null ? true : ldtConcilia.Rows.Count > 0;
        }

        /// <summary>
        /// Opens the reconciliation form without waiting. When the bank-feeds global flag is on,
        /// the migration control runs first, and a false result from it stops the form from
        /// opening. The method returns true in every case.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _Show()
        {
            bool lbSincronizar = true;
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds")))
            {
                SageBankFeeds loSBFauth = new SageBankFeeds();
                lbSincronizar = loSBFauth._MigrationBankinServiceToAuthServiceControl();                
            }
            if (lbSincronizar)
            {
                frmConciliacion loServicio = new frmConciliacion();
                loServicio._Show();
            }
            return true;
        }

        /// <summary>
        /// Shows the reconciliation form modally and returns true only when it closes with
        /// DialogResult.OK.
        /// </summary>
        public bool _ShowDialog()
        {
            bool lbRetorno = false;
            frmConciliacion loServicio = new frmConciliacion();
            loServicio._ShowDialog();
            if (loServicio.DialogResult == DialogResult.OK)
            {
                lbRetorno = true;
            }                    
            return lbRetorno;
        }

        /// <summary>
        /// Downloads pending bank transactions for the treasury account. Each failed precondition
        /// returns false: the add-on is inactive, no account is set, no bank or several banks are
        /// linked, or the account is cancelled or not connected. In scheduled runs the text goes to
        /// _Error_Message, and otherwise it is shown in a box; the several-banks and cancelled
        /// cases set _Error_Message in both modes. Returns true when the user declines or after the
        /// download attempt, whatever DescargarTransacciones returns.
        /// </summary>
        public bool _ComunicacionBancaria()
        {
            string lcMensaje = string.Empty;
            if (!_SageBankFeedsActivado)
            {
                lcMensaje = "No se puede realizar la descarga de transacciones, el Addon de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' no está instalado o no está al corriente de suscripción.";

                if (_EjecucionTareaProgramada)
                {
                    _Error_Message = lcMensaje;
                }
                else
                {
                    FUNCTIONS._MessageBox(lcMensaje, "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            if (string.IsNullOrWhiteSpace(_CuentaTesoreria))
            {
                lcMensaje = "No se ha indicado una cuenta de tesoreria.";

                if (_EjecucionTareaProgramada)
                {
                    _Error_Message = lcMensaje;
                }
                else
                {
                    FUNCTIONS._MessageBox(lcMensaje, "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            DataTable ldtBanco = new DataTable();
            // Banks are looked up by their accounting account. Several banks sharing that account
            // is treated as ambiguous, and none of them is picked.
            DB.SQLExec("Select codigo, nombre From " + DB.SQLDatabase("GESTION", "BANCOS") + " Where cuenta = " + DB.SQLString(_CuentaTesoreria), ref ldtBanco);
            if (ldtBanco != null && ldtBanco.Rows.Count > 0)
            {
                // Built from the first row before the row count is checked; it is only used
                // further once exactly one row is confirmed.
                CuentaBancaria loCuentaBancaria = new CuentaBancaria(ldtBanco.Rows[0]["codigo"].ToString().Trim());

                if (ldtBanco.Rows.Count > 1)
                {
                    string lcCodigosBancos = "";
                    // Each matching bank is listed as "code - name" on its own line, so the
                    // message shows which banks share the account.
                    for (int i = 0; i <= ldtBanco.Rows.Count - 1; i++)
                    {
                        lcCodigosBancos = lcCodigosBancos + Convert.ToString(ldtBanco.Rows[i]["codigo"]) + " - " + Convert.ToString(ldtBanco.Rows[i]["nombre"]).Trim() + Environment.NewLine;
                    }
                    _Error_Message = "Se ha detectado más de una cuenta bancaria de Sage50 con la misma cuenta cuenta contable de tesoreria '" + _CuentaTesoreria + "'." + Environment.NewLine + Environment.NewLine +
                        "Cuentas bancarias detectadas: " + Environment.NewLine + Environment.NewLine + lcCodigosBancos + Environment.NewLine +
                        "No se ha podido obtener una única cuenta bancaria de Sage50 con la que descargar los movimientos, no se realizará ninguna descarga.";

                    if (!_EjecucionTareaProgramada)
                    {
                        FUNCTIONS._MessageBox(_Error_Message, "Conciliación bancaria",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Hand,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                    }
                    return false;
                }

                // The status comparison ignores case, so "Cancelled" and "CANCELLED" both stop the
                // download.
                if (loCuentaBancaria._SbfBankAccountStatus.Trim().ToLower() == "cancelled".Trim().ToLower())
                {
                    _Error_Message = "La cuenta se encuentra en estado Cancelado en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." +
                        Environment.NewLine + Environment.NewLine + "Si desea reconectar esta cuenta a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' debe desconectar y volver a conectar.";

                    if (!_EjecucionTareaProgramada)
                    {
                        FUNCTIONS._MessageBox(_Error_Message, "Conciliación bancaria",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                    }
                    return false;
                }

                // Scheduled runs skip the confirmation and proceed as if the answer were Yes;
                // interactive runs default the button to No.
                System.Windows.Forms.DialogResult lrRespuesta = System.Windows.Forms.DialogResult.Yes;
                if (!_EjecucionTareaProgramada)
                {
                    string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    string lcEmpresaNombre = Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre1"));
                    lrRespuesta = FUNCTIONS._MessageBox("Las transacciones se descargarán en la empresa " + lcEmpresa + " - " + lcEmpresaNombre.Trim() + " y cuenta de tesorería " + loCuentaBancaria._Cuenta + "." +
                        Environment.NewLine + Environment.NewLine + "¿Desea descargar las transacciones pendientes?", "Conciliación bancaria",
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Question,
                            System.Windows.Forms.MessageBoxDefaultButton.Button2, null);
                }

                if (lrRespuesta == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!loCuentaBancaria._SbfConnected)
                    {
                        lcMensaje = "Cuenta no conectada.";

                        if (_EjecucionTareaProgramada)
                        {
                            _Error_Message = lcMensaje;
                        }
                        else
                        {
                            FUNCTIONS._MessageBox(lcMensaje, "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        return false;
                    }

                    // Data is queried again only after a successful download, so that the new
                    // transactions appear.
                    if (this.DescargarTransacciones(loCuentaBancaria))
                    {
                        _ConsultarDatos(true, true);
                    }
                }
            }
            else
            {
                lcMensaje = "La cuenta de tesoreria no tiene ninguna cuenta bancaria relacionada.";

                if (_EjecucionTareaProgramada)
                {
                    _Error_Message = lcMensaje;
                }
                else
                {
                    FUNCTIONS._MessageBox(lcMensaje, "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Imports a CSB43 bank statement file into _LineasFichero; a file that does not exist is
        /// ignored. The file is read completely into a one-column table of trimmed lines, so that
        /// each type 22 (movement) record can look ahead at the type 23 concept records that follow
        /// it. Each movement is checked for duplicates, then TratarInformacion decides what is
        /// recovered, and the counts are reported as incidents.
        /// </summary>
        public void _CSB43(string tcFichero)
        {
            string lcLinea;
            string lcConcepto;
            int lnContTotal = 0, lnRecuperados = 0, lnNoRecuperados = 0;
            // lbPreguntaMayor makes the out-of-range question appear at most once per file.
            // lbGuradarFichero holds the answer and stays true when nobody is asked, so scheduled
            // runs keep out-of-range records.
            bool lbPreguntaMayor=false, lbGuradarFichero = true;
            string lcDebeHaber;


            if (File.Exists(tcFichero))
            {
                var loFichero = new StreamReader(tcFichero);
                DataTable ldtCSB43 = new DataTable();
                //Monto la tabla del fichero
                ldtCSB43.Columns.Add("Concepto", typeof(string));
                ExtractoBancario loLinea;
                // The reader is closed only after all lines are loaded, and parsing works on the
                // table alone.
                while ((lcLinea = loFichero.ReadLine()) != null)
                {
                    DataRow ldrFila = ldtCSB43.NewRow();
                    ldrFila["Concepto"] = lcLinea.Trim();
                    ldtCSB43.Rows.Add(ldrFila);
                }
                loFichero.Close();

                int lnRow = 0, lnLinia = 0, lnLenTotal=0, lnLen = 0, lnOrden = 0;
                _LineasFichero = new List<ExtractoBancario>();
                //Analizar registros
                foreach (DataRow ldrLinea in ldtCSB43.Rows)
                {
                    lnRow = lnRow + 1;
                    lcLinea = ldrLinea["Concepto"].ToString();
                    // Only type 22 records start a movement; other records are skipped at this
                    // level, and type 23 records are consumed by the look-ahead below.
                    if (lcLinea.Substring(0,2) == "22")
                    {

                        lnLinia = _LineasFichero.Count();
                        
                        // A new line is created when the list is empty or when its last entry
                        // already has an amount, reference or concept. A running counter starting
                        // at 1 then replaces the order that ExtractoNuevo took from CONCILIA.
                        if (lnLinia == 0 || (_LineasFichero[lnLinia-1]._Debe != 0 || _LineasFichero[lnLinia - 1]._Haber != 0
                            || !string.IsNullOrWhiteSpace(_LineasFichero[lnLinia - 1]._Referencia) || !string.IsNullOrWhiteSpace(_LineasFichero[lnLinia-1]._Concepto)))
                        {
                            loLinea = ExtractoNuevo(false);
                            lnOrden++;
                            loLinea._Orden = lnOrden;
                        }
                        else
                        {
                            loLinea = _lisLineasFichero[lnLinia - 1];
                        }
                        // Inicio
                        DateTime ldFechaOperacion = Convert.ToDateTime(lcLinea.Substring(14, 2) + "/" +
                                                                    lcLinea.Substring(12, 2) + "/" +
                                                                    lcLinea.Substring(10, 2));
                        // Dates are stored as YYMMDD and are rebuilt as DD/MM/YY text for
                        // Convert.ToDateTime, which relies on a day-first current culture. The
                        // operation date at position 10 is parsed the same way but is not stored.
                        DateTime ldFechaValor = Convert.ToDateTime(lcLinea.Substring(20, 2) + "/" +
                                                                    lcLinea.Substring(18, 2) + "/" +
                                                                    lcLinea.Substring(16, 2));
                        // Positions 22-23 hold the common concept code, which is later used for
                        // rule matching.
                        string lcConceptoComun = lcLinea.Substring(22, 2);
                        // Position 27 holds the sign: "1" means Haber, and any other value means
                        // Debe.
                        lcDebeHaber = lcLinea.Substring(27, 1);
                        lcDebeHaber = lcDebeHaber == "1" ? "H" : "D";
                        // Fourteen digits with two implied decimals: "00000000012345" gives
                        // 123.45.
                        decimal lnImporte = Convert.ToDecimal(lcLinea.Substring(28, 14)) / 100;
                        // Free text starts at position 52; the trailing space separates it from
                        // the complementary text appended next.
                        lcConcepto = lcLinea.Substring(52).Trim() + " ";
                        // Registros complementarios de concepto
                        lnContTotal = 0;
                        // lnRow was already incremented, so Rows[lnRow] is the record right after
                        // this 22. Up to five following 23 records are appended, and the first
                        // record that is not a 23 ends the loop by forcing the counter to 5.
                        while (lnContTotal < 5 && lnRow + lnContTotal < ldtCSB43.Rows.Count)
                        {
                            var lcLineaConcepto = Convert.ToString(ldtCSB43.Rows[lnRow + lnContTotal]["Concepto"]);
                            if (lcLineaConcepto.Substring(0, 2) == "23")
                            {
                                lnLen = lcLineaConcepto.Length;
                                // Text begins after the 4-character prefix. An 80-character record
                                // gives positions 4-41 (38 characters) and then the rest from
                                // position 42. A 30-character record gives 26 characters from
                                // position 4 and nothing more.
                                lnLenTotal = lnLen >= 42 ? 38 : lnLen-4;
                                lcConcepto = lcConcepto + lcLineaConcepto.Substring(4, lnLenTotal).Trim() + " ";
                                // Si tiene más de 42 caracteres, añadimos la última parte
                                if (lnLen > 42)
                                {
                                    lcConcepto = lcConcepto + lcLineaConcepto.Substring(42).Trim() + " ";
                                }
                                lnContTotal++;
                            }
                            else
                            {
                                lnContTotal = 5;
                            }
                        }
                            
                        // Only the value date is compared with the reconciliation range, and both
                        // ends of the range are inclusive.
                        if (ldFechaValor < _FechaIni || ldFechaValor > _FechaFin)
                        {
                            if (!lbPreguntaMayor)
                            {
                                if (!_EjecucionTareaProgramada)
                                {
                                    lbGuradarFichero = FUNCTIONS._MessageBox("Hay registros en el fichero CSB43 de fecha posterior / anterior a la seleccionada en la conciliación. " +
                                                                            Environment.NewLine + "¿Desea recuperar dichos registros? ",
                                                                            "Conciliación bancaria", System.Windows.Forms.MessageBoxButtons.YesNo,
                                                                            System.Windows.Forms.MessageBoxIcon.Question,
                                                                            System.Windows.Forms.MessageBoxDefaultButton.Button2, null) == System.Windows.Forms.DialogResult.Yes;
                                }
                                lbPreguntaMayor = true;
                            }
                            if (!lbGuradarFichero)
                            {
                                // A No answer drops this record and every later out-of-range one,
                                // because the question is not asked again.
                                continue;
                            }
                        }
                        
                        lnLen = lcConcepto.Trim().Length;
                        // The concept is capped at 240 characters after trimming, and the same
                        // capped text is used for both duplicate checks.
                        lnLen = lnLen > 240 ? 240 : lnLen;
                        lcConcepto = lcConcepto.Trim().Substring(0, lnLen);
                        // When lines already in CONCILIA are not to be presented and this one
                        // exists there, the file check is skipped and _ExisteFichero is left
                        // false. Otherwise ExisteFichero is consulted as well.
                        loLinea._ExisteConcilia = _ExisteConciliaDH(lcConcepto, ldFechaValor, lnImporte, lcDebeHaber);
                        if (!_PresentarImportados && loLinea._ExisteConcilia)
                        {
                            loLinea._ExisteFichero = false;
                        }
                        else
                        {
                            loLinea._ExisteFichero = ExisteFichero(lcConcepto, ldFechaValor, lnImporte, lcDebeHaber);
                        }
                        // The amount goes to one side according to the sign, while _Importe keeps
                        // the unsigned value. No reference is taken from the record.
                        if (lcDebeHaber == "D")
                        {
                            loLinea._Debe = lnImporte;
                        }
                        else
                        {
                            loLinea._Haber = lnImporte;
                        }
                        loLinea._Importe = lnImporte;
                        loLinea._Fecha = ldFechaValor;
                        loLinea._Concepto = lcConcepto;
                        loLinea._Referencia = "";
                        loLinea._ConceptoComun = lcConceptoComun;
                        _LineasFichero.Add(loLinea);
                    }
                }
                // TratarInformacion fills the recovered and not-recovered counts. These become
                // incident messages, which PresentacionIncidencias shows together.
                TratarInformacion(ref lnRecuperados, ref lnNoRecuperados);

                //Mostrar información relativa a la recuperación
                if (lnRecuperados!=0)
                {
                    AnadirIncid("Se ha" + (lnRecuperados == 1 ? "" : "n") + " recuperado " + lnRecuperados.ToString().Trim() + " movimiento" + (lnRecuperados == 1 ? "" : "s") + " del fichero.", false);
                }

                if (lnNoRecuperados!=0)
                {
                    AnadirIncid("Hay " + lnNoRecuperados.ToString().Trim() + " movimiento" + (lnNoRecuperados == 1 ? "" : "s") + " del fichero que no ha" + (lnNoRecuperados == 1 ? "" : "n") + " sido recuperado" + (lnNoRecuperados == 1 ? "" : "s") + ".", false);
                }
                PresentacionIncidencias();
            }
        }

        /// <summary>
        /// In pending mode (_Conciliado 0), unreconciled statement lines whose Debe+Haber is 0 are
        /// deleted through _DeleteLineaExtracto after confirmation. Scheduled runs delete them
        /// without asking. Returns false only when the user declines; in any other mode nothing
        /// changes and the result is true.
        /// </summary>
        public bool _ValidarExtractoBancario()
        {
            //Verificar si existen movimientos del extracto bancario sin importe
            if (_Conciliado == 0)
            {
                if (_LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1)).Count() > 0)
                {
                    // With _Conciliado known to be 0, the test (_Conciliado == 1) is false, so
                    // this keeps only lines not yet reconciled with an entry.
                    List<ExtractoBancario> lstConciliaSinImporte = _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && ((decimal)(lin._Debe + lin._Haber) == Convert.ToDecimal(0))).ToList();
                    if (lstConciliaSinImporte.Count() > 0)
                    {
                        DialogResult lrpregunta = DialogResult.Yes;
                        if (!_EjecucionTareaProgramada)
                        {
                            lrpregunta = FUNCTIONS._MessageBox("Los movimientos del extracto bancario con importe 0 se borraran." + Environment.NewLine + "¿Desea continuar?",
                                       "Conciliación bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                       MessageBoxDefaultButton.Button2, null);
                        }
                        if (lrpregunta != DialogResult.Yes)
                        {
                            return false;
                        }
                    
                        foreach (ExtractoBancario poLinea in lstConciliaSinImporte)
                        {
                            _DeleteLineaExtracto(poLinea);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True when at least one statement line is selected. The totals are discarded, but the
        /// call also refreshes _nTotalExtracto.
        /// </summary>
        protected internal bool _ImporteSeleccionadoExtracto()
        {
            //Realimentamos variables
            decimal lnExtrDebe = Convert.ToDecimal(0.00);
            decimal lnExtrHaber = Convert.ToDecimal(0.00);
            //Actualizo los totales seleccionados
            return ImporteSeleccionadoExtracto(ref lnExtrDebe, ref lnExtrHaber) > 0;
        }

        /// <summary>
        /// True when ImporteSeleccionadoApuntes reports at least one selected entry line; the Debe
        /// and Haber totals are discarded.
        /// </summary>
        protected internal bool _ImporteSeleccionadoApuntes()
        {
            //Realimentamos variables
            decimal lnAsDebe = Convert.ToDecimal(0.00);
            decimal lnAsHaber = Convert.ToDecimal(0.00);
            return ImporteSeleccionadoApuntes(ref lnAsDebe, ref lnAsHaber) > 0;
        }

        /// <summary>
        /// Reconciles the current selection when both sides have selected lines and their amounts
        /// fit one of the accepted patterns, then returns true. Otherwise it returns false without
        /// changing anything.
        /// </summary>
        protected internal bool _RelacionarExtractoApuntes()
        {
            decimal lnExtrDebe = Convert.ToDecimal(0.00);
            decimal lnExtrHaber = Convert.ToDecimal(0.00);
            decimal lnAsDebe = Convert.ToDecimal(0.00);
            decimal lnAsHaber = Convert.ToDecimal(0.00);
            int lnLineasExtracto = ImporteSeleccionadoExtracto(ref lnExtrDebe, ref lnExtrHaber);
            int lnLineasApuntes = ImporteSeleccionadoApuntes(ref lnAsDebe, ref lnAsHaber);
            bool lbLineasExtractoOk = lnLineasExtracto > 0;
            bool lbLineasApuntesOk = lnLineasApuntes > 0;


            if (lbLineasExtractoOk && lbLineasApuntesOk)
            {
                bool lbConciliable = false;
                bool lbPreguntar = _PresentarMensajeConciliar;
                // Each side's net is Debe minus Haber; only the absolute values must agree, so a
                // net of 100 matches a net of -100.
                decimal lDif = lnExtrDebe - lnExtrHaber;
                decimal lAsDif = lnAsDebe - lnAsHaber;
                // Unless both sides have several lines, the single-signed totals of one side must
                // equal the other side's net. For example, an extract with Debe 0 and Haber 100
                // (net -100) against entries with Debe 0 and Haber 100 (net -100) passes the first
                // branch, since 100 equals -(-100). An extract with Debe 50 against entries with
                // Haber 50 passes none of the branches.
                if (System.Math.Abs(lDif) == System.Math.Abs(lAsDif))
                {
                    // With several lines on both sides, the net match alone is enough and no
                    // question is asked.
                    if (lnLineasExtracto > 1 && lnLineasApuntes > 1)
                    {
                        lbConciliable = true;
                        lbPreguntar = false;
                    }
                    else if (lnExtrDebe == 0 && lnExtrHaber == (lAsDif * -1))
                    {
                        lbConciliable = true;
                    }
                    else if (lnExtrHaber == 0 && lnExtrDebe == lAsDif)
                    {
                        lbConciliable = true;
                    }
                    else if (lnAsDebe == 0 && lnAsHaber == (lDif * -1))
                    {
                        lbConciliable = true;
                    }
                    else if (lnAsHaber == 0 && lnAsDebe == lDif)
                    {
                        lbConciliable = true;
                    }
                }
                if (lbConciliable)
                {
                    DialogResult lrRespuesta = DialogResult.Yes;
                    // The question defaults to No and is asked only when
                    // _PresentarMensajeConciliar is set and the case is not the multi-line one.
                    if (lbPreguntar)
                    {
                        lrRespuesta = FUNCTIONS._MessageBox("¿Desea conciliar el movimiento seleccionado?",
                                       "Conciliación bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                       MessageBoxDefaultButton.Button2, null);
                    }

                    // Only a Yes reaches _Conciliar; a No leaves the selection as it is and the
                    // method returns false.
                    if (lrRespuesta == DialogResult.Yes)
                    {
                        _Conciliar(true);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reports that the selection cannot be reconciled and clears the selected statement lines.
        /// The listed entry lines are those marked _Punteo whose own punteo flag is still false and
        /// whose parent entry is read-only; the flag is the entry line's when one is linked, and
        /// _lPunteoAsiento otherwise.
        /// </summary>
        private void NoConciliar()
        {
            string lcAsientosTerminalActivo = string.Empty;
            var lsApuntesPunteoAsientoBlock = _LineasApuntesContables.Where(lin => (lin._oAsientoLinea != null ? !lin._oAsientoLinea._Punteo : !lin._lPunteoAsiento) && lin._Punteo
                                                                                && lin._oAsientoLinea != null && ((AsientosLinea)lin._oAsientoLinea)._oAsiento != null
                                                                                && ((AsientosLinea)lin._oAsientoLinea)._oAsiento._Solo_Lectura);
            if (lsApuntesPunteoAsientoBlock.Count() > 0)
            {
                // Entry numbers are de-duplicated by grouping, so 12 and 15 give "ya que los
                // asientos (12,15) estan bloqueados en otro terminal.", and 12 alone gives the
                // singular form. When nothing is found, the message carries no reason.
                var lstArrayThr = lsApuntesPunteoAsientoBlock.GroupBy(lin => lin._oAsientoLinea._Numero).Select(lin => lin.First()._oAsientoLinea._Numero);
                if (lstArrayThr.Count() > 0)
                {
                    lcAsientosTerminalActivo = string.Join(",", lstArrayThr);
                    lcAsientosTerminalActivo = "ya que " + (lstArrayThr.Count() == 1 ? "el asiento " + lcAsientosTerminalActivo + " está bloqueado" : 
                                                                                    "los asientos (" + lcAsientosTerminalActivo + ") estan bloqueados") + " en otro terminal.";
                }
            }
            // Every selected statement line has _ConciliadoAsiento cleared before the message
            // appears.
            _LineasExtractoBancario.Where(lin => lin._Conciliado).ToList().ForEach(lin => lin._ConciliadoAsiento = false);
            FUNCTIONS._MessageBox("No se puede realizar la conciliación " + lcAsientosTerminalActivo, 
                                    "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Creates a statement line for this company and treasury account, dated today, with its
        /// order one past the highest linia in CONCILIA. tlGuardarTabla goes into _GuardarTabla;
        /// the CSB43 import passes false.
        /// </summary>
        private ExtractoBancario ExtractoNuevo(bool tlGuardarTabla=true)
        {
            ExtractoBancario ExtractoNuevo = new ExtractoBancario(this)
            {
                _GuardarTabla = tlGuardarTabla,
                _Empresa = _cEmpresa,
                _Cuenta = _CuentaTesoreria,
                _Orden = ObtenerConciliaLinia() + 1,
                _Fecha = DateTime.Today
            };
            return ExtractoNuevo;
        }

        /// <summary>
        /// Returns the highest linia stored in CONCILIA for the company across all its accounts, or
        /// 0 when it has none. In that case MAX returns one row holding NULL, so the first new line
        /// gets order 1.
        /// </summary>
        private int ObtenerConciliaLinia()
        {
            int lnLinea = 0;
            DataTable ldtRegistros = new DataTable();
            DB.SQLExec("Select MAX(linia) as linia From " + DB.SQLDatabase("GESTION", "CONCILIA") +
                       " Where empresa = " + DB.SQLString(_cEmpresa), ref ldtRegistros);

            if (ldtRegistros.Rows.Count == 1)
            {
                if (ldtRegistros.Rows[0]["LINIA"] != DBNull.Value)
                {
                    lnLinea = Convert.ToInt32(ldtRegistros.Rows[0]["LINIA"]);
                }
            }

            return lnLinea;
        }

        //Calcular importes seleccionados del extracto
        private int ImporteSeleccionadoExtracto(ref decimal tnExtrDebe, ref decimal tnExtrHaber)
        {
            // Counts and sums the selected statement lines that are not yet reconciled, but only
            // in pending mode (_Conciliado 0). The totals are written to the ref arguments only
            // when such lines exist, so callers start them at 0. _nTotalExtracto gets the absolute
            // net: Debe 30 and Haber 100 give 70. In any other mode it is set to 0 and 0 lines are
            // returned.
            int lnLineas = 0;
            if (_Conciliado == 0)
            {
                var lsSeleccionadas = _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && lin._Conciliado);
                lnLineas = lsSeleccionadas != null ? lsSeleccionadas.Count() : 0;
                if (lnLineas > 0)
                {
                    tnExtrDebe = lsSeleccionadas.Sum(lin => lin._Debe);
                    tnExtrHaber = lsSeleccionadas.Sum(lin => lin._Haber);
                }
                _nTotalExtracto = Math.Abs(tnExtrDebe - tnExtrHaber);
            }
            else
            {
                _nTotalExtracto = Convert.ToDecimal(0.00);
            }
            return lnLineas;
        }
        #endregion
    }
}
