/*
 * Runs a batch update of promissory notes for collections or payments, using the company, year and
 * period settings read from global variables. `_Process` refuses consolidated companies, calls the
 * overridable `_ObtenerDatos` to load the notes into `_Pagares`, and opens a modal form that is
 * given this object. `_ComprobarPagaresEnOtrosEjercicios` looks for the selected notes in the
 * other years' databases and records each match in `_PagaresEnOtrosEjer`, flagged for deletion or
 * marking; `borrarPagaresOtrosEjercicios` later deletes those rows. Helper methods add debit or
 * credit lines to ledger entries and unselect notes when an entry fails.
 * `_ObtenerDtAsientosGenerados` turns the entry identifiers collected in `_AsisAsientosGenerados`
 * into a preview table sorted by entry number.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.enumerations;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Procesos
{
    public abstract class ActualizacionPagares : brinoria.listados.Clases.Procesos
    {
        #region variables y eventos
        /// <summary>
        /// These field initializers run once, when the object is created, so each instance keeps
        /// the year, currency, company, company type, split-year flag, period bounds and digit
        /// length that were set at that moment; later changes to the globals are not seen.
        /// </summary>
        protected string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        protected string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        protected bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        protected bool _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        protected DateTime _dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        protected DateTime _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        protected Int32 _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        /// <summary>
        /// The table name and key column name are concatenated directly into SQL text, and the key
        /// column must also exist in `_Pagares` and `_PagaresEnOtrosEjer`, because the same name is
        /// used in their `Select` filters and row indexers.
        /// </summary>
        public String _TablaPagares { get; set; } = "";
        public String _CampoClavePagare { get; set; } = "";
        public int _TipoFecha { get; set; }
        public TipoActualizacionPagares _TipoActualizacionPagares { get; set; }

        /// <summary>
        /// `_Pagares` needs a boolean `sel` column plus `pagare` and the key column.
        /// `_PagaresEnOtrosEjer` is created with no columns, so `pagare`, the key column,
        /// `ejercicio`, `bdejercicio`, `borrar` and `marcar` must be defined before rows are added
        /// to it.
        /// </summary>
        public DataTable _Pagares = new DataTable();
        public DataTable _PagaresEnOtrosEjer = new DataTable();
        /// <summary>
        /// Each string is later passed to the `Asientos` constructor to reload an entry for the
        /// preview.
        /// </summary>
        public List<String> _AsisAsientosGenerados = new List<String>();

        /// <summary>
        /// The type chosen here later picks the form screen: Cobros gives `ACT_COB`, and any other
        /// value gives `ACT_PAGA`.
        /// </summary>
        protected ActualizacionPagares(brinoria.enumerations.TipoActualizacionPagares teTipo)
        {
            this._TipoActualizacionPagares = teTipo;
            this._ProcessSuccessful_Message = "";
            this._CerrarForm = false;
        }
        #endregion

        #region mètodes
        /// <summary>
        /// Treats both a database null and `DateTime.MinValue` as "no date", so callers only need
        /// to check for null.
        /// </summary>
        protected Nullable<DateTime> valorFecha(DataRow toRow, string tcCampo)
        {
            if (toRow[tcCampo] != DBNull.Value)
            {
                Nullable<DateTime> ldFecha = Convert.ToDateTime(toRow[tcCampo]);
                if (ldFecha == DateTime.MinValue)
                {
                    ldFecha = null;
                }
                return ldFecha;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns either an empty string or a fragment that starts with " and " and uses the table
        /// alias `p`, so it can be appended to an existing where clause.
        /// </summary>
        protected string GetFiltroImporte()
        {
            string cFiltroImporte = string.Empty;
            if (_Filtros.ContainsKey("ImporteUnico"))
            {
                // When the single-amount key is present but its value is null or empty, it becomes
                // 0, which yields " and p.importe=0 ". The decimal comma is swapped for a dot, so
                // "12,50" becomes p.importe=12.50.
                object dec = null;
                _Filtros.TryGetValue("ImporteUnico", out dec);
                if (dec == null || Convert.ToString(dec) == "")
                {
                    dec = 0;
                }
                cFiltroImporte = cFiltroImporte + " and p.importe=" + dec.ToString().Replace(',', '.') + " ";
            }
            else if (this._Filtro_Decimal(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Decimal.Importe, "p", "importe", brinoria.listados.Clases.Listados._Operador_Condicional.And) != "")
            {
                // The first call, with the And operator, only tests whether a range filter exists.
                // This second call, with None, returns the bare condition, and the method adds its
                // own " and " in front.
                cFiltroImporte = cFiltroImporte + " and " + this._Filtro_Decimal(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Decimal.Importe, "p", "importe", brinoria.listados.Clases.Listados._Operador_Condicional.None) + " ";
            }
            return cFiltroImporte;
        }


        /// <summary>
        /// The new line is numbered one above the entry's current highest line. Only "D" posts to
        /// the debit side; any other value, not just "H", posts the amount as a credit and sets the
        /// opposite side to zero.
        /// </summary>
        protected void asientoNuevaLinea(Asientos toAsiento, String tcCuenta, String tcDefinicion, Decimal tnCambio, String tcDebeHaber, Decimal tnImporte)
        {
            AsientosLinea loLinea = new AsientosLinea(toAsiento);
            loLinea._Linea = toAsiento._MaxLinea + 1;
            loLinea._Cuenta = tcCuenta;
            loLinea._Definicion = tcDefinicion;
            loLinea._Cambio = tnCambio;
            if (tcDebeHaber == "D")
            {
                loLinea._Debe = tnImporte;
                loLinea._Haber = 0;
            }
            else
            {
                loLinea._Haber = tnImporte;
                loLinea._Debe = 0;
            }
            toAsiento._AddLinea(loLinea);
        }

        /// <summary>
        /// Handles a failed entry by unselecting notes and setting `_Error_Message` with the
        /// entry's own error text. It does not throw, and it does not undo anything already
        /// written.
        /// </summary>
        protected void procesarAsientoKO(Asientos toAsiento, Boolean tlFiltrarPagare = false, String tcCuenta = "", String tcPagare = "")
        {
            String strFiltroPagares = "";
            String cMensajePagare = "";

            if (tlFiltrarPagare)
            {
                // Only the rows matching this account and note are unselected, so the other
                // selected notes in the batch stay selected.
                strFiltroPagares = "sel=true and " + this._CampoClavePagare + "=" + DB.SQLString(tcCuenta) + " and pagare=" + DB.SQLString(tcPagare);
                cMensajePagare = FUNCTIONS._Proper(this._CampoClavePagare) + ": " + tcCuenta + " Pagaré: " + tcPagare;
                foreach (DataRow row in this._Pagares.Select(strFiltroPagares))
                {
                    row["sel"] = false;
                }
                this._Error_Message = "Ha habido un error en la generación del asiento del pagaré " + cMensajePagare + "\r\n\r\n" + toAsiento._Mensaje_Error;
            }
            else
            {
                // Without a filter, every selected note is unselected, because the failed entry
                // covered all of them.
                foreach (DataRow row in this._Pagares.Select("sel=true"))
                {
                    row["sel"] = false;
                }
                this._Error_Message = "Ha habido un error en la generación del asiento de los pagarés:\r\n\r\n" + toAsiento._Mensaje_Error;
            }
        }


        /// <summary>
        /// Borramos de la antigua tabla los pagarés seleccionados para ser actualizados que están en otros ejercicios.
        /// </summary>
        protected void borrarPagaresOtrosEjercicios(Boolean tlFiltrarPagare = false, String tcCuenta = "", String tcPagare = "")
        {
            String cEjercicioBorrar = "";
            String cPagareBorrar = "";
            String cClienteBorrar = "";
            Boolean lBorrarPagare = false;
            Boolean lMarcarPagare = false;
            IEnumerable<DataRow> loRowsPagaresOtrosEjercicios;

            if (tlFiltrarPagare)
            {
                // With a filter, only the rows recorded for one account and note are processed.
                // Otherwise every row gathered by `_ComprobarPagaresEnOtrosEjercicios` is
                // processed.
                loRowsPagaresOtrosEjercicios = this._PagaresEnOtrosEjer.Select(this._CampoClavePagare + "=" + DB.SQLString(tcCuenta) + " and pagare=" + DB.SQLString(tcPagare));
            }
            else
            {
                loRowsPagaresOtrosEjercicios = this._PagaresEnOtrosEjer.Rows.OfType<DataRow>();
            }

            foreach (DataRow row in loRowsPagaresOtrosEjercicios)
            {
                lBorrarPagare = Convert.ToBoolean(row["borrar"]);
                lMarcarPagare = Convert.ToBoolean(row["marcar"]);

                // Both flags lead to the same delete, so notes found in earlier years (marked) and
                // in later years (to be deleted) are both removed from their year's table. Rows
                // with neither flag are skipped.
                if (lBorrarPagare || lMarcarPagare)
                {
                    cEjercicioBorrar = Convert.ToString(row["bdejercicio"]).Trim();
                    cClienteBorrar = Convert.ToString(row[this._CampoClavePagare]);
                    cPagareBorrar = Convert.ToString(row["pagare"]);



                    // `bdejercicio` holds the other year's database name, so the delete targets
                    // that year's table rather than the current one.
                    String consulta = "delete from " + DB.SQLDatabaseReal(cEjercicioBorrar, this._TablaPagares) +
                                                    " where empresa=" + DB.SQLString(this._cEmpresa) +
                                                    " and " + this._CampoClavePagare + "=" + DB.SQLString(cClienteBorrar) +
                                                    " and pagare=" + DB.SQLString(cPagareBorrar);

                    DB.SQLExec(consulta);
                }
            }
        }

        protected virtual bool _ObtenerDatos()
        {
            return false;
        }

        public virtual bool _ActualizarPagares()
        {
            return false;
        }

        /// <summary>
        /// Entry point. The base `_ObtenerDatos` returns false, so without an override this always
        /// ends with the "no notes found" message.
        /// </summary>
        public override bool _Process()
        {
            if (!this._lEmpresaNormal)
            {
                this._Error_Message = "No se puede ejecutar el proceso de actualización de pagarés en una empresa consolidada.";
                return false;
            }
            if (this._ObtenerDatos())
            {
                frmActualizacionPagares loformFiltros = new frmActualizacionPagares()
                {
                    _Proceso = this
                };

                // The form is shown modally, and true is returned whatever the user does in it.
                // The actual update runs from the form through the overridable
                // `_ActualizarPagares`.
                loformFiltros._Pantalla = loformFiltros._Proceso._TipoActualizacionPagares == TipoActualizacionPagares.Cobros ? "ACT_COB" : "ACT_PAGA";
                loformFiltros._ShowDialog();
                return true;
            }
            else
            {
                this._Error_Message = "No se han encontrado pagarés para actualizar.";
                return false;
            }
        }

        /// <summary>
        /// Returns false if the user declines the warning about later years, or if a selected note
        /// is already posted to the ledger in another year.
        /// </summary>
        public Boolean _ComprobarPagaresEnOtrosEjercicios()
        {
            Boolean lContinuar = true;
            Boolean lPreguntar = true;
            Boolean lCambios = false;
            String cNumeroPagare = "";
            String cClient = "";
            String cEjercicio = "";
            String cDBEjercicio = "";

            // Clears earlier results so each call rebuilds the list from scratch.
            this._PagaresEnOtrosEjer.Clear();
            DataTable ldtEjercicios = new DataTable();
            // Loads every year except the current one. Each year's `conexion` value names the
            // database whose note table is queried.
            DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "ejercici") + " where [any] != " + DB.SQLString(this._lcAny), ref ldtEjercicios);

            foreach (DataRow loEjercicioRow in ldtEjercicios.Rows)
            {
                cEjercicio = Convert.ToString(loEjercicioRow["any"]).Trim();
                cDBEjercicio = Convert.ToString(loEjercicioRow["conexion"]).Trim();

                // The selected rows are fetched again for each year, so a note unselected while
                // checking one year is not checked again in the following years.
                foreach (DataRow loPagare in this._Pagares.Select("sel=true"))
                {
                    cClient = Convert.ToString(loPagare[this._CampoClavePagare]);
                    cNumeroPagare = Convert.ToString(loPagare["pagare"]);

                    DataTable ldtPagarePedido = new DataTable();
                    DB.SQLExec("select empresa, " + this._CampoClavePagare + ", pagare, asiento from " + DB.SQLDatabaseReal(cDBEjercicio, this._TablaPagares) + " where empresa=" + DB.SQLString(this._cEmpresa) + " and " + this._CampoClavePagare + "=" + DB.SQLString(cClient) + " and pagare=" + DB.SQLString(cNumeroPagare), ref ldtPagarePedido);

                    if (ldtPagarePedido.Rows.Count > 0)
                    {
                        // Only the first note found in any other year reaches this block, and a
                        // question is asked only if that year is later than the current one.
                        if (lPreguntar)
                        {
                            if (Convert.ToInt32(cEjercicio) > Convert.ToInt32(this._lcAny.Trim()))
                            {
                                lContinuar = FUNCTIONS._MessageBox("!Atención¡ Algunso de los pagarés seleccionados están declarados también en ejercicios posteriores al actual. " + "\r\n\r\n" + "Si continua con la actualización de los pagarés se eliminarán estos pagares en los ejercicios posteriores en los que se encuentren declarados." + "\r\n\r\n" + "¿Desea continuar con la actualización de pagarés?", "Actualización de pagarés", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null) == DialogResult.Yes;
                            }

                            lPreguntar = false;
                        }
                        // A non-empty `asiento` means the note is posted in that year. It is
                        // unselected here, and the return value becomes false.
                        if (!String.IsNullOrWhiteSpace(Convert.ToString(ldtPagarePedido.Rows[0]["asiento"])))
                        {
                            FUNCTIONS._MessageBox("El pagaré " + cNumeroPagare.Trim() + " está contabilizado en el ejercicio " + cEjercicio.Trim() + "." + "\r\n\r\n" + "Se desmarcará de esta generación.", "Actualización de pagarés", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                            loPagare["sel"] = false;
                            lCambios = true;
                            lContinuar = false;
                        }

                        // `lContinuar` is never set back to true. After a refusal or a posted
                        // note, the first match in each later year ends that year's scan through
                        // the break below, and nothing more is recorded.
                        if (lContinuar)
                        {
                            // Years numbered above the current one are flagged `borrar` and
                            // earlier years `marcar`. `borrarPagaresOtrosEjercicios` deletes both.
                            if (Convert.ToInt32(cEjercicio) > Convert.ToInt32(_lcAny.Trim()))
                            {
                                DataRow loRowPagareEjer = this._PagaresEnOtrosEjer.NewRow();

                                loRowPagareEjer["pagare"] = cNumeroPagare;
                                loRowPagareEjer[this._CampoClavePagare] = cClient;
                                loRowPagareEjer["ejercicio"] = cEjercicio;
                                loRowPagareEjer["bdejercicio"] = cDBEjercicio;
                                loRowPagareEjer["borrar"] = true;
                                loRowPagareEjer["marcar"] = false;

                                this._PagaresEnOtrosEjer.Rows.Add(loRowPagareEjer);
                            }
                            else
                            {
                                DataRow loRowPagareEjer = this._PagaresEnOtrosEjer.NewRow();

                                loRowPagareEjer["pagare"] = cNumeroPagare;
                                loRowPagareEjer[this._CampoClavePagare] = cClient;
                                loRowPagareEjer["ejercicio"] = cEjercicio;
                                loRowPagareEjer["bdejercicio"] = cDBEjercicio;
                                loRowPagareEjer["borrar"] = false;
                                loRowPagareEjer["marcar"] = true;

                                this._PagaresEnOtrosEjer.Rows.Add(loRowPagareEjer);
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            // Commits the `sel` changes so the unselected rows no longer show as modified.
            if (lCambios)
            {
                this._Pagares.AcceptChanges();
            }

            return lContinuar;
        }

        /// <summary>
        /// Empty in this class; printing is left to overrides.
        /// </summary>
        public virtual void _ShowPrint()
        {
        }


        /// <summary>
        /// Guarda en un dt los asientos de los pagares actualizados, para luego mostrar la vista previa del asiento.
        /// </summary>
        public bool _ObtenerDtAsientosGenerados(out DataTable ldtAsientosGenerados)
        {
            string cCuentasDebe = "";
            string cCuentasHaber = "";
            string cCuentas = "";

            this._Error_Message = "";
            // An empty identifier list returns true with a table that has no columns, so callers
            // should not rely on the columns existing in that case.
            ldtAsientosGenerados = new DataTable();

            if (this._AsisAsientosGenerados.Count == 0)
            {
                return true;
            }

            // Each row gives a column name, its type, its length and a flag for
            // `DBfunctions._Crear_DtTable`. The 500 length for `cuentas` matches the truncation
            // below.
            object[,] paramtablas = {{"empresa","string",2,"Y"},
                                    {"numero", "int", 10,"Y"},
                                    {"fecha", "datetime", 10, "Y"},
                                    {"cuentas", "string", 500, "Y"},
                                    {"importe", "decimal", 10, "Y"},
                                    {"asi", "string", 20, "Y"}};
            ldtAsientosGenerados = DBfunctions._Crear_DtTable(paramtablas);
            ldtAsientosGenerados.Columns["empresa"].Caption = "Empresa";
            ldtAsientosGenerados.Columns["numero"].Caption = "Número asiento";
            ldtAsientosGenerados.Columns["fecha"].Caption = "Fecha";
            ldtAsientosGenerados.Columns["cuentas"].Caption = "Cuentas Debe/Haber";
            ldtAsientosGenerados.Columns["importe"].Caption = "Importe total asiento";

            foreach (string file in this._AsisAsientosGenerados)
            {
                Asientos loAsiento = new Asientos(file);
                // Entries that reload with number 0 or with no lines are left out of the preview.
                if (loAsiento._Numero != 0 && loAsiento._Lineas.Count > 0)
                {
                    DataRow rowTemporal = ldtAsientosGenerados.NewRow();
                    rowTemporal["empresa"] = this._cEmpresa;
                    rowTemporal["numero"] = loAsiento._Numero;
                    rowTemporal["fecha"] = loAsiento._Fecha;
                    rowTemporal["asi"] = file;

                    cCuentasDebe = "";
                    cCuentasHaber = "";
                    cCuentas = "";

                    // Lines with a non-zero debit are listed on the left and lines with a non-zero
                    // credit on the right. For debit accounts 430 and 572 and credit account 400,
                    // the result is "430, 572 / 400".
                    foreach (AsientosLinea loLinea in loAsiento._Lineas)
                    {
                        if (loLinea._Debe != 0)
                        {
                            cCuentasDebe = cCuentasDebe + loLinea._Cuenta + ", ";
                        }
                        if (loLinea._Haber != 0)
                        {
                            cCuentasHaber = cCuentasHaber + loLinea._Cuenta + ", ";
                        }
                    }

                    //eliminamos última coma, si la hay
                    cCuentasDebe = cCuentasDebe.Trim();
                    // `Trim` first removes the trailing space after ", " so the comma becomes the
                    // last character and can be cut.
                    cCuentasHaber = cCuentasHaber.Trim();
                    if (cCuentasDebe.Substring(cCuentasDebe.Length - 1, 1) == ",")
                    {
                        cCuentasDebe = cCuentasDebe.Substring(0, cCuentasDebe.Length - 1);
                    }
                    if (cCuentasHaber.Substring(cCuentasHaber.Length - 1, 1) == ",")
                    {
                        cCuentasHaber = cCuentasHaber.Substring(0, cCuentasHaber.Length - 1);
                    }

                    cCuentas = cCuentasDebe + " / " + cCuentasHaber;
                    // Keeps the text within the 500-character column length.
                    if (cCuentas.Length >= 500)
                    {
                        cCuentas = cCuentas.Substring(0, 500);
                    }

                    rowTemporal["cuentas"] = cCuentas;
                    // Shows the total debit, and falls back to the total credit when the debit
                    // total is zero.
                    rowTemporal["importe"] = loAsiento._TotalDebe != 0 ? loAsiento._TotalDebe : loAsiento._TotalHaber;
                    ldtAsientosGenerados.Rows.Add(rowTemporal);
                }
            }

            // `ToTable` builds a new table in `numero` order and replaces the out reference. The
            // `asi` column keeps each entry's identifier so the preview can open it.
            var dView = ldtAsientosGenerados.DefaultView;
            dView.Sort = ("numero");
            ldtAsientosGenerados = dView.ToTable();

            return true;
        }
        #endregion
    }
}
