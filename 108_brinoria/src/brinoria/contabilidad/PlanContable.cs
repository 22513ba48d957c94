/*
 * Maintains analytic plans: a header record in table Plans plus detail lines in plan_d, each
 * pairing a level-1 secondary code with an optional level-2 code. PlanContable normalises the plan
 * code on assignment, checks the detail lines before saving, refuses deletion while other tables
 * still reference the plan, and keeps the plan2 slot of the company's CONTACNF row in step on
 * creation and deletion. The nested SecundariasPlan collection is built lazily on first access to
 * _SecundariasPlan and shares its level and name caches with every SecundariaPlan line through
 * each line's parent reference. The _Load methods build breakdown tables for a tree view and read
 * _TipoArbol and the _CodigoDesgloseArbol keys, so those must be set before calling them.
 */
using brinoria.global;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.db;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.functions;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Maintenance object for one analytic plan; the base ewMante drives load, save and delete, and
    /// this class adds its own checks through the _Save_Before, _Save and _Delete overrides.
    /// </summary>
    public class PlanContable : ewMante
    {
        /// <summary>
        /// Company code read once, when the instance is constructed, from the global variable
        /// wc_empresa; ValorPlan and SavePlan2 use it to pick the CONTACNF row, so a later change
        /// of that global is not seen by an existing instance.
        /// </summary>
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Target length of a short plan code in the _Codigo setter: a non-blank code shorter than
        /// 2 is left-padded with zeros, so "7" becomes "07", while a longer one is passed to
        /// CodigoAnaliticoCompleto.
        /// </summary>
        int _nLength = 2;

        /// <summary>
        /// Both constructors go through _Init, so the table settings and the data-access object
        /// exist before anything else touches the instance.
        /// </summary>
        public PlanContable()
        {
            _Init();
        }

        /// <summary>
        /// Chaining to this() runs _Init first, so the _Codigo setter below works with the base
        /// settings already in place and applies its padding and lookup to tcCodigo.
        /// </summary>
        public PlanContable(string tcCodigo)
            : this()
        {
            this._Codigo = tcCodigo;
        }

        /// <summary>
        /// Sets the base configuration: key field Codigo in table Plans of database Gestion, the
        /// form type frmPlanContable and the titles. The ?? on the last line keeps a data-access
        /// object that is already assigned and creates a PlanContableDA only when the field is
        /// still null, which it is on a fresh instance because the field has no initializer.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void _Init()
        {
            _lTodos = true;
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "Plans";
            _Pantalla = "PLANS";
            _FormManteBaseType = typeof(frmPlanContable);
            _TituloMantenimiento = "Mantenimiento de Planes analíticos";
            _TituloMenu = "Planes analíticos";
            _TituloCabecera = "Planes analíticos";
            _PlanContableDA = _PlanContableDA ?? new Brinoria.contabilidad.DataAccess.Clases.PlanContableDA();
        }
        /// <summary>
        /// Data-access object used by _Save, ActualizarFiltrosTodosLosPlanes, ObtenerActFiltros and
        /// _CodigoExisteEnSecundar; it is created in _Init.
        /// </summary>
        private IPlanContableDA _PlanContableDA;
        /// <summary>
        /// Normalises every assignment before storing it in the base property. Blank values pass
        /// through unchanged, and codes of exactly _nLength characters are stored as given.
        /// </summary>
        public override string _Codigo
        {
            get
            {
                return base._Codigo;

            }
            set
            {
                // The padding character of an open form is reset to '0' on every assignment; _Show
                // does the same for a form opened after the code was set.
                if (_FormMante != null)
                {
                    _FormMante._Relleno = '0';
                }

                // Worked cases: "5" is padded to "05"; "AB" is kept; "100.20" is longer than 2, so
                // CodigoAnaliticoCompleto may replace it with the code of the plan whose detail
                // holds that analytic code, or hand it back unchanged.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (value.Length < _nLength)
                    {
                        value = value.PadLeft(_nLength, '0');
                    }
                    else if (value.Length > _nLength)
                    {
                        value = CodigoAnaliticoCompleto(value);
                    }                    
                }

                base._Codigo = value;
            }
        }

        /// <summary>
        /// Reads and writes the ACTFILTROS field of the current record through _lisCampos. When
        /// that field is absent the getter returns false and the setter writes nothing, but
        /// _Exportar_Null is called in either case.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _ActFiltros
        {
            get
            {
                return _lisCampos.ContainsKey("ACTFILTROS") && Convert.ToBoolean(_lisCampos["ACTFILTROS"]._NewVal);
            }

            set
            {
                if (_lisCampos.ContainsKey("ACTFILTROS"))
                {
                    _lisCampos["ACTFILTROS"]._NewVal = value;
                }
                _Exportar_Null();
            }
        }
        
        /// <summary>
        /// True only when a company is loaded and its _ImputarPor is 0; in every other case
        /// CodigoAnaliticoCompleto returns its input untouched.
        /// </summary>
        private bool _lPlanAnaliticoCompleto
        {
            get
            {
                return EW_GLOBAL._Empresa != null && EW_GLOBAL._Empresa._ImputarPor == 0;
            }
        }

        /// <summary>
        /// Resolves a code typed in analytic form, "level1" or "level1.level2", to the code of the
        /// plan holding that detail line. The SQL rebuilds the analytic code of each PLAN_D row:
        /// secnivel1 is right-trimmed and a dot is added only when secnivel2 is not empty, so a row
        /// with secnivel1 "100 " and secnivel2 "20" matches "100.20", and one with an empty
        /// secnivel2 matches "100". secnivel2 is compared as stored, without trimming.
        /// </summary>
        private string CodigoAnaliticoCompleto(string tcCodigo)
        {                        
            if (!_lPlanAnaliticoCompleto)
            {
                return tcCodigo;
            }

            DataTable ldtDatos = new DataTable();
            string tcCodAnalitica = string.Empty;

            if (DB.SQLExec(
                @"SELECT p.codigo " + Environment.NewLine +
                @" FROM " + DB.SQLDatabase("GESTION", "PLANS") + " p " + Environment.NewLine +
                @" INNER JOIN " + DB.SQLDatabase("GESTION", "PLAN_D") + @" d ON p.codigo = d.plancont " + Environment.NewLine +
                @" WHERE RTRIM(d.secnivel1) + (CASE WHEN d.secnivel2 = '' THEN '' ELSE '.' END) + d.secnivel2 = " + DB.SQLString(tcCodigo), ref ldtDatos) == true)
            {
                // When several plans hold the same analytic code the first returned row wins; with
                // no rows the result stays empty.
                tcCodAnalitica = (ldtDatos != null && ldtDatos.Rows.Count > 0) ? Convert.ToString(ldtDatos.Rows[0]["codigo"]) : "";
            }

            // The table is disposed on both paths, before any return.
            FUNCTIONS._DisposeDatatable(ref ldtDatos);

            // If the query fails or finds no plan, the caller gets its own input back, so _Codigo
            // then keeps the long code as typed.
            if (!string.IsNullOrWhiteSpace(tcCodAnalitica))
            {
                return tcCodAnalitica;
            }

            return tcCodigo;
        }

        /// <summary>
        /// Backing field of the lazy detail collection; _Existen_Duplicados reads this field
        /// directly, so it sees no lines until _SecundariasPlan has been accessed at least once.
        /// </summary>
        SecundariasPlan _oSecundariasPlan;
        /// <summary>
        /// Built on first access only: the collection receives the current _Codigo and a back
        /// reference through _ewMantePrincipal, which its _Load and validation code cast to
        /// PlanContable, is registered with _AddManteTRel and is then loaded. Later reads return
        /// the same instance even if _Codigo has changed since.
        /// </summary>
        public SecundariasPlan _SecundariasPlan
        {
            get
            {
                if (_oSecundariasPlan == null)
                {
                    _oSecundariasPlan = new SecundariasPlan(_Codigo) { _ewMantePrincipal = this };
                    this._AddManteTRel(_oSecundariasPlan);
                    _oSecundariasPlan._Load();
                }
                return _oSecundariasPlan;
            }

        }

        /// <summary>
        /// Key of the record whose breakdown the _Load methods read; its layout depends on
        /// _TipoArbol. FacturaVenta takes 2 company characters then 10 invoice characters;
        /// FacturaCompra takes 2 company characters, wn_digitos supplier characters and
        /// wn_factcompra invoice characters; Presupuestaria and PartidaInventario compare it with
        /// concatenated columns; Predefinidos compares it with CODIGO+STR(ASIENTO,4)+STR(ORDEN,4).
        /// </summary>
        private string _cCodigoDesgloseArbol = String.Empty;
        public string _CodigoDesgloseArbol
        {
            get
            {
                return _cCodigoDesgloseArbol;
            }
            set
            {
                _cCodigoDesgloseArbol = value;
            }
        }

        /// <summary>
        /// Read only by the Predefinidos branches: it is the account matched against
        /// ASIDEFAN.CUENTA and, when no such predefined line exists, the OTRAS code whose breakdown
        /// is returned instead.
        /// </summary>
        private string _cCodigoDesgloseArbolAlternativo = string.Empty;
        public string _CodigoDesgloseArbolAlternativo
        {
            get
            {
                return _cCodigoDesgloseArbolAlternativo;
            }
            set
            {
                _cCodigoDesgloseArbolAlternativo = value;
            }
        }

        /// <summary>
        /// Selects the branch in _LoadPlanes, _LoadSecundarias1, _LoadSecundarias2 and
        /// _LoadCodAnalit. For a value that none of their cases lists, _LoadPlanes passes an empty
        /// SQL string and the other three return a table with no columns.
        /// </summary>
        public TipoDesglosePlan _TipoArbol;

        /// <summary>
        /// Runs the detail checks only when the record is being edited or created (_Estado not
        /// Ninguno); otherwise it returns true at once. The order is: at least one level-1 line,
        /// then no repeated level pairs, then, only for a new record, the plan2 registration.
        /// </summary>
        public override bool _Save_Before()
        {
            if (_Estado != _EstadosMantenimiento.Ninguno)
            {

                DataTable ldt = new DataTable();
                // Counts the rows of PLANS as they stand when _Save_Before runs; the plan2 rule
                // below reads this count.
                DB.SQLExec("SELECT COUNT(*) AS planes FROM " + DB.SQLDatabase("GESTION", "PLANS"), ref ldt);

                //REVISION OBLIGATORIO 1 ANALITICA
                if (_SecundariasPlan._Items.Count == 0 || (_SecundariasPlan._Items.Count == 1 && !_SecundariasPlan._Items[0].Fila_Plena()))
                {
                    // Fails when the plan has no lines, or a single line whose _Secundaria1 is
                    // exactly empty (Fila_Plena false). Reading _SecundariasPlan here creates and
                    // loads the collection if that had not yet happened.
                    _Error_Message = "Debe especificar al menos un registro de nivel analítico 1 asociado a este plan";
                    return false;
                }

                if (_Existen_Duplicados())
                {
                    // _Existen_Duplicados sets no _Error_Message, so the save is refused with
                    // whatever message the field already holds.
                    return false;
                }

                //SOLO SI SE GRABA POR PRIMERA VEZ
                if (_Estado == _EstadosMantenimiento.EntrandoNuevo)
                {
                    // cuando creo 2 plan de contabilidad || comprobación no hay plan2
                    if (FUNCTIONS._ValorImputarpor(_cEmpresa) == 0 && Convert.ToInt32(ldt.Rows[0]["planes"]) == 2 && string.IsNullOrEmpty(ValorPlan(2)))
                    {
                        // Reached for a new record when FUNCTIONS._ValorImputarpor gives 0 for the
                        // company, PLANS holds exactly 2 rows and CONTACNF.plan2 is still empty;
                        // this plan's code is then written into plan2. With one or three plans, or
                        // plan2 already set, nothing is written.
                        SavePlan2(true);
                    }
                }
            }

            return true;
        }

        [ExcludeFromCodeCoverage]
        public override bool _Save()
        {
            // The ACTFILTROS value of this record is written for every plan through the
            // data-access object before the base save, so the flag ends up shared by all plans.
            _PlanContableDA.GuardarActFiltrosTodosLosPlanes(_ActFiltros);
            return base._Save();
        }

        /// <summary>
        /// Thin pass-through to the data-access object; it writes the given flag for all plans
        /// without saving this record.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void ActualizarFiltrosTodosLosPlanes(bool tlActFiltros)
        {
            _PlanContableDA.ActualizarFiltrosTodosLosPlanes(tlActFiltros);
        }

        /// <summary>
        /// Returns the flag as the data-access object reads it, not the in-memory value of
        /// _ActFiltros.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool ObtenerActFiltros()
        {
            return _PlanContableDA.ObtenerActFiltros();
        }

        #region Control de borrado
        /// <summary>
        /// Refuses deletion while the plan code appears in a referencing table, checked in this
        /// order: OTRAS, ALMA_ANALI, C_FACTVANA, C_FACTCANA, CONTAPRE3, PI_SECUN of AMORTIZA,
        /// ASIDEFAN and OTRASIEN. The first hit sets _Error_Message and returns false, so later
        /// tables are not queried. A plan stored as plan1 in CONTACNF is refused too; plan2 may be
        /// deleted and its slot is emptied afterwards.
        /// </summary>
        public override bool _Delete()
        {
            DataTable ldtLinia = new DataTable();

            // Any returned row is enough to block; which column is selected does not matter.
            DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "OTRAS") + " WHERE plancont = " + DB.SQLString(_Codigo), ref ldtLinia);
            if (ldtLinia != null && ldtLinia.Rows.Count > 0)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está enlazado en alguna cuenta contable";
                return false;
            }

            // A fresh DataTable before each check keeps rows of the previous query from being read
            // as a hit.
            ldtLinia = new DataTable();
            DB.SQLExec("SELECT plancont FROM " + DB.SQLDatabase("GESTION", "ALMA_ANALI") + " WHERE plancont = " + DB.SQLString(_Codigo), ref ldtLinia);
            if (ldtLinia != null && ldtLinia.Rows.Count > 0)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está enlazado en algun almacen";
                return false;
            }

            ldtLinia = new DataTable();
            DB.SQLExec("SELECT plancont FROM " + DB.SQLDatabase("GESTION", "C_FACTVANA") + " WHERE plancont = " + DB.SQLString(_Codigo), ref ldtLinia);
            if (ldtLinia != null && ldtLinia.Rows.Count > 0)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está enlazado en alguna factura de venta";
                return false;
            }

            ldtLinia = new DataTable();
            DB.SQLExec("SELECT plancont FROM " + DB.SQLDatabase("GESTION", "C_FACTCANA") + " WHERE plancont = " + DB.SQLString(_Codigo), ref ldtLinia);
            if (ldtLinia != null && ldtLinia.Rows.Count > 0)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está enlazado en alguna factura de compra";
                return false;
            }

            ldtLinia = new DataTable();
            DB.SQLExec("SELECT plancont FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " WHERE plancont = " + DB.SQLString(_Codigo), ref ldtLinia);
            if (ldtLinia != null && ldtLinia.Rows.Count > 0)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está enlazado con la contabilidad presupuestaria";
                return false;
            }

            ldtLinia = new DataTable();
            DB.SQLExec("SELECT plancont FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + " WHERE plancont = " + DB.SQLString(_Codigo), ref ldtLinia);
            if (ldtLinia != null && ldtLinia.Rows.Count > 0)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está enlazado en alguna partida de inventario";
                return false;
            }

            ldtLinia = new DataTable();
            // ASIDEFAN names the plan column [plan] instead of plancont, written in brackets in
            // both the select list and the filter.
            DB.SQLExec("SELECT [plan] FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + " WHERE [plan] = " + DB.SQLString(_Codigo), ref ldtLinia);
            if (ldtLinia != null && ldtLinia.Rows.Count > 0)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está enlazado en asientos predefinidos";
                return false;
            }

            ldtLinia = new DataTable();
            DB.SQLExec("SELECT plancont FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + " WHERE plancont = " + DB.SQLString(_Codigo), ref ldtLinia);
            if (ldtLinia != null && ldtLinia.Rows.Count > 0)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está enlazado en algun asiento";
                return false;
            }

            
            // plan1 comes back trimmed from ValorPlan and is compared with _Codigo as stored; an
            // empty plan1 never blocks.
            string lcPlan1 = ValorPlan(1);
            if (!string.IsNullOrEmpty(lcPlan1) && lcPlan1 == _Codigo)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está informado como Plan analítico 1 en Empresa /Contabilidad/Analítica.";
                return false;
            }

            //No se comprueba que ninguna secundaria esté enlazada en Piasi ni en Pi_Secun para borrar el plan

            SecundariasPlan lofpleticas = _SecundariasPlan;

            // The _SecundariasPlan property is read just above, so the detail collection is
            // created, registered and loaded before base._Delete runs. Only after a successful
            // base delete are the PLAN_D rows of this plan removed and, when this plan is plan2,
            // the plan2 slot emptied through SavePlan2(false).
            bool lbDelete = base._Delete();
            if (lbDelete)
            {
                //Borro también en el plans_d
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "PLAN_D") + " WHERE plancont = " + DB.SQLString(_Codigo));
                // Controlamos si es el PLAN2                
                string lcPlan2 = ValorPlan(2);
                if (!string.IsNullOrEmpty(lcPlan2) && lcPlan2 == _Codigo)
                {
                    SavePlan2(false);
                }
            }

            return lbDelete;
        }

        /// <summary>
        /// Checks whether one level pair of this plan may be removed: any ASIDEFAN row with this
        /// plan, SECNIVEL1 and SECNIVEL2 blocks it with a message. It deletes nothing itself; true
        /// only means no predefined entry uses the pair.
        /// </summary>
        public bool _Delete_Nivel(string tcNivel1, string tcNivel2)
        {
            DataTable ldt = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + " WHERE [PLAN] = " + DB.SQLString(_Codigo) +
                                                " AND [SECNIVEL1] = " + DB.SQLString(tcNivel1) + " AND [SECNIVEL2] = " + DB.SQLString(tcNivel2), ref ldt);
            if (ldt != null && ldt.Rows.Count > 0)
            {
                _Error_Message = "No se puede borrar el Plan analítico porque está enlazado en asientos predefinidos";
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Reports whether two detail lines carry the same level pair after trimming. It works on a
        /// DataTable copy from _ToDataTable, drops rows whose two codes are both exactly empty,
        /// groups the rest by trimmed (_Secundaria1, _Secundaria2) and answers true when any group
        /// has more than one row. Example: ("100", "20") and ("100 ", "20") are duplicates; ("100",
        /// "") and ("100", "20") are not. It returns false while the collection has never been
        /// created.
        /// </summary>
        public bool _Existen_Duplicados()
        {
            if (_oSecundariasPlan != null)
            {
                DataTable ldt = _oSecundariasPlan._ToDataTable();

                // The filter compares with '' exactly, so rows holding only spaces are kept and
                // grouped as a trimmed empty pair.
                foreach (DataRow lrDr in ldt.Select("_Secundaria1 = '' and _Secundaria2 = '' "))
                {
                    lrDr.Delete();
                }
                // Rows removed with Delete stay in the table in Deleted state until AcceptChanges,
                // and reading their fields in the grouping below would throw; AcceptChanges drops
                // them for good.
                ldt.AcceptChanges();

                var listaDeDuplicados = ldt.AsEnumerable()
                    .GroupBy(i => new { Secundaria1 = i.Field<String>("_Secundaria1").Trim(), Secundaria2 = i.Field<String>("_Secundaria2").Trim() })
                    .Where(g => g.Count() > 1)
                    .Select(g => new { Secundaria1 = g.Key.Secundaria1, Secundaria2 = g.Key.Secundaria2 }).ToList();

                if (listaDeDuplicados.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the given level-1 code, compared after trimming, has at least one line with a
        /// blank level 2 and at least one with a filled level 2. Example: lines (100, "") and (100,
        /// "20") give true; (100, "20") and (100, "30") give false, as does a code with no lines.
        /// </summary>
        public bool _Existen_Duplicados_Nivel1_Nivel2_Vacio(string tcNivel1)
        {
            if (this._SecundariasPlan is SecundariasPlan)
            {
                var linias = this._SecundariasPlan._Items.Where(x => x._Secundaria1.Trim() == tcNivel1.Trim());

                if (linias != null)
                {
                    int lnNumLinNivel2Vacio = linias.Where(x => string.IsNullOrWhiteSpace(x._Secundaria2)).Count();
                    int lnNumLinNivel2NoVacio = linias.Where(x => !string.IsNullOrWhiteSpace(x._Secundaria2)).Count();

                    if (lnNumLinNivel2Vacio > 0 && lnNumLinNivel2NoVacio > 0)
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
            return false;
        }
        #region SecundariaPlan

        /// <summary>
        /// Shows the form through the base class and then sets its padding character to '0', since
        /// the _Codigo setter only does so when a form already exists.
        /// </summary>
        public override void _Show(System.Windows.Forms.Form toParent = null)
        {
            base._Show(toParent);

            //inicialiar _Relleno
            if (_FormMante != null)
                _FormMante._Relleno = '0';
        }

        /// <summary>
        /// Detail collection over table plan_d of database Gestion, ordered by secnivel1 and
        /// secnivel2 and filtered by the plan code held in its Clave. Its lines reach the three
        /// caches below through their parent reference, so lookups made by one line serve the
        /// others until the next _Load replaces the caches.
        /// </summary>
        public class SecundariasPlan : ewManteTRel<SecundariasPlan.SecundariaPlan, SecundariasPlan.Clave>
        {

            /// <summary>
            /// Raised after each validation in CamposTRel_Validar_Valor with the field name, the
            /// value, the line and the base result, so a screen can react once the base validation
            /// has run.
            /// </summary>
            public delegate void _CamposTRel_Validar_Valor_After_Handler(string tcCampo, object toValor, object toLinia, bool tlHayError);
            public event _CamposTRel_Validar_Valor_After_Handler _CamposTRel_Validar_Valor_After;

            string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            /// <summary>
            /// Cache of secondary-account code to level, filled in bulk by SecundariaNivel on first
            /// use; keys are exact strings, so "100" and "100 " are separate entries.
            /// </summary>
            internal Dictionary<string, int> _cacheSecNivel = new Dictionary<string, int>();
            /// <summary>
            /// Cache of secondary-account code to name, filled in bulk by SecundariaNombre; codes
            /// that are not found are not stored.
            /// </summary>
            internal Dictionary<string, string> _cacheSecNombre = new Dictionary<string, string>();
            /// <summary>
            /// Cache used by AnaliticaNombre; it holds names under single codes as well as under
            /// combined "level1.level2" keys.
            /// </summary>
            internal Dictionary<string, string> _cacheAnaliticaNombre = new Dictionary<string, string>();

            /// <summary>
            /// Before the base validation, a non-blank value gets a question message on the field
            /// naming the value and the plan, by trimmed code and name, it will be linked to; a
            /// blank value leaves the field's previous message. The cast of _ewMantePrincipal to
            /// PlanContable needs the back reference set by _SecundariasPlan. The line setters
            /// treat a true result as a reason to keep their previous code and a false one as leave
            /// to run the level check.
            /// </summary>
            public override bool CamposTRel_Validar_Valor(ewCampoTRel toCampo, object toValor, object toLinia, out object toNewValor)
            {
                if (toValor != null && !string.IsNullOrWhiteSpace(toValor.ToString()))
                {
                    toCampo._Error_Validar_Dato = string.Format("El {0} - '{1}' no existe. ¿Deseas crearlo?", toCampo._Titulo.ToLower(), toValor) + Environment.NewLine + Environment.NewLine +
                                                  "Este nuevo " + toCampo._Titulo.ToLower() + " quedará asociado al plan analítico " + Environment.NewLine +
                                                  ((PlanContable)_ewMantePrincipal)._Codigo.Trim() + " - " + ((PlanContable)_ewMantePrincipal)._Nombre;
                }

                bool lbResult = base.CamposTRel_Validar_Valor(toCampo, toValor, toLinia, out toNewValor);

                _CamposTRel_Validar_Valor_After?.Invoke(toCampo._Nombre, toValor, toLinia, lbResult);

                return lbResult;
            }

            //Para pantalla motor devexpress
            public bool _UsuarioConfirmoCreacion { get; private set; }

            /// <summary>
            /// Shows the message prepared in CamposTRel_Validar_Valor. With a grid it is asked as a
            /// yes/no question and _UsuarioConfirmoCreacion records whether the answer was Yes;
            /// without a grid the flag is reset to false and the text is shown only as an error,
            /// and only when a form exists.
            /// </summary>
            [ExcludeFromCodeCoverage]
            protected override void _MostrarMensajeErrorValidacion(string tcMensaje)
            {
                if (_ManteGrid != null)
                {
                    _UsuarioConfirmoCreacion = _ManteGrid._Show_Question_Message(tcMensaje, "Niveles analíticos") == System.Windows.Forms.DialogResult.Yes;
                }
                else
                {
                    _UsuarioConfirmoCreacion = false;
                    if (_FormManteTRel != null)
                    {
                        _FormManteTRel._Show_Error_Message(tcMensaje);
                    }
                }
            }

            #region Constructores

            /// <summary>
            /// The parameterless form leaves the plan key empty; _Load fills it from the principal.
            /// </summary>
            public SecundariasPlan()
            {
                CrearEstructura();
            }
            /// <summary>
            /// Stores the plan code as the key filter before the columns are defined; _Load
            /// overwrites it with the principal's current _Codigo.
            /// </summary>
            public SecundariasPlan(string tcCodigoPlan)
            {
                _Claves._PlanContable._Valor = tcCodigoPlan;
                CrearEstructura();
            }

            /// <summary>
            /// Does nothing without a principal. Otherwise the filter is refreshed from the
            /// principal's _Codigo and the three caches are replaced with empty ones before the
            /// base load, so names and levels are read afresh on every load.
            /// </summary>
            public override void _Load()
            {
                if (_ewMantePrincipal != null)
                {
                    _Claves._PlanContable._Valor = ((PlanContable)_ewMantePrincipal)._Codigo;
                    _cacheSecNivel = new Dictionary<string, int>();
                    _cacheSecNombre = new Dictionary<string, string>();
                    _cacheAnaliticaNombre = new Dictionary<string, string>();
                    base._Load();
                }
            }

            /// <summary>
            /// Defines the grid columns and how each maps to plan_d. Plancont is hidden, saved and
            /// not editable; _Nombre, _Nombre2, _CodAnalit and _NomAnalit have no column name and
            /// are display-only. Each level code is validated against Secundar.Codigo, copies
            /// Secundar.Nombre into its own name column, allows repeated values
            /// (_PermiteDuplicados) and opens a browser restricted to its level.
            /// </summary>
            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "plan_d";
                _Condicion = "";
                _OrdenarPor = " plan_d.secnivel1, plan_d.secnivel2 ";

                //Plancont
                _AddCampoTRel("_PlanContable", "Plancont",
                                                            ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                                                            "", gridColumnsTypes.Texto);

                //Secundaria 1
                ewCampoTRel loCampo = _AddCampoTRel("_Secundaria1", "Secnivel1",
                                                            ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
                                                            "Nivel 1", gridColumnsTypes.Texto);
                //Validar cuenta secundaria
                loCampo._PermiteDuplicados = true;
                loCampo._Validar_Dato_BaseDatos = "Gestion";
                loCampo._Validar_Dato_Tabla = "Secundar";
                loCampo._Validar_Dato_Clave = "Codigo";
                loCampo._Validar_Dato_Campos = "Nombre";
                // Set to false here; while the collection is loading, the _Secundaria1 setter
                // fills _Nombre itself through SecundariaNombre.
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                // The browser lists only secondary accounts with nivel = 1; the setter still
                // checks the level, since a code can be typed without using the browser.
                loCampo._Browser = new btBrowSecundar { _Condicion = " nivel = 1" };
                loCampo._Mante = new btManteSecundar();

                //Nombre 1
                _AddCampoTRel("_Nombre", "",
                                                            ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No,
                                                            "Nombre nivel 1", gridColumnsTypes.Texto);

                // When the global Wl_Secunico is true the level-2 code and its name are hidden and
                // not editable, leaving a one-level plan.
                bool lbVisibleEditableNivel2 = !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico"));

                //Secundaria 2
                loCampo = _AddCampoTRel("_Secundaria2", "Secnivel2",
                                                            lbVisibleEditableNivel2, true, true,
                                                            "Nivel 2", gridColumnsTypes.Texto);
                //Validar cuenta secundaria
                loCampo._PermiteDuplicados = true;
                loCampo._Validar_Dato_BaseDatos = "Gestion";
                loCampo._Validar_Dato_Tabla = "Secundar";
                loCampo._Validar_Dato_Clave = "Codigo";
                loCampo._Validar_Dato_Campos = "Nombre";
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_CampoTRel_Asignar = "_Nombre2";
                // Level-2 browser restricted to nivel = 2, matching the level check in the
                // _Secundaria2 setter.
                loCampo._Browser = new btBrowSecundar { _Condicion = " nivel = 2" };
                loCampo._Mante = new btManteSecundar();

                //Nombre 2
                _AddCampoTRel("_Nombre2", "",
                                                            lbVisibleEditableNivel2, false, false,
                                                            "Nombre nivel 2", gridColumnsTypes.Texto);

                //Código Analítico, Nombre analítico                                                
                bool lbCampoVisible = EW_GLOBAL._Empresa._ImputarPor == 0;

                // The combined analytic code and its name are shown only when the company's
                // _ImputarPor is 0, the same condition CodigoAnaliticoCompleto uses; they are not
                // editable in the grid and are filled by the level setters.
                _AddCampoTRel("_CodAnalit", "",
                                                        lbCampoVisible, false, false,
                                                        "Código analítico", gridColumnsTypes.Texto);

                //Validar cuenta secundaria
                loCampo._PermiteDuplicados = true;
                loCampo._Validar_Dato_BaseDatos = "Gestion";
                loCampo._Validar_Dato_Tabla = "Secundar";
                loCampo._Validar_Dato_Clave = "Codigo";
                loCampo._Validar_Dato_Campos = "Nombre";
                loCampo._Validar_Asignar_Cargando = false;

                _AddCampoTRel("_NomAnalit", "",
                                                        lbCampoVisible, false, false,
                                                        "Nombre analítico", gridColumnsTypes.Texto);
            }

            #endregion

            #region Clave
            /// <summary>
            /// Key of a detail line. Only _PlanContable is a filter, so a load returns every line
            /// of the plan, and the two level codes identify a line within it. All three start as
            /// empty strings.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _PlanContable
                {
                    get;
                    set;
                }
                public ClaveTRel _Secundaria1
                {
                    get;
                    set;
                }
                public ClaveTRel _Secundaria2
                {
                    get;
                    set;
                }

                public Clave()
                {
                    _PlanContable = new ClaveTRel { _EsFiltro = true };
                    _Secundaria1 = new ClaveTRel { _EsFiltro = false };
                    _Secundaria2 = new ClaveTRel { _EsFiltro = false };

                    _PlanContable._Valor = "";
                    _Secundaria1._Valor = "";
                    _Secundaria2._Valor = "";
                }
            }
            #endregion

            #region Linia
            /// <summary>
            /// One detail line. Its setters validate a typed code, look up names and keep
            /// _CodAnalit and _NomAnalit in step; without a parent (loParent null) they skip
            /// validation and only store the value and refresh the derived fields.
            /// </summary>
            public class SecundariaPlan : ILinTRel
            {
                /// <summary>
                /// Data access for name lookups, created in the constructor and used by
                /// SecundariaNombre.
                /// </summary>
                private IPlanContableDA _PlanContableSecundariaDA;
                int _nLongSecundaria = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_secundarias));

                /// <summary>
                /// Owning collection, set through _Parent; it gives access to the shared caches,
                /// the item list, the grid and the form.
                /// </summary>
                SecundariasPlan loParent;
                private string _cPlanContable = "";
                public string _PlanContable
                {
                    get { return _cPlanContable; }
                    set
                    {
                        _cPlanContable = value;
                    }
                }

                private string _cSecundaria1 = "";
                /// <summary>
                /// Runs only when the value changes. SecundariaValida always returns true for level
                /// "1", as its check applies only to level 2. A non-blank code goes through
                /// CamposTRel_Validar_Valor and then the level check, and on either refusal the
                /// previous code is kept. Whatever is stored, _CodAnalit is then set to the trimmed
                /// level-1 code alone and _NomAnalit recomputed from it, even when _Secundaria2
                /// holds a value: changing level 1 of (100, 20) to 200 gives _CodAnalit "200".
                /// </summary>
                public string _Secundaria1
                {
                    get { return _cSecundaria1; }
                    set
                    {
                        if (_cSecundaria1 != value)
                        {
                            if (loParent != null)
                            {
                                if (!SecundariaValida(value, "1"))
                                {
                                    return;
                                }

                                object loValor = value;
                                if (loValor != null && !string.IsNullOrWhiteSpace(value))
                                {
                                    // The current name is kept so it can be put back when the new
                                    // code is refused for its level.
                                    string lcDescrip = _Nombre;

                                    if (loParent.CamposTRel_Validar_Valor("_Secundaria1", value, this, out loValor))
                                    {
                                        value = _cSecundaria1;
                                    }
                                    else if (SecundariaNivel(value) != Convert.ToInt32(CuentaSecundaria.NivelCuenta.Nivel1))
                                    {
                                        value = _cSecundaria1;
                                        // The message goes to the grid when there is one,
                                        // otherwise to the form if any.
                                        if (loParent._ManteGrid != null) loParent._ManteGrid._Show_Error_Message("La cuenta introducida no es de nivel 1");
                                        else loParent._FormManteTRel?._Show_Error_Message("La cuenta introducida no es de nivel 1");
                                        _Nombre = lcDescrip;
                                    }
                                    else
                                    {
                                        value = loValor.ToString();
                                        // The name is looked up here only while the collection is
                                        // loading.
                                        if (loParent._bIsLoading)
                                        {
                                            _Nombre = SecundariaNombre(value);
                                        }
                                    }
                                }
                                else
                                {
                                    // A blank or whitespace code is stored as "" and clears the
                                    // level-1 name.
                                    value = "";
                                    _Nombre = "";
                                }
                            }
                            _cSecundaria1 = value;
                            _CodAnalit = value.ToString().Trim();
                            _cNomAnalit = AnaliticaNombre(value);
                        }
                    }
                }


                private string _cNombre = "";
                public string _Nombre
                {
                    get { return _cNombre; }
                    set
                    {
                        _cNombre = value;
                    }
                }

                private string _cSecundaria2 = "";
                /// <summary>
                /// Runs only on a change. A non-blank code may first inherit level 1 from the line
                /// above through _AsignarNivelAnalitico1, then goes through the same validation as
                /// level 1 but must be of level 2, and its name is always refreshed when accepted.
                /// Clearing the code is refused by SecundariaValida when the line heads a level-1
                /// group that still has other lines.
                /// </summary>
                public string _Secundaria2
                {
                    get { return _cSecundaria2; }
                    set
                    {
                        if (_cSecundaria2 != value)
                        {
                            if (loParent != null)
                            {
                                object loValor = value;
                                if (loValor != null && !string.IsNullOrWhiteSpace(value))
                                {
                                    //Efecto colateral dar valor nivel 1 en caso de estar vacio el nivel 1
                                    this._AsignarNivelAnalitico1();

                                    // With a non-blank value SecundariaValida always returns true,
                                    // because its check needs a blank value; the guard that can
                                    // refuse is the one in the clearing branch below.
                                    if (!SecundariaValida(value, "2", _Secundaria1))
                                    {
                                        return;
                                    }

                                    string lcDescrip = _Nombre2;

                                    if (loParent.CamposTRel_Validar_Valor("_Secundaria2", value, this, out loValor))
                                    {
                                        value = _cSecundaria2;
                                    }
                                    else if (SecundariaNivel(value) != Convert.ToInt32(CuentaSecundaria.NivelCuenta.Nivel2))
                                    {
                                        value = _cSecundaria2;
                                        if (loParent._ManteGrid != null) loParent._ManteGrid._Show_Error_Message("La cuenta introducida no es de nivel 2");
                                        else loParent._FormManteTRel?._Show_Error_Message("La cuenta introducida no es de nivel 2");
                                        _Nombre2 = lcDescrip;
                                    }
                                    else
                                    {
                                        value = loValor.ToString();
                                        _Nombre2 = SecundariaNombre(value);
                                    }
                                }
                                else
                                {
                                    value = "";
                                    // Clearing level 2 returns without any change when
                                    // SecundariaValida refuses it.
                                    if (!SecundariaValida(value, "2", _Secundaria1))
                                    {
                                        return;
                                    }
                                    _Nombre2 = "";
                                }
                            }
                            _cSecundaria2 = value;
                            // Example: level 1 "100" and level 2 "20" give _cCodAnalit "100.20",
                            // with level 1 trimmed; with level 2 cleared it becomes level 1
                            // untrimmed, "100". The name key is always level1 + "." + level2, so a
                            // cleared level 2 gives "100." and AnaliticaNombre then returns only
                            // the level-1 name.
                            _cCodAnalit = !string.IsNullOrEmpty(value) ? _cSecundaria1.ToString().Trim() + "." + _cSecundaria2 : _cSecundaria1.ToString();
                            _cNomAnalit = AnaliticaNombre(_cSecundaria1 + "." + _cSecundaria2);
                        }
                    }
                }

                private string _cNombre2 = "";
                public string _Nombre2
                {
                    get { return _cNombre2; }
                    set
                    {
                        _cNombre2 = value;
                    }
                }

                string _cCodAnalit = "";
                /// <summary>
                /// On a change with a parent, a blank value is stored as "" and a non-blank one as
                /// given; only during loading does it also refresh _cNomAnalit through
                /// AnaliticaNombre. The _Secundaria1 setter goes through this property, while the
                /// _Secundaria2 setter writes _cCodAnalit directly.
                /// </summary>
                public string _CodAnalit
                {
                    get { return _cCodAnalit; }
                    set
                    {
                        if (_cCodAnalit != value)
                        {
                            if (loParent != null)
                            {
                                object loValor = value;
                                if (loValor != null && !string.IsNullOrWhiteSpace(value))
                                {
                                    value = loValor.ToString();
                                    if (loParent._bIsLoading)
                                    {
                                        _cNomAnalit = AnaliticaNombre(value);
                                    }
                                }
                                else
                                {
                                    value = "";
                                }
                            }
                            _cCodAnalit = value;
                        }
                    }
                }

                string _cNomAnalit = "";
                public string _NomAnalit
                {
                    get { return _cNomAnalit; }
                    set
                    {
                        _cNomAnalit = value;
                    }
                }

                #region Interficie                  
                public object _Parent
                {
                    get { return loParent; }
                    // Cast on assignment: setting an object that is not a SecundariasPlan throws
                    // InvalidCastException.
                    set { loParent = (SecundariasPlan)value; }
                }
                #endregion

                /// <summary>
                /// True when this line is the first in _Items among lines with the same trimmed
                /// level-1 code. Example: items (100, ""), (100, "20"), (200, "") make the first
                /// and third lines true and the second false. A line not in _Items gets false, as
                /// IndexOf then returns -1. With no items at all, the answer is true only when this
                /// line's level 1 is blank.
                /// </summary>
                public bool _PrimeraSecundaria
                {
                    get
                    {
                        bool lbPS;
                        SecundariasPlan loParent = (SecundariasPlan)this._Parent;

                        if (loParent._Items.Count > 0)
                        {
                            lbPS = loParent._Items.Where(lin => lin._Secundaria1.Trim() == this._Secundaria1.Trim()).ToList().IndexOf(this) == 0;
                        }
                        else
                        {
                            //Si la lista de secundarias está vacía, me comporto como si Secundaria1 no se hubiera informado
                            if (string.IsNullOrWhiteSpace(this._Secundaria1))
                            {
                                lbPS = true;
                            }
                            else
                            {
                                lbPS = false;
                            }

                        }
                        return lbPS;
                    }
                }

                /// <summary>
                /// Fills an empty level 1 from the line just above, so typing only a level-2 code
                /// continues the previous group. It acts only when this line's level 1 is blank, it
                /// is the first blank-level-1 line, it is not the first item, and the previous line
                /// has a level 2. Example: after (100, "20") a new blank line given level 2 "30"
                /// becomes (100, "30"). It writes the backing field, so no validation runs;
                /// _CodAnalit is set afterwards by the _Secundaria2 setter.
                /// </summary>
                protected internal void _AsignarNivelAnalitico1()
                {
                    if (string.IsNullOrWhiteSpace(this._Secundaria1) && this._PrimeraSecundaria)
                    {
                        int lnCurrentLineIndex = loParent._Items.IndexOf(this);
                        if (lnCurrentLineIndex > 0)
                        {
                            SecundariasPlan.SecundariaPlan loPreviousLine = loParent._Items[lnCurrentLineIndex - 1];
                            if (!string.IsNullOrWhiteSpace(loPreviousLine._cSecundaria2))
                            {
                                this._cSecundaria1 = loPreviousLine._Secundaria1;
                                this._Nombre = loPreviousLine._Nombre;
                            }
                            loPreviousLine = null;
                        }
                    }
                }

                /// <summary>
                /// Returns false, after an error message box, only when level "2" is being cleared
                /// to a blank value different from the current _Secundaria2, on a line that heads
                /// its level-1 group, while other lines of that group exist (same _Secundaria1,
                /// _PrimeraSecundaria false). In every other case it returns true.
                /// </summary>
                private bool SecundariaValida(string tcSecundaria, string tcNivell, string tcCuenta = "")
                {
                    //#8451 - Si no me han dado nivel 1, estoy vacío, y va a cambiar el nivel 2, no me lo pueden cambiar, porque no puedo haber nivel 2 sin ser el nivel 1
                    if (string.IsNullOrWhiteSpace(tcSecundaria) && this._PrimeraSecundaria && tcNivell == "2" && tcSecundaria.Trim() != Convert.ToString(_Secundaria2).Trim())
                    {
                        var lAnaliticasHijas = this.loParent._Items.Where(lin => lin._Secundaria1 == this._Secundaria1 && !lin._PrimeraSecundaria).ToList();
                        if (lAnaliticasHijas.Count > 0)
                        {
                            FUNCTIONS._MessageBox("No está permitida la eliminación, existen cuentas de nivel 2 asociadas a la misma cuenta de nivel 1 " + this._Secundaria1.Trim(),
                            "Planes analíticos", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                            return false;
                        }
                    }

                    return true;
                }

                /// <summary>
                /// Returns the level of a secondary-account code. On the first call with an empty
                /// cache it loads codigo and nivel of the whole SECUNDAR table into the parent's
                /// cache; a miss then falls back to a single-code lookup whose result is cached as
                /// well, so each code costs at most one extra query per load. The setters compare
                /// the result with NivelCuenta.Nivel1 or Nivel2 converted to int.
                /// </summary>
                private int SecundariaNivel(string tcSecundaria)
                {
                    //Hay que evitar este query de 4 millones de filas
                    //Ya hay un query en el _Load, para sacar la descripción, que coge con cache, el nivel, utilizar la misma cache de descripciones
                    int lnRetorna = 0;

                    if (this.loParent._cacheSecNivel.Count == 0)
                    {
                        DataTable ldtNivel_Niveles = new DataTable();
                        // If SECUNDAR returns no rows the cache stays empty and this bulk query
                        // runs again on the next call.
                        DB.SQLExec("SELECT codigo, nivel FROM " + DB.SQLDatabase("SECUNDAR"), ref ldtNivel_Niveles);

                        foreach (DataRow lrRow in ldtNivel_Niveles.Rows)
                        {
                            this.loParent._cacheSecNivel.Add(Convert.ToString(lrRow["codigo"]), Convert.ToInt32(lrRow["nivel"]));
                        }
                    }

                    if (this.loParent._cacheSecNivel.ContainsKey(tcSecundaria))
                    {
                        return this.loParent._cacheSecNivel[tcSecundaria];
                    }
                    else
                    {
                        lnRetorna = Convert.ToInt32(DB.SQLValor("SECUNDAR", "CODIGO", tcSecundaria, "NIVEL", "GESTION"));
                        this.loParent._cacheSecNivel.Add(tcSecundaria, lnRetorna);
                        return lnRetorna;
                    }
                }

                /// <summary>
                /// Same cache pattern as SecundariaNivel, for names and through the data-access
                /// object. A code that is not found returns "" and is not cached, so it is queried
                /// again on every call.
                /// </summary>
                [ExcludeFromCodeCoverage]
                private string SecundariaNombre(string tcSecundaria)
                {
                    //Hay que evitar este query de 4 millones de filas                    
                    string tcSecun_nombre = string.Empty;

                    if (this.loParent._cacheSecNombre.Count == 0)
                    {
                        DataTable ldtNombre_Secundar = _PlanContableSecundariaDA.ObtenerSecundaria();

                        foreach (DataRow lrRow in ldtNombre_Secundar.Rows)
                        {
                            this.loParent._cacheSecNombre.Add(Convert.ToString(lrRow["codigo"]), Convert.ToString(lrRow["nombre"]));
                        }
                    }

                    if (this.loParent._cacheSecNombre.ContainsKey(tcSecundaria))
                    {
                        return this.loParent._cacheSecNombre[tcSecundaria];
                    }
                    else
                    {
                        DataTable ldtSecun_nombre = _PlanContableSecundariaDA.ObtenerSecundariaPorCodigo(tcSecundaria);

                        if (ldtSecun_nombre != null && ldtSecun_nombre.Rows.Count > 0)
                        {
                            tcSecun_nombre = Convert.ToString(ldtSecun_nombre.Rows[0]["nombre"]);
                            this.loParent._cacheSecNombre.Add(tcSecundaria, tcSecun_nombre);
                        }
                        return tcSecun_nombre;
                    }
                }

                /// <summary>
                /// Builds a display name for an analytic code. The code is split at its last dot
                /// into level 1 and level 2; each part's name comes from _cacheAnaliticaNombre or
                /// SecundariaNombre and is cached trimmed under that part, and the result is
                /// "name1.name2", or name1 alone when level 2 has no name. Example: "100.20" with
                /// names "N1 " and "N2" gives "N1.N2"; "100." gives "N1". The result is also cached
                /// under the full code.
                /// </summary>
                [ExcludeFromCodeCoverage]
                private string AnaliticaNombre(string tcAnalitica)
                {
                    string lcAnaliticaNombre = string.Empty;

                    if (this.loParent._cacheAnaliticaNombre.ContainsKey(tcAnalitica))
                    {
                        return this.loParent._cacheAnaliticaNombre[tcAnalitica];
                    }
                    string lcNomAnalitica1 = string.Empty;
                    string lcNomAnalitica2 = string.Empty;
                    string lcCodAnalitica1 = string.Empty;
                    string lcCodAnalitica2 = string.Empty;

                    if (tcAnalitica.Contains("."))
                    {
                        // LastIndexOf means a code with several dots, such as "1.2.3", splits into
                        // "1.2" and "3".
                        lcCodAnalitica1 = tcAnalitica.Substring(0, tcAnalitica.LastIndexOf("."));
                        lcCodAnalitica2 = tcAnalitica.Substring(tcAnalitica.LastIndexOf(".") + 1);
                    }
                    else
                    {
                        lcCodAnalitica1 = tcAnalitica;
                    }

                    if (!string.IsNullOrEmpty(lcCodAnalitica1))
                    {
                        if (this.loParent._cacheAnaliticaNombre.ContainsKey(lcCodAnalitica1))
                        {
                            lcNomAnalitica1 = this.loParent._cacheAnaliticaNombre[lcCodAnalitica1];
                        }
                        else
                        {
                            lcNomAnalitica1 = SecundariaNombre(lcCodAnalitica1);
                            this.loParent._cacheAnaliticaNombre.Add(lcCodAnalitica1, lcNomAnalitica1.Trim());
                        }
                    }
                    if (!string.IsNullOrEmpty(lcCodAnalitica2))
                    {
                        if (this.loParent._cacheAnaliticaNombre.ContainsKey(lcCodAnalitica2))
                        {
                            lcNomAnalitica2 = this.loParent._cacheAnaliticaNombre[lcCodAnalitica2];
                        }
                        else
                        {
                            lcNomAnalitica2 = SecundariaNombre(lcCodAnalitica2);
                            this.loParent._cacheAnaliticaNombre.Add(lcCodAnalitica2, lcNomAnalitica2.Trim());
                        }
                    }

                    lcAnaliticaNombre = lcNomAnalitica1.Trim() + ((!string.IsNullOrEmpty(lcNomAnalitica2)) ? "." + lcNomAnalitica2.Trim() : "");
                    if (!this.loParent._cacheAnaliticaNombre.ContainsKey(tcAnalitica))
                    {
                        this.loParent._cacheAnaliticaNombre.Add(tcAnalitica, lcAnaliticaNombre.Trim());
                    }
                    return lcAnaliticaNombre;
                }

                public SecundariaPlan()
                {
                    // The field has no initializer, so the ?? creates a new PlanContableDA for
                    // each line here.
                    _PlanContableSecundariaDA = _PlanContableSecundariaDA ?? new Brinoria.contabilidad.DataAccess.Clases.PlanContableDA();
                }

                /// <summary>
                /// A line counts as filled when _Secundaria1 is not exactly ""; a code made only of
                /// spaces counts as filled. _Save_Before's level-1 check relies on it.
                /// </summary>
                public bool Fila_Plena()
                {
                    return this._Secundaria1 != "";
                }
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Delegates to the data-access object, passing the optional level unchanged; null means no
        /// level is given.
        /// </summary>
        public bool _CodigoExisteEnSecundar(string tcCodigo, CuentaSecundaria.NivelCuenta? tnNivel = null)
        {
            return _PlanContableDA.CodigoExisteEnSecundar(tcCodigo, tnNivel);
        }

        /// <summary>
        /// Returns the plans involved in the current breakdown. Plan lists every plan with code and
        /// name; the other branches join PLANS to the source table for _TipoArbol, filter by the
        /// _CodigoDesgloseArbol key and sum the percentage per plan. A failed query or an empty
        /// result gives a new DataTable with no columns, never null.
        /// </summary>
        public System.Data.DataTable _LoadPlanes()
        {
            DataTable ldt = new DataTable();

            string lcSql = "";
            switch (this._TipoArbol)
            {
                case TipoDesglosePlan.Plan:
                    lcSql = "SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabase("GESTION", "PLANS");
                    break;
                case TipoDesglosePlan.CuentaContable:
                    lcSql = " SELECT DISTINCT P.CODIGO, P.NOMBRE, SUM(O.PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "PLANS") + " AS P " +
                                        " INNER JOIN " + DB.SQLDatabase("GESTION", "OTRAS") + " AS O ON P.CODIGO = O.PLANCONT " +
                                      " WHERE O.CODIGO = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                      " GROUP BY P.CODIGO, P.NOMBRE ";
                    break;
                case TipoDesglosePlan.Almacen:

                    lcSql = "SELECT DISTINCT P.CODIGO, P.NOMBRE, SUM(A.PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "PLANS") + " AS P " +
                                        " INNER JOIN " + DB.SQLDatabase("GESTION", "ALMA_ANALI") + " AS A ON P.CODIGO = A.PLANCONT " +
                                      " WHERE A.ALMACEN = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                      " GROUP BY P.CODIGO, P.NOMBRE ";
                    break;

                case TipoDesglosePlan.FacturaVenta:
                    // Example key "010000012345": company "01" from Substring(0, 2) and invoice
                    // "0000012345" from Substring(2, 10). A key shorter than 12 characters makes
                    // Substring throw ArgumentOutOfRangeException.
                    lcSql = " SELECT DISTINCT P.CODIGO, P.NOMBRE, SUM(A.PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "PLANS") + " AS P " +
                                    " INNER JOIN " + DB.SQLDatabase("GESTION", "C_FACTVANA") + " AS A ON P.CODIGO = A.PLANCONT " +
                                    " WHERE A.EMPRESA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(0, 2)) + " AND " +
                                    " A.FACTURA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(2, 10)) + " " +
                                    " GROUP BY P.CODIGO, P.NOMBRE ";
                    break;

                case TipoDesglosePlan.FacturaCompra:
                    // Field lengths from the global dictionary define the key layout. With
                    // wn_digitos 6 and wn_factcompra 10, the company is characters 0-1, the
                    // supplier 2-7 and the invoice 8-17, so the key needs 18 characters.
                    int lnNumDig = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
                    int lnNumDigFacCom = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));

                    lcSql = " SELECT DISTINCT P.CODIGO, P.NOMBRE, SUM(A.PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "PLANS") + " AS P " +
                                    " INNER JOIN " + DB.SQLDatabase("GESTION", "C_FACTCANA") + " AS A ON P.CODIGO = A.PLANCONT " +
                                    " WHERE A.EMPRESA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(0, 2)) + " AND " +
                                    " A.PROVEEDOR = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(2, lnNumDig)) + " AND " +
                                    " A.FACTURA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring((2 + lnNumDig), lnNumDigFacCom)) + " " +
                                    " GROUP BY P.CODIGO, P.NOMBRE ";
                    break;

                case TipoDesglosePlan.Presupuestaria:
                    // REPLACE(STR(MES, 2), SPACE(1), '0') turns month 3 into " 3" and then "03",
                    // so the key is company + account + two-digit month.
                    lcSql = " SELECT DISTINCT P.CODIGO, P.NOMBRE, SUM(A.PORCEN) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "PLANS") + " AS P " +
                                    " INNER JOIN " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " AS A ON P.CODIGO = A.PLANCONT " +
                                    " WHERE A.EMPRESA+A.CUENTA+REPLACE(STR(A.MES, 2), SPACE(1), '0') = " + DB.SQLString(this._CodigoDesgloseArbol) + " " +
                                    " GROUP BY P.CODIGO, P.NOMBRE ";
                    break;

                case TipoDesglosePlan.PartidaInventario:
                    // PI_SECUN is in the AMORTIZA database and keeps its percentage in PORCEN; the
                    // key is company + account + reference.
                    lcSql = " SELECT DISTINCT P.CODIGO, P.NOMBRE, SUM(A.PORCEN) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "PLANS") + " AS P " +
                                    " INNER JOIN " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + " AS A ON P.CODIGO = A.PLANCONT " +
                                    " WHERE A.EMPRESA+A.CUENTA+A.REFERENCIA = " + DB.SQLString(this._CodigoDesgloseArbol) + " " +
                                    " GROUP BY P.CODIGO, P.NOMBRE ";
                    break;

                case TipoDesglosePlan.Predefinidos:
                    // Two-way query: when ASIDEFAN holds a line for the key and the alternative
                    // account, the breakdown comes from ASIDEFAN; otherwise it comes from OTRAS
                    // for the alternative account. STR(x, 4) right-aligns in four characters, so
                    // entry 7 with order 2 appends "   7   2" to the code.
                    lcSql = " IF(0 < (" + Environment.NewLine +
                            "  SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + " " + Environment.NewLine +
                            "  WHERE CODIGO+STR(ASIENTO,4)+STR(ORDEN,4)  = " + DB.SQLString(this._CodigoDesgloseArbol) +
                            "  AND CUENTA = " + DB.SQLString(this._CodigoDesgloseArbolAlternativo) + " " + Environment.NewLine +
                            "))" + Environment.NewLine +
                            "BEGIN " + Environment.NewLine +
                            "    SELECT DISTINCT P.CODIGO, P.NOMBRE, SUM(A.PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "PLANS") + " AS P " + Environment.NewLine +
                            "    INNER JOIN " + DB.SQLDatabase("GESTION", "ASIDEFAN") + " AS A ON P.CODIGO = A.[PLAN] " + Environment.NewLine +
                            "    WHERE A.CODIGO+STR(A.ASIENTO,4)+STR(A.ORDEN,4)  = " + DB.SQLString(this._CodigoDesgloseArbol) + Environment.NewLine +
                            "    GROUP BY P.CODIGO, P.NOMBRE " + Environment.NewLine +
                            "END " + Environment.NewLine +
                            "ELSE BEGIN " + Environment.NewLine +
                            "    SELECT DISTINCT P.CODIGO, P.NOMBRE, SUM(O.PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "PLANS") + " AS P " + Environment.NewLine +
                            "    INNER JOIN " + DB.SQLDatabase("GESTION", "OTRAS") + " AS O ON P.CODIGO = O.PLANCONT " + Environment.NewLine +
                            "    WHERE O.CODIGO = " + DB.SQLString(this._CodigoDesgloseArbolAlternativo) + Environment.NewLine +
                            "    GROUP BY P.CODIGO, P.NOMBRE " + Environment.NewLine +
                            "END ";
                    break;
            }

            if (DB.SQLExec(lcSql, ref ldt))
            {
                if (ldt != null && ldt.Rows.Count > 0)
                {
                    return ldt;
                }
            }
            return new DataTable();
        }

        /// <summary>
        /// Returns the level-1 codes of this plan for the current breakdown, in column CODIGO plus
        /// PORCENTAJE except for Plan. Each source names its level-1 column differently
        /// (SECUNDARIA, SECNIVEL1 or SECUN) and every branch copies it into CODIGO. The percentage
        /// is summed over all level-2 rows of each level 1, so OTRAS rows (100, 20, 30) and (100,
        /// 30, 20) give 100 with 50.
        /// </summary>
        public System.Data.DataTable _LoadSecundarias1()
        {
            DataTable ldt = new DataTable();
            DataTable ldt1 = new DataTable();
            string lcSql = "";
            switch (this._TipoArbol)
            {
                case TipoDesglosePlan.Plan:
                    // Plan reads the plan_d rows already loaded instead of querying; reading
                    // _SecundariasPlan loads them on first use. Distinct on the anonymous type
                    // removes repeated level-1 codes, compared by value.
                    var llSecundarias = this._SecundariasPlan._ConsultaInicial.Rows.Cast<DataRow>().Select(dRow => new { Secnivel1 = dRow["Secnivel1"] }).Distinct().ToList();
                    ldt.Columns.Add("CODIGO");
                    foreach (var lrRow in llSecundarias)
                    {
                        ldt.Rows.Add(lrRow.Secnivel1);
                    }
                    break;
                case TipoDesglosePlan.CuentaContable:
                    // OTRAS is read per account code and plan, with level 1 held in SECUNDARIA.
                    lcSql = " SELECT CODIGO, SECUNDARIA, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "OTRAS") +
                                        " WHERE codigo = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                        " AND plancont = " + DB.SQLString(this._Codigo) +
                                        " GROUP BY CODIGO, SECUNDARIA " +
                                        " ORDER BY SECUNDARIA ASC ";
                    DB.SQLExec(lcSql, ref ldt1);
                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    // ldt keeps its two columns even when the query returns nothing, so callers
                    // get CODIGO and PORCENTAJE for every listed type except Plan.
                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECUNDARIA"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.Almacen:
                    // ALMA_ANALI is filtered by warehouse and already calls its level-1 column
                    // SECNIVEL1.
                    lcSql = "SELECT DISTINCT ALMACEN, SECNIVEL1, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "ALMA_ANALI") +
                                        " WHERE almacen = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                        " AND plancont = " + DB.SQLString(this._Codigo) +
                                        " GROUP BY ALMACEN, SECNIVEL1 " +
                                        " ORDER BY SECNIVEL1 ASC ";

                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL1"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.FacturaVenta:
                    // C_FACTVANA keeps level 1 in SECUNDARIA, aliased to SECNIVEL1 so the copy
                    // loop reads it under that name.
                    lcSql = " SELECT DISTINCT EMPRESA, FACTURA, SECUNDARIA AS SECNIVEL1, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "C_FACTVANA") +
                                    " WHERE EMPRESA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(0, 2)) +
                                    " AND  FACTURA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(2, 10)) +
                                    " AND  plancont = " + DB.SQLString(this._Codigo) +
                                    " GROUP BY EMPRESA, FACTURA, SECUNDARIA " +
                                    " ORDER BY SECUNDARIA ASC ";

                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL1"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.FacturaCompra:
                    int lnNumDig = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
                    int lnNumDigFacCom = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));

                    // Same key layout as in _LoadPlanes: company, then wn_digitos supplier
                    // characters, then wn_factcompra invoice characters.
                    lcSql = " SELECT DISTINCT EMPRESA, PROVEEDOR, FACTURA, SECUNDARIA AS SECNIVEL1, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "C_FACTCANA") +
                                    " WHERE EMPRESA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(0, 2)) +
                                    " AND  PROVEEDOR = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(2, lnNumDig)) +
                                    " AND  FACTURA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring((2 + lnNumDig), lnNumDigFacCom)) +
                                    " AND  plancont = " + DB.SQLString(this._Codigo) +
                                    " GROUP BY EMPRESA, PROVEEDOR, FACTURA, SECUNDARIA " +
                                    " ORDER BY SECUNDARIA ASC ";

                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL1"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.Presupuestaria:
                    // CONTAPRE3 keeps level 1 in SECUNDARIA without an alias, so the loop below
                    // copies that column.
                    lcSql = "SELECT DISTINCT MES, SECUNDARIA, SUM(PORCEN) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") +
                                      " WHERE EMPRESA+CUENTA+REPLACE(STR(MES, 2), SPACE(1), '0') = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                      " AND plancont = " + DB.SQLString(this._Codigo) +
                                      " GROUP BY MES, SECUNDARIA " +
                                      " ORDER BY SECUNDARIA ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECUNDARIA"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.PartidaInventario:
                    // PI_SECUN names level 1 SECUN, which the loop copies into CODIGO.
                    lcSql = " SELECT DISTINCT REFERENCIA, SECUN, SUM(PORCEN) AS PORCENTAJE FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") +
                                      " WHERE EMPRESA+CUENTA+REFERENCIA = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                      " AND plancont = " + DB.SQLString(this._Codigo) +
                                      " GROUP BY REFERENCIA, SECUN " +
                                      " ORDER BY SECUN ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECUN"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.Predefinidos:
                    // Same ASIDEFAN-or-OTRAS choice as in _LoadPlanes, now restricted to this plan
                    // and grouped by level 1; the OTRAS branch aliases SECUNDARIA to SECNIVEL1 so
                    // one copy loop serves both.
                    lcSql = "IF(0 < (" + Environment.NewLine +
                                        "  SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + " " + Environment.NewLine +
                                        "  WHERE CODIGO+STR(ASIENTO,4)+STR(ORDEN,4)  = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                        "  AND CUENTA = " + DB.SQLString(this._CodigoDesgloseArbolAlternativo) + " " + Environment.NewLine +
                                        "))" + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +
                                        "    SELECT DISTINCT CODIGO, SECNIVEL1, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + @"
                                        WHERE CODIGO+STR(ASIENTO,4)+STR(ORDEN,4)  = " + DB.SQLString(this._CodigoDesgloseArbol) + @" AND [PLAN] = " + DB.SQLString(this._Codigo) + @"
                                        GROUP BY CODIGO, SECNIVEL1 
                                        ORDER BY SECNIVEL1 ASC END " + Environment.NewLine +
                                        "ELSE BEGIN " + Environment.NewLine +
                                        "    SELECT CODIGO, SECUNDARIA as SECNIVEL1, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "OTRAS") + @"
                                        WHERE codigo = " + DB.SQLString(this._CodigoDesgloseArbolAlternativo) + " AND plancont = " + DB.SQLString(this._Codigo) + @"
                                        GROUP BY CODIGO, SECUNDARIA 
                                        ORDER BY SECUNDARIA ASC END ";

                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL1"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
            }

            // A _TipoArbol value with no case returns this table with no columns.
            return ldt;
        }

        /// <summary>
        /// Returns the level-2 codes under one level-1 code of this plan, in CODIGO plus PORCENTAJE
        /// except for Plan. Every SQL branch filters its level-1 column by tcSecNivel1 and drops
        /// rows with an empty secnivel2, so lines that stop at level 1 never appear.
        /// </summary>
        public System.Data.DataTable _LoadSecundarias2(string tcSecNivel1)
        {
            DataTable ldt = new DataTable();
            DataTable ldt1 = new DataTable();
            string lcSql = "";
            switch (this._TipoArbol)
            {
                case TipoDesglosePlan.Plan:

                    // Secnivel1 is compared exactly, without trimming, while Secnivel2 is trimmed
                    // before the empty test.
                    var q1 = this._SecundariasPlan._ConsultaInicial.AsEnumerable().Where(r => r.Field<string>("Secnivel1") == tcSecNivel1).Where(t => t.Field<string>("Secnivel2").Trim() != "");
                    // CopyToDataTable throws on an empty sequence, so an empty match falls back to
                    // Clone, which copies the columns and no rows.
                    var llSecundarias2 = (q1.Any() ? q1.CopyToDataTable() : this._SecundariasPlan._ConsultaInicial.Clone()).Rows.Cast<DataRow>().Select(dRow => new { Secnivel2 = dRow["Secnivel2"] }).Distinct().ToList();

                    ldt.Columns.Add("CODIGO");
                    foreach (var lrRow in llSecundarias2)
                    {
                        ldt.Rows.Add(lrRow.Secnivel2);
                    }
                    break;
                case TipoDesglosePlan.CuentaContable:
                    // OTRAS keeps level 1 in SECUNDARIA and level 2 in SECNIVEL2; only SECNIVEL2
                    // and the summed percentage are copied out.
                    lcSql = " SELECT DISTINCT CODIGO, SECUNDARIA, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "OTRAS") + @"
                                        WHERE codigo = " + DB.SQLString(this._CodigoDesgloseArbol) + @"
                                        AND plancont = " + DB.SQLString(this._Codigo) + @"
                                        AND secundaria = " + DB.SQLString(tcSecNivel1) + @" 
                                        AND secnivel2 != ''
                                        GROUP BY CODIGO, SECUNDARIA, SECNIVEL2 
                                        ORDER BY SECNIVEL2 ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.Almacen:
                    lcSql = " SELECT DISTINCT ALMACEN, SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "ALMA_ANALI") + @"
                                        WHERE almacen = " + DB.SQLString(this._CodigoDesgloseArbol) + @"
                                        AND plancont = " + DB.SQLString(this._Codigo) + @"
                                        AND secnivel1 = " + DB.SQLString(tcSecNivel1) + @" 
                                        AND secnivel2 != ''
                                        GROUP BY ALMACEN, SECNIVEL1, SECNIVEL2 
                                        ORDER BY SECNIVEL2 ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.FacturaVenta:
                    lcSql = " SELECT DISTINCT EMPRESA, FACTURA, SECUNDARIA AS SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "C_FACTVANA") + @"
                                        WHERE EMPRESA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(0, 2)) + @"
                                        AND  FACTURA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(2, 10)) + @"
                                        AND  plancont = " + DB.SQLString(this._Codigo) + @"
                                        AND secundaria = " + DB.SQLString(tcSecNivel1) + @" 
                                        AND secnivel2 != ''
                                        GROUP BY EMPRESA, FACTURA, SECUNDARIA, SECNIVEL2 
                                        ORDER BY SECNIVEL2 ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.FacturaCompra:
                    int lnNumDig = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
                    int lnNumDigFacCom = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
                    // Same supplier and invoice slicing as the other FacturaCompra branches, plus
                    // the level-1 filter on SECUNDARIA.
                    lcSql = " SELECT DISTINCT EMPRESA, PROVEEDOR, FACTURA, SECUNDARIA AS SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "C_FACTCANA") + @"
                                        WHERE EMPRESA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(0, 2)) + @"
                                        AND  PROVEEDOR = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(2, lnNumDig)) + @"
                                        AND  FACTURA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring((2 + lnNumDig), lnNumDigFacCom)) + @"
                                        AND  plancont = " + DB.SQLString(this._Codigo) + @"
                                        AND secundaria = " + DB.SQLString(tcSecNivel1) + @" 
                                        AND secnivel2 != ''
                                        GROUP BY EMPRESA, PROVEEDOR, FACTURA, SECUNDARIA, SECNIVEL2 
                                        ORDER BY SECNIVEL2 ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.Presupuestaria:
                    lcSql = "SELECT DISTINCT MES, SECUNDARIA, SECNIVEL2, SUM(PORCEN) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") + @"
                                        WHERE EMPRESA+CUENTA+REPLACE(STR(MES, 2), SPACE(1), '0') = " + DB.SQLString(this._CodigoDesgloseArbol) + @"
                                        AND plancont = " + DB.SQLString(this._Codigo) + @"
                                        AND SECUNDARIA = " + DB.SQLString(tcSecNivel1) + @" 
                                        AND secnivel2 != ''
                                        GROUP BY MES, SECUNDARIA, SECNIVEL2 
                                        ORDER BY SECUNDARIA ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.PartidaInventario:
                    // PI_SECUN filters level 1 through its SECUN column.
                    lcSql = " SELECT DISTINCT REFERENCIA, SECUN, SECNIVEL2, SUM(PORCEN) AS PORCENTAJE FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + @"
                                        WHERE EMPRESA+CUENTA+REFERENCIA = " + DB.SQLString(this._CodigoDesgloseArbol) + @"
                                        AND plancont = " + DB.SQLString(this._Codigo) + @"
                                        AND secun = " + DB.SQLString(tcSecNivel1) + @" 
                                        AND secnivel2 != ''
                                        GROUP BY REFERENCIA, SECUN, SECNIVEL2 
                                        ORDER BY SECNIVEL2 ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.Predefinidos:
                    // ASIDEFAN-or-OTRAS choice again, each branch filtered by tcSecNivel1 and a
                    // non-empty secnivel2.
                    lcSql = "IF(0 < (" + Environment.NewLine +
                                        "  SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + " " + Environment.NewLine +
                                        "  WHERE CODIGO+STR(ASIENTO,4)+STR(ORDEN,4)  = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                        "  AND CUENTA = " + DB.SQLString(this._CodigoDesgloseArbolAlternativo) + " " + Environment.NewLine +
                                        "))" + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +
                                        "   SELECT DISTINCT CODIGO, SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + @"
                                        WHERE CODIGO+STR(ASIENTO,4)+STR(ORDEN,4) = " + DB.SQLString(this._CodigoDesgloseArbol) + @" AND [PLAN] = " + DB.SQLString(this._Codigo) + @" AND SECNIVEL1 = " + DB.SQLString(tcSecNivel1) + @" 
                                            AND secnivel2 != ''  
                                        GROUP BY CODIGO, SECNIVEL1, SECNIVEL2   
                                        ORDER BY SECNIVEL2 ASC END " + Environment.NewLine +
                                        "ELSE BEGIN " + Environment.NewLine +
                                        "   SELECT DISTINCT CODIGO, SECUNDARIA as SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "OTRAS") + @"
                                        WHERE codigo = " + DB.SQLString(this._CodigoDesgloseArbolAlternativo) + " AND plancont = " + DB.SQLString(this._Codigo) + @" AND secundaria = " + DB.SQLString(tcSecNivel1) + @" 
                                            AND secnivel2 != ''  
                                        GROUP BY CODIGO, SECUNDARIA, SECNIVEL2   
                                        ORDER BY SECNIVEL2 ASC END ";

                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
            }

            return ldt;
        }

        /// <summary>
        /// Returns each level pair of this plan for the current breakdown as CODIGO and CODIGO2,
        /// plus PORCENTAJE except for Plan. Plan copies every loaded plan_d row as it is, without
        /// removing repeats; the other branches sum the percentage per pair.
        /// </summary>
        public System.Data.DataTable _LoadCodAnalit()
        {
            DataTable ldt = new DataTable();
            DataTable ldt1 = new DataTable();
            string lcSql = "";
            switch (this._TipoArbol)
            {
                case TipoDesglosePlan.Plan:
                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("CODIGO2");
                    foreach (DataRow lrRow in this._SecundariasPlan._ConsultaInicial.Rows)
                    {
                        ldt.Rows.Add(new object[] { lrRow["SECNIVEL1"], lrRow["SECNIVEL2"] });
                    }
                    break;
                case TipoDesglosePlan.CuentaContable:
                    lcSql = " SELECT CODIGO, SECUNDARIA, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "OTRAS") +
                                        " WHERE codigo = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                        " AND plancont = " + DB.SQLString(this._Codigo) +
                                        " GROUP BY CODIGO, SECUNDARIA, SECNIVEL2 " +
                                        " ORDER BY SECUNDARIA ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("CODIGO2");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECUNDARIA"], lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.Almacen:
                    lcSql = "  SELECT DISTINCT ALMACEN, SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "ALMA_ANALI") +
                                        " WHERE almacen = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                        " AND plancont = " + DB.SQLString(this._Codigo) +
                                        " GROUP BY ALMACEN, SECNIVEL1, SECNIVEL2 " +
                                        " ORDER BY SECNIVEL1 ASC ";

                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("CODIGO2");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL1"], lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.FacturaVenta:
                    lcSql = " SELECT DISTINCT EMPRESA, FACTURA, SECUNDARIA AS SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "C_FACTVANA") +
                                        " WHERE EMPRESA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(0, 2)) +
                                        " AND  FACTURA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(2, 10)) +
                                        " AND  plancont = " + DB.SQLString(this._Codigo) +
                                        " GROUP BY EMPRESA, FACTURA, SECUNDARIA, SECNIVEL2 " +
                                        " ORDER BY SECUNDARIA ASC ";

                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("CODIGO2");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL1"], lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.FacturaCompra:
                    int lnNumDig = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
                    int lnNumDigFacCom = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
                    lcSql = "SELECT DISTINCT EMPRESA, PROVEEDOR, FACTURA, SECUNDARIA AS SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "C_FACTCANA") +
                                        " WHERE EMPRESA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(0, 2)) +
                                        " AND  PROVEEDOR = " + DB.SQLString(this._CodigoDesgloseArbol.Substring(2, lnNumDig)) +
                                        " AND  FACTURA = " + DB.SQLString(this._CodigoDesgloseArbol.Substring((2 + lnNumDig), lnNumDigFacCom)) +
                                        " AND  plancont = " + DB.SQLString(this._Codigo) +
                                        " GROUP BY EMPRESA, PROVEEDOR, FACTURA, SECUNDARIA, SECNIVEL2 " +
                                        " ORDER BY SECUNDARIA ASC ";

                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("CODIGO2");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL1"], lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.Presupuestaria:
                    lcSql = " SELECT DISTINCT MES, SECUNDARIA, SECNIVEL2, SUM(PORCEN) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") +
                                      " WHERE EMPRESA+CUENTA+REPLACE(STR(MES, 2), SPACE(1), '0') = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                      " AND plancont = " + DB.SQLString(this._Codigo) +
                                      " GROUP BY MES, SECUNDARIA, SECNIVEL2 " +
                                      " ORDER BY SECUNDARIA ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("CODIGO2");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECUNDARIA"], lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.PartidaInventario:
                    lcSql = " SELECT DISTINCT REFERENCIA, SECUN, SECNIVEL2, SUM(PORCEN) AS PORCENTAJE FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") +
                                        " WHERE EMPRESA+CUENTA+REFERENCIA = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                        " AND plancont = " + DB.SQLString(this._Codigo) +
                                        " GROUP BY REFERENCIA, SECUN, SECNIVEL2 " +
                                        " ORDER BY SECUN ASC ";
                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("CODIGO2");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECUN"], lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
                case TipoDesglosePlan.Predefinidos:
                    // Same ASIDEFAN-or-OTRAS choice, grouped by level pair; the verbatim strings
                    // carry line breaks and spaces into the SQL, where they have no effect.
                    lcSql = "IF(0 < (" + Environment.NewLine +
                                        "  SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + " " + Environment.NewLine +
                                        "  WHERE CODIGO+STR(ASIENTO,4)+STR(ORDEN,4)  = " + DB.SQLString(this._CodigoDesgloseArbol) +
                                        "  AND CUENTA = " + DB.SQLString(this._CodigoDesgloseArbolAlternativo) + " " + Environment.NewLine +
                                        "))" + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +
                                        "   SELECT DISTINCT CODIGO, SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + @"
                                        WHERE CODIGO+STR(ASIENTO,4)+STR(ORDEN,4)  = " + DB.SQLString(this._CodigoDesgloseArbol) + " AND [plan] = " + DB.SQLString(this._Codigo) +
                                        @"          
                                        GROUP BY CODIGO, SECNIVEL1, SECNIVEL2   
                                        ORDER BY SECNIVEL1 ASC END " + Environment.NewLine +
                                        "ELSE BEGIN " + Environment.NewLine +
                                        "   SELECT CODIGO, SECUNDARIA as SECNIVEL1, SECNIVEL2, SUM(PORCENTAJE) AS PORCENTAJE FROM " + DB.SQLDatabase("GESTION", "OTRAS") + @"
                                        WHERE codigo = " + DB.SQLString(this._CodigoDesgloseArbolAlternativo) + " AND plancont = " + DB.SQLString(this._Codigo) +
                                        @"         
                                        GROUP BY CODIGO, SECUNDARIA, SECNIVEL2   
                                        ORDER BY SECUNDARIA ASC END ";

                    DB.SQLExec(lcSql, ref ldt1);

                    ldt.Columns.Add("CODIGO");
                    ldt.Columns.Add("CODIGO2");
                    ldt.Columns.Add("PORCENTAJE");

                    if (ldt1 != null && ldt1.Rows.Count > 0)
                    {
                        foreach (DataRow lrRow in ldt1.Rows)
                        {
                            ldt.Rows.Add(lrRow["SECNIVEL1"], lrRow["SECNIVEL2"], lrRow["PORCENTAJE"]);
                        }
                    }
                    break;
            }

            return ldt;
        }
        #region Métodos de control

        /// <summary>
        /// Reads plan1 or plan2 from the CONTACNF row of this company, trimmed. Any plan number
        /// other than 1 returns plan2, and with no row the result is empty.
        /// </summary>
        private string ValorPlan(int plan)
        {
            DataTable ldtDatos = new DataTable();

            DB.SQLExec("SELECT EMPRESA, IMPUTAR_AN, PLAN1, PLAN2  FROM " + DB.SQLDatabase("GESTION", "CONTACNF") + " WHERE empresa = " + DB.SQLString(_cEmpresa), ref ldtDatos);
            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                return plan == 1 ? ldtDatos.Rows[0]["plan1"].ToString().Trim() : ldtDatos.Rows[0]["plan2"].ToString().Trim();
            }
            return string.Empty;
        }

        #endregion

        /// <summary>
        /// Returns false with a message when PLANS already holds more than 2 rows; with exactly 2
        /// it still returns true. Example: counts 0 to 2 pass, 3 fails.
        /// </summary>
        public bool _ComprobarNumeroPlanesExistentes()
        {
            DataTable lDt = new DataTable();

            DB.SQLExec("SELECT COUNT(*) AS planes FROM " + DB.SQLDatabase("GESTION", "PLANS"), ref lDt);
            if (lDt != null && lDt.Rows.Count > 0)
            {
                if (Convert.ToInt32(lDt.Rows[0]["planes"]) > 2)
                {
                    _Error_Message = "No se pueden crear más de dos planes analíticos";
                    return false;
                }
            }
            return true;

        }

        #region override plan enlazado a plans

        /// <summary>
        /// Writes this plan's code into CONTACNF.plan2 of the company when lbCodigo is true and an
        /// empty string when it is false; no other column is changed.
        /// </summary>
        private void SavePlan2(bool lbCodigo)
        {
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "CONTACNF") + " SET plan2 =" +
            (lbCodigo ? DB.SQLString(_Codigo) : "''") + " WHERE empresa=" + DB.SQLString(_cEmpresa));
        }
        #endregion
    }
}
