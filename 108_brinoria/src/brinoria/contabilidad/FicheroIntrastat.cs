/*
 * Turns a DataTable of Intrastat lines into a semicolon-separated ASCII file, and provides the
 * checks and messages around that export. _GenerarFichero walks every row and formats, in table
 * column order, only the columns it recognises. The exercise year decides whether NIF fields and a
 * separator after val_es appear; it is the session's year or the one passed in. The whole text is
 * built in memory, written to a GUID-named temporary file beside the destination, then copied over
 * the destination. The remaining public methods are independent helpers: account-prefix tests on
 * query results, a file-name check and a no-data message.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;        

namespace brinoria.contabilidad
{
    public class FicheroIntrastat
    {
        /// <summary>
        /// Tipo de fichero Intrastat que genera frmListImportExport: 1 expediciones (ventas),
        /// 2 introducciones (compras). Written from its callers.
        /// </summary>
        public static class TipoFichIntrastat
        {
            public const int Exportacion = 1;
            public const int Importacion = 2;
        }
        /// <summary>
        /// Values of the "tipo" column of the Intrastat lines (FicIntrastat): 'V' for a sales
        /// delivery note, 'C' for a purchase one. Written from frmListImportExport, which opens
        /// the document of the line by them.
        /// </summary>
        public const string TipoVenta = "V";
        public const string TipoCompra = "C";


        protected string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Must hold a numeric year, because _GenerarFichero converts it to decimal and compares it
        /// with 2022. A non-empty Ejerc passed there overwrites it for this instance's later calls
        /// too.
        /// </summary>
        private string lcEjerDB = DB.Ejercicio_EW;
        protected bool llEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));

        ewMascara loMascaraImport = new ewMascara(KeyDiccionarioMascara.wc_grantotal);
        /// <summary>
        /// Both masks are replaced by the session's units and weight masks at the start of every
        /// _GenerarFichero. Only the weight mask's decimal count is read, and only for zero
        /// weights.
        /// </summary>
        ewMascara loMascaraUnidades = new ewMascara("999,999.99");
        ewMascara loMascaraPeso = new ewMascara("999,999.99");
        #region Métodos públicos

        public FicheroIntrastat()
        {

        }
        /// <summary>
        /// LOAD DE LA CLASE FicheroIntrastat
        /// </summary>
        public void _Load()
        {

        }

        /// <summary>
        /// Each row becomes one line whose fields follow the table's column order; columns not
        /// named in the switch are left out. Ejerc, when given, replaces the session's exercise for
        /// the whole run and must be a numeric year, because it is compared with 2022.
        /// </summary>
        public void _GenerarFichero(DataTable dtGenerar, String fichero, String cCodEntregaDefecto, int tipoFormulario, ewprogressbar ewprogressbar = null, String Ejerc = "")
        {

            // The bar gets one step per row, plus one more after the file is written.
            if (ewprogressbar != null)
                ewprogressbar.Maximum = dtGenerar.Rows.Count;
            if (!string.IsNullOrEmpty(Ejerc))
                lcEjerDB = Ejerc;
            loMascaraUnidades._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades));
            loMascaraPeso._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascarapeso));


            string lcTextoFichero = "";

            foreach (DataRow row in dtGenerar.Rows)
            {
                for (int i = 0; i <= dtGenerar.Columns.Count - 1; i++)
                {
                    switch (dtGenerar.Columns[i].ColumnName)
                    {
                        case "c_ent":
                            // A blank or whitespace-only delivery code falls back to
                            // cCodEntregaDefecto; any other value is trimmed.
                            lcTextoFichero += (string.IsNullOrEmpty(row.ItemArray[i].ToString().Trim()) ? cCodEntregaDefecto : row.ItemArray[i].ToString().Trim()) + ";";
                            break;
                        case "paisorigen":
                            // A DBNull cell prints as an empty string, so a missing country still
                            // yields an empty field followed by ';'.
                            lcTextoFichero += (row.ItemArray[i] == null ? "" : string.IsNullOrEmpty(row.ItemArray[i].ToString().Trim()) ? "" : row.ItemArray[i].ToString().Trim()) + ";";
                            break;
                        case "peso_art":
                        case "unidades":
                        case "importe":
                        case "val_es":

                            // Weight and units round to 3 decimals, while amount and statistical
                            // value round to 2.
                            int lNDecimales = (dtGenerar.Columns[i].ColumnName == "peso_art" || dtGenerar.Columns[i].ColumnName == "unidades" ? 3 : 2);

                            // A zero weight is written as '0,' plus one zero per decimal of the
                            // weight mask, so a mask with 2 decimals gives '0,00', and _Round is
                            // skipped. The cell text must parse as a number, since an empty cell
                            // makes Convert.ToDecimal throw here.
                            if (dtGenerar.Columns[i].ColumnName == "peso_art" && Math.Abs(Convert.ToDecimal(row.ItemArray[i].ToString().Trim())) == 0)
                            {
                                var lnDecCount = Convert.ToDecimal(loMascaraPeso._Num_Decimales);
                                var lcZeros = "0,";
                                for (int j = 0; j < lnDecCount; j++)
                                    lcZeros += "0";

                                lcTextoFichero += lcZeros;
                            }
                            else
                            {
                                lcTextoFichero += FUNCTIONS._Round(Convert.ToDecimal(row.ItemArray[i].ToString().Trim()), lNDecimales);
                            }

                            // Every numeric field ends with ';' except val_es. It gets one only
                            // when the exercise is 2022 or later and tipoFormulario is 1
                            // (TipoFichIntrastat.Exportacion). For example, an import file, or an
                            // export for 2021, leaves val_es without a separator.
                            lcTextoFichero += (dtGenerar.Columns[i].ColumnName != "val_es" ? ";" : (Convert.ToDecimal(lcEjerDB) >= 2022 && tipoFormulario == 1) ? ";" : "");
                            break;
                        case "transporte":
                        case "cn8":
                        case "transac":
                        case "cod_intra":
                        case "provincia":
                            lcTextoFichero += (row.ItemArray[i] == null ? "" : row.ItemArray[i].ToString().Trim()) + ";";
                            break;
                        case "proc_es":
                        case "puerto":
                            // Origin and port are always written as empty fields, whatever the row
                            // holds.
                            lcTextoFichero += ";";
                            break;
                        case "nif":
                            // Before 2022 the nif column adds nothing, not even a separator. From
                            // 2022 an export writes the trimmed NIF and ';', or just ';' when it
                            // is blank. Any other tipoFormulario writes two empty fields ';;' and
                            // ignores the value.
                            if (Convert.ToDecimal(lcEjerDB) >= 2022)
                            {
                                if (!string.IsNullOrEmpty(row.ItemArray[i].ToString().Trim()))
                                    lcTextoFichero += (tipoFormulario == 1 ? (row.ItemArray[i].ToString().Trim() + ";") : ";;");
                                else
                                    lcTextoFichero += (tipoFormulario == 1 ? ";" : ";;");
                            }
                            break;
                    }
                }
                lcTextoFichero += Environment.NewLine;
                ewprogressbar?.PerformStep();
                // DoEvents processes pending window messages, so the form keeps repainting during
                // long exports.
                Application.DoEvents();
            }

            // Datos del fichero a generar
            string lcDestination = Path.GetDirectoryName(fichero);
            if (!Directory.Exists(lcDestination))
            {
                Directory.CreateDirectory(lcDestination);
            }
            // The GUID name keeps the temporary file from clashing with the target, and the final
            // copy stays within one folder.
            string lcTempFile = Path.Combine(lcDestination, Guid.NewGuid().ToString());
            string lcDestino = fichero;

            // Escribir el fichero intracom en ASCII
            new FileStream(lcTempFile, FileMode.Append, FileAccess.Write,
                FileShare.Write).Close();

            // Encoding.ASCII writes characters outside ASCII, such as accented letters or 'ñ', as
            // '?'.
            var lSW = new StreamWriter(lcTempFile, true, Encoding.ASCII);
            lSW.Write(lcTextoFichero);
            Thread.Sleep(1000);
            lSW.Close();

            // An existing destination is deleted first, because File.Copy without overwrite fails
            // on an existing file. An exception here is not passed on; the temporary file is
            // removed and execution continues.
            try
            {
                if (File.Exists(lcDestino))
                    File.Delete(lcDestino);

                File.Copy(lcTempFile, lcDestino);
                File.Delete(lcTempFile);
            }
            catch
            {
                File.Delete(lcTempFile);
            }

            ewprogressbar?.PerformStep();
            Application.DoEvents();
            FUNCTIONS._MessageBox("Fichero generado: " + fichero.ToString(), "Ficheros intracomunitarios", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Resultado de la sentencia SQL realizada "ConsultaClientesProveedores()"
        /// </summary>
        /// <param name="dtResult"></param>
        /// <returns></returns>
        public bool _ConsultaClientesProveedores(DataTable dtResult)
        {
            // Returns true when at least one row's cliente starts with 40 or 41; an empty table
            // gives false. Every cliente value needs at least two characters, because Substring(0,
            // 2) throws on shorter ones.
            if (dtResult.Rows.OfType<DataRow>().
                            Where(F => Convert.ToString(F["cliente"].ToString().Substring(0, 2)) == "40").Count() > 0
                            || dtResult.Rows.OfType<DataRow>().
                            Where(F => Convert.ToString(F["cliente"].ToString().Substring(0, 2)) == "41").Count() > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Resultado de la sentencia SQL realizada "ConsultaProveedoresClientes()"
        /// </summary>
        /// <param name="dtResult"></param>
        /// <returns></returns>
        public bool _ConsultaProveedoresClientes(DataTable dtResult)
        {
            // Applies the same test to proveedor, with prefix 43 only.
            if (dtResult.Rows.OfType<DataRow>().
                            Where(F => Convert.ToString(F["proveedor"].ToString().Substring(0, 2)) == "43").Count() > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprobación del texto del cuadro de texto especificador del Fichero, si tiene extensión válida.
        /// </summary>
        /// <param name="txtFichero"></param>
        /// <returns></returns>
        public bool _ComprobarFichero(string txtFichero)
        {
            var llResultado = true;
            // Checks run in order and stop at the first failure, each with its own message. The
            // order is: empty name, extension other than .csv (compared in lower case, so .CSV
            // passes), then a file that does not exist. txtFichero must not be null.
            if (txtFichero.Length == 0)
            {
                FUNCTIONS._MessageBox("No se ha especificado el nombre del fichero", "Ficheros intracomunitarios", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // Comprobar Extensión distinta de csv
            if (Path.GetExtension(txtFichero).ToLower() != ".csv")
            {
                FUNCTIONS._MessageBox("El fichero especificado no tiene extensión CSV", "Ficheros intracomunitarios", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else
            {
                // Comprobar que existe el fichero csv introducido
                if (!File.Exists(txtFichero))
                {
                    FUNCTIONS._MessageBox("El fichero especificado no existe", "Ficheros intracomunitarios", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            return llResultado;
        }

        /// <summary>
        /// Mostrar mensaje de que no hay datos a editar
        /// </summary>
        public void _MsjError()
        {
            FUNCTIONS._MessageBox("No hay datos a editar.", "Ficheros intracomunitarios", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        #endregion
    }
}
