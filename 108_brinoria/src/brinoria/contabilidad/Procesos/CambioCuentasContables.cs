/*
 * Replaces one ledger account code with another across the shared COMUNES database, each
 * fiscal-year database listed in EJERCICI and each cached module. _Process drives the run: it
 * builds the database list, validates both accounts year by year, then Revisar_Cuentas reads each
 * database's CONFIG table to find the tables and columns that hold account codes. PrepararCambios
 * counts, for each of those columns, the rows that hold either account. Columns to rename are
 * gathered in _dtDB_CURCAMBIOS and columns to delete from in _dtDB_CURBORRAR.
 * Realizar_Cambio_Cuentas renames inside one transaction, commits or rolls back, and then removes
 * the old account if asked. The fields are shared state that each run resets, so the methods only
 * work in that order.
 */
using Microsoft.Win32;
using brinoria.db;
using brinoria.formul;
using brinoria.images;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.listados;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.objetos;
using System.Drawing;
using brinoria.formul.Forms;
using System.Diagnostics.CodeAnalysis;
using brinoria.@global;
using QueryParams = brinoria.db.DB.QueryParams;

namespace brinoria.contabilidad.Procesos
{
    /// <summary>
    /// Runs as a list-style process: the base class supplies the _Filtros and option values, the
    /// progress observers in _lisObservadores and the success and error message fields that
    /// _Process and _Valid set.
    /// </summary>
    [SuppressMessage("Major Bug", "S4581:\"new Guid()\" should not be used", Justification = "Tipado clase Sage utilizado en esta versión.")]
    [SuppressMessage("Major Bug", "S3220:Method calls should not resolve ambiguously to overloads with \"params\"", Justification = "Revisado funcionamiento correcto")]
    public class CambioCuentasContables : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// Account being replaced, read from the CuentaUnico filter; it is read both in _Valid and
        /// again in _Process.
        /// </summary>
        string _cCuentaActual = string.Empty;
        /// <summary>
        /// Account that takes its place, read from the Cuenta1Unico filter; it must already exist
        /// in every year where the current account exists.
        /// </summary>
        string _cCuentaNueva = string.Empty;
        /// <summary>
        /// Set by PrepararCambios when any configured column holds at least one row with the
        /// current account; _Process then asks for confirmation before changing anything.
        /// </summary>
        bool _lTieneCambios = false;
        /// <summary>
        /// True when the current account is marked SECUNDARIA='S' in a year's CUENTAS and the new
        /// one is not; after commit the new account is then flagged 'S' in every GESTION database.
        /// </summary>
        bool _lTieneAnaliticas = false;
        /// <summary>
        /// Company code used to filter MESES when looking for closed periods; it is read once, when
        /// the object is created.
        /// </summary>
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Standard VAT and withholding accounts. _Valid compares their first four characters with
        /// the current account to decide whether the new account must share that four-character
        /// prefix.
        /// </summary>
        string _cCtaStdIvaSopor = Convert.ToString(EW_GLOBAL._GetVariable("wc_ivasop"));
        string _cCtaStdIvaReper = Convert.ToString(EW_GLOBAL._GetVariable("wc_ivarep"));
        string _cCtaStdRetSopor = Convert.ToString(EW_GLOBAL._GetVariable("wc_retsopor"));
        string _cCtaStdRetReper = Convert.ToString(EW_GLOBAL._GetVariable("wc_retreper"));
        /// <summary>
        /// When set, the old account's rows are deleted after the rename, and SN_CUENTAS and
        /// PROVEEDAUT get their special handling.
        /// </summary>
        bool _lEliminarCuentaActual = false;
        /// <summary>
        /// When set, only the active fiscal year is loaded, and the rename is refused if any
        /// non-GESTION database still holds the current account.
        /// </summary>
        bool _lAplicarEjercicioActual = false;
        /// <summary>
        /// Rows of COMUNES.EJERCICI (columns any, conexion and others); filled by
        /// InicializarDatatables and read again by ValidarCuentas and by the e-invoice step.
        /// </summary>
        DataTable _dtEjercicios = new DataTable();
        /// <summary>
        /// One row per database to scan: columns nombre (alias passed to DB.SQLDatabase),
        /// nombre_real, modulo and tipo (COMUNES, GESTION or a module key).
        /// </summary>
        DataTable _dtBD = new DataTable();
        /// <summary>
        /// CONFIG rows for the database being scanned. Revisar_Cuentas overwrites it for each
        /// database, and PrepararCambios fills its cantidad, cantidadR and exito columns in place.
        /// </summary>
        DataTable _dtBD_CURCONFIG = new DataTable();
        /// <summary>
        /// Null until the first non-empty batch arrives, so the first batch is copied and later
        /// batches are merged in.
        /// </summary>
        DataTable _dtDB_CURBORRAR = new DataTable();
        /// <summary>
        /// Columns to rename, accumulated over all databases; it is also the source of the
        /// incidence grid when the rename fails.
        /// </summary>
        DataTable _dtDB_CURCAMBIOS = new DataTable();
        /// <summary>
        /// Entry point. Returns false only when validation fails. A refused or failed rename still
        /// returns true, and its outcome is shown in the incidence grid instead of an error.
        /// </summary>
        public override bool _Process()
        {
            // Clears the outcome messages from any earlier run on the same instance.
            _CerrarForm = false;
            _cProcessSuccessful_Message = "";
            _Error_Message = "";

            // Both flags carry over between runs on the same instance, so they are reset before
            // Revisar_Cuentas and ValidarCuentas can set them again.
            _lTieneCambios = false;
            _lTieneAnaliticas = false;
            // Defaults to Yes, so the rename proceeds without asking when no rows for the current
            // account were found.
            DialogResult lwProcesar_Piezas = DialogResult.Yes;

            // The options are read before InicializarDatatables, which needs
            // _lAplicarEjercicioActual to decide whether to load every fiscal year or only the
            // active one.
            _lEliminarCuentaActual = _Opcion_Logico("lEliminarcuentaactu");
            _lAplicarEjercicioActual = _Opcion_Logico("lAplicarsoloeneleje");

            _cCuentaActual = _Filtros["CuentaUnico"].ToString();
            _cCuentaNueva = _Filtros["Cuenta1Unico"].ToString();

            // Also nulls both accumulators, so the accumulated data of a previous run cannot leak
            // into this one.
            InicializarDatatables();

            if (!ValidarCuentas())
            {
                return false;
            }

            // Fills _dtDB_CURCAMBIOS and _dtDB_CURBORRAR and sets _lTieneCambios; it reports
            // progress to the observers from 1 up to about 100.
            Revisar_Cuentas();

            if (_lTieneCambios)
            {
                lwProcesar_Piezas = FUNCTIONS._MessageBox("La nueva cuenta contable contiene información adicional relacionada." + Environment.NewLine + "¿Desea continuar el cambio de cuenta?", "Cambio de cuentas contables", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }

            if (lwProcesar_Piezas == DialogResult.Yes)
            {
                // Realizar_Cambio_Cuentas has already shown its own message box when it returns
                // false; this branch adds the per-column detail.
                if (Realizar_Cambio_Cuentas())
                {
                    _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";
                }
                else
                {
                    // Works on a copy so the accumulated table keeps its internal columns, then
                    // gives readable captions and drops the connection and counter columns that
                    // mean nothing to the user.
                    DataTable dtIncidencias = _dtDB_CURCAMBIOS.Copy();
                    dtIncidencias.Columns["basedatos"].Caption = "Base de datos";
                    dtIncidencias.Columns["tabla"].Caption = "Tabla";
                    dtIncidencias.Columns["campo"].Caption = "Campo";
                    dtIncidencias.Columns["descripcion"].Caption = "Descripción";
                    dtIncidencias.Columns["cantidad"].Caption = "Nº Registros";
                    dtIncidencias.Columns["exito"].Caption = "Realizado";
                    dtIncidencias.Columns.Remove("DB");
                    dtIncidencias.Columns.Remove("FICHERO");
                    dtIncidencias.Columns.Remove("NOMBRE");
                    dtIncidencias.Columns.Remove("CONEXION");
                    dtIncidencias.Columns.Remove("CANTIDADR");

                    // Read-only grid with only a Salir button, so the user can inspect each
                    // column's "exito" value (SI, NO) but cannot act on it.
                    new brinoria.formul.Forms.Seleccionar
                    {
                        _Width = 1024,
                        _Height = 400,
                        _Solo_lectura = true,
                        _Boto_Aceptar = false,
                        _Redimensionable = false,
                        _Texto_Cancelar = "Salir",
                        _DataTable = dtIncidencias,
                        _Titulo = "Incidencias en el proceso de cambio de cuentas contables"
                    }._ShowDialog();
                }
            }

            return true;
        }

        /// <summary>
        /// Adjusts option controls after the base class sets default values: the checkbox caption
        /// shows the active fiscal year, and the info button gets an icon and a click handler.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // Checks each control key first, because the option controls on the form may not all
            // be present.
            if (toControlsOpciones.ContainsKey("chAplicarsoloeneleje"))
                ((ewcheckbox)toControlsOpciones["chAplicarsoloeneleje"]).Text = "Aplicar solo en el ejercicio activo (" + DB.Ejercicio_EW + ")";

            if (toControlsOpciones.ContainsKey("ewbutton"))
            {
                ewbutton ewbuttonInfo = (ewbutton)toControlsOpciones["ewbutton"];
                ewbuttonInfo.Image = brinoria.images.Properties.Resources.info_16;
                ewbuttonInfo.ImageAlign = ContentAlignment.MiddleLeft;
                ewbuttonInfo.Width = 100;
                // The handler is attached each time this method runs on the same controls.
                ewbuttonInfo.Click += new EventHandler(Ewbutton_Info_Click);
            }
        }

