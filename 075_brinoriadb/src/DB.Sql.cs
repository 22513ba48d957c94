using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace brinoria.db
{
    /// <summary>
    /// Piezas de texto T-SQL: literales, nombres calificados de tablas y expresiones.
    /// </summary>
    public static partial class DB
    {
        #region Literales
        /// <summary>
        /// Literal SQL de un valor: texto entre comillas con las comillas dobladas, números en
        /// formato invariante sin comillas (un enumerado, por su número: sus columnas son numéricas),
        /// lógicos como 1/0, fechas como 'yyyy-MM-ddTHH:mm:ss' (no depende de SET DATEFORMAT; la fecha
        /// vacía, DateTime.MinValue, como la del programa, 1900-01-01) y null/DBNull como NULL. Con
        /// tnlong &gt; 0 el valor se trata como
        /// texto y se rellena con tcRelleno hasta tnlong caracteres, por la derecha o, con
        /// tlIzquierda, por la izquierda (números de documento alineados a la derecha).
        /// </summary>
        public static string SQLString(object txValor, int tnlong = 0, char tcRelleno = ' ', bool tlIzquierda = false)
        {
            if (txValor == null || txValor is DBNull)
                return "NULL";

            if (txValor is Enum)
                txValor = Convert.ChangeType(txValor, Enum.GetUnderlyingType(txValor.GetType()), CultureInfo.InvariantCulture);

            if (txValor is bool)
                return (bool)txValor ? SQLTrue() : SQLFalse();

            if (txValor is DateTime)
                return "'" + ((DateTime)txValor == DateTime.MinValue ? new DateTime(1900, 1, 1) : (DateTime)txValor).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "'";

            string lcTexto;
            if (EsNumero(txValor))
            {
                lcTexto = Convert.ToString(txValor, CultureInfo.InvariantCulture);
                if (tnlong <= 0)
                    return lcTexto;
            }
            else
            {
                lcTexto = Convert.ToString(txValor, CultureInfo.InvariantCulture);
            }

            if (tnlong > 0 && lcTexto.Length < tnlong)
                lcTexto = tlIzquierda ? lcTexto.PadLeft(tnlong, tcRelleno) : lcTexto.PadRight(tnlong, tcRelleno);

            return "'" + lcTexto.Replace("'", "''") + "'";
        }

        /// <summary>Como SQLString; T_Texto fuerza a tratar el valor como texto.</summary>
        public static string SQLString(object txValor, SQLType teTipo, char tcRelleno = ' ')
        {
            if (teTipo == SQLType.T_Texto && txValor != null && !(txValor is DBNull))
                return "'" + Convert.ToString(txValor, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            return SQLString(txValor, 0, tcRelleno);
        }

        /// <summary>Como SQLString; con IfNullIsEmpty un valor nulo da '' en lugar de NULL.</summary>
        public static string SQLString(object txValor, SQLStringType teTipo, char tcRelleno = ' ', bool tlIzquierda = false)
        {
            if (teTipo == SQLStringType.IfNullIsEmpty && (txValor == null || txValor is DBNull))
                return "''";
            return SQLString(txValor, 0, tcRelleno, tlIzquierda);
        }

        /// <summary>Como SQLString; BitField escribe el valor como 1/0.</summary>
        public static string SQLString(object txValor, EnumDBFieldTypes teTipo, char tcRelleno = ' ', bool tlIzquierda = false)
        {
            if (teTipo == EnumDBFieldTypes.BitField && txValor != null && !(txValor is DBNull))
                return Convert.ToBoolean(txValor) ? SQLTrue() : SQLFalse();
            return SQLString(txValor, 0, tcRelleno, tlIzquierda);
        }

        private static bool EsNumero(object txValor)
        {
            return txValor is int || txValor is long || txValor is short || txValor is byte || txValor is sbyte
                || txValor is uint || txValor is ulong || txValor is ushort
                || txValor is decimal || txValor is double || txValor is float;
        }

        public static string SQLTrue()
        {
            return "1";
        }

        public static string SQLFalse()
        {
            return "0";
        }
        #endregion

        #region Nombres de bases de datos y tablas
        /// <summary>
        /// Nombre calificado de una tabla a partir del alias lógico de su base de datos ("GESTION",
        /// "COMUNES", "ZALLAVIASYS", un módulo o un ejercicio "2024"): "[bd].dbo.tabla". Un nombre que
        /// no es alias se toma como nombre real de base de datos. Un alias de ejercicio relativo
        /// ("GESTION-1", o "GESTION--1" el siguiente) que la sesión no tiene da "" (no existe ese ejercicio).
        /// </summary>
        public static string SQLDatabase(string tcDatabase, string tcTabla)
        {
            return SQLDatabase(tcDatabase, tcTabla, false);
        }

        /// <summary>Con tlSys la tabla se busca en el esquema sys de la base de datos.</summary>
        public static string SQLDatabase(string tcDatabase, string tcTabla, bool tlSys = false)
        {
            string lcPrefijo = _PrefijoAlias(tcDatabase);
            if (string.IsNullOrEmpty(lcPrefijo))
                return "";
            if (tlSys)
                lcPrefijo = Regex.Replace(lcPrefijo, @"\.dbo\.$", ".sys.", RegexOptions.IgnoreCase);
            return lcPrefijo + (tcTabla ?? "").Trim();
        }

        /// <summary>
        /// Nombre calificado de una tabla buscando su base de datos entre GESTION y COMUNES; la que no
        /// está en ellas (una tabla de trabajo que aún no existe) se toma de GESTION.
        /// </summary>
        public static string SQLDatabase(string tcTabla)
        {
            foreach (string lcAlias in new[] { "GESTION", "COMUNES", "ZALLAVIASYS" })
            {
                if (_oAliasDB.ContainsKey(lcAlias) && _DBsInformationSchema(lcAlias)._ExisteTabla(tcTabla))
                    return SQLDatabase(lcAlias, tcTabla);
            }
            return SQLDatabase("GESTION", tcTabla);
        }

        /// <summary>Nombre calificado con un nombre real de base de datos: "[bd].dbo.tabla".</summary>
        public static string SQLDatabaseReal(string tcDatabaseReal, string tcTabla)
        {
            return "[" + (tcDatabaseReal ?? "").Trim() + "].dbo." + (tcTabla ?? "").Trim();
        }

        /// <summary>Nombre real de la base de datos de un alias ("GESTION" -> "2024XX").</summary>
        public static string SQLDatabaseActual(string tcDatabase)
        {
            return _NombreReal(_PrefijoAlias(tcDatabase));
        }

        /// <summary>Alias lógico de la base de datos de gestión.</summary>
        public static string SQLBaseGestion()
        {
            return "GESTION";
        }

        /// <summary>Nombre físico de una tabla lógica (coinciden).</summary>
        public static string SQLTables(string tcTabla)
        {
            return tcTabla;
        }

        /// <summary>Prefijo "[bd].dbo." de un alias, o "" si es un alias de ejercicio que no hay.</summary>
        internal static string _PrefijoAlias(string tcDatabase)
        {
            string lcDb = (tcDatabase ?? "").Trim();
            // No alias: the statement is for several fiscal years and SQLExecEjer/SQLPivotEjer put
            // each year's database in place of this one.
            if (lcDb.Length == 0)
                return "[" + _cMultiplesEjercicios + "].dbo.";
            string lcPrefijo;
            if (_oAliasDB.TryGetValue(lcDb.ToUpper(), out lcPrefijo) || _oAliasDB.TryGetValue(lcDb.ToLower(), out lcPrefijo)
                || _oAliasDBEjer.TryGetValue(lcDb, out lcPrefijo))
                return lcPrefijo;
            // "GESTION--n": the year n after the default one.
            Match loSiguiente = Regex.Match(lcDb, @"^GESTION--(\d+)$", RegexOptions.IgnoreCase);
            int lnEjercicio;
            if (loSiguiente.Success && int.TryParse(Ejercicio_EW, out lnEjercicio)
                && _oAliasDBEjer.TryGetValue((lnEjercicio + int.Parse(loSiguiente.Groups[1].Value)).ToString(CultureInfo.InvariantCulture), out lcPrefijo))
                return lcPrefijo;
            if (Regex.IsMatch(lcDb, @"^GESTION\s*[-+]\s*-?\d+$", RegexOptions.IgnoreCase))
                return "";
            if (lcDb.StartsWith("[") && lcDb.EndsWith("."))
                return lcDb;
            return "[" + lcDb.Trim('[', ']') + "].dbo.";
        }

        /// <summary>"[bd].dbo." -> "bd".</summary>
        internal static string _NombreReal(string tcPrefijo)
        {
            if (string.IsNullOrEmpty(tcPrefijo))
                return "";
            string lcNombre = tcPrefijo.Trim();
            int lnPunto = lcNombre.IndexOf("].", StringComparison.Ordinal);
            if (lnPunto > 0)
                lcNombre = lcNombre.Substring(0, lnPunto + 1);
            return lcNombre.Trim('[', ']', '.');
        }

        /// <summary>
        /// Traduce la sintaxis "ALIAS!TABLA" (p. ej. "COMUNES!USUARIOS") al nombre calificado real
        /// con los alias dados (por defecto los de la sesión), fuera de los textos entre comillas.
        /// </summary>
        internal static string _TraducirAlias(string tcSql, Func<string, string> toPrefijo = null)
        {
            if (string.IsNullOrEmpty(tcSql) || tcSql.IndexOf('!') < 0)
                return tcSql;
            Func<string, string> loPrefijo = toPrefijo ?? _PrefijoAlias;
            return Regex.Replace(tcSql, @"'(?:[^']|'')*'|\b([A-Za-z_][A-Za-z0-9_\-]*)!([A-Za-z_][A-Za-z0-9_]*)", m =>
            {
                if (!m.Groups[1].Success)
                    return m.Value;
                string lcPrefijo = loPrefijo(m.Groups[1].Value);
                return string.IsNullOrEmpty(lcPrefijo) ? m.Value : lcPrefijo + m.Groups[2].Value;
            });
        }
        #endregion

        #region Expresiones
        /// <summary>CASE WHEN condición THEN cierto ELSE falso END.</summary>
        public static string SQLIif(string tcExpreVerif, string tcExpreCierta, string tcExpreFalse)
        {
            return "CASE WHEN " + tcExpreVerif + " THEN " + tcExpreCierta + " ELSE " + tcExpreFalse + " END";
        }

        /// <summary>ISNULL(expresión, valor); un valor de texto va tal cual, otro tipo como literal.</summary>
        public static string SQLNvl(string tcExpresion, object txValor)
        {
            string lcValor = txValor is string ? (string)txValor : SQLString(txValor);
            return "ISNULL(" + tcExpresion + ", " + lcValor + ")";
        }

        /// <summary>ISNULL(expresión, 0): una suma o un importe sin filas vale cero.</summary>
        public static string SQLNvl(string tcExpresion)
        {
            return SQLNvl(tcExpresion, 0);
        }

        /// <summary>Condición: la expresión no es nula ni está vacía.</summary>
        public static string SQLNotNullNotEmpty(string tcExpresion)
        {
            return "(" + tcExpresion + " IS NOT NULL AND LTRIM(RTRIM(" + tcExpresion + ")) <> '')";
        }

        /// <summary>Condición: la expresión es nula.</summary>
        public static string _DBIsnull(string tcExpresion)
        {
            return "(" + tcExpresion + " IS NULL)";
        }

        /// <summary>CASE campo WHEN clave THEN valor ... ELSE otro END; claves y valores van tal cual.</summary>
        public static string SQLCase(string tcCampo, Dictionary<string, string> tdicCasos, string tcElse)
        {
            string lcCase = "CASE " + tcCampo;
            foreach (KeyValuePair<string, string> loCaso in tdicCasos)
                lcCase += " WHEN " + loCaso.Key + " THEN " + loCaso.Value;
            return lcCase + " ELSE " + tcElse + " END";
        }

        public static string SQLBit(string tcExpresion)
        {
            return "CAST(" + tcExpresion + " AS bit)";
        }

        public static string SQLRound(string tcExpresion, int tnDecimales)
        {
            return "ROUND(" + tcExpresion + ", " + tnDecimales.ToString(CultureInfo.InvariantCulture) + ")";
        }

        public static string SQLAbs(string tcExpresion)
        {
            return "ABS(" + tcExpresion + ")";
        }

        public static string SQLAlltrim(string tcExpresion)
        {
            return "LTRIM(RTRIM(" + tcExpresion + "))";
        }

        /// <summary>Texto de la expresión alineado a la derecha en tnLongitud caracteres.</summary>
        public static string SQLPadl(string tcExpresion, int tnLongitud, char tcRelleno = ' ')
        {
            string lcLong = tnLongitud.ToString(CultureInfo.InvariantCulture);
            return "RIGHT(REPLICATE(" + SQLString(tcRelleno.ToString()) + ", " + lcLong + ") + " + tcExpresion + ", " + lcLong + ")";
        }

        public static string SQLInner(string tcTabla, string tcCondicion)
        {
            return " INNER JOIN " + tcTabla + " ON " + tcCondicion + " ";
        }

        public static string SQLLeft(string tcTabla, string tcCondicion)
        {
            return " LEFT JOIN " + tcTabla + " ON " + tcCondicion + " ";
        }

        /// <summary>
        /// Marca que se deja tras una condición de unión donde el origen pedía admitir nulos; en
        /// SQL Server un LEFT/INNER JOIN ya los trata, así que no añade texto.
        /// </summary>
        public static string SQLSetNull()
        {
            return "";
        }

        /// <summary>Código tal como se guarda (sin espacios a la derecha); de un objeto (la empresa), su _Codigo.</summary>
        public static string _Codigo(object txCodigo)
        {
            System.Reflection.PropertyInfo loCodigo = txCodigo?.GetType().GetProperty("_Codigo");
            return Convert.ToString(loCodigo != null ? loCodigo.GetValue(txCodigo, null) : txCodigo).TrimEnd();
        }

        private static readonly string[] _aPalabrasReservadas =
        {
            "INSERT", "UPDATE", "DELETE", "DROP", "TRUNCATE", "ALTER", "CREATE", "EXEC", "EXECUTE", "MERGE",
            "GRANT", "REVOKE", "SHUTDOWN", "DBCC", "BACKUP", "RESTORE", "XP_", "SP_", ";", "--", "/*"
        };

        /// <summary>
        /// True si el texto (un filtro o código que se va a pegar en una sentencia) contiene órdenes
        /// que modifican datos o estructura, separadores de sentencia o comentarios.
        /// </summary>
        public static bool _Contiene_Palabras_Reservadas(string tcTexto)
        {
            if (string.IsNullOrWhiteSpace(tcTexto))
                return false;
            string lcTexto = tcTexto.ToUpperInvariant();
            foreach (string lcPalabra in _aPalabrasReservadas)
            {
                if (char.IsLetter(lcPalabra[0]))
                {
                    string lcPatron = lcPalabra.EndsWith("_") ? @"\b" + Regex.Escape(lcPalabra) : @"\b" + Regex.Escape(lcPalabra) + @"\b";
                    if (Regex.IsMatch(lcTexto, lcPatron))
                        return true;
                }
                else if (lcTexto.Contains(lcPalabra))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
