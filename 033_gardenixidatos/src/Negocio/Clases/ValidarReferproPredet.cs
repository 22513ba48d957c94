/*
 * Resolves where the guide places the reference, article and default columns of an imported table.
 * The constructor stores the guide code, field list and CSV table, then CargarValoresGuia reads
 * the guide's PLINTER_D rows. It takes the column labels for IDCAMPO 1266, 1265 and 1273 and turns
 * each into the name of the matching DataTable column through posicionColumna. Validar with a row
 * does no checking of its own; it records a passing result under the value in dyValidar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using gardenix.idatos.Negocio.Mantes;
using brinoria.db;
using brinoria.functions;
using brinoria.global;

namespace gardenix.idatos.Negocio.Clases
{
    public class ValidarReferproPredet : Validaciones
    {
        #region Init
        /// <summary>
        /// These column letters and names are static, so each constructor call replaces them for
        /// every instance; a guide without a field leaves that field empty.
        /// </summary>
        public static string columnaReferencia = "";
        public static string columnaArticulo = "";
        public static string columnaPredeterminado = "";

        public static string nombreColumnaReferencia = "";
        public static string nombreColumnaArticulo = "";
        public static string nombreColumnaPredeterminado = "";

        /// <summary>
        /// Holds the value from the latest row-based Validar call, which also serves as the cache
        /// key.
        /// </summary>
        public string valorCSV_col = string.Empty;
        /// <summary>
        /// Nothing in this class assigns it, so results carry its current text, empty by default.
        /// </summary>
        public string mensaje = string.Empty;
        public int columna = 0;

        #endregion

        public ValidarReferproPredet() { }

        //Constructor que carga los valores de las columnas de referencia, artículo y predeterminado
        public ValidarReferproPredet( string lcCodigoGuia, List<CargarDatos.stInfoFields> lsInfoFields, DataTable CSV)
        {
            // dtCSV must be set before CargarValoresGuia, which reads its column names. A label
            // whose position is past the table's last column makes the Columns indexer throw.
            codigoGuia = lcCodigoGuia;
            InfoFields = lsInfoFields;
            dtCSV = CSV;

            CargarValoresGuia();
        }

        //Método obligatorio que en este caso no es necesario aplicarlo
        public override ValidationResult Validar()
        {
            // Returns null; any result comes from the row-based overload.
            return null;
        }

        public override ValidationResult Validar(string valorColumna, DataRow drEnImportacion)
        {
            // Stored here, but the check below reads only the value.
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
        /// The flag is true in every case, stored with the current mensaje under the raw value.
        /// </summary>
        private ValidationResult ValidacionesValorCampo()
        {
            ValidationResult resultado = null;
            bool result = true;

            resultado = new ValidationResult(result, mensaje);
            dyValidar.Add(valorCSV_col, resultado);

            return resultado;
        }


        private void CargarValoresGuia()
        {

            DataTable dtColumnasDefinidas_Guia = new DataTable();
            DataTable dtInfoFields = new DataTable();
            columnaReferencia = columnaArticulo = columnaPredeterminado = "";
            nombreColumnaReferencia = nombreColumnaArticulo = nombreColumnaPredeterminado = "";
            // Loads every column definition of this guide; the three fields are picked from it in
            // memory.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref dtColumnasDefinidas_Guia);

            if (dtColumnasDefinidas_Guia != null || dtColumnasDefinidas_Guia.Rows.Count > 0)
            {
                // Each field ID is searched twice, once to test for a row and again to read its
                // COLUMNA; the first matching row is used.
                DataRow drInfEspecial = dtColumnasDefinidas_Guia.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 1266).FirstOrDefault(); //IDCAMPO_REFERENCIA = 1266
                if (drInfEspecial != null) columnaReferencia = dtColumnasDefinidas_Guia.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 1266).FirstOrDefault()["COLUMNA"].ToString().Trim();
                DataRow drInfEspecial2 = dtColumnasDefinidas_Guia.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 1265).FirstOrDefault(); //IDCAMPO_COD_ARTICULO = 1265
                if (drInfEspecial2 != null) columnaArticulo = dtColumnasDefinidas_Guia.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 1265).FirstOrDefault()["COLUMNA"].ToString().Trim();
                DataRow drInfEspecial3 = dtColumnasDefinidas_Guia.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 1273).FirstOrDefault(); //IDCAMPO_PREDETERMINADO = 1273
                if (drInfEspecial3 != null) columnaPredeterminado = dtColumnasDefinidas_Guia.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 1273).FirstOrDefault()["COLUMNA"].ToString().Trim();

                // Only non-empty labels are converted. E.g. label "B" gives position 1 and the
                // name of the table's second column, while "2A" gives 26 * 2 + 0 = 52.
                if (!string.IsNullOrEmpty(columnaReferencia))
                {
                    int posicion = posicionColumna(columnaReferencia);
                    nombreColumnaReferencia = dtCSV.Columns[posicion].ColumnName;
                }
                if (!string.IsNullOrEmpty(columnaArticulo))
                {
                    int posicion = posicionColumna(columnaArticulo);
                    nombreColumnaArticulo = dtCSV.Columns[posicion].ColumnName;
                }
                if (!string.IsNullOrEmpty(columnaPredeterminado))
                {
                    int posicion = posicionColumna(columnaPredeterminado);
                    nombreColumnaPredeterminado = dtCSV.Columns[posicion].ColumnName;
                }               

                
            }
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
            // A single letter gives its ASCII code minus 65. A longer label needs a leading digit,
            // which is multiplied by 26 before the second letter's offset is added, so "1C" is 28;
            // later characters are ignored and an empty label gives 0.
            if (nombreColumna.Length == 1)
                posicion = Encoding.ASCII.GetBytes(nombreColumna)[0] - 65;

            else if (!string.IsNullOrWhiteSpace(nombreColumna))
            {

                int numero = Convert.ToInt32(nombreColumna.Substring(0, 1));

                posicion = ((Encoding.ASCII.GetBytes("Z")[0] - 65 + 1) * numero) + (Encoding.ASCII.GetBytes(nombreColumna)[1] - 65);
            }
            return posicion;
        }
    }
}
