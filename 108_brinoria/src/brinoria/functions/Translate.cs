/*
 * Manages translated UI texts and decides whether the company must send invoices to the production
 * VERI*FACTU system. Translate caches id-to-text pairs for one language in a static dictionary. On
 * the first lookup it fills the dictionary from the TRANSLATE table. On a cache miss it queries a
 * single value, or saves the id or default back through TranslateSave. FunctionsExtraidasAddons
 * combines a data-access check, the company tax id and a lazily loaded JSON territory
 * configuration, or delegates to the FACTUCERT addon when one is present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;

namespace brinoria.functions
{
    public class Translate
    {
        /// <summary>
        /// Shared instance; creating it also runs the parameterless constructor, which resets the
        /// static cache.
        /// </summary>
        public static Translate _This = new Translate(true);
        private bool _bStatica;
        private string _IdiomaBase = "";
        /// <summary>
        /// Static, so every instance reads and writes the same cache; any constructor call replaces
        /// it with an empty dictionary.
        /// </summary>
        private static Dictionary<string, string> _Traducciones;

        public Translate()
        {
            // Assigning a static field from an instance constructor means a new Translate discards
            // all texts cached so far.
            Translate._Traducciones = new Dictionary<string, string>();
        }
        public Translate(bool tbStatica = false)
            : this()
        {
            _bStatica = tbStatica;
        }

        /// <summary>
        /// Replaces the cache with every row for _IdiomaBase, keyed by trimmed id and valued by the
        /// trimmed text after RevisarDescripcion. If the query returns no rows, the cache is left
        /// as it was.
        /// </summary>
        private void PopulateTraducciones()
        {
            List<DB.QueryParams> ltQuery = new List<DB.QueryParams>();
            ltQuery.Add(new DB.QueryParams("@idioma", _IdiomaBase, SqlDbType.Char));
            DataTable stm = new DataTable();
            DB.SQLExecParams(@"SELECT id, traduc FROM " + DB.SQLDatabase("COMUNES", "TRANSLATE") + @"
                                WHERE idioma = @idioma", ref stm, ltQuery);

            if (stm != null && stm.Rows.Count > 0)
            {
                lock (this)
                {
                    try
                    {
                        // ToDictionary throws on two rows whose trimmed ids are equal; the catch
                        // logs it and keeps the previous dictionary.
                        _Traducciones = stm.AsEnumerable()
                                            .ToDictionary(row => Convert.ToString(row["id"]).Trim(),
                                                          row => RevisarDescripcion(Convert.ToString(row["traduc"]).Trim()));
                    }
                    catch (Exception ex)
                    {
                        DB.Escribir_En_Log_Error(DB.Modo_Registro.none, ex);
                    }
                }
            }
            // Runs whether or not rows were found, so the table is released on every path that
            // does not throw.
            FUNCTIONS._DisposeDatatable(stm);
        }

        private string RevisarDescripcion(string tcTranslate)
        {
            // Prefixes the checked text with "@" before the special formatting, so cached and
            // returned texts always pass through both helpers.
            return FUNCTIONS._FormatearStringEspecial("@" + FUNCTIONS._Revisar_Descripcio(tcTranslate) );
        }

        /// <summary>
        /// Returns the cached text for tcId, falling back in order to the stored value, then
        /// tcDefaultValue, then tcId itself. For example, with no stored row, _Get("BTN", "Accept")
        /// saves "Accept" and returns RevisarDescripcion("Accept"). On any exception it logs and
        /// returns whatever lcRetVal held at that point, which starts as tcId.
        /// </summary>
        public string _Get(string tcId, string tcDefaultValue = "")
        {
            string lcRetVal = tcId;
            try
            {
                // The full load happens only while the cache is empty; once any key has been
                // added, later calls skip it even if the load found nothing.
                if (_Traducciones.Count == 0)
                {
                    PopulateTraducciones();
                }
                if (!_Traducciones.ContainsKey(tcId))
                {
                    // Unlike PopulateTraducciones, this lookup passes no language parameter.
                    string lcTraduc = DB.SQLValor("TRANSLATE", "id", tcId, "traduc", "COMUNES").ToString();
                    if (!String.IsNullOrWhiteSpace(lcTraduc))
                    {
                        lcRetVal = lcTraduc;
                    }
                    else
                    {
                        if (!String.IsNullOrWhiteSpace(tcDefaultValue))
                        {
                            lcRetVal = tcDefaultValue;
                        }
                        // The raw text is stored under the base language and under "XXX", so the
                        // next full load finds it instead of saving again.
                        TranslateSave._Save(tcId, _IdiomaBase, lcRetVal);
                        TranslateSave._Save(tcId, "XXX", lcRetVal);
                    }
                    // Applied only to texts that came from this miss path; cached texts were
                    // already processed when they were loaded.
                    lcRetVal = RevisarDescripcion(lcRetVal);
                }

                // The same key is checked again, so a miss is cached with its processed text and
                // later calls take the else branch.
                if (!_Traducciones.ContainsKey(tcId))
                {
                    lock (this)
                    {
                        _Traducciones.Add(tcId, lcRetVal);
                    }
                }
                else
                {
                    lcRetVal = _Traducciones[tcId];
                }

            }
            catch (Exception ex)
            {
                DB.Escribir_En_Log_Error(DB.Modo_Registro.none, ex);
            }
            return lcRetVal;
        }
    }

    public static class TranslateSave
    {
        private static readonly object _lock = new object();
        /// <summary>
        /// Upserts one translation. It runs an UPDATE and, if that reports zero affected rows, an
        /// INSERT with the same parameter list. Returns the success of the last statement run.
        /// </summary>
        public static bool _Save(string tcId, string tcIdioma, string tcValue = "")
        {
            // A single static lock serializes every save, so the UPDATE-then-INSERT pair of one
            // call is not interleaved with another call's pair in this process.
            lock (_lock)
            {
                int count = 0;
                List<DB.QueryParams> ltQuery = new List<DB.QueryParams>();
                ltQuery.Add(new DB.QueryParams("@id", tcId, SqlDbType.Char));
                ltQuery.Add(new DB.QueryParams("@idioma", tcIdioma, SqlDbType.Char));
                ltQuery.Add(new DB.QueryParams("@traduc", tcValue, SqlDbType.Char));

                bool llOk = DB.SQLExecParams(@"UPDATE " + DB.SQLDatabase("COMUNES", "TRANSLATE") + @" 
                                     SET traduc = @traduc 
                                     where id = @id AND idioma = @idioma", out count, ltQuery);

                if (count == 0)
                {
                    llOk = DB.SQLExecParams(@"INSERT INTO " + DB.SQLDatabase("COMUNES", "TRANSLATE") + @" 
                                (id, traduc, idioma) VALUES (@id, @traduc, @idioma)", ltQuery);
                }
                return llOk;
            }
        }
    }

    public static class FunctionsExtraidasAddons
    {
        /// <summary>
        /// Resolved from the dependency injector when the type is first initialized;
        /// FunctionsExtraidasAddons_Inyection can replace it.
        /// </summary>
        private static brinoria.interficies.IDiccionariosLoaderDA diccionariosLoaderDA = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<DataAccess.DiccionariosLoaderDA>();
        private static System.Collections.Generic.List<Newtonsoft.Json.Linq.JToken> configuracionesTerritorio = null;
        /// <summary>
        /// Loads the configuration on first read. Because the loader returns an empty list rather
        /// than null, a failed or empty load is cached and not retried.
        /// </summary>
        public static System.Collections.Generic.List<Newtonsoft.Json.Linq.JToken> _ConfiguracionesTerritorio
        {
            get
            {
                if (configuracionesTerritorio == null)
                {
                    configuracionesTerritorio = _ObtenerConfiguracionesTerritorio();
                }
                return configuracionesTerritorio;
            }
        }

        /// <summary>
        /// Overrides both the data-access object and the territory configuration; passing null for
        /// the configuration makes the next read load it again.
        /// </summary>
        public static void FunctionsExtraidasAddons_Inyection(brinoria.interficies.IDiccionariosLoaderDA _DiccionariosLoaderDA, System.Collections.Generic.List<Newtonsoft.Json.Linq.JToken> _ConfiguracionTerritorio)
        {
            diccionariosLoaderDA = _DiccionariosLoaderDA;
            configuracionesTerritorio = _ConfiguracionTerritorio;
        }

        /// <summary>
        /// Returns false unless invoiced delivery notes or tickets exist. When they do, the answer
        /// comes from the FACTUCERT addon, called dynamically by method name, or from the local
        /// date rule if the addon is absent.
        /// </summary>
        public static bool _ObligadoActivarVerifacu()
        {
            bool llObligado = false;

            dynamic addon = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(CallaBex.S50.Addons.AppConstants.EnumParaApps.FACTUCERT.ToString());
            if (diccionariosLoaderDA.ExistenRegistrosAlbaranesFacturadosOTickets())
            {
                if (addon != null)
                {
                    // The dynamic call is resolved at run time; the cast to bool requires the
                    // addon method to return a boolean.
                    llObligado = (bool)addon._FunctionsFactuCert_Metod("_ObligadoActivarVerifacu");
                }
                else
                {
                    llObligado = _ObligadoEnvioAPROenVerifactu();
                }
            }

            return llObligado;
        }

        public static bool _ObligadoEnvioAPROenVerifactu()
        {
            return _ObligadoEnvioAPROenVerifactu(_ObtenerCifEmpresa());
        }

        /// <summary>
        /// Prefers _CifTC and falls back to _Cif only when _CifTC is null, empty or whitespace.
        /// </summary>
        public static string _ObtenerCifEmpresa()
        {
            string cif = ((brinoria.empresa.Empresa)brinoria.global.EW_GLOBAL._Empresa)._CifTC;

            if (string.IsNullOrWhiteSpace(cif))
            {
                cif = ((brinoria.empresa.Empresa)brinoria.global.EW_GLOBAL._Empresa)._Cif;
            }

            return cif;
        }

        /// <summary>
        /// Obliged only when records exist, the company is not type 3, and a configured obligation
        /// date is on or before the current local time. A null date means not obliged.
        /// </summary>
        public static bool _ObligadoEnvioAPROenVerifactu(string cif)
        {
            bool llObligado = false;
            DateTime? fecha = null;
            int tipoEmpresa = 0;

            if (diccionariosLoaderDA.ExistenRegistrosAlbaranesFacturadosOTickets())
            {
                tipoEmpresa = _ObtenerTipoEmpresaPorCif(cif);

                if (tipoEmpresa == 3)
                {
                    return false;
                }

                // Type 2 reads the self-employed date; types 0 and 1 both read the companies date.
                fecha = _ObtenerFechaObligadoEnvioAPROenVerifactu(tipoEmpresa);
                if (fecha != null)
                {
                    if (fecha <= DateTime.Now)
                    {
                        llObligado = true;
                    }
                }
            }

            return llObligado;
        }

        /// <summary>
        /// Returns 3 when the company is located in Navarra, checked before the tax id is examined.
        /// Otherwise it returns 1 for a blank id or a first character in the domestic list, and 2
        /// for a first character in the foreign list or a digit. For example, " B123" gives "B" and
        /// 1, "12345678Z" gives "1" and 2, and "K12" gives 0. The lists hold only uppercase
        /// letters, so a lowercase first letter also gives 0.
        /// </summary>
        public static int _ObtenerTipoEmpresaPorCif(string cif)
        {
            int tipoEmpresa = 0;

            if (FUNCTIONS.EmpresaUbicadaNavarra(global.EW_GLOBAL._Empresa as empresa.Empresa))
            {
                return 3;
            }

            string primeraLetraONumeroCif = _ObtenerPrimeraLetraONumeroCif(cif);

            //https://www.agenciatributaria.es/static_files/AEAT/Contenidos_Comunes/La_Agencia_Tributaria/Modelos_y_formularios/Campana_Renta/2015/Aceptacion_de_ayuda_de_cumplimentacion/comoPracticarCuestionDNI_valido.pdf
            List<string> letrasDireccionFiscalEspana = new List<string>() { "A", "B", "C", "D", "F", "G", "J", "N", "U", "W"};
            // These lists are matched against the single first character only, so the rest of the
            // id never affects the type.
            List<string> letrasDireccionFiscalExtranjero = new List<string>() { "E", "H", "P", "Q", "R", "S", "V", "X", "Y", "Z"};

            if (string.IsNullOrWhiteSpace(cif))
            {
                tipoEmpresa = 1;
            }
            else if (letrasDireccionFiscalEspana.Contains(primeraLetraONumeroCif))
            {
                tipoEmpresa = 1;
            }
            else if (letrasDireccionFiscalExtranjero.Contains(primeraLetraONumeroCif) || System.Text.RegularExpressions.Regex.IsMatch(primeraLetraONumeroCif, "[0-9]") )
            {
                tipoEmpresa = 2;
            }

            return tipoEmpresa;
        }

        /// <summary>
        /// Trims the id and returns the first ASCII letter or digit as a one-character string,
        /// skipping punctuation, so "-x9" gives "x". It returns an empty string for null, blank or
        /// input with no such character.
        /// </summary>
        internal static string _ObtenerPrimeraLetraONumeroCif(string cif)
        {
            string primera = "";
            string temp = (cif ?? "").Trim();
            for (int i = 0; i < temp.Length; i++)
            {
                char letra = temp[i];

                //Si es una letra o número, nos quedamos con esta letra
                if (System.Text.RegularExpressions.Regex.IsMatch(letra.ToString(), "[a-z]") ||
                    System.Text.RegularExpressions.Regex.IsMatch(letra.ToString(), "[A-Z]") ||
                    System.Text.RegularExpressions.Regex.IsMatch(letra.ToString(), "[0-9]"))
                {
                    primera = letra.ToString();
                    break;
                }

            }

            return primera;
        }

        /// <summary>
        /// Looks for the first configuration entry whose Sistema is "VERI*FACTU" and whose Entorno
        /// is "PRO". It parses the date field chosen by tipoEmpresa in the exact form dd/MM/yyyy
        /// with invariant culture. Returns null when there is no configuration, no matching entry,
        /// or an empty field.
        /// </summary>
        public static DateTime? _ObtenerFechaObligadoEnvioAPROenVerifactu(int tipoEmpresa)
        {
            DateTime? fecha = null;

            try
            {
                if (_ConfiguracionesTerritorio != null && _ConfiguracionesTerritorio.Count > 0)
                {
                    // Find stops at the first match, so if several entries qualify, only the
                    // earliest one in the list is used.
                    var configuracion = _ConfiguracionesTerritorio
                        .Find(x => x["Sistema"].ToString() == "VERI*FACTU" &&
                                   x["Entorno"].ToString() == "PRO");

                    if (configuracion != null)
                    {
                        if (tipoEmpresa == 2)
                        {
                            if (!String.IsNullOrEmpty(configuracion["VFFechaobligadoautonomos"].ToString()))
                            {
                                DateTime tempFecha = DateTime.Now;
                                DateTime.TryParseExact(configuracion["VFFechaobligadoautonomos"].ToString(),
                                                       "dd/MM/yyyy",
                                                       System.Globalization.CultureInfo.InvariantCulture,
                                                       System.Globalization.DateTimeStyles.None,
                                                       out tempFecha);

                                fecha = tempFecha;
                            }
                        }
                        else
                        {
                            if (!String.IsNullOrEmpty(configuracion["VFFechaobligadosociedades"].ToString()))
                            {
                                DateTime tempFecha = DateTime.Now;
                                DateTime.TryParseExact(configuracion["VFFechaobligadosociedades"].ToString(),
                                                       "dd/MM/yyyy",
                                                       System.Globalization.CultureInfo.InvariantCulture,
                                                       System.Globalization.DateTimeStyles.None,
                                                       out tempFecha);

                                fecha = tempFecha;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception while reading the tokens, such as one raised from a missing
                // property, yields null, which callers treat as not obliged.
                return null;
            }

            return fecha;
        }

        /// <summary>
        /// Like the next three methods, this asks the FACTUCERT addon only when the module is
        /// active and the addon is loaded; otherwise it returns false without touching the addon.
        /// </summary>
        public static bool _FacturacionActivadaAFuturo()
        {
            bool llActivada = false;

            if (brinoria.global.EW_GLOBAL._ModuloActivo("FACTUCERT") && CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded(CallaBex.S50.Addons.AppConstants.EnumParaApps.FACTUCERT.ToString()))
            {
                llActivada = ((brinoria.interficies.IModuloFactucert)CallaBex.S50.Addons.AddonsController.Instance
                    .AddonsManager.GetAddon("FACTUCERT")).FacturacionActivadaAFuturo();
            }
            return llActivada;
        }

        public static bool _FacturacionActivadaAFechaSistema()
        {
            bool llRetVal = false;

            if (brinoria.global.EW_GLOBAL._ModuloActivo("FACTUCERT") && CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded(CallaBex.S50.Addons.AppConstants.EnumParaApps.FACTUCERT.ToString()))
            {
                llRetVal = ((brinoria.interficies.IModuloFactucert)CallaBex.S50.Addons.AddonsController.Instance
                    .AddonsManager.GetAddon("FACTUCERT")).FacturacionActivadaAFechaSistema();
            }
            return llRetVal;
        }


        public static bool _FacturacionCertificadaSistemaVerifactuONoVerifactu()
        {
            bool llRetVal = false;

            if (brinoria.global.EW_GLOBAL._ModuloActivo("FACTUCERT") && CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded(CallaBex.S50.Addons.AppConstants.EnumParaApps.FACTUCERT.ToString()))
            {
                llRetVal = ((brinoria.interficies.IModuloFactucert)CallaBex.S50.Addons.AddonsController.Instance
                    .AddonsManager.GetAddon("FACTUCERT")).SistemaVerifactuONoVerifactu();
            }
            return llRetVal;
        }

        /// <summary>
        /// Forwards the company type to the addon and does nothing when the module is inactive or
        /// the addon is not loaded.
        /// </summary>
        public static void _AplazamientoVeriFactu(int tnTipoEmpresa)
        {
            if (brinoria.global.EW_GLOBAL._ModuloActivo("FACTUCERT") && CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded(CallaBex.S50.Addons.AppConstants.EnumParaApps.FACTUCERT.ToString()))
            {
                ((brinoria.interficies.IModuloFactucert)CallaBex.S50.Addons.AddonsController.Instance
                    .AddonsManager.GetAddon("FACTUCERT")).AplazamientoVeriFactu(tnTipoEmpresa);
            }
        }

        /// <summary>
        /// Parses the configuration text as a JSON array and copies each element into a new list. A
        /// parse error is logged and yields an empty list, so the result is never null.
        /// </summary>
        private static List<Newtonsoft.Json.Linq.JToken> _ObtenerConfiguracionesTerritorio()
        {
            //Recuperar los datos 
            //Territori y Sistema
            string jsonJuntos = FUNCTIONS._GetConfigFTP("7");

            System.Collections.Generic.List<Newtonsoft.Json.Linq.JToken> juntos = new System.Collections.Generic.List<Newtonsoft.Json.Linq.JToken>();
            if (!string.IsNullOrWhiteSpace(jsonJuntos))
            {
                try
                {
                    Newtonsoft.Json.Linq.JArray jsonParse = Newtonsoft.Json.Linq.JArray.Parse(jsonJuntos);
                    foreach (Newtonsoft.Json.Linq.JToken item in jsonParse)
                    {
                        juntos.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
            }
            return juntos;
        }
    }
}
