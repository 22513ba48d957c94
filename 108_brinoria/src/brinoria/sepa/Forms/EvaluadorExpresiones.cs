/*
 * Turns a text expression into its final value. The expression's [name.field] references, global
 * variables, string joins, STRTRAN(...) calls and VALOR(...) lookups are replaced in place, one
 * pass after another. Field references are looked up in each object of _Entornos in list order,
 * and the first non-null value wins. Globals come from EW_GLOBAL, and VALOR calls run queries
 * through DB. Every step returns the rewritten string, so the order of the steps in _Evaluar
 * decides what each later step sees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using brinoria.db;
using brinoria.@global;

namespace brinoria.sepa.Forms
{
    public class EvaluadorExpresiones
    {
        /// <summary>
        /// Each entry may be a DataSet, a Dictionary&lt;string, Dictionary&lt;string,
        /// object&gt;&gt; keyed by lower-case table and field names, or any other object read by
        /// reflection. It must be assigned before _Evaluar gets an expression with brackets or
        /// braces, because FieldsAndProperties iterates it without a null check.
        /// </summary>
        public List<object> _Entornos; //Tipos de entrono Dataset and Object
        /// <summary>
        /// Only GetFieldValue writes to this, by appending exception messages to it. Nothing shown
        /// here clears it, so messages from earlier calls stay in it.
        /// </summary>
        public string _Error_Message { get; set; }

        #region Métodos Públicos

        /// <summary>
        /// Expressions without [ or { are not evaluated. They only get their double quotes turned
        /// into single quotes, and then every quote is removed, so "'x'" returns x.
        /// </summary>
        public string _Evaluar(string expresion)
        {
            //normalizamos comillas sencillas y dobles
            expresion = expresion.Replace("\"", "'");
            // The order of the steps below matters. StrTran finds its arguments by their single
            // quotes, so the quotes must survive until after it runs. Valor parses arguments
            // separated by commas and expects them without quotes.
            if (expresion.Contains("[") || expresion.Contains("{"))
            {
                //eliminamos los paréntesis o cualquier otra marca
                expresion = expresion.Replace("[", "").Replace("]", "");
                expresion = expresion.Replace("{", "").Replace("}", "");

                //Atributos y 
                expresion = FieldsAndProperties(expresion);

                //Valores Globales
                expresion = ValoresGlobal(expresion);

                //Concatenar cadena
                expresion = ConcatenarCadenas(expresion);

                //Convertir caracteres al valor preestablecido
                expresion = StrTran(expresion);

                //Eliminamos las comas para la expresión Valor()
                expresion = expresion.Replace("'", "").Trim();

                //Query directo en las tabla comunes
                expresion = Valor(expresion);

            }

            //Eliminamos las comas dejadas por el concat
            expresion = expresion.Replace("'", "").Trim();

            return expresion;
        }

        #endregion

        #region Evaluar Entrono

        private string FieldsAndProperties(string expresion)
        {
            //Evaluar si la expresión tiene alguna propiedad
            for (Match match = Regex.Match(expresion, @"((?:[a-z][_a-z\.\d\-]+)\.(?:[a-z][a-z\-]+))(?![\w\.])", RegexOptions.IgnoreCase); match.Success; match = match.NextMatch())
            {
                string tabla = "";
                string campo = "";

                // Splits the match into runs of letters, digits and underscores, and keeps the
                // first two runs. For a_b.c.nombre, tabla is a_b and campo is c, so any later
                // segments are ignored.
                Match re = Regex.Match(match.Value, "[A-Z_0-9]+", RegexOptions.IgnoreCase);
                tabla = re.Value;
                campo = re.NextMatch().Value;

                if (!string.IsNullOrWhiteSpace(campo))
                {
                    //Iterar Entornos
                    object resultado = null;

                    // The search stops at the first environment that gives a non-null value. An
                    // environment listed earlier therefore shadows the same table and field in a
                    // later one.
                    foreach (object entorno in this._Entornos)
                    {

                        if (entorno is System.Data.DataSet)
                        {
                            resultado = GetFieldValue((DataSet)entorno, tabla, campo);

                        }
                        else if (entorno is Dictionary<string, Dictionary<string, object>>)
                        {
                            Dictionary<string, object> fields = null;

                            ((Dictionary<string, Dictionary<string, object>>)entorno).TryGetValue(tabla.ToLower().Trim(),out fields);

                            if (fields != null && fields.Count > 0)
                            {
                                fields.TryGetValue(campo.ToLower().Trim(), out resultado);
                            }
                        }
                        else
                        {
                            resultado = GetPropertyValue(entorno, tabla, campo);
                        }

                        if (resultado != null)
                        {
                            break;
                        }
                    }

                    // Replace swaps every occurrence of the matched text. Unresolved references
                    // stay in the expression as written.
                    if (resultado != null)
                    {
                        expresion = expresion.Replace(match.Value, DB.SQLString(resultado, 0, ' ', false));
                    }
                }
            }

            return expresion;
        }

        /// <summary>
        /// Deteminar si hay un valor global definido en la expresión
        /// </summary>
        /// <param name="expresion"></param>
        /// <returns></returns>
        private string ValoresGlobal(string expresion)
        {
            //Expresion para evalua la existencia de una propiedad
            string p0 = "(w)";
            // Together the four groups match a w, one letter, an underscore and at least two
            // letters, for example wx_abc. Every match is passed as-is to EW_GLOBAL._GetVariable.
            string p1 = "([a-z])";
            string p2 = "(_)";// -> Este _ es el separador de inicial _ para el campo
            string p3 = "((?:[a-z][a-z]+))"; //-> Es una cadena 

            // Each match is replaced by the variable's value after formatting with DB.SQLString.
            // The oValor.ToString() call runs before the null check on valor.
            for (Match match = Regex.Match(expresion, p0 + p1 + p2 + p3, RegexOptions.IgnoreCase | RegexOptions.Singleline); match.Success; match = match.NextMatch())
            {
                object oValor = EW_GLOBAL._GetVariable(match.Value);
                string valor = DB.SQLString(oValor.ToString(), 0, ' ', false);
                if (valor != null)
                {
                    expresion = expresion.Replace(match.Value, valor);
                }
            }

            return expresion;
        }

        /// <summary>
        /// Indica que hay una concatenación de cadena, por lo tanto en lugar del "+" ponemos la coma ",".
        /// </summary>
        /// <param name="expresion"></param>
        /// <returns></returns>
        private string ConcatenarCadenas(string expresion)
        {
            // The five groups match a closing quote, spaces, a plus sign, spaces and an opening
            // quote. In 'a' + 'b' the text ' + ' is removed, which leaves 'ab'.
            string default0 = "(')";
            string default1 = "(\\s+)";
            string default2 = "(\\+)";
            string default3 = "(\\s+)";
            string default4 = "(')";

            //Expresion regular de concatenación
            Regex regExp = new Regex(default0 + default1 + default2 + default3 + default4, RegexOptions.IgnoreCase | RegexOptions.Singleline);

            Match match = regExp.Match(expresion);

            // Only the first match is used. Replace then removes every identical occurrence of
            // that text, but a join written with different spacing, such as '  +  ', stays in
            // place.
            if (match.Success)
            {
                expresion = expresion.Replace(match.Value, "");
                match = match.NextMatch();
            }

            return expresion;
        }

        /// <summary>
        /// Sustituir los caracteres por los preestablecidos
        /// </summary>
        /// <param name="expresion"></param>
        /// <returns></returns>
        private string StrTran(string expresion)
        {
            // Rewrites STRTRAN('text','find','repl') into the text with find replaced by repl,
            // keeping its quotes. The loop runs until no STRTRAN is left. Positions are taken from
            // the upper-cased copy, which assumes upper-casing keeps the string length.
            while (expresion.ToUpper().Contains("STRTRAN"))
            {
                //Constculir cadena función mal estructurado
                //Posición de la expresión de la funcion
                int indice = 0;
                indice = expresion.ToUpper().IndexOf("STRTRAN");
                indice = expresion.ToUpper().IndexOf("(", indice + 1);
                //Es el inicio de la de la expresión
                indice = expresion.ToUpper().IndexOf("'", indice + 1);

                //Contruir cadena: Posición del campo
                int indice2 = 0;
                // campo runs from the opening quote through the closing quote, so it keeps both
                // quotes. With STRTRAN('abc','b','x'), campo is 'abc', cadenaBuscar is b,
                // cadenaReemplazo is x, and resultado is 'axc'.
                indice2 = expresion.ToUpper().IndexOf("'", indice + 1);
                indice2++;
                //Es el fin de la de la expresión
                string campo = expresion.Substring(indice, indice2 - indice);

                //Contruir cadena: Posición de la cadena buscada
                indice = expresion.ToUpper().IndexOf("'", indice2 + 1);
                indice2 = expresion.ToUpper().IndexOf("'", indice + 1);
                string cadenaBuscar = expresion.Substring(indice + 1, indice2 - 1 - indice);

                //Contruir cadena: Posición de la cadena buscada
                indice = expresion.ToUpper().IndexOf("'", indice2 + 1);
                indice2 = expresion.ToUpper().IndexOf("'", indice + 1);
                string cadenaReemplazo = expresion.Substring(indice + 1, indice2 - 1 - indice);

                //Crear la expresión
                string resultado = campo.Replace(cadenaBuscar, cadenaReemplazo);

                indice = expresion.ToUpper().IndexOf("STRTRAN");
                // The replaced span runs from STRTRAN to the first ) after the last argument's
                // closing quote. Replace swaps every identical copy of that call at once.
                indice2 = expresion.ToUpper().IndexOf(")",indice2+1);
                expresion = expresion.Replace(expresion.Substring(indice, indice2 - indice + 1), resultado);

            }
            
            
            return expresion;
        }

        /// <summary>
        /// Ejecuta una consulta directa a las tabla comunes
        /// </summary>
        /// <param name="expresion"></param>
        /// <returns></returns>
        private string Valor(string expresion)
        {
            // Spaces next to parentheses and commas are removed first, so that the comma search
            // below splits the arguments cleanly.
            expresion = expresion.Replace("( ", "(");
            expresion = expresion.Replace(" (", "(");
            expresion = expresion.Replace(" ,", ",");
            expresion = expresion.Replace(", ", ",");
            while (expresion.ToUpper().Contains("VALOR("))
            {
                //Constculir cadena función mal estructurado
                //Posición de la expresión de la funcion
                //VALOR(OPCIONES,TITULO,OPRAZ,IDOPCI,GESTION)
                string BBDD = "GESTION";
                string aliasBBDD = "";
                int indice = 0;
                // The call reads as VALOR(tabla,campo,odbc,donde[,GESTION|COMUNES]). The first
                // three arguments end at commas, and the rest of the text up to ) becomes donde.
                indice = expresion.ToUpper().IndexOf("VALOR(");
                indice = expresion.ToUpper().IndexOf("(", indice + 1);
                indice++;

                int indice2 = 0;
                indice2 = expresion.ToUpper().IndexOf(",", indice);
                string tabla = expresion.Substring(indice, indice2 - indice).Replace("'", "");

                indice = indice2;
                indice2 = expresion.ToUpper().IndexOf(",", indice + 1);
                string campo = expresion.Substring(indice + 1, indice2 - 1 - indice).Replace("'", "");

                indice = indice2;
                indice2 = expresion.ToUpper().IndexOf(",", indice + 1);
                string odbc = expresion.Substring(indice + 1, indice2 - 1 - indice);

                indice = indice2;
                indice2 = expresion.ToUpper().IndexOf(")", indice + 1);

                string donde = expresion.Substring(indice + 1, indice2 - 1 - indice).Replace("'", "");
                // For VALOR(T,C,O,X=1,COMUNES), donde starts as X=1,COMUNES. It then becomes X=1,
                // with BBDD set to COMUNES. Without a suffix, BBDD stays GESTION.
                if (donde.Contains(",GESTION"))
                {
                    BBDD = "GESTION";
                    donde = donde.Replace(",GESTION", "");
                }
                else if (donde.Contains(",COMUNES"))
                {
                    BBDD = "COMUNES";
                    donde = donde.Replace(",COMUNES", "");
                }


                // The alias stored for BBDD has its brackets and the ].dbo. suffix removed to give
                // the database name that SQLExisteTabla expects. This assumes that _oAliasDB holds
                // an entry for BBDD.
                DB._oAliasDB.TryGetValue(BBDD, out aliasBBDD);
                aliasBBDD = aliasBBDD.Replace("[", "").Replace("].dbo.", "");

                //Empezamos por la GESTION y si no existe la tabla, establecemos a COMUNES
                if (!DB.SQLExisteTabla(tabla, aliasBBDD))
                {
                    BBDD = "COMUNES";
                }

                // The whole VALOR(...) text, from its name through the closing ), is replaced by
                // the query result as text.
                string resultado = DB.SQLValor(tabla, campo, odbc, donde, BBDD).ToString();

                indice = expresion.ToUpper().IndexOf("VALOR(");
                expresion = expresion.Replace(expresion.Substring(indice, indice2 - indice + 1), resultado);

            }
            return expresion;
        }

        /// <summary>
        /// Devuelve el valor del campo de una tabla.
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="tabla"></param>
        /// <param name="campo"></param>
        /// <returns></returns>
        private object GetFieldValue(DataSet dataset, string tabla, string campo)
        {
            Object resultado = null;
            // Returns null when the DataSet has no such table, which lets FieldsAndProperties go
            // on to the next environment.
            if (dataset.Tables.Contains(tabla))
            {
                try
                {
                    // Only the first row is read. A table without rows or without the column
                    // throws, and that failure is handled by the outer catch.
                    resultado = Convert.ToString(dataset.Tables[tabla].Rows[0][campo]);
                    try
                    {
                        // Values that parse as dates become yyyy-MM-dd. Any other value throws
                        // here, is recorded through DB.Registrar_Error, and is kept as its text.
                        resultado = Convert.ToDateTime(resultado).ToString("yyyy-MM-dd");
                    }
                    catch (Exception exFecha)
                    {
                        DB.Registrar_Error(exFecha);
                        //no es fecha, tratar normal
                    }
                    resultado = DB.SQLString(resultado, 0, ' ', false).Trim();
                }
                catch (Exception ex) {
                    DB.Registrar_Error(ex);
                    _Error_Message += ex.Message;
                    // An empty string is not null, so after a failure the search over environments
                    // stops. The reference is then replaced by the formatted empty value.
                    resultado = "";
                }

            }

            return resultado;
        }

        /// <summary>
        /// Obtiene el valor de las propiedades de un nodo
        /// </summary>
        /// <param name="objeto"></param>
        /// <param name="tabla"></param>
        /// <param name="campo"></param>
        /// <returns></returns>
        private object GetPropertyValue(object objeto, string tabla, string campo)
        {
            object valor = null;

            //Propiedaes
            foreach (var item in objeto.GetType().GetProperties())
            {
                // tabla is not used here. The first public property whose name equals campo, or _
                // followed by campo, ignoring case, gives the value.
                if (item.Name.ToUpper() == campo.ToUpper() || item.Name.ToUpper() == "_" + campo.ToUpper())
                {
                    valor = item.GetValue(objeto, null);
                    break;
                }
            }

            return valor;
        }

        #endregion

        #region Contrucción de expresiones

        /// <summary>
        /// Deteminar la palabra sin el paréntesis final
        /// </summary>
        /// <param name="expresion">Texto que queremos evaluar</param>
        /// <param name="expinicial">IndexOf de la palabra en mayúscula para delimitar la palabra</param>
        /// <param name="reverse">Indicar para limitar desde el final</param>
        /// <returns></returns>
        private string GetCompleteWord(string expresion, string expinicial, bool reverse = false)
        {
            // expinicial is compared against the upper-cased text, so it only matches when given
            // in upper case. For abc(def) and ABC(, the scan starts at the ( and returns def.
            string palabra = "";
            int posicion = expresion.ToUpper().IndexOf(expinicial);
            if (posicion > -1)
            {
                int pos = (posicion + expinicial.Length) - 1;
                palabra = GetCompleteWord(expresion, pos, reverse);
            }
            return palabra;
        }

        /// <summary>
        /// Obtinen la palabra delante del paréntesis
        /// </summary>
        /// <param name="expresion">Texto que queremos evaluar</param>
        /// <param name="posicion">Posición dentro del string para delimitar la palabra</param>
        /// <param name="reverse">Hacía la izquierda</param>
        /// <returns></returns>
        private string GetCompleteWord(string expresion, int posicion, bool reverse = false)
        {

            // The character at the starting position is never included. The scan moves one step
            // first, then collects letters, digits and underscores until it reaches any other
            // character or either end of the string. In reverse mode the characters are added at
            // the front, so the word keeps its reading order.
            string palabra = "";
            do
            {
                //desplazamiento
                if (reverse)
                {
                    posicion--;
                }
                else
                {
                    posicion++;
                }

                //tratamiento de la letra x la derecha
                char[] caracter = expresion.ToCharArray(posicion, 1);
                //es solo alfanúmerico o _ termina la palabra
                if (!Char.IsLetterOrDigit(caracter[0]) & caracter[0] != '_')
                {
                    break; //si no es alfanumerico ya no seguimos deslplazandonos
                }

                if (reverse)
                {
                    palabra = caracter[0].ToString() + palabra;
                }
                else
                {
                    palabra = palabra + caracter[0].ToString();
                }

            } while (posicion > 0 && posicion < expresion.Length - 1);


            return palabra;
        }
        #endregion
    }
}
