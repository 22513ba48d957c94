/*
 * Turns delimited import files of accounting entries, accounts and entry comments into typed line
 * records. cargaFichero reads the file as non-blank text lines. Subclasses split each line into a
 * dictionary keyed by field name and hand it to convertirLineaAsiento, convertirLineaCuenta or
 * convertirLineaComentario. Those converters call the typed helpers (obtenerValorCampo*), which
 * call the validators (es*). Failed fields add their messages to one string per line, and the
 * converters store that string in _dicConcurrentErrImpor keyed by file line number. A SHA-1
 * checksum of the lines can be started in the background with calculaCheckSumFichero and is read
 * later through _ChecksumAsientos, which waits for it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using gardenix.imexasi.Negocio.Enums;
using System.Globalization;
using gardenix.imexasi.Negocio.Interficies;
using System.Diagnostics;
using brinoria.functions;

namespace gardenix.imexasi.Negocio.Clases
{
    /// <summary>
    /// Base for the concrete file readers. The public load methods return null and
    /// _TipoFicheroEstructura returns Desconocido here, so a reader has to override them. The
    /// protected helpers share _Mensaje_Valida, which each validator clears and then sets, so it
    /// only describes the most recent call.
    /// </summary>
    public class FuenteOrigenDatosBase : IFuenteOrigenDatos
    {
        /// <summary>
        /// Returns the file's non-blank lines. The file is read after an optional copy to the temp
        /// folder and after the cargaFicheroBefore hook, which can veto the read; cargaFicheroAfter
        /// can then change the lines. If the hook vetoes, an empty list comes back and no error is
        /// raised.
        /// </summary>
        protected List<String> cargaFichero(String tcRutaFichero)
        {
            String lcMsgError = String.Empty;
            String lcRutaFicheroOriginal = tcRutaFichero;
            string lcRutaInput = String.Empty;
            List<String> lstLineasfichero = new List<String>();
            Boolean llSeHaCopiado = false;

            if (!String.IsNullOrWhiteSpace(tcRutaFichero))
            {
                // Any path that does not begin with "c:" (trimmed, any case) is copied to the temp
                // folder before it is read, including other drive letters and UNC paths.
                if (tcRutaFichero.Trim().ToLower().Substring(0, 2) != "c:")
                {
                    llSeHaCopiado = copiarFicheroALocal(ref tcRutaFichero);
                    // On a failed copy the original path is read in place.
                    if (!llSeHaCopiado) tcRutaFichero = lcRutaFicheroOriginal;
                }
            }

            lcRutaInput = tcRutaFichero;

            // The hook may rewrite lcRutaInput, but tcRutaFichero keeps the copied path, so the
            // cleanup below still targets the temporary copy and not whatever path the hook chose.
            if (!cargaFicheroBefore(ref lcRutaInput, ref lcMsgError)) return lstLineasfichero;

            // The encoding is detected from the file by the library call before the read, so files
            // in different encodings are read with the right one.
            Encoding loEncoding = brinoria.functions.FUNCTIONS._GetEncodingFile(lcRutaInput);
            lstLineasfichero = File.ReadAllLines(lcRutaInput, loEncoding).ToList();

            // The hook receives the raw lines, blank ones included; the blank filter and
            // end-of-file trim below run on whatever list it leaves.
            cargaFicheroAfter(lcRutaInput, ref lstLineasfichero, ref lcMsgError);

            if (llSeHaCopiado)
            {
                // Only the temp copy is deleted. The inequality check ensures the caller's own
                // file is never removed, even if the copy resolved to the same path.
                if (tcRutaFichero != lcRutaFicheroOriginal && File.Exists(tcRutaFichero))
                {
                    File.Delete(tcRutaFichero);
                }
            }

            // Removing blank lines shifts indexes, so a line's position in this list can differ
            // from its line number in the file whenever the file has empty lines.
            lstLineasfichero = lstLineasfichero.Where(x => !String.IsNullOrWhiteSpace(x)).ToList();
            int lnNumLines = lstLineasfichero.Count();
            // With no lines left, a single space stands in; it is one character long but is not
            // U+001A, so nothing is removed.
            string lcUltimaLinea = (lnNumLines == 0) ? " " : lstLineasfichero[lstLineasfichero.Count - 1];

            if (lcUltimaLinea.Length == 1)
            {
                // A last line made only of U+001A (the SUB control character that old DOS-style
                // text files use as an end-of-file marker) is dropped. One such marker followed by
                // other text stays.
                if (lcUltimaLinea.Substring(0, 1) == "\u001a")
                {
                    lstLineasfichero.RemoveAt(lnNumLines - 1);
                }
            }

            return lstLineasfichero;
        }

        /// <summary>
        /// Extension point run before the read. Return false to skip reading. tcRutaFichero may be
        /// replaced to redirect the read, and tcMsgError may be set.
        /// </summary>
        protected virtual Boolean cargaFicheroBefore(ref String tcRutaFichero, ref String tcMsgError)
        {
            return true;
        }

        /// <summary>
        /// Extension point run after the read, with the unfiltered lines; it can replace the list
        /// through the ref parameter.
        /// </summary>
        protected virtual void cargaFicheroAfter(String tcRutaFichero, ref List<String> tstFileLines, ref String tcMsgError)
        {
        }

        /// <summary>
        /// Copies the file into the user's temp folder under its own file name, overwriting a
        /// previous copy with that name, and on success points the ref argument at the copy. Any
        /// exception makes it return false and leaves the argument untouched.
        /// </summary>
        protected Boolean copiarFicheroALocal(ref String tcRutaFichero)
        {
            Boolean llOk = true;

            try
            {
                String lcRutaFichTemporal = Path.Combine(Path.GetTempPath(), Path.GetFileName(tcRutaFichero));
                File.Copy(tcRutaFichero, lcRutaFichTemporal, true);
                tcRutaFichero = lcRutaFichTemporal;
            }
            catch (Exception)
            {
                llOk = false;
            }

            return llOk;
        }

        /// <summary>
        /// Clears the stored checksum first so that _ChecksumAsientos waits for the new value
        /// rather than returning the previous one, then hashes the lines on a started Task. The
        /// same list instance is hashed, so it should not be changed until the task ends.
        /// </summary>
        protected void calculaCheckSumFichero(List<string> tlstLineas)
        {
            _cChecksumAsientos = "";

            _oTaskCalcCheckSum = new Task((objparam) =>
            {
                List<string> lstLineas = (List<string>)objparam;
                checkSum(lstLineas);
            }, tlstLineas);

            _oTaskCalcCheckSum.Start();
        }

        /// <summary>
        /// Lines are joined with no separator, so line breaks do not count: ["ab","c"] and
        /// ["a","bc"] give the same hash.
        /// </summary>
        private void checkSum(List<String> tlstLineasFichero)
        {
            string lcCheckSum = FUNCTIONS._SHA1(String.Join("", tlstLineasFichero));
            _cChecksumAsientos = lcCheckSum;
        }

        /// <summary>
        /// Spins until the background hash is stored or 30000 ms have passed. If
        /// calculaCheckSumFichero was never called, or the hash takes longer, it returns the empty
        /// string.
        /// </summary>
        public String _ChecksumAsientos
        {
            get
            {
                Stopwatch lsStopWatch = new Stopwatch();
                lsStopWatch.Start();

                do
                {
                }
                while (String.IsNullOrWhiteSpace(_cChecksumAsientos) && lsStopWatch.ElapsedMilliseconds <= 30000);

                lsStopWatch.Stop();
                lsStopWatch = null;

                return _cChecksumAsientos;
            }
        }

        /// <summary>
        /// Collection published through _ErroresImportacion. guardarError writes to
        /// _dicConcurrentErrImpor, not to this dictionary.
        /// </summary>
        private Dictionary<int, string> _dicErroresImportacion = new Dictionary<int, string>();
        public Dictionary<int, string> _ErroresImportacion {
            get { return _dicErroresImportacion; }
            set { _dicErroresImportacion = value; }
        }

        /// <summary>
        /// Checks that the name is given, that the file exists and that it can be opened for
        /// reading, in that order, and puts a Spanish message in tcMensajeError on the first
        /// failure. Only IOException is turned into a message; any other exception from File.Open
        /// propagates.
        /// </summary>
        protected Boolean ficheroExistenteAccesible(String tcFichero, out String tcMensajeError)
        {
            FileStream loStream = null;
            tcMensajeError = "";

            if (String.IsNullOrWhiteSpace(tcFichero))
            {
                tcMensajeError = "No se ha recibido el nombre del fichero a importar";
                return false;
            }

            if (!File.Exists(tcFichero))
            {
                tcMensajeError = "El fichero " + tcFichero.Trim() + " no existe en la ruta especificada.";
                return false;
            }

            try
            {
                loStream = File.Open(tcFichero, FileMode.Open, FileAccess.Read);
            }
            catch (IOException loError)
            {
                tcMensajeError = "El fichero especificado " + tcFichero.Trim() + " no está accesible en este momento." + Environment.NewLine + Environment.NewLine + loError.Message;
                return false;
            }
            finally
            {
                // The stream is opened only as a probe and is closed in finally, whether or not
                // the open succeeded.
                if (loStream != null)
                {
                    loStream.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts a trimmed code of at least 7 characters. Its first 4 characters must parse as a
        /// non-zero integer and the rest must be letters or digits only. For example, "4300001"
        /// gives group 4300 and rest "001", so it is valid, while "0000123" fails because its group
        /// is zero.
        /// </summary>
        protected Boolean esCuentaContable(String tcCuentaContable)
        {
            tcCuentaContable = tcCuentaContable.Trim();
            if (String.IsNullOrWhiteSpace(tcCuentaContable)) return false;

            //Debe de tener siempre una longitud mínima al plan de cuentas elegido
            if (tcCuentaContable.Length < 7) return false;

            //En algunos casos el plan de cuentas se define pero luego no se utiliza. Por tanto lo
            //que tenemos que comprobar en verdad es si las 4 primeras posiciones son enteros. 
            String lcGrupo = tcCuentaContable.Substring(0, 4);
            long lnX = 0;

            // Through esEntero this also overwrites _Mensaje_Valida.
            if (!esEntero(lcGrupo, true, out lnX, 4)) return false;

            // The remainder is trimmed only at its ends, so "4300 01" fails on the inner space and
            // "4300-01" fails on the dash.
            if (tcCuentaContable.Substring(4).Trim().Any(ch => !Char.IsLetterOrDigit(ch))) return false;

            return true;
        }

        /// <summary>
        /// Parses the trimmed text as a long, then checks the non-zero rule and the minimum and
        /// maximum lengths; a limit of 0 means no check. Lengths are counted on the trimmed text,
        /// so leading zeros and a sign count: "0012" meets a minimum of 4 and yields 12.
        /// </summary>
        protected Boolean esEntero(String tcCadena, Boolean tlDif0, out long tnNumeroEntero, int tnNumDigitosMinimo = 0, int tnNumDigitosMaximo = 0)
        {
            _Mensaje_Valida = String.Empty;
            tnNumeroEntero = 0;

            // On a failed parse TryParse leaves 0 in the out value, which callers treat as the
            // default.
            if (!long.TryParse(tcCadena.Trim(), out tnNumeroEntero))
            {
                _Mensaje_Valida = "No se ha podido convertir el valor a número.";
                return false;
            }

            if (tlDif0 && tnNumeroEntero == 0)
            {
                _Mensaje_Valida = "El valor no puede ser '0'.";
                return false;
            }

            if ((tnNumDigitosMinimo != 0) && (tcCadena.Trim().Length < tnNumDigitosMinimo))
            {
                _Mensaje_Valida = "La longitud es inferior a la mínima (" + tnNumDigitosMinimo.ToString() + ").";
                return false;
            }

            if ((tnNumDigitosMaximo != 0) && (tcCadena.Trim().Length > tnNumDigitosMaximo))
            {
                _Mensaje_Valida = "La longitud es superior a la máxima (" + tnNumDigitosMaximo.ToString() + ").";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses with the exact format (yyyyMMdd unless given) and the invariant culture, so an
        /// eight-digit year-month-day string is expected with no separators. A blank input returns
        /// false with the constructed default; a failed parse leaves DateTime.MinValue.
        /// </summary>
        protected Boolean esFecha(String tcCadena, out DateTime tdFecha, String tcFormato = "yyyyMMdd")
        {
            tdFecha = new DateTime(1900, 1, 1);
            if (String.IsNullOrWhiteSpace(tcCadena)) return false;
            var formatProvider = CultureInfo.InvariantCulture;

            if (!DateTime.TryParseExact(tcCadena.Trim(), tcFormato, formatProvider, DateTimeStyles.None, out tdFecha)) return false;
            return true;
        }

        /// <summary>
        /// Accepts either comma or dot as the decimal mark. When both appear, whichever comes first
        /// is taken as the thousands separator and removed. For example "1,234.56" becomes
        /// "1234.56" and "1.234,56" becomes "1234,56". The mark is then changed to the current
        /// culture's separator before parsing.
        /// </summary>
        protected Boolean esDecimal(String tcCadena, int tnNumDigitos, int tnNumDecimales, out decimal tnNumeroDecimal)
        {
            tnNumeroDecimal = 0;
            _Mensaje_Valida = string.Empty;

            if (String.IsNullOrWhiteSpace(tcCadena.Trim()))
            {
                // A blank value is replaced by a zero string whose decimal count matches
                // tnNumDecimales, capped at 6 ("0.00" for 0 or 2, "0.000000" for 8), so it passes
                // the checks below and an empty field is read as 0.
                tcCadena = (tnNumDecimales == 0) ? "0.00" : "0." + new string('0', (tnNumDecimales > 6) ? 6 : tnNumDecimales);
            }
            else
            {
                if (tcCadena.Length > 0)
                {
                    if (tcCadena.Substring(0, 1) == "," || tcCadena.Substring(0, 1) == ".")
                    {
                        // A leading separator gets a zero in front: ",5" becomes "0,5", so the
                        // position test below still sees a separator after position 0.
                        tcCadena = "0" + tcCadena;
                    }
                }
            }

            if (tcCadena.Contains(",") && tcCadena.Contains("."))
            {
                // Only the first occurrences are compared, but every copy of the earlier mark is
                // removed: "1.234.567,89" has its dot at 1 and its comma at 9, so the dots go and
                // "1234567,89" remains.
                int lnPosComa = tcCadena.IndexOf(',');
                int lnPosPunto = tcCadena.IndexOf('.');

                if (lnPosComa < lnPosPunto)
                {
                    tcCadena = tcCadena.Replace(",", "");
                }
                else
                {
                    tcCadena = tcCadena.Replace(".", "");
                }
            }

            // The separator comes from CurrentCulture, the same culture decimal.TryParse reads.
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.Equals("."))
            {
                // A lone separator of either kind is always taken as the decimal mark, so "1,234"
                // with no dot becomes 1.234 and not 1234.
                tcCadena = tcCadena.Replace(",", ".");
            }
            else
            {
                tcCadena = tcCadena.Replace(".", ",");
            }

            if (!decimal.TryParse(tcCadena.Trim(), out tnNumeroDecimal))
            {
                _Mensaje_Valida = "No se ha podido convertir el valor a decimal.";
                return false;
            }

            // tnNumDigitos limits the whole trimmed text, separator and sign included, not only
            // the digits. With 5, "21.00" (5 characters) passes and "100.00" (6) fails.
            if (tnNumDigitos > 0)
            {
                if (tnNumDigitos < tcCadena.Trim().Length)
                {
                    _Mensaje_Valida = "La longitud es inferior a la mínima (" + tnNumDigitos.ToString() + ").";
                    return false;
                }
            }

            if (tnNumDecimales > 0)
            {
                // Fails when there are more fractional digits than allowed, trailing zeros
                // included: with 2, "21.125" and "21.500" both fail.
                if (tnNumDecimales < obtenerNumeroDecimales(tcCadena))
                {
                    _Mensaje_Valida = "El número de decimales es inferior al mínimo (" + tnNumDecimales.ToString() + ").";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Blank text is accepted without checks. Otherwise the trimmed length must lie within
        /// tnMin..tnMax, and any digit anywhere in the text rejects it.
        /// </summary>
        protected Boolean esCaracter(String tcCadena, int tnMin, int tnMax)
        {
            _Mensaje_Valida = string.Empty;

            if (String.IsNullOrWhiteSpace(tcCadena)) return true;

            if ((tcCadena.Trim().Length < tnMin) || (tcCadena.Trim().Length > tnMax))
            {
                _Mensaje_Valida = "La longitud no es correcta (mínima: " + tnMin.ToString() + " y máxima: " + tnMax.ToString() + ").";
                return false;
            }

            if (tcCadena.Any(char.IsDigit))
            {
                _Mensaje_Valida = "El valor contiene números.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lowers the allowed decimal count to the count the value actually has. With no separator
        /// it returns 0, which makes esDecimal skip its decimal check. Examples: "12.5" with 2
        /// gives 1, "12.555" with 2 gives 2 (so esDecimal still rejects it), and "12" gives 0.
        /// </summary>
        protected int verificarLongitudDecimales(String tcValor, int tnDecimales)
        {
            int lnDecimales = tnDecimales;
            if (!tcValor.Contains(".") && !tcValor.Contains(","))
            {
                lnDecimales = 0;
            }
            else
            {
                int lnValor = obtenerNumeroDecimales(tcValor);
                if (lnValor < tnDecimales) lnDecimales = lnValor;
            }

            return lnDecimales;
        }

        /// <summary>
        /// A comma is used only when it sits past position 0, otherwise a dot. With no separator
        /// the result is 0: "125" gives 0.
        /// </summary>
        private int obtenerNumeroDecimales(String lcCadena)
        {
            // Every character after the first chosen separator is counted: "12,50" gives 2. A
            // comma at position 0 falls back to a dot, so ",5" gives 0.
            string lcSeparador = (lcCadena.IndexOf(",") > 0) ? "," : ".";

            int lnPosComa = lcCadena.IndexOf(lcSeparador);
            if (lnPosComa < 0) return 0;
            return lcCadena.Substring(lnPosComa + 1).Length;
        }

        /// <summary>
        /// Builds an entry line from the field dictionary. Each typed helper appends its message to
        /// lcMsgError and returns a default on failure, so one bad field does not stop the others
        /// from being read. The line ends up with every message and is marked Error once. A missing
        /// key reads as an empty value.
        /// </summary>
        protected LineaAsiento convertirLineaAsiento(Dictionary<string, string> toCamposLinea, int tnLineaFichero)
        {
            LineaAsiento loLineaAsiento = new LineaAsiento();
            String lcMsgError = "";

            loLineaAsiento._LineaFichero = tnLineaFichero;

            //Asiento
            Object loAux = obtenerValorCampoEntero(toCamposLinea, "asiento", true, 0, false, "El número de asiento es incorrecto", ref lcMsgError);
            loLineaAsiento._Asiento = Convert.ToInt32(loAux);

            //Fecha
            loLineaAsiento._Fecha = obtenerValorCampoDate(toCamposLinea, "fecha", false, "La fecha es incorrecta", ref lcMsgError);

            //Subcuenta
            loAux = obtenerValorCampoCuentaContable(toCamposLinea, "cuenta", false, "La subcuenta es incorrecta", ref lcMsgError);
            loLineaAsiento._Cuenta = loAux.ToString().Trim();

            //ContraPartida
            loAux = obtenerValorCampoCuentaContable(toCamposLinea, "contra", true, "La contrapartida es incorrecta", ref lcMsgError);
            loLineaAsiento._ContraPartidaIVA = loAux.ToString().Trim();

            //Concepto
            loLineaAsiento._Concepto = obtenerValorDiccionario(toCamposLinea, "concepto");

            //Factura
            loAux = obtenerValorDiccionario(toCamposLinea, "factura");
            loLineaAsiento._Factura = loAux.ToString().Trim();

            //% IVA
            loLineaAsiento._PorcenIVA = obtenerValorCampoDecimal(toCamposLinea, "tpciva", 5, 2, "El porcentaje de IVA es incorrecto", ref lcMsgError);

            //% Recargo de Equivalencia
            loLineaAsiento._PorcenRec = obtenerValorCampoDecimal(toCamposLinea, "tpcrec", 5, 2, "El porcentaje de recargo es incorrecto", ref lcMsgError);

            //Documento
            loLineaAsiento._Documento = obtenerValorDiccionario(toCamposLinea, "documento");

            //Plan Departamental 1
            loLineaAsiento._Plan1_Nivel1 = obtenerValorDiccionario(toCamposLinea, "departa");

            //Plan Departamental 2
            loLineaAsiento._Plan1_Nivel2 = obtenerValorDiccionario(toCamposLinea, "clave");

            //Cambio aplicado
            loLineaAsiento._DivisaCambio = obtenerValorCampoDecimal(toCamposLinea, "cambio", 16, 6, "El cambio de la divisa es incorrecto", ref lcMsgError, false);

            //Debe divisa
            loLineaAsiento._DivisaDebe = obtenerValorCampoDecimal(toCamposLinea, "debediv", 16, 2, "El debe de la divisa es incorrecto", ref lcMsgError, false);

            //Haber divisa
            loLineaAsiento._DivisaHaber = obtenerValorCampoDecimal(toCamposLinea, "haberdiv", 16, 2, "El haber de la divisa es incorrecto", ref lcMsgError, false);

            //Serie Factura
            loLineaAsiento._SerieFactura = obtenerValorDiccionario(toCamposLinea, "seriefac");

            //Divisa
            loLineaAsiento._Divisa = obtenerValorDiccionario(toCamposLinea, "divisa");

            //Debe
            loLineaAsiento._Debe = obtenerValorCampoDecimal(toCamposLinea, "debe", 16, 2, "El importe en el debe es incorrecto", ref lcMsgError, true);

            //Haber
            loLineaAsiento._Haber = obtenerValorCampoDecimal(toCamposLinea, "haber", 16, 2, "El importe en el haber es incorrecto", ref lcMsgError, true);

            //Base imponible
            loLineaAsiento._BaseImporte = obtenerValorCampoDecimal(toCamposLinea, "baseeuro", 16, 2, "El importe base es incorrecto", ref lcMsgError, false);

            //2º Plan
            loLineaAsiento._Plan2_Nivel1 = obtenerValorDiccionario(toCamposLinea, "segactiv");

            //Plan 2 Nivel 2
            loLineaAsiento._Plan2_Nivel2 = obtenerValorDiccionario(toCamposLinea, "seggeog");

            //Fecha operación
            DateTime loFecha = obtenerValorCampoDate(toCamposLinea, "fechaop", true, "La fecha de operación es incorrecta", ref lcMsgError);
            loLineaAsiento._FechaOperacion = loFecha;

            //Fecha expedición
            loFecha = obtenerValorCampoDate(toCamposLinea, "fechaex", true, "La fecha de expedición es incorrecta", ref lcMsgError);
            loLineaAsiento._FechaEx = loFecha;

            //Tipo Operación
            String lsTipoOperacion = obtenerValorDiccionario(toCamposLinea, "tipoop");
            loLineaAsiento._TipoOperacion = lsTipoOperacion;

            //Tipo identificación terceros
            loAux = obtenerValorCampoEntero(toCamposLinea, "terceridnif", false, 0, false, "El tipo de identificación tercero es incorrecto", ref lcMsgError);
            loLineaAsiento._TerIDNIF = Convert.ToInt32(loAux);

            //NIF Terceros
            loLineaAsiento._NIFTerceros = obtenerValorDiccionario(toCamposLinea, "tercernif");

            //Nombre o razón social
            loLineaAsiento._NombreRazonSocial = obtenerValorDiccionario(toCamposLinea, "tercernom");

            //Factura externa
            loLineaAsiento._FacturaExterna = obtenerValorDiccionario(toCamposLinea, "facext");

            //Tipo IVA
            String lsTipoIVA = obtenerValorDiccionario(toCamposLinea, "tipoiva");
            loLineaAsiento._TipoIVA = lsTipoIVA;

            //Clave IRPF
            loAux = obtenerValorDiccionario(toCamposLinea, "claveirpf");
            loLineaAsiento._ClaveIRPF = loAux.ToString().Trim();

            //Inicio agrupación
            loLineaAsiento._NumIniAgrup = obtenerValorDiccionario(toCamposLinea, "agrupini");

            //Fin agrupación
            loLineaAsiento._NumFinAgrup = obtenerValorDiccionario(toCamposLinea, "agrupfin");

            //Rectificada
            loLineaAsiento._Rectificada = obtenerValorCampoLogico(toCamposLinea, "recti");

            //Serie factura rectificada
            loLineaAsiento._SerieFacturaRectificada = obtenerValorDiccionario(toCamposLinea, "seriert");

            //Nº factura rectificada
            String lcFacturaRectificada = obtenerValorDiccionario(toCamposLinea, "facturt");
            loLineaAsiento._NumeroFacturaRectificada = lcFacturaRectificada;

            //Base imponible rectificada
            if (!String.IsNullOrWhiteSpace(lcFacturaRectificada)) loLineaAsiento._BaseImponibleRectificada = obtenerValorCampoDecimal(toCamposLinea, "baseimp_rt", 16, 2, "El importe base imponible rectificada es incorrecto", ref lcMsgError, false);

            //Factura externa rectificada
            loLineaAsiento._FacturaExternaRectificada = obtenerValorDiccionario(toCamposLinea, "factuexrt");

            //Tipo factura rectificada
            loAux = obtenerValorCampoEntero(toCamposLinea, "tipofacrt", true, 0, false, "El tipo de factura rectificada es incorrecto", ref lcMsgError);
            loLineaAsiento._TipoFacturaRectificada = Convert.ToInt32(loAux);

            //Tipo rectificativa
            loAux = obtenerValorCampoEntero(toCamposLinea, "tiport", true, 0, false, "El tipo de rectificativa es incorrecto", ref lcMsgError);
            loLineaAsiento._TipoRectificacion = Convert.ToInt32(loAux);

            //Fecha de la factura rectificada
            if (!String.IsNullOrWhiteSpace(lcFacturaRectificada)) loLineaAsiento._FechaFacturaRectificada = obtenerValorCampoDate(toCamposLinea, "fechart", true, "La fecha de la factura rectificada es incorrecta", ref lcMsgError);

            // If a rectified invoice number or external number other than "0" is present but no
            // date was found, the entry date is used and flagged. Example: facturt "125" and a
            // blank fechart give MinValue, so _Fecha is copied and the flag is set. With only
            // factuexrt given, fechart was never read, so the check sees the property's starting
            // value.
            if ((!String.IsNullOrWhiteSpace(lcFacturaRectificada) && (lcFacturaRectificada != "0")) || (!String.IsNullOrWhiteSpace(loLineaAsiento._FacturaExternaRectificada) && (loLineaAsiento._FacturaExternaRectificada != "0")))
            {
                if (loLineaAsiento._FechaFacturaRectificada == DateTime.MinValue)
                {
                    loLineaAsiento._FechaFacturaRectificada = loLineaAsiento._Fecha;
                    loLineaAsiento._FechaFactRectifComoFechaAsi = true;
                }
            }

            //Fecha registro declaración SII
            DateTime ldFechaRegistro = obtenerValorCampoDate(toCamposLinea, "fecharegistro", true, "La fecha de registro es incorrecta", ref lcMsgError);
            loLineaAsiento._FechaRegistro = ldFechaRegistro;

            //Estado respuesta SII
            loAux = obtenerValorCampoEntero(toCamposLinea, "siiestado", false, 0, false, "El estado SII es incorrecto", ref lcMsgError);
            loLineaAsiento._SIIEstado = Convert.ToInt32(loAux);

            //Clave régimen/trascendencia
            loAux = obtenerValorCampoEntero(toCamposLinea, "siitipoclave", false, 0, false, "La clave régimen/trascendencia es incorrecto", ref lcMsgError);
            loLineaAsiento._SIITipoClave = Convert.ToInt32(loAux);

            //Causa exención
            loAux = obtenerValorCampoEntero(toCamposLinea, "siitipoexenci", false, 0, false, "La causa de exención es incorrecta", ref lcMsgError);
            loLineaAsiento._SIITipoExenci = Convert.ToInt32(loAux);

            //Tipo operación sujeta a no exenta
            loAux = obtenerValorCampoEntero(toCamposLinea, "siitiponosuje", false, 0, false, "El tipo de operación sujeta no exenta es incorrecto", ref lcMsgError);
            loLineaAsiento._SIITipoNoSuje = Convert.ToInt32(loAux);

            //Tipo de factura
            loAux = obtenerValorCampoEntero(toCamposLinea, "siitipofact", false, 0, false, "El tipo de factura es incorrecto", ref lcMsgError);
            loLineaAsiento._SIITipoFact = Convert.ToInt32(loAux);

            //Base imponible coste
            loLineaAsiento._SIIImpCoste = obtenerValorCampoDecimal(toCamposLinea, "siibimpcoste", 16, 2, "La base imponible coste es incorrecta", ref lcMsgError, false);

            //Emite tercero
            loLineaAsiento._SIIEmiTercer = obtenerValorCampoLogico(toCamposLinea, "siiemitercer");

            //Entrega de prestación servicios
            loAux = obtenerValorCampoEntero(toCamposLinea, "siientrprest", false, 0, false, "El campo es incorrecto", ref lcMsgError);
            loLineaAsiento._SIIEntrPrest = Convert.ToInt32(loAux);

            //Tipo clave adicional 1
            loAux = obtenerValorCampoEntero(toCamposLinea, "siitipoclave1", false, 0, false, "El tipo de clave adicional 1 es incorrecto", ref lcMsgError);
            loLineaAsiento._SIITipoClave1 = Convert.ToInt32(loAux);

            //Tipo clave adicional 2
            loAux = obtenerValorCampoEntero(toCamposLinea, "siitipoclave2", false, 0, false, "El tipo de clave adicional 2 es incorrecto", ref lcMsgError);
            loLineaAsiento._SIITipoClave2 = Convert.ToInt32(loAux);

            //Inversión sujeto pasivo
            loLineaAsiento._SIITAI = obtenerValorCampoLogico(toCamposLinea, "siitai");

            //New Concepto
            loLineaAsiento._ConceptoNew = obtenerValorDiccionario(toCamposLinea, "conceptonew");
            // The unified concept prefers the new concept and falls back to the old one when the
            // new one is blank; NIF and name below follow the same rule.
            loLineaAsiento._ConceptoUnif = (!String.IsNullOrWhiteSpace(loLineaAsiento._ConceptoNew)) ? loLineaAsiento._ConceptoNew : loLineaAsiento._Concepto;

            //New NIF
            loLineaAsiento._TerNifNew = obtenerValorDiccionario(toCamposLinea, "ternifnew");

            //New Nombre
            loLineaAsiento._TerNomNew = obtenerValorDiccionario(toCamposLinea, "ternomnew");

            loLineaAsiento._TerNifUnif = (!String.IsNullOrWhiteSpace(loLineaAsiento._TerNifNew)) ? loLineaAsiento._TerNifNew : loLineaAsiento._NIFTerceros;
            loLineaAsiento._TerNomUnif = (!String.IsNullOrWhiteSpace(loLineaAsiento._TerNomNew)) ? loLineaAsiento._TerNomNew : loLineaAsiento._NombreRazonSocial;

            //SII 14/15
            loLineaAsiento._SII1415 = obtenerValorCampoLogico(toCamposLinea, "sii1415");

            //Número de autorización
            loLineaAsiento._SIIAutoriza = obtenerValorDiccionario(toCamposLinea, "siiautoriza");

            //SII Emite tercero disitinto del destinatario
            loLineaAsiento._SIIEmiTerDis = obtenerValorCampoLogico(toCamposLinea, "siiemiterdis");

            //SII NIF empresa que le ha sucedido
            loLineaAsiento._SIINifSuced = obtenerValorDiccionario(toCamposLinea, "siinifsuced");

            //SII Razon social empresa que le ha sucedido
            loLineaAsiento._SIIRazonSuced = obtenerValorDiccionario(toCamposLinea, "siirazonsuced");

            //SII Factura simplificada
            loLineaAsiento._SIIFSimpli = obtenerValorCampoLogico(toCamposLinea, "siifsimplifi");

            //SII indicador fact. identifdestinatario
            loLineaAsiento._SIIFSinIdent = obtenerValorCampoLogico(toCamposLinea, "siifsinident");

            // An error here covers all the line's messages together; the text stored by
            // guardarError has one message per line break.
            TipoValidacion lnValidacion = TipoValidacion.Ok;

            //Verifico mensajes 
            if (!String.IsNullOrWhiteSpace(lcMsgError))
            {
                guardarError(tnLineaFichero, lcMsgError);
                lnValidacion = TipoValidacion.Error;
            }

            loLineaAsiento._Validacion = lnValidacion;

            return loLineaAsiento;
        }

        /// <summary>
        /// Builds an account line the same way as convertirLineaAsiento: collected messages,
        /// default values on failure, and a single error record per file line.
        /// </summary>
        protected LineaCuenta convertirLineaCuenta(Dictionary<string, string> toCamposLinea, int tnLineaFichero)
        {
            LineaCuenta loLineaCuenta = new LineaCuenta();
            String lcMsgError = "";

            loLineaCuenta._LineaFichero = tnLineaFichero;

            //Código de la subcuenta
            Object loAux = obtenerValorCampoCuentaContable(toCamposLinea, "codigo", false, "La subcuenta es incorrecta", ref lcMsgError);
            loLineaCuenta._Codigo = loAux.ToString();

            //Nombre de la subcuenta
            loLineaCuenta._Nombre = obtenerValorDiccionario(toCamposLinea, "nombre");

            //CIF
            loLineaCuenta._CIF = obtenerValorDiccionario(toCamposLinea, "cif");

            //CIF NEW
            loLineaCuenta._CIFNEW = obtenerValorDiccionario(toCamposLinea, "cifnew");

            //Dirección
            loLineaCuenta._Direccion = obtenerValorDiccionario(toCamposLinea, "direccion");

            //Población
            loLineaCuenta._Poblacion = obtenerValorDiccionario(toCamposLinea, "poblacion");

            //Provincia
            loLineaCuenta._Provincia = obtenerValorDiccionario(toCamposLinea, "provincia");

            //Código Postal
            loLineaCuenta._CPostal = obtenerValorDiccionario(toCamposLinea, "cpostal");

            //Divisa
            loLineaCuenta._Divisa = obtenerValorDiccionario(toCamposLinea, "divisa");

            //Tipo de IVA por defecto
            String lsTipoIVA = obtenerValorDiccionario(toCamposLinea, "tipoiva");
            loLineaCuenta._TipoIVA = lsTipoIVA;

            //Agrupamiento 1ª métrica
            loLineaCuenta._Plan1 = obtenerValorDiccionario(toCamposLinea, "plan1");

            //Subcuenta de Recargo de Equivalencia
            loAux = obtenerValorCampoEntero(toCamposLinea, "cuentarecargo", true, 7, true, "La subcuenta recargo equiv. es incorrecta", ref lcMsgError);
            loLineaCuenta._CuentaRecargo = loAux.ToString();

            //Agrupamiento 2ª métrica
            loLineaCuenta._Plan2 = obtenerValorDiccionario(toCamposLinea, "plan2");

            //Porcentaje de IVA
            loLineaCuenta._PorcenIVA = obtenerValorCampoDecimal(toCamposLinea, "porceniva", 5, 2, "El porcentaje de IVA es incorrecto", ref lcMsgError, false);

            //Porcentaje de Recargo de Equivalencia
            loLineaCuenta._PorcenRec = obtenerValorCampoDecimal(toCamposLinea, "porcenrec", 5, 2, "El porcentaje de recargo es incorrecto", ref lcMsgError, false);

            //Fax
            loLineaCuenta._Fax = obtenerValorDiccionario(toCamposLinea, "fax");

            //Dirección de correo electrónico
            loLineaCuenta._Email = obtenerValorDiccionario(toCamposLinea, "email").Replace(",", ";");

            //Nombre largo
            loLineaCuenta._NombreLargo = obtenerValorDiccionario(toCamposLinea, "nombrelargo");

            //Tipo de NIF
            loAux = obtenerValorCampoEntero(toCamposLinea, "idnif", false, 0, false, "El tipo de identificación es incorrecto", ref lcMsgError);
            loLineaCuenta._IDNIF = Convert.ToInt32(loAux);

            //Pais
            loLineaCuenta._Pais = obtenerValorDiccionario(toCamposLinea, "pais");

            //Porcentaje de IRPF
            loLineaCuenta._PorcenIRPF = obtenerValorCampoDecimal(toCamposLinea, "porcenirpf", 5, 2, "El porcentaje de IRPF es incorrecto", ref lcMsgError, false);

            //Clave de IRPF
            loLineaCuenta._ClaveIRPF = obtenerValorDiccionario(toCamposLinea, "claveirpf");

            //Descripción de subcuenta
            loLineaCuenta._DescripcionCuenta = obtenerValorDiccionario(toCamposLinea, "descripcioncuenta");

            //Indica si la subcuenta de cliente es sujeta a cero
            loLineaCuenta._SujeCero = obtenerValorCampoLogico(toCamposLinea, "lsujecero");

            TipoValidacion lnValidacion = TipoValidacion.Ok;

            //Verifico mensajes 
            if (!String.IsNullOrWhiteSpace(lcMsgError))
            {
                guardarError(tnLineaFichero, lcMsgError);
                lnValidacion = TipoValidacion.Error;
            }

            loLineaCuenta._Validacion = lnValidacion;

            return loLineaCuenta;
        }

        /// <summary>
        /// Returns object: the parsed long on success, a decimal 0 on failure (with the message
        /// appended), or "" when blank is allowed and the value is blank. Callers convert the
        /// result with Convert.
        /// </summary>
        private object obtenerValorCampoEntero(Dictionary<string, string> toCamposLinea, String tcCampo, Boolean tlDif0, int tnMinDigitos, Boolean tlCadenaVaciaOk, String tcMsg, ref String tcMsgError)
        {
            String lsStrValor = string.Empty;
            Object loAux;
            long lnX = 0;

            lsStrValor = obtenerValorDiccionario(toCamposLinea, tcCampo);
            if (tlCadenaVaciaOk)
            {
                if (String.IsNullOrWhiteSpace(lsStrValor.Trim()))
                {
                    return "";
                }
            }

            if (!esEntero(lsStrValor, tlDif0, out lnX, tnMinDigitos))
            {
                loAux = Convert.ToDecimal(valorPorDefecto(TipoVariable.Int));
                tcMsgError += tcMsg + " (" + lsStrValor + ")" + Environment.NewLine;
            }
            else
            {
                loAux = lnX;
            }

            return loAux;
        }

        /// <summary>
        /// Always returns the raw field text; validation only decides whether a message is
        /// appended. A blank value returns early when blank is allowed.
        /// </summary>
        private string obtenerValorCampoCuentaContable(Dictionary<string, string> toCamposLinea, String tcCampo, Boolean tlCadenaVaciaOk, String tcMsg, ref String tcMsgError)
        {
            String lsStrValor = string.Empty;
            String loAux;

            lsStrValor = obtenerValorDiccionario(toCamposLinea, tcCampo);
            if (tlCadenaVaciaOk)
            {
                if (String.IsNullOrWhiteSpace(lsStrValor.Trim()))
                {
                    return lsStrValor;
                }
            }

            if (!esCuentaContable(lsStrValor))
            {
                tcMsgError += tcMsg + " (" + lsStrValor + ")" + Environment.NewLine;
            }

            loAux = lsStrValor;
            return loAux;
        }

        /// <summary>
        /// Returns MinValue for an allowed blank or "/  /" value, and also for any failure, which
        /// adds the message. Only a successful parse gives a real date.
        /// </summary>
        private DateTime obtenerValorCampoDate(Dictionary<string, string> toCamposLinea, String tcCampo, Boolean tlCadenaVaciaOk, String tcMsg, ref String tcMsgError)
        {
            //Fecha
            String lsStrValor = string.Empty;
            DateTime loAux;
            DateTime ldFecha;

            lsStrValor = obtenerValorDiccionario(toCamposLinea, tcCampo);
            if (tlCadenaVaciaOk)
            {
                if (String.IsNullOrWhiteSpace(lsStrValor.Trim()) || lsStrValor == "/  /") return Convert.ToDateTime(valorPorDefecto(TipoVariable.Datetime));
            }

            if (!esFecha(lsStrValor, out ldFecha, _FormatoFecha))
            {
                loAux = Convert.ToDateTime(valorPorDefecto(TipoVariable.Datetime));
                tcMsgError += tcMsg + " (" + lsStrValor + ")" + Environment.NewLine;
            }
            else
            {
                loAux = ldFecha;
            }

            return loAux;
        }

        /// <summary>
        /// With tlMenosDecimales the decimal limit is first narrowed by verificarLongitudDecimales
        /// on the raw text; esDecimal then normalises separators and checks. A failure returns
        /// decimal 0 and appends the message.
        /// </summary>
        private decimal obtenerValorCampoDecimal(Dictionary<String, String> toCamposLinea, String tcCampo, int tnLongDigitos, int tnLongDecimales, String tcMsg, ref String tcMsgError, Boolean tlMenosDecimales = false)
        {
            String lsStrValor = string.Empty;
            decimal loAux;
            decimal lnValor = 0;

            lsStrValor = obtenerValorDiccionario(toCamposLinea, tcCampo);
            if (tlMenosDecimales) tnLongDecimales = verificarLongitudDecimales(lsStrValor, tnLongDecimales);
            if (!esDecimal(lsStrValor, tnLongDigitos, tnLongDecimales, out lnValor))
            {
                loAux = Convert.ToDecimal(valorPorDefecto(TipoVariable.Decimal));
                tcMsgError += tcMsg + " (" + lsStrValor + ")" + Environment.NewLine;
            }
            else
            {
                loAux = lnValor;
            }

            return loAux;
        }

        /// <summary>
        /// Only "T" or "TRUE" (any case, trimmed) gives true; "1", "S" or a missing key give false,
        /// with no message.
        /// </summary>
        private Boolean obtenerValorCampoLogico(Dictionary<String, String> toCamposLinea, String tcCampo)
        {
            String loAux = "";

            loAux = Convert.ToString(obtenerValorDiccionario(toCamposLinea, tcCampo)).ToUpper().Trim();
            if ((loAux == "T") || (loAux == "TRUE"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A key that is absent gives "", which the typed helpers treat as a blank field.
        /// </summary>
        private string obtenerValorDiccionario(Dictionary<String, String> toCamposLinea, String tcCampo)
        {
            string loAux = "";

            if (toCamposLinea.ContainsKey(tcCampo))
            {
                loAux = toCamposLinea[tcCampo];
            }

            return loAux;
        }

        /// <summary>
        /// Maps a type tag to its zero-like default. Int yields an Int16 0 that callers convert,
        /// Datetime yields MinValue, and a tag not listed yields null.
        /// </summary>
        private object valorPorDefecto(TipoVariable teTipoVariable)
        {
            Object loAux = null;

            switch (teTipoVariable)
            {
                case TipoVariable.String:
                    loAux = String.Empty;
                    break;
                case TipoVariable.Char:
                    loAux = " ";
                    break;
                case TipoVariable.Int:
                case TipoVariable.Int16:
                    loAux = Convert.ToInt16("0");
                    break;
                case TipoVariable.Int32:
                    loAux = Convert.ToInt32("0");
                    break;
                case TipoVariable.Bool:
                    loAux = false;
                    break;
                case TipoVariable.Float:
                case TipoVariable.Decimal:
                    loAux = Convert.ToDecimal("0,00");
                    break;
                case TipoVariable.Double:
                    loAux = Convert.ToDouble("0,00");
                    break;
                case TipoVariable.Datetime:
                    loAux = DateTime.MinValue;
                    break;
            }

            return loAux;
        }

        /// <summary>
        /// Keeps one message per file line; a second call for the same line replaces the earlier
        /// text rather than appending.
        /// </summary>
        private void guardarError(int tnLinea, string tcMsgError)
        {
            if (String.IsNullOrWhiteSpace(tcMsgError)) return;

            if (_dicConcurrentErrImpor.ContainsKey(tnLinea))
            {
                _dicConcurrentErrImpor[tnLinea] = tcMsgError;
            }
            else
            {
                _dicConcurrentErrImpor.TryAdd(tnLinea, tcMsgError);
            }
        }

        /// <summary>
        /// Base version returns null; readers for entry files override it.
        /// </summary>
        public virtual List<ILineaAsiento> _LoadFicheroAsientos(String tcRutaFichero)
        {
            return null;
        }

        /// <summary>
        /// Base version returns null; readers for comment files override it.
        /// </summary>
        public virtual List<ILineaAsientoObservaciones> _LoadFicheroAsientosObservaciones(String tcRutaFichero)
        {
            return null;
        }

        /// <summary>
        /// Base version returns null; readers for account files override it.
        /// </summary>
        public virtual List<ILineaCuenta> _LoadFicheroCuentas(String tcRutaFichero)
        {
            return null;
        }

        /// <summary>
        /// The base class cannot recognise any layout, so it always answers Desconocido.
        /// </summary>
        public virtual TipoFicheroEstructura _TipoFicheroEstructura(String rutaFichero, TipoFichero teTipoFichero)
        {
            return TipoFicheroEstructura.Desconocido;
        }

        /// <summary>
        /// Lists the layouts known for each file type: two for entries, one for accounts and one
        /// for comments. Any other type gives an empty list.
        /// </summary>
        public virtual List<TipoFicheroEstructura> _ObtenerTiposEstructura(TipoFichero teTipoFichero)
        {
            List<TipoFicheroEstructura> loListaEstructurasFichero = new List<TipoFicheroEstructura>();

            switch (teTipoFichero)
            {
                case TipoFichero.Asientos:
                    loListaEstructurasFichero.Add(TipoFicheroEstructura.DiarioCPlus);
                    loListaEstructurasFichero.Add(TipoFicheroEstructura.AsientosEW);
                    break;
                case TipoFichero.Cuentas:
                    loListaEstructurasFichero.Add(TipoFicheroEstructura.SubcuentasCPlus);
                    break;
                case TipoFichero.Observaciones:
                    loListaEstructurasFichero.Add(TipoFicheroEstructura.ComentariosASICPlus);
                    break;
            }

            return loListaEstructurasFichero;
        }

        /// <summary>
        /// The running hash task started by calculaCheckSumFichero.
        /// </summary>
        protected Task _oTaskCalcCheckSum;
        public String _Mensaje_Error { get; set; }
        public String _Mensaje_Valida { get; set; }
        /// <summary>
        /// Empty means no hash yet; the getter of _ChecksumAsientos waits while this is blank.
        /// </summary>
        protected String _cChecksumAsientos = "";
        /// <summary>
        /// Per-line error messages keyed by file line number, filled by guardarError.
        /// </summary>
        protected ConcurrentDictionary<int, string> _dicConcurrentErrImpor = new ConcurrentDictionary<int, string>();
        /// <summary>
        /// Format used by obtenerValorCampoDate for every date field; a subclass can set another
        /// one before converting lines.
        /// </summary>
        protected string _FormatoFecha = "yyyyMMdd";

        /// <summary>
        /// Builds a comment line from only the entry number and the comentario text.
        /// </summary>
        protected LineaAsientoObservaciones convertirLineaComentario(Dictionary<string, string> toCamposLinea, int tnLineaFichero)
        {
            LineaAsientoObservaciones loLineaComentario = new LineaAsientoObservaciones();
            String lcMsgError = "";

            loLineaComentario._LineaFichero = tnLineaFichero;

            //Asiento
            Object loAux = obtenerValorCampoEntero(toCamposLinea, "asiento", true, 0, false, "El número de asiento es incorrecto", ref lcMsgError);
            // The parsed number is converted to a 16-bit value here, unlike the 32-bit conversion
            // used for entry lines.
            loLineaComentario._Asiento = Convert.ToInt16(loAux);

            //Texto
            loLineaComentario._Texto = obtenerValorDiccionario(toCamposLinea, "comentario");

            return loLineaComentario;
        }
    }
}
