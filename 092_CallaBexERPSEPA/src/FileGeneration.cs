#region Comentarios

/*
 * 28/07/2016.
 * 
 * */

#endregion
using System;
using System.Text;
using System.IO;
using System.Globalization;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Builds fixed-width records in memory. Fields are padded or truncated to their width, and a
    /// line ends with PutEOF.
    /// </summary>
    public class FileGeneration
    {
        #region Variables privadas
       private string _FileName;
       private StringBuilder _Data;
       private int _ActualUsedPositions;
       private int _NumberOfLines;
        #endregion

        #region Constructores

       /// <summary>
       /// Constructor de la clase el cual recibe el nombre del fichero y la ruta del mismo en un String.
       /// </summary>
       /// <param name="_FileName">Nombre del fichero a utilizar el cual incluye la ruta del mismo en un String.</param>
       public FileGeneration(string _FileName)
        {
            this._FileName = _FileName;
            this._Data = new StringBuilder();
            this._ActualUsedPositions = 0;
            this._NumberOfLines = 0;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Se encarga de insertar el campo deseado en la posicion del fichero deseada.
        /// </summary>
        /// <param name="_PuttingStr">String a insertar en el fichero</param>
        /// <param name="_Positions">Número de posiciones que ocupa el campo</param>
        public void PutOnString(string _PuttingStr, int _Positions)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("PutInString")
                                    .ToString(), Generic.NameOfProject);

                if (_PuttingStr == null)
                {
                    _PuttingStr = string.Empty;
                }

                if (_PuttingStr.Length < _Positions)
                {

                    // Text is left-aligned and space-padded, and overlong text keeps its leading
                    // characters. Everything is upper-cased.
                    _PuttingStr = _PuttingStr.PadRight(_Positions);
                }
                else if (_PuttingStr.Length > _Positions)
                {
                    _PuttingStr = _PuttingStr.Substring(0, _Positions);
                }

                _Data.Append(_PuttingStr.ToUpper());

                // The full width is counted even when the text is shorter, so the record offsets
                // stay exact.
                this._ActualUsedPositions += _Positions;

            }
            catch (System.Exception ex)
            {
                Logging.Error(ex, "PutInString()");
                throw ex;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("putInString")
                                    .ToString(), Generic.NameOfProject);
            }
        }

        public void PutOnNumeric(string _PuttingNumber, int _Positions)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("PutInString")
                                    .ToString(), Generic.NameOfProject);

                if (_PuttingNumber == null)
                {
                    _PuttingNumber = string.Empty;
                }

                // Numbers are right-aligned with zeros. Overlong values keep their last digits, so
                // 123456 in 4 positions becomes "3456".
                if (_PuttingNumber.Length < _Positions)
                {
                    _PuttingNumber = _PuttingNumber.PadLeft(_Positions, '0');
                }
                else if (_PuttingNumber.Length > _Positions)
                {
                    _PuttingNumber = _PuttingNumber.Substring(_PuttingNumber.Length - _Positions, _Positions);
                }

                _Data.Append(_PuttingNumber);

                this._ActualUsedPositions += _Positions;

            }
            catch (System.Exception ex)
            {
                Logging.Error(ex, "PutInString()");
                throw ex;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("putInString")
                                    .ToString(), Generic.NameOfProject);
            }
        }
        /// <summary>
        /// Inserta un campo de importe en el fichero
        /// </summary>
        /// <param name="_PuttingAmount">Importe a insertar en el fichero</param>
        public void PutOnAmount(decimal _PuttingAmount, int _Positions)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("PutInAmount")
                                    .ToString(), Generic.NameOfProject);
                
                // The amount is converted to whole cents in decimal arithmetic. A negative value
                // cannot be represented in the numeric field and is rejected.
                if (_PuttingAmount < 0m)
                {
                    throw new ArgumentOutOfRangeException("_PuttingAmount");
                }
                string _Putting = decimal.Round(_PuttingAmount * 100m, 0, MidpointRounding.AwayFromZero)
                                    .ToString("0", CultureInfo.InvariantCulture);
                PutOnNumeric(_Putting, _Positions);

            }
            catch (System.Exception ex)
            {
                Logging.Error(ex, "PutInAmount()");
                throw ex;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("PutInAmount")
                                    .ToString(), Generic.NameOfProject);
            }
        }

        /// <summary>
        /// Función que se encarga de aumentar la longitud en caracteres de la línea del fichero hasta 600 rellenando el resto con espacios. Así mismo indica el final de la línea del fichero de remesa directa.
        /// </summary>
        public void PutEOF()
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("putEOF")
                                    .ToString(), Generic.NameOfProject);
                // A record already over 600 characters is not truncated. It is simply ended as is.
                if (_ActualUsedPositions < 600)
                {
                    
                    PutOnString(String.Empty, 600 - _ActualUsedPositions);
                }
               
                _Data.AppendLine();
                _ActualUsedPositions = 0;

                _NumberOfLines++;

            }
            catch (System.Exception ex)
            {
                Logging.Error(ex, "putEOF()");
                throw ex;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("putEOF")
                                    .ToString(), Generic.NameOfProject);
            }
        }

        /// <summary>
        /// Inserta el número de registros del fichero en un campo determinado del mismo
        /// </summary>
        /// <param name="_Positions">Número de posiciones que ocupa el campo</param>
        public void PutNumberOfLines(int _Positions,bool _AddHeader)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("PutNumberOfLines")
                                   .ToString(), Generic.NameOfProject);
                if (_AddHeader)
                {
                    // The extra line counts the record that is being written.
                    PutOnNumeric((_NumberOfLines + 1).ToString(), _Positions);
                }
                else
                {
                    PutOnNumeric((_NumberOfLines).ToString(), _Positions);
                }

            }
            catch (System.Exception ex)
            {
                Logging.Error(ex, "PutNumberOfLines()");
                throw ex;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("PutNumberOfLines")
                                    .ToString(), Generic.NameOfProject);
            }
        }

        /// <summary>
        /// Guarda el fichero generado.
        /// </summary>
        public void SaveFile()
        {
            try
            {

                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("SaveFile")
                                   .ToString(), Generic.NameOfProject);
                
                // The constructor uses the default UTF-8 encoding without BOM and overwrites an
                // existing file.
                using (StreamWriter StreamFile = new StreamWriter(this._FileName))
                {
                    StreamFile.Write(this._Data.ToString());
                    StreamFile.Flush();
                    StreamFile.Dispose();
                }

            }
            catch (System.Exception ex)
            {
                Logging.Error(ex, "SaveFile()");
                throw ex;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("SaveFile")
                                              .ToString(), Generic.NameOfProject);
            }
        }
        #endregion
    }
}
