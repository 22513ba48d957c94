/*
 * Runs the upgrade steps tied to version 7810 for one company group, invoked once per action. The
 * management and common-database passes each name their steps in a dictionary and run them through
 * Execute, which finds each private method by name with reflection and invokes it. The final pass
 * for the common action only regenerates the group's ValidCheck values. Each entry call first
 * stores the group info and action in fields, and the database-name properties and step methods
 * read those fields, so they must be set before any step runs. Three tuple lists cache per-company
 * and per-series lookups for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using System.Reflection;
using Instalador.Clases;
using Instalador.ClasesInstalar;
using System.Windows.Forms;

namespace Instalador.ProcesosAdicionales
{
    /// <summary>
    /// The class reads _oAction and calls NotificarProgreso and NotificarError without declaring
    /// them, so those come from ProcesoAdicionalBase.
    /// </summary>
    public class Version7810 : ProcesoAdicionalBase
    {
        /// <summary>
        /// Set at the start of _Execute and _ExecuteProcesFinal and never cleared; the two
        /// database-name properties below dereference it, so they throw if read before either entry
        /// call.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Opaque state handed by ref to main_s50._ActualizarUltimoCoste together with info;
        /// keeping both as fields lets whatever one call leaves in them reach the next call, across
        /// years and across runs on the same instance.
        /// </summary>
        private object instance;
        private MethodInfo info;
        /// <summary>
        /// Reads _EjercicioActual with no null check, so any step using it needs a current year;
        /// ActualizarXSigPlEfact picks its own database for the case where _EjercicioActual is
        /// null.
        /// </summary>
        private string _cDataBaseGestionDestino => _oInfoGrupo._EjercicioActual._bd;
        /// <summary>
        /// Every cache lookup against common tables includes this name in its key, so entries made
        /// for another group's database are not matched.
        /// </summary>
        private string _cDataBaseComunesDestino => _oInfoGrupo._ComunesInfo._bd;

        /// <summary>
        /// Also appears in Execute's error when a named step method cannot be found.
        /// </summary>
        public override string _Descripcion => "Procesos actualización versión 7810";

        public override bool _EjecutarSiempre
        {
            get
            {
                return false;
            }
        }

        public override bool _ProcesoFinal => true;

        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }

        /// <summary>
        /// A new list is built on every read, so a caller changing it does not affect later reads;
        /// it lists the three actions this process answers to, in the order Gestion, Comunes,
        /// Addon.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> loLista = new List<AccionProcesoAdicional>();

                loLista.Add(AccionProcesoAdicional.Gestion);
                loLista.Add(AccionProcesoAdicional.Comunes);
                loLista.Add(AccionProcesoAdicional.Addon);

                return loLista;
            }
        }

        /// <summary>
        /// Example: Comunes runs ActualizarXSigPlEfact; Gestion runs three steps; Addon does
        /// nothing and returns true; any other action value falls to default and returns false.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            // These two assignments must come before the switch, because the step methods reach
            // the group through the properties and ActualizarCampoSmallprof tests _oAction.
            this._oInfoGrupo = toInfoGrupo;
            this._oAction = toAction;
            bool lbResultado = false;

            switch (this._oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbResultado = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbResultado = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    lbResultado = ExecuteProcesosAddon();
                    break;
                default:
                    break;
            }

            return lbResultado;
        }

        /// <summary>
        /// Starts at true, so Gestion, Addon and any other action report success without doing
        /// anything; only Comunes does work here.
        /// </summary>
        public override bool _ExecuteProcesFinal(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            this._oInfoGrupo = toInfoGrupo;
            this._oAction = toAction;
            bool lbResultado = true;

            switch (this._oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    // ExecuteProcesosComunesFinal returns true whatever happens, because
                    // CalcularValidCheckInstalacion catches and only reports its own exceptions.
                    lbResultado = ExecuteProcesosComunesFinal();
                    break;
                case AccionProcesoAdicional.Gestion:
                    break;
                case AccionProcesoAdicional.Addon:
                    break;
                default:
                    break;
            }

            return lbResultado;
        }
        /// <summary>
        /// The shared-database pass returns what Execute reports.
        /// </summary>
        private bool ExecuteProcesosComunes()
        {
            bool lbResultado = true;

            //Diccionario con todos los procesos a ejecutar (Clave -> Descripcion, Value->Nombre método)
            Dictionary<string, string> loDictProcesos = new Dictionary<string, string>();

            // The key is text appended after "Proceso actualizacion" in the progress message,
            // hence the leading space; the value must match a private, parameterless instance
            // method name exactly, or Execute reports that the method does not exist.
            loDictProcesos.Add($" de actualización de campo XSIG de plantillas de factura electrónica", "ActualizarXSigPlEfact");
            //Procesos a ejecutar
            lbResultado = Execute(loDictProcesos);

            return lbResultado;
        }
        private bool ExecuteProcesosGestionFinal()
        {
            return true;
        }
        private bool ExecuteProcesosComunesFinal()
        {
            bool lbResultado = true;

            //Cálculo del campo de checksum de instalación
            CalcularValidCheckInstalacion();

            return lbResultado;
        }
        /// <summary>
        /// The management pass returns what Execute reports. The dictionary order below is the run order.
        /// </summary>
        private bool ExecuteProcesosGestion()
        {
            bool lbResultado = true;

            //Diccionario con todos los procesos a ejecutar (Clave -> Descripcion, Value->Nombre método)
            Dictionary<string, string> loDictProcesos = new Dictionary<string, string>();

            // Keys must be distinct: a repeated key makes Dictionary.Add throw ArgumentException
            // here, outside Execute's try, so the exception leaves _Execute.
            loDictProcesos.Add($" de actualización del campo de rectificativas con o sin datos", "ActualizarSIIRECTDAT");
            loDictProcesos.Add($" de actualización de campos de la base imponible y la cuota de las referencias catastrales", "ActualizarBaseYCuotaRefCatastrales");
            loDictProcesos.Add($" de la información de smallprof (Gestión)", "ActualizarCampoSmallprof");
            //Procesos a ejecutar
            lbResultado = Execute(loDictProcesos);

            return lbResultado;
        }
        /// <summary>
        /// No add-on steps exist, so this pass always reports success.
        /// </summary>
        private bool ExecuteProcesosAddon()
        {
            bool lbResultado = true;

            return lbResultado;
        }
        /// <summary>
        /// Returns false only when some step threw. A missing method is reported through
        /// NotificarError but leaves the result true, and each step's own bool return value is
        /// discarded, so a step returning false still counts as success. After a failing step the
        /// loop goes on with the rest.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool lbResultado = true;

            // The lookup uses the runtime type; reflection on a derived type does not return
            // private methods declared in a base class, so the by-name lookups find these methods
            // only while the object is exactly Version7810.
            Type loType = this.GetType(); //Obtiene el tipo actual

            foreach (KeyValuePair<string, string> loItem in toDictProcesos)
            {
                try
                {
                    //Obtiene el método a lanzar
                    MethodInfo info = loType.GetMethod(loItem.Value, BindingFlags.NonPublic | BindingFlags.Instance);
                    // The local info declared just above shadows the field of the same name, so
                    // this call does not touch the field that ActualizarUltimoCoste passes along.
                    // The method is invoked with no arguments, so a step with parameters throws
                    // TargetParameterCountException, and a name with several overloads makes
                    // GetMethod throw AmbiguousMatchException; both land in the catch below.
                    info?.Invoke(this, null);

                    if (info == null)
                    {
                        this.NotificarError("El método " + loItem.Value + " no existe en " + this._Descripcion);
                    }
                    else
                    {
                        // Printed whenever the method was found and did not throw, even if it
                        // returned false.
                        this.NotificarProgreso($"   El subproceso 'Proceso actualizacion {loItem.Key}' se ha ejecutado correctamente.");
                    }
                }
                catch (Exception ex)
                {
                    // One failure marks the whole pass as failed; only ex.Message is reported,
                    // without the stack trace.
                    lbResultado = false;
                    this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización {loItem.Key}'.{Environment.NewLine}{ex.Message}");
                }
            }

            return lbResultado;
        }

        /// <summary>
        /// Caches for the sales-invoice checks, filled on first lookup and never cleared, so each
        /// company, series and database is queried once per instance. This one holds (common
        /// database, company, state of option 9020); _oListaModRectiLetra holds (current-year
        /// database, company, series, found in modrecti) and _oListaLetras holds (common database,
        /// series, fact_rect).
        /// </summary>
        private List<Tuple<string, string, bool>> _oListaOpcEmp9020 = new List<Tuple<string, string, bool>>();
        private List<Tuple<string, string, string, bool>> _oListaModRectiLetra = new List<Tuple<string, string, string, bool>>();
        private List<Tuple<string, string, bool>> _oListaLetras = new List<Tuple<string, string, bool>>();
        /// <summary>
        /// Marks rectifying invoices in every year database of the group and always returns true;
        /// errors are only reported. Example of the gate: a _versionCd part of 7810 with an
        /// installed part of 7800 runs it; an installed part of 7810, or either part being 0, skips
        /// it.
        /// </summary>
        private bool ActualizarSIIRECTDAT()
        {
            string lcEjercicio = "";

            Int32 lnVersionCd = Functions._GetVersionPart(Params._versionCd, 1);
            Int32 lnVersionInstalacion = Functions._GetVersionPart(Params._versionInstalacion, 1);

            if (lnVersionCd > 0 && lnVersionInstalacion > 0 && lnVersionCd >= 7810 && lnVersionInstalacion < 7810)
            {
                //Para cada ejercicio
                foreach (KeyValuePair<string, InfoBd> loItem in this._oInfoGrupo._dicEjer)
                {
                    lcEjercicio = loItem.Value._bd.Trim();

                    // Both tables of a pair must have the SIIRECTDAT column, because each update
                    // statement writes the column in both.
                    if (DB._SQLExisteCampo("IVAREPER", lcEjercicio, "SIIRECTDAT") && DB._SQLExisteCampo("IVA_EXEN", lcEjercicio, "SIIRECTDAT"))
                    {
                        ActualizarSIIRECTDAT_Ventas(lcEjercicio);
                    }
                    if (DB._SQLExisteCampo("IVASOPOR", lcEjercicio, "SIIRECTDAT") && DB._SQLExisteCampo("IVA_EXEN", lcEjercicio, "SIIRECTDAT"))
                    {
                        ActualizarSIIRECTDAT_Compras(lcEjercicio);
                    }
                }
            }
            return true;
        }
        //Ventas
        private void ActualizarSIIRECTDAT_Ventas(string tcDbEjer)
        {
            string lcEmpresa = "";
            string lcFactura = "";
            Int16 lnSIIRECTDAT = 0;
            DataTable ldtResultado = new DataTable();

            // Lists sales invoices still at 0, one row per company, account and number from each
            // table, the exempt table limited to tipo = 2. UNION only merges identical rows, so an
            // invoice present in both tables with different siioritip or siiorimot maximums yields
            // two rows; each row updates both tables, so the row processed last decides the stored
            // value.
            if (!DB.SQLExec($@"SELECT tmp.* FROM (
                                       SELECT i.empresa, i.cuenta, i.numfra as factura, MAX(i.siioritip) as siioritip, MAX(i.siiorimot) as siiorimot
                                       FROM {DB.SQLDatabaseReal(tcDbEjer, "ivareper")} i                                        
                                       WHERE i.siirectdat = 0
                                       GROUP BY i.empresa, i.cuenta, i.numfra
	                                     UNION
                                       SELECT e.empresa, e.cuenta, e.factura, MAX(e.siioritip) as siioritip, MAX(e.siiorimot) as siiorimot
                                       FROM {DB.SQLDatabaseReal(tcDbEjer, "iva_exen")} e                                        
                                       WHERE e.siirectdat = 0 AND e.tipo = 2
                                       GROUP BY e.empresa, e.cuenta, e.factura) tmp 
                                   ORDER BY empresa, cuenta, factura", ref ldtResultado))
            {
                // A failed query is reported and processing goes on with whatever ldtResultado
                // holds, which the check below tolerates when null or empty.
                this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'ActualizarSIIRECTDAT_Ventas'.{Environment.NewLine}{DB.Error_Message}");
            }

            if (ldtResultado != null && ldtResultado.Rows.Count > 0)
            {
                foreach (DataRow loFila in ldtResultado.Rows)
                {
                    lcEmpresa = Convert.ToString(loFila["empresa"]);
                    lcFactura = Convert.ToString(loFila["factura"]);
                    lnSIIRECTDAT = 0;

                    // Sales invoices are judged by their number and series, not by amount as
                    // purchases are. A rectifying invoice gets 1 when both siioritip and siiorimot
                    // are non-blank and 2 when either is blank; any other invoice keeps 0 and no
                    // update is sent.
                    if (EsFacturaVentaRectificativa(lcEmpresa, lcFactura))
                    {
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(loFila["siioritip"])) && !string.IsNullOrWhiteSpace(Convert.ToString(loFila["siiorimot"])))
                        {
                            lnSIIRECTDAT = 1; //con datos
                        }
                        else
                        {
                            lnSIIRECTDAT = 2; //sin datos
                        }
                    }

                    // The && short-circuit means nothing is written for 0. The match is on company
                    // and trimmed number only, so every row with that number in the company is
                    // set, whatever account it carries and whatever its current SIIRECTDAT value.
                    if (lnSIIRECTDAT > 0 && !DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(tcDbEjer, "IVAREPER")} 
                                       SET SIIRECTDAT = {DB.SQLString(lnSIIRECTDAT)}
                                       WHERE empresa = {DB.SQLString(lcEmpresa)} AND rtrim(ltrim(numfra)) = {DB.SQLString(lcFactura.Trim())};
                                       UPDATE {DB.SQLDatabaseReal(tcDbEjer, "IVA_EXEN")} 
                                       SET SIIRECTDAT = {DB.SQLString(lnSIIRECTDAT)}
                                       WHERE empresa = {DB.SQLString(lcEmpresa)} AND rtrim(ltrim(factura)) = {DB.SQLString(lcFactura.Trim())}"))
                    {
                        this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'ActualizarSIIRECTDAT_Ventas'.{Environment.NewLine}{DB.Error_Message}");
                    }
                }
            }
        }
        //Compras
        private void ActualizarSIIRECTDAT_Compras(string tcDbEjer)
        {
            string lcEmpresa = "";
            string lcFactura = "";
            string lcCuenta = "";
            Int16 lnSIIRECTDAT = 0;
            DataTable ldtResultado = new DataTable();

            // The outer GROUP BY folds the two tables into one row per company, account and
            // number, with importe the sum of bimpo from ivasopor plus importe from the exempt
            // table's tipo = 1 rows. Example: bimpo lines totalling -100 and exempt lines
            // totalling 30 give -70, so the invoice counts as rectifying.
            if (!DB.SQLExec($@"SELECT tmp.empresa, tmp.cuenta, tmp.factura, MAX(tmp.siioritip) as siioritip, MAX(tmp.siiorimot) as siiorimot, SUM(tmp.importe) as importe
                        FROM (
                                SELECT i.empresa, i.cuenta, i.numfra as factura, MAX(i.siioritip) as siioritip, MAX(i.siiorimot) as siiorimot, SUM(bimpo) as importe
                                FROM {DB.SQLDatabaseReal(tcDbEjer, "ivasopor")} i                                        
                                WHERE i.siirectdat = 0
                                GROUP BY i.empresa, i.cuenta, i.numfra
	                                UNION
                                SELECT e.empresa, e.cuenta, e.factura, MAX(e.siioritip) as siioritip, MAX(e.siiorimot) as siiorimot, SUM(importe) as importe
                                FROM {DB.SQLDatabaseReal(tcDbEjer, "iva_exen")} e                                        
                                WHERE e.siirectdat = 0 AND e.tipo = 1
                                GROUP BY e.empresa, e.cuenta, e.factura) tmp 
                        GROUP BY empresa, cuenta, factura
                        ORDER BY empresa, cuenta, factura", ref ldtResultado))
            {
                this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'ActualizarSIIRECTDAT_Compras'.{Environment.NewLine}{DB.Error_Message}");
            }

            if (ldtResultado != null && ldtResultado.Rows.Count > 0)
            {
                foreach (DataRow loFila in ldtResultado.Rows)
                {
                    lcEmpresa = Convert.ToString(loFila["empresa"]);
                    lcFactura = Convert.ToString(loFila["factura"]);
                    lcCuenta = Convert.ToString(loFila["cuenta"]);
                    // A NULL sum makes Convert.ToDecimal throw InvalidCastException here, leaving
                    // the method, and Execute's catch then marks the management pass as failed.
                    Decimal lnImporte = Convert.ToDecimal(loFila["importe"]);

                    if (lcFactura.Trim() == "98")
                    {
                        lcFactura = lcFactura.Trim();
                    }

                    lnSIIRECTDAT = 0;
                    // Zero or positive totals leave 0, so such invoices are not updated.
                    if (lnImporte < 0) //es rectificativa porque el importe es negativo
                    {
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(loFila["siioritip"])) && !string.IsNullOrWhiteSpace(Convert.ToString(loFila["siiorimot"])))
                        {
                            lnSIIRECTDAT = 1; //con datos
                        }
                        else
                        {
                            lnSIIRECTDAT = 2; //sin datos
                        }
                    }

                    // Unlike the sales update, the account is part of the match, so the same
                    // number from two suppliers is handled separately.
                    if (lnSIIRECTDAT > 0 && !DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(tcDbEjer, "IVASOPOR")} 
                                       SET SIIRECTDAT = {DB.SQLString(lnSIIRECTDAT)}
                                       WHERE empresa = {DB.SQLString(lcEmpresa)} AND rtrim(ltrim(numfra)) = {DB.SQLString(lcFactura.Trim())} AND cuenta = {DB.SQLString(lcCuenta)};
                                       UPDATE {DB.SQLDatabaseReal(tcDbEjer, "IVA_EXEN")} 
                                       SET SIIRECTDAT = {DB.SQLString(lnSIIRECTDAT)}
                                       WHERE empresa = {DB.SQLString(lcEmpresa)} AND rtrim(ltrim(factura)) = {DB.SQLString(lcFactura.Trim())} AND cuenta = {DB.SQLString(lcCuenta)}"))
                    {
                        this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'ActualizarSIIRECTDAT_Compras'.{Environment.NewLine}{DB.Error_Message}");
                    }
                }
            }
        }
        //Comprueba si una factura de ventas es rectificativa
        private bool EsFacturaVentaRectificativa(string tcEmpresa, string tcFactura)
        {
            bool lbFactRect = false;
            bool lbOpcCorr = false;

            //Obtiene si la opción de série de facturación esta activa
            lbOpcCorr = this.ObtenerOpcFlagSerFact(tcEmpresa);

            //Comprueba si la factura tiene como primer caracter R, indica que es rectificativa
            lbFactRect = tcFactura.Trim().Length < 10 && tcFactura.Trim().StartsWith("R", StringComparison.Ordinal);
            // Numbers under 10 characters that start with an uppercase R are rectifying without
            // any query: "R123" is, while "R123456789" (10 characters) and "r123" go on to the
            // series test. The option lookup above runs for every invoice, even those settled
            // here.
            if (!lbFactRect)
            {
                //Si la opción esta activa, obtiene los dos primeros caracteres de la factura
                //para indicar la letra de la factura que se utiliza en GetFlagLetra
                if (lbOpcCorr && tcFactura.Trim().Length > 2)
                {
                    // The series is the first two characters of the trimmed number, e.g. "AB0012"
                    // gives "AB"; numbers of two characters or fewer are never tested by series.
                    string lcSerie = tcFactura.Trim().Substring(0, 2);

                    //Obtiene si la letra de la factura marca como activo el campo de Facturas rectificativas
                    lbFactRect = EsSerieFacturaVentaRectificativa(tcEmpresa, lcSerie);
                }
            }

            return lbFactRect;
        }
        /// <summary>
        /// A series is rectifying if modrecti has it under model 340 for the company, or failing
        /// that if its fact_rect flag in letras is set; each stage is cached separately in the
        /// lists above.
        /// </summary>
        private bool EsSerieFacturaVentaRectificativa(string tcEmpresa, string tcSerie)
        {
            bool lbFactRect = false;

            // modrecti is always read from the current-year database, whichever year database the
            // calling update is working on.
            var oFiltrado = _oListaModRectiLetra.Where(x => x.Item1 == _cDataBaseGestionDestino && x.Item2 == tcEmpresa && x.Item3 == tcSerie).FirstOrDefault();
            if (oFiltrado != null)
            {
                lbFactRect = oFiltrado.Item4;
            }
            else
            {
                //Es factura rectificativa si existe la letra en modrecti para el 340 de la empresa y letra indicadas
                DataTable ldtResultado = new DataTable();
                // The bool from SQLExec is ignored; the outcome rests only on whether ldtResultado
                // ends up with a row, and whatever is decided is cached below.
                DB.SQLExec($@"SELECT letra
                              FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "modrecti")}                                         
                              WHERE empresa = {DB.SQLString(tcEmpresa)} and modelo = {DB.SQLString(340)} and letra = {DB.SQLString(tcSerie)} ", ref ldtResultado
                              );
                if (ldtResultado != null && ldtResultado.Rows.Count > 0)
                {
                    // The query already filters on letra equal to the series, so any matching row
                    // with a non-blank series gives true.
                    lbFactRect = !string.IsNullOrWhiteSpace(Convert.ToString(ldtResultado.Rows[0]["letra"]));
                }

                // Stored even when false, so a negative answer is not queried again.
                _oListaModRectiLetra.Add(new Tuple<string, string, string, bool>(_cDataBaseGestionDestino, tcEmpresa, tcSerie, lbFactRect));
            }

            // A positive modrecti answer skips the letras check entirely.
            if (!lbFactRect) //no esta en la tabla de modrecti, comprueba en las letras
            {
                // letras is keyed by series only, not company, so one answer is shared by all
                // companies of the group.
                var oFiltrado2 = _oListaLetras.Where(x => x.Item1 == _cDataBaseComunesDestino && x.Item2 == tcSerie).FirstOrDefault();
                if (oFiltrado2 != null)
                {
                    // A cached answer returns straight away and skips the store below.
                    return oFiltrado2.Item3;
                }
                else
                {
                    //Consulta si el campo fact_rect en la tabla letras esta activo
                    DataTable ldtResultado = new DataTable();
                    DB.SQLExec($@"SELECT fact_rect
                              FROM {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "letras")}                                         
                              WHERE codigo = {DB.SQLString(tcSerie)} ", ref ldtResultado
                                  );
                    if (ldtResultado != null && ldtResultado.Rows.Count > 0)
                    {
                        // A NULL fact_rect makes Convert.ToBoolean throw, which ends
                        // ActualizarSIIRECTDAT, including any years not yet processed, in
                        // Execute's catch.
                        lbFactRect = Convert.ToBoolean(ldtResultado.Rows[0]["fact_rect"]);
                    }

                    _oListaLetras.Add(new Tuple<string, string, bool>(_cDataBaseComunesDestino, tcSerie, lbFactRect));
                }
            }

            return lbFactRect;
        }
        /// <summary>
        /// Tells whether option 9020 is on for the company in the common database, which enables
        /// the series test in EsFacturaVentaRectificativa.
        /// </summary>
        private bool ObtenerOpcFlagSerFact(string tcEmpresa)
        {
            bool lbOpcFlagSerFact = false;

            var oFiltrado = _oListaOpcEmp9020.Where(x => x.Item1 == _cDataBaseComunesDestino && x.Item2 == tcEmpresa).FirstOrDefault();
            if (oFiltrado != null)
            {
                return oFiltrado.Item3;
            }
            else
            {
                //Consulta si el campo serie (ef_serie en OpcCorr) del tipo de opción 9020 “Facturación->Campo Serie facturas” esta activo
                DataTable ldtResultado = new DataTable();
                DB.SQLExec($@"SELECT estado
                              FROM {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcemp")}                                         
                              WHERE empresa = {DB.SQLString(tcEmpresa)} and tipo_opc = {DB.SQLString(9020)} ", ref ldtResultado
                              );

                // No row means the option is off, and false is cached like any other answer.
                if (ldtResultado != null && ldtResultado.Rows.Count > 0)
                {
                    lbOpcFlagSerFact = Convert.ToBoolean(ldtResultado.Rows[0]["estado"]);
                }

                _oListaOpcEmp9020.Add(new Tuple<string, string, bool>(_cDataBaseComunesDestino, tcEmpresa, lbOpcFlagSerFact));
            }

            return lbOpcFlagSerFact;
        }
        /// <summary>
        /// Recalculates last cost only for the update route tested first and only when the
        /// AVISO_ULTCOST variable is true or cannot be read. It handles at most the first two years
        /// of _dicEjer in enumeration order, switching the active year before each call and
        /// switching back to the default year at the end.
        /// </summary>
        private bool ActualizarUltimoCoste()
        {
            bool lbRes = true;
            bool lbAviso = true;

            if (Params._ViaActualizacion == eViaActualizacion.LiveUpdate)
            {
                object loValor = null;
                if (DB._GetDbVariable("AVISO_ULTCOST", ref loValor, _cDataBaseComunesDestino))
                {
                    lbAviso = Convert.ToBoolean(loValor);
                }

                if (lbAviso)
                {
                    // The key of the year flagged _ejerpredet; if none is flagged, FirstOrDefault
                    // yields null and ToString throws NullReferenceException.
                    string lcEjercicioEnCurso = this._oInfoGrupo._dicEjer.Where(x => x.Value._ejerpredet).AsEnumerable().Select(y => y.Key).FirstOrDefault().ToString();
                    string lcEjercicioEnProceso = lcEjercicioEnCurso;
                    string lcEjercicio = string.Empty;
                    // Holds up to two year keys for the notification text; an unused slot stays
                    // null.
                    string[] lc2PrimerosEjer = new string[2];
                    bool lbEjrecicioAProcesar = false;
                    int lnNum = 0;

                    foreach (KeyValuePair<string, InfoBd> loItem in this._oInfoGrupo._dicEjer)
                    {
                        var lcCodigoEmpresa = loItem.Value._bd.Trim();
                        lcEjercicio = loItem.Key.Trim();
                        lbEjrecicioAProcesar = true;

                        if (lnNum < 2)
                        {
                            lc2PrimerosEjer[lnNum] = lcEjercicio;
                        }

                        // _CambiarEjercicio is given the year now active and the next one;
                        // lcEjercicioEnProceso tracks which year is active so the final restore
                        // knows where to switch from.
                        if (lcEjercicio != lcEjercicioEnProceso)
                        {
                            main_s50._CambiarEjercicio(Params._RutaDllsUpdate, lcEjercicioEnProceso, lcEjercicio);
                            lcEjercicioEnProceso = lcEjercicio;
                        }

                        // lbRes is overwritten on each pass, so only the last call's result
                        // decides the notification and the flag.
                        lbRes = main_s50._ActualizarUltimoCoste(Params._RutaDllsUpdate, ref this.instance, ref this.info);

                        lnNum++;
                        // Stops after two years even if _dicEjer holds more.
                        if (lnNum == 2)
                        {
                            break;
                        }
                    }

                    // Example: years A and B give "... en los ejercicios A, B."; with a single
                    // year the second slot is null and the text ends "A.".
                    if (lbRes && lbEjrecicioAProcesar)
                    {
                        Notificacion oNotificacion = new Notificacion
                        {
                            _Categoria = "Recálculo último coste",
                            _Nombre = "Recalculado último coste de artículos",
                            _Icono = "info",
                            _Descrip = $"Se ha recalculado el último coste de artículos en los ejercicios " + lc2PrimerosEjer[0] + (!string.IsNullOrEmpty(lc2PrimerosEjer[1]) ? ", "+ lc2PrimerosEjer[1] : string.Empty) + ".",
                            _Datos = "",
                            _Libreria = "",
                            _Clase = "",
                            _Accion = false,
                            _Permanente = false,
                            _Imagen = "",
                            _Presentar = false,
                            _Reiniciar = "",
                            _Visto = false,
                            _Usuario = ""
                        };
                        main_s50._AddNotificacion(oNotificacion, "");

                        // Clearing the flag makes later runs skip the recalculation at the check
                        // above.
                        DB._SaveDbVariable("AVISO_ULTCOST", false, "L", _cDataBaseComunesDestino);
                    }
                    else
                    {
                        // A failed last call sets the flag to true, so a later run passes the
                        // check above and tries again.
                        if (lbEjrecicioAProcesar)
                        {
                            DB._SaveDbVariable("AVISO_ULTCOST", true, "L", _cDataBaseComunesDestino);
                        }
                    }

                    // Restores the default year only if the loop moved away from it.
                    if (lcEjercicioEnCurso != lcEjercicioEnProceso)
                    {
                        main_s50._CambiarEjercicio(Params._RutaDllsUpdate, lcEjercicioEnProceso, lcEjercicioEnCurso);
                    }
                }
            }


            return lbRes;
        }
        /// <summary>
        /// Copies each company's EF_XSIG setting from CFGFACT into the XSIG field of its templates
        /// in PLEFACT_C, but only when no template yet has XSIG true; one such template anywhere
        /// skips every company. Templates whose company has no CFGFACT row are left as they are.
        /// </summary>
        private bool ActualizarXSigPlEfact()
        {
            StringBuilder lcSql = new StringBuilder();
            DataTable ldtPLEFACT_C = new DataTable();

            //Si ya se ha actualizado una de las plantillas para facturae, no es necesario actualizar el campo
            lcSql.Append($@"SELECT EMPRESA, CODIGO FROM {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "PLEFACT_C")}
                            WHERE EMPRESA!='' AND CODIGO!='' AND XSIG={DB.SQLTrue()}");

            DB.SQLExec(lcSql.ToString(), ref ldtPLEFACT_C);
            if (ldtPLEFACT_C.Rows.Count > 0)
            {
                Functions._DisposeDatatable(ldtPLEFACT_C);
                return true;
            }

            //Recuperamos el ejercicio actual
            DataTable ldtCFGFACT = new DataTable();
            string lcDataBase = "";
            // Without a current year the first entry of _dicEjer is used; First throws
            // InvalidOperationException when the dictionary is empty.
            if (this._oInfoGrupo._EjercicioActual == null)
            {
                lcDataBase = this._oInfoGrupo._dicEjer.First().Value._bd; ;
            }
            else
            {
                lcDataBase = this._oInfoGrupo._EjercicioActual._bd;
            }
            lcSql.Clear();
            lcSql.Append($@"SELECT EMPRESA, EF_XSIG FROM {DB.SQLDatabaseReal(lcDataBase, "CFGFACT")}
                            WHERE EMPRESA!=''");
            DB.SQLExec(lcSql.ToString(), ref ldtCFGFACT);

            //Tabla plantillas facturae
            lcSql.Clear();
            DataTable ldtPlantillas = new DataTable();
            lcSql.Append($@"SELECT EMPRESA, CODIGO FROM {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "PLEFACT_C")}
                            WHERE EMPRESA!='' AND CODIGO!='' ORDER BY CODIGO");
            DB.SQLExec(lcSql.ToString(), ref ldtPlantillas);

            string lcEmpresa = string.Empty;
            string lcCodigo = string.Empty;
            string lcXSigValor = string.Empty;

            foreach (DataRow loFila in ldtPlantillas.Rows)
            {
                lcEmpresa = Convert.ToString(loFila["empresa"]);
                lcCodigo = Convert.ToString(loFila["codigo"]);
                // The filter text reuses DB.SQLString, so it relies on that quoting also being
                // valid DataTable expression syntax.
                DataRow[] loFilaEmpresa = ldtCFGFACT.Select($"empresa={DB.SQLString(lcEmpresa)}");
                if (loFilaEmpresa.Count() > 0)
                {
                    // Only the first matching CFGFACT row decides the value written.
                    lcXSigValor = Convert.ToBoolean(loFilaEmpresa[0]["ef_xsig"]) ? DB.SQLTrue() : DB.SQLFalse();
                    lcSql.Clear();
                    lcSql.Append($@"UPDATE {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "PLEFACT_C")} 
                                    SET XSIG = {lcXSigValor}  
                                    WHERE EMPRESA={DB.SQLString(lcEmpresa)} AND CODIGO={DB.SQLString(lcCodigo)}");
                    // The bool from SQLExec is ignored here, so a failed update goes unreported
                    // and the step still returns true.
                    DB.SQLExec(lcSql.ToString());
                }
            }

            Functions._DisposeDatatable(ldtCFGFACT);
            Functions._DisposeDatatable(ldtPlantillas);
            // Disposed here as well because only the early return above had disposed it so far.
            Functions._DisposeDatatable(ldtPLEFACT_C);
            return true;
        }
        /// <summary>
        /// Rebuilds bimpo and iva of mod347i rows from the gross importe, first for the sales side
        /// linked by asi and then for the purchase side linked by asiret, behind the same version
        /// gate as ActualizarSIIRECTDAT. Only entries whose movement has exactly one VAT line are
        /// touched, since the inner query keeps groups with count 1; a missing withholding row
        /// gives tipo_ret and modo_ret 0, so the plain formula applies.
        /// </summary>
        private bool ActualizarBaseYCuotaRefCatastrales()
        {
            Int32 lnVersionCd = Functions._GetVersionPart(Params._versionCd, 1);
            Int32 lnVersionInstalacion = Functions._GetVersionPart(Params._versionInstalacion, 1);

            if (lnVersionCd > 0 && lnVersionInstalacion > 0 && lnVersionCd >= 7810 && lnVersionInstalacion < 7810)
            {
                // Worked examples with porcen_iva 21 and tipo_ret 15: plain, 121 gives bimpo 100
                // and iva 21; modo_ret 1, 106 / 1.06 gives 100 and iva 21; modo_ret 2, the divisor
                // is 1 + 0.21 - 0.15 - 0.0315 = 1.0285, so 102.85 gives 100, and iva is (102.85 -
                // 100 + 15) / 0.85 = 21.
                string lcScriptMod347 = $@"UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "mod347i")}
                            set
                            bimpo = case when treper.modo_ret = 1 then importe / (1 + (treper.porcen_iva - treper.tipo_ret) / 100)
                                        when treper.modo_ret = 2 then importe / (1 + treper.porcen_iva / 100 - treper.tipo_ret / 100 - treper.porcen_iva / 100 * treper.tipo_ret / 100)
                                        else importe / (1 + (treper.porcen_iva) / 100) end, 
                            iva = case when treper.modo_ret = 1 then importe / (1 + (treper.porcen_iva - treper.tipo_ret) / 100) * treper.porcen_iva / 100
                                        when treper.modo_ret = 2 then(importe - (importe / (1 + treper.porcen_iva / 100 - treper.tipo_ret / 100 - treper.porcen_iva / 100 * treper.tipo_ret / 100)) + (importe / (1 + treper.porcen_iva / 100 - treper.tipo_ret / 100 - treper.porcen_iva / 100 * treper.tipo_ret / 100)) * treper.tipo_ret / 100) / (1 - treper.tipo_ret / 100)
                                        else importe / (1 + treper.porcen_iva / 100) * treper.porcen_iva / 100 end
                            from
                            {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "mod347i")} m
                            inner join( 
                                        Select a.EMPRESA, a.NUMERO as numero, a.asi as asi,
                                                tiva.bimpo, tiva.iva, tiva.recargo,
                                                tiva.porcen_iva,
                                                tiva.porcen_rec,
                                                COALESCE(ret.TIPO_RET, 0) as tipo_ret,
                                                COALESCE(ret.MODO_RET, 0) as modo_ret
                                                from {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "asientos")} a
                                                left join {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "retsopor")} ret on a.FACTURA = ret.NUMFRA
                                                inner join
                                                (select a.EMPRESA, a.NUMERO as numero, max(a.asi) as asireper, max(i.BIMPO) as bimpo,
                                                        max(i.iva) as iva, max(i.recargo) as recargo, max(i.PORCEN_IVA) as porcen_iva,
                                                        max(i.PORCEN_REC) as porcen_rec, count(a.NUMERO) as num_ivas
                                                        from {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "asientos")} a
                                                        inner join {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ivareper")} i on a.EMPRESA = i.EMPRESA and a.ASI = i.asi
                                                        group by a.EMPRESA, a.NUMERO
                                                        having  count(a.NUMERO) = 1
                                                ) tiva on a.numero = tiva.numero
                                        ) treper on(m.asi = treper.asi)";

                // A failure is reported and the purchase update still runs; the method returns
                // true either way.
                if (!DB.SQLExec(lcScriptMod347))
                {
                    this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'ActualizarBaseYCuotaRefCatastrales' en clientes.{Environment.NewLine}{DB.Error_Message}");
                }

                // Same formulas as above for the purchase side, matched through asiret, with
                // withholding taken from retreper by ASI rather than by invoice number.
                string lcScriptMod347TSO = $@"update {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "mod347i")}
                            set
                            bimpo = case when tsopor.modo_ret = 1 then importe / (1 + (tsopor.porcen_iva - tsopor.tipo_ret) / 100)
                                            when tsopor.modo_ret = 2 then importe / (1 + tsopor.porcen_iva / 100 - tsopor.tipo_ret / 100 - tsopor.porcen_iva / 100 * tsopor.tipo_ret / 100)
                                            else importe / (1 + (tsopor.porcen_iva) / 100) end,  
                            iva = case when tsopor.modo_ret = 1 then importe / (1 + (tsopor.porcen_iva - tsopor.tipo_ret) / 100) * tsopor.porcen_iva / 100
                                        when tsopor.modo_ret = 2 then(importe - (importe / (1 + tsopor.porcen_iva / 100 - tsopor.tipo_ret / 100 - tsopor.porcen_iva / 100 * tsopor.tipo_ret / 100)) + (importe / (1 + tsopor.porcen_iva / 100 - tsopor.tipo_ret / 100 - tsopor.porcen_iva / 100 * tsopor.tipo_ret / 100)) * (tsopor.tipo_ret / 100)) / (1 - (tsopor.tipo_ret / 100))
                                        else importe / (1 + tsopor.porcen_iva / 100) * tsopor.porcen_iva / 100 end
                            from
                            {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "mod347i")} m
                            inner join(
                                        Select a.EMPRESA, a.NUMERO as numero,
                                        a.asi as asi,
                                        tiva.bimpo, tiva.iva, tiva.recargo,
                                        tiva.porcen_iva,
                                        tiva.porcen_rec,
                                        COALESCE(ret.TIPO_RET, 0) as tipo_ret,
                                        COALESCE(ret.MODO_RET, 0) as modo_ret
                                        from {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "asientos")} a
                                        left join {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "retreper")} ret on a.ASI = ret.ASI
                                        inner join
                                                    (select a.EMPRESA, a.NUMERO as numero, max(a.asi) as asisopor, max(i.BIMPO) as bimpo,
                                                    max(i.iva) as iva, max(i.recargo) as recargo, max(i.PORCEN_IVA) as porcen_iva,
                                                    max(i.PORCEN_REC) as porcen_rec, count(a.NUMERO) as num_ivas
                                                    from {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "asientos")} a
                                                    inner join {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ivasopor")} i on a.EMPRESA = i.EMPRESA and a.ASI = i.asi
                                                    group by a.EMPRESA, a.NUMERO
                                                    having  count(a.NUMERO) = 1
                                                    ) tiva on a.numero = tiva.numero
                                        ) tsopor on(m.asiret = tsopor.asi)";

                if (!DB.SQLExec(lcScriptMod347TSO))
                {
                    this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'ActualizarBaseYCuotaRefCatastrales' en proveedores.{Environment.NewLine}{DB.Error_Message}");
                }
            }
            return true;
        }
        /// <summary>
        /// Sets smallprof to 10 and solucion to 1 on the PLEFACT row of MODULOS in the current-year
        /// database. Only the Gestion action builds the script; for any other action it returns
        /// true without touching the database. Its false on failure is discarded by Execute.
        /// </summary>
        private bool ActualizarCampoSmallprof()
        {
            string lcScript = string.Empty;

            if (this._oAction == AccionProcesoAdicional.Gestion)
            {
                lcScript = $@"UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "MODULOS")}" + Environment.NewLine +
                        $@" SET smallprof = 10, solucion = 1 WHERE nombre='PLEFACT';";
            }

            if (string.IsNullOrWhiteSpace(lcScript))
            {
                return true;
            }

            bool lbAlter = DB.SQLExec(lcScript);

            if (!lbAlter)
            {
                this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'ActualizarCampoSmallprof'.{Environment.NewLine}{DB.Error_Message}");
            }

            return lbAlter;
        }
        /// <summary>
        /// Regenerates the group's ValidCheck data through InstalarBase, only for the application
        /// type tested below. The three calls run in this sequence with the group code; an
        /// exception stops the remaining calls, is reported and logged through DB.Registrar_Error,
        /// and does not reach the caller.
        /// </summary>
        private void CalcularValidCheckInstalacion()
        {
            //Solo para Privolia
            if (Params._TipoAplicacionActualizacion != TipoAplicacionActualizacion.Sage50)
            {
                return;
            }

            try
            {
                //Añadir validcheck de instalación
                InstalarBase base0 = new InstalarBase();
                base0._AddValidCheckGruposEmpresa(this._oInfoGrupo._codigoGrupo);
                base0._InsertarCtrlGrupos(this._oInfoGrupo._codigoGrupo);
                base0._ActualizarValidCheckUsuarios(this._oInfoGrupo._codigoGrupo);

                this.NotificarProgreso("   El subproceso 'Generación de valores ValidCheck' se ha ejecutado correctamente.");

            }
            catch (Exception ex)
            {
                this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'Generación de valores ValidCheck'.{Environment.NewLine}{ex.Message}");
                DB.Registrar_Error(ex);
            }
        }
    }
}
