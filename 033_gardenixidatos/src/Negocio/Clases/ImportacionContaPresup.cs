/*
 * Imports budget accounting data from a CSV or Excel file. Each row links a ledger account to a
 * budget code and carries up to twelve monthly amounts. The constructor fills its fields and then
 * runs the whole import through the inherited Importar. The overrides below change how columns are
 * prepared, how the CrearCodigo rule builds a code, and how each imported row is saved.
 * PrepararDtImportar sets lbAnalitica from the guide's settings, and ImportarNegocio later reads
 * it to decide whether to delete and write analytic plans. Codes made by CrearCuentaPresupuestaria
 * are also recorded in dtCuentaRef, along with their CSV row.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.objetos;

using brinoria.contabilidad;
using System;

namespace gardenix.idatos.Negocio.Clases
{
    public class ImportacionContaPresup : ImportacionBase
    {
        /// <summary>
        /// Read once, when the object is built, from the global wc_empresa variable. Every budget
        /// header saved in ImportarNegocio and every dtCuentaRef row gets this value, so a later
        /// change of company is not seen.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        /// <summary>
        /// Account codes and names taken from the CUENTAS table. CrearCuentaPresupuestaria searches
        /// it for codes that start with a short prefix.
        /// </summary>
        private DataTable dtAuxCuentas;

        /// <summary>
        /// Cache of account codes already found in CUENTAS. ExisteCuenta adds only codes that were
        /// found, so a missing code is queried again each time it appears.
        /// </summary>
        private List<string> valoresCodigoCSV = new List<string>();

        private List<string> enTransaccion;
        private List<string> noActualizar;

        /// <summary>
        /// One account object reused for every row. Its code is set before each plan lookup, so it
        /// keeps no state between rows.
        /// </summary>
        private Cuenta _oCuenta = new Cuenta();


        private ToolStripStatusLabel oStatusLabel;

        public ImportacionContaPresup()
        {
            
        }

        /// <summary>
        /// The whole import runs inside this constructor. Because of that, the lists, dtAuxCuentas,
        /// the progress bar and the status label are all assigned before Importar is called.
        /// </summary>
        public ImportacionContaPresup(
            DataTable dtcsv, 
            string codigoGuia, 
            List<CargarDatos.stInfoFields> _infoFields, 
            DataTable dtcsvlines, 
            string tcFichero, 
            int tnModo = 0, 
            ewprogressbar bar = null,
            ToolStripStatusLabel _oStatusLabel = null)
        {
            // The search pattern and the numeric identifiers are passed unchanged to Importar.
            string tcTableSearch = "CodigoPresupuestaria%" ;            
            int tnFichAut = 8290;
            int tnTabla = 288;

            // Passed empty, so Importar gets no extra tables to process.
            List<int> tnTablasEnt = new List<int>();

            this.noActualizar = new List<string>();
            
            // Loaded before Importar because CrearCuentaPresupuestaria may run during the import
            // and reads this table.
            dtAuxCuentas = PrepararDtAux("CUENTAS", "GESTION", "CODIGO", "NOMBRE");
            this.enTransaccion = new List<string>();

            this.ewprogressbar = bar;
            this.oStatusLabel = _oStatusLabel;

            PrepararDtColumns();

            // Passes the file tables, the guide code and the fixed settings above. tnModo is
            // forwarded as given, and defaults to 0.
            this.Importar(
                dtcsv,
                codigoGuia, 
                _infoFields, 
                dtcsvlines,
                tcFichero, 
                tcTableSearch,
                tnFichAut,
                tnTabla, 
                tnTablasEnt,
                tnModo);
        }


        private void PrepararDtColumns ()
        {

        }

        /// <summary>
        /// The CrearCodigo rule returns a generated budget code for the given CSV row. The
        /// CrearAnalitica rule returns an empty string. Every other rule gets the value computed by
        /// the base class.
        /// </summary>
        protected override string ValidarRegla(
            string regla, int idTabla = 0, 
            List<string> valorespreexistentes = null,
            string codigo = "", 
            string valor = "", 
            DataTable dtImportar = null, 
            string nombreNegocio = "", 
            bool nombreValDef = false,
            string valor2 = "",
            string valor3 = "",
            int fila = 0)
        {
            string lcDefValue = string.Empty;

            switch (regla.Trim())
            {
                // Does nothing, so lcDefValue stays empty for this rule.
                case "CrearAnalitica":
                    break;
                case "CrearCodigo":
                    // Reads CODIGO from CSV row fila and may extend it. As a side effect it adds a
                    // row to dtCuentaRef.
                    lcDefValue = CrearCodigoPresupuestaria(fila);
                    break;
                default:
                    {
                        lcDefValue = base.ValidarRegla(regla, idTabla, valorespreexistentes, codigo, valor,
                            dtImportar, nombreNegocio, nombreValDef, valor2, valor3, fila);

                        break;
                    }
            }

            return lcDefValue;
        }

        /// <summary>
        /// For fields of table 195, this makes sure dtImportar has a column for the field, and it
        /// may set lbAnalitica or rename the field before handing off to the base class. Fields of
        /// other tables go straight to the base class.
        /// </summary>
        protected override DataTable PrepararDtImportar(int idTablaCampo, bool linfadi, int idCampo, string nombre)
        {
            if (idTablaCampo == 195)
            {
                

                // Checked first so that calling this again for the same name does not add a
                // duplicate column, which DataColumnCollection would reject.
                if (!dtImportar.Columns.Contains(nombre))
                {
                    dtImportar.Columns.Add(nombre);                    
                }

                if (idCampo == 4204)
                {
                    DataTable dtDefValue = new DataTable();


                    // Reads the guide's stored row for field 50061 of the current guide code. Only
                    // the first row returned is used.
                    brinoria.db.DB.SQLExec(
                        "SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + 
                        " WHERE codigo = " + brinoria.db.DB.SQLString(codigoGuia, 0) + " AND IDCAMPO = 50061",
                        ref dtDefValue);

                    if (dtDefValue != null && dtDefValue.Rows.Count > 0)
                    {
                        string lcDefValue = Convert.ToString(dtDefValue.Rows[0]["val_def"]).Trim();
                        // Compared after upper-casing, so ".t." also turns analytic handling on.
                        // If no row is found, lbAnalitica keeps its earlier value.
                        lbAnalitica = lcDefValue.ToUpper() == ".T.";
                    }
                }

                if(idCampo == 50062)
                {
                    // Only the name passed to the base class changes. The column added above still
                    // uses the original name.
                    nombre = "NOMBRE";
                }
            }


            return base.PrepararDtImportar(idTablaCampo, linfadi, idCampo, nombre);
        }

        /// <summary>
        /// Builds an import manager over the CSV row at fila and takes its CODIGO value, or an
        /// empty string if there is none. It then passes that value on so it can be completed and
        /// recorded.
        /// </summary>
        public string CrearCodigoPresupuestaria(int fila)
        {
            ImportManager obj = new ImportManager(this, codigoGuia, "CONTAPRE1", "", "");

            DataRow drow = dtCSV.Rows[fila];
            obj.SetDataRow(drow);

            string lcCuentaPre = obj.getValue("CODIGO", "");


            return CrearCuentaPresupuestaria(fila, lcCuentaPre);
        }

        /// <summary>
        /// Returns the budget code to use and records it in dtCuentaRef together with the company
        /// and the CSV row. A code of two or more characters is kept as given; only shorter codes
        /// are extended.
        /// </summary>
        public string CrearCuentaPresupuestaria(int fila, string ctaPresup)
        {
            string referencia = _lcEmpresa;
            string lcValue = ctaPresup;

            int numCodigo = 2;
            string alphabet = "0123456789";


            // Codes already two characters or longer skip this block. They are still recorded
            // below.
            if (lcValue.Length < numCodigo)
            {


                // Collects the existing account codes that begin with the given value; an empty
                // value collects none.
                var codigoSel = dtAuxCuentas.Rows.OfType<DataRow>()
                   .Where(dr => lcValue.Length > 0 && dr.Field<string>("CODIGO").ToString().Trim().StartsWith(lcValue, StringComparison.Ordinal))
                   .Select(dr => dr.Field<string>("CODIGO"));

                List<string> valoresCodigo = null;

                valoresCodigo = codigoSel.ToList<string>();

                if (valoresCodigo.Count == 0)
                {
                    // No existing account starts with the value, so it is padded with zeros to two
                    // characters. For example, "5" becomes "50" and an empty code becomes "00".
                    lcValue = lcValue.PadRight(numCodigo, '0');
                }

                else
                {
                    // numCodigo becomes -1, so the loop below does not run and the candidates are
                    // the single digits 0 to 9.
                    numCodigo -= 3;

                    var result = alphabet.Select(x => x.ToString());
                    for (int i = 0; i < numCodigo - 1; i++)
                    {
                        result = result.SelectMany(x => alphabet, (x, y) => x + y);
                    }

                    var prefix = lcValue;
                    var codigo = "";

                    // Takes the lowest digit whose prefix+digit is not already in the list. For
                    // example, prefix "5" with "50" and "51" taken gives "52". If all ten are
                    // taken, First throws InvalidOperationException.
                    codigo = result.Where(p => !valoresCodigo.Any(p2 => p2 == prefix + p) && !valoresCodigo.Any(p3 => p3 == prefix + p)).First().ToString();
                    lcValue = prefix + codigo;
                }
            }

            // Records the code against the business table, the company and the CSV row number for
            // later use.
            DataRow drCuentaRef = dtCuentaRef.NewRow();
            drCuentaRef["idtabla"] = idTablaNegocio;
            drCuentaRef["cuenta"] = lcValue;
            drCuentaRef["referencia"] = referencia;
            drCuentaRef["filaCSV"] = fila;

            dtCuentaRef.Rows.Add(drCuentaRef);


            return lcValue;
        }

        /// <summary>
        /// Returns true if the code was found earlier or if CUENTAS has at least one row with that
        /// exact code. A code that is found is cached, so the query runs at most once for each
        /// existing code.
        /// </summary>
        private bool ExisteCuenta(string codigo)
        {
            if (!valoresCodigoCSV.Contains(codigo))
            {
                DataTable dtValue = new DataTable();
                DB.SQLExec("SELECT COUNT(*) AS TOTAL FROM " +
                    DB.SQLDatabase("GESTION", "CUENTAS") + " WHERE CODIGO = " +
                    brinoria.db.DB.SQLString(codigo, 0), ref dtValue);

                if (dtValue.Rows.Count > 0 && Convert.ToInt32(dtValue.Rows[0]["total"]) > 0)
                {
                    valoresCodigoCSV.Add(codigo);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Works through dtImportar one row at a time. A row whose account is missing becomes an
        /// error. Otherwise the budget header is created or reused, and the row's monthly amounts
        /// are saved as an account line. With lbAnalitica set, each nonzero month is also spread
        /// into the account's analytic plans. Failed rows are written to the output CSV.
        /// </summary>
        protected override void ImportarNegocio()
        {
            base.ImportarNegocio();

            // This local list, not the field with the same name, tracks which budget codes have
            // already had their stored data deleted during this run.
            List<string> enTransaccion = new List<string>();
            // Budget codes that were new when first seen in this run. Later rows with the same
            // code skip the header setup and are added as more lines.
            List<string> tablasUpdate = new List<string>();

            this.noActualizar.Clear();

            // Used only for error messages, which report this position plus one.
            int lnColPresup = PosColumna(195, 4215, false);

            // Starts at -1 and is increased at the top of each pass. That makes it the zero-based
            // index of the current row, which is used to pick the matching raw line in dtCSVLines.
            int nExcelrow = -1;

           

            this.oStatusLabel.Text = "Importando fichero CSV-EXCEL ...";

            this.ewprogressbar.Visible = true;
            this.ewprogressbar.Minimum = 0;
            this.ewprogressbar.Step = 1;
            this.ewprogressbar.Value = 0;
            // One step per imported row, so the bar is full when the loop ends.
            this.ewprogressbar.Maximum = dtImportar.Rows.Count;

            int fila = nExcelrow + 1;

            foreach (DataRow dr in dtImportar.Rows)
            {

                bool noActualizaContapre1 = false;

                nExcelrow++;
                fila++;

                //Se usaran como valores clave, que se extraeran del fichero
                string lcCuenta = dr["CUENTA"].ToString();
                string lcPresup = dr["PRESUP"].ToString();

                // The row number in the source file, used in error messages. It differs from
                // nExcelrow, which is the position in dtImportar.
                int filaImportada = Convert.ToInt32(dr["filafichero"]);

                // Cleared for each row so that a message from the previous row is not carried
                // over.
                incidenc = string.Empty;

                //Progressbar
                this.ewprogressbar.PerformStep();

                // A row whose account is not in CUENTAS is reported, copied to the output CSV and
                // skipped. Nothing is loaded or saved for it.
                if (!ExisteCuenta(lcCuenta))
                {
                    incidenc = this.MensajeIncidencia(filaImportada.ToString(), (lnColPresup + 1).ToString(), lcCuenta,
                        "No existe la cuenta " + lcCuenta + " en Sage50, no ha sido traspasado.");
                    this.RegistrarIncidencia(filaImportada, incidenc, (int)TipoIncidencia.Error);
                    this.GestionIncidencias();
                    this.WriteCSVOut(dtCSVLines.Rows[nExcelrow]["LINE"].ToString());
                    continue;
                }

                ContabilidadPresupuestaria oContapre = new ContabilidadPresupuestaria();
                oContapre._Cuenta = lcCuenta;
                oContapre._Codigo = lcPresup;
                oContapre._Empresa = _lcEmpresa;
                // Loads the header keyed by company, account and budget code. _Estado then shows
                // whether the header already exists.
                oContapre._Load();

                if (!tablasUpdate.Contains(lcPresup))
                {
                    // The header does not exist yet. Its keys are cleared and its state is set to
                    // showing. The code is counted as imported and marked so that later rows are
                    // treated as extra lines.
                    if (oContapre._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                    {
                        oContapre._Cuenta = "";
                        oContapre._Codigo = "";
                        oContapre._Empresa = _lcEmpresa;
                        oContapre._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;

                        this.historicoGuia._Importados++;
                        tablasUpdate.Add(lcPresup);
                    }
                    else
                    {
                        // Existing data for a code is deleted only once per run, and only when
                        // updating is enabled. Later rows for the same code keep adding lines
                        // without deleting again.
                        if (lbActualizar && !enTransaccion.Contains(lcPresup))
                        {
                            //Borrado previo de datos relacionados antes de actualizar

                            enTransaccion.Add(lcPresup);
                            if (lbAnalitica)
                            {
                                // The analytic data is removed before the header itself, and only
                                // when analytic handling is on.
                                oContapre._Eliminar_Contapre3();
                            }

                            // _Delete may reset the company, so it is set again before the header
                            // is rebuilt.
                            oContapre._Delete();
                            oContapre._Empresa = _lcEmpresa;
                        }

                        oContapre._Cuenta = lcCuenta;
                        oContapre._Codigo = lcPresup;

                        this.historicoGuia._Actualizados++;
                    }

                    // Copies the key and name columns onto the header, but only the ones present
                    // in dtImportar. Other columns are left for the line below.
                    foreach (DataColumn dc in dtImportar.Columns)
                    {
                        switch (dc.ColumnName.Trim())
                        {
                            case "CUENTA":
                                {
                                    oContapre._Cuenta = lcCuenta;
                                    break;
                                }
                            case "PRESUP":
                                {
                                    oContapre._Codigo = lcPresup;
                                    break;
                                }
                            case "NOMBRECUENTA":
                                {
                                    oContapre._Nombre = dr["NOMBRECUENTA"].ToString();
                                    break;
                                }
                        }
                    }

                    // When updating is disabled and the header is being edited, the row is not
                    // saved and ends up in the "already exists" error branch below.
                    if ((!lbActualizar) && (oContapre._Estado == ewMante._EstadosMantenimiento.EditandoRegistro))
                    {
                        noActualizaContapre1 = true;
                    }
                }else
                {
                    if (oContapre._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                    {
                        // Later rows for a code created in this run are never blocked, so each
                        // becomes another line of that header.
                        noActualizaContapre1 = false;
                    }
                }

                // This flag is fixed to false here, so the line-building block below always runs.
                bool importarPlanes = false;

                if (!noActualizaContapre1)
                {
                    if (!importarPlanes)
                    {
                        // A new account line is filled only from the columns present in
                        // dtImportar. Month columns that are missing or empty are not assigned.
                        var dr2 = new ContabilidadPresupuestaria.ContabilidadPresupuestariaCuentas.ContabilidadPresupuestariaCuenta();

                        foreach (DataColumn dc in dtImportar.Columns)
                        {
                            switch (dc.ColumnName.Trim())
                            {
                                case "CUENTA":
                                    dr2._Cuenta = dr["CUENTA"].ToString();
                                    break;

                                case "PRESUP":
                                    dr2._Presupuestaria = dr["PRESUP"].ToString();
                                    break;

                                case "ENE":
                                    // Convert.ToDecimal uses the current culture and throws
                                    // FormatException on text that is not a number, which stops
                                    // the import.
                                    if (!string.IsNullOrEmpty(dr["ENE"].ToString()))
                                        dr2._Enero = Convert.ToDecimal(dr["ENE"].ToString());
                                    break;

                                case "FEB":
                                    if (!string.IsNullOrEmpty(dr["FEB"].ToString()))
                                        dr2._Febrero = Convert.ToDecimal(dr["FEB"].ToString());
                                    break;

                                case "MAR":
                                    if (!string.IsNullOrEmpty(dr["MAR"].ToString()))
                                        dr2._Marzo = Convert.ToDecimal(dr["MAR"].ToString());
                                    break;

                                case "ABR":
                                    if (!string.IsNullOrEmpty(dr["ABR"].ToString()))
                                        dr2._Abril = Convert.ToDecimal(dr["ABR"].ToString());
                                    break;

                                case "MAY":
                                    if (!string.IsNullOrEmpty(dr["MAY"].ToString()))
                                        dr2._Mayo = Convert.ToDecimal(dr["MAY"].ToString());
                                    break;

                                case "JUN":
                                    if (!string.IsNullOrEmpty(dr["JUN"].ToString()))
                                        dr2._Junio = Convert.ToDecimal(dr["JUN"].ToString());
                                    break;

                                case "JUL":
                                    if (!string.IsNullOrEmpty(dr["JUL"].ToString()))
                                        dr2._Julio = Convert.ToDecimal(dr["JUL"].ToString());
                                    break;

                                case "AGO":
                                    if (!string.IsNullOrEmpty(dr["AGO"].ToString()))
                                        dr2._Agosto = Convert.ToDecimal(dr["AGO"].ToString());
                                    break;

                                case "SEP":
                                    if (!string.IsNullOrEmpty(dr["SEP"].ToString()))
                                        dr2._Septiembre = Convert.ToDecimal(dr["SEP"].ToString());
                                    break;

                                case "OCT":
                                    if (!string.IsNullOrEmpty(dr["OCT"].ToString()))
                                        dr2._Octubre = Convert.ToDecimal(dr["OCT"].ToString());
                                    break;

                                case "NOV":
                                    if (!string.IsNullOrEmpty(dr["NOV"].ToString()))
                                        dr2._Noviembre = Convert.ToDecimal(dr["NOV"].ToString());
                                    break;

                                case "DIC":
                                    if (!string.IsNullOrEmpty(dr["DIC"].ToString()))
                                        dr2._Diciembre = Convert.ToDecimal(dr["DIC"].ToString());
                                    break;

                                case "NOMBRECUENTA":
                                    dr2._Nombre = dr["NOMBRECUENTA"].ToString();
                                    break;

                                default: break;
                            }
                        }

                        // The line is added to the header loaded for this row. The state is then
                        // set to new so that _Save writes it as a fresh record.
                        oContapre._ContabilidadPresupuestariaCuentas._Items.Add(dr2);

                        oContapre._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;

                        // Analytic plans are written only after the header and line save
                        // successfully.
                        if (oContapre._Save())
                        {
                            if (lbAnalitica)
                            {
                                // Months 1 to 12 match the twelve month fields in order. For
                                // example, i = 3 reads dr2._Marzo.
                                for (int i = 1; i < 13; i++)
                                {
                                    decimal deValor = 0;

                                    switch (i)
                                    {
                                        case 1:
                                            deValor = dr2._Enero;
                                            break;
                                        case 2:
                                            deValor = dr2._Febrero;
                                            break;
                                        case 3:
                                            deValor = dr2._Marzo;
                                            break;
                                        case 4:
                                            deValor = dr2._Abril;
                                            break;
                                        case 5:
                                            deValor = dr2._Mayo;
                                            break;
                                        case 6:
                                            deValor = dr2._Junio;
                                            break;
                                        case 7:
                                            deValor = dr2._Julio;
                                            break;
                                        case 8:
                                            deValor = dr2._Agosto;
                                            break;
                                        case 9:
                                            deValor = dr2._Septiembre;
                                            break;
                                        case 10:
                                            deValor = dr2._Octubre;
                                            break;
                                        case 11:
                                            deValor = dr2._Noviembre;
                                            break;
                                        case 12:
                                            deValor = dr2._Diciembre;
                                            break;
                                        default: break;
                                    }

                                    // Months with a zero amount get no plan record.
                                    if (deValor != 0)
                                    {
                                        oContapre._ContabilidadPresupuestariaPlanes._Claves._Empresa._Valor = oContapre._Empresa;
                                        oContapre._ContabilidadPresupuestariaPlanes._Claves._Presupuestaria._Valor = oContapre._Codigo;
                                        oContapre._ContabilidadPresupuestariaPlanes._Claves._Cuenta._Valor = oContapre._Cuenta;
                                        oContapre._ContabilidadPresupuestariaPlanes._Claves._Mes._Valor = i;
                                        oContapre._ContabilidadPresupuestariaPlanes._Importe = deValor;

                                        // The plan is loaded by company, budget code, account and
                                        // month, with the month's amount already set as the import
                                        // value.
                                        oContapre._ContabilidadPresupuestariaPlanes._Load();

                                        this._oCuenta._Codigo = oContapre._Cuenta;
                                        foreach (DataRow drplan in this._oCuenta._DtPlanes().Rows)
                                        {
                                            // Imports every analytic plan linked to this row's
                                            // account.
                                            oContapre.ImportarPlanAnalitico(drplan["Codigo"].ToString(), true);
                                        }

                                        // Spreading by amount takes priority. Spreading by
                                        // percentage is used only when spreading by amount is off
                                        // and wl_repasi is on. With neither setting, the plan is
                                        // saved without being spread.
                                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                                        {
                                            oContapre._ContabilidadPresupuestariaPlanes._RepartirImporte();
                                        }
                                        else
                                        {
                                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")))
                                            {
                                                oContapre._ContabilidadPresupuestariaPlanes._RepartirPorcentaje();
                                            }
                                        }

                                        oContapre._ContabilidadPresupuestariaPlanes._Save();
                                    }
                                }
                            }

                            // Marks that at least one row was saved successfully during this
                            // import.
                            bImportar = true;
                        }
                        else
                        {
                            // A failed save is reported with the budget code and account, and the
                            // raw line is copied to the output CSV.
                            incidenc = this.MensajeIncidencia(filaImportada.ToString(), (lnColPresup + 1).ToString(), lcPresup,
                                "La contabilidad presupuestaria " + lcPresup + " y cuenta/nivel " + lcCuenta + " no se ha importado. Error al salvar.");
                            this.RegistrarIncidencia(filaImportada, incidenc, (int)TipoIncidencia.Error);
                            this.GestionIncidencias();
                            this.WriteCSVOut(dtCSVLines.Rows[nExcelrow]["LINE"].ToString());
                        }
                    }
                }
                else
                {
                    // Reached only when updating is disabled and the loaded header is being
                    // edited. The row is reported and copied out unchanged.
                    incidenc = this.MensajeIncidencia(filaImportada.ToString(), (lnColPresup + 1).ToString(), lcPresup,
                        "Ya existe una contabilizad presupuestaria con código " + lcPresup + ", no ha sido traspasado.");
                    this.RegistrarIncidencia(filaImportada, incidenc, (int)TipoIncidencia.Error);
                    this.GestionIncidencias();
                    this.WriteCSVOut(dtCSVLines.Rows[nExcelrow]["LINE"].ToString());
                }
            }
        }

        /// <summary>
        /// Records one general error with no row or column, and sets the history result to 2
        /// instead of importing any rows.
        /// </summary>
        protected override void NoImportarNegocio()
        {
            incidenc = this.MensajeIncidencia("", "", "",
                "La contabilidad presupuestaria ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
            this.RegistrarIncidencia(0, incidenc, (int)TipoIncidencia.Error);
            this.GestionIncidencias();
            this.historicoGuia._Resultado = 2;
        }
    }
}
