/*
 * Defines and fills a grid of analytic plan lines for one company, budget, account and month,
 * stored in table Contapre3 of the Gestion database. Both constructors run CrearEstructura, which
 * declares the columns; their visibility, editability and captions depend on global settings read
 * at that moment. _RepartirImporte then works over the loaded _Items, giving each line of a plan a
 * rounded percentage share of _Importe and the last line the remainder. The outer class builds a
 * code and name table of level-2 codes from those child items, and checks in CONTAPRE1 for another
 * budget of the current company with dash_bud set.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.botones;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.contabilidad
{
    public partial class ContabilidadPresupuestaria : ewMante, IGridPlanesAnaliticos
    {
        #region Hijos

        public partial class ContabilidadPresupuestariaPlanes : ewManteTRel<ContabilidadPresupuestariaPlanes.ContabilidadPresupuestariaPlan, ContabilidadPresupuestariaPlanes.Clave>
        {
            private ewMascara _oMascaraTPC = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc);
            /// <summary>
            /// Mask whose Redondeo rounds each share in _RepartirImporte, so line amounts carry the
            /// grand-total precision.
            /// </summary>
            private ewMascara _oMascaraImporte = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
            /// <summary>
            /// Total that _RepartirImporte splits across the lines of every plan; only the
            /// five-argument constructor sets it, otherwise it stays zero.
            /// </summary>
            public decimal _Importe = 0.00m;
            private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            #region Metodos

            public ContabilidadPresupuestariaPlanes()
            {
                CrearEstructura();
            }
            /// <summary>
            /// CrearEstructura runs first, then the four key values and the amount to split are
            /// stored.
            /// </summary>
            public ContabilidadPresupuestariaPlanes(string tcEmpresa, string tcCodigoPresupuestaria, string tcCodigoCuenta, int tnMes, decimal tnImporte)
            {
                CrearEstructura();

                _Claves._Empresa._Valor = tcEmpresa;
                _Claves._Presupuestaria._Valor = tcCodigoPresupuestaria;
                _Claves._Cuenta._Valor = tcCodigoCuenta;
                _Claves._Mes._Valor = tnMes;
                _Importe = tnImporte;
            }

            private void CrearEstructura()
            {

                // Sorting by plan, level 1 and level 2 matches the order _RepartirImporte walks
                // the lines in.
                this._DataBase = "Gestion";
                this._Tabla = "Contapre3";
                this._OrdenarPor = " plancont, secundaria, secnivel2 ";

                #region -- Controles para Gestion Analítica

                // True when the company imputes by mode 0: the single analytic code columns become
                // visible and validation messages say "El código" instead of "El nivel".
                bool bCodAnaliticoII = (EW_GLOBAL._Empresa._ImputarPor == 0);
                // The wl_secman setting decides whether plan, level-1, level-2 and analytic codes
                // can be edited in the grid.
                bool bSecMan = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman"));

                #endregion


                // Key columns are hidden and not editable but updatable, so each saved row carries
                // its company, budget, account and month.
                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                this._AddCampoTRel("_Presupuestaria", "Presup", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                this._AddCampoTRel("_Cuenta", "Cuenta", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                this._AddCampoTRel("_Mes", "Mes", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Mes", gridColumnsTypes.Número);

                //-- Plan
                ewCampoTRel oCampoPlan   = this._AddCampoTRel("_Plancont", "Plancont", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, (bSecMan ? ewCampoTRel.Editable.Si : ewCampoTRel.Editable.No), "Plan", gridColumnsTypes.Texto);
                      // The entered plan is looked up by Codigo in Plans and its Nombre is copied
                      // into _NombrePlan; duplicates are allowed so one plan can span several
                      // lines, and _Relleno pads the code with '0'.
                      oCampoPlan._Validar_Dato_BaseDatos         = "Gestion";
                      oCampoPlan._Validar_Dato_Tabla             = "Plans";
                      oCampoPlan._Validar_Dato_Clave             = "Codigo";
                      oCampoPlan._Validar_Dato_Campos            = "Nombre";
                      oCampoPlan._Validar_Dato_CampoTRel_Asignar = "_NombrePlan";
                      oCampoPlan._Error_Validar_Dato             = "El plan analítico indicado no existe.";
                      oCampoPlan._PermiteDuplicados              = true;
                      oCampoPlan._Validar_Asignar_Cargando       = true;
                      oCampoPlan._Browser                        = new btBrowPlanes();
                      oCampoPlan._Mante                          = new btMantePlanes();
                      oCampoPlan._Relleno                        = '0';
                      this._AddCampoTRel("_NombrePlan", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);

                //-- Nivel 1
                ewCampoTRel oCampoNivel1 = this._AddCampoTRel("_Secundaria", "Secundaria", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, (bSecMan ? ewCampoTRel.Editable.Si : ewCampoTRel.Editable.No), "C.NA1", gridColumnsTypes.Texto);
                      oCampoNivel1._Validar_Dato_BaseDatos         = "Gestion";
                      oCampoNivel1._Validar_Dato_Tabla             = "Secundar";
                      oCampoNivel1._Validar_Dato_Clave             = "Codigo";
                      oCampoNivel1._Validar_Dato_Campos            = "Nombre";
                      oCampoNivel1._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                      oCampoNivel1._Error_Validar_Dato             = (bCodAnaliticoII ? "El código" : "El nivel") + " analítico indicado no existe.";
                      oCampoNivel1._PermiteDuplicados              = true;
                      oCampoNivel1._Validar_Asignar_Cargando       = true;
                      // The level-1 browser lists only Secundar rows with nivel = 1; the level-2
                      // one below uses nivel = 2.
                      oCampoNivel1._Browser                        = new btBrowSecundar() { _Condicion = " nivel = 1"};
                      oCampoNivel1._Mante                          = new btManteSecundar();
                      this._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);

                //-- %Nivel 1
                bool bVisiblePorcentaje1   =  !bCodAnaliticoII && Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_DistSec")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico"));
                // The level-1 percentage is shown only outside single-code mode, with distribution
                // on and two levels in use; it is neither updatable nor editable, and its minimum
                // is 0.
                ewCampoTRel oCampoPorcentaje1 = this._AddCampoTRel("_Porcentaje1", "", bVisiblePorcentaje1, false, false, "%C.NA1", gridColumnsTypes.Número, new ewMascara("999.99"));
                      oCampoPorcentaje1._Mascara._Rango_Min = 0.00m;

                //-- Nivel 2
                ewCampoTRel oCampoNivel2   = this._AddCampoTRel("_Secnivel2", "Secnivel2", !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico")), true, bSecMan, "C.NA2", gridColumnsTypes.Texto);
                       // Level-2 code and its name column are shown unless the single-level
                       // setting Wl_Secunico is on; validation mirrors level 1 against the same
                       // Secundar table.
                       oCampoNivel2._Validar_Dato_BaseDatos         = "Gestion";
                       oCampoNivel2._Validar_Dato_Tabla             = "Secundar";
                       oCampoNivel2._Validar_Dato_Clave             = "Codigo";
                       oCampoNivel2._Validar_Dato_Campos            = "Nombre";
                       oCampoNivel2._Validar_Dato_CampoTRel_Asignar = "_Nombre2";
                       oCampoNivel2._Error_Validar_Dato             = (bCodAnaliticoII ? "El código" : "El nivel") + " analítico indicado no existe.";
                       oCampoNivel2._PermiteDuplicados              = true;
                       oCampoNivel2._Validar_Asignar_Cargando       = true;
                       oCampoNivel2._Browser                        = new btBrowSecundar() { _Condicion = " nivel = 2"};
                       oCampoNivel2._Mante                          = new btManteSecundar();
                       this._AddCampoTRel("_Nombre2", "", !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico")), false, false, "Nombre", gridColumnsTypes.Texto);

                //-- Código Analítico
                ewCampoTRel oCampoCodAnalit = this._AddCampoTRel("_CodAnalit", "", bCodAnaliticoII, false, bSecMan, "Código analítico", gridColumnsTypes.Texto);
                      // This browser has no level condition, so any Secundar code can be picked.
                      oCampoCodAnalit._Browser = new btBrowSecundar();
                this._AddCampoTRel("_NomAnalit", "", bCodAnaliticoII, false, false, "Nombre", gridColumnsTypes.Texto);

                //-- Importe
                ewCampoTRel oCampoImporte = this._AddCampoTRel("_Importe", "Importe", true, true, true, "Importe", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));

                //-- Porcentaje
                bool bVisiblePorcentaje = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_DistSec"));
                // The caption tracks the deepest analytic column in use: "%Código analítico" in
                // single-code mode, "%C.NA2" with two levels, "%C.NA1" with one. This is the
                // percentage _RepartirImporte applies.
                ewCampoTRel oCampoPorcentaje = this._AddCampoTRel("_Porcentaje", "Porcen", bVisiblePorcentaje, true, true, bCodAnaliticoII ? "%Código analítico" : !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico")) ? "%C.NA2" : "%C.NA1", gridColumnsTypes.Número, new ewMascara("999.99"));
                      oCampoPorcentaje._Mascara._Rango_Min = 0.00m;



            }

            /// <summary>
            /// Groups lines by plan and, inside each plan, walks them by level 1 then level 2.
            /// Every line but the last gets _Importe times its percentage, rounded; the last gets
            /// what is left, so each plan sums exactly to _Importe whatever its own percentage.
            /// Example with two-decimal rounding: 100 split 33.33/33.33/33.34 gives 33.33, 33.33
            /// and 100 − 66.66 = 34.00 only if percentages differ; with three equal 33.33% lines
            /// the last gets 33.34.
            /// </summary>
            public void _RepartirImporte()
            {

                // Reparte el importe de cada registro
                // en función del de sus registros hijos ( secundaria+secnivel2 )

                decimal nImporteAcumulado = decimal.Zero;
                int i = 1;

                foreach (var opcion in (from x in _Items
                                        select x).ToList()
                                   .OrderBy(x => x._Plancont)
                                   .ThenBy(n => n._Secundaria)
                                   .GroupBy(info => info._Plancont)
                                   .Select(group => new { Plancont = group.Key, Count = group.Count() })
                                   .OrderBy(x => x.Plancont))
                {
                    // Accumulator and position restart per plan, so remainders never leak from one
                    // plan into the next.
                    nImporteAcumulado = 0;
                    i = 1;
                    // reseteo
                    foreach (ContabilidadPresupuestariaPlan oItem in (from x in _Items
                                                                      where x._Plancont == opcion.Plancont
                                                                      select x).ToList()
                                                                 .OrderBy(x => x._Secundaria)
                                                                 .ThenBy(n => n._Secnivel2))
                    {

                        // Compares the position with the plan's line count; a plan with one line
                        // gets all of _Importe.
                        if (i == (from x in _Items
                                  where x._Plancont == opcion.Plancont
                                  select x).ToList().Count)
                        {
                            // último
                            oItem._Importe = (this._Importe - nImporteAcumulado);

                        }
                        else
                        {
                            // The percentage is divided by 100, so 25 means a quarter: 200 × 0.25
                            // = 50.00.
                            oItem._Importe = _oMascaraImporte.Redondeo(this._Importe * (oItem._Porcentaje / 100));
                            nImporteAcumulado += oItem._Importe;
                        }
                        i += 1;
                    }
                }
            }
            #endregion
        }
            


        #endregion

        #region Métodos        

        /// <summary>
        /// Builds a two-column table of distinct level-2 code and name pairs for one plan, sorted
        /// by code, from the child items in memory. A null or empty tcCuentaNiv1 takes every
        /// level-1 code; otherwise only lines under that level-1 code count. A code appearing with
        /// two names yields two rows.
        /// </summary>
        public DataTable _DtNiveles2Plan(string tcPlan, string tcCuentaNiv1 = "")
        {
            DataTable oDt = new DataTable();

            // COLUMNS
            oDt.Columns.Add("codigo", typeof(string));
            oDt.Columns.Add("nombre", typeof(string));

            // ROWS
            foreach (var opcion in (from info in _ContabilidadPresupuestariaPlanes._Items.AsEnumerable()
                                    where info._Plancont == tcPlan && (string.IsNullOrEmpty(tcCuentaNiv1) || info._Secundaria==tcCuentaNiv1)
                                    select new { codigo = info._Secnivel2, nombre = info._Nombre2 }).ToList()
                                    .GroupBy(info => new { codigo = info.codigo, nombre = info.nombre })
                                    .Select(group => new { codigo = group.Key.codigo, nombre = group.Key.nombre })
                                    .OrderBy(x => x.codigo))
            {
                DataRow row = oDt.NewRow();

                row["codigo"] = opcion.codigo;
                row["nombre"] = opcion.nombre;

                oDt.Rows.Add(row);

            }
            return oDt;
        }

        #endregion

        #region Presupuestos
        /// <summary>
        /// Returns true when no other budget of the company in wc_empresa has dash_bud = 1.
        /// Otherwise returns false and puts the first such code in tcCodigoPresupDash, which stays
        /// empty when true.
        /// </summary>
        public bool EsUnicoPresupuestoEmpresa(string tcPresupuesto, out string tcCodigoPresupDash)
        {
            // Comprueba que la empresa no tenga otro presupuesto con el parámetro Dash relleno

            DataTable oDt = new DataTable();
            tcCodigoPresupDash = "";

            // The budget being checked is excluded, so its own dash flag never makes it look
            // duplicated.
            DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("CONTAPRE1") + " WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " AND codigo <> " + DB.SQLString(tcPresupuesto) + " AND dash_bud = 1 ", ref oDt);
            // A null result from the query is treated the same as no rows, so the budget counts as
            // unique.
            if (oDt != null && oDt.Rows.Count > 0)
            {
                tcCodigoPresupDash = Convert.ToString(oDt.Rows[0]["codigo"]);
                return false;
            }
            return true;
        }
        #endregion
    }
}