        /// <summary>
        /// Pre-run checks on filter values only; nothing here touches the per-year databases, which
        /// ValidarCuentas examines later from _Process.
        /// </summary>
        public override bool _Valid()
        {
            if (!(_Filtros.ContainsKey("CuentaUnico")))
            {
                _Error_Message = "No se ha indicado la cuenta actual.";
                return false;
            }

            if (!(_Filtros.ContainsKey("Cuenta1Unico")))
            {
                _Error_Message = "No se ha indicado la cuenta nueva.";
                return false;
            }

            // Copies both filters into the fields now, so the prefix checks below can compare them
            // before _Process reads them again.
            _cCuentaActual = _Filtros["CuentaUnico"].ToString();
            _cCuentaNueva = _Filtros["Cuenta1Unico"].ToString();

            if (_cCuentaActual == _cCuentaNueva)
            {
                _Error_Message = "La cuenta nueva no puede ser la misma que la cuenta actual.";
                return false;
            }

            // For client or supplier accounts the first three characters must match; for example
            // 43000001 to 43000025 passes, but 43000001 to 44000001 is rejected. Both codes are
            // assumed to be at least three characters long.
            if (FUNCTIONS._Es_Cliente(_cCuentaActual) || FUNCTIONS._Es_Proveedor(_cCuentaActual))
            {
                if (_cCuentaActual.Substring(0, 3) != _cCuentaNueva.Substring(0, 3))
                {
                    _Error_Message = "La cuenta nueva debe pertenecer al mismo nivel 3 que la cuenta actual.";
                    return false;
                }
            }

            // If the current account shares its first four characters with any of the four
            // standard VAT or withholding accounts, the new account must keep that four-character
            // prefix too.
            if (_cCuentaActual.Substring(0, 4) == _cCtaStdIvaSopor.Substring(0, 4) || _cCuentaActual.Substring(0, 4) == _cCtaStdIvaReper.Substring(0, 4) || _cCuentaActual.Substring(0, 4) == _cCtaStdRetSopor.Substring(0, 4) || _cCuentaActual.Substring(0, 4) == _cCtaStdRetReper.Substring(0, 4))
            {
                if (_cCuentaActual.Substring(0, 4) != _cCuentaNueva.Substring(0, 4))
                {
                    _Error_Message = "La cuenta nueva debe pertenecer al mismo nivel 4 que la cuenta actual.";
                    return false;
                }
            }

            // Only the current session may be connected to the shared database; a count above 1
            // blocks the process.
            if (brinoria.usuario.Usuario._This._UsuariosConectados(DB.DbComunes.Trim()) > 1)
            {
                _Error_Message = "Hay otros usuarios conectados a Sage50.";
                return false;
            }

            return base._Valid();
        }

