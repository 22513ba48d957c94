/*
 * Looks up or creates postal codes, and resolves currency codes and exchange rates, in the GESTION
 * tables of the database at S50AppPath. Each method builds SQL text with values passed through
 * EscaparValorSql and reads a single value through GetDBQueryValue. The currency methods first
 * match the ISO column and then retry on ABREV. The postal-code method removes its lookup text
 * from _cacheDbQueries after inserting, so the same query text is not answered from that cache
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Dynamic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Data;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Engine;

namespace Sage.Data.Exchange.TordeTix
{
    public abstract partial class VerbBase : DbVerbImplementation
    {
        #region GESTIONAR CODIGO POSTAL


        /// <summary>
        /// Inserts a row only when the POBLACION lookup comes back null or whitespace, filling the
        /// fixed columns with constants and both timestamps with GETDATE(). It always returns the
        /// codigoPostal it was given, whether or not a row was inserted.
        /// </summary>
        protected string GestionarCodigoPostalS50 (string S50AppPath, string codigoPostal, string poblacion, string provincia)
        {
            string sqlNormal = "SELECT [POBLACION] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "codPos") + " WHERE [CODIGO] = '" + EscaparValorSql(codigoPostal) + "'";

            string existeCP = GetDBQueryValue(S50AppPath, sqlNormal, true);
            if (string.IsNullOrWhiteSpace(existeCP))
            {
                TordeTixDebugWritter.WriteDebugLine("No se encontró codigo postal " + codigoPostal + ". Insertando");
                string insertSQLCartera = "INSERT INTO " +
                                     GetDBGetQualifiedTableName(S50AppPath, "GESTION", "codPos") +
                                     "(CODIGO, POBLACION, PROVINCIA, LINEA, VISTA, CPOSTALM, LONGI, LATI, POBLACERP, PROVINERP, CREATED, MODIFIED) VALUES ( " +
                                     "'" + EscaparValorSql(codigoPostal) + "', " +
                                     "'" + EscaparValorSql(poblacion == null ? "" : poblacion) + "', " +
                                     "'" + EscaparValorSql(provincia == null ? "" : provincia) + "', " +
                                     "'00000', 0, '', '', '', '', '', GETDATE(), GETDATE())";

                ExecuteDBCommand(S50AppPath, insertSQLCartera);
                // The lookup text is the cache key, so dropping it stops a later call from getting
                // the earlier empty result.
                _cacheDbQueries.Remove(sqlNormal);
            }

            return codigoPostal;
        }

        #endregion

        #region GESTION DIVISAS

        /// <summary>
        /// With forceEuroIfFail true, a divisa that matches neither ISO nor ABREV yields "000".
        /// With it false, the result is null. A found code is trimmed, so "001 " becomes "001".
        /// </summary>
        protected string GetCodigoDivisaS50 (string S50AppPath, string divisa, bool forceEuroIfFail = true)
        {
            string queryNormal = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "moneda") + " WHERE [ISO] = '" + EscaparValorSql(divisa) + "'";
            string codigoDivisa = GetDBQueryValue(S50AppPath, queryNormal, true);
            if (string.IsNullOrWhiteSpace(codigoDivisa))
            {
                queryNormal = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "moneda") + " WHERE [ABREV] = '" + EscaparValorSql(divisa) + "'";
                codigoDivisa = GetDBQueryValue(S50AppPath, queryNormal, true);
            }

            if (forceEuroIfFail)
            {
                if (!string.IsNullOrWhiteSpace(codigoDivisa))
                {
                    return codigoDivisa.Trim();
                }
                return "000";
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(codigoDivisa))
                {
                    return codigoDivisa.Trim();
                }
                return null;
            }
        }

        /// <summary>
        /// Joins rates to currencies on CODIGO and takes the row with the latest FECHA. It matches
        /// on ISO first, then on ABREV.
        /// </summary>
        protected string GetCambioDivisaS50 (string S50AppPath, string divisa, bool forceReturnValue = true)
        {
            string queryNormal = "SELECT TOP 1 [COTIZA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "cotiza") + " C INNER JOIN " +
                                 GetDBGetQualifiedTableName(S50AppPath, "GESTION", "moneda") + " M ON C.CODIGO = M.CODIGO WHERE [ISO] = '" + EscaparValorSql(divisa) + "' ORDER BY C.FECHA DESC";
            string cambio = GetDBQueryValue(S50AppPath, queryNormal, true);
            if (string.IsNullOrWhiteSpace(cambio))
            {
                queryNormal = "SELECT TOP 1 [COTIZA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "cotiza") + " C INNER JOIN " +
                              GetDBGetQualifiedTableName(S50AppPath, "GESTION", "moneda") + " M ON C.CODIGO = M.CODIGO WHERE [ABREV] = '" + EscaparValorSql(divisa) + "' ORDER BY C.FECHA DESC";
                cambio = GetDBQueryValue(S50AppPath, queryNormal, true);
            }

            if (forceReturnValue)
            {
                if (!string.IsNullOrWhiteSpace(cambio))
                {
                    // The decimal comma becomes a dot, so "1,0850 " is returned as "1.0850".
                    return cambio.Trim().Replace(',', '.');
                }
                // When forceReturnValue is true and no rate is found, "1" is returned.
                return "1";
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(cambio))
                {
                    return cambio.Trim().Replace(',', '.');
                }
                // Here cambio is null or whitespace, and it is returned as read.
                return cambio;
            }
        }

        #endregion

    }
}
