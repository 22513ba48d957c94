/*
 * Keeps process-wide application state in static members and reaches several dictionaries (global
 * variables, field lengths, masks, ERP configuration) that DiccionarioFactory creates the first
 * time a method needs them. Some property setters also write their value into the global-variable
 * dictionary, which _GetVariable, _SetVariable, _Bool and _Str read and update. The installation's
 * edition is derived from the common database name and from dictionary variables into _Solucion
 * and _SaborCallevan. Other helpers read and write rows of the variable table in COMUNES, build
 * SQL filters listing the companies to consolidate (cached in _ConsolidaEmp), and test modules
 * against the cache kept by DB. Members marked obsolete as errors throw when reached.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global.DependencyInjection;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.interficies.Diccionario;

namespace brinoria.@global
{

    /// <summary>
    /// Static only, so each field below is shared by the whole process and lives as long as it
    /// does; the private dictionary fields start null and are filled by the first method that needs
    /// them.
    /// </summary>
    public static class EW_GLOBAL
    {
        /// <summary>
        /// Field-length dictionary, created by _GetLenCampo(KeyDiccionarioLenCampos) on its first
        /// call and reused afterwards.
        /// </summary>
        private static IDiccionarioLenCampos _diccionarioLenCampos;
        /// <summary>
        /// Global-variable dictionary. Each method that uses it creates it through
        /// DiccionarioFactory when it is still null, except _ContainsKey, which reports false until
        /// some other call has created it.
        /// </summary>
        private static IDiccionarioGlobal _diccionarioGlobal;
        /// <summary>
        /// Masks dictionary shared by _GetMascara and _GetMascaraNet, so whichever runs first
        /// creates it for both.
        /// </summary>
        private static IDiccionarioMascaras _diccionarioMascaras;
        /// <summary>
        /// Read by _GetConfigERP; it is a separate field from the public _diccionarioCfgFact, which
        /// nothing in this class assigns.
        /// </summary>
        private static IDiccionarioTabla _diccionarioConfigERP;


        /// <summary>
        /// Set by the method below that maps wn_TipoProd; before that runs it holds the enum
        /// default, which is Premium because Premium has the value 0.
        /// </summary>
        public static SaboresCallevan _SaborCallevan { get; set; }

        /// <summary>
        /// The setter also copies the value into the global-variable dictionary under
        /// "_Cargados_Diccionarios", creating the dictionary if needed, while the getter reads only
        /// the private field.
        /// </summary>
        public static bool _Cargados_Diccionarios
        {
            // NoInlining with NoOptimization, placed on most members here, keeps each accessor a
            // separate unoptimised call that shows up as its own frame in stack traces.
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return EW_GLOBAL._lCargados_Diccionarios;
            }
            set
            {
                EW_GLOBAL._lCargados_Diccionarios = value;
                EW_GLOBAL.ValorEnClave_VarGlob("_Cargados_Diccionarios", value);
            }
        }

        /// <summary>
        /// The accounting-only variants are the base value plus 10: Premium 0 becomes 10, Standard
        /// 1 becomes 11, Essential 2 becomes 12. These numbers do not follow wn_TipoProd, where
        /// product type 2 maps to Premium (0) and type 0 to Essential (2).
        /// </summary>
        public enum SaboresCallevan
        {
            Premium = 0,
            Standard = 1,
            Essential = 2,
            PremiumSoloConta = 10, // 0x0000000A
            StandardSoloConta = 11, // 0x0000000B
            EssentialSoloConta = 12, // 0x0000000C
            AsesorContable = 20, // 0x00000014
            Torbetro = 30, // 0x0000001E
            DEMO = 40,
            Unknown = -1, // 0xFFFFFFFF
        }

        public enum _AccionsBotonera
        {
            Primero,
            Anterior,
            Siguiente,
            Ultimo,
        }

        /// <summary>
        /// Starts as SinEstado in the public field near the end of the class; nothing in this class
        /// changes it.
        /// </summary>
        public enum EstadoActualizacion
        {
            SinEstado,
            EnProceso,
            Finalizada,
        }

        public enum _AccionsNet2Vfp
        {
            Show,
            Execute,
        }

        public static brinoria.ewbase.Divisa _Moneda
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return EW_GLOBAL._oMoneda;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            set
            {
                EW_GLOBAL._oMoneda = value;
            }
        }

        /// <summary>
        /// Keeps nothing itself: each read calls the factory's _NewFileDialog again, so callers
        /// that need the same dialog should hold on to the value they get.
        /// </summary>
        public static IFileDialog365 _FileDialog365
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return EW_GLOBAL.O365Factory._NewFileDialog();
            }
        }

        /// <summary>
        /// Resolved from DependencyInjector on first read and cached; if the injector gives null,
        /// the lookup is repeated on the next read.
        /// </summary>
        public static IO365Factory O365Factory
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                if (EW_GLOBAL._O365Factory == null)
                {
                    EW_GLOBAL._O365Factory = DependencyInjector.Instance.Retrieve<IO365Factory>();
                }
                return EW_GLOBAL._O365Factory;
            }
        }

        public static List<ServiceStateForm> _ServiceStateForm
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return EW_GLOBAL._oServiceStateForm;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            set
            {
                EW_GLOBAL._oServiceStateForm = value;
            }
        }

        public static DataTable _AddonsDestacados
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return EW_GLOBAL._oAddonsDestacados;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            set
            {
                EW_GLOBAL._oAddonsDestacados = value;
            }
        }

        /// <summary>
        /// Like _Cargados_Diccionarios, the setter mirrors the value into the global dictionary
        /// under "_lDebugMode"; a change made directly in the dictionary is not seen by this
        /// getter.
        /// </summary>
        public static bool _lDebugMode
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return EW_GLOBAL._DebugMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            set
            {
                EW_GLOBAL._DebugMode = value;
                EW_GLOBAL.ValorEnClave_VarGlob("_lDebugMode", value);
            }
        }

        /// <summary>
        /// Marked obsolete as an error, so code naming it does not compile; only late-bound access
        /// such as reflection can reach the getter, and then it throws.
        /// </summary>
        [Obsolete("propiedad obsoleta, ahora llamada _diccionarioCfgFact Dictionary<string,object>", true)]
        public static Dictionary<string, object> _CfgFact
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                throw new Exception("_CfgFact, propiedad obsoleta, ahora llamada _diccionarioCfgFact");
            }
        }

        /// <summary>
        /// Same pattern as _CfgFact: compile-time error on use, exception if reached at run time.
        /// </summary>
        [Obsolete("Propiedad obsoleta, ahora en brinoria.functions Addons.GetAddons()", true)]
        public static Dictionary<string, object> _addons
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                throw new Exception("_addons, propiedad obsoleta, ahora en brinoria.functios Addons.GetAddons()");
            }
        }

        /// <summary>
        /// The setter mirrors the flag into the global dictionary under "_EdicionPerfiles"; setting
        /// the private field directly skips that copy.
        /// </summary>
        public static bool _EdicionPerfiles
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return EW_GLOBAL._lEdicionPerfiles;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            set
            {
                EW_GLOBAL._lEdicionPerfiles = value;
                EW_GLOBAL.ValorEnClave_VarGlob("_EdicionPerfiles", value);
            }
        }

        /// <summary>
        /// In a running process the edition number comes from four characters starting at index 4
        /// of the trimmed common database name, mapped by
        /// LogicaGestionComercial.GetValorParaSolucion; for example a trimmed name "XXXX0001ZZ"
        /// passes "0001". Outside a running process it is fixed at 2. The trimmed name needs at
        /// least eight characters or Substring throws.
        /// </summary>
        public static int _Solucion
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                if (EW_GLOBAL._EsEjecutable)
                {
                    return LogicaGestionComercial.GetValorParaSolucion(DB.DbComunes.Trim().Substring(4, 4));
                }
                return 2;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            private set
            {
            }
        }

        /// <summary>
        /// Stores in wl_cambioTipoSolucion true when the new group maps to a different solution
        /// number than the current one. Example: current _Solucion 2 and a group mapping to 1
        /// stores true; a group also mapping to 2 stores false.
        /// </summary>
        public static void _EvaluarCambioTipoSolucion(string tcNuevoGrupo)
        {
            bool value = _Solucion == LogicaGestionComercial.GetValorParaSolucion(tcNuevoGrupo);
            if (_diccionarioGlobal == null)
            {
                _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
            }
            _diccionarioGlobal.SetValue("wl_cambioTipoSolucion", !value);
        }

        /// <summary>
        /// True when _Solucion is 1 or lower, or when wn_AsesorContable is above 0. Convert.ToInt32
        /// turns a null variable into 0, so then only the _Solucion test decides.
        /// </summary>
        public static bool _EsAsesorContable
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                int num = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                return EW_GLOBAL._Solucion <= 1 || num > 0;
            }
        }

        /// <summary>
        /// Swaps in new empty tables; references to the previous tables that callers already hold
        /// keep pointing at the old objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void InicializarDatosTablas()
        {
            EW_GLOBAL._dtTableMantes = new DataTable();
            EW_GLOBAL._dtTableListados = new DataTable();
            EW_GLOBAL._dtTableFormsNet = new DataTable();
        }

        /// <summary>
        /// Writes the key as given, without trimming, lower-casing or checking that it already
        /// exists, unlike _SetVariable; this is how the property setters above add or update their
        /// mirrored entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void ValorEnClave_VarGlob(string lcclave, object valor)
        {
            if (_diccionarioGlobal == null)
            {
                _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
            }
            _diccionarioGlobal.SetValue(lcclave, valor);
        }

        /// <summary>
        /// Forces JIT compilation of the methods declared directly on the type, static and
        /// instance, public and not, so their first real call skips that cost. DeclaredOnly leaves
        /// out inherited methods, and GetMethods does not return constructors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void _PreCompilarMetodosClaseTipo(Type t)
        {
            BindingFlags bindingAttr = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (MethodInfo methodInfo in t.GetMethods(bindingAttr))
            {
                RuntimeHelpers.PrepareMethod(methodInfo.MethodHandle);
            }
        }

        /// <summary>
        /// Returns 2 for any company, user and option; the arguments are not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static int _Acceso(string tcempresa, string tcusuario, string tcopcion) => 2;

        /// <summary>
        /// Passes the XML path to the global dictionary's LoadExtra and returns its result, so what
        /// counts as success is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _CargarVarExtra(string tcRutaXml)
        {
            if (_diccionarioGlobal == null)
            {
                _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
            }
            return _diccionarioGlobal.LoadExtra(tcRutaXml);
        }

        /// <summary>
        /// These obsolete add-on members all follow the same pattern: a compile-time error on use
        /// and an exception if reached late-bound.
        /// </summary>
        [Obsolete("Método obsoleto, usa Addons._GetAddonsModulos() de brinoria.functions", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static DataTable _GetAddonsModulos()
        {
            throw new Exception("_GetAddonsModulos, método obsoleto, usa Addons._GetAddonsModulos() de brinoria.functions");
        }

        [Obsolete("Método obsoleto, usa Addons._CargarAddOns() de brinoria.functions", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _CargarAddOns()
        {
            throw new Exception("_CargarAddOns, método obsoleto, usa Addons._CargarAddOns() de brinoria.functions");
        }

        [Obsolete("Método obsoleto, este método está en Addons como privado", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void _CargarAddOns_After()
        {
            throw new Exception("_CargarAddOns_After, Método obsoleto, este método está en Addons como privado");
        }

        [Obsolete("Método obsoleto, este método está en Addons", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _CargarAddonsLoad(ref string tcError)
        {
            throw new Exception("_CargarAddonsLoad, método obsoleto, este método está en Addons como privado");
        }

        [Obsolete("Método obsoleto, este método está en Addons", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void _CargarAddonsInstalados(DataTable tdtModulos, ref string tcError)
        {
            throw new Exception("_CargarAddonsInstalados, método obsoleto, este método está en Addons como privado");
        }

        /// <summary>
        /// Chooses _SaborCallevan from wl_torbetro, wn_TipoProd and wn_AsesorContable. Example:
        /// product type 1 with an advisor value of 1 gives StandardSoloConta (11); with 0 it gives
        /// Standard (1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void _SetSage50Version()
        {
            if (_diccionarioGlobal == null)
            {
                _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
            }
            // Read before the Torbetro check but only used by the product-type branches below.
            int num = Convert.ToInt32(_diccionarioGlobal.GetValue("wn_AsesorContable"));
            // wl_torbetro wins over wn_TipoProd: a Torbetro install is reported as Torbetro whatever product
            // type is stored.
            if (Convert.ToBoolean(_diccionarioGlobal.GetValue("wl_torbetro")))
            {
                _SaborCallevan = SaboresCallevan.Torbetro;
                return;
            }
            // Product type 0, 1 and 2 map to Essential, Standard and Premium. Any value not listed
            // leaves _SaborCallevan unchanged.
            switch (Convert.ToInt32(_diccionarioGlobal.GetValue("wn_TipoProd")))
            {
                case -1:
                    EW_GLOBAL._SaborCallevan = EW_GLOBAL.SaboresCallevan.Unknown;
                    break;
                case 0:
                    // Only exactly 1 selects the accounting-only variant for types 0 and 1; an
                    // advisor value of 2 or more falls back to the plain edition, while type 2
                    // below tests for any value above 0.
                    if (num == 1)
                    {
                        EW_GLOBAL._SaborCallevan = EW_GLOBAL.SaboresCallevan.EssentialSoloConta;
                        return;
                    }
                    EW_GLOBAL._SaborCallevan = EW_GLOBAL.SaboresCallevan.Essential;
                    return;
                case 1:
                    if (num == 1)
                    {
                        EW_GLOBAL._SaborCallevan = EW_GLOBAL.SaboresCallevan.StandardSoloConta;
                        return;
                    }
                    EW_GLOBAL._SaborCallevan = EW_GLOBAL.SaboresCallevan.Standard;
                    return;
                case 2:
                    // Any positive advisor value, such as 3, gives AsesorContable before the
                    // solution number is looked at.
                    if (num > 0)
                    {
                        EW_GLOBAL._SaborCallevan = EW_GLOBAL.SaboresCallevan.AsesorContable;
                        return;
                    }
                    // Same derivation as _Solucion in a running process, but done without the
                    // _EsEjecutable test, so DB.DbComunes must have at least eight characters
                    // after trimming even outside a running process.
                    if (LogicaGestionComercial.GetValorParaSolucion(DB.DbComunes.Trim().Substring(4, 4)) == 1)
                    {
                        EW_GLOBAL._SaborCallevan = EW_GLOBAL.SaboresCallevan.PremiumSoloConta;
                        return;
                    }
                    EW_GLOBAL._SaborCallevan = EW_GLOBAL.SaboresCallevan.Premium;
                    return;
                default:
                    break;

            }
        }

        [Obsolete("Método obsoleto, ahora desde brinoria.functions DiccionariosLoader.CargarVarCajaTpv(string tcCajaTpv)", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _CargarVarCajaTpv(string tcCajaTpv)
        {
            throw new Exception("_CargarVarCajaTpv ,método obsoleto, ahora desde brinoria.functions DiccionariosLoader.CargarVarCajaTpv(string tcCajaTpv)");
        }

        [Obsolete("Método obsoleto, usar DiccionariosLoader.CargarDiccionarios(string tcempresa, string tcCajaTpv) en Brinoria.functions", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _CargarDiccionarios(string tcempresa, string tcCajaTpv)
        {
            throw new Exception("_CargarDiccionarios ,método obsoleto, usar DiccionariosLoader.CargarDiccionarios(string tcempresa, string tcCajaTpv) en Brinoria.functions");
        }

        [Obsolete("Método obsoleto, usar DiccionariosLoader.CargarDiccionarios(string tcempresa) en Brinoria.functions", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _CargarDiccionarios(string tcempresa)
        {
            throw new Exception("_CargarDiccionarios ,método obsoleto, usar DiccionariosLoader.CargarDiccionarios(string tcempresa) en Brinoria.functions");
        }

        [Obsolete("Método obsoleto, usar DiccionariosLoader.RecargarDiccionarios() en Brinoria.functions", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _ReCargarDiccionarios()
        {
            throw new Exception("_ReCargarDiccionarios ,método obsoleto, usar DiccionariosLoader._ReCargarDiccionarios() en Brinoria.functions");
        }

        /// <summary>
        /// Still has a body despite the obsolete error. Outside a running process it returns 0.
        /// Otherwise it clears the error fields, gives -1 for a blank name and parses the
        /// lower-cased name as a KeyDiccionarioLenCampos member. Enum.TryParse here is
        /// case-sensitive, so the lower-cased name matches only members spelled in lower case, and
        /// a numeric string such as "3" also parses, to the value 3.
        /// </summary>
        [Obsolete("Método obsoleto, debes usar _GetLenCampo(KeyDiccionarioLenCampos key)", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static int _GetLenCampo(string nombrevarancho)
        {
            if (!EW_GLOBAL._EsEjecutable)
            {
                return 0;
            }
            EW_GLOBAL._lHuboError = false;
            EW_GLOBAL._cMensajeError = "";
            if (string.IsNullOrWhiteSpace(nombrevarancho))
            {
                return -1;
            }
            KeyDiccionarioLenCampos key;
            if (Enum.TryParse<KeyDiccionarioLenCampos>(nombrevarancho.ToLower(), out key))
            {
                return _GetLenCampo(key);
            }

            // An unknown name sets _lHuboError and the message, shows it only when
            // _lMostrarMensajes is true and returns -1, the same result a blank name gives.
            EW_GLOBAL._lHuboError = true;
            EW_GLOBAL._cMensajeError = "Error en la obtención de la variable " + nombrevarancho.ToLower() + "\n\nNo se ha encontrado esta variable en EW_GLOBAL._LenCampos";
            if (EW_GLOBAL._lMostrarMensajes)
            {
                MessageBox.Show(EW_GLOBAL._cMensajeError, "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return -1;

        }

        /// <summary>
        /// Creates the field-length dictionary on first use and returns whatever its GetValue gives
        /// for the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static int _GetLenCampo(KeyDiccionarioLenCampos key)
        {
            if (_diccionarioLenCampos == null)
            {
                _diccionarioLenCampos = DiccionarioFactory.GetDiccionarioLenCampos();
            }
            return _diccionarioLenCampos.GetValue(key);
        }

        /// <summary>
        /// Does not create the dictionary: until some other call has created it, every name reports
        /// false here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _ContainsKey(string nombrevar)
        {
            return _diccionarioGlobal != null && _diccionarioGlobal.ContainsKey(nombrevar);
        }

        // Written from the callers (Empresa): names of global variables, passed to _GetVariable.
        public const string wc_any = "wc_any";
        public const string wc_iniservidor = "wc_iniservidor";
        public const string wc_pathinicio = "wc_pathinicio";
        public const string wc_ctacobroefec = "wc_ctacobroefec";
        public const string wl_ConceptosFacturables = "wl_ConceptosFacturables";

        /// <summary>
        /// A call with one argument binds to this overload rather than the one with the optional
        /// default, because C# prefers the candidate that omits no optional parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static object _GetVariable(string nombrevar)
        {
            if (_diccionarioGlobal == null)
            {
                _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
            }
            return _diccionarioGlobal?.GetValue(nombrevar);
        }

        /// <summary>
        /// Reached only when a second argument is passed; the dictionary's GetValue decides when
        /// the default is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static object _GetVariable(string nombrevar, object toValorPorDefecto = null)
        {
            if (_diccionarioGlobal == null)
            {
                _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
            }
            return _diccionarioGlobal.GetValue(nombrevar, toValorPorDefecto);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static DataTable _GetAllVariable()
        {
            if (_diccionarioGlobal == null)
            {
                _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
            }
            return _diccionarioGlobal.GetAllVariable();
        }

        /// <summary>
        /// Replaces {name} placeholders in source with global-variable values. Each round takes the
        /// first '{' and the first '}' in the whole string, uses the text between them as the name
        /// and replaces every occurrence of that placeholder at once. Example: "where
        /// EMPRESA={wc_empresa}" gets wc_empresa's value in the form DB.SQLString gives, the same
        /// call the queries in this class use for values. The loop ends when no '{' remains.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _ReplaceVariables(ref string source)
        {
            bool result = true;
            int num = 0;
            int num2 = 0;
            do
            {
                num = source.IndexOf('{');
                if (num == -1)
                {
                    break;
                }
                num2 = source.IndexOf('}');
                // Returning false here leaves source holding the replacements already made in
                // earlier rounds.
                if (num2 == -1)
                {
                    return false;
                }
                string text = source.Substring(num + 1, num2 - num - 1);

                // Compared after lower-casing, so any spelling of wc_congestion matches; its value
                // is spliced in as plain text through ToString, not through DB.SQLString.
                if (text.ToLower() == "wc_congestion")
                {
                    source = source.Replace("{" + text + "}", _GetVariable(text).ToString());
                }
                else
                {
                    source = source.Replace("{" + text + "}", DB.SQLString(_GetVariable(text)));
                }
            }
            while (num > -1);
            return result;
        }

        /// <summary>
        /// Trims and lower-cases the name, so " WC_Empresa " updates wc_empresa. Only existing keys
        /// are updated: an unknown name shows a message when _lMostrarMensajes is true and returns
        /// false without adding anything. ValorEnClave_VarGlob is the path that creates keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _SetVariable(string tcNombreVariable, object toValor)
        {
            if (string.IsNullOrWhiteSpace(tcNombreVariable))
            {
                return false;
            }
            string key = tcNombreVariable.Trim().ToLower();
            if (_diccionarioGlobal == null)
            {
                _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
            }
            if (!_diccionarioGlobal.ContainsKey(key))
            {
                if (_lMostrarMensajes)
                {
                    MessageBox.Show("Error en la actualización de la variable " + tcNombreVariable + "\n\nNo se ha encontrado esta variable en EW_GLOBAL._VarGlob", "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            _diccionarioGlobal.SetValue(key, toValor);
            return true;
        }

        /// <summary>
        /// Reads VALOR for the VARIABLE row from the variable table in COMUNES, or from the
        /// database named by tcDbComunesReal when one is given. Only the first row is read. When
        /// the query fails or finds no row it returns false and leaves toValor unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _GetDbVariable(string tcNombreVariable, ref object toValor, string tcDbComunesReal = "")
        {
            DataTable dataTable = new DataTable();
            string text = "";
            if (string.IsNullOrWhiteSpace(tcDbComunesReal))
            {
                text = DB.SQLDatabase("COMUNES", "variable");
            }
            else
            {
                text = DB.SQLDatabaseReal(tcDbComunesReal, "variable");
            }
            if (DB.SQLExec("select VALOR from " + text + " where VARIABLE=" + DB.SQLString(tcNombreVariable), ref dataTable, 0, false) && dataTable.Rows.Count > 0)
            {
                toValor = dataTable.Rows[0]["VALOR"].ToString().Trim();
                // The trimmed text becomes a bool only for ".T." or "1" (true) and ".F." or "0"
                // (false); for example "12" or "T" stay strings.
                if (Convert.ToString(toValor) == ".T." || Convert.ToString(toValor) == "1")
                {
                    toValor = true;
                }
                if (Convert.ToString(toValor) == ".F." || Convert.ToString(toValor) == "0")
                {
                    toValor = false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same query as _GetDbVariable, but the trimmed text is returned as it is, so "1" stays
        /// "1" instead of becoming true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _GetDbVariableString(string tcNombreVariable, ref string toValor, string tcDbComunesReal = "")
        {
            DataTable dataTable = new DataTable();
            string text = "";
            if (string.IsNullOrWhiteSpace(tcDbComunesReal))
            {
                text = DB.SQLDatabase("COMUNES", "variable");
            }
            else
            {
                text = DB.SQLDatabaseReal(tcDbComunesReal, "variable");
            }
            if (DB.SQLExec("select VALOR from " + text + " where VARIABLE=" + DB.SQLString(tcNombreVariable), ref dataTable, 0, false) && dataTable.Rows.Count > 0)
            {
                toValor = dataTable.Rows[0]["VALOR"].ToString().Trim();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Booleans are stored as ".T." or ".F.", which _GetDbVariable turns back into bool; other
        /// values go through DB.SQLString unchanged. tcTipo is written only when a row is inserted,
        /// so updating an existing variable keeps its stored type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _SaveDbVariable(string tcNombreVariable, object toValor, string tcTipo = "C", string tcDbComunesReal = "")
        {
            new DataTable();
            object toValor2 = "";
            if (toValor.GetType() == typeof(bool))
            {
                if (Convert.ToBoolean(toValor))
                {
                    toValor = ".T.";
                }
                else
                {
                    toValor = ".F.";
                }
            }
            string text = "";
            if (string.IsNullOrWhiteSpace(tcDbComunesReal))
            {
                text = DB.SQLDatabase("COMUNES", "variable");
            }
            else
            {
                text = DB.SQLDatabaseReal(tcDbComunesReal, "variable");
            }
            // The existence check uses the same database choice as the statements below; a failed
            // lookup query counts as a missing row, so the insert is tried in that case as well.
            if (_GetDbVariable(tcNombreVariable, ref toValor2, tcDbComunesReal))
            {
                return DB.SQLExec("update " + text + "  set VALOR=" + DB.SQLString(toValor) + " where VARIABLE=" + DB.SQLString(tcNombreVariable));
            }
            return DB.SQLExec(string.Concat(new string[] { "insert into ", text, " (TIPO, VALOR, VARIABLE)  VALUES (", DB.SQLString(tcTipo), ",", DB.SQLString(toValor), ",", DB.SQLString(tcNombreVariable), ")" }));

        }

        /// <summary>
        /// Returns true when the variable is absent, since there is nothing to delete, or when the
        /// delete statement succeeds; the delete runs only after _GetDbVariable finds the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _DeleteDbVariable(string tcNombreVariable, string tcDbComunesReal = "")
        {
            object toValor = "";
            new DataTable();
            string text = "";
            if (string.IsNullOrWhiteSpace(tcDbComunesReal))
            {
                text = DB.SQLDatabase("COMUNES", "variable");
            }
            else
            {
                text = DB.SQLDatabaseReal(tcDbComunesReal, "variable");
            }
            return !_GetDbVariable(tcNombreVariable, ref toValor, tcDbComunesReal) || DB.SQLExec("delete from " + text + " where VARIABLE=" + DB.SQLString(tcNombreVariable));
        }

        /// <summary>
        /// Removes from the in-memory dictionary only, never from the database table, and uses the
        /// name as given rather than trimmed and lower-cased as _SetVariable does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _DeleteVariable(string tcNombreVariable)
        {
            if (_diccionarioGlobal == null)
            {
                _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
            }
            return _diccionarioGlobal.Remove(tcNombreVariable);
        }

        /// <summary>
        /// Mirrors the obsolete _GetLenCampo(string): same case-sensitive parse and error fields,
        /// but every failure returns an empty string instead of 0 or -1.
        /// </summary>
        [Obsolete("Método obsoleto, debes usar _GetMascara(KeyDiccionarioMascara keyMascara)", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string _GetMascara(string nombremascara)
        {
            if (!EW_GLOBAL._EsEjecutable)
            {
                return "";
            }
            EW_GLOBAL._lHuboError = false;
            EW_GLOBAL._cMensajeError = "";
            if (string.IsNullOrWhiteSpace(nombremascara))
            {
                return "";
            }
            KeyDiccionarioMascara key;
            if (Enum.TryParse<KeyDiccionarioMascara>(nombremascara.ToLower(), out key))
            {
                return _GetMascara(key);
            }

            EW_GLOBAL._lHuboError = true;
            EW_GLOBAL._cMensajeError = "Error en la obtención de la mascara " + nombremascara + "\n\nNo se ha encontrado esta máscara en EW_GLOBAL._Mascaras";
            if (EW_GLOBAL._lMostrarMensajes)
            {
                MessageBox.Show(EW_GLOBAL._cMensajeError, "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return "";

        }

        /// <summary>
        /// Reads GetValue, while _GetMascaraNet reads GetValueNet from the same cached dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string _GetMascara(KeyDiccionarioMascara keyMascara)
        {
            if (_diccionarioMascaras == null)
            {
                _diccionarioMascaras = DiccionarioFactory.GetDiccionarioMascaras();
            }
            return _diccionarioMascaras.GetValue(keyMascara);
        }

        /// <summary>
        /// Convert.ToString turns a null value into an empty string, so callers such as
        /// _EsEjercicioAutomatico can call Trim on the result directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string _GetConfigERP(string tcOpcion)
        {
            if (_diccionarioConfigERP == null)
            {
                _diccionarioConfigERP = DiccionarioFactory.GetDiccionarioCfgFact();
            }

            return Convert.ToString(_diccionarioConfigERP.GetValue(tcOpcion));
        }

        /// <summary>
        /// Asks the factory for the dictionary on every call; nothing is cached in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static int _GetFomsTorbetro(string tcPantalla)
        {
            return DiccionarioFactory.GetDicccionarioFormsTorbetro().GetValue(tcPantalla);
        }

        /// <summary>
        /// True when the factory's dictionary gives a non-zero value for the account; a blank
        /// account gives false without any lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _GetCuentasPrevisiones(string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta))
            {
                return false;
            }
            return DiccionarioFactory.GetDiccionarioCuentasPrevisiones().GetValue(tcCuenta) != 0;
        }

        /// <summary>
        /// Unlike the obsolete _GetMascara(string), an unknown name returns an empty string without
        /// setting the error fields or showing a message.
        /// </summary>
        [Obsolete("Método obsoleto, debes usar _GetMascaraNet(KeyDiccionarioMascara keyMascara)", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string _GetMascaraNet(string tcNombreMascara)
        {
            if (!EW_GLOBAL._EsEjecutable)
            {
                return "";
            }
            if (string.IsNullOrWhiteSpace(tcNombreMascara))
            {
                return "";
            }
            KeyDiccionarioMascara key;
            if (Enum.TryParse<KeyDiccionarioMascara>(tcNombreMascara.ToLower(), out key))
            {
                return _GetMascaraNet(key);
            }

            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string _GetMascaraNet(KeyDiccionarioMascara keyMascara)
        {
            if (_diccionarioMascaras == null)
            {
                _diccionarioMascaras = DiccionarioFactory.GetDiccionarioMascaras();
            }
            return _diccionarioMascaras.GetValueNet(keyMascara);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private static string _ConsolidaAnt(string tcNombreCampo, bool tlConsultarStock = false, bool tlConsultarDocumentosStock = false, string tcDataBase = "")
        {
            string tcCadenaConsolida = " ";
            string cconcadena = "";
            string text = "";
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            List<string> list = new List<string>();
            bool value = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
            string[] array = (string[])EW_GLOBAL._GetVariable("wa_consolid");
            string[] array2 = (string[])EW_GLOBAL._GetVariable("wa_empstock");
            string text2 = (string)EW_GLOBAL._GetVariable("wc_moneda");
            string text3 = (string)EW_GLOBAL._GetVariable("wc_grupo");
            string text4 = (string)EW_GLOBAL._GetVariable("wc_empresa");
            string text5 = (tcDataBase != "") ? tcDataBase : "GESTION";
            DataTable dataTable = new DataTable();
            DataTable dataTable2 = new DataTable();
            if (tlConsultarStock & tlConsultarDocumentosStock)
            {
                if (value)
                {
                    string value2 = (string)EW_GLOBAL._GetVariable("wc_empstock");
                    DB.SQLExec(string.Concat(new string[]
                    {
                        " Select A.EMPRESA ",
                        " From ",
                        DB.SQLDatabase(text5, "FACTUCNF"),
                        " A ",
                        " Left Outer Join ",
                        DB.SQLDatabase(text5, "EMPRESA"),
                        " B On A.EMPRESA=B.CODIGO And B.TIPO ='Normal' ",
                        " Where A.EMP_STOCK = ",
                        DB.SQLString(value2)
                    }), ref dataTable, 0, false);
                }
                else
                {
                    dataTable.Columns.Add("EMPRESA", typeof(string)).DefaultValue = new string(' ', 2);
                    num = array2.Length;
                    for (int i = 0; i < num; i++)
                    {
                        string text6 = array2[i];
                        string sSQL = string.Concat(new string[]
                        {
                            " Select A.EMPRESA ",
                            " From ",
                            DB.SQLDatabase(text5, "FACTUCNF"),
                            " A ",
                            " Left Outer Join ",
                            DB.SQLDatabase(text5, "EMPRESA"),
                            " B On A.EMPRESA=B.CODIGO And B.TIPO ='Normal' ",
                            " Where A.EMP_STOCK = ",
                            DB.SQLString(text6)
                        });
                        dataTable2.Clear();
                        if (DB.SQLExec(sSQL, ref dataTable2, 0, false))
                        {
                            foreach (DataRow dataRow in dataTable2.Rows)
                            {
                                dataTable.Rows.Add(new object[]
                                {
                                    dataRow["EMPRESA"]
                                });
                            }
                        }
                    }
                }
                num2 = dataTable.Rows.Count;
            }
            else
            {
                num2 = array.Length;
            }
            if (!value & (!tlConsultarStock | !tlConsultarDocumentosStock))
            {
                string sSQL2 = string.Concat(new string[]
                {
                    " Select CODIGO ",
                    " From ",
                    DB.SQLDatabase(text5, "EMPRESA"),
                    " Where TIPO ='Normal' And MONEDA = ",
                    DB.SQLString(text2)
                });
                dataTable2.Clear();
                if (DB.SQLExec(sSQL2, ref dataTable2, 0, false))
                {
                    num3 = dataTable2.Rows.Count;
                }
                if (num2 == num3)
                {
                    flag = true;
                }
                else
                {
                    int num5 = num3 - num2;
                    flag2 = true;
                    if (num5 < num2)
                    {
                        foreach (DataRow dataRow2 in dataTable2.Rows)
                        {
                            num4 = Array.IndexOf<object>(array, dataRow2["CODIGO"]);
                            if (num4 < 0)
                            {
                                list.Add((string)dataRow2["CODIGO"]);
                            }
                        }
                        int count = list.Count;
                        flag3 = (list.Count > 0);
                    }
                }
            }
            if (!flag)
            {
                if (!flag2)
                {
                    for (int j = 0; j < num2; j++)
                    {
                        if (tlConsultarStock)
                        {
                            if (!tlConsultarDocumentosStock)
                            {
                                tcCadenaConsolida = string.Concat(new string[]
                                {
                                    tcCadenaConsolida,
                                    text,
                                    tcNombreCampo,
                                    "='",
                                    array2[j],
                                    "'"
                                });
                            }
                            else
                            {
                                tcCadenaConsolida = string.Concat(new string[]
                                {
                                    tcCadenaConsolida,
                                    text,
                                    tcNombreCampo,
                                    "='",
                                    Convert.ToString(dataTable.Rows[j]["EMPRESA"]),
                                    "'"
                                });
                            }
                        }
                        else
                        {
                            tcCadenaConsolida = string.Concat(new string[]
                            {
                                tcCadenaConsolida,
                                text,
                                tcNombreCampo,
                                "='",
                                array[j],
                                "'"
                            });
                        }
                        text = " Or ";
                    }
                }
                else if (flag3)
                {
                    if (string.IsNullOrWhiteSpace(text3))
                    {
                        for (int k = 0; k < list.Count; k++)
                        {
                            tcCadenaConsolida = string.Concat(new string[]
                            {
                                tcCadenaConsolida,
                                cconcadena,
                                tcNombreCampo,
                                "<>'",
                                list[k],
                                "'"
                            });
                            cconcadena = " And ";
                        }
                    }
                    else
                    {
                        for (int l = 0; l < num2; l++)
                        {
                            tcCadenaConsolida = string.Concat(new string[]
                            {
                                tcCadenaConsolida,
                                text,
                                tcNombreCampo,
                                "='",
                                array[l]
                            });
                            text = " Or ";
                        }
                    }
                }
                else
                {
                    for (int num6 = 0; num6 < num2; num6++)
                    {
                        tcCadenaConsolida = string.Concat(new string[]
                        {
                            tcCadenaConsolida,
                            text,
                            tcNombreCampo,
                            "='",
                            array[num6],
                            "'"
                        });
                        text = " Or ";
                    }
                }
            }
            else if (string.IsNullOrWhiteSpace(text3))
            {
                tcCadenaConsolida = tcNombreCampo + "<>'" + text4 + "' ";
            }
            else
            {
                for (int num7 = 0; num7 < num2; num7++)
                {
                    tcCadenaConsolida = string.Concat(new string[]
                    {
                        tcCadenaConsolida,
                        text,
                        tcNombreCampo,
                        "='",
                        array[num7]
                    });
                    text = " Or ";
                }
            }
            if (!string.IsNullOrWhiteSpace(tcCadenaConsolida))
            {
                tcCadenaConsolida = "(" + tcCadenaConsolida + ") ";
            }
            return tcCadenaConsolida;
        }

        /// <summary>
        /// Returns a filter such as ( EMPRESA in ('E1','E2') ) for the companies to consolidate, or
        /// an empty string when no company qualifies. Without tcDataBase it first looks in
        /// _ConsolidaEmp under a key chosen by the two stock flags. The cache keeps only the quoted
        /// list, not the field name, so one cached list serves any field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string _Consolida(string tcNombreCampo, bool tlConsultarStock = false, bool tlConsultarDocumentosStock = false, string tcDataBase = "")
        {
            string tcCadenaConsolida = " "; // consolidación del campo. Es el valor que el método devuelve
            string tcNombreVariableCache = ""; // nombre de la variable que tiene el cache en EW_GLOBAL 
                                               // para consolidacion de empresas
                                               // En el cache no nos vale el DataBase

            if (string.IsNullOrWhiteSpace(tcDataBase))
            {
                // The lookup fills tcNombreVariableCache even when it misses, and that same name
                // is used below to store the freshly computed list.
                if (ConsolidaBuscarCadenaCache(tcNombreCampo, tlConsultarStock, tlConsultarDocumentosStock, ref tcNombreVariableCache, ref tcCadenaConsolida))
                {
                    return tcCadenaConsolida;
                }
            }

            tcCadenaConsolida = ConsolidaCalcularValorCadena(tlConsultarStock, tlConsultarDocumentosStock, tcDataBase);

            // si tiene tcDataBase no interesa guardar en cache porque 
            // la cadena de consolida cambia de una query a la otra
            if (string.IsNullOrWhiteSpace(tcDataBase))
            {
                // Only non-empty lists are stored, and TryAdd never replaces an entry, so a cached
                // list stays until something clears _ConsolidaEmp, while an empty result is
                // computed again on each call.
                ConsolidaGuardarCadenaCache(tcNombreVariableCache, tcCadenaConsolida);
            }

            if (!string.IsNullOrWhiteSpace(tcCadenaConsolida))
            {
                tcCadenaConsolida = "( " + tcNombreCampo + " in (" + tcCadenaConsolida + ") ) ";
            }

            return tcCadenaConsolida;
        }


        // Intenta recuperar de la cache la cadena consolida
        private static bool ConsolidaBuscarCadenaCache(string tcNombreCampo, bool tlConsultarStock, bool tlConsultarDocumentosStock, ref string tcNombreVariableCache, ref string tcCadenaConsolida)
        {
            // Cleared first so a miss hands back an empty string; the cache name is worked out
            // before the lookup so the caller can store under it afterwards.
            tcCadenaConsolida = "";
            tcNombreVariableCache = ConsolidaObtenerNombreVariableCache(tlConsultarStock, tlConsultarDocumentosStock);

            // A hit needs all three: a key name, an entry in _ConsolidaEmp and a non-blank value.
            if (!string.IsNullOrWhiteSpace(tcNombreVariableCache)
                && _ConsolidaEmp.TryGetValue(tcNombreVariableCache, out string tcValorVariableCache) // si existe esta variable en el cache
                && !string.IsNullOrWhiteSpace(tcValorVariableCache))
            {
                tcCadenaConsolida = "( " + tcNombreCampo + " in (" + tcValorVariableCache + ") ) ";
                return true;
            }

            return false;
        }

        // Devuelve el nombre de la variable
        // donde se guarda la cadena consolida
        private static string ConsolidaObtenerNombreVariableCache(bool tlConsultarStock, bool tlConsultarDocumentosStock)
        {
            // Stock off shares wc_consolstockno whatever the documents flag; stock on splits by
            // the documents flag. The three branches cover all four flag combinations, so the
            // empty default is never returned.
            string tcNombreVariableCache = "";

            if (tlConsultarStock == false)
            {
                tcNombreVariableCache = "wc_consolstockno";
            }
            else if (tlConsultarStock == true && tlConsultarDocumentosStock == true)
            {
                tcNombreVariableCache = "wc_consolstockemp";
            }
            else if (tlConsultarStock == true && tlConsultarDocumentosStock == false)
            {
                tcNombreVariableCache = "wc_consolstockempno";
            }
            return tcNombreVariableCache;
        }

        // Calcula la cadena consolida para un campo
        private static string ConsolidaCalcularValorCadena(bool tlConsultarStock, bool tlConsultarDocumentosStock, string tcDataBase)
        {
            // Builds a comma-separated list of quoted company codes without any field name. With
            // both stock flags the codes come from FACTUCNF rows whose EMP_STOCK matches; with
            // stock only from wa_empstock; otherwise from wa_consolid.
            int num = 0;
            int num2 = 0;
            int num3 = 0;

            string tcEmpSeleccionada = ""; // Empresa con la que se compara
            string tcCadenaConsolida = "";
            string tcSeparador = "";
            // A blank database name falls back to GESTION.
            tcDataBase = (!string.IsNullOrWhiteSpace(tcDataBase)) ? tcDataBase : "GESTION";

            bool value = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
            string[] array = (string[])EW_GLOBAL._GetVariable("wa_consolid"); // relación de empresas a consolidar
            string[] array2 = (string[])EW_GLOBAL._GetVariable("wa_empstock"); // empresas que son de documentos. (para calcular los rt_stocks)

            DataTable dataTable = new DataTable();
            DataTable dataTable2 = new DataTable();

            if (tlConsultarStock & tlConsultarDocumentosStock) // si hay que hacer la consolida de empresas de documento
            {
                if (value) // si la empresa actual es normal
                {
                    // One query for the current company's wc_empstock value fills dataTable
                    // directly.
                    string value2 = (string)EW_GLOBAL._GetVariable("wc_empstock");
                    DB.SQLExec(string.Concat(new string[]
                    {
                        " Select A.EMPRESA ",
                        " From ",
                        DB.SQLDatabase(tcDataBase, "FACTUCNF"),
                        " A ",
                        " Left Outer Join ",
                        DB.SQLDatabase(tcDataBase, "EMPRESA"),
                        " B On A.EMPRESA=B.CODIGO And B.TIPO ='Normal' ",
                        " Where A.EMP_STOCK = ",
                        DB.SQLString(value2)
                    }), ref dataTable, 0, false);

                }
                else // no es normal
                {
                    // The EMPRESA column is added by hand so rows can be appended from one query
                    // per wa_empstock entry; a company linked to several of them is appended more
                    // than once, and the loop below drops the repeats.
                    dataTable.Columns.Add("EMPRESA", typeof(string)).DefaultValue = new string(' ', 2);
                    num = array2.Length;

                    for (num3 = 0; num3 < num; num3++)
                    {
                        string text6 = array2[num3];
                        string tcSQL = string.Concat(new string[]
                        {
                            " Select A.EMPRESA ",
                            " From ",
                            DB.SQLDatabase(tcDataBase, "FACTUCNF"),
                            " A ",
                            " Left Outer Join ",
                            DB.SQLDatabase(tcDataBase, "EMPRESA"),
                            " B On A.EMPRESA=B.CODIGO And B.TIPO ='Normal' ",
                            " Where A.EMP_STOCK = ",
                            DB.SQLString(text6)
                        });
                        // Cleared before each query so only that query's rows are copied into
                        // dataTable.
                        dataTable2.Clear();
                        if (DB.SQLExec(tcSQL, ref dataTable2, 0, false))
                        {
                            foreach (DataRow dataRow in dataTable2.Rows)
                            {
                                dataTable.Rows.Add(new object[]
                                {
                                    dataRow["EMPRESA"]
                                });
                            }
                        }
                    }
                }
                num2 = dataTable.Rows.Count;
            }
            else
            {
                // In this branch dataTable stays empty and the loop below reads the string arrays
                // instead.
                num2 = array.Length;
            }

            List<string> empresasAñadidas = new List<string>(); // Las empresas que ya han sido añadidas a la cadena de consolida
            tcEmpSeleccionada = "";

            for (int n = 0; n < num2; n++)
            {
                if (tlConsultarStock) // si es para la pantalla de Stock por Empresas
                {
                    if (tlConsultarDocumentosStock) // y hay que considerar las empresas de documentos
                    {
                        tcEmpSeleccionada = Convert.ToString(dataTable.Rows[n]["EMPRESA"]);
                    }
                    else // para la pantalla de stock por empresas, pero no considerando las empresas de documetnos
                    {
                        tcEmpSeleccionada = array2[n];
                    }

                }
                else // para la pantalla de clientes o proveedores en la que la consolida es de consolid
                {
                    tcEmpSeleccionada = array[n];
                }

                // Blank codes and repeats are skipped: codes E1, E2, E1 give 'E1','E2', and the
                // comma is placed only between entries.
                if (!string.IsNullOrWhiteSpace(tcEmpSeleccionada) && !empresasAñadidas.Contains(tcEmpSeleccionada))
                {
                    empresasAñadidas.Add(tcEmpSeleccionada);
                    tcCadenaConsolida = tcCadenaConsolida + tcSeparador + "'" + tcEmpSeleccionada + "'";
                    tcSeparador = ",";
                }

            }

            return tcCadenaConsolida;
        }

        // Guarda la cadena consolida en la cache
        private static void ConsolidaGuardarCadenaCache(string tcNombreVariableCache, string tcValorVariableCache)
        {
            // Blank names or values are not stored; TryAdd keeps any existing entry and its false
            // result is ignored.
            if (!string.IsNullOrWhiteSpace(tcNombreVariableCache) && !string.IsNullOrWhiteSpace(tcValorVariableCache))
            {
                _ConsolidaEmp.TryAdd(tcNombreVariableCache, tcValorVariableCache);
            }

        }

        //
        // Resumen:
        //     Obtiene la ruta que almacena los documentos de exportación de toda la solución El formato es ...Docs_Sage\CodiGrupo.\ Intenta Usar la ruta
        //     configurda en la tabla FACTUCNF.RUTAEXP (por empresa) Si esta vacia intenta crear la dirección por defecto dependiendo del grupo de la empresa
        //     actual
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string _Ruta_Exportacion_Docs()
        {
            string text = "";
            text = DB.SQLValor("FACTUCNF", "EMPRESA", (string)EW_GLOBAL._GetVariable("wc_empresa"), "RUTAEXP", "GESTION").ToString().Trim();
            if (string.IsNullOrWhiteSpace(text))
            {
                if (_diccionarioGlobal == null)
                {
                    _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
                }

                // The fallback path joins wc_iniservidor, a fixed folder name and the main group
                // code, which GrupoempTools derives from the same four characters of the common
                // database name that _Solucion uses.
                string text2 = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));
                text = Path.Combine(Convert.ToString(_diccionarioGlobal.GetValue("wc_iniservidor")), "DOCS_SAGE\\" + text2);
            }
            // Creating the folder is attempted for both the configured and the fallback path; a
            // failure only shows a message and the path is still returned, so callers may receive
            // a folder that does not exist.
            try
            {
                if (!Directory.Exists(text))
                {
                    Directory.CreateDirectory(text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + text, "Ruta de exportación de documentos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _ModuloActivo(string tcModulo)
        {
            // A module counts only if its trimmed, lower-cased name is a key of
            // DB._dicCacheModulos; a missing key gives false whatever wl_privolia holds.
            string key = tcModulo.Trim().ToLower();
            bool value = Convert.ToBoolean(_GetVariable("wl_privolia"));
            if (DB._dicCacheModulos.ContainsKey(key))
            {
                // Without wl_privolia every cached module counts as active. With it, the module
                // must also be visible and within the licensed level.
                if (value)
                {
                    if (_diccionarioGlobal == null)
                    {
                        _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
                    }
                    int num = Convert.ToInt32(_diccionarioGlobal.GetValue("wn_AsesorContable"));
                    // Advisor installations compare the module's _SmallProf with the advisor
                    // value, others compare the module's _Solucion with the current one. Example:
                    // a module with _Solucion 2 and a current _Solucion of 1 is inactive.
                    if (num > 0)
                    {
                        if (!DB._dicCacheModulos[key]._Visible || DB._dicCacheModulos[key]._SmallProf > num)
                        {
                            return false;
                        }
                    }
                    else if (!DB._dicCacheModulos[key]._Visible || DB._dicCacheModulos[key]._Solucion > _Solucion)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes the upper-cased name to DB.SQLValor against MODULOS in COMUNES and compares the
        /// trimmed NOMBRE it returns with that name; the comparison is exact and case-sensitive
        /// after both sides are normalised this way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _ModuloExiste(string tcModulo)
        {
            tcModulo = tcModulo.Trim().ToUpper();
            return Convert.ToString(DB.SQLValor("MODULOS", "NOMBRE", tcModulo, "NOMBRE", "COMUNES")).Trim() == tcModulo;
        }

        /// <summary>
        /// Computes wl_ejercicioautomatico and stores it with ValorEnClave_VarGlob. It is true when
        /// pedidosporejercicio, albaranporejercicio and contadorregistrospor are all unset,
        /// ejercicioerp differs from wc_any and the group's default EJERCICI row has a path;
        /// otherwise when another EJERCICI row on the same connection has a different any. A failed
        /// EJERCICI query leaves it false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void _EsEjercicioAutomatico()
        {
            bool value = false;
            string text = (string)EW_GLOBAL._GetVariable("wc_grupo");
            string text2 = (string)EW_GLOBAL._GetVariable("wc_any");
            string text3 = EW_GLOBAL._GetConfigERP("pedidosporejercicio");
            string text4 = EW_GLOBAL._GetConfigERP("albaranporejercicio");
            string text5 = EW_GLOBAL._GetConfigERP("contadorregistrospor");
            string text6 = EW_GLOBAL._GetConfigERP("ejercicioerp");
            // A setting counts as set when it is non-blank and not "0"; _GetConfigERP never
            // returns null, so Trim can be called directly.
            bool flag = !string.IsNullOrEmpty(text3.Trim()) && text3.Trim() != "0";
            bool flag2 = !string.IsNullOrEmpty(text4.Trim()) && text4.Trim() != "0";
            bool flag3 = !string.IsNullOrEmpty(text5.Trim()) && text5.Trim() != "0";
            // Unlike the three above, this compares with wc_any: ejercicioerp "A" with wc_any "B"
            // gives true, equal text gives false, and a blank value gives false.
            bool flag4 = !string.IsNullOrEmpty(text6.Trim()) && text6.Trim() != text2;

            bool flag5 = !flag && !flag2 && !flag3 && flag4;
            DataTable dataTable = new DataTable();
            if (DB.SQLExec("select * from " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref dataTable, 0, false))
            {
                // The group code is quoted straight into the DataTable.Select filter; only the
                // first matching row is used afterwards.
                DataRow[] array = dataTable.Select("predet = 1 and grupo= '" + text + "' ");
                string text7 = (array.Count() > 0) ? array[0]["ruta"].ToString() : "";
                if (flag5 && !string.IsNullOrWhiteSpace(text7))
                {
                    value = true;
                }
                else if (array.Count() > 0)
                {
                    // Looks for a row on the same connection with a different any; the following
                    // test compares the trimmed text of the first such row with the default row's.
                    DataRow[] array2 = dataTable.Select(string.Concat(new string[]
                    {
                        "any <> ",
                        array[0]["any"].ToString(),
                        " and conexion= '",
                        array[0]["conexion"].ToString(),
                        "' "
                    }));
                    if (array2.Count() > 0 && array[0]["any"].ToString().Trim() != array2[0]["any"].ToString().Trim())
                    {
                        value = true;
                    }
                }
            }
            EW_GLOBAL.ValorEnClave_VarGlob("wl_ejercicioautomatico", value);
        }

        [Obsolete("Método obsoleto, ahora se encuentra en class Addons", true)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool ComprobarChecksum(object loObjeto, string tcLibreria, string tcChecksum)
        {
            throw new Exception("ComprobarChecksum, método obsoleto, ahora se encuentra en class Addons");
        }

        /// <summary>
        /// Convert.ToBoolean gives false for a null variable; a string value must read "True" or
        /// "False" in any case, while text such as "1" throws a FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static bool _Bool(string tcVariableBooleana)
        {
            return Convert.ToBoolean(_GetVariable(tcVariableBooleana));
        }

        /// <summary>
        /// A null variable becomes an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string _Str(string tcVariableString)
        {
            return Convert.ToString(_GetVariable(tcVariableString));
        }

        /// <summary>
        /// Public mutable lists: anything that adds or removes entries changes them for the whole
        /// process.
        /// </summary>
        public static List<string> _CtasGastosEOS = new List<string>()
        {
            "2",
            "6",
        };

        public static List<string> _CtasIngresosEOS = new List<string>()
        {
            "7",
        };

        public static string _MensajeLicenciaPruebas = "Licencia interna para uso exclusivo de Sage. Prohibida su comercialización (Beta no estable)";

        /// <summary>
        /// Backing field for _Cargados_Diccionarios; writing it directly skips the copy into the
        /// global dictionary.
        /// </summary>
        private static bool _lCargados_Diccionarios = false;

        /// <summary>
        /// False in non-interactive sessions such as services, so the MessageBox calls in this
        /// class that check it stay silent there.
        /// </summary>
        public static bool _lMostrarMensajes = (Environment.UserInteractive ? true : false);

        public static bool _lLoginFinalizado = false;
        public static bool _lSageSystem64 = false;

        public static long _nHandleVfp = 0;

        public static long _nHandleNet = 0;

        /// <summary>
        /// Only the obsolete name-based _GetLenCampo and _GetMascara set this and _lHuboError;
        /// other methods here leave them alone.
        /// </summary>
        public static string _cMensajeError = string.Empty;
        private static brinoria.ewbase.Divisa _oMoneda = null;
        private static IO365Factory _O365Factory = null;
        public static brinoria.empresa.Empresa _Empresa = null;
        public static bool _lHuboError = false;
        public static bool _lParalelismo_Activo = false;

        /// <summary>
        /// Evaluated once during type initialisation from the current process name; false only when
        /// that name equals the literal compared, which makes _Solucion return 2 and the obsolete
        /// name-based lookups return 0 or an empty string.
        /// </summary>
        public static bool _EsEjecutable = (Process.GetCurrentProcess().ProcessName != "devenv");

        /// <summary>
        /// The quoted slashes make '/' a literal separator whatever the culture's date separator
        /// is.
        /// </summary>
        public static readonly string _CustomFormatDate = "dd'/'MM'/'yyyy";
        public static readonly string _CustomFormatTime = "HH:mm";
        private static List<ServiceStateForm> _oServiceStateForm = null;
        private static DataTable _oAddonsDestacados = null;
        private static bool _DebugMode = false;
        public static IDiccionarioTabla _diccionarioCfgFact = null;
        /// <summary>
        /// Created during type initialisation, so an exception from DiccionarioFactory here
        /// surfaces as a TypeInitializationException on the first use of any member of this class.
        /// </summary>
        public static IDiccionarioAppearence _Appearence = DiccionarioFactory.GetDiccionarioAppearence();

        /// <summary>
        /// Holds the quoted company lists from _Consolida under the wc_consolstock keys; being
        /// concurrent, parallel callers can read and add without extra locking.
        /// </summary>
        public static ConcurrentDictionary<string, string> _ConsolidaEmp = new ConcurrentDictionary<string, string>();

        //Flag para identificar que el proceso se está ejecutando en modo de perfiles
        private static bool _lEdicionPerfiles = false;

        //Nombre del perfil cargado
        public static string _CodiPerfilCarregat = "";

        public static object _Terminal = null;
        public static Stack<Form> _OpenForms = new Stack<Form>();

        public static bool _CerrandoAplicacion = false;

        //Flag para identificar que el proceso se está cambiando el ejercicio.
        public static bool _RecargarEjercicio = false;

        //Modo edición de plantillas de reporting
        public static bool _EdicionReportMantePlantillas = false;
        /// <summary>
        /// These three tables start empty and are replaced, not cleared, by InicializarDatosTablas.
        /// </summary>
        public static DataTable _dtTableMantes = new DataTable();
        public static DataTable _dtTableListados = new DataTable();
        public static DataTable _dtTableFormsNet = new DataTable();
        public static EstadoActualizacion _Sage50Actualizado = EstadoActualizacion.SinEstado;

        // Written from their callers (Empresa, frmLegalizacionLibros, frmGruposEmp, EInvoiceFeature,
        // LoteTraspasoPedVenta).
        /// <summary>
        /// True when the menu options are read from the current management database; false makes
        /// the reader switch to the zallavia database first.
        /// </summary>
        public static bool lBDGestionEW = false;

        /// <summary>
        /// Secondary-form marker: empty when the form runs as the program's main window.
        /// </summary>
        public static string _wf_secund = "";

        /// <summary>
        /// Set when running for the Android book-legalisation client: forms open in a fixed window.
        /// </summary>
        public static bool _Lib_Android = false;

        /// <summary>
        /// Module the program works with (config.ini section [MODULO_S50]).
        /// </summary>
        public enum eModulos
        {
            Contabilidad,
        }

        /// <summary>
        /// Defaults to Contabilidad, the only member of eModulos, since it has the value 0.
        /// </summary>
        public static eModulos __Modulo_S50 { get; set; }

        /// <summary>
        /// Edition numbers of _Solucion (LogicaGestionComercial.GetValorParaSolucion): 1 is
        /// accounting only.
        /// </summary>
        public enum SolucionEs
        {
            SoloConta = 1,
        }

        /// <summary>
        /// Debug trace of a process step and the statement it runs.
        /// </summary>
        public static void _Trace(string tcOrigen, string tcTexto)
        {
            // Debug.WriteLine is conditional on the DEBUG symbol, so builds without it skip this
            // call entirely.
            Debug.WriteLine(tcOrigen + ": " + tcTexto);
        }
    }
}
