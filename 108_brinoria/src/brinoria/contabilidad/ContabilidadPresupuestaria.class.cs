/*
 * Copies budget data between budgets and manages a budget's in-memory analytic plan lines for a
 * maintenance form. _Plantilla_Seleccionar lets the user pick a template budget and returns a key
 * made of company plus code; _Plantilla_Capturar takes that key, adds the template's monthly
 * amounts per account into the current budget (_lcEmpresa/_Codigo), and then copies the analytic
 * breakdown when the global wl_secundar flag is on. The remaining methods work on the
 * _ContabilidadPresupuestariaPlanes collection: they check it for duplicate or incomplete analytic
 * levels, import lines from the budget account's analytic setup, and build code/name lists for
 * plan and level-1 pickers.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class ContabilidadPresupuestaria : ewMante, IGridPlanesAnaliticos
    {
        /// <summary>
        /// Plantilla seleccionar
        /// </summary>
        public string _Plantilla_Seleccionar()
        {
            string lcCodigoPlantilla = string.Empty;
            string lcSQL = string.Empty;
            DataTable ldPlantillas = new DataTable();

            // The inner join keeps only templates that have at least one line in CONTAPRE2, and
            // the WHERE drops unnamed ones. GROUP BY collapses the many line rows of each template
            // into a single selectable row.
            DB.SQLExec("SELECT a.EMPRESA,a.CODIGO,a.NOMBRE FROM " + DB.SQLDatabase("GESTION", "CONTAPRE1") + " a " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "CONTAPRE2") + " b ON a.EMPRESA=b.EMPRESA AND a.CODIGO=b.PRESUP " +
                       " WHERE a.NOMBRE != '' " +
                       " GROUP BY a.EMPRESA,a.CODIGO,a.NOMBRE " +
                       " ORDER BY a.EMPRESA,a.CODIGO,a.NOMBRE ", ref ldPlantillas);

            // When no template qualifies, no dialog is shown and the method falls through to
            // return an empty string.
            if (ldPlantillas != null && ldPlantillas.Rows.Count > 0)
            {
                Seleccionar loSeleccionar = new Seleccionar();

                loSeleccionar._CampoSeleccion = "Codigo";
                loSeleccionar._DataTable = ldPlantillas;
                loSeleccionar._Titulo = "Seleccionar plantilla";

                loSeleccionar._ShowDialog();
                // The returned key is company followed by code, with no separator.
                // _Plantilla_Capturar splits it back by taking the first two characters as the
                // company, so it relies on company codes being exactly two characters long. For
                // example, "01" and "PRE5" give "01PRE5".
                if (loSeleccionar.DialogResult == DialogResult.OK)
                {
                    //Codigo empresa + codigo plantilla
                    lcCodigoPlantilla = loSeleccionar._DataRowSelect["Empresa"].ToString() + loSeleccionar._DataRowSelect["Codigo"].ToString();
                }
            }

            // An empty string means either that no templates exist or that the dialog was not
            // confirmed with OK.
            return lcCodigoPlantilla;
        }

        /// <summary>
        /// Plantilla capturar
        /// </summary>
        public void _Plantilla_Capturar(string tcCodigoPlantilla)
        {
            // tcCodigoPlantilla must be at least two characters long, or Substring throws. The
            // amounts below are recomputed for every template row before the shared Update runs.
            var lcSQL = string.Empty;
            DataTable ldData = new DataTable();
            DataTable ldDataTable = new DataTable();
            decimal lnEnero = 0;
            decimal lnFebrero = 0;
            decimal lnMarzo = 0;
            decimal lnAbril = 0;
            decimal lnMayo = 0;
            decimal lnJunio = 0;
            decimal lnJulio = 0;
            decimal lnAgosto = 0;
            decimal lnSeptiembre = 0;
            decimal lnOctubre = 0;
            decimal lnNoviembre = 0;
            decimal lnDiciembre = 0;

            // This query reads the template's lines. For example, the key "01PRE5" selects EMPRESA
            // "01" and PRESUP "PRE5".
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "CONTAPRE2") +
                       " WHERE EMPRESA = " + DB.SQLString(tcCodigoPlantilla.Substring(0, 2)) +
                       " AND PRESUP = " + DB.SQLString(tcCodigoPlantilla.Substring(2)) +
                       " ORDER BY CUENTA",
                ref ldDataTable);

            // The current budget's lines are read once, before the loop. Rows inserted during the
            // loop are therefore not visible in ldData.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "CONTAPRE2") +
                       " WHERE EMPRESA = " + DB.SQLString(_lcEmpresa) +
                       " AND PRESUP = " + DB.SQLString(_Codigo) +
                       " ORDER BY CUENTA",
                ref ldData);

            foreach (DataRow loRow in ldDataTable.Rows)
            {
                // The lookup runs in memory against the snapshot of the current budget, matched by
                // account. At most the first match is used below.
                DataRow[] loActual = ldData.Select("Cuenta = " + loRow["cuenta"].ToString());

                if (loActual.Length == 0)
                {
                    // The insert writes only the key columns. The Update after the if/else then
                    // fills the twelve months for both new and existing lines, so the insert must
                    // run before it.
                    DB.SQLExec("Insert into " + DB.SQLDatabase("GESTION", "CONTAPRE2") +
                               " (EMPRESA,CUENTA,PRESUP)" +
                               " VALUES (" + DB.SQLString(_Empresa) + "," +
                               DB.SQLString(loRow["cuenta"].ToString()) + "," +
                               DB.SQLString(_Codigo) + ")");

                    //En caso de no existir creamos la nueva linea
                    lnEnero = Convert.ToDecimal(loRow["ENE"]);
                    lnFebrero = Convert.ToDecimal(loRow["FEB"]);
                    lnMarzo = Convert.ToDecimal(loRow["MAR"]);
                    lnAbril = Convert.ToDecimal(loRow["ABR"]);
                    lnMayo = Convert.ToDecimal(loRow["MAY"]);
                    lnJunio = Convert.ToDecimal(loRow["JUN"]);
                    lnJulio = Convert.ToDecimal(loRow["JUL"]);
                    lnAgosto = Convert.ToDecimal(loRow["AGO"]);
                    lnSeptiembre = Convert.ToDecimal(loRow["SEP"]);
                    lnOctubre = Convert.ToDecimal(loRow["OCT"]);
                    lnNoviembre = Convert.ToDecimal(loRow["NOV"]);
                    lnDiciembre = Convert.ToDecimal(loRow["DIC"]);
                }
                else
                {
                    //En caso de existir sumamos a la linea actual los valores
                    lnEnero = Convert.ToDecimal(loRow["ENE"]) + Convert.ToDecimal(loActual[0]["ENE"]);
                    lnFebrero = Convert.ToDecimal(loRow["FEB"]) + Convert.ToDecimal(loActual[0]["FEB"]);
                    lnMarzo = Convert.ToDecimal(loRow["MAR"]) + Convert.ToDecimal(loActual[0]["MAR"]);
                    lnAbril = Convert.ToDecimal(loRow["ABR"]) + Convert.ToDecimal(loActual[0]["ABR"]);
                    lnMayo = Convert.ToDecimal(loRow["MAY"]) + Convert.ToDecimal(loActual[0]["MAY"]);
                    lnJunio = Convert.ToDecimal(loRow["JUN"]) + Convert.ToDecimal(loActual[0]["JUN"]);
                    lnJulio = Convert.ToDecimal(loRow["JUL"]) + Convert.ToDecimal(loActual[0]["JUL"]);
                    lnAgosto = Convert.ToDecimal(loRow["AGO"]) + Convert.ToDecimal(loActual[0]["AGO"]);
                    lnSeptiembre = Convert.ToDecimal(loRow["SEP"]) + Convert.ToDecimal(loActual[0]["SEP"]);
                    lnOctubre = Convert.ToDecimal(loRow["OCT"]) + Convert.ToDecimal(loActual[0]["OCT"]);
                    lnNoviembre = Convert.ToDecimal(loRow["NOV"]) + Convert.ToDecimal(loActual[0]["NOV"]);
                    lnDiciembre = Convert.ToDecimal(loRow["DIC"]) + Convert.ToDecimal(loActual[0]["DIC"]);
                }

                //Actualizamos registros
                DB.SQLExec("Update " + DB.SQLDatabase("GESTION", "CONTAPRE2") +
                           " Set ene = " + DB.SQLString(lnEnero) +
                           ", feb = " + DB.SQLString(lnFebrero) +
                           ", mar = " + DB.SQLString(lnMarzo) +
                           ", abr = " + DB.SQLString(lnAbril) +
                           ", may = " + DB.SQLString(lnMayo) +
                           ", jun = " + DB.SQLString(lnJunio) +
                           ", jul = " + DB.SQLString(lnJulio) +
                           ", ago = " + DB.SQLString(lnAgosto) +
                           ", sep = " + DB.SQLString(lnSeptiembre) +
                           ", oct = " + DB.SQLString(lnOctubre) +
                           ", nov = " + DB.SQLString(lnNoviembre) +
                           ", dic = " + DB.SQLString(lnDiciembre) +
                           " Where empresa = " + DB.SQLString(_lcEmpresa) +
                           " And presup = " + DB.SQLString(_Codigo) +
                           " And cuenta = " + DB.SQLString(loRow["cuenta"].ToString()));
            }

            //Si se activa la gestión analítica captura analítica
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
            {
                // The analytic copy runs only after every account line has been written, and only
                // when the global wl_secundar variable converts to true.
                _Plantilla_Capturar_Analitica(tcCodigoPlantilla);
            }
        }

        /// <summary>
        /// Mirrors the account-level copy for analytic lines in CONTAPRE3. Here each line is keyed
        /// by account, month, analytic plan, level 1 and level 2, so one account can hold many
        /// rows.
        /// </summary>
        private void _Plantilla_Capturar_Analitica(string tcCodigoPlantilla)
        {
            var lcSQL = string.Empty;
            DataTable ldData = new DataTable();
            DataTable ldDataTable = new DataTable();
            var lcCondicion = string.Empty;
            decimal lnImporte = 0;
            decimal lnPorcen = 0;

            // This reads the template's analytic rows, splitting the key the same way as
            // _Plantilla_Capturar: the first two characters are the company and the rest is the
            // budget code.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") +
                       " WHERE EMPRESA = " + DB.SQLString(tcCodigoPlantilla.Substring(0, 2)) +
                       " AND PRESUP = " + DB.SQLString(tcCodigoPlantilla.Substring(2)) +
                       " ORDER BY CUENTA",
                ref ldDataTable);

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") +
                       " WHERE EMPRESA = " + DB.SQLString(_lcEmpresa) +
                       " AND PRESUP = " + DB.SQLString(_Codigo) +
                       " ORDER BY CUENTA",
             ref ldData);

            foreach (DataRow loRow in ldDataTable.Rows)
            {
                // All five key columns must match for a row to count as existing. The month is
                // compared as a number, while the text columns are quoted.
                lcCondicion = "Cuenta = '" + loRow["cuenta"].ToString() + "' " +
                              " And Mes = " + loRow["mes"].ToString() +
                              " And plancont = '" + loRow["plancont"].ToString() + "' " +
                              " And secundaria = '" + loRow["secundaria"].ToString() + "' " +
                              " And secnivel2 = '" + loRow["secnivel2"].ToString() + "' ";
                DataRow[] loActual = ldData.Select(lcCondicion);

                if (loActual.Length == 0)
                {
                    // As at account level, the insert creates only the key columns, and the Update
                    // below writes the amount and percentage.
                    DB.SQLExec("Insert into " + DB.SQLDatabase("GESTION", "CONTAPRE3") +
                               " (EMPRESA,CUENTA,PRESUP,MES,PLANCONT,SECUNDARIA,SECNIVEL2) " +
                               " VALUES (" + DB.SQLString(_Empresa) + "," +
                               DB.SQLString(loRow["cuenta"].ToString()) + "," +
                               DB.SQLString(_Codigo) + "," +
                               Convert.ToInt16(DB.SQLString(loRow["mes"])).ToString() + "," +
                               DB.SQLString(loRow["plancont"].ToString()) + "," +
                               DB.SQLString(loRow["secundaria"].ToString()) + "," +
                               DB.SQLString(loRow["secnivel2"].ToString()) + ")");

                    // A newly created analytic line takes both the template's amount and its
                    // percentage.
                    lnImporte = Convert.ToDecimal(loRow["IMPORTE"]);
                    lnPorcen = Convert.ToDecimal(loRow["PORCEN"]);
                }
                else
                {
                    // For an existing line, the template amount is added to the current one. For
                    // example, 40 plus 60 gives 100.
                    lnImporte = Convert.ToDecimal(loRow["IMPORTE"]) + Convert.ToDecimal(loActual[0]["IMPORTE"]);
                }

                // The Update is filtered by every key column, so it touches only the row matched
                // or inserted above.
                DB.SQLExec("Update " + DB.SQLDatabase("GESTION", "CONTAPRE3") +
                           " Set importe = " + DB.SQLString(lnImporte) +
                           ", porcen = " + DB.SQLString(lnPorcen) +
                           " Where empresa = " + DB.SQLString(_lcEmpresa) +
                           " And presup = " + DB.SQLString(_Codigo) +
                           " And cuenta = " + DB.SQLString(loRow["cuenta"].ToString()) +
                           " And mes = " + DB.SQLString(Convert.ToInt16(loRow["mes"])) +
                           " And plancont = " + DB.SQLString(loRow["plancont"].ToString()) +
                           " And secundaria = " + DB.SQLString(loRow["secundaria"].ToString()) +
                           " And secnivel2 = " + DB.SQLString(loRow["secnivel2"].ToString()));
            }
        }

        /// <summary>
        /// Returns true when two or more plan lines share the same level 1, level 2 and plan after
        /// trimming. For example, "10 " and "10" with the same level 2 and plan count as
        /// duplicates. A null collection yields false.
        /// </summary>
        public bool _Existen_Duplicados_Secundarias()
        {
            if (_ContabilidadPresupuestariaPlanes != null)
            {
                // The collection is turned into a DataTable so that its underscore-named columns
                // can be grouped. Only groups with a count above one survive, and any survivor
                // means a duplicate exists.
                var loDuplicados = _ContabilidadPresupuestariaPlanes._ToDataTable()
                                                                  .AsEnumerable()
                                                                  .GroupBy(i => new
                                                                  {
                                                                      Secnivel1 = i.Field<string>("_Secundaria").Trim(),
                                                                      Secnivel2 = i.Field<string>("_Secnivel2").Trim(),
                                                                      Plancont = i.Field<string>("_Plancont").Trim(),
                                                                  })
                                                                  .Where(g => g.Count() > 1)
                                                                  .Select(g => new { g.Key.Secnivel1, g.Key.Secnivel2, g.Key.Plancont })
                                                                  .ToList();
                if (loDuplicados.Count > 0)
                {
                    return true;

                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when any line names a plan but leaves both level 1 and level 2 blank. Lines
        /// with no plan at all are not reported. A null collection yields false.
        /// </summary>
        public bool _Existen_Vacios_Secundarias()
        {
            if (_ContabilidadPresupuestariaPlanes != null)
            {
                DataRow[] llResult = _ContabilidadPresupuestariaPlanes._ToDataTable().Select("_Secundaria = '' AND _Secnivel2 = '' AND _Plancont <> ''");

                if (llResult.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Looks only at lines of plan tcPlan whose trimmed level 1 equals tcNivel1, with the plan
        /// compared exactly. For example, lines (10, "") and (10, "A") give true, while (10, "A")
        /// and (10, "B") give false because both have level 2 filled.
        /// </summary>
        public bool _Existen_Duplicados_Nivel1_Nivel2_Vacio(string tcNivel1, string tcPlan)
        {
            if (_ContabilidadPresupuestariaPlanes != null)
            {
                // This is a deferred query, so it is enumerated once by each of the two Count
                // calls that follow.
                var loDuplicados = _ContabilidadPresupuestariaPlanes._Items.Where(x => x._Secundaria.Trim() == tcNivel1.Trim() && x._Plancont == tcPlan);
                var lvNivel2Vacio = loDuplicados.Where(x => String.IsNullOrWhiteSpace(x._Secnivel2)).Count();
                var lvNivel2Lleno = loDuplicados.Where(x => !String.IsNullOrWhiteSpace(x._Secnivel2)).Count();

                //Si existe un plan con secundaria (campo1) y nivel 2 (campo2) vacíos y otro que tiene ambos campos inforamdos


                if (lvNivel2Vacio > 0 && lvNivel2Lleno > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Importacion de plan analítico
        /// </summary>
        /// <param name="tcPlan">Plan a importar via parametro (desde la API)</param>
        /// <returns></returns>
        public bool ImportarPlanAnalitico(string tcPlan, bool tlSinMensajes)
        {
            // Entry point that lets the caller choose whether validation error messages are built.
            return ImportarPlan(tcPlan, tlSinMensajes);
        }

        public bool ImportarPlanAnalitico(string tcPlan)
        {
            // Uses the default of tlSinMensajes, so validation messages are built.
            return ImportarPlan(tcPlan);
        }

        /// <summary>
        /// Adds to the in-memory plan lines the analytic distribution that the budget's account
        /// (_Cuenta) defines for plan tcPlan. It returns false with _Error_Message set when the
        /// plan is blank or does not exist. It also returns false when the account has no lines for
        /// that plan, and in that case the message is set only if wl_todacuen is false.
        /// </summary>
        private bool ImportarPlan(string tcPlan, bool tlSinMensajes = false)
        {
            if (string.IsNullOrEmpty(tcPlan))
            {
                _Error_Message = "El plan analítico orígen no puede estar en blanco.";
                return false;
            }

            PlanContable loPlanContableOrigen = new PlanContable(tcPlan);
            loPlanContableOrigen._Load();

            if (loPlanContableOrigen._Existe_Registro())
            {
                Cuenta loCuentaDestino = new Cuenta(_Cuenta);
                loCuentaDestino._Load();

                // Only the account's analytic lines that belong to the requested plan are
                // candidates for import.
                var loSecundarias = loCuentaDestino._Secundarias._Items.Where(loEle => loEle._Plancont == tcPlan).ToList();

                if (loSecundarias.Any() == false)
                {
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen")))
                    {
                        _Error_Message = "No hay datos que copiar para este plan analítico.";
                    }
                    return false;
                }

                foreach (Cuenta.Secundarias.Secundaria loSecundaria in loSecundarias)
                {
                    // A candidate is skipped when an in-memory line already has the same plan,
                    // level 1 and level 2. Values are compared exactly, without trimming, so
                    // repeated imports do not add copies.
                    if (_ContabilidadPresupuestariaPlanes._Items.Where(loEle => loEle._Plancont == loSecundaria._Plancont &&
                                                                   loEle._Secundaria == loSecundaria._Secundaria &&
                                                                   loEle._Secnivel2 == loSecundaria._Secnivel2).Any() == false)
                    {
                        // Validation may clear level 2 on loSecundaria itself. When that happens,
                        // the new line below is built from the cleared value, even though the
                        // existence check above used the original level 2.
                        if (ValidarNivelAnaliticoDefinido(loSecundaria, loSecundaria._Plancont, tlSinMensajes))
                        {
                            //we add new line to table....
                            var llNewLine = _ContabilidadPresupuestariaPlanes._NewItem(-1);
                            llNewLine._Plancont = loSecundaria._Plancont;
                            llNewLine._Secundaria = loSecundaria._Secundaria;
                            llNewLine._Secnivel2 = loSecundaria._Secnivel2;
                            llNewLine._Porcentaje = loSecundaria._Porcentaje;
                            // For example, level 1 "10 " with level 2 "A" gives "10.A", while
                            // level 1 "10" with an empty level 2 gives "10".
                            llNewLine._CodAnalit = string.IsNullOrEmpty(loSecundaria._Secnivel2)
                                                ? loSecundaria._Secundaria
                                                : loSecundaria._Secundaria.ToString().Trim() + "." + loSecundaria._Secnivel2;
                            // The name lookup always receives level 1, a dot and level 2. With an
                            // empty level 2 this is, for example, "10.".
                            llNewLine._NomAnalit = FUNCTIONS._AnalitNombre(loSecundaria._Secundaria + "." + loSecundaria._Secnivel2);
                        }
                    }
                }
            }
            else
            {
                _Error_Message = "El plan analítico orígen no existe.";
                return false;
            }

            // True is also returned when every candidate was skipped, either as already present or
            // as failing validation.
            return true;
        }

        /// <summary>
        /// Validación de parámetros de los niveles analíticos a importar
        /// </summary>
        /// <param name="toSecundLin">Instancia de clase que contiene datos de importación</param>
        /// <param name="tcPlanContable">Código de Plan Analítico</param>
        /// <param name="tlSinMensajes">si se activa no construye mensajes de error</param>
        private bool ValidarNivelAnaliticoDefinido(Cuenta.Secundarias.Secundaria toSecundLin, string tcPlanContable, bool tlSinMensajes)
        {
            // With wl_solonivdef off, nothing is checked and every line is accepted.
            bool Resultado = true;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef")))
            {
                string lcNivel1 = toSecundLin._Secundaria;
                if (!string.IsNullOrWhiteSpace(lcNivel1))
                {
                    if (!CONTABILIDAD._ExisteNivelAnaliticoPlan(tcPlanContable,
                                                          CuentaSecundaria.NivelCuenta.Nivel1,
                                                          lcNivel1))
                    {
                        // An undefined level 1 rejects the whole line, and the level-2 check is
                        // skipped.
                        Resultado = false;
                        if (!tlSinMensajes)
                            _Error_Message = "El nivel " + lcNivel1 + " introducido no está definido en el plan analítico " + tcPlanContable.Trim() + ".";
                    }
                }

                string lcNivel2 = toSecundLin._Secnivel2;
                if (Resultado && !string.IsNullOrWhiteSpace(lcNivel2))
                {
                    if (!CONTABILIDAD._ExisteNivelAnaliticoPlan(tcPlanContable,
                                                          CuentaSecundaria.NivelCuenta.Nivel2,
                                                          lcNivel2))
                    {
                        // An undefined level 2 does not reject the line. Instead it is cleared on
                        // the caller's object so that the line is imported at level 1 only, and
                        // Resultado stays true while the message is still recorded.
                        toSecundLin._Secnivel2 = "";
                        toSecundLin._Secundaria = lcNivel1;
                        if (!tlSinMensajes)
                            _Error_Message = "El nivel " + lcNivel2 + " introducido no está definido en el plan analítico " + tcPlanContable.Trim() + ".";
                    }
                }
            }

            return Resultado;
        }

        /// <summary>
        /// Returns the distinct plan codes of lines that have both a plan and a level 1 filled in.
        /// The codes come in the order in which each first appears in the collection.
        /// </summary>
        public List<string> _Lista_Planes()
        {
            var resultado = new List<string>();

            resultado = _ContabilidadPresupuestariaPlanes._Items
                        .AsEnumerable()
                        .Where(nivelesplanes => !string.IsNullOrWhiteSpace(nivelesplanes._Plancont) && !string.IsNullOrWhiteSpace(nivelesplanes._Secundaria))
                        .GroupBy(nivelesplanes => nivelesplanes._Plancont)
                        .Select(n => n.Key)
                        .ToList();

            return resultado;
        }

        /// <summary>
        /// Builds a codigo/nombre table of the distinct plan code and plan name pairs, sorted by
        /// code and ignoring lines without a plan. The same code with two different names produces
        /// two rows.
        /// </summary>
        public DataTable _DtPlanes()
        {
            var ldResultado = new DataTable();
            ldResultado.Columns.Add("codigo", typeof(string));
            ldResultado.Columns.Add("nombre", typeof(string));

            var result = _ContabilidadPresupuestariaPlanes._Items
                        .AsEnumerable()
                        .Where(nivelesplanes => !string.IsNullOrWhiteSpace(nivelesplanes._Plancont))
                        .Select(nivelesplanes => new { codigo = nivelesplanes._Plancont, nombre = nivelesplanes._NombrePlan })
                        .GroupBy(g => new { g.codigo, g.nombre })
                        .Select(g => new { g.Key.codigo, g.Key.nombre })
                        .OrderBy(c => c.codigo)
                        .ToList();

            foreach (var itemL in result)
            {
                var llRow = ldResultado.NewRow();
                llRow["codigo"] = itemL.codigo;
                llRow["nombre"] = itemL.nombre;
                ldResultado.Rows.Add(llRow);
            }

            return ldResultado;
        }

        /// <summary>
        /// Builds a codigo/nombre table of the distinct level-1 code and name pairs for plan
        /// tcPlan, matched exactly and sorted by code. Unlike _Lista_Planes, a blank level 1 is not
        /// filtered out and appears as its own row.
        /// </summary>
        public DataTable _DtNiveles1Plan(string tcPlan)
        {
            var ldResultado = new DataTable();
            ldResultado.Columns.Add("codigo", typeof(string));
            ldResultado.Columns.Add("nombre", typeof(string));

            var result = _ContabilidadPresupuestariaPlanes._Items
                        .AsEnumerable()
                        .Where(nivelesplanes => nivelesplanes._Plancont == tcPlan)
                        .Select(nivelesplanes => new { codigo = nivelesplanes._Secundaria, nombre = nivelesplanes._NombreSecundaria })
                        .GroupBy(g => new { g.codigo, g.nombre })
                        .Select(g => new { g.Key.codigo, g.Key.nombre })
                        .OrderBy(c => c.codigo)
                        .ToList();

            foreach (var itemL in result)
            {
                var llRow = ldResultado.NewRow();
                llRow["codigo"] = itemL.codigo;
                llRow["nombre"] = itemL.nombre;
                ldResultado.Rows.Add(llRow);
            }

            return ldResultado;
        }
    }
}
