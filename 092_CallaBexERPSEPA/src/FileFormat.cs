using System;
using System.Text;
using System.IO;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Checks only the shape of the path, not whether the file exists.
    /// </summary>
    internal class FileFormat
    {
        /// <summary>
        /// Función que comprueba si el formato del fichero es el correcto o no
        /// </summary>
        /// <param name="_Path"></param>
        public static bool IsCorrectFileFormat(string _Path)
        {
            try
            {

                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("IsCorrectFileFormat").ToString(), "SEPA");

                // Obtenemos el nombre y la extensión del fichero
                string _FileName = Path.GetFileNameWithoutExtension(_Path);
                // Both results are non-null for a non-null path. A null path makes both null, so
                // the length check throws and the error is logged and rethrown.
                string _Extension = Path.GetExtension(_Path);


                // The file needs a non-empty name and an extension. For example, "remesa.xml"
                // passes, while "remesa" and ".xml" both fail.
                if (_FileName.Length > 0 && _Extension.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception _ex)
            {
                Logging.Error(_ex, "IsCorrectFileFormat()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("IsCorrectFileFormat").ToString(), "SEPA");

            }
        }
    }
}
