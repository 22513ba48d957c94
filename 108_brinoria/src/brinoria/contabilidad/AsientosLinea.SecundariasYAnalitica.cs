/*
 * Holds the secondary-code queries, analytic-account bookkeeping, message relay and persistence
 * logic of a journal entry line. Secondary distribution rows come from invoice plans when any
 * exist, otherwise from SQL over a warehouse or account table, in a fixed fifteen-column shape.
 * Analytic entries are kept per plan code in _DatosNivelesAnaliticos, filled through
 * ValidarPlanContableDefinicion, then AddCuentaAnalitica, which first calls
 * TratamientoAnaliticaCodigoManual. Save writes the line row, then its OBSERASI observation, then
 * IVA, retention and exempt data, then secondary data, stopping at the first failure. Messages go
 * through the owning _oAsiento and yield DialogResult.None when there is none.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using System.Windows.Forms;
using CallaBex.SII.Interfaces;
using static brinoria.contabilidad.FacturaPlanes;

namespace brinoria.contabilidad
{
    public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
    {
        /// <summary>
        /// With a blank tcNivell this returns the line's secondary distribution. Invoice plans come
        /// first, then the warehouse's alma_anali rows when _lAlmacenTienePlanes is set and
        /// _Almacen is not blank, and otherwise the otras rows for _Cuenta. With a level given it
        /// returns only codigo and nombre from secundar at that level.
        /// </summary>
        public DataTable _SecundariasCuentaLinea(string tcPlan = "", string tcNivell = "", string tcCuenta = "")
        {
            string lcSQL = string.Empty;
            string lcDataBase = DataBase();
            DataTable ldtSecundarias = new DataTable();
            
            if(string.IsNullOrWhiteSpace(tcNivell)) 
            {
                // When SecundariasFactura finds invoice plans it has already replaced the table,
                // so no SQL runs and that projection is returned as is.
                if(SecundariasFactura(ref ldtSecundarias)) 
                {
                    return ldtSecundarias;
                }
                else if(_lAlmacenTienePlanes && !string.IsNullOrWhiteSpace(_Almacen))
                {
                    // Both distribution queries yield fifteen columns in the same order as the
                    // anonymous object in SecundariasFactura. The 00000.0000 literals supply zero
                    // amount columns and exis starts at 0, so a caller can read any source by
                    // position. The inner join on gestion's secundar drops rows with no matching
                    // level-1 code, while the left join keeps rows with no secnivel2 and SQLNvl
                    // turns the missing name into an empty string.
                    lcSQL = "Select a.secnivel1 as secundaria, s.nombre, a.porcentaje, 00000.0000 as debe, 00000.0000 as haber, a.secnivel2, "
                        + DB.SQLNvl("s2.nombre", DB.SQLString(string.Empty)) + " as nombreNA2, a.plancont, 00000.0000 as debeagrup, 00000.0000 as haberagrup, 00000.0000 as debediv, 00000.0000 as haberdiv, "
                        + "00000.0000 as debeagrupdiv, 00000.0000 as haberagrupdiv, " + "0 as exis " + " From " + DB.SQLDatabase(lcDataBase, "alma_anali") + " a " 
                        + " Inner Join " + DB.SQLDatabase("gestion", "secundar") + " s On a.secnivel1 = s.codigo "
                        + " Left Join " + DB.SQLDatabase(lcDataBase, "secundar") + " s2 On a.secnivel2 = s2.codigo "
                        + " where a.almacen = " + DB.SQLString(_Almacen) + " order by 1";
                }
                else
                {                   
                        // The same column layout as the warehouse query, read from otras filtered
                        // by the line's current _Cuenta.
                        lcSQL = "Select o.secundaria, s.nombre, o.porcentaje, 00000.0000 as debe, 00000.0000 as haber, o.secnivel2, " 
                              + DB.SQLNvl("s2.nombre", DB.SQLString(string.Empty)) + " as nombreNA2, o.plancont, 00000.0000 as debeagrup, 00000.0000 as haberagrup, 00000.0000 as debediv, 00000.0000 as haberdiv, "  
                              + "00000.0000 as debeagrupdiv, 00000.0000 as haberagrupdiv, " + "0 as exis " + " From " + DB.SQLDatabase(lcDataBase, "otras") + " o " 
                              + " Inner Join " + DB.SQLDatabase("gestion", "secundar") + " s On o.secundaria = s.codigo "
                              + " Left Join " + DB.SQLDatabase(lcDataBase, "secundar") + " s2 On o.secnivel2 = s2.codigo "
                              + " where o.codigo= " + DB.SQLString(_Cuenta) + " order by 1";
                }
            }
            else 
            {
                // Convert.ToInt32 throws a FormatException when tcNivell is not numeric, before
                // any SQL is built.
                lcSQL = "Select  s.codigo, s.nombre " + " From " + DB.SQLDatabase(lcDataBase, "secundar") + " s"
                        + " Where s.nivel = " + DB.SQLString(Convert.ToInt32(tcNivell)) + " order by 1 ";
            }
            
            // The table goes by ref, so the call can hand back a different DataTable from the
            // empty one created above.
            DB.SQLExec(lcSQL, ref ldtSecundarias);
            return ldtSecundarias;
        }

        /// <summary>
        /// Returns true only when _FacturaPlanes holds at least one item, and only then replaces
        /// the caller's table. Every item is cast to FacturaPlan, so any other element type throws
        /// InvalidCastException. The zero doubles and count = false occupy the same positions as
        /// the zero amount columns and exis in the SQL queries.
        /// </summary>
        private bool SecundariasFactura(ref DataTable tdtSecundarias)
        {
            bool llAplicaFactura = _FacturaPlanes != null && _FacturaPlanes.Count() > 0;
            if(llAplicaFactura)
            {
                tdtSecundarias = _FacturaPlanes.Select(p => new { _Secundaria = ((FacturaPlan)p)._Secundaria, _Nombre = ((FacturaPlan)p)._Nombre, _Porcentaje = ((FacturaPlan)p)._Porcentaje, i = 0.0, j = 0.0, _Secnivel2 = ((FacturaPlan)p)._Secnivel2, _Nombre2 = ((FacturaPlan)p)._Nombre2, _Plancont = ((FacturaPlan)p)._Plancont, y = 0.0, z = 0.0, u = 0.0, v = 0.0, x = 0.0, w = 0.0, count = false }).__CopyToDataTable();
            }
            return llAplicaFactura;
        }

        /// <summary>
        /// With tcSecundaria given, this lists the level-2 codes (secnivel2) that otras configures
        /// for the account, plan and level-1 code. Otherwise it lists the level-1 codes for the
        /// account and plan. Each join also filters on s.nivel, so a code stored at the wrong level
        /// is dropped. Unlike _SecundariasCuentaLinea, secundar is read from the line's own
        /// database here.
        /// </summary>
        public DataTable _SecundariasCuentaNivel(string tcCuenta, string tcPlan, string tcSecundaria = "")
        {
            DataTable ldtSecundariasNivel = new DataTable();
            string lcSQL = string.Empty;
            string lcDataBase = DataBase();
            
            if(!string.IsNullOrWhiteSpace(tcSecundaria)) {
                lcSQL = "Select o.secnivel2 as codigo, s.nombre " +
                           "  From "  + DB.SQLDatabase(lcDataBase, "otras") + " o " +
                           " Inner Join " + DB.SQLDatabase(lcDataBase, "secundar") + " s On o.secnivel2 = s.codigo and s.nivel = 2 " +
                           " where o.codigo= " + DB.SQLString(tcCuenta) + " and o.plancont = " + DB.SQLString(tcPlan) + " and o.secundaria = " + DB.SQLString(tcSecundaria);
            }
            else { 
                lcSQL = "Select o.secundaria as codigo, s.nombre " +
                           "  From "  + DB.SQLDatabase(lcDataBase, "otras") + " o " +
                           " Inner Join " + DB.SQLDatabase(lcDataBase, "secundar") + " s On o.secundaria = s.codigo and s.nivel = 1 " +
                           " where o.codigo= " + DB.SQLString(tcCuenta) + " and o.plancont = " + DB.SQLString(tcPlan);
            }
            DB.SQLExec(lcSQL, ref ldtSecundariasNivel);
            return ldtSecundariasNivel;
        }
        /// <summary>
        /// Repartir los importes de la línea de cuenta entre sus cuentas secundarias segun el porcentaje
        /// <param name="tcPlanContable">Plan contable analítico</param>
        /// <param name="tlBotonReparto">Indica si el reparto se lanza desde el botón de reparto</param>
        /// </summary>
        public bool _RepartirImporteSecundarias(string tcPlanContable, bool tlBotonReparto = false)
        {
            // Delegates to _RepartirSecundarias with a null third argument.
            return this._RepartirSecundarias(tcPlanContable, tlBotonReparto, null);
        }
        /// <summary>
        /// Written from its callers: a plain message with an OK button (FUNCTIONS._MessageBox defaults).
        /// </summary>
        public DialogResult _MessageBox(string tcMensaje)
        {
            // Plain OK message with no icon and Button1 as default, routed through the full
            // overload below.
            return _MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DialogResult.None);
        }

        /// <summary>
        /// Muestra un mensaje en pantalla. 
        /// </summary>
        /// <param name="tcMensaje">Mensaje que se desea mostrar en pantalla.</param>
        /// <param name="toBotones">Botones de la ventana de mensaje.</param>
        /// <param name="toIcono">Icono de la ventana de mensaje.</param>
        /// <param name="toBotonDefecto">Botón por defecto de la ventana de mensaje.</param>
        /// <param name="toResultadoDefecte">Resultado de la ventana de mesnaje que se aplicará por defecto.</param>
        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte)
        {
            // Without an owning _oAsiento nothing is shown and DialogResult.None comes back, so a
            // caller waiting for OK or Yes takes its negative branch.
            DialogResult loResultado = DialogResult.None;
            if(this._oAsiento != null) {
                loResultado = this._oAsiento._MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto, toResultadoDefecte);
            }
            return loResultado;
        }

        /// <summary>
        /// Tenemos que controlar si la cuenta cambia, si es distinta a la original y es una factura contabilizada, generar un asiento de regularización
        /// </summary>
        /// <returns>Devuelve si <code>true</code> si no ha habido algún error, <code>false</code> en caso contrario.</returns>
        private bool controlAsientoFacturaLiquidada(string tcCuentaAnterior, string tcCuentaNueva)
        {
            // Returns true (nothing blocks the change) when there is no previous account, the
            // account is unchanged, the entry is not a purchase or sale invoice, or the line is
            // neither IVA nor retention.
            if(string.IsNullOrWhiteSpace(tcCuentaAnterior)) return true;
            if(tcCuentaAnterior == tcCuentaNueva) return true;
            if(this._oAsiento._TipoAsiento != eTipoAsiento.AsientoFacturaCompra &&
                this._oAsiento._TipoAsiento != eTipoAsiento.AsientoFacturaVenta) return true;
            if(!this._EsIva && !this._EsRetencion) return true;
            // Returns false as soon as the line's IVA, exempt IVA or retention data already has a
            // nonzero _Liquidacion, or for the two IVA kinds a nonzero _LiqOp. For example, an IVA
            // line on a purchase invoice whose _DatosIva._Liquidacion is 3 cannot move from one
            // account to another.
            if(this._EsIva && this._DatosIva != null)
            {
                if(_DatosIva._Liquidacion != 0 || _DatosIva._LiqOp != 0)
                {
                    return false;
                }
            }
            if(this._EsIva && this._DatosIvaExento != null)
            {
                if(_DatosIvaExento._Liquidacion != 0 || _DatosIvaExento._LiqOp != 0)
                {
                    return false;
                }
            }
            if(this._EsRetencion && this._DatosRetencion != null)
            {
                if(_DatosRetencion._Liquidacion != 0)
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Comprueba si a nivel de origen de asiento se aplican cuentas analiticas.
        /// </summary>
        /// <returns><i>true</i> si se aplcan entradas analiticas, <i>false</i> en caso contrario</returns>
        private bool AplicarAnaliticaCuenta()
        {
            // Analytic entries apply only to these four origins. A line with no owning entry never
            // applies them.
            if(this._oAsiento == null) return false;
            List<eTipoOrigenAsiento> loListaAplica = new List<eTipoOrigenAsiento> { eTipoOrigenAsiento.Defecto, eTipoOrigenAsiento.Negocio, eTipoOrigenAsiento.GeneradorCobros, eTipoOrigenAsiento.GeneradorPagos };
            return loListaAplica.Contains(this._oAsiento._OrigenAsiento);
        }

        /// <summary>
        /// Valida el plan contable pasado por parámetro y lo añade a la lista correspondiente (planes contable analíticos o clásicos).
        /// </summary>
        /// <param name="tcPlanContableDefinicion">Plan contable.</param>
        /// <param name="tcPlanAnalitico">Código del plan analítico.</param>
        /// <param name="tnPlan">Plan contable: 1 o 2.</param>
        private void ValidarPlanContableDefinicion(string tcPlanContableDefinicion, string tcPlanAnalitico, int tnPlan)
        {
            // Plan numbers other than 1 and 2 are ignored without any change.
            if(tnPlan != 1 && tnPlan != 2) return;
            bool llPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
            // Work is done only when the wl_secundar global is true, the line has _Secundaria set,
            // _Asi is not blank and an analytic plan code is given.
            if(llPlanesAnaliticos && this._Secundaria && !string.IsNullOrWhiteSpace(this._Asi) && !string.IsNullOrWhiteSpace(tcPlanAnalitico))
            {
                if(string.IsNullOrWhiteSpace(tcPlanContableDefinicion))
                {
                    // A blank definition clears the matching plan field instead of adding an
                    // entry.
                    if(tnPlan == 1) this._PlanContable1 = ""; else this._PlanContable2 = "";
                }
                else
                {
                    // The definition is split on '.'. "A1.B2" gives NA1 "A1" and NA2 "B2", "A1"
                    // gives an empty NA2, and any parts after the second are ignored. Both parts
                    // are trimmed.
                    string[] lcDatosPlanContable = tcPlanContableDefinicion.Split('.');
                    if(lcDatosPlanContable != null && lcDatosPlanContable.Count() > 0)
                    {
                        string lcNA1 = lcDatosPlanContable.First().Trim();
                        string lcNA2 = string.Empty;
                        if(lcDatosPlanContable.Count() > 1) lcNA2 = lcDatosPlanContable[1].Trim();

                        this.AddCuentaAnalitica(tcPlanContableDefinicion, tcPlanAnalitico, tnPlan, lcNA1, lcNA2);
                    }
                }
            }
        }

        /// <summary>
        /// Si esta activado el tratamiento de códigos analíticos manuales, comprueba que el código existe o no y realiza las operaciones correspondientes.
        /// </summary>
        /// <param name="tcPlanContableDefinicion">Plan contable.</param>
        /// <param name="tcPlanAnalitico">Código del plan analítico.</param>
        /// <param name="tnPlan">Plan contable: 1 o 2.</param>
        /// <returns><i>true</i> tratamiento completo, <i>false</i> si el código es incorrecto.</returns>
        private bool TratamientoAnaliticaCodigoManual(string tcPlanContableDefinicion, string tcPlanAnalitico, int tnPlan)
        {
            bool llRetorno = true;
            
            // With manual analytic codes off the method passes at once, so AddCuentaAnalitica
            // continues.
            if(!this._EmpresaAnaliticaCodigoManual) return llRetorno;
            // The probe object is bound to a new AsientosLinea built from the same _oAsiento
            // rather than to this line. Only its read-back _CuentaNA1NA2 is used.
            IAsientosDatosSecundarias loDataSecundarias = new AsientosDatosSecundarias(new AsientosLinea(this._oAsiento, null)) { _PlanContable = tcPlanAnalitico, _CuentaNA1NA2 = tcPlanContableDefinicion };
            
            // If the value read back differs from the definition after trimming, the method
            // returns false and AddCuentaAnalitica stops without adding anything.
            if(loDataSecundarias._CuentaNA1NA2.Trim() == tcPlanContableDefinicion.Trim())
            {
                llRetorno = true;
                //encuentra la cuenta analítica
                if(_DatosNivelesAnaliticos.Count > 0 && _DatosNivelesAnaliticos.ContainsKey(tcPlanAnalitico) && _DatosNivelesAnaliticos[tcPlanAnalitico].Count > 0)
                {
                    // Existing entries for the plan are each deleted with _Delete(true) and the
                    // list is then emptied. Looping over a ToList copy keeps the enumeration valid
                    // even if _Delete alters the BindingList.
                    _DatosNivelesAnaliticos[tcPlanAnalitico].ToList().ForEach(a => { a._Delete(true); });
                    _DatosNivelesAnaliticos[tcPlanAnalitico].Clear();
                }
                else
                {
                    // With no entries yet, the plan is validated with its number passed as "1" or
                    // "2". On success the matching field gets the code as both _OldVal and
                    // _NewVal.
                    llRetorno = ValidarPlanContable(tcPlanAnalitico, Convert.ToString(tnPlan));
                    if(llRetorno)
                    {
                        if(tnPlan == 1) this._ewCampoPlanContable1._OldVal = this._ewCampoPlanContable1._NewVal = tcPlanAnalitico;                        
                        else this._ewCampoPlanContable2._OldVal = this._ewCampoPlanContable2._NewVal = tcPlanAnalitico;
                    }
                }
            }
            else llRetorno = false;

            return llRetorno;
        }
        
        /// <summary>
        /// Si el plan contable no está vacío, añade la cuenta analítica al Plan Contable correspondiente.
        /// </summary>
        /// <param name="tcPlanContableDefinicion">Plan contable.</param>
        /// <param name="tcPlanAnalitico">Código del plan analítico.</param>
        /// <param name="tnPlan">Plan contable: 1 o 2.</param>
        private void AddCuentaAnalitica(string tcPlanContableDefinicion, string tcPlanAnalitico, int tnPlan, string lcNA1, string lcNA2)
        {
            // Captured before the manual-code step and before the plan field is set below, so it
            // records whether the plan was empty when the call began.
            bool llPrimeraEntrada = tnPlan == 1 ? string.IsNullOrWhiteSpace(this._PlanContable1) : string.IsNullOrWhiteSpace(this._PlanContable2);
            // When wl_secman is false, a code that is not yet in the plan's list is not added and
            // an error message is shown instead.
            bool llCuentaAnaliticaNoManual = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman"));
            
            if(!this.TratamientoAnaliticaCodigoManual(tcPlanContableDefinicion, tcPlanAnalitico, tnPlan)) return;
            
            // This helper is bound to this line and is the object that ends up in
            // _DatosNivelesAnaliticos.
            IAsientosDatosSecundarias loDataSecundarias = new AsientosDatosSecundarias(this);
            loDataSecundarias._PlanContable = tcPlanAnalitico;
            loDataSecundarias._CuentaNA1NA2 = tcPlanContableDefinicion;
            
            if(loDataSecundarias._CuentaNA1NA2.Trim() == tcPlanContableDefinicion.Trim())
            {
                if(tnPlan == 1)
                {
                    this._PlanContable1 = tcPlanAnalitico;
                    // The property is read back after assignment. If it does not hold the code,
                    // the method returns before touching the analytic lists, and the same applies
                    // for plan 2.
                    if(this._PlanContable1.Trim() != tcPlanAnalitico.Trim()) return;
                }
                else
                {
                    this._PlanContable2 = tcPlanAnalitico;
                    if(this._PlanContable2.Trim() != tcPlanAnalitico.Trim()) return;
                }
                // With wl_secman on, this makes sure a list exists for the plan so the lookup
                // below can succeed on first use.
                if(llCuentaAnaliticaNoManual && !this._DatosNivelesAnaliticos.ContainsKey(tcPlanAnalitico))
                    this._DatosNivelesAnaliticos.Add(tcPlanAnalitico, new BindingList<IAsientosDatosSecundarias>());
                
                if(this._DatosNivelesAnaliticos.Count > 0 && this._DatosNivelesAnaliticos.ContainsKey(tcPlanAnalitico))
                {
                    // Matching trims both NA1 and NA2, so an account already listed for the plan
                    // is never added twice.
                    IEnumerable<IAsientosDatosSecundarias> loDat = this._DatosNivelesAnaliticos[tcPlanAnalitico].Where(l => l._CuentaNA1.Trim() == lcNA1.Trim() && l._CuentaNA2.Trim() == lcNA2.Trim());
                    if(loDat != null && loDat.Count() == 0)
                    {
                        if(llCuentaAnaliticaNoManual)
                        {
                            // A trailing entry with both NA1 and NA2 blank is removed before the
                            // new one is added, so such a placeholder row is replaced rather than
                            // kept.
                            IAsientosDatosSecundarias lloDataSecundarias = this._DatosNivelesAnaliticos[tcPlanAnalitico].LastOrDefault();
                            if(lloDataSecundarias != null && string.IsNullOrWhiteSpace(lloDataSecundarias._CuentaNA1) && string.IsNullOrWhiteSpace(lloDataSecundarias._CuentaNA2)) this._DatosNivelesAnaliticos[tcPlanAnalitico].Remove(lloDataSecundarias);
                            if(llPrimeraEntrada) loDataSecundarias._PlanContable = tcPlanAnalitico;
                            this._DatosNivelesAnaliticos[tcPlanAnalitico].Add(loDataSecundarias);

                            // When the new entry is the only one in the plan, it takes the full
                            // line amount on both levels. For example, Debe 100 and Haber 0 set
                            // ImporteNA1 and ImporteNA2 to 100. Multi-currency entries set the Div
                            // amounts from DebeDiv + HaberDiv instead.
                            if(this._DatosNivelesAnaliticos[tcPlanAnalitico].Count() == 1)
                            {
                                if(this._oAsiento._Multidivisa)
                                {
                                    loDataSecundarias._ImporteDivNA1 = loDataSecundarias._ImporteDivNA2 = this._DebeDiv + this._HaberDiv;
                                }
                                else
                                {
                                    loDataSecundarias._ImporteNA1 = loDataSecundarias._ImporteNA2 = this._Debe + this._Haber;
                                }
                            }
                        }
                        else this._MessageBox("El código analítico " + tcPlanContableDefinicion.Trim() + " no se encuentra definido. ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene el nombre completo del plan contable informado.
        /// </summary>
        /// <param name="tcPlanContable">Plan contable.</param>
        /// <param name="tnPlan">Plan contable (1 o 2).</param>
        /// <returns>Nombre del plan contable</returns>
        private string NombreCompletoPlanContable(string tcPlanContable, int tnPlan)
        {
            // Returns the trimmed _CuentaNA1NA2 of the plan's first entry, provided at least one
            // entry has a non-blank NA1. If the result is empty and llCargandoSecundarias is
            // false, the matching plan field is cleared, so a plan with no accounts does not stay
            // selected.
            string lcPlanNombre = string.Empty;
            if(!string.IsNullOrWhiteSpace(tcPlanContable) && this._DatosNivelesAnaliticos.Count > 0 && this._DatosNivelesAnaliticos.ContainsKey(tcPlanContable))
            {
                BindingList<IAsientosDatosSecundarias> loListadoCuentas = this._DatosNivelesAnaliticos[tcPlanContable];
                if(loListadoCuentas != null)
                {                    
                    if(loListadoCuentas.Where(l => !string.IsNullOrWhiteSpace(l._CuentaNA1)).Count() > 0)
                        lcPlanNombre = loListadoCuentas.First()._CuentaNA1NA2;
                }
            }
            if(string.IsNullOrWhiteSpace(lcPlanNombre) && !this.llCargandoSecundarias)
            {
                if(tnPlan == 1 && !string.IsNullOrWhiteSpace(this._PlanContable1)) this._PlanContable1 = "";
                if(tnPlan == 2 && !string.IsNullOrWhiteSpace(this._PlanContable2)) this._PlanContable2 = "";
            }
            return lcPlanNombre.Trim();
        }

        /// <summary>
        /// Obtiene el número de cuentas de un plan contable informado.
        /// </summary>
        /// <param name="tcPlanContable">Plan contable.</param>
        /// <returns>Número de cuentas del plan contable</returns>
        private int NumeroCuentasPlanContable(string tcPlanContable)
        {
            // Blank placeholder entries are not counted. A list holding "A1" and one blank entry
            // gives 1, and an unknown or blank plan gives 0.
            int lnNumeroCuentas = 0;
            if(!string.IsNullOrWhiteSpace(tcPlanContable) && this._DatosNivelesAnaliticos.Count > 0 && this._DatosNivelesAnaliticos.ContainsKey(tcPlanContable))
            {
                lnNumeroCuentas = this._DatosNivelesAnaliticos[tcPlanContable].Where(l => !string.IsNullOrWhiteSpace(l._CuentaNA1)).Count();
            }
            return lnNumeroCuentas;
        }

        private void ClonarAsi(string tcAsi)
        {
            this._cAsi = tcAsi;
        }

        /// <summary>
        /// Almacena línea del asiento
        /// </summary>
        /// <returns>Devuelve si <code>true</code> si no ha habido algún error, <code>false</code> en caso contrario.</returns>
        [ExcludeFromCodeCoverage]
        private bool Save()
        {
            // Order of work: validate the number, decide insert or update, write the row and its
            // observation, then save the IVA, retention and exempt data, and finally
            // SaveSecundarias. Each step runs only if the previous ones succeeded.
            bool llRetorno = true;
            string lcSQL = string.Empty;
            if(!_ValidarNumeroAsiento()) return false;
            // InsertUpdateLinea runs before _eInsertUpdate is read. A value of Nothing skips all
            // row and observation SQL, but the IVA, retention and secondary saves below still run.
            InsertUpdateLinea();
            if(this._eInsertUpdate != eTipoActualizacionAsiento.Nothing)
            {
                // On a validation failure the owning entry's _Mensaje_Error is written to the
                // analysis log and nothing is stored.
                if(!ValidacionesLinea())
                {
                    DB.Escribir_En_Log_Analisis(this._oAsiento._Mensaje_Error, DB.Modo_Analisis.NODEF, decimal.Zero, decimal.Zero, ""); 
                    return false; 
                }
                int ldtoAsiento = this._oAsiento != null ? this._oAsiento._DTS : 0;
                // The line's own _Proveedor is used when there is no owning entry or it has more
                // than one invoice. Otherwise the entry's provider is used, and the null check
                // short-circuits before _Facturas is read.
                string lcProveedor = (this._oAsiento == null || this._oAsiento._Facturas.Count > 1 ? this._Proveedor : this._oAsiento._Proveedor);
                string lcCampoExtrasInsert = "";
                string lcCampoExtrasValores = "";
                //Inicializamos la lista de campos del key para el insert
                List<Tuple<string, Object>> pKey = new List<Tuple<string, Object>>();
                // EMPRESA, NUMERO and LINEA form the key that _GetCampoValorInsertValidCheck
                // receives. Through its ref arguments it returns extra column names and values,
                // which are appended to the statements below.
                pKey.Add(new Tuple<string, Object>("EMPRESA", this._Empresa));
                //puede ser opcional informar el campo numero con el vSignString, por lo que no se incluye esta validacion
                pKey.Add(new Tuple<string, Object>("NUMERO", this._Numero));
                //Añadimos el campo linea, que siempre sera obligatorio
                pKey.Add(new Tuple<string, Object>("LINEA", this._Linea));
                FUNCTIONS._GetCampoValorInsertValidCheck(this._DataBase, this._Tabla, pKey, ref lcCampoExtrasInsert, ref lcCampoExtrasValores);
                
                if(this._eInsertUpdate == eTipoActualizacionAsiento.Insert)
                {
                    // USUARIO receives the string GenerateSHA256String derives from the current
                    // time in _CustomFormatDate, the line number and the entry number.
                    string lcTextoMD5 = Criptografia.GenerateSHA256String(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate).Trim() + this._Linea.ToString().Trim() + this._Numero.ToString().Trim());
                    // IMPORTEDIV is stored as DebeDiv + HaberDiv, so DebeDiv 50 with HaberDiv 0
                    // gives 50. CAPTURE is always written as false.
                    lcSQL = "Insert Into " + DB.SQLDatabase(this._DataBase, this._Tabla)
                        + "(USUARIO, EMPRESA, NUMERO, CUENTA, FECHA, DEFINICION, DEBE, HABER, FACTURA, PROVEEDOR, ASI, LINEA, " 
                        + "IMPORTEDIV, DIVISA, DEBEDIV, HABERDIV, CAMBIO, GUID, ARQUEO, TIPO, REFERENCIA, ARCHIVO, LIBRO, OPERACION, CAPTURE, "
                        + "TIPO_MOV, ISV, EXPORTAR, CONCICONCEP, PUNTEO, SUPLIDO, MANUAL, ENTRADAMAN, CONTRAPAR, INVOICEID, SE_IMPORT, SE_REPID " + lcCampoExtrasInsert + ") "
                        + "Values(" + DB.SQLString(lcTextoMD5) + ", "
                        + DB.SQLString(this._Empresa) + ", " + DB.SQLString(this._Numero) + ", " + DB.SQLString(this._Cuenta) + ", "
                        + DB.SQLString(this._Fecha) + ", " + DB.SQLString(this._Definicion) + ", " + DB.SQLString(this._Debe) + ", " + DB.SQLString(this._Haber) + ", "
                        + DB.SQLString(this._Factura) + ", " + DB.SQLString(lcProveedor) + ", "
                        + DB.SQLString(this._Asi) + ", " + DB.SQLString(this._Linea) + ", "
                        + DB.SQLString(this._DebeDiv + this._HaberDiv) + ", " + DB.SQLString(this._Divisa) + ", " + DB.SQLString(this._DebeDiv) + ", " + DB.SQLString(this._HaberDiv) + ", "
                        + DB.SQLString(this._Cambio) + ", " + DB.SQLString(this._Guid) + ", " + DB.SQLString(this._Arqueo) + ", " + DB.SQLString(this._Tipo) + ", " + DB.SQLString(this._Referencia) + ", " + DB.SQLString(this._Archivo) + ", "
                        + DB.SQLString(this._Libro) + ", " + DB.SQLString(this._Operacion) + ", " + DB.SQLString(false) + ", "
                        + DB.SQLString(this._oAsiento._Tipo_mov) + ", " + DB.SQLString(this._ISV) + ", "
                        + DB.SQLString(this._ExportarISV) + ", " + DB.SQLString(this._ConceptoConciliacion) + ", " + DB.SQLString(_Punteo) + ", " + DB.SQLString(_Suplido) + ", " + DB.SQLString(_Manual) + ", "
                        + DB.SQLString(_EntradaMan) + ", " + DB.SQLString(_ContrapartidaAsiento) + ", " + DB.SQLString(this._oAsiento._GuidFactura) + ", " + DB.SQLString(_Expenses) + ", " + DB.SQLString(_ReportId) + (!string.IsNullOrWhiteSpace(lcCampoExtrasValores) ? ", " + lcCampoExtrasValores : "") + ")";
                }
                else
                {
                    // The update locates the row by the owning entry's _Empresa and _Numero plus
                    // the line's _Linea, rewrites every column including LINEA, and stamps
                    // MODIFIED with the current time.
                    lcSQL = "UPDATE " + DB.SQLDatabase(this._DataBase, this._Tabla)
                             + "  SET CUENTA = " + DB.SQLString(this._Cuenta)
                             + ", FECHA = " + DB.SQLString(this._Fecha)
                             + ", DEFINICION = " + DB.SQLString(this._Definicion)
                             + ", DEBE = " + DB.SQLString(this._Debe)
                             + ", HABER = " + DB.SQLString(this._Haber)
                             + ", FACTURA = " + DB.SQLString(this._Factura)
                             + ", PROVEEDOR = " + DB.SQLString(lcProveedor)
                             + ", ASI = " + DB.SQLString(this._Asi)
                             + ", IMPORTEDIV = " + DB.SQLString(this._DebeDiv + this._HaberDiv)
                             + ", DIVISA = " + DB.SQLString(this._Divisa)
                             + ", DEBEDIV = " + DB.SQLString(this._DebeDiv)
                             + ", HABERDIV = " + DB.SQLString(this._HaberDiv)
                             + ", CAMBIO = " + DB.SQLString(this._Cambio)
                             + ", GUID = " + DB.SQLString(this._Guid)
                             + ", ARQUEO = " + DB.SQLString(this._Arqueo)
                             + ", TIPO = " + DB.SQLString(this._Tipo)
                             + ", REFERENCIA = " + DB.SQLString(this._Referencia)
                             + ", ARCHIVO = " + DB.SQLString(this._Archivo)
                             + ", LIBRO = " + DB.SQLString(this._Libro)
                             + ", LINEA = " + DB.SQLString(this._Linea)
                             + ", OPERACION = " + DB.SQLString(this._Operacion)
                             + ", CAPTURE = " + DB.SQLString(false)
                             + ", TIPO_MOV = " + DB.SQLString(this._oAsiento._Tipo_mov)
                             + ", ISV = " + DB.SQLString(this._ISV)
                             + ", EXPORTAR = " + DB.SQLString(this._ExportarISV)
                             + ", CONCICONCEP = " + DB.SQLString(this._ConceptoConciliacion)
                             + ", PUNTEO = " + DB.SQLString(_Punteo) + ", SUPLIDO = " + DB.SQLString(_Suplido)
                             + ", MANUAL = " + DB.SQLString(_Manual)
                             + ", ENTRADAMAN = " + DB.SQLString(_EntradaMan)
                             + ",CONTRAPAR = " + DB.SQLString(_ContrapartidaAsiento)
                             + ",MODIFIED = " + DB.SQLString(DateTime.Now)
                             + ",INVOICEID = " + DB.SQLString(this._GuidFactura)
                             + ", SE_IMPORT = " + DB.SQLString(_Expenses)
                             + ", SE_REPID = " + DB.SQLString(_ReportId) + " " 
                             + (!string.IsNullOrWhiteSpace(lcCampoExtrasInsert) ? lcCampoExtrasInsert + " = " + lcCampoExtrasValores : "") 
                             + " WHERE EMPRESA = " + DB.SQLString(this._oAsiento._Empresa)
                             + " AND NUMERO = " + DB.SQLString(this._oAsiento._Numero)
                             + " AND LINEA = " + DB.SQLString(this._Linea) + " ";
                }
                llRetorno = DB.SQLExec(lcSQL);
                if(llRetorno)
                {
                    int lnReg = 0;
                    if(this._eInsertUpdate == eTipoActualizacionAsiento.Update) 
                    {
                        // On updates the OBSERASI row is rewritten first, and lnReg receives the
                        // number of affected rows.
                        lcSQL = "UPDATE " + DB.SQLDatabase(this._DataBase, "OBSERASI") + "  SET OBSERVACIO = " + DB.SQLString(this._Observacion) 
                             + ", MODIFIED = " + DB.SQLString(DateTime.Now)
                             + " WHERE ASI = " + DB.SQLString(_Asi) ;
                        llRetorno = DB.SQLExec(lcSQL, out lnReg);
                        // Runs only after an update, once the observation SQL has executed.
                        ValidacionNoConciliados();
                    }
                    // An observation row is inserted when the observation is not blank and no row
                    // was updated, which is every insert since lnReg stays 0. A blank observation
                    // deletes an existing row. For example, updating with an empty observation
                    // over one existing row first sets it to "" with lnReg 1, and the DELETE then
                    // removes it.
                    if(!string.IsNullOrWhiteSpace(this._Observacion))
                    {
                        if(llRetorno && lnReg == 0)
                        {
                            lcSQL = "Insert Into " + DB.SQLDatabase(this._DataBase, "OBSERASI") + "(ASI,OBSERVACIO) Values(" + DB.SQLString(_Asi) + ", " + DB.SQLString(this._Observacion) + ")";
                            llRetorno = DB.SQLExec(lcSQL);
                        }
                    }
                    else if(lnReg != 0)
                    {
                        lcSQL = "DELETE "
                                + DB.SQLDatabase(this._DataBase, "OBSERASI") + "  WHERE ASI = " + DB.SQLString(_Asi);
                        llRetorno = DB.SQLExec(lcSQL);
                    }
                }
            }
            // Tax data is saved only when _SaveIVAoRetencion allows it and each earlier step
            // succeeded. _DatosIva is saved with true, while retention and exempt data are saved
            // with no argument.
            if(llRetorno && this._SaveIVAoRetencion() && this._EsIva && this._DatosIva != null) llRetorno = this._DatosIva._Save(true);
            if(llRetorno && this._SaveIVAoRetencion() && this._EsRetencion && this._DatosRetencion != null) llRetorno = this._DatosRetencion._Save();
            if(llRetorno && this._SaveIVAoRetencion() && this._EsIvaExento && this._oDatosIvaExento != null) llRetorno = this._DatosIvaExento._Save();
            if(llRetorno)
            {
                // Secondary data is saved last and its result becomes the method's result.
                llRetorno = this.SaveSecundarias();
            }
          return llRetorno;
        }

        protected internal bool _SaveIVAoRetencion()
        {
            // True when there is no owning entry, or when the entry's movement type is neither
            // Apertura nor Cierre.
            return this._oAsiento == null || (this._oAsiento._TipoMovimientoAsiento != eTipoMovimientoAsiento.Apertura && this._oAsiento._TipoMovimientoAsiento != eTipoMovimientoAsiento.Cierre);
        }
    }
}
