// Written from its callers (LibroBase, ReiniciarEstadoSII): reads back, from a batch of SQL the
// program built itself, the UPDATE statements on one table, so the same change can be reviewed on
// the previous fiscal year (CONTABILIDAD._RevisarActualizRegIvaEjerAnterior takes the SET and
// WHERE parts without their keywords).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CallaBex.S50.Modelos
{
    public static class SqlUpdateExtractor
    {
        public class UpdateStatementResult
        {
            public string SetClause { get; set; }
            public string WhereClause { get; set; }
        }

        private static readonly Regex _oUpdate = new Regex(@"^\s*UPDATE\s+(?<tabla>\S+)\s+SET\s+(?<set>.*?)\s+WHERE\s+(?<where>.*?)\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// The statements are split at each ';' outside quoted text (a description may hold one).
        /// The table matches by its last dotted part with the brackets removed, whatever database
        /// qualifies it; statements on other tables, and UPDATEs with no WHERE, are left out.
        /// </summary>
        public static List<UpdateStatementResult> ExtractUpdateStatements(string tcSql, string tcTabla)
        {
            List<UpdateStatementResult> loResult = new List<UpdateStatementResult>();
            if (string.IsNullOrWhiteSpace(tcSql) || string.IsNullOrWhiteSpace(tcTabla))
            {
                return loResult;
            }

            foreach (string lcSentencia in Regex.Split(tcSql, ";(?=(?:[^']*'[^']*')*[^']*$)"))
            {
                Match loMatch = _oUpdate.Match(lcSentencia);
                if (!loMatch.Success)
                {
                    continue;
                }

                string lcTabla = loMatch.Groups["tabla"].Value;
                lcTabla = lcTabla.Substring(lcTabla.LastIndexOf('.') + 1).Replace("[", "").Replace("]", "");
                if (!string.Equals(lcTabla.Trim(), tcTabla.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                loResult.Add(new UpdateStatementResult
                {
                    SetClause = loMatch.Groups["set"].Value.Trim(),
                    WhereClause = loMatch.Groups["where"].Value.Trim()
                });
            }

            return loResult;
        }
    }
}
