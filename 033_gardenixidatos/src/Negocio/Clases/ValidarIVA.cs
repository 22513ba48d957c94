/*
 * Checks one imported tax-rate value against the TIPO_IVA table. A Validar call stores the value
 * and row, drops any percent sign and turns commas into dots. It then reads the row's tax-type
 * code and surcharge flag through the guide's column settings, and the three together form the key
 * into the dyValidar cache. A row that carries a tax-type code passes at once. Otherwise the rate
 * is parsed and a matching deductible, non-exempt type is looked up, with the surcharge flag
 * choosing the RECARG condition. posicionColumna turns each configured label into the index used
 * to read the row.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using brinoria.functions;
using brinoria.db;
using System.Windows.Forms;
using brinoria.global;
using gardenix.idatos.Negocio.Mantes;

namespace gardenix.idatos.Negocio.Clases
{
    public class ValidarIVA : Validaciones
    {

        /// <summary>
        /// Rewritten in place by the normalisation, so after a check it holds the cleaned value,
        /// e.g. "21,5%" becomes "21.5".
        /// </summary>
        public string valorCSV_col = string.Empty;
        /// <summary>
        /// Cleared only once the rate itself is checked, then filled when parsing or the TIPO_IVA
        /// search fails.
        /// </summary>
        public string mensaje = string.Empty;

        public ValidarIVA() { }

        /// <summary>
        /// Takes the guide code that both column readers use to load PLINTER_D.
        /// </summary>
        public ValidarIVA(string lcCodigoGuia)
        {
            codigoGuia = lcCodigoGuia;
        }

        /// <summary>
        /// Returns null without checking; the row-based overload does the work.
        /// </summary>
        public override ValidationResult Validar()
        {
            ValidationResult resultado = null;
            return resultado;

        }
        //Valida el contenido del Registro
        public override ValidationResult Validar(string valorColumna, DataRow drEnImportacion)
        {
            // Must be stored before ValidacionesValorCampo runs, because both column readers index
            // into this row.
            dataRowEnImportacion = drEnImportacion;
            valorCSV_col = valorColumna;

            return ValidacionesValorCampo();
        }

        public override ValidationResult Validar(string valorColumna, int columna)
        {
            ValidationResult resultado = null;
            return resultado;

        }

        /// <summary>
        /// Returns true for a pass, or false with a message. Both column readers run before the
        /// cache lookup, so every call queries the database, and may raise the unknown-code
        /// message, even when the key is already cached.
        /// </summary>
        private ValidationResult ValidacionesValorCampo()
        {
            ValidationResult resultado = null;
            bool result = true;
            bool existeTipoIva = false;

            if (valorCSV_col.Contains("%"))
                valorCSV_col = valorCSV_col.Replace("%", "");
            if (valorCSV_col.Contains(","))
                valorCSV_col = valorCSV_col.Replace(",", ".");

            // The cache is looked up by the normalized value together with the row's code and
            // surcharge, so "21%" and "21" share one result only when those also match.
            string codigoIvaS50 = ObtenerCodigoIvaS50();
            bool existeRecargo = IncluirRecargo();
            // For value "21", a null code and surcharge true, the key is "21||True": a null string
            // concatenates as empty and the bool prints as True.
            string clave = valorCSV_col + "|" + codigoIvaS50 + "|" + existeRecargo;
            if (dyValidar.Keys.Contains(clave))
            {
                // Same as reading the entry by key; the Keys.Contains test above guarantees it
                // exists.
                resultado = dyValidar.Where(p => p.Key == clave).FirstOrDefault().Value;
                return resultado;
            }



            //Verificamos si existe código IVA S50

            if (!string.IsNullOrEmpty(codigoIvaS50))
            {
                // When a tax-type code was found, the rate is neither parsed nor looked up, and
                // the row passes.
                resultado = new ValidationResult(result, mensaje);
                dyValidar.Add(clave, resultado);

                return resultado;
            }






            mensaje = string.Empty;

            string numeroIvaCSV = valorCSV_col;

            decimal numeroIva = 0;
            // TryParse with NumberStyles.Number and the invariant culture accepts "21.5" or " 21 "
            // but not "abc". A blank value skips both branches and passes with an empty message.
            if (!string.IsNullOrEmpty(valorCSV_col.Trim()) && !decimal.TryParse(numeroIvaCSV, NumberStyles.Number, CultureInfo.InvariantCulture, out numeroIva))
            {
                result = false;
                mensaje = "El valor " + numeroIvaCSV + " no es un porcentaje de IVA válido";
            }
            else if (!string.IsNullOrEmpty(valorCSV_col.Trim()))
            {
                DataTable dt = new DataTable();
                string lcQuery = "SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA");
                if (string.IsNullOrWhiteSpace(numeroIvaCSV))
                {
                    lcQuery += " WHERE IVA = 21 AND ";
                    if (existeRecargo) lcQuery += "RECARG <> 0 AND IVA_CEE != '' AND ";
                    else lcQuery += "RECARG = 0 AND ";
                    lcQuery += "DEDUCE = 1 AND EXENTO = 0";
                }
                else
                {
                    // The value was parsed above with the invariant culture. A zero rate ignores
                    // the surcharge flag.
                    if (numeroIva == 0)
                        lcQuery += " WHERE IVA = 0 AND DEDUCE = 1 AND EXENTO = 0";
                    else
                    {
                        // The rate enters the query as the normalised text through DB.SQLString,
                        // not as the parsed decimal.
                        lcQuery += " WHERE IVA = " + DB.SQLString(numeroIvaCSV) + " AND ";
                        if (existeRecargo) lcQuery += "RECARG <> 0 AND IVA_CEE != '' AND ";
                        else
                        {
                            lcQuery += "RECARG = 0 AND ";
                            // Set only on the no-surcharge path, so only that search gets the
                            // extra exclusions below.
                            existeTipoIva = true;
                        }

                        lcQuery += "DEDUCE = 1 AND EXENTO = 0";
                    }
                }
                // Excludes codes 11, 12 and 13 and any code that some row names in IVA_CEE; e.g.
                // if one type lists "05" in IVA_CEE, then "05" cannot match.
                if (existeTipoIva)
                    lcQuery = lcQuery + " AND CODIGO NOT IN ('11', '12', '13') AND CODIGO NOT IN (SELECT DISTINCT IVA_CEE FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE IVA_CEE != '') ";




                DB.SQLExec(lcQuery, ref dt);
                // Any matching row is enough; no column of the result is read.
                if (dt.Rows.Count == 0)
                {
                    result = false;
                    mensaje = "Existe en la tabla tipos de IVA un valor " + numeroIvaCSV + ", pero no puede ser asignado por no existir en destino exactamente este tipo de IVA";
                }

            }

            // Failures are cached too, so a repeat of the same key skips the TIPO_IVA search. The
            // key was absent at the lookup above, so the Add inserts a new entry.
            resultado = new ValidationResult(result, mensaje);
            dyValidar.Add(clave, resultado);
            return resultado;
        }

        /// <summary>
        /// Returns true when no definition matches. An empty cell falls back to VAL_DEF compared
        /// with the true token or ".T.". A cell equal to the true or false token, or to ".T." or
        /// ".F.", gives that value, and any other text gives true.
        /// </summary>
        private bool IncluirRecargo()
        {

            plinter_c c_plinter = new Negocio.Mantes.plinter_c(codigoGuia);

            CSVConfig laConfiguracionCSV = c_plinter._ObtenerConfiguracionCSV();                                    //Objeto que nos contiene la configuración de los separadadores en el CSV-EXCEL
            string lcBooleanoTrue = laConfiguracionCSV._BooleanoTrue.Trim();
            // Used below to recognise an explicit false in the cell.
            string lcBooleanoFalse = laConfiguracionCSV._BooleanoFalse.Trim();

            //Nos cargamos las configuraciones de los tipos de columnas en el DataTable
            DataTable dtColumnasDefinidas_Guia = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref dtColumnasDefinidas_Guia);

            //Si nos devuelve registros los recorremos revisando objeto por objeto
            if (dtColumnasDefinidas_Guia != null || dtColumnasDefinidas_Guia.Rows.Count > 0)
            {
            // Takes the first definition with IDCAMPO 50029, 50056 or 50054 and a non-blank
            // column; the loaded row order decides between several.
            DataRow drRecargoIVA = dtColumnasDefinidas_Guia.Rows.OfType<DataRow>().Where(F => (Convert.ToInt32(F["IDCAMPO"]) == 50029 || Convert.ToInt32(F["IDCAMPO"]) == 50056 || Convert.ToInt32(F["IDCAMPO"]) == 50054) && ( !string.IsNullOrWhiteSpace(F["columna"].ToString()))).FirstOrDefault();
                if (drRecargoIVA == null) return true;
                string columna = drRecargoIVA["COLUMNA"].ToString().Trim();
                string valor_def = drRecargoIVA["VAL_DEF"].ToString().Trim();
                if (columna != null)
                {
                    int posicion = posicionColumna(columna);
                    string valorEnImportacion = dataRowEnImportacion.ItemArray[posicion].ToString().Trim();
                    // With tokens "S" and "N": the cell "n" gives false, "S" gives true and "X"
                    // gives true; an empty cell with VAL_DEF ".F." gives false.
                    return (string.IsNullOrEmpty(valorEnImportacion)) ? valor_def.ToUpper() == lcBooleanoTrue.ToUpper() || valor_def.ToUpper() == ".T." : ((valorEnImportacion.ToUpper() == lcBooleanoTrue.ToUpper() || valorEnImportacion.ToUpper() == ".T.") || (valorEnImportacion.ToUpper() == lcBooleanoFalse.ToUpper() || valorEnImportacion.ToUpper() == ".F.")) ? valorEnImportacion.ToUpper() == lcBooleanoTrue.ToUpper() || valorEnImportacion.ToUpper() == ".T." : true;
                }
                }

            return true;
        }

        /// <summary>
        /// Resolves the row's tax-type code through the IDCAMPO 50030 definition. It returns null
        /// when there is no definition, no column or an empty cell, and returns the cell when
        /// TIPO_IVA has it. Otherwise it falls back to VAL_DEF, then to the first 21 percent
        /// surcharge type, then to "03".
        /// </summary>
        private string ObtenerCodigoIvaS50()
        {
            DataTable dtColumnasDefinidas_Guia = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref dtColumnasDefinidas_Guia);
            if (dtColumnasDefinidas_Guia != null || dtColumnasDefinidas_Guia.Rows.Count > 0)
            {
                string columna = "";
                string val_def = "";
                DataRow drCodigo = dtColumnasDefinidas_Guia.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 50030).FirstOrDefault();
                if (drCodigo != null)
                {
                    columna = drCodigo["COLUMNA"].ToString().Trim();
                    val_def = drCodigo["VAL_DEF"].ToString().Trim();
                }
                else
                    return null;
                if (!string.IsNullOrEmpty(columna))
                {
                    int posicion = posicionColumna(columna);
                    // Not trimmed, so a non-empty blank cell such as " " is looked up instead of
                    // returning null.
                    string valorEnImportacion = dataRowEnImportacion.ItemArray[posicion].ToString();
                    if (string.IsNullOrEmpty(valorEnImportacion))
                        return null;

                    //Exisitirá el código de IVA???
                    bool existeIvaCSV = true;
                    string lcQuery = "SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE CODIGO = " + DB.SQLString(valorEnImportacion);
                    DataTable dt = new DataTable();
                    DB.SQLExec(lcQuery, ref dt);
                    if (dt.Rows.Count == 0)
                        existeIvaCSV = false;

                    if (!existeIvaCSV)
                    {
                        // Raised on each call that reaches this point, so each row with an unknown
                        // code triggers it again before a fallback is chosen.
                        FUNCTIONS._MessageBox(
                               "No se ha podido encontrar el tipo de IVA con código " + valorEnImportacion + " especificado en el fichero CSV-EXCEL." + Environment.NewLine + "Por favor, revisa el fichero de datos, y si el código de IVA es correcto asegurate de tenerlo creado dentro de tu " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");

                        if (!string.IsNullOrEmpty(val_def))
                            return val_def;

                        //No tenía valor por defecto y no existe en el CSV. Obtenemos un tipo de IVA del 21%
                      string lcQueryIva = "SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE IVA = 21 AND RECARG <> 0 AND IVA_CEE != '' AND DEDUCE = 1 AND EXENTO = 0";
                        DataTable dtIvaNoValido = new DataTable();
                        DB.SQLExec(lcQueryIva, ref dtIvaNoValido);
                        // The query has no ORDER BY, so the first row returned decides; "03" is
                        // used only when nothing matches.
                        if (dtIvaNoValido.Rows.Count > 0)
                            return dtIvaNoValido.Rows[0]["CODIGO"].ToString();
                        else
                            return "03"; //No tiene ninguna coincidencia, asignamos el código de IVA 03
                    }
                    else
                        return valorEnImportacion;


                }


            }


            return null;
        }

        /// <summary>
        /// Geremos la posición de la columna en el dataRow en función de la letra y el número de la celda
        /// </summary>
        /// <param name="nombreColumna">Recibe la columna en formato celda excel (ej. AA3) </param>
        /// <returns>La posición para el acceso del valor del dataRow</returns>
        private int posicionColumna(string nombreColumna)
        {
            //Compuesta solo por una letra La AA
            int posicion = 0;
            // "A" maps to 0 and "C" to 2. A longer label needs a leading digit or Convert.ToInt32
            // throws FormatException, characters after the second are ignored, and an empty label
            // gives 0.
            if (nombreColumna.Length == 1)
                posicion = Encoding.ASCII.GetBytes(nombreColumna)[0] - 65;

            else if (!string.IsNullOrWhiteSpace(nombreColumna))
            {

                // The leading digit is the multiplier; "1C" resolves to 26 + 2 = 28.
                int numero = Convert.ToInt32(nombreColumna.Substring(0, 1));

                posicion = ((Encoding.ASCII.GetBytes("Z")[0] - 65 + 1) * numero) + (Encoding.ASCII.GetBytes(nombreColumna)[1] - 65);
            }
            return posicion;
        }
    }
}