        /// <summary>
        /// Checks each fiscal year in _dtEjercicios and also sets _lTieneAnaliticas. Returns false
        /// when the new account is missing from a year that has the current one, when the current
        /// account has exported or locked entries, or when the user declines to continue over
        /// closed periods.
        /// </summary>
        private bool ValidarCuentas()
        {
            bool lrValidar = true;
            string lcBdConex = string.Empty;

            DataTable cur = new DataTable();
            DataTable curCUENTAS = new DataTable();
            DataTable curCUENTAS_GES = new DataTable();
            StringBuilder lcCadBD = new StringBuilder();
            StringBuilder lcCadBD2 = new StringBuilder();

            foreach (DataRow ejer in _dtEjercicios.Rows)
            {
                // The "any" column is the alias used as the connection name; years with a blank
                // value skip the account checks.
                lcBdConex = ejer.Field<string>("any").TrimEnd();

                if (!string.IsNullOrWhiteSpace(lcBdConex))
                {
                    var cSql = " SELECT * FROM " + (DB.SQLDatabase(lcBdConex, "CUENTAS")) +
                                " WHERE CODIGO = " + DB.SQLString(_cCuentaActual);
                    // The same cur table is reused for both lookups, so after the second query it
                    // holds only the new account's rows.
                    DB.SQLExec(cSql, ref cur);

                    if (cur.Rows.Count > 0)
                    {
                        cSql = " SELECT * FROM " + (DB.SQLDatabase(lcBdConex, "CUENTAS")) +
                                    " WHERE CODIGO = " + DB.SQLString(_cCuentaNueva);
                        DB.SQLExec(cSql, ref cur);

                        // The new account must exist in every year where the current account
                        // exists, because the rename only rewrites references to it and never
                        // creates the account itself.
                        if (cur.Rows.Count == 0)
                        {
                            FUNCTIONS._MessageBox("La cuenta nueva no existe en el ejercicio " + lcBdConex + "." + Environment.NewLine + "Debe existir la cuenta en todos los ejercicios.",
                                "Cambio de cuentas contables", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            lrValidar = false;
                            break;
                        }

                        // Years with closed periods only lead to a warning, collected in lcCadBD;
                        // years with locked or exported entries, collected in lcCadBD2, stop the
                        // process.
                        if (Revisar_Periodo_Cerrado(lcBdConex)) lcCadBD.AppendLine(lcBdConex);
                        if (Revisar_Asiento_Bloqueado(lcBdConex)) lcCadBD2.AppendLine(lcBdConex);
                    }
                }

                // This check sits inside the year loop, so the loop stops as soon as any year has
                // been added to lcCadBD2.
                if (lcCadBD2.Length > 0)
                {
                    FUNCTIONS._MessageBox("La cuenta actual ha sido exportada en los siguientes ejercicios:" +
                        Environment.NewLine + Environment.NewLine + lcCadBD2.ToString() + Environment.NewLine,
                        "Cambio de cuentas contables", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                    lrValidar = false;
                    break;
                }

                if (lrValidar && lcCadBD.Length > 0)
                {
                    // The user's answer replaces lrValidar: Yes keeps it true and No makes it
                    // false.
                    lrValidar = FUNCTIONS._MessageBox("La cuenta actual existe en un periodo contable cerrado de los siguientes ejercicios:" +
                        Environment.NewLine + Environment.NewLine + lcCadBD.ToString() +
                        Environment.NewLine + "¿Desea continuar con el proceso y cambiar la cuenta de todos modos?",
                        "Cambio de cuentas contables", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
                }

                // Once a year shows the current account as secondary (SECUNDARIA='S') while the
                // new one is not, the flag stays true and later years are not queried again.
                if (!_lTieneAnaliticas)
                {
                    var cSql = " SELECT CODIGO FROM " + (DB.SQLDatabase(lcBdConex, "CUENTAS")) +
                        " WHERE CODIGO = " + DB.SQLString(_cCuentaActual) + " AND SECUNDARIA='S' ";

                    DB.SQLExec(cSql, ref curCUENTAS);
                    if (curCUENTAS.Rows.Count > 0)
                    {

                        cSql = " SELECT CODIGO FROM " + (DB.SQLDatabase(lcBdConex, "CUENTAS")) +
                            " WHERE CODIGO = " + DB.SQLString(_cCuentaNueva) + " AND SECUNDARIA='S' ";

                        DB.SQLExec(cSql, ref curCUENTAS_GES);
                        if (curCUENTAS_GES.Rows.Count == 0)
                        {
                            _lTieneAnaliticas = true;
                        }
                    }


                }
            }

            return lrValidar;
        }

        /// <summary>
        /// Returns true when the year database has at least one MESES row with cerrado = 1 for the
        /// current company. The check covers the company's periods, not the account.
        /// </summary>
        private bool Revisar_Periodo_Cerrado(string tcConexion)
        {
            string lcSql = string.Empty;
            bool lrPeriodoCerrado = false;
            DataTable curMeses = new DataTable();

            lcSql = "select COUNT(*) as contador from " + DB.SQLDatabase(tcConexion, "MESES") + " WHERE cerrado = 1 and empresa = " + DB.SQLString(_cEmpresa);
            DB.SQLExec(lcSql, ref curMeses);
            // A null table or a missing row counts as "not closed".
            if (curMeses != null && curMeses.Rows.Count > 0)
            {
                if (Convert.ToDecimal(curMeses.Rows[0]["contador"]) > 0)
                {
                    lrPeriodoCerrado = true;
                }
            }
            return lrPeriodoCerrado;
        }

        /// <summary>
        /// Returns true when the current account has entries with ISV = 1 in that year's ASIENTOS
        /// or, when the PORTALCLI module is active, entries whose guid appears in that module's
        /// ASI_EXPORT table.
        /// </summary>
        private bool Revisar_Asiento_Bloqueado(string tcConexion)
        {
            string lcSql = string.Empty;
            bool lrAsiBloqueado = false;
            DataTable curAsientos = new DataTable();

            lcSql = "select COUNT(*) as contador from " + DB.SQLDatabase(tcConexion, "ASIENTOS") + " WHERE ISV = 1 and CUENTA = " + DB.SQLString(_cCuentaActual);
            DB.SQLExec(lcSql, ref curAsientos);

            if (curAsientos != null && curAsientos.Rows.Count > 0)
            {
                if (Convert.ToDecimal(curAsientos.Rows[0]["contador"]) > 0)
                {
                    lrAsiBloqueado = true;
                }
            }

            // The second query runs only when the first found nothing, so a locked entry avoids
            // the cross-database join.
            if (!lrAsiBloqueado && EW_GLOBAL._ModuloActivo("PORTALCLI"))
            {
                lcSql = "select COUNT(*) as contador from " + DB.SQLDatabase(tcConexion, "ASIENTOS") + " a" +
                              " INNER JOIN " + DB.SQLDatabase("PORTALCLI", "ASI_EXPORT") + " b ON a.guid = b.asi" +
                              " WHERE a.CUENTA = " + DB.SQLString(_cCuentaActual);
                DB.SQLExec(lcSql, ref curAsientos);

                if (curAsientos != null && curAsientos.Rows.Count > 0)
                {
                    if (Convert.ToDecimal(curAsientos.Rows[0]["contador"]) > 0)
                    {
                        lrAsiBloqueado = true;
                    }
                }
            }


            return lrAsiBloqueado;
        }

        /// <summary>
        /// Builds the work lists. For each database in _dtBD it loads the CONFIG rows whose CLAVE
        /// is CUENTAS (one row per table and column holding account codes), lets PrepararCambios
        /// count matches, then copies the relevant rows into the two accumulators.
        /// </summary>
        private void Revisar_Cuentas()
        {
            string lcSql = string.Empty;
            DataRow[] curDELETE;
            DataTable dtIncidencias = new DataTable();

            int lnProgres = 0;
            int lnCPT = 0;
            // _dtBD always holds the COMUNES row, so the divisor is at least 1. With 4 databases
            // each step adds 24.875: step 1 reports 25, step 2 reports 50 (49.75 rounded), and
            // step 4 reports about 100.
            decimal lnPTotal = (decimal)99.5 / _dtBD.Rows.Count;

            _lisObservadores.ForEach(loEle => loEle.OnStart());
            _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", 1, "")));

            #region "Construir datatable"
            foreach (DataRow BD in _dtBD.Rows)
            {
                lnCPT += 1;
                lnProgres = Convert.ToInt32(lnCPT * lnPTotal);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));

                // Non-module rows (COMUNES and the fiscal years) read their column list from
                // COMUNES.CONFIG filtered by tipo; modules read it from their own CONFIG, filtered
                // by the module name.
                if (!BD.Field<bool>("modulo"))
                {

                    // The constant columns cantidad, CANTIDADR and exito ('NO') are placeholders
                    // that PrepararCambios overwrites. CONEXION carries the alias that later
                    // statements pass to DB.SQLDatabase.
                    lcSql = " SELECT " + DB.SQLString(BD.Field<string>("nombre_real")) + " AS basedatos, c.fichero as tabla, c.nombre AS campo" +
                            ", C.DB, C.FICHERO, C.NOMBRE, D.DEFINICION AS descripcion, " + DB.SQLString(BD.Field<string>("nombre")) + " AS CONEXION, " +
                            "0 AS cantidad, 0 AS CANTIDADR," +
                            "'NO' AS exito " +
                        "FROM " + (DB.SQLDatabase("COMUNES", "CONFIG")) + " C " +
                        "LEFT OUTER JOIN " + (DB.SQLDatabase("COMUNES", "DBF_MS")) + " D ON RTRIM(LTRIM(C.FICHERO)) = RTRIM(LTRIM(D.TABLA)) " +
                        "WHERE RTRIM(LTRIM(C.CLAVE)) = 'CUENTAS' AND RTRIM(LTRIM(C.DB)) = " + DB.SQLString(BD.Field<string>("tipo")) +
                        "   ORDER BY C.DB,C.FICHERO,C.NOMBRE";
                }
                else if (DB.SQLExisteTabla("DBF_MS", BD.Field<string>("nombre_real")))
                {
                    lcSql = " SELECT " + DB.SQLString(BD.Field<string>("nombre_real")) + " AS basedatos, c.fichero as tabla, c.nombre AS campo" +
                            ", C.DB, C.FICHERO, C.NOMBRE, D.DEFINICION AS descripcion, " + DB.SQLString(BD.Field<string>("nombre")) + " AS CONEXION, " +
                            "0 AS cantidad, 0 AS CANTIDADR," +
                            "'NO' AS exito " +
                        "FROM " + (DB.SQLDatabase(BD.Field<string>("nombre"), "CONFIG")) + " C " +
                        "LEFT OUTER JOIN " + (DB.SQLDatabase(BD.Field<string>("nombre"), "DBF_MS")) + " D ON RTRIM(LTRIM(C.FICHERO)) = RTRIM(LTRIM(D.TABLA)) " +
                        "WHERE RTRIM(LTRIM(C.CLAVE)) = " + DB.SQLString("CUENTAS") + " AND RTRIM(LTRIM(C.DB)) = " + DB.SQLString(BD.Field<string>("nombre")) +
                        "   ORDER BY C.FICHERO,C.NOMBRE ";
                }
                else
                {
                    // Without a DBF_MS table the table name itself is used as the description.
                    lcSql = " SELECT " + DB.SQLString(BD.Field<string>("nombre_real")) + " AS basedatos, c.fichero as tabla, c.nombre AS campo" +
                            ", C.DB, C.FICHERO, C.NOMBRE, C.FICHERO AS descripcion, " + DB.SQLString(BD.Field<string>("nombre")) + " AS CONEXION, " +
                            "0 AS cantidad, 0 AS CANTIDADR," +
                            "'NO' AS exito " +
                        "FROM " + (DB.SQLDatabase(BD.Field<string>("nombre"), "CONFIG")) + " C " +
                        "WHERE RTRIM(LTRIM(C.CLAVE)) = " + DB.SQLString("CUENTAS") + " AND RTRIM(LTRIM(C.DB)) = " + DB.SQLString(BD.Field<string>("nombre")) +
                        "   ORDER BY C.FICHERO,C.NOMBRE ";
                }

                // Replaces _dtBD_CURCONFIG completely for this database, so PrepararCambios only
                // sees the current database's columns.
                DB.SQLExec(lcSql, ref _dtBD_CURCONFIG);

                PrepararCambios();


                // Any column holding the current account (cantidad) or the new one (cantidadR) is
                // queued for the rename step and shown in the incidence list.
                curDELETE = _dtBD_CURCONFIG.Select("cantidad > 0 OR cantidadR > 0");

                if (curDELETE.Count() > 0)
                {
                    dtIncidencias = curDELETE.CopyToDataTable();
                    CURCAMBIOS_Acumular(dtIncidencias);
                }

                // Deletion candidates are columns that already hold the new account or that the
                // Filtrar_ methods excluded from renaming (exito 'CM').
                if (_lEliminarCuentaActual)
                {
                    curDELETE = _dtBD_CURCONFIG.Select("cantidadR > 0 or exito = 'CM' ");

                    if (curDELETE.Count() > 0)
                    {
                        dtIncidencias = curDELETE.CopyToDataTable();
                        CURBORRAR_Acumular(dtIncidencias);
                    }
                }
            }

            #endregion

            // Signals the observers that scanning is finished; Realizar_Cambio_Cuentas starts a
            // new progress cycle.
            _lisObservadores.ForEach(loEle => loEle.OnCompleted());
        }

        /// <summary>
        /// Appends a batch of rows to _dtDB_CURCAMBIOS: the first batch is copied whole and later
        /// non-empty batches are merged through DBfunctions.SQLUnionDatatable. A null batch is
        /// ignored.
        /// </summary>
        private void CURCAMBIOS_Acumular(DataTable tdtDataTable)
        {
            if (tdtDataTable != null)
            {
                // The accumulator is null only before the first batch of a run, because
                // InicializarDatatables nulls it.
                if (_dtDB_CURCAMBIOS == null) _dtDB_CURCAMBIOS = tdtDataTable.Copy();
                else
                {
                    if (tdtDataTable.Rows.Count > 0)
                    {
                        DBfunctions.SQLUnionDatatable(ref _dtDB_CURCAMBIOS, tdtDataTable);
                    }
                }
            }
        }

        /// <summary>
        /// Same accumulation pattern as CURCAMBIOS_Acumular, feeding the post-commit deletion list.
        /// </summary>
        private void CURBORRAR_Acumular(DataTable tdtDataTable)
        {
            if (tdtDataTable != null)
            {
                if (_dtDB_CURBORRAR == null) _dtDB_CURBORRAR = tdtDataTable.Copy();
                else
                {
                    if (tdtDataTable.Rows.Count > 0)
                    {
                        DBfunctions.SQLUnionDatatable(ref _dtDB_CURBORRAR, tdtDataTable);
                    }
                }
            }
        }

        /// <summary>
        /// For each CONFIG row of the current database, decides whether the column takes part in
        /// the rename and, if so, counts the rows that hold the new account (cantidadR) and the
        /// current account (cantidad) in that table.
        /// </summary>
        private void PrepararCambios()
        {
            string lcSql = string.Empty;
            string tcConexion = string.Empty;
            string tcFichero = string.Empty;
            string tcCampo = string.Empty;
            bool lrRealizar = false;
            int lnCantidad = 0;
            int lnCantidadR = 0;

            foreach (DataRow _fila in _dtBD_CURCONFIG.Rows)
            {
                // Values are trimmed and upper-cased so the switch statements in the Filtrar_
                // methods and in Realizar_Cambio_Cuentas match regardless of how CONFIG stores
                // them.
                tcConexion = _fila.Field<string>("conexion").Trim().ToUpper();
                tcFichero = _fila.Field<string>("fichero").Trim().ToUpper();
                tcCampo = _fila.Field<string>("nombre").Trim().ToUpper();
                lrRealizar = true;
                lnCantidad = 0;
                lnCantidadR = 0;

                // Client accounts go through the client filter and then the general one; if the
                // first marks the row 'CM', the second is not called.
                if (FUNCTIONS._Es_Cliente(_cCuentaActual))
                {
                    lrRealizar = Filtrar_Clientes(tcFichero, tcCampo, _fila);
                    if (lrRealizar)
                    {
                        lrRealizar = Filtrar_Cuentas(tcFichero, tcCampo, _fila);
                    }
                }

                if (FUNCTIONS._Es_Proveedor(_cCuentaActual))
                {
                    lrRealizar = Filtrar_Proveedores(tcFichero, tcCampo, _fila);
                    if (lrRealizar)
                    {
                        lrRealizar = Filtrar_Cuentas(tcFichero, tcCampo, _fila);
                    }
                }

                // Accounts that are neither client nor supplier go only through the general
                // filter.
                if (!FUNCTIONS._Es_Cliente(_cCuentaActual) && !FUNCTIONS._Es_Proveedor(_cCuentaActual))
                {
                    lrRealizar = Filtrar_Cuentas(tcFichero, tcCampo, _fila);
                }

                // Columns excluded by a filter keep cantidad 0 and cantidadR 0, so Revisar_Cuentas
                // never queues them for renaming.
                if (lrRealizar)
                {
                    DataTable curCambioReg = new DataTable();
                    // The column name comes from CONFIG and is placed directly in the WHERE
                    // clause; the account value is quoted through DB.SQLString.
                    lcSql = " SELECT * FROM " + (DB.SQLDatabase(tcConexion, tcFichero)) + " WHERE " + _fila.Field<string>("nombre").Trim() + " = " + DB.SQLString(_cCuentaNueva);
                    DB.SQLExec(lcSql, ref curCambioReg);
                    // A null result counts as zero rows.
                    if (curCambioReg != null) lnCantidadR = curCambioReg.Rows.Count; else lnCantidadR = 0;

                    DataTable cur = new DataTable();
                    lcSql = " SELECT * FROM " + (DB.SQLDatabase(tcConexion, tcFichero)) +
                            " WHERE " + _fila.Field<string>("nombre").Trim() + " = " + DB.SQLString(_cCuentaActual);
                    DB.SQLExec(lcSql, ref cur);
                    if (cur != null) lnCantidad = cur.Rows.Count; else lnCantidad = 0;

                    if (lnCantidad > 0)
                    {
                        _lTieneCambios = true;
                    }

                    // Written back into _dtBD_CURCONFIG, where the Select calls in Revisar_Cuentas
                    // read them.
                    _fila["cantidad"] = lnCantidad;

                    _fila["cantidadR"] = lnCantidadR;
                }
            }
        }

        /// <summary>
        /// Applies the queued changes. It refuses when only the active year is allowed but other
        /// databases are affected, renames each queued column inside one transaction, repairs
        /// e-invoice links, commits or rolls back, then flags analytics and deletes the old account
        /// outside that transaction.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool Realizar_Cambio_Cuentas()
        {
            string lcSql = string.Empty;
            string tcConexion = string.Empty;
            string tcFichero = string.Empty;
            string tcCampo = string.Empty;
            string tctipo = string.Empty;
            bool llRealizar = true;
            DataTable curFacturasEjerAnt = new DataTable();

            // A null list means no column held either account; the rename and commit are skipped,
            // but the deletion region below can still run.
            if (_dtDB_CURCAMBIOS != null)
            {
                // With the active-year-only option, any affected database other than GESTION with
                // rows of the current account blocks the whole change before the transaction
                // starts.
                if (_lAplicarEjercicioActual && _dtDB_CURCAMBIOS.Select("DB <> 'GESTION' and cantidad > 0").Count() > 0)
                {
                    FUNCTIONS._MessageBox("La cuenta contable actual tiene registros en bases de datos diferentes a la del ejercicio actual." + Environment.NewLine + "No se permite cambiar la cuenta contable.",
                    "Cambio de cuentas contables", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                    return false;
                }

                int lnProgres = 0;
                int lnCPT = 0;
                // _dtDB_CURCAMBIOS is only ever built from non-empty batches, so the divisor here
                // is at least 1.
                decimal lnPTotal = (decimal)99.5 / _dtDB_CURCAMBIOS.Rows.Count;

                _lisObservadores.ForEach(loEle => loEle.OnStart());
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", 1, "")));

                // Every rename, including the e-invoice fix below, runs in this transaction until
                // the commit or rollback after the loop.
                DB.SQLBegin();

                #region "Transacción cambio cuentas"
                foreach (DataRow row in _dtDB_CURCAMBIOS.Rows)
                {
                    lnCPT += 1;
                    lnProgres = Convert.ToInt32(lnCPT * lnPTotal);
                    _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));

                    tcConexion = row.Field<string>("conexion").Trim().ToUpper();
                    tcFichero = row.Field<string>("fichero").Trim().ToUpper();
                    tcCampo = row.Field<string>("nombre").Trim().ToUpper();

                    // Before IVAREPER or IVA_EXEN is renamed, the invoices carried over from the
                    // previous year (trasejant true) that use the current account are captured,
                    // because after the UPDATE they can no longer be found by the old code.
                    if (tcFichero == "IVAREPER" && tcCampo == "CUENTA")
                    {
                        var oParams = new List<QueryParams>();
                        oParams.Add(new QueryParams("@CuentaActual", _cCuentaActual, SqlDbType.NVarChar));

                        lcSql = "SELECT empresa, numfra as factura, asi" +
                            " FROM " + DB.SQLDatabase(tcConexion, "ivareper") +
                            " WHERE " + tcCampo + " = @CuentaActual AND trasejant=" + DB.SQLTrue();
                        DB.SQLExecParams(lcSql, ref curFacturasEjerAnt, oParams);
                    }
                    else if (tcFichero == "IVA_EXEN" && tcCampo == "CUENTA")
                    {
                        var oParams = new List<QueryParams>();
                        oParams.Add(new QueryParams("@CuentaActual", _cCuentaActual, SqlDbType.NVarChar));

                        lcSql = "SELECT empresa, factura as factura, asi" +
                            " FROM " + DB.SQLDatabase(tcConexion, "iva_exen") +
                            " WHERE " + tcCampo + " = @CuentaActual AND tipo=2 AND trasejant=" + DB.SQLTrue();
                        DB.SQLExecParams(lcSql, ref curFacturasEjerAnt, oParams);
                    }

                    // Rows that a filter excluded (exito 'CM') are skipped here.
                    if (row.Field<string>("exito") != "CM")
                    {
                        bool lnPROCESOCORRECTO = false;

                        switch (tcFichero)
                        {
                            case "SN_CUENTAS":

                                // SN_CUENTAS is not renamed. When the old account is to be
                                // deleted, its rows are flagged DELETED with the sync state reset;
                                // otherwise the row counts as done without changes.
                                if (_lEliminarCuentaActual)
                                {
                                    var queryParams = new List<QueryParams>();
                                    queryParams.Add(new QueryParams("@CuentaActual", _cCuentaActual, SqlDbType.NVarChar));

                                    lcSql = "UPDATE " + DB.SQLDatabase(tcConexion, tcFichero) +
                                " SET ESTADOSINC = 0, DELETED = " + DB.SQLTrue() + ", FECHASINC = NULL " +
                                " WHERE " + tcCampo + " = @CuentaActual";

                                    lnPROCESOCORRECTO = DB.SQLExecParams(lcSql, queryParams);
                                }
                                else
                                {
                                    lnPROCESOCORRECTO = true;
                                }
                                break;

                            // In OTRAS, for each row of the new account, the current account's row
                            // with the same PLANCONT, SECUNDARIA and SECNIVEL2 is deleted; the
                            // ELSE branch deletes nothing (WHERE 1 = 2).
                            case "OTRAS":

                                DataTable curOTRAS = new DataTable();

                                var queryParams2 = new List<QueryParams>();
                                queryParams2.Add(new QueryParams("@CuentaNueva", _cCuentaNueva, SqlDbType.NVarChar));

                                lcSql = "SELECT * FROM " + DB.SQLDatabase(tcConexion, tcFichero) + " WHERE CODIGO = @CuentaNueva";
                                lnPROCESOCORRECTO = DB.SQLExecParams(lcSql, ref curOTRAS, queryParams2);

                                foreach (DataRow curOTRASRow in curOTRAS.Rows)
                                {
                                    string lcPLANCONT = curOTRASRow.Field<string>("PLANCONT");
                                    string lcSECUNDARIA = curOTRASRow.Field<string>("SECUNDARIA");
                                    string lcSECNIVEL2 = curOTRASRow.Field<string>("SECNIVEL2");

                                    var queryParams3 = new List<QueryParams>();
                                    queryParams3.Add(new QueryParams("@CuentaNueva", _cCuentaNueva, SqlDbType.NVarChar));
                                    queryParams3.Add(new QueryParams("@CuentaActual", _cCuentaActual, SqlDbType.NVarChar));
                                    queryParams3.Add(new QueryParams("@PlanCont", lcPLANCONT, SqlDbType.NVarChar));
                                    queryParams3.Add(new QueryParams("@Secundaria", lcSECUNDARIA, SqlDbType.NVarChar));
                                    queryParams3.Add(new QueryParams("@SecNivel2", lcSECNIVEL2, SqlDbType.NVarChar));

                                    lcSql = " IF EXISTS " + Environment.NewLine +
                                      " ( SELECT * FROM " + DB.SQLDatabase(tcConexion, tcFichero) + " WHERE CODIGO = @CuentaNueva AND PLANCONT = @PlanCont AND SECUNDARIA = @Secundaria AND SECNIVEL2 = @SecNivel2 ) " + Environment.NewLine +
                                      " BEGIN " + Environment.NewLine +
                                      " DELETE FROM " + DB.SQLDatabase(tcConexion, tcFichero) + " WHERE CODIGO = @CuentaActual AND PLANCONT = @PlanCont AND SECUNDARIA = @Secundaria AND SECNIVEL2 = @SecNivel2" + Environment.NewLine +
                                      " END " + Environment.NewLine +
                                      " ELSE " + Environment.NewLine +
                                      " BEGIN" + Environment.NewLine +
                                      " DELETE FROM " + DB.SQLDatabase(tcConexion, tcFichero) + " WHERE 1 = 2 " +
                                      " END ";

                                    // Combined with &&, so once one statement fails the later ones
                                    // are no longer executed and the row stays failed.
                                    lnPROCESOCORRECTO = lnPROCESOCORRECTO && DB.SQLExecParams(lcSql, queryParams3);
                                }
                                break;

                            // FCCLIENTES copies the LETDEFVENC and LETDEFRENC values of the first
                            // row holding the current account onto the rows holding the new
                            // account; the current account's rows are left as they are.
                            case "FCCLIENTES":
                                DataTable curFCCLIENTES = new DataTable();

                                var queryParams4 = new List<QueryParams>();
                                queryParams4.Add(new QueryParams("@CuentaActual", _cCuentaActual, SqlDbType.NVarChar));

                                lcSql = "SELECT LETDEFVENC, LETDEFRENC FROM " + DB.SQLDatabase(tcConexion, tcFichero) + " WHERE " + tcCampo + " = @CuentaActual";
                                lnPROCESOCORRECTO = DB.SQLExecParams(lcSql, ref curFCCLIENTES, queryParams4);

                                // When the current account has no FCCLIENTES row, nothing is
                                // updated and the result of the SELECT decides success.
                                if (curFCCLIENTES != null && curFCCLIENTES.Rows.Count > 0)
                                {
                                    var ldLETDEFVENC = curFCCLIENTES.Rows[0]["LETDEFVENC"]?.ToString() ?? "";
                                    var ldLETDEFRENC = curFCCLIENTES.Rows[0]["LETDEFRENC"]?.ToString() ?? "";

                                    var queryParams5 = new List<QueryParams>();
                                    queryParams5.Add(new QueryParams("@LetDefRenc", ldLETDEFRENC, SqlDbType.NVarChar));
                                    queryParams5.Add(new QueryParams("@LetDefVenc", ldLETDEFVENC, SqlDbType.NVarChar));
                                    queryParams5.Add(new QueryParams("@CuentaNueva", _cCuentaNueva, SqlDbType.NVarChar));

                                    lcSql = "UPDATE " + DB.SQLDatabase(tcConexion, tcFichero) +
                                        " SET LETDEFRENC = @LetDefRenc, LETDEFVENC = @LetDefVenc" +
                                        " WHERE " + tcCampo + " = @CuentaNueva";
                                    lnPROCESOCORRECTO = lnPROCESOCORRECTO && DB.SQLExecParams(lcSql, queryParams5);
                                }
                                break;

                            // PROVEEDAUT is touched only when deletion is requested: rows already
                            // holding the new account are deleted first, then the current
                            // account's rows are renamed. The result of the first DELETE does not
                            // affect success.
                            case "PROVEEDAUT":
                                if (_lEliminarCuentaActual)
                                {
                                    var queryParams6 = new List<QueryParams>();
                                    queryParams6.Add(new QueryParams("@Proveedor", _cCuentaNueva, SqlDbType.NVarChar));

                                    lcSql = "delete from " + (DB.SQLDatabase(tcConexion, tcFichero)) +
                                  " where " + tcCampo + " = @Proveedor";

                                    DB.SQLExecParams(lcSql, queryParams6);

                                    var queryParams7 = new List<QueryParams>();
                                    queryParams7.Add(new QueryParams("@CuentaNueva", _cCuentaNueva, SqlDbType.NVarChar));
                                    queryParams7.Add(new QueryParams("@CuentaActual", _cCuentaActual, SqlDbType.NVarChar));

                                    lcSql = " UPDATE " + (DB.SQLDatabase(tcConexion, tcFichero)) +
                                                    "\r\n                                                    SET " + tcCampo + "  = @CuentaNueva" +
                                                    "\r\n                                                    WHERE " + tcCampo + " =  @CuentaActual";

                                    lnPROCESOCORRECTO = DB.SQLExecParams(lcSql, queryParams7);
                                }
                                else
                                {
                                    lnPROCESOCORRECTO = true;
                                }
                                break;

                            // Every other table gets a plain rename of the configured column from
                            // the current account to the new one.
                            default:
                                var queryParams8 = new List<QueryParams>();
                                queryParams8.Add(new QueryParams("@CuentaNueva", _cCuentaNueva, SqlDbType.NVarChar));
                                queryParams8.Add(new QueryParams("@CuentaActual", _cCuentaActual, SqlDbType.NVarChar));

                                lcSql = " UPDATE " + (DB.SQLDatabase(tcConexion, tcFichero)) +
                                " SET " + tcCampo + "  = @CuentaNueva" +
                                " WHERE " + tcCampo + " =  @CuentaActual";
                                lnPROCESOCORRECTO = DB.SQLExecParams(lcSql, queryParams8);

                                break;
                        }

                        // The outcome is stored per row as SI or NO, which the incidence grid in
                        // _Process shows. A failure does not stop the loop, but it makes
                        // llRealizar false, which leads to the rollback.
                        if (lnPROCESOCORRECTO)
                        {
                            row["exito"] = "SI";

                            // curFacturasEjerAnt is filled by the matching SELECT above for this
                            // same row, so these invoices belong to this table's database.
                            if (tcFichero == "IVAREPER" && tcCampo == "CUENTA" && curFacturasEjerAnt.Rows.Count > 0)
                            {
                                string lcWhere = tcCampo + " = " + DB.SQLString(_cCuentaNueva);

                                if (DB._oAliasDB.TryGetValue(tcConexion, out var lcBD_GESTION))
                                {
                                    // The alias registered for the connection is trimmed, cut to
                                    // its first eight characters and stripped of brackets before
                                    // being passed as the database name.
                                    lcBD_GESTION = lcBD_GESTION.Trim().Substring(0, 8);
                                    lcBD_GESTION = lcBD_GESTION.Replace("[", "").Replace("]", "");
                                    CONTABILIDAD._RevisarActualizRegIvaEjerAnterior(lcBD_GESTION, "IVAREPER", lcWhere, string.Empty, curFacturasEjerAnt);
                                }
                            }
                            if (tcFichero == "IVA_EXEN" && tcCampo == "CUENTA" && curFacturasEjerAnt.Rows.Count > 0)
                            {
                                string lcWhere = tcCampo + " = " + DB.SQLString(_cCuentaNueva);

                                if (DB._oAliasDB.TryGetValue(tcConexion, out var lcBD_GESTION))
                                {
                                    lcBD_GESTION = lcBD_GESTION.Trim().Substring(0, 8);
                                    lcBD_GESTION = lcBD_GESTION.Replace("[", "").Replace("]", "");
                                    CONTABILIDAD._RevisarActualizRegIvaEjerAnterior(lcBD_GESTION, "IVA_EXEN", lcWhere, string.Empty, curFacturasEjerAnt);
                                }
                            }
                        }
                        else
                        {
                            row["exito"] = "NO";
                            llRealizar = false;
                        }
                    }
                }

                // E-invoice step: runs only while everything so far has succeeded, when the
                // wl_einvoice setting is on and both accounts are client accounts.
                if (llRealizar && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice")) && (FUNCTIONS._Es_Cliente(_cCuentaActual) && FUNCTIONS._Es_Cliente(_cCuentaNueva)))
                {
                    string lcGuidCli_Actual = string.Empty;
                    string lcGuidCli_Nuevo = string.Empty;

                    foreach (DataRow ejer in _dtEjercicios.Rows)
                    {
                        string lcConexion = ejer.Field<string>("CONEXION").Trim();
                        if (!string.IsNullOrWhiteSpace(lcConexion))
                        {
                            // Each client's guid_id is looked up by its code in that year's
                            // clientes table; invoices found for the new code whose comperpkey
                            // still holds the old guid are repointed to the new guid.
                            lcGuidCli_Actual = Convert.ToString(DB.SQLValor("clientes", "codigo", _cCuentaActual, "guid_id", lcConexion));
                            lcGuidCli_Nuevo = Convert.ToString(DB.SQLValor("clientes", "codigo", _cCuentaNueva, "guid_id", lcConexion));

                            DataTable curFacturasVentas = new DataTable();
                            var queryParams9 = new List<QueryParams>();
                            queryParams9.Add(new QueryParams("@CuentaNueva", _cCuentaNueva, SqlDbType.NVarChar));
                            queryParams9.Add(new QueryParams("@GuidCliActual", lcGuidCli_Actual, SqlDbType.NVarChar));

                            lcSql = "SELECT c.empresa, c.factura, snf.comperpkey " +
                                 " FROM " + DB.SQLDatabase(lcConexion, "c_albven") + " c" +
                                 " INNER JOIN " + DB.SQLDatabase(lcConexion, "sn_cfacven") +
                                 " snf ON c.empresa = snf.empresa AND c.factura = snf.factura" +
                                 " INNER JOIN " + DB.SQLDatabase(lcConexion, "cuentas") +
                                 " cu ON c.cliente = cu.codigo" +
                                 " WHERE c.cliente = @CuentaNueva" +
                                 " AND snf.comperpkey = @GuidCliActual" +
                                 " AND c.factura != '' ";

                            DB.SQLExecParams(lcSql, ref curFacturasVentas, queryParams9);

                            string lcEmpresa = string.Empty;
                            string lcFactura = string.Empty;

                            foreach (DataRow fra in curFacturasVentas.Rows)
                            {
                                lcEmpresa = fra.Field<string>("empresa");
                                lcFactura = fra.Field<string>("factura");
                                var queryParams10 = new List<QueryParams>();
                                queryParams10.Add(new QueryParams("@GuidCliNuevo", lcGuidCli_Nuevo, SqlDbType.NVarChar));
                                queryParams10.Add(new QueryParams("@Empresa", lcEmpresa, SqlDbType.NVarChar));
                                queryParams10.Add(new QueryParams("@Factura", lcFactura, SqlDbType.NVarChar));
                                queryParams10.Add(new QueryParams("@GuidCliActual", lcGuidCli_Actual, SqlDbType.NVarChar));

                                lcSql = "UPDATE " + DB.SQLDatabase(lcConexion, "sn_cfacven") + " SET comperpkey = @GuidCliNuevo WHERE empresa = @Empresa AND factura = @Factura AND comperpkey = @GuidCliActual";

                                // A failed comperpkey update makes llRealizar false and so rolls
                                // back the whole transaction, renames included.
                                llRealizar = llRealizar && DB.SQLExecParams(lcSql, queryParams10);
                            }
                        }
                    }
                }

                _lisObservadores.ForEach(loEle => loEle.OnCompleted());
                #endregion

                #region "Commit o Rollback y actualizar analíticas"
                // All statements of the transaction are kept only when every one of them
                // succeeded; otherwise the rollback undoes them and the user is told the change is
                // not allowed.
                if (llRealizar)
                {
                    DB.SQLCommit();

                    // Runs after the commit: the new account is flagged SECUNDARIA='S' in every
                    // GESTION database, not only in the years where the current account had that
                    // flag.
                    if (_lTieneAnaliticas)
                    {
                        foreach (DataRow BD in _dtBD.Rows)
                        {
                            if (BD.Field<string>("tipo") == "GESTION")
                            {
                                var queryParams11 = new List<QueryParams>();
                                queryParams11.Add(new QueryParams("@CuentaNueva", _cCuentaNueva, SqlDbType.NVarChar));

                                lcSql = "UPDATE " + DB.SQLDatabase(BD.Field<string>("nombre"), "CUENTAS") +
                                       " SET SECUNDARIA = 'S'" +
                                       " WHERE CODIGO = @CuentaNueva";

                                DB.SQLExecParams(lcSql, queryParams11);
                            }
                        }
                    }
                }
                else
                {
                    DB.SQLRollback();
                    FUNCTIONS._MessageBox("La cuenta contable nueva genera incidencias con la integridad referencial de las bases de datos." + Environment.NewLine + "No se permite cambiar la cuenta contable.",
                    "Cambio de cuentas contables", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                #endregion
            }
            #region "Eliminar cuenta anterior"
            // Old-account deletion runs outside the transaction and only when the rename did not
            // fail; when nothing was queued for renaming, llRealizar is still true here.
            if (llRealizar && _lEliminarCuentaActual)
            {
                var queryParams12 = new List<QueryParams>();
                queryParams12.Add(new QueryParams("@CuentaActual", _cCuentaActual, SqlDbType.NVarChar));

                // MULTICAM in GESTION is cleared separately, counted first and then deleted.
                lcSql = "SELECT COUNT(*) AS CNT FROM " + DB.SQLDatabase("GESTION", "MULTICAM") +
                        " WHERE CODIGO = @CuentaActual";
                DataTable curMULTICAM = new DataTable();
                DB.SQLExecParams(lcSql, ref curMULTICAM, queryParams12);

                if (curMULTICAM != null && curMULTICAM.Rows.Count > 0 && Convert.ToInt32(curMULTICAM.Rows[0]["CNT"]) > 0)
                {
                    lcSql = "DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICAM") +
                        " WHERE CODIGO = @CuentaActual";
                    DB.SQLExecParams(lcSql, queryParams12);
                }

                // Nothing else to delete counts as success.
                if (_dtDB_CURBORRAR == null || _dtDB_CURBORRAR.Rows.Count == 0)
                {
                    return true;
                }

                foreach (DataRow row in _dtDB_CURBORRAR.Rows)
                {
                    tcConexion = row.Field<string>("conexion").Trim().ToUpper();
                    tcFichero = row.Field<string>("fichero").Trim().ToUpper();
                    tcCampo = row.Field<string>("nombre").Trim().ToUpper();

                    // CODCOM and SN_CUENTAS are not deleted from here (SN_CUENTAS rows were
                    // already flagged DELETED in the rename loop).
                    if (tcFichero != "CODCOM" && tcFichero != "SN_CUENTAS")
                    {
                        // In CLIENTES and PROVEED only the CODIGO column, the account's own
                        // record, is used for deletion; other columns of those tables are skipped.
                        if ((tcFichero != "CLIENTES" && tcFichero != "PROVEED") || tcCampo == "CODIGO")
                        {
                            var queryParams13 = new List<QueryParams>();
                            queryParams13.Add(new QueryParams("@CuentaActual", _cCuentaActual, SqlDbType.NVarChar));

                            lcSql = " DELETE FROM " + (DB.SQLDatabase(tcConexion, tcFichero)) +
                            " WHERE " + tcCampo + " = @CuentaActual";

                            // The results of these deletes are not checked, so a failed delete
                            // does not change the returned value.
                            DB.SQLExecParams(lcSql, queryParams13);
                        }
                    }
                }
            }
            #endregion

            return llRealizar;
        }

        private string obtenerBdGestion(string tcConexion)
        {
            string tcBd = "GESTION";

            if (tcConexion != "GESTION")
            {
                DataRow[] rows = _dtEjercicios.Select("CONEXION = " + DB.SQLString(tcConexion));
                if (rows.Count() > 0)
                {
                    var lnAny = rows[0].Field<Int32>("ANY");
                    var lnDiferenciaAnos = Convert.ToInt32(DB.Ejercicio_EW) - lnAny;
                    if (lnDiferenciaAnos > 0) tcBd = "GESTION-" + lnDiferenciaAnos.ToString();
                }
            }

            return tcBd;
        }

        private void Mostrar_Cambio_Cuentas()
        {
            DataRow[] curActualizarReg;

            curActualizarReg = _dtDB_CURCAMBIOS.Select("cantidadR > 0");

            if (curActualizarReg.Count() > 0)
            {
                _dtDB_CURCAMBIOS = curActualizarReg.CopyToDataTable();
            }
            else
            {
                _dtDB_CURCAMBIOS.Rows.Clear();
            }
        }

        /// <summary>
        /// Rebuilds _dtBD for this run: COMUNES first, then one GESTION row per fiscal year, then
        /// one row per cached module, which Revisar_Cuentas processes in that order.
        /// </summary>
        private void InicializarDatatables()
        {
            // Nulling the accumulators makes CURCAMBIOS_Acumular and CURBORRAR_Acumular copy their
            // first batch instead of merging into leftovers.
            _dtDB_CURBORRAR = null;
            _dtDB_CURCAMBIOS = null;
            _dtBD = new DataTable();
            _dtBD.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            _dtBD.Columns.Add("nombre_real", typeof(string)).DefaultValue = "";
            _dtBD.Columns.Add("modulo", typeof(bool)).DefaultValue = false;
            _dtBD.Columns.Add("tipo", typeof(string)).DefaultValue = "";

            //Agregamos los datos de la base COMUNES
            DataRow nrow = _dtBD.NewRow();
            nrow["nombre"] = "COMUNES";
            nrow["nombre_real"] = DB.DbComunes;
            nrow["tipo"] = "COMUNES";
            _dtBD.Rows.Add(nrow);

            //Agregamos los ejercicios al DataTable general
            string lcSql = " SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI");

            // Restricting EJERCICI here also restricts ValidarCuentas and the e-invoice step,
            // which both read _dtEjercicios.
            if (_lAplicarEjercicioActual)
            {
                lcSql = lcSql + " WHERE [ANY] = " + DB.SQLString(DB.Ejercicio_EW);
            }

            DB.SQLExec(lcSql, ref _dtEjercicios);
            foreach (DataRow _fila in _dtEjercicios.Rows)
            {
                nrow = _dtBD.NewRow();
                // For fiscal years the "any" value becomes the alias (nombre) and the conexion
                // value is kept as nombre_real.
                nrow["nombre"] = _fila.Field<string>("any").Trim();
                nrow["nombre_real"] = _fila.Field<string>("conexion").Trim();
                nrow["tipo"] = "GESTION";
                _dtBD.Rows.Add(nrow);
            }
            //Agregamos los módulos al DataTable general
            foreach (var _fila in DB._dicCacheModulos)
            {
                nrow = _dtBD.NewRow();
                nrow["nombre"] = _fila.Value._Nombre.Trim().ToUpper();
                nrow["nombre_real"] = _fila.Value._Nom_Conex.Trim().ToUpper();
                nrow["modulo"] = true;
                // The cache key becomes the module's tipo; modulo = true sends it down the module
                // branches of Revisar_Cuentas.
                nrow["tipo"] = _fila.Key.Trim().ToUpper();
                _dtBD.Rows.Add(nrow);
            }
        }

        /// <summary>
        /// Opens the informational form on the help page for this process, built from the
        /// configured downloads base variable.
        /// </summary>
        private void Ewbutton_Info_Click(object sender, EventArgs e)
        {
            frmInformativo formInformativo = new frmInformativo(true);
            formInformativo._Web = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/" + "cambio_cuentas_contables.html";
            formInformativo.ShowDialog();
        }

        /// <summary>
        /// Client filter: for the listed tables, and for the CODIGO column of CLIENTES, it marks
        /// the row 'CM' and returns false. Those rows are never renamed and become deletion
        /// candidates when the old account is to be deleted.
        /// </summary>
        private bool Filtrar_Clientes(string tcFichero, string tcCampo, DataRow row)
        {
            switch (tcFichero)
            {
                case "TELF_CLI":
                case "CONT_CLI":
                case "MULTICAM":
                case "PUNT_CLI":
                case "ACTI_CLI":
                case "MODIDFIS":
                case "VALMULTI":
                case "VACA_CLI":
                case "BANC_CLI":
                case "GIRO_CLI":
                case "PLANAMOR":
                case "DESCUEN":
                case "ENV_CLI":
                case "MCAMPOS":
                case "CUENTAS":
                case "CUO_MES":
                case "CODCOM":
                case "SALDOS":
                case "CUOTAS":
                case "RIESGO":
                case "BAL1":
                case "BAL2":
                case "CLI_ECOMM":
                    row["EXITO"] = "CM";
                    return false;
                case "CLIENTES":
                    if (tcCampo == "CODIGO")
                    {
                        row["EXITO"] = "CM";
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                // Any table not listed takes part in the rename.
                default:
                    return true;
            }
        }
        /// <summary>
        /// Supplier filter, working the same way as Filtrar_Clientes but with the supplier tables
        /// and PROVEED's CODIGO column.
        /// </summary>
        private bool Filtrar_Proveedores(string tcFichero, string tcCampo, DataRow row)
        {
            switch (tcFichero)
            {
                case "TELF_PRO":
                case "CONT_PRO":
                case "ACTI_PRO":
                case "VALMULTI":
                case "VACA_PRO":
                case "BANC_PRO":
                case "MULTICAM":
                case "MODIDFIS":
                case "GIRO_PRO":
                case "PLANAMOR":
                case "ENV_PRO":
                case "MCAMPOS":
                case "CUENTAS":
                case "CODCOM":
                case "SALDOS":
                case "BAL1":
                case "BAL2":
                    row["EXITO"] = "CM";
                    return false;
                case "PROVEED":
                    if (tcCampo == "CODIGO")
                    {
                        row["EXITO"] = "CM";
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                default:
                    return true;
            }
        }
        /// <summary>
        /// General filter applied to every account type: balance and related tables and the CODIGO
        /// column of CUENTAS are excluded, so the account master records themselves are never
        /// renamed.
        /// </summary>
        private bool Filtrar_Cuentas(string tcFichero, string tcCampo, DataRow row)
        {
            switch (tcFichero)
            {
                case "CODCOM":
                case "SALDOS":
                case "MODIDFIS":
                case "PLANAMOR":
                case "BAL1":
                case "BAL2":
                    row["EXITO"] = "CM";
                    return false;
                case "CUENTAS":
                    if (tcCampo == "CODIGO")
                    {
                        row["EXITO"] = "CM";
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                default:
                    return true;
            }
        }

    }
}
