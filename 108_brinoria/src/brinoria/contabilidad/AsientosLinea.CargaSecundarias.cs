/*
 * Loads, checks, prunes, saves and totals the analytic-level (secondary) rows of an accounting
 * entry line, and keeps them as one BindingList per analytic plan in _DatosNivelesAnaliticos.
 * LoadSecundariasLinea runs the query built by ConsultaSecundariasLinea and hands the table to
 * _LoadSecundariasLinea. That method groups the rows by plan, assigns up to two plan fields,
 * builds AsientosDatosSecundarias objects, prunes them with RevisarAnaliticaCuenta and adjusts
 * amounts and percentages. CargarSecundariasLineaAsiento reloads a single plan after deleting the
 * old plan's rows, SaveSecundarias and DeleteAsientosSecundarias write the stored rows to the
 * database or delete them there, and the Totalizar methods sum the plans held in _PlanContable1
 * and _PlanContable2. Most entry points return at once unless the global "wl_secundar" is true,
 * _Secundaria is set and _Asi is not blank.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using brinoria.interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
    {
        #region -= (Revision 317161) =- Carga de Niveles Analiticos de la línea de Asiento.
        /// <summary>
        /// Expects rows with the columns secundaria, plancont, exis, debeagrup, haberagrup and
        /// secnivel2. It does nothing when the table is null or has no rows.
        /// </summary>
        protected internal void _LoadSecundariasLinea(DataTable ldtSecundarias)             // (Revision 317161)
        {
            if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !this._Secundaria || string.IsNullOrWhiteSpace(_Asi)) { return; }
            if ((ldtSecundarias != null) && (ldtSecundarias.Rows.Count > 0))
            {
                // CopyToDataTable throws on an empty sequence, which the row-count check above
                // prevents. Sorting by secundaria here fixes the order in which the secondary
                // groups are later visited.
                ldtSecundarias = ldtSecundarias.AsEnumerable()
                                .OrderBy(r => r.Field<string>("secundaria"))
                                .CopyToDataTable();

                // Only plans with at least one row whose exis is 1 are visited, in ascending
                // plan-code order. A plan whose rows all have exis 0 is skipped entirely.
                var datosAnalitico = (from plancont in ldtSecundarias.AsEnumerable() where plancont.Field<int>("exis") == 1
                                        group plancont by plancont.Field<string>("plancont") into g
                                        orderby g.Key
                                        select new
                                        {
                                            plancont = g.Key,
                                            cantidad = g.Sum(x => (x.Field<decimal>("debeagrup") + x.Field<decimal>("haberagrup")))
                                        });

                // Recorrer todas las cuentas que tienen Análitica DEFINIDA
                int iteraPlanCont = 1; string lcPlanCont = string.Empty; bool llMostrarAviso = false;
                foreach (var analiticos in datosAnalitico)
                {
                    lcPlanCont = System.Convert.ToString(analiticos.plancont);
                    // In complete-plan mode a plan is matched to field 1 or field 2 by comparing
                    // trimmed company plan codes, and any other plan is skipped by continue.
                    // Otherwise position decides: the first plan goes to field 1 and the second to
                    // field 2, while a third or later plan fills no field but still has its rows
                    // loaded.
                    if (_EmpresaPlanAnaliticoCompleto)
                    {
                        if (_EmpresaPlanAnalitico1.Trim() == lcPlanCont.Trim())
                        {
                            // Old and new values are set to the same code, so the field holds the
                            // plan without any difference between them.
                            _ewCampoPlanContable1._OldVal = _ewCampoPlanContable1._NewVal = lcPlanCont;
                        }
                        else if (_EmpresaPlanAnalitico2.Trim() == lcPlanCont.Trim())
                        {
                            _ewCampoPlanContable2._OldVal = _ewCampoPlanContable2._NewVal = lcPlanCont;
                        }
                        else { continue; }
                    }
                    else
                    {
                        if (iteraPlanCont == 1) { _ewCampoPlanContable1._OldVal = _ewCampoPlanContable1._NewVal = lcPlanCont; }
                        else if (iteraPlanCont == 2) { _ewCampoPlanContable2._OldVal = _ewCampoPlanContable2._NewVal = lcPlanCont; }
                    }

                    // Cargar todas las secundarias existentes tanto en Cuentas como Asientos         
                    BindingList<IAsientosDatosSecundarias> lstNivelAnalitico = new BindingList<IAsientosDatosSecundarias>();
                    // Distinct secondary codes for this plan. GroupBy keeps the order of first
                    // appearance, so they follow the secundaria sort applied above.
                    var lLinSecund = from sec in ldtSecundarias.AsEnumerable() where sec.Field<string>("plancont") == analiticos.plancont group sec by new { secundaria = sec.Field<string>("secundaria") }
                                     into g select new
                                                {
                                                    secundaria = g.Key.secundaria
                                                };
                    foreach (var secund in lLinSecund)
                    {                            
                        // All rows of this plan and secondary code, ordered by secnivel2.
                        var lDataFilterSnC = (from sec in ldtSecundarias.AsEnumerable() where sec.Field<string>("plancont") == analiticos.plancont && sec.Field<string>("secundaria") == secund.secundaria select sec)
                            .ToList().OrderBy(sec => sec.Field<string>("secnivel2"));

                        // Recorre y Carga todos los niveles asociados a la Secundaria (Cuenta)
                        foreach (var filasSecundarias in lDataFilterSnC)
                        {
                            // A row with exis 0 raises the warning flag for this plan. It is
                            // validated without a message box, and validation may blank its codes
                            // so that RevisarAnaliticaCuenta drops it later.
                            int iSecExisAsiento = System.Convert.ToInt16(filasSecundarias["exis"]);
                            if (iSecExisAsiento == 0) { llMostrarAviso = true; }

                            IAsientosDatosSecundarias oAsientosDatosSecundarias = new AsientosDatosSecundarias(this, filasSecundarias);
                            if (iSecExisAsiento == 0) { ValidarNivelAnaliticoDefinido(oAsientosDatosSecundarias, lcPlanCont, false); }
                            lstNivelAnalitico.Add(oAsientosDatosSecundarias);
                        }
                    }
                    
                    // RevisarAnaliticaCuenta may still leave the list empty. If the plan is
                    // already a key in the dictionary, the existing list is kept and this new one
                    // is discarded.
                    if (lstNivelAnalitico.Count > 0)
                    {
                        RevisarAnaliticaCuenta(lstNivelAnalitico);
                        if (!_DatosNivelesAnaliticos.ContainsKey(lcPlanCont)) { _DatosNivelesAnaliticos.Add(lcPlanCont, lstNivelAnalitico); }

                        // Only when some row had exis 0. Rows whose level-1 amount is zero get
                        // their amount recalculated, and then rows with a zero currency amount are
                        // recalculated with true. ToList is taken before each ForEach because
                        // recalculating changes the very amounts that the lazy Where filters on.
                        if (llMostrarAviso && _ExisteNivelAnaliticoAsiento(lcPlanCont))
                        {
                            var lstNivAnaSinImporte = _DatosNivelesAnaliticos[lcPlanCont].Where(lin => lin._ImporteNA1 == 0);
                            lstNivAnaSinImporte.ToList().ForEach((lin) => { ((AsientosDatosSecundarias)lin)._RecalcularImporteSecundariasNivel(); });

                            var lstNivAnaSinImporteDiv = _DatosNivelesAnaliticos[lcPlanCont].Where(lin => lin._ImporteDivNA1 == 0);
                            lstNivAnaSinImporteDiv.ToList().ForEach((lin) => { ((AsientosDatosSecundarias)lin)._RecalcularImporteSecundariasNivel(true); });
                        }

                        // Each line first gets _CalcularPorcentaje(0m), and
                        // LoadSecundariasCuadrarPorcentaje then hands any rounding remainder to
                        // one line.
                        if (_lSecRepPorcentaje)
                        {
                            _DatosNivelesAnaliticos[lcPlanCont].AsEnumerable().ToList().ForEach((lin)=> { ((AsientosDatosSecundarias)lin)._CalcularPorcentaje(0m); });
                        }

                        // Cuadrar Porcentajes-Secundarias, si así se ha establecido en la Empresa
                        LoadSecundariasCuadrarPorcentaje(lcPlanCont);
                    }

                    // Resets the warning flag per plan. This line is not reached after a continue,
                    // but in that branch the flag was never set.
                    llMostrarAviso = false; lstNivelAnalitico = null; iteraPlanCont++;
                }
            }                
        }

        /// <summary>
        /// Makes the non-zero percentages of a plan add up to 100 by passing the difference to the
        /// last line that has a non-zero percentage. For example, 33.33 + 33.33 + 33.33 leaves
        /// 0.01, which is passed to the third line's _CalcularPorcentaje. It runs only for
        /// entry-type input with percentage distribution enabled and a plan that is already stored.
        /// </summary>
        private void LoadSecundariasCuadrarPorcentaje(string tcPlanCont)
        {
            if (!_lSecRepPorcentaje || !_lEsTipoEntradaAsientos || tcPlanCont == null || !_DatosNivelesAnaliticos.ContainsKey(tcPlanCont)) { return; }
            decimal tlAsientoPorcentaje = 100m - (from lin in _DatosNivelesAnaliticos[tcPlanCont] where lin._Porcentaje != 0 select lin._Porcentaje).Sum();
            if (tlAsientoPorcentaje != 0)
            {
                var dtItemToFixPorcent = (_DatosNivelesAnaliticos[tcPlanCont].AsEnumerable().Where(lin => lin._Porcentaje != 0)).ToList().LastOrDefault();
                if (dtItemToFixPorcent != null)
                {
                    ((AsientosDatosSecundarias)dtItemToFixPorcent)._CalcularPorcentaje(tlAsientoPorcentaje);
                }
            }
        }

        /// <summary>
        /// Does nothing while the parent entry is itself loading (_lLoadAsiento) or when
        /// secondaries are disabled. Only the first generated SQL string is executed, and the table
        /// is disposed on every path that gets past the guard.
        /// </summary>
        private void LoadSecundariasLinea()
        {
            if ((this._oAsiento != null && this._oAsiento._lLoadAsiento) || (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !this._Secundaria || string.IsNullOrWhiteSpace(_Asi))) { return; }

            List<StringBuilder> laSqlString = new List<StringBuilder>(); DataTable ldtSecundarias = new DataTable();
            ConsultaSecundariasLinea(ref laSqlString);
            
            if (laSqlString.Count != 0)
            {
                // SQLExec fills the table by ref and returns false on failure, in which case
                // nothing is loaded.
                if ((DB.SQLExec(laSqlString.FirstOrDefault().ToString(), ref ldtSecundarias)) && (ldtSecundarias.Rows.Count > 0))
                {
                    _LoadSecundariasLinea(ldtSecundarias);
                }
            }
            FUNCTIONS._DisposeDatatable(ref ldtSecundarias);
        }
        #endregion

        #region -= (Revision 316213) =- CargarPlanAnaliticoLineaAsiento...
        /// <summary>
        /// Fills _PlanContable1 and _PlanContable2 using the same mapping as _LoadSecundariasLinea,
        /// but over all rows with no exis filter. Both are cleared first, so they stay empty on
        /// every early return. It also returns when "wl_secman" is on while "wl_repasi" and
        /// "wl_distsec" are both off.
        /// </summary>
        private void CargarPlanAnaliticoLineaAsiento()
        {
            // Se usa para CAMPOS DESENLAZADOS...
            _PlanContable1 = ""; _PlanContable2 = "";
            bool lSecMain = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman")) && !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) && !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
            if ((!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !this._Secundaria || string.IsNullOrWhiteSpace(_Asi)) || lSecMain) { return; }

            DataTable dtSecuAna = _SecundariasCuentaLinea();
            var datosAnalitico = (from plancont in dtSecuAna.AsEnumerable()
                                     group plancont by plancont.Field<string>("plancont") into g
                                     orderby g.Key
                                     select new
                                     {
                                        plancont = g.Key,
                                     }
            );

            int iteraPlanCont = 1; string lcPlanCont = string.Empty;
            foreach (var analiticos in datosAnalitico)
            {
                lcPlanCont = System.Convert.ToString(analiticos.plancont);
                if (_EmpresaPlanAnaliticoCompleto)
                {
                    if (_EmpresaPlanAnalitico1.Trim() == lcPlanCont.Trim())
                    {
                        _PlanContable1 = lcPlanCont;
                    }
                    else if (_EmpresaPlanAnalitico2.Trim() == lcPlanCont.Trim())
                    {
                        _PlanContable2 = lcPlanCont;
                    }
                    else { continue; }
                }
                else
                {
                    if (iteraPlanCont == 1) { _PlanContable1 = lcPlanCont; }
                    else if (iteraPlanCont == 2) { _PlanContable2 = lcPlanCont; }
                }
                // Skipped by continue, so in complete-plan mode the counter only counts matched
                // plans, although it is read only in the positional branch.
                iteraPlanCont++;
            }


            FUNCTIONS._DisposeDatatable(ref dtSecuAna);
        }
        #endregion

        /// <summary>
        /// Trims the code and left-pads a single character with zero to two characters: " 5"
        /// becomes "05". Null or blank input gives "", and codes of two or more characters come
        /// back trimmed but otherwise unchanged.
        /// </summary>
        private string CodigoPlanAnalitico(string tcPlan)
        {
            string tcCodigo = (tcPlan == null) ? "" : tcPlan.Trim();
            if ((!string.IsNullOrWhiteSpace(tcCodigo)) && (tcCodigo.Length < 2)) { tcCodigo = tcCodigo.PadLeft(2, '0'); }
            return tcCodigo;
        }

        #region -= (Revision 316213) =- CargarSecundariasLineaAsiento; Carga los Niveles Analiticos de la línea del Asiento..
        /// <summary>
        /// llCargandoSecundarias is true for the whole load and is reset on both normal exits. The
        /// old plan's rows are deleted first, with tlBorrar true so the delete skips its own enable
        /// checks, and this happens even when the guard below then returns without loading
        /// anything.
        /// </summary>
        private void CargarSecundariasLineaAsiento(string tcPlanContable, string tcPlanContableOld)
        {
            llCargandoSecundarias = true;
            DeleteAsientosSecundarias(tcPlanContableOld, true);
            bool lSecMain = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman")) && !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) && !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
            if ((!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !this._Secundaria || string.IsNullOrWhiteSpace(_Asi) ||  string.IsNullOrWhiteSpace(tcPlanContable)) || lSecMain) { llCargandoSecundarias = false; return; }

            DataTable dtSecuAna = _SecundariasCuentaLinea();
            BindingList<IAsientosDatosSecundarias> lstNivelAnalitico = new BindingList<IAsientosDatosSecundarias>();
            // Validation here uses the default tlMensaje, so each undefined code raises a message
            // box, and rows that fail are left out of the list.
            var lPlanConSecun = (from plan in dtSecuAna.AsEnumerable() where plan.Field<string>("plancont") == tcPlanContable select plan).ToList();
            foreach (var filasSecundarias in lPlanConSecun)
            {
                IAsientosDatosSecundarias oAsientosDatosSecundarias = new AsientosDatosSecundarias(this, filasSecundarias);
                if (ValidarNivelAnaliticoDefinido(oAsientosDatosSecundarias, tcPlanContable))
                {
                    lstNivelAnalitico.Add(oAsientosDatosSecundarias);
                }
            }


            if (lstNivelAnalitico.Count > 0)
            {
                RevisarAnaliticaCuenta(lstNivelAnalitico);
                if (!_DatosNivelesAnaliticos.ContainsKey(tcPlanContable)) { _DatosNivelesAnaliticos.Add(tcPlanContable, lstNivelAnalitico); }
                // Once the list is stored, the line amount is distributed over the secondaries of
                // this plan.
                _RepartirImporteSecundarias(tcPlanContable, false);
            }

            lstNivelAnalitico = null; FUNCTIONS._DisposeDatatable(ref dtSecuAna);
            llCargandoSecundarias = false;
        }

        /// <summary>
        /// Prunes the list in place. First it removes rows with both codes blank. Then, for each
        /// level-1 code shared by several rows, it keeps a single level-1-only row. Example for NA1
        /// "A": ("A","",100), ("A","",50), ("A","X",0). The highest level-1-only amount, 100, is
        /// not zero, so ("A","X") is removed, then both level-1-only rows are removed and the 100
        /// row is added back at the end of the list. If the top amount is zero and full codes also
        /// exist, every level-1-only row is dropped and the full codes remain.
        /// </summary>
        private void RevisarAnaliticaCuenta(BindingList<IAsientosDatosSecundarias> lstNivelAnalitico)
        {
            // 1. BORRAR EN LISTAS EXISTEN LÍNEAS SIN CÓDIGO ANALÍTICO ...
            (from a in lstNivelAnalitico where string.IsNullOrWhiteSpace(a._CuentaNA1) && string.IsNullOrWhiteSpace(a._CuentaNA2) select a)
                .ToList().ForEach((a) => { lstNivelAnalitico.Remove(a); });

            if ((lstNivelAnalitico == null) || (lstNivelAnalitico.Count == 0)) { return; }                

            // 2. DEBEN QUEDAR SÓLO ÚNICAS LÍNEAS PARA CADA UNA DE LAS SECUNDARIAS CON VALOR (DEBE/HABER)
            var cuentasNA1Unicas = (from l in lstNivelAnalitico group l by l._CuentaNA1 into g select g.FirstOrDefault()._CuentaNA1);
            if (cuentasNA1Unicas == null) { return; }
            // GroupBy reads the whole list when iteration starts, so removing and adding rows
            // inside the loop does not disturb this loop.
            foreach (var lcSecund in cuentasNA1Unicas)
            {
                var secunAnalit = from l in lstNivelAnalitico where l._CuentaNA1 == lcSecund select l;
                // secunAnalit and secunAnalitTrue are lazy queries, so each Count or ToList reads
                // the list as it is at that moment, after any earlier removals.
                if ((secunAnalit == null) || (secunAnalit.Count() <= 1)) { continue; }
                var secunAnalitTrue = from a in secunAnalit // 2.1. Códigos que sólo tienen código Principal de Analítica, Nivel 1
                                      where (string.IsNullOrWhiteSpace(a._CuentaNA2)) orderby a._ImporteNA1 descending select a;

                // 2.2. Verificamos que sólo tenemos un único código Analítico Principal de la Secundaria, que tiene importe Mayor
                if ((secunAnalitTrue != null) && (secunAnalitTrue.Count() > 0))
                {
                    IAsientosDatosSecundarias EncontradoActual = null;
                    if (secunAnalitTrue.FirstOrDefault()._ImporteNA1 != 0)
                    {
                        EncontradoActual = secunAnalitTrue.FirstOrDefault(); // 2.2.2. Eliminamos los Códigos Completos
                        secunAnalit.Where(a => !string.IsNullOrWhiteSpace(a._CuentaNA2)).ToList().ForEach((a) => { lstNivelAnalitico.Remove(a); });
                    }

                    // 2.3. Si no existe Principal con importe y sólo tenemos códigos Principales, se toma el primero
                    if ((EncontradoActual == null) && (secunAnalit.Count() == secunAnalitTrue.Count())) { EncontradoActual = secunAnalitTrue.FirstOrDefault(); }

                    // 2.4. Eliminar Lineas Reest y agregar única línea
                    secunAnalitTrue.ToList().ForEach((a) => { lstNivelAnalitico.Remove(a); });
                    // The kept row was removed just above and is added again, so it moves to the
                    // end of the list.
                    if (EncontradoActual != null) { lstNivelAnalitico.Add(EncontradoActual); }
                }
            }            
        }

        /// <summary>
        /// Checks codes against the plan only when "wl_solonivdef" is on; otherwise it returns
        /// true. An undefined level-1 code clears both codes and fails. Level 2 is checked only
        /// after level 1 passes: in complete-plan mode it clears both codes and fails, otherwise it
        /// clears only level 2 and the line stays valid.
        /// </summary>
        private bool ValidarNivelAnaliticoDefinido(IAsientosDatosSecundarias toSecundLin, string tcPlanContable, bool tlMensaje = true)
        {
            bool tlResult = true; string tcMensaje = "";
            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef")))
            {
                string tlCuentaNA1 = toSecundLin._CuentaNA1;                          
                if ((!string.IsNullOrWhiteSpace(tlCuentaNA1)) && (!CONTABILIDAD._ExisteNivelAnaliticoPlan(tcPlanContable, CuentaSecundaria.NivelCuenta.Nivel1, tlCuentaNA1)))
                {
                    if (_EmpresaPlanAnaliticoCompleto)
                    {
                        // The message is built from _CuentaNA1NA2 before the codes are cleared
                        // below, so it still shows the rejected code.
                        tcMensaje = "El código analítico " + toSecundLin._CuentaNA1NA2 + " no está definido en el plan analítico " + _NombreCodigoPlanAnalitico(tcPlanContable).Trim() + ".";
                    }
                    else
                    {
                        tcMensaje = "El nivel " + tlCuentaNA1 + " introducido no está definido en el plan analítico " + tcPlanContable.Trim() + ".";
                    }

                    if (tlMensaje) { _oAsiento._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK); }
                    toSecundLin._CuentaNA2 = ""; toSecundLin._CuentaNA1 = "";
                    tlResult = false;
                }


                string tlCuentaNA2 = toSecundLin._CuentaNA2;
                if ((tlResult) && (!string.IsNullOrWhiteSpace(tlCuentaNA2)) && (!CONTABILIDAD._ExisteNivelAnaliticoPlan(tcPlanContable, CuentaSecundaria.NivelCuenta.Nivel2, tlCuentaNA2)))
                {
                    if (_EmpresaPlanAnaliticoCompleto)
                    {
                        tcMensaje = "El código analítico " + toSecundLin._CuentaNA1NA2 + " no está definido en el plan analítico " + _NombreCodigoPlanAnalitico(tcPlanContable).Trim() + ".";
                        toSecundLin._CuentaNA2 = "";  toSecundLin._CuentaNA1 = "";
                        tlResult = false;
                    }
                    else
                    {
                        tcMensaje = "El nivel " + tlCuentaNA2 + " no está definido en el plan analítico " + tcPlanContable.Trim() + ".";
                        // Only the level-2 code is discarded; level 1 keeps the value read before
                        // the check, and tlResult stays true.
                        toSecundLin._CuentaNA2 = "";  toSecundLin._CuentaNA1 = tlCuentaNA1;
                    }

                    if (tlMensaje) { _oAsiento._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK); }
                }

                // In complete-plan mode the combined code must also pass _CodigoAnaliticoValido,
                // which is given the level-2 value read before any clearing.
                if (tlResult && (_oAsiento._EmpresaPlanAnaliticoCompleto) && (!((AsientosDatosSecundarias)toSecundLin)._CodigoAnaliticoValido(tlCuentaNA2, "2", toSecundLin._CuentaNA1NA2)))
                {
                    toSecundLin._CuentaNA2 = "";  toSecundLin._CuentaNA1 = ""; tlResult = false;
                }
            }

            return tlResult;
        }
        #endregion

        #region -= Carga, totalización y resumen de datos Analíticos...
        /// <summary>
        /// Returns true without saving when secondaries are disabled. For each plan, a trailing row
        /// with a blank level-1 code is deleted, and then only rows flagged _PrimeraSecundaria or
        /// having a level-2 code are saved. Because of &amp;&amp;, once one save fails no further
        /// _Save call is made, and the result stays false.
        /// </summary>
        private bool SaveSecundarias()
        {
            // Guardar Niveles Analíticos de la línea de Asiento
            if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || (!this._Secundaria) || string.IsNullOrWhiteSpace(_Asi)) { return true; }            
            bool tlResult = true;

            if (_DatosNivelesAnaliticos.Count > 0)
            {
                foreach (KeyValuePair<string, BindingList<IAsientosDatosSecundarias>> item in _DatosNivelesAnaliticos)
                {
                    int count = item.Value.Count;
                    if (count > 0)
                    {
                        // La última línea debe ser eliminada siempre y cuando el código secundario sea vacío o null
                        if (string.IsNullOrWhiteSpace(item.Value[count - 1]._CuentaNA1)) { item.Value[count - 1]._Delete(true); }
                        foreach (var item2 in item.Value) { if (item2._PrimeraSecundaria || !string.IsNullOrWhiteSpace(item2._CuentaNA2)) { tlResult = tlResult && item2._Save(); } }
                    }
                }
            }
            return tlResult;
        }

        /// <summary>
        /// With tlBorrar true the enable and blank-plan checks are skipped. The delete statements
        /// of every stored row are sent as one batch joined by ";". The list is cleared only if
        /// that batch succeeds, but the plan key is removed either way, and the method returns true
        /// in every case.
        /// </summary>
        private bool DeleteAsientosSecundarias(string tcPlanContable, bool tlBorrar = false)
        {
            // Borrar Niveles Analíticos de la línea de Asiento
            if (!tlBorrar)
            {
                if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !this._Secundaria || string.IsNullOrWhiteSpace(_Asi) || string.IsNullOrWhiteSpace(tcPlanContable)) { return true; }
            }
            if (_ExisteNivelAnaliticoAsiento(tcPlanContable))
            {
                if (_DatosNivelesAnaliticos[tcPlanContable].Count > 0)
                {
                    var sql = new StringBuilder();
                    foreach (AsientosDatosSecundarias item in _DatosNivelesAnaliticos[tcPlanContable])
                    {
                        sql.Append(item._SqlDelete() + ";");
                    }
                    if ((sql.Length != 0) && (DB.SQLExec(sql.ToString())))
                    {
                        _DatosNivelesAnaliticos[tcPlanContable].Clear();
                    }
                }
                _DatosNivelesAnaliticos.Remove(tcPlanContable);
            }
            return true;
        }

        /// <summary>
        /// Builds a dictionary filled by TotalizarPlanContable for each non-blank plan field, plan
        /// 1 first. When both fields are blank it returns an empty dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<int, decimal>> TotalizarNivelesAnaliticos()
        {
            Dictionary<string, Dictionary<int, decimal>> tlResult = new Dictionary<string, Dictionary<int, decimal>>();

            // Totalizar Arrays de cada uno de los planesContables
            if (!string.IsNullOrWhiteSpace(_PlanContable1)) { TotalizarPlanContable(_PlanContable1, ref tlResult); }
            if (!string.IsNullOrWhiteSpace(_PlanContable2)) { TotalizarPlanContable(_PlanContable2, ref tlResult); }

            return tlResult;
        }

        /// <summary>
        /// Same as TotalizarNivelesAnaliticos, but fills the dictionary through
        /// TotalizarPlanContableDivisa for the currency amounts.
        /// </summary>
        private Dictionary<string, Dictionary<int, decimal>> TotalizarNivelesAnaliticosDivisa()
        {
            Dictionary<string, Dictionary<int, decimal>> tlResult = new Dictionary<string, Dictionary<int, decimal>>();

            // Totalizar Arrays de cada uno de los planesContables
            if (!string.IsNullOrWhiteSpace(_PlanContable1)) { TotalizarPlanContableDivisa(_PlanContable1, ref tlResult); }
            if (!string.IsNullOrWhiteSpace(_PlanContable2)) { TotalizarPlanContableDivisa(_PlanContable2, ref tlResult); }

            return tlResult;
        }        
        #endregion
    }
}
