// Written from its callers: the analytic tab of the accounts screen (frmCuentasContables gives the
// account to gridPlanesAnaliticos, whose buttons and totals call the members below, as they do on
// the warehouse's, budget's and invoices' plan lists). The account's analytic distribution is kept in
// OTRAS (CODIGO, PLANCONT, SECUNDARIA, SECNIVEL2, PORCENTAJE), the rows the entries' analytic
// proposals, the plan checks and the budget import read for the account; the lines and their
// percentage split are those of Almacen.AlmacenPlanes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class Cuenta
    {
        private CuentaPlanes _oCuentaPlanes;

        /// <summary>
        /// Reparto analítico de la cuenta (OTRAS), que se guarda con la cuenta.
        /// </summary>
        public CuentaPlanes _CuentaPlanes
        {
            get
            {
                if (_oCuentaPlanes == null)
                {
                    _oCuentaPlanes = new CuentaPlanes(_Codigo) { _ewMantePrincipal = this };
                    _oCuentaPlanes._Load();
                }
                else if (Convert.ToString(_oCuentaPlanes._Claves._Codigo._Valor) != _Codigo)
                {
                    _oCuentaPlanes._Claves._Codigo._Valor = _Codigo;
                    _oCuentaPlanes._Load();
                }
                _AddManteTRel(_oCuentaPlanes);
                return _oCuentaPlanes;
            }
        }

        /// <summary>
        /// A loaded account brings its own analytic lines to a plans list already in use.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            if (_oCuentaPlanes != null && Convert.ToString(_oCuentaPlanes._Claves._Codigo._Valor) != _Codigo)
            {
                _oCuentaPlanes._Claves._Codigo._Valor = _Codigo;
                _oCuentaPlanes._Load();
            }
        }

        /// <summary>
        /// Líneas analíticas (plan, nivel 1, nivel 2 y porcentaje) de la cuenta, en OTRAS.
        /// </summary>
        public class CuentaPlanes : ewManteTRel<CuentaPlanes.CuentaPlan, CuentaPlanes.Clave>
        {
            private readonly ewMascara _oMascaraTPC = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

            public override string _NombreManteTRel { get { return "CuentaPlanes"; } }

            public CuentaPlanes()
            {
                CrearEstructura();
            }

            public CuentaPlanes(string tcCuenta)
            {
                CrearEstructura();
                _Claves._Codigo._Valor = tcCuenta;
            }

            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "Otras";
                _Condicion = "";
                bool lbDistSec = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_DistSec"));
                bool lbNivel2 = !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico"));

                _AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                ewCampoTRel loCampo = _AddCampoTRel("_Plancont", "Plancont", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Plan", gridColumnsTypes.Texto, null);
                CampoValidado(loCampo, "Plans", "_NombrePlan", "El plan analítico indicado no existe.", new btBrowPlanes(), new btMantePlanes());
                loCampo._Relleno = '0';
                _AddCampoTRel("_NombrePlan", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto, null);
                loCampo = _AddCampoTRel("_Secundaria", "Secundaria", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "C.NA1", gridColumnsTypes.Texto, null);
                CampoValidado(loCampo, "Secundar", "_Nombre", "El nivel analítico indicado no existe.", new btBrowSecundar { _Condicion = " nivel = 1" }, new btManteSecundar());
                _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto, null);
                loCampo = _AddCampoTRel("_Secnivel2", "Secnivel2", lbNivel2, true, true, "C.NA2", gridColumnsTypes.Texto, null);
                CampoValidado(loCampo, "Secundar", "_Nombre2", "El nivel analítico indicado no existe.", new btBrowSecundar { _Condicion = " nivel = 2" }, new btManteSecundar());
                _AddCampoTRel("_Nombre2", "", lbNivel2, false, false, "Nombre", gridColumnsTypes.Texto, null);
                loCampo = _AddCampoTRel("_Porcentaje", "Porcentaje", lbDistSec, true, true, lbNivel2 ? "%C.NA2" : "%C.NA1", gridColumnsTypes.Número, new ewMascara("999.99"));
                loCampo._Mascara._Rango_Min = .00M;
            }

            private static void CampoValidado(ewCampoTRel toCampo, string tcTabla, string tcAsignar, string tcError, btBrowser toBrowser, btMante toMante)
            {
                toCampo._Validar_Dato_BaseDatos = "Gestion";
                toCampo._Validar_Dato_Tabla = tcTabla;
                toCampo._Validar_Dato_Clave = "Codigo";
                toCampo._Validar_Dato_Campos = "Nombre";
                toCampo._Validar_Dato_CampoTRel_Asignar = tcAsignar;
                toCampo._Error_Validar_Dato = tcError;
                toCampo._PermiteDuplicados = true;
                toCampo._Validar_Asignar_Cargando = true;
                toCampo._Browser = toBrowser;
                toCampo._Mante = toMante;
            }

            /// <summary>
            /// Reparte el 100 % de cada plan (o del indicado) entre sus niveles 1 y, dentro de cada
            /// nivel 1, entre sus líneas; el resto del redondeo va a la última.
            /// </summary>
            public void _RepartirPorcentaje(string tcPlanCont = "")
            {
                foreach (string lcPlan in _Items.Where(x => string.IsNullOrWhiteSpace(tcPlanCont) || x._Plancont == tcPlanCont).Select(x => x._Plancont).Distinct().OrderBy(x => x).ToList())
                {
                    var laNiveles1 = _Items.Where(x => x._Plancont == lcPlan).GroupBy(x => x._Secundaria).OrderBy(g => g.Key).ToList();
                    decimal lnRepartir = _oMascaraTPC.Redondeo(100M / laNiveles1.Count);
                    decimal lnResiduo = 100M - laNiveles1.Count * lnRepartir;
                    for (int i = 0; i < laNiveles1.Count; i++)
                    {
                        decimal lnNivel1 = lnRepartir + (i == laNiveles1.Count - 1 ? lnResiduo : 0M);
                        List<CuentaPlan> laLineas = laNiveles1[i].OrderBy(x => x._Secnivel2).ToList();
                        decimal lnPorcentaje = _oMascaraTPC.Redondeo(lnNivel1 / laLineas.Count);
                        decimal lnResiduo2 = lnNivel1 - laLineas.Count * lnPorcentaje;
                        for (int p = 0; p < laLineas.Count; p++)
                        {
                            if (laLineas[p].Fila_Plena())
                                laLineas[p]._Porcentaje = lnPorcentaje + (p == laLineas.Count - 1 ? lnResiduo2 : 0M);
                        }
                    }
                }
            }

            /// <summary>
            /// Cambia las líneas por todos los códigos analíticos de todos los planes (PLAN_D).
            /// </summary>
            public void _InsertarTodas()
            {
                _Items.Clear();
                Dictionary<string, object> loCampos = new Dictionary<string, object> { { "Plancont", "%" } };
                using (db._Vista loDatos = new db._Vista("GESTION", "PLAN_D", loCampos, false, true))
                {
                    foreach (DataRow loFila in loDatos._DataTable.Rows)
                    {
                        CuentaPlan loLinea = _NewItem();
                        loLinea._Plancont = loFila["Plancont"].ToString();
                        loLinea._Secundaria = loFila["Secnivel1"].ToString();
                        loLinea._Secnivel2 = loFila["Secnivel2"].ToString();
                    }
                }
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                    _RepartirPorcentaje();
            }

            public void _BorrarTodas()
            {
                _Items.Clear();
            }

            public string _DefinicionPlanAnalitico(string tcCodigo)
            {
                if (string.IsNullOrWhiteSpace(tcCodigo))
                    return string.Empty;
                return "Listado de códigos analíticos del plan " + Convert.ToString(db.DB.SQLValor("PLANS", "CODIGO", tcCodigo, "NOMBRE", "GESTION")).Trim();
            }

            /// <summary>
            /// Porcentaje total del plan de la línea y del nivel 1 (con nivel 2 salvo imputando por
            /// código analítico).
            /// </summary>
            public void _CalcularTotalPorcentajesLinea(ref string tcPlan, ref string tcNivel1, ref string tcNivel2, out decimal tpcPlan, out decimal tpcNivel1)
            {
                string lcPlan = tcPlan.Trim(), lcNivel1 = tcNivel1.Trim(), lcNivel2 = tcNivel2.Trim();
                bool llPorCodigo = EW_GLOBAL._Empresa._ImputarPor == 0;
                tpcPlan = _Items.Where(x => x._Plancont.Trim() == lcPlan).Sum(x => x._Porcentaje);
                tpcNivel1 = _Items.Where(x => x._Plancont.Trim() == lcPlan && x._Secundaria.Trim() == lcNivel1 && (llPorCodigo || x._Secnivel2.Trim() == lcNivel2)).Sum(x => x._Porcentaje);
            }

            public class CuentaPlan : ILinTRel
            {
                public string _Codigo { get; set; } = "";
                public string _Plancont { get; set; } = "";
                public string _NombrePlan { get; set; } = "";
                public string _Secundaria { get; set; } = "";
                public string _Nombre { get; set; } = "";
                public string _Secnivel2 { get; set; } = "";
                public string _Nombre2 { get; set; } = "";
                public decimal _Porcentaje { get; set; }

                /// <summary>A line with a plan and a level 1 counts as filled.</summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Plancont) && !string.IsNullOrWhiteSpace(_Secundaria);
                }

                private CuentaPlanes loParent;
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (CuentaPlanes)value; }
                }
            }

            public class Clave : IClaves
            {
                public ClaveTRel _Codigo { get; set; }
                public ClaveTRel _Plancont { get; set; }
                public ClaveTRel _Secundaria { get; set; }
                public ClaveTRel _Secnivel2 { get; set; }

                public Clave()
                {
                    _Codigo = new ClaveTRel { _EsFiltro = true, _Valor = "" };
                    _Plancont = new ClaveTRel { _EsFiltro = false, _Valor = "" };
                    _Secundaria = new ClaveTRel { _EsFiltro = false, _Valor = "" };
                    _Secnivel2 = new ClaveTRel { _EsFiltro = false, _Valor = "" };
                }
            }
        }
    }
}
