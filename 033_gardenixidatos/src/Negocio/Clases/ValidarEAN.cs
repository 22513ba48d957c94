/*
 * Checks one imported column value as an EAN code. A Validar call stores the value and its data
 * row in fields, then rebuilds the code from its leading digits and compares the result with the
 * whole string. Only 8- and 13-character values are checked, and each result is cached in
 * dyValidar under the raw value. The class also has two helpers that read a surcharge flag and a
 * tax-type code for the row from the guide's PLINTER_D column settings, plus posicionColumna,
 * which turns a column label into the row index they read.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.functions;
using brinoria.db;
using System.Windows.Forms;
using brinoria.global;
using gardenix.idatos.Negocio.Mantes;

namespace gardenix.idatos.Negocio.Clases
{
    public class ValidarEAN : Validaciones
    {
        /// <summary>
        /// Holds the value from the latest row-based Validar call; the check reads this field
        /// instead of a parameter, so it must be set first.
        /// </summary>
        public string valorCSV_col = string.Empty;
        /// <summary>
        /// Cleared at the start of each check and filled only when the rebuilt code does not match
        /// the value.
        /// </summary>
        public string mensaje = string.Empty;

        public ValidarEAN() { }

        /// <summary>
        /// Takes the guide code that IncluirRecargo and ObtenerCodigoIvaS50 use to load the guide's
        /// column definitions.
        /// </summary>
        public ValidarEAN(string lcCodigoGuia)
        {
            codigoGuia = lcCodigoGuia;
        }

        /// <summary>
        /// Does no checking and returns null; only the overload that takes a data row produces a
        /// result.
        /// </summary>
        public override ValidationResult Validar()
        {
            ValidationResult resultado = null;
            return resultado;

        }
        //Valida el contenido del Registro
        public override ValidationResult Validar(string valorColumna, DataRow drEnImportacion)
        {
            // Kept in a field because the column readers index into this row by position.
            dataRowEnImportacion = drEnImportacion;
            valorCSV_col = valorColumna;

            return ValidacionesValorCampo();
            
        }

        /// <summary>
        /// Like the parameterless overload, returns null without checking.
        /// </summary>
        public override ValidationResult Validar(string valorColumna, int columna)
        {
            ValidationResult resultado = null;
            return resultado;

        }

        /// <summary>
        /// The returned flag is true when the value fails the check, with the message set; a value
        /// of any other length, e.g. 12 digits, passes unchecked with false and an empty message.
        /// </summary>
        private ValidationResult ValidacionesValorCampo()
        {
            ValidationResult resultado = null;
            bool result = false;
            mensaje = string.Empty;

            // The first seven characters go to FUNCTIONS._StrToEan8, and the value counts as valid
            // only when its output equals all eight characters.
            if (valorCSV_col.Length == 8)
                if (FUNCTIONS._StrToEan8(valorCSV_col.Substring(0, 7), true) != valorCSV_col)
                {
                    result = true;
                    mensaje = "Código EAN no válido.";
                }

            // Same comparison for thirteen characters, using the first twelve; a value can only
            // hit one of the two branches, so at most one message is set.
            if (valorCSV_col.Length == 13)
                if (FUNCTIONS._StrToEan13(valorCSV_col.Substring(0, 12), true) != valorCSV_col)
                {
                    result = true;
                    mensaje = "Código EAN no válido.";
                }

            // Only the first result for a given raw value is stored; a repeat leaves the cached
            // entry unchanged but still returns the fresh result.
            resultado = new ValidationResult(result, mensaje);
            if (!dyValidar.ContainsKey(valorCSV_col))
                dyValidar.Add(valorCSV_col, resultado);

            return resultado;
        }

        /// <summary>
        /// Returns the row's surcharge flag. It is true when the guide has no matching definition;
        /// otherwise the flag comes from the imported cell, or from VAL_DEF when the cell is empty.
        /// </summary>
        private bool IncluirRecargo()
        {

            plinter_c c_plinter = new Negocio.Mantes.plinter_c(codigoGuia);
           
            CSVConfig laConfiguracionCSV = c_plinter._ObtenerConfiguracionCSV();                                    //Objeto que nos contiene la configuración de los separadadores en el CSV-EXCEL
            string lcBooleanoTrue = laConfiguracionCSV._BooleanoTrue.Trim();
            string lcBooleanoFalse = laConfiguracionCSV._BooleanoFalse.Trim();

            //Nos cargamos las configuraciones de los tipos de columnas en el DataTable
            DataTable dtColumnasDefinidas_Guia = new DataTable();
            // Loads every column definition of the guide; the filter below picks among them in
            // memory.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref dtColumnasDefinidas_Guia);

            //Si nos devuelve registros los recorremos revisando objeto por objeto
            if (dtColumnasDefinidas_Guia != null || dtColumnasDefinidas_Guia.Rows.Count > 0)
            {
                // The first definition with IDCAMPO 50029, 50056 or 50054 and a non-blank column
                // is used; the loaded row order decides between several.
                DataRow drRecargoIVA = dtColumnasDefinidas_Guia.Rows.OfType<DataRow>().Where(F => (Convert.ToInt32(F["IDCAMPO"]) == 50029 || Convert.ToInt32(F["IDCAMPO"]) == 50056 || Convert.ToInt32(F["IDCAMPO"]) == 50054) && (!string.IsNullOrWhiteSpace(F["columna"].ToString()))).FirstOrDefault();
                if (drRecargoIVA == null) return true;
                string columna = drRecargoIVA["COLUMNA"].ToString().Trim();
                string valor_def = drRecargoIVA["VAL_DEF"].ToString().Trim();
                if (columna != null)
                {
                    int posicion = posicionColumna(columna);
                    // Reads the cell from the row stored by Validar, so Validar must have run
                    // before this method.
                    string valorEnImportacion = dataRowEnImportacion.ItemArray[posicion].ToString().Trim();
                    // Either text counts as true when it equals the configured true token or
                    // ".T.", ignoring case. With token "S", the cell "s" gives true and "N" gives
                    // false.
                    return (string.IsNullOrEmpty(valorEnImportacion)) ? valor_def.ToUpper() == lcBooleanoTrue.ToUpper() || valor_def.ToUpper() == ".T." : valorEnImportacion.ToUpper() == lcBooleanoTrue.ToUpper() || valorEnImportacion.ToUpper() == ".T.";
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null when there is no IDCAMPO 50030 definition, when its column is blank, or
        /// when the cell is empty. It returns the cell when TIPO_IVA has that CODIGO. Otherwise it
        /// raises a message and falls back to VAL_DEF, then to the CODIGO of the first 21 percent
        /// type with a surcharge, then to "03".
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
                    // The cell is passed on without trimming.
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
                        // Raised on each call that reaches this point, before a fallback is
                        // chosen.
                        FUNCTIONS._MessageBox(
                               "No se ha podido encontrar el tipo de IVA con código " + valorEnImportacion + " especificado en el fichero CSV-EXCEL." + Environment.NewLine + "Por favor, revisa el fichero de datos, y si el código de IVA es correcto asegurate de tenerlo creado dentro de tu " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");

                        if (!string.IsNullOrEmpty(val_def))
                            return val_def;

                        //No tenía valor por defecto y no existe en el CSV. Obtenemos un tipo de IVA del 21%
                        string lcQueryIva = "SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE IVA = 21 AND RECARG <> 0 AND IVA_CEE != '' AND DEDUCE = 1 AND EXENTO = 0";
                        DataTable dtIvaNoValido = new DataTable();
                        DB.SQLExec(lcQueryIva, ref dtIvaNoValido);
                        // The query has no ORDER BY, so the first row returned decides the code.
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
            // A single letter maps to its ASCII code minus 65: "A" gives 0 and "C" gives 2. A
            // lowercase letter falls outside 0 to 25, e.g. "c" gives 34.
            if (nombreColumna.Length == 1)
                posicion = Encoding.ASCII.GetBytes(nombreColumna)[0] - 65;

            else if (!string.IsNullOrWhiteSpace(nombreColumna))
            {

                // With two or more characters, the first must be a digit or Convert.ToInt32 throws
                // FormatException; characters after the second are ignored, so "1C3" also gives
                // 28.
                int numero = Convert.ToInt32(nombreColumna.Substring(0, 1));

                // Worked example: "1C" gives 26 * 1 + (67 - 65) = 28. The multiplier is 26
                // ("Z" - "A" + 1).
                posicion = ((Encoding.ASCII.GetBytes("Z")[0] - 65 + 1) * numero) + (Encoding.ASCII.GetBytes(nombreColumna)[1] - 65);
            }
            // An empty label skips both branches and yields 0, the first column.
            return posicion;
        }
    }
}
