/*
 * Keeps the analytic-plan distribution lines of one invoice: each row pairs an accounting plan
 * with a level-1 and an optional level-2 analytic account and a percentage, stored in table
 * c_factvana for sales or c_factcana otherwise. The collection defines its grid columns and
 * validation lookups in crearEstructura, can load every plan level from PLAN_D, spread 100 %
 * evenly across rows, and check or report the per-plan and per-level totals. Each row's code
 * setters validate input through the parent collection, may inherit plan and level 1 from the row
 * above, rebuild the combined analytic code and name, and call _Exportar_Null on the parent
 * whenever a stored value changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.formul;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public class FacturaPlanes : ewManteTRel<FacturaPlanes.FacturaPlan, FacturaPlanes.Clave>
    {
        /// <summary>
        /// Chooses the sales table and the "Cliente" label when true, and the purchase table with
        /// the "Proveedor" label when false.
        /// </summary>
        protected bool _lEsFacturaVenta;
        /// <summary>
        /// Rounding mask for percentages, used to round each share before the remainder is worked
        /// out in _RepartirPorcentaje.
        /// </summary>
        protected ewMascara _oMascaraTPC = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        public FacturaPlanes(string tcEmpresa, string tcFactura, string tcCuenta)
        {
           
        }

        /// <summary>
        /// Gives every plan a total of 100: the plan's share is split evenly among its distinct
        /// level-1 codes, then each level-1 share is split evenly among that code's rows, and in
        /// both steps the last item takes the rounding remainder so the pieces add back up exactly.
        /// </summary>
        public void _RepartirPorcentaje(string tcPlanCont = "")
        {
            List<FacturaPlanes.FacturaPlan> ordenados;

            // A blank argument redistributes every plan in the collection; a plan code restricts
            // the work to rows of that plan only.
            if (string.IsNullOrWhiteSpace(tcPlanCont)) 
            {
                ordenados = _Items.OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList();
            }
            else 
            {
                ordenados = _Items.Where(y => y._Plancont == tcPlanCont).OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList();
            }

            // One entry per distinct plan, in plan order; the counts are not used later, only the
            // keys.
            var porPlanCont = ordenados.GroupBy(info => info._Plancont).Select(group => new { Plancont = group.Key, Quantity = group.Count() }).OrderBy(x => x.Plancont).ToList();

            foreach (var line in porPlanCont)
            {
                // The level-1 groups are built from all rows of the plan, not only full ones, so a
                // row with an empty level 1 forms its own group and still takes a share of the
                // 100.
                var porCuentaNivelUno = _Items.Where(x => x._Plancont == line.Plancont).ToList().GroupBy(info => info._Secundaria).Select(group => new { Nivel1 = group.Key, Count = group.Count() }).OrderBy(x => x.Nivel1);

                decimal cuarenta = 100;
                // With three level-1 groups and a mask of two decimals, 100 / 3 rounds to 33.33
                // and the remainder 100 - 3 * 33.33 is 0.01.
                decimal division = _oMascaraTPC.Redondeo(cuarenta / porCuentaNivelUno.Count());
                decimal resto = cuarenta - (porCuentaNivelUno.Count() * division);

                int i = 1;

                foreach (var lineNivel in porCuentaNivelUno)
                {
                    decimal tratarDivision = division;

                    // The last level-1 group receives the remainder, so in the example above it
                    // works with 33.34 instead of 33.33.
                    if (i == porCuentaNivelUno.Count()) 
                    {
                        tratarDivision = division + resto;
                    }

                    var ordenadoPorCuentaNivelDos = _Items.Where(x => x._Plancont == line.Plancont && x._Secundaria == lineNivel.Nivel1).OrderBy(x => x._Secnivel2).ToList();

                    // Rows are ordered by level 2 so the last one, which gets the remainder, is
                    // stable; e.g. 33.34 over two rows gives 16.67 each and a remainder of 0.
                    decimal divisionNivelDos = _oMascaraTPC.Redondeo(tratarDivision / lineNivel.Count);
                    decimal restoNivelDos = tratarDivision - (lineNivel.Count * divisionNivelDos);

                    var iNivelDos = 1;

                    foreach (var nivelDos in ordenadoPorCuentaNivelDos)
                    {
                        // Rows that are not full keep their current percentage, yet they were
                        // still counted when dividing, so their part of the share is not handed
                        // out to the others.
                        if (nivelDos.Fila_Plena()) 
                        {
                            if (iNivelDos == ordenadoPorCuentaNivelDos.Count) 
                            {
                                nivelDos._Porcentaje = divisionNivelDos + restoNivelDos;
                            }
                            else
                            {
                                nivelDos._Porcentaje = divisionNivelDos;
                            }
                        }

                        iNivelDos++;
                    }

                    i++;
                }
            }
        }

        /// <summary>
        /// Replaces the current rows with one row per plan level read from PLAN_D, filling plan,
        /// level 1, level 2 and the combined code and name.
        /// </summary>
        public void _InsertarTodas()
        {
            _Items.Clear();

            string lcDatabase = "GESTION";
            string lcTabla = "PLAN_D";
            Dictionary<string, object> loParams = new Dictionary<string, object>();
            // The only filter sent to the view is the plan code with the value "%".
            loParams.Add("Plancont", "%");

            using (db._Vista loCursor_AnalitLin = new db._Vista(lcDatabase, lcTabla, loParams, false, true))
            {
                foreach (System.Data.DataRow loRow in loCursor_AnalitLin._DataTable.Rows)
                {
                    // Values are assigned through the row's property setters, so any validation
                    // and side effects those setters perform run for each loaded row.
                    FacturaPlan removeMe = _NewItem(-1);

                    removeMe._Plancont = loRow["Plancont"].ToString();
                    removeMe._Secundaria = loRow["Secnivel1"].ToString();
                    removeMe._Secnivel2 = loRow["Secnivel2"].ToString();
                    // The combined code is level 1 alone when level 2 is empty, otherwise trimmed
                    // level 1, a dot and level 2, e.g. "A1" and "05" give "A1.05".
                    removeMe._CodAnalit = string.IsNullOrEmpty(removeMe._Secnivel2) ? removeMe._Secundaria : removeMe._Secundaria.ToString().Trim() + "." + removeMe._Secnivel2;
                    removeMe._NomAnalit = FUNCTIONS._AnalitNombre(removeMe._Secundaria + "." + removeMe._Secnivel2);
                }
            }
            // When either global distribution switch is on, the freshly loaded rows are given even
            // percentages across every plan.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
            {
                _RepartirPorcentaje();
            }
        }

        public void _BorrarTodas()
        {
            _Items.Clear();
        }

        /// <summary>
        /// Sums the percentages of full rows per plan and returns false with the first plan found
        /// whose total is not exactly 100; with no full rows it returns true and an empty plan.
        /// </summary>
        public Boolean _TotalPorcentajes(out String tcPlan)
        {
            bool okay = true;
            tcPlan = string.Empty;
            Dictionary<string, decimal> dict = new Dictionary<string, decimal>();

            foreach (var item in _Items.OrderBy(x => x._Plancont).ToList())
            {
                //Check for the key and add the value.
                if (item.Fila_Plena()) 
                {
                    if (dict.ContainsKey(item._Plancont))
                    {
                        dict[item._Plancont] += item._Porcentaje;
                    }
                    else
                    {
                        dict.Add(item._Plancont, item._Porcentaje);
                    }
                }
                else
                {
                    continue;
                }
            }
            foreach (var i in dict)
            {
                // The comparison is exact, so a total such as 99.99 caused by manual rounding
                // fails the check.
                if (i.Value != 100)
                {
                    //Asignar parámetros out
                    okay = false;
                    tcPlan = i.Key;
                    break;
                }
                else 
                {
                    continue;
                }
            }

            return okay;
        }

        /// <summary>
        /// Reports for one grid line the total percentage of its plan and of its level-1 code,
        /// working on a DataTable copy of the rows and comparing trimmed text; both totals stay 0
        /// when nothing matches.
        /// </summary>
        public void _CalcularTotalPorcentajesLinea(ref string tcPlan, ref string tcNivel1, ref string tcNivel2, out decimal tpcPlan, out decimal tpcNivel1)
        {
            tpcPlan = 0.0m;
            tpcNivel1 = 0.0m;

            string lcPlan = tcPlan.Trim();
            string lcNivel1 = tcNivel1.Trim();
            string lcNivel2 = tcNivel2.Trim();

            if (!_bIsLoading)
            {
                DataTable ldtLineas = _ToDataTable();

                var totalPlan = ldtLineas.AsEnumerable()
                    .Where(row => row.Field<string>("_Plancont").Trim() == lcPlan)
                    .GroupBy(row => row.Field<string>("_Plancont").Trim())
                    .Select(g => new { Plan = g.Key, Percent = g.Sum(x => x.Field<decimal>("_Porcentaje")) })
                    .ToList();

                if (totalPlan != null && totalPlan.Count > 0)
                {
                    tpcPlan = Convert.ToDecimal(totalPlan[0].Percent);
                }

                var totalNivel1 = ldtLineas.AsEnumerable()
                    .Where(row =>
                    {
                        if (row.Field<string>("_Plancont").Trim() == lcPlan)
                        {
                            // When imputing by analytic code the level-1 total only counts rows
                            // with the same level 2 as well, so it becomes the total of that exact
                            // code.
                            if (EW_GLOBAL._Empresa._ImputarPor == 0)
                            {
                                return row.Field<string>("_Secundaria").Trim() == lcNivel1 && row.Field<string>("_Secnivel2").Trim() == lcNivel2;
                            }
                            return row.Field<string>("_Secundaria").Trim() == lcNivel1;
                        }
                        return false;
                    })
                    .GroupBy(row => new { c1 = row.Field<string>("_Plancont").Trim(), c2 = row.Field<string>("_Secundaria").Trim() })
                    .Select(g => new { Plan = g.Key.c1, Nivel1 = g.Key.c2, Percent = g.Sum(x => x.Field<decimal>("_Porcentaje")) })
                    .ToList();

                if (totalNivel1 != null && totalNivel1.Count > 0)
                {
                    tpcNivel1 = Convert.ToDecimal(totalNivel1[0].Percent);
                }
            }
            else
            {
                // While the collection is loading no totals are computed; the plan and level-1
                // texts are replaced with "--" and both totals are returned as 0.
                tcPlan = "--";
                tcNivel1 = "--";
            }
        }

        /// <summary>
        /// Sets the source table and declares the grid columns in order, with their visibility,
        /// editability, titles, lookup validation and browsers; visibility depends on the company's
        /// imputation mode and the distribution and single-level global settings.
        /// </summary>
        protected void crearEstructura()
        {
            _DataBase = "Gestion";
            _Tabla = _lEsFacturaVenta ? "c_factvana" : "c_factcana";
            _Condicion = "";

            // An imputation mode of 0 means rows are identified by a single analytic code, which
            // shows the code and name columns and changes the error texts.
            bool llCodigoAnalitico = EW_GLOBAL._Empresa._ImputarPor == 0;

            _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            _AddCampoTRel("_Factura", "Factura", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            if (_lEsFacturaVenta)
            {
                _AddCampoTRel("_Cuenta", "Cliente", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }
            else
            {
                _AddCampoTRel("_Cuenta", "Proveedor", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            // The plan code is checked against Plans.Codigo and the matching Nombre is copied into
            // _NombrePlan; duplicates are allowed because several rows share a plan.
            ewCampoTRel loCampoPlan = _AddCampoTRel("_Plancont", "Plancont", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Plan", gridColumnsTypes.Texto);
            loCampoPlan._Validar_Dato_BaseDatos = "Gestion";
            loCampoPlan._Validar_Dato_Tabla = "Plans";
            loCampoPlan._Validar_Dato_Clave = "Codigo";
            loCampoPlan._Validar_Dato_Campos = "Nombre";
            loCampoPlan._Validar_Dato_CampoTRel_Asignar = "_NombrePlan";
            loCampoPlan._Error_Validar_Dato = "El plan analítico indicado no existe.";
            loCampoPlan._PermiteDuplicados = true;
            loCampoPlan._Validar_Asignar_Cargando = true;
            loCampoPlan._Browser = new btBrowPlanes();
            loCampoPlan._Mante = new btMantePlanes();
            loCampoPlan._Relleno = '0';

            _AddCampoTRel("_NombrePlan", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);

            ewCampoTRel loCampoSecundaria = _AddCampoTRel("_Secundaria", "Secundaria", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "C.NA1", gridColumnsTypes.Texto);
            loCampoSecundaria._Validar_Dato_BaseDatos = "Gestion";
            loCampoSecundaria._Validar_Dato_Tabla = "Secundar";
            loCampoSecundaria._Validar_Dato_Clave = "Codigo";
            loCampoSecundaria._Validar_Dato_Campos = "Nombre";
            loCampoSecundaria._Validar_Dato_CampoTRel_Asignar = "_Nombre";
            loCampoSecundaria._Error_Validar_Dato = (llCodigoAnalitico ? "El código" : "El nivel ") + " analítico indicado no existe.";
            loCampoSecundaria._PermiteDuplicados = true;
            loCampoSecundaria._Validar_Asignar_Cargando = true;
            // The level-1 browser only lists accounts of level 1, while the level-2 browser
            // further down lists level 2.
            loCampoSecundaria._Browser = new btBrowSecundar() { _Condicion = " nivel = 1" };
            loCampoSecundaria._Mante = new btManteSecundar();

            _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);

            // Reads whether percentages are distributed and whether a second analytic level
            // exists; these drive which columns are visible.
            bool llDistribuir = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_DistSec"));
            bool llNivel2 = !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico"));

            // The level-1 percentage column is read-only and shown only without analytic codes,
            // with distribution on and a second level present; its value comes from the
            // _Porcentaje1 getter.
            _AddCampoTRel("_Porcentaje1", "", !llCodigoAnalitico & llDistribuir & llNivel2, false, false, "%C.NA1", gridColumnsTypes.Número, new ewMascara("999.99"))._Mascara._Rango_Min = 0.00m;

            ewCampoTRel loCampoSecnivel2 = _AddCampoTRel("_Secnivel2", "Secnivel2", llNivel2, true, true, "C.NA2", gridColumnsTypes.Texto);
            loCampoSecnivel2._Validar_Dato_BaseDatos = "Gestion";
            loCampoSecnivel2._Validar_Dato_Tabla = "Secundar";
            loCampoSecnivel2._Validar_Dato_Clave = "Codigo";
            loCampoSecnivel2._Validar_Dato_Campos = "Nombre";
            loCampoSecnivel2._Validar_Dato_CampoTRel_Asignar = "_Nombre2";
            loCampoSecnivel2._Error_Validar_Dato = (llCodigoAnalitico ? "El código" : "El nivel ") + " analítico indicado no existe.";
            loCampoSecnivel2._PermiteDuplicados = true;
            loCampoSecnivel2._Validar_Asignar_Cargando = true;
            loCampoSecnivel2._Browser = new btBrowSecundar() { _Condicion = " nivel = 2" };
            loCampoSecnivel2._Mante = new btManteSecundar();

            _AddCampoTRel("_Nombre2", "", llNivel2, false, false, "Nombre", gridColumnsTypes.Texto);
            // The combined analytic code column is visible and editable only when imputing by
            // analytic code.
            _AddCampoTRel("_CodAnalit", "", llCodigoAnalitico, false, true, "Código analítico", gridColumnsTypes.Texto)._Browser = new btBrowSecundar();
            _AddCampoTRel("_NomAnalit", "", llCodigoAnalitico, false, false, "Nombre", gridColumnsTypes.Texto);
            // The editable percentage column is shown only with distribution on, and its title
            // names the level the percentage applies to.
            _AddCampoTRel("_Porcentaje", "Porcentaje", llDistribuir, true, true, llCodigoAnalitico ? "%Código analítico" : llNivel2 ? "%C.NA2" : "%C.NA1", gridColumnsTypes.Número, new ewMascara("999.99"))._Mascara._Rango_Min = 0.00m;
        }

        /// <summary>
        /// Row key: company, invoice and account act as filters selecting the invoice's rows, while
        /// plan, level 1 and level 2 identify each row; all start as empty strings.
        /// </summary>
        public class Clave : IClaves
        {
            public ClaveTRel _Empresa { get; set; }
            public ClaveTRel _Factura { get; set; }
            public ClaveTRel _Cuenta { get; set; }
            public ClaveTRel _Plancont { get; set; }
            public ClaveTRel _Secundaria { get; set; }
            public ClaveTRel _Secnivel2 { get; set; }

            public Clave()
            {
                _Empresa = new ClaveTRel() { _EsFiltro = true };
                _Factura = new ClaveTRel() { _EsFiltro = true };
                _Cuenta = new ClaveTRel() { _EsFiltro = true };
                _Plancont = new ClaveTRel() { _EsFiltro = false };
                _Secundaria = new ClaveTRel() { _EsFiltro = false };
                _Secnivel2 = new ClaveTRel() { _EsFiltro = false };

                _Empresa._Valor = "";
                _Factura._Valor = "";
                _Cuenta._Valor = "";
                _Plancont._Valor = "";
                _Secundaria._Valor = "";
                _Secnivel2._Valor = "";
            }
        }

        /// <summary>
        /// Builds a title text naming the plan looked up in PLANS by code; a blank code returns an
        /// empty string without querying.
        /// </summary>
        public String _DefinicionPlanAnalitico(String tcCodigo)
        {
            if (string.IsNullOrWhiteSpace(tcCodigo)) 
            {
                return String.Empty; 
            }

            string nombre_plan = String.Empty;

            nombre_plan = Convert.ToString(db.DB.SQLValor("PLANS", "CODIGO", tcCodigo, "NOMBRE", "GESTION")).Trim();
            return "Listado de códigos analíticos del plan " + nombre_plan; 
        }

        /// <summary>
        /// One distribution row; its code setters validate through the parent collection and keep
        /// the combined analytic code and name in step with the level codes.
        /// </summary>
        public class FacturaPlan : ILinTRel, INivelAnaliticoTRel
        {
            private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            /// <summary>
            /// When set, level codes that are not defined in the row's plan are rejected, except
            /// while the parent is loading.
            /// </summary>
            private bool _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));
            private string _cEmpresa = "";
            private string _cFactura = "";
            private string _cCuenta = "";
            private String _cPlancont = "";
            private String _cNombrePlan = "";
            private String _cSecnivel1 = "";
            private String _cNombre = "";
            private String _cSecnivel2 = "";
            private String _cNombre2 = "";
            private String _cCodAnalit = "";
            private String _cNomAnalit = "";
            private Decimal _nPorcentaje;
            private Decimal _nPorcentaje1;
            /// <summary>
            /// Parent collection; while it is null the code setters skip all validation and store
            /// the value as given.
            /// </summary>
            private FacturaPlanes loParent;
            
            public String _Empresa
            {
                get { return _cEmpresa; }
                set { _cEmpresa = value; }
            }

            public String _Factura
            {
                get { return _cFactura; }
                set { _cFactura = value; }
            }

            public String _Cuenta
            {
                get { return _cCuenta; }
                set { _cCuenta = value; }
            }

            public String _Plancont
            {
                // A blank value clears the plan and its name; otherwise a true validation result
                // keeps the stored code and restores the previous name, and a false result takes
                // the value returned through lovarTemp.
                set
                {
                    if (loParent != null)
                    {
                        var lovarTemp = (object)value;
                        if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                        {
                            var lcNombrePlan = _NombrePlan;
                            if (loParent.CamposTRel_Validar_Valor(nameof(_Plancont), value, this, out lovarTemp))
                            {
                                value = _cPlancont;
                                _NombrePlan = lcNombrePlan;
                            }
                            else
                            {
                                value = lovarTemp.ToString();
                            }
                        }
                        else
                        {
                            value = "";
                            _NombrePlan = "";
                        }
                    }
                    if (value != _cPlancont)
                    {
                        _cPlancont = value;
                        // Any change of plan tells the parent to reset its exported state.
                        loParent._Exportar_Null();
                        if (!String.IsNullOrWhiteSpace(_cPlancont))
                        {
                            // Once a plan is present the level browsers are reset to list level 1
                            // and level 2 accounts respectively.
                            loParent._ListDefCampos[nameof(_Secundaria)]._Browser._Condicion = " nivel = 1 ";
                            loParent._ListDefCampos[nameof(_Secnivel2)]._Browser._Condicion = " nivel = 2 ";
                        }
                    }
                }
                get { return _cPlancont; }
            }

            //ValidarDato
            public String _NombrePlan
            {
                set { _cNombrePlan = value; }
                get { return _cNombrePlan.Trim(); }
            }

            public String _Secundaria
            {
                set
                {
                    // Runs only when the value changes and a parent exists; an unchanged value or
                    // a missing parent falls straight through to the final store.
                    if (_cSecnivel1 != value && loParent != null)
                    {
                        var lovarTemp = (object)value;
                        if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                        {
                            // Before checking, a row with no plan can inherit the plan of the row
                            // above.
                            _AsignarPlanAnalitico();
                            // With a non-blank value this check always passes, since it only
                            // blocks blank values.
                            if (!SecundariaValida(value, "2", _Plancont))
                            {
                                return;
                            }
                            var cuentaSecundaria = new CuentaSecundaria(value);
                            var lcNombre = _Nombre;
                            // A true validation result keeps the stored level 1; in
                            // code-imputation mode an empty stored level 1 also clears level 2 and
                            // its name.
                            if (loParent.CamposTRel_Validar_Valor(nameof(_Secundaria), value, this, out lovarTemp))
                            {
                                value = _cSecnivel1;
                                if (EW_GLOBAL._Empresa._ImputarPor == 0 && string.IsNullOrWhiteSpace(_cSecnivel1))
                                {
                                    _cSecnivel2 = string.Empty;
                                    _cNombre2 = string.Empty;
                                }
                            }
                            else
                            {
                                // A false result still rejects codes that are not level-1
                                // accounts, keeping the old code and name and showing an error.
                                if (cuentaSecundaria._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel1)
                                {
                                    value = _cSecnivel1;
                                    loParent._ManteGrid._Show_Error_Message(EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código analítico indicado no existe." : "La cuenta introducida no es de nivel 1.");
                                    _Nombre = lcNombre;
                                }
                                else
                                {
                                    // With the defined-levels setting on and the parent not
                                    // loading, a code missing from the plan's levels is rejected
                                    // and the old code is kept.
                                    if (_lSoloNivelesDefinidos && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(value.ToString()) && !CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel1, value))
                                    {
                                        value = _cSecnivel1;
                                        loParent._ManteGrid._Show_Error_Message((EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código" : "El nivel ") + value + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                        _Nombre = lcNombre;
                                    }
                                    else
                                    {
                                        value = lovarTemp.ToString();
                                    }
                                }
                            }
                            // The combined code follows its current shape: if it already holds a
                            // dot, level 2 is appended again after the new level 1, e.g. "B2" with
                            // level 2 "05" gives "B2.05"; otherwise it is the level-1 code alone.
                            if (_CodAnalit.Contains("."))
                            {
                                _cCodAnalit = !string.IsNullOrWhiteSpace(value) ? value + "." + _Secnivel2 : string.Empty;
                            }
                            else
                            {
                                _cCodAnalit = value;
                            }
                            _cNomAnalit = FUNCTIONS._AnalitNombre(_cCodAnalit);
                        }
                        else
                        {
                            // Clearing level 1 may be refused by SecundariaValida, in which case
                            // the setter returns without changing anything.
                            if (!SecundariaValida(value ?? "", "2", _Plancont))
                            {
                                return;
                            }
                            value = "";
                            _Nombre = "";
                        }
                    }
                    // Only a real change is stored and reported to the parent, so a rejected value
                    // that reverted to the old code causes no reset.
                    if (_cSecnivel1 != value)
                    {
                        _cSecnivel1 = value;
                        loParent._Exportar_Null();
                    }
                }
                get { return _cSecnivel1; }
            }

            //ValidarDato
            public string _Nombre
            {
                set { _cNombre = value; }
                get { return _cNombre.Trim(); }
            }

            public Decimal _Porcentaje
            {
                // A change resets the parent's exported state; the same value is ignored.
                set { if (value != _nPorcentaje) { _nPorcentaje = value; loParent._Exportar_Null(); } }
                get { return _nPorcentaje; }
            }
            
            public decimal _Porcentaje1 
            {
                set { if (value != _nPorcentaje1) { _nPorcentaje1 = value;} }
                // Always recomputed: the sum of _Porcentaje over every row with the same plan and
                // trimmed level 1, this row included, e.g. rows of 30 and 20 both show 50; a value
                // given to the setter is overwritten on the next read.
                get 
                {
                    var filasPlan = ((FacturaPlanes)_Parent)._Items.Where(x => x._Secundaria.Trim() == _Secundaria.Trim() && x._Plancont == _Plancont);
                    _nPorcentaje1 = 0;

                    foreach (var item in filasPlan) 
                    {
                        _nPorcentaje1 += item._Porcentaje;
                    }

                    return _nPorcentaje1;            
                } 
            }

            public String _Secnivel2
            {
                set
                {
                    // Mirrors the level-1 setter for level 2: runs only on a change with a parent,
                    // validates, may revert with an error message, and rebuilds the combined code.
                    if (_cSecnivel2 != value && loParent != null)
                    {
                        var lovarTemp = (object)value;
                        if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                        {
                            // In imputation mode 1 an empty row first takes plan and level 1 from
                            // the row above when that row has both levels.
                            if (EW_GLOBAL._Empresa._ImputarPor == 1)
                            {
                                _AsignarCuentaNivel1YPlan();
                            }
                            // A refused insertion returns before any value or name is touched.
                            if (!Secnivel2Valida(value))
                            {
                                return;
                            }
                            var cuentaSecundaria = new CuentaSecundaria(value);
                            var lcNombre2 = _Nombre2;
                            // A true validation result keeps the stored level 2; in
                            // code-imputation mode an empty stored level 2 also clears level 1 and
                            // its name.
                            if (loParent.CamposTRel_Validar_Valor(nameof(_Secnivel2), value, this, out lovarTemp))
                            {
                                value = _cSecnivel2;
                                if (EW_GLOBAL._Empresa._ImputarPor == 0 && string.IsNullOrWhiteSpace(_cSecnivel2))
                                {
                                    _cSecnivel1 = string.Empty;
                                    _cNombre = string.Empty;
                                }
                            }
                            else
                            {
                                // Codes that are not level-2 accounts are rejected the same way,
                                // keeping the previous level 2 and its name.
                                if (cuentaSecundaria._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel2)
                                {
                                    value = _cSecnivel2;
                                    if (EW_GLOBAL._Empresa._ImputarPor == 0 && string.IsNullOrWhiteSpace(_cSecnivel2))
                                    {
                                        _cSecnivel1 = string.Empty;
                                        _cNombre = string.Empty;
                                    }
                                    loParent._ManteGrid._Show_Error_Message(EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código analítico indicado no existe." : "La cuenta introducida no es de nivel 2.");
                                    _Nombre2 = lcNombre2;
                                }
                                else
                                {
                                    // The message is built before reverting, so it quotes the code
                                    // that was entered.
                                    if (_lSoloNivelesDefinidos && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(value.ToString()) && !CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel2, value))
                                    {
                                        loParent._ManteGrid._Show_Error_Message((EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código" : "El nivel ") + value + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                        value = _cSecnivel2;
                                        _Nombre2 = lcNombre2;
                                    }
                                    else
                                    {
                                        value = lovarTemp.ToString();
                                    }
                                }
                            }
                            // The combined code is trimmed level 1, a dot and level 2, or level 1
                            // alone when level 2 ended up empty.
                            _cCodAnalit = !string.IsNullOrEmpty(value) ? _Secundaria.ToString().Trim() + "." + value : _Secundaria.ToString();
                            _cNomAnalit = FUNCTIONS._AnalitNombre(_cCodAnalit);
                        }
                        else
                        {
                            // Clearing level 2 is not guarded and also clears its name.
                            value = "";
                            _Nombre2 = "";
                        }
                    }
                    if (_cSecnivel2 != value)
                    {
                        _cSecnivel2 = value;
                        loParent._Exportar_Null();
                    }
                }
                get { return _cSecnivel2; }
            }

            //ValidarDato
            public string _Nombre2
            {
                set { _cNombre2 = value; }
                get { return _cNombre2.Trim(); }
            }
            
            public String _CodAnalit
            {
                set { _cCodAnalit = value; }
                get { return _cCodAnalit.Trim(); }
            }
            public String _NomAnalit
            {
                set { _cNomAnalit = value; }
                get { return _cNomAnalit.Trim(); }
            }

            /// <summary>
            /// Gives a row with no plan the plan of the row directly above it, provided that row
            /// has a level 1; the backing field is set directly, so no validation, name lookup or
            /// export reset happens.
            /// </summary>
            protected internal void _AsignarPlanAnalitico()
            {
                if (string.IsNullOrWhiteSpace(_Plancont) && _PrimerPlan)
                {
                    int indexOf = loParent._Items.IndexOf(this);
                    if (indexOf > 0)
                    {
                        FacturaPlan facturaPlan = loParent._Items[indexOf - 1];
                        if (!string.IsNullOrWhiteSpace(facturaPlan._cSecnivel1))
                        {
                            _cPlancont = facturaPlan._Plancont;
                        }
                    }
                }
            }

            /// <summary>
            /// Copies plan and level 1 from the previous row into an empty row, but only when that
            /// row has both levels; the fields are written directly, bypassing the setters'
            /// validation and export reset.
            /// </summary>
            protected internal void _AsignarCuentaNivel1YPlan()
            {
                if (string.IsNullOrWhiteSpace(_Plancont) &&
                    string.IsNullOrWhiteSpace(_Secundaria) && _PrimeraSecundaria)
                {
                    int indexOf = loParent._Items.IndexOf(this);
                    if (indexOf > 0)
                    {
                        FacturaPlan facturaPlan = loParent._Items[indexOf - 1];
                        if (!string.IsNullOrWhiteSpace(facturaPlan._cSecnivel1) &&
                            !string.IsNullOrWhiteSpace(facturaPlan._cSecnivel2))
                        {
                            _cPlancont = facturaPlan._Plancont;
                            _cSecnivel1 = facturaPlan._Secundaria;
                        }
                    }
                }
            }

            /// <summary>
            /// Returns false, after a warning box, when an existing level 1 is being cleared on the
            /// first row of its plan and level-1 pair while the plan has other rows beyond its
            /// first; any other call returns true.
            /// </summary>
            private bool SecundariaValida(string tcSecundaria, string tcNivell, string tcCuenta = "")
            {
                if (string.IsNullOrWhiteSpace(tcSecundaria) && _PrimeraSecundaria && tcNivell == "2" && tcSecundaria.Trim() != Convert.ToString(_Secundaria).Trim() && loParent._Items.Where(lin => lin._Plancont == _Plancont && !lin._PrimerPlan).ToList().Count > 0)
                {
                    FUNCTIONS._MessageBox("No está permitida la eliminación, existen cuentas de nivel 1, 2 asociadas al mismo plan contable " + _Plancont.Trim(), "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Returns false, after a warning box, when an empty row sits right after a row that
            /// has a level 1 but no level 2, so a level-2 row cannot follow it this way.
            /// </summary>
            private bool Secnivel2Valida(string tcSecundaria)
            {
                if (string.IsNullOrWhiteSpace(_Plancont) && string.IsNullOrWhiteSpace(_Secundaria) && _PrimeraSecundaria)
                {
                    var removeMe = loParent._Items.IndexOf(this);
                    if (removeMe > 0)
                    {
                        var removeMe1 = loParent._Items[removeMe - 1];
                        if (!string.IsNullOrWhiteSpace(removeMe1._cSecnivel1) && string.IsNullOrWhiteSpace(removeMe1._cSecnivel2))
                        {
                            FUNCTIONS._MessageBox("No está permitida la inserción de una cuenta de nivel 2 ya que existe un registro sin nivel 2 para el mismo plan y cuenta de nivel 1", "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// A row is full when both plan and level 1 are non-blank; only full rows receive
            /// distributed percentages and count in the totals.
            /// </summary>
            public Boolean Fila_Plena()
            {
                return !string.IsNullOrWhiteSpace(_Plancont) && !string.IsNullOrWhiteSpace(_Secundaria);
            }

            /// <summary>
            /// True when this row is the first in the parent's list among rows with the same plan
            /// and trimmed level 1; a row not in the list gives false.
            /// </summary>
            public bool _PrimeraSecundaria
            {
                get
                {
                    var removeMe = (FacturaPlanes)_Parent;
                    if (removeMe._Items.Count > 0)
                    {
                        return removeMe._Items.Where(lin => lin._Plancont == _Plancont && lin._Secundaria.Trim() == _Secundaria.Trim()).ToList().IndexOf(this) == 0;
                    }
                    // With an empty parent list the answer depends only on whether level 1 is
                    // blank.
                    return string.IsNullOrWhiteSpace(_Secundaria) ? true : false;
                }
            }

            /// <summary>
            /// True when this row is the first in the parent's list among rows with the same plan;
            /// with an empty list it is true only for a blank plan.
            /// </summary>
            public bool _PrimerPlan
            {
                get
                {
                    var removeMe = (FacturaPlanes)_Parent;
                    if (removeMe._Items.Count > 0)
                    {
                        return removeMe._Items.Where(lin => lin._Plancont == _Plancont).ToList().IndexOf(this) == 0;
                    }
                    return string.IsNullOrWhiteSpace(_Plancont) ? true : false;
                }
            }

            /// <summary>
            /// The setter casts to FacturaPlanes, so assigning any other type throws an
            /// invalid-cast exception.
            /// </summary>
            public object _Parent
            {
                set
                {
                    loParent = (FacturaPlanes)value;
                }
                get
                {
                    return loParent;
                }
            }
        }
    }
}
