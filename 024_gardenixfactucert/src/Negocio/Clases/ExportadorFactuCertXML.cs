/*
 * Loads, caches and looks up settings for certified invoicing, one entry per territory and
 * environment, read from a JSON array. On first use the nested Territorios class fills a static
 * list. It asks FUNCTIONS._GetConfigFTP for the JSON, and when every entry of that answer parses,
 * it stores the text as a database backup through a MERGE. Otherwise it parses the backup row read
 * from the COMUNES database. ObtenerConfiguracion checks the environment and the territory allowed
 * by the active system, then picks the matching entry from the shared list, which is rebuilt
 * whenever it is empty.
 */
using System;
using System.Collections.Generic;
using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.functions;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace gardenix.factucert.Negocio.Clases
{
    public class ExportadorFactuCertXML
    {
		internal sealed class Territorios
        {
            private const string TBAICfgVariable = "TBAI_CFG_TER_BACKUP";

			/// <summary>
			/// Static cache shared by all callers; null or empty means the settings still have to
			/// be loaded.
			/// </summary>
			private static List<ConfiguracionTerritorio> _configuraciones;
            public static List<ConfiguracionTerritorio> _Configuraciones
            {
                get
                {
                    // An empty list counts as not loaded, so a load that yields no entries is
                    // retried on every read; the setter lets callers replace or clear the cache.
                    if (_configuraciones == null || _configuraciones.Count == 0)
                        _configuraciones = ObtenerConfiguraciones();
                    return _configuraciones;
                }
                set { _configuraciones = value; }
            }

			/// <summary>
			/// Returns the entry for a territory and environment, and throws NotSupportedException
			/// when any check fails instead of returning null. Example: with the system set to
			/// VeriFactu, territory 2 is rejected before the list is consulted, while territory 4
			/// with "PRO " is trimmed to "PRO" and looked up.
			/// </summary>
			public static ConfiguracionTerritorio ObtenerConfiguracion(int territorio50, string entorno)
            {
                // A null entorno throws at Trim, and the comparison below is case-sensitive, so
                // "pro" is rejected.
                entorno = entorno.Trim();

                if (!entorno.Equals("PRE") && !entorno.Equals("PRO"))
                {
                    throw new NotSupportedException("Entorno no soportado " + entorno);
                }
                // Territory limits depend on the configured system: TicketBai accepts 1 to 3 and
                // VeriFactu only 4, while any other system skips this check.
                if (FACTUCERT._FactuCertConfig._Sistema.Equals((int)Enums.SistemasFacturacionCertificada.TicketBai) && (!territorio50.Equals(1) && !territorio50.Equals(2) && !territorio50.Equals(3)))
                {
                    throw new NotSupportedException(string.Format("Territorio no soportado {0} con sistema {1}", territorio50, FACTUCERT._FactuCertConfig._Sistema));
                }
                else if (FACTUCERT._FactuCertConfig._Sistema.Equals((int)Enums.SistemasFacturacionCertificada.VeriFactu) && (!territorio50.Equals(4)))
                {
                    throw new NotSupportedException(string.Format("Territorio no soportado {0} con sistema {1}", territorio50, FACTUCERT._FactuCertConfig._Sistema));
                }
              
                // Reading _Configuraciones here may trigger the first load.
                if (!_Configuraciones.Any(c => c.Territorio50.Equals(territorio50) && c.Entorno.Equals(entorno)))
                    throw new NotSupportedException(string.Format("Combinación de Territorio {0} y Entorno {1} no encontrada", territorio50, entorno));

                // If several entries share the pair, the first one in JSON order is returned.
                return _Configuraciones.FirstOrDefault(c => c.Territorio50.Equals(territorio50) && c.Entorno.Equals(entorno));
            }
            private static List<ConfiguracionTerritorio> ObtenerConfiguraciones()
            {
                // Remote config first. The database backup is used when the remote answer is blank
                // or does not parse into all of its entries.
                var jsonConfigString = FUNCTIONS._GetConfigFTP(((int)Enums.FTPConfigIndex.FactuCertTerritorioJson).ToString());

                if (!string.IsNullOrWhiteSpace(jsonConfigString))
                {
                    var configuraciones = DeserializarConfiguraciones(jsonConfigString);

                    // The Any check short-circuits, so the second JArray.Parse only runs after the
                    // first parse succeeded; comparing counts catches a partial list left behind
                    // when an entry failed partway through.
                    if (configuraciones.Any() && configuraciones.Count == JArray.Parse(jsonConfigString).Count)
                    {
                        // Only a remote answer whose every entry parsed overwrites the
                        // backup, so bad data never replaces good data.
                        UpdateConfigBackup(jsonConfigString);
                        return configuraciones;
                    }
                    // A partial or empty remote result falls back to the backup and leaves the
                    // stored backup unchanged.
                    jsonConfigString = GetConfigBackup();             
                }
                else
                {
                    jsonConfigString = GetConfigBackup();
                }
                // If the backup is blank too, this returns an empty list.
                return DeserializarConfiguraciones(jsonConfigString);
            }
            /// <summary>
            /// Parses a JSON array into settings in array order. Territorio, Entorno, the three
            /// base URLs, Licencia, Nif, Nombre, Version and the three signature-policy keys are
            /// required: a missing one throws, the exception is logged, and the entries built
            /// before it are still returned. The other keys are optional and are set only when
            /// present.
            /// </summary>
            internal static List<ConfiguracionTerritorio> DeserializarConfiguraciones(string jsonConfigString)
            {
                var configTer = new List<ConfiguracionTerritorio>();

                if (!string.IsNullOrWhiteSpace(jsonConfigString))
                {
                    try
                    {
                        var jsonConfigArray = JArray.Parse(jsonConfigString);
                        foreach (var item in jsonConfigArray)
                        {
                            // Convert.ToInt32 throws on a non-numeric territory, which also ends
                            // parsing through the catch.
                            var Territorio = Convert.ToInt32(item["Territorio"].ToString().TrimEnd());
                            var Entorno = item["Entorno"].ToString().TrimEnd();
                            // A missing Sistema becomes an empty string.
                            var Sistema = item.Value<string>("Sistema") != null ? item["Sistema"].ToString().TrimEnd() : "";
                            var cfg = new ConfiguracionTerritorio(Territorio, Entorno, Sistema);
                            cfg.SetUrlEnvio(item["UrlEnvio"].ToString().TrimEnd());
                            cfg.SetUrlAnulacion(item["UrlAnulacion"].ToString().TrimEnd());
                            cfg.SetUrlQr(item["UrlQr"].ToString().TrimEnd());

                            if (item.Value<string>("UrlSubsanarEnvio") != null)
                            {
                                cfg.SetUrlSubsanarEnvio(item["UrlSubsanarEnvio"].ToString().TrimEnd());
                            }
                            if (item.Value<string>("UrlSubsanarAnulacion") != null)
                            {
                                cfg.SetUrlSubsanarAnulacion(item["UrlSubsanarAnulacion"].ToString().TrimEnd());
                            }
                            if (item.Value<string>("UrlEnviocertificadoSello") != null)
                            {
                                cfg.SetUrlEnvioCertificadoSello (item["UrlEnviocertificadoSello"].ToString().TrimEnd());
                            }
                            cfg.SetLicencia(item["Licencia"].ToString().TrimEnd());
                            cfg.SetNif(item["Nif"].ToString().TrimEnd());
                            cfg.SetNombre(item["Nombre"].ToString().TrimEnd());
                            cfg.SetVersion(item["Version"].ToString().TrimEnd());
                            cfg.SetSigPolicyId_Identifier(item["SigPolicyId_Identifier"].ToString().TrimEnd());
                            cfg.SetSigPolicyId_Description(item["SigPolicyId_Description"].ToString().TrimEnd());
                            cfg.SetSigPolicyHash_DigestValue(item["SigPolicyHash_DigestValue"].ToString().TrimEnd());
                            // Date values are trimmed on both ends, unlike the other fields, which
                            // only lose trailing whitespace.
                            if (item.Value<string>("FechaMensajeActualizacion") != null)
                            {
                                cfg.SetFechaMensajeActualizacion(item["FechaMensajeActualizacion"].ToString().Trim());
                            }
                            if (item.Value<string>("FechaMensajeActualizacion2") != null)
                            {
                                cfg.SetFechaMensajeActualizacion2(item["FechaMensajeActualizacion2"].ToString().Trim());
                            }
                            if (item.Value<string>("FechaActivacionPRO") != null)
                            {
                                cfg.SetFechaActivacionPRO(item["FechaActivacionPRO"].ToString().Trim());
                            }
                            if (item.Value<string>("VFFechaobligadosociedades") != null)
                            {
                                cfg.SetVFFechaobligadosociedades(item["VFFechaobligadosociedades"].ToString().Trim());
                            }
                            if (item.Value<string>("VFFechaobligadoautonomos") != null)
                            {
                                cfg.SetVFFechaobligadoautonomos(item["VFFechaobligadoautonomos"].ToString().Trim());
                            }
                            if (item.Value<string>("FechaMensajeActualizacion7870") != null)
                            {
                                cfg.SetFechaMensajeActualizacion7870(item["FechaMensajeActualizacion7870"].ToString().Trim());
                            }
                            // The key contains a dot, which the indexer reads as a plain property
                            // name, not as a path.
                            if (item.Value<string>("FechaMensajeActualizacion2026.1") != null)
                            {
                                cfg.SetFechaMensajeActualizacion202601(item["FechaMensajeActualizacion2026.1"].ToString().Trim());
                            }
                            if (item.Value<string>("FechaMensajeActualizacion2026.2") != null)
                            {
                                cfg.SetFechaMensajeActualizacion202602(item["FechaMensajeActualizacion2026.2"].ToString().Trim());
                            }
                            if (item.Value<string>("FechaMensajeActualizacion2026.3") != null)
                            {
                                cfg.SetFechaMensajeActualizacion202603(item["FechaMensajeActualizacion2026.3"].ToString().Trim());
                            }
                            configTer.Add(cfg);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged rather than thrown, so callers see a failure only as a
                        // short or empty list.
                        DB.Registrar_Error(ex);
                    }
                }
                return configTer;
            }
            /// <summary>
            /// Copies the identification and signature-policy values from a token, turning each
            /// missing key into an empty string instead of throwing.
            /// </summary>
            private static void AsignarDatosIdentificacion(JToken variable, ConfiguracionTerritorio config)
            {
                config.SetLicencia(variable["Licencia"]?.ToString()?.TrimEnd() ?? "");
                config.SetNif(variable["Nif"]?.ToString()?.TrimEnd() ?? "");
                config.SetNombre(variable["Nombre"]?.ToString()?.TrimEnd() ?? "");
                config.SetVersion(variable["Version"]?.ToString()?.TrimEnd() ?? "");
                config.SetSigPolicyId_Identifier(variable["SigPolicyId_Identifier"]?.ToString()?.TrimEnd() ?? "");
                config.SetSigPolicyId_Description(variable["SigPolicyId_Description"]?.ToString()?.TrimEnd() ?? "");
                config.SetSigPolicyHash_DigestValue(variable["SigPolicyHash_DigestValue"]?.ToString()?.TrimEnd() ?? "");
            }
            /// <summary>
            /// Upserts the raw JSON into the VARIABLE table of COMUNES. The row keyed by the backup
            /// variable name gets its VALOR replaced, or is inserted with TIPO 'C' and VISTA false
            /// when absent. The JSON text is embedded through DB.SQLString.
            /// </summary>
            private static void UpdateConfigBackup(string jsonConfigString)
            {
                var query = "MERGE " + DB.SQLDatabase("COMUNES", "VARIABLE") + " AS Target " + Environment.NewLine +
                    @"  USING (SELECT 'C' AS TIPO, " + DB.SQLString(jsonConfigString) + @" as VALOR, 'TBAI_CFG_TER_BACKUP' AS VARIABLE, CAST(0 as bit) AS VISTA) AS Source "
                    + Environment.NewLine +
                    @"ON (Target.VARIABLE = Source.VARIABLE) " + Environment.NewLine +
                    @"WHEN MATCHED THEN " + Environment.NewLine +
                    @"   UPDATE SET Target.VALOR = Source.VALOR " + Environment.NewLine +
                    @"WHEN NOT MATCHED BY TARGET THEN " + Environment.NewLine +
                    @"   INSERT (TIPO, VALOR, VARIABLE, VISTA) " + Environment.NewLine +
                    @"   VALUES(Source.TIPO, Source.VALOR, Source.VARIABLE, Source.VISTA); ";

				DB.SQLExec(query);
            }
            /// <summary>
            /// Reads VALOR of the backup row; if the lookup yields null, Convert.ToString gives an
            /// empty string, which DeserializarConfiguraciones turns into an empty list.
            /// </summary>
            private static string GetConfigBackup()
            {
                return Convert.ToString(DB.SQLValor("VARIABLE", "VARIABLE", TBAICfgVariable, "VALOR", "COMUNES")).TrimEnd();
            }
        }
    }
}
