/*
 * Reads fixed-width text files of journal entries, entry remarks and ledger accounts, and guesses
 * which fixed-width layout a file follows. Each loader checks through the base class that the file
 * can be reached and reads its lines. A parallel loop then splits every line into a dictionary of
 * trimmed column slices keyed by field name, and the inherited converters turn each dictionary
 * into a line object. The loader sorts the results by _LineaFichero. Failures come back as a null
 * result, with the reason in the inherited _Mensaje_Error and errors in _ErroresImportacion, which
 * is rebuilt from _dicConcurrentErrImpor at the end of a load. Layout detection samples a few
 * lines and returns the first candidate layout whose column checks every sampled line passes.
 */
using System;
using System.Collections.Concurrent;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

#pragma warning disable CS0162
#pragma warning disable CS0219 

namespace gardenix.imexasi.Negocio.Clases
{
    /// <summary>
    /// Each public method here resets the inherited _Mensaje_Error when it starts, so an instance
    /// only carries the outcome of its latest call. One caller at a time should use an instance,
    /// because concurrent calls would overwrite each other's messages and error dictionaries.
    /// </summary>
    public class FuenteOrigenDatosTXT : FuenteOrigenDatosBase
    {
        #region Constructores

        /// <summary>
        /// No setup is needed. The error text, the error dictionaries and the parsing helpers these
        /// methods use all come from FuenteOrigenDatosBase.
        /// </summary>
        public FuenteOrigenDatosTXT()
        {
        }

        #endregion Constructores

        #region MétodosImplementados

        /// <summary>
        /// Returns the journal lines sorted by _LineaFichero. It returns null when the file cannot
        /// be reached, when it yields no lines, or when any line throws while it is parsed or
        /// converted, and _Mensaje_Error then holds the reason. A single bad line discards the
        /// whole result instead of being skipped.
        /// </summary>
        public override List<ILineaAsiento> _LoadFicheroAsientos(string tcRutaFichero)
        {
            string lcMensajeError = "";
            _Mensaje_Error = "";
            List<ILineaAsiento> lstLineasAsientos = new List<ILineaAsiento>();
            ConcurrentBag<ILineaAsiento> lstConcurrentlstLineaAsiento = new ConcurrentBag<ILineaAsiento>();
            // Both error stores are emptied first so that a previous load on this instance leaves
            // nothing behind. The early returns below skip the rebuild at the end, so after them
            // _ErroresImportacion stays empty.
            _ErroresImportacion.Clear();
            _dicConcurrentErrImpor.Clear();

            try
            {
                // The check runs inside the try, so anything it throws is reported through the
                // catch below rather than escaping to the caller.
                if (!ficheroExistenteAccesible(tcRutaFichero, out lcMensajeError))
                {
                    _Mensaje_Error = lcMensajeError;
                    return null;
                }

                List<string> lstFileLines = cargaFichero(tcRutaFichero);
                // A null list and an empty one are treated alike: both end the load with a message
                // naming the trimmed path.
                if (lstFileLines == null || lstFileLines.Count == 0) { _Mensaje_Error = "No se ha podido cargar el fichero " + tcRutaFichero.Trim(); return null; }

                // Only this loader calls calculaCheckSumFichero, and it runs over the raw lines
                // before any parsing starts.
                calculaCheckSumFichero(lstFileLines);

                // Lines are parsed concurrently, with at most one worker per processor. The index
                // argument is the zero-based position in lstFileLines, so the first line arrives
                // as 0, and it is narrowed to int for the helpers. Results go into a
                // ConcurrentBag, whose enumeration order has no relation to file order.
                Parallel.ForEach(lstFileLines, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount }, (value, pls, index) =>
                {
                    // Throws for a line under 270 characters. Parallel.ForEach then stops starting
                    // new lines and rethrows the failure wrapped in an AggregateException, which
                    // the catch below receives.
                    Dictionary<string, string> dicLineaAsiento = obtenerDicCamposLineaAsiento(value, Convert.ToInt32(index));
                    LineaAsiento loLineaAsiento = convertirLineaAsiento(dicLineaAsiento, Convert.ToInt32(index));
                    lstConcurrentlstLineaAsiento.Add(loLineaAsiento);
                });
                
                // Sorting by _LineaFichero replaces the bag's arbitrary order with one based on
                // that field, so the result does not depend on which worker finished first.
                lstLineasAsientos = lstConcurrentlstLineaAsiento.OrderBy(x => x._LineaFichero).ToList();
            }
            catch (Exception ex)
            {
                // When a field parser stored its own text in _Mensaje_Error before throwing, that
                // text takes precedence over ex.Message, which here belongs to the wrapping
                // AggregateException. Example: a 200-character line yields this header followed by
                // the parser's 'no tiene la longitud mínima' text, which quotes that line's
                // zero-based index.
                _Mensaje_Error = "Ha habido un problema en la importación del fichero de asientos." + System.Environment.NewLine + System.Environment.NewLine + 
                                 "Mensaje de error:" + System.Environment.NewLine + System.Environment.NewLine + 
                                 (string.IsNullOrWhiteSpace(_Mensaje_Error) ? ex.Message : _Mensaje_Error);
                // Setting the result to null makes the method return null after the error
                // dictionary below is rebuilt.
                lstLineasAsientos = null;
                lstConcurrentlstLineaAsiento = null;
            }

            // The concurrent error store is copied into a new plain dictionary for callers. This
            // runs after a success and after a caught exception, but not after the early returns
            // above.
            _ErroresImportacion = _dicConcurrentErrImpor.ToDictionary(dicElement => dicElement.Key, dicElement => dicElement.Value);
            if (lstLineasAsientos != null) { return lstLineasAsientos; }
            return null;
        }

        /// <summary>
        /// Follows the journal loader's flow for remark lines, with two differences: no checksum is
        /// computed, and the line parser needs only six characters.
        /// </summary>
        public override List<ILineaAsientoObservaciones> _LoadFicheroAsientosObservaciones(string tcRutaFichero)
        {
            string lcMensajeError = "";
            _Mensaje_Error = "";
            List<ILineaAsientoObservaciones> lstLineasComentarios = new List<ILineaAsientoObservaciones>();
            ConcurrentBag<ILineaAsientoObservaciones> lstConcurrentlstLineaObservaciones = new ConcurrentBag<ILineaAsientoObservaciones>();
            _ErroresImportacion.Clear();
            _dicConcurrentErrImpor.Clear();

            try
            {
                if (!ficheroExistenteAccesible(tcRutaFichero, out lcMensajeError))
                {
                    _Mensaje_Error = lcMensajeError;
                    return null;
                }

                List<string> lstFileLines = cargaFichero(tcRutaFichero);
                if (lstFileLines == null || lstFileLines.Count == 0) { _Mensaje_Error = "No se ha podido cargar el fichero " + tcRutaFichero.Trim(); return null; }

                Parallel.ForEach(lstFileLines, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount }, (value, pls, index) =>
                {
                    // A line under six characters throws and fails the whole load. A line of 6 to
                    // 45 characters keeps its entry number but gets 40 spaces as its comment.
                    Dictionary<string, string> dicLineaComentarios = obtenerDicCamposLineaAsientosObservaciones(value, Convert.ToInt32(index));
                    LineaAsientoObservaciones loLineaComentario = convertirLineaComentario(dicLineaComentarios, Convert.ToInt32(index));
                    lstConcurrentlstLineaObservaciones.Add(loLineaComentario);
                });
                
                lstLineasComentarios = lstConcurrentlstLineaObservaciones.OrderBy(x => x._LineaFichero).ToList();

            }
            catch (Exception ex)
            {
                // The same precedence rule as the journal loader applies: parser text already
                // stored in _Mensaje_Error wins over ex.Message.
                _Mensaje_Error = "Ha habido un problema al importar el fichero de líneas de observaciones de asientos." + System.Environment.NewLine + System.Environment.NewLine + 
                    "Mensaje de error:" + System.Environment.NewLine + System.Environment.NewLine + 
                    (string.IsNullOrWhiteSpace(_Mensaje_Error) ? ex.Message : _Mensaje_Error);
                lstLineasComentarios = null;
                lstConcurrentlstLineaObservaciones = null;
            }

            _ErroresImportacion = _dicConcurrentErrImpor.ToDictionary(dicElement => dicElement.Key, dicElement => dicElement.Value);
            // The list is already typed as ILineaAsientoObservaciones, so Cast and ToList only
            // produce a new list holding the same elements in the same order.
            if (lstLineasComentarios != null) { return lstLineasComentarios.Cast<ILineaAsientoObservaciones>().ToList(); }
            return null;
        }

        /// <summary>
        /// Follows the same flow for ledger accounts. Each line needs at least 147 characters, and
        /// no checksum is taken.
        /// </summary>
        public override List<ILineaCuenta> _LoadFicheroCuentas(string tcRutaFichero)
        {
            string lcMensajeError = "";
            _Mensaje_Error = "";
            List<ILineaCuenta> lstLineasCuentas = new List<ILineaCuenta>();
            ConcurrentBag<ILineaCuenta> lstConcurrentlstLineaCuentas = new ConcurrentBag<ILineaCuenta>();
            _ErroresImportacion.Clear();
            _dicConcurrentErrImpor.Clear();

            try
            {
                if (!ficheroExistenteAccesible(tcRutaFichero, out lcMensajeError))
                {
                    _Mensaje_Error = lcMensajeError;
                    return null;
                }

                List<string> lstFileLines = cargaFichero(tcRutaFichero);
                if (lstFileLines == null || lstFileLines.Count == 0) { _Mensaje_Error = "No se ha podido cargar el fichero " + tcRutaFichero.Trim(); return null; }

                Parallel.ForEach(lstFileLines, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount }, (value, pls, index) =>
                {
                    // Throws for any line shorter than 147 characters, which aborts the whole load
                    // through the catch below.
                    Dictionary<string, string> dicLineaCuenta = obtenerDicCamposLineaCuenta(value, Convert.ToInt32(index));
                    LineaCuenta loLineaCuenta = convertirLineaCuenta(dicLineaCuenta, Convert.ToInt32(index));
                    lstConcurrentlstLineaCuentas.Add(loLineaCuenta);
                });
                
                lstLineasCuentas = lstConcurrentlstLineaCuentas.OrderBy(x => x._LineaFichero).ToList();
            }
            catch (Exception ex)
            {
                // As in the other loaders, a message stored by the account parser replaces
                // ex.Message in the text returned to the caller.
                _Mensaje_Error = "Ha habido un problema al importar el fichero de cuentas." + System.Environment.NewLine + System.Environment.NewLine + 
                    "Mensaje de error:" + System.Environment.NewLine + System.Environment.NewLine + 
                    (string.IsNullOrWhiteSpace(_Mensaje_Error) ? ex.Message : _Mensaje_Error);
                lstLineasCuentas = null;
                lstConcurrentlstLineaCuentas = null;
            }

            _ErroresImportacion = _dicConcurrentErrImpor.ToDictionary(dicElement => dicElement.Key, dicElement => dicElement.Value);
            if (lstLineasCuentas != null) { return lstLineasCuentas; }
            return null;
        }

        /// <summary>
        /// Picks a layout from the candidates that _ObtenerTiposEstructura returns for
        /// teTipoFichero. The first candidate, in list order, that passes every sampled line wins,
        /// so the order of that list decides which layout is chosen when a file could match two. It
        /// returns Desconocido when the file cannot be reached, when no candidate matches, or when
        /// anything throws. If no candidate matches, _Mensaje_Error holds the failure of the last
        /// candidate tried.
        /// </summary>
        public override TipoFicheroEstructura _TipoFicheroEstructura(string tcRutaFichero, TipoFichero teTipoFichero)
        {
            string lcMensajeError = "";
            TipoFicheroEstructura loTipoFicheroEstructura = TipoFicheroEstructura.Desconocido;
            _Mensaje_Error = "";

            try
            {
                if (!ficheroExistenteAccesible(tcRutaFichero, out lcMensajeError))
                {
                    _Mensaje_Error = lcMensajeError;
                    return TipoFicheroEstructura.Desconocido;
                }

                List<string> lstFileLines = cargaFichero(tcRutaFichero);
                // Only the sampled lines are kept, and the full list is cleared and released right
                // after, so the checks below never see the rest of the file. If cargaFichero
                // returned null, reading Count in obtenerLineasTestFormato throws, and the catch
                // reports Desconocido.
                Dictionary<int, string> dicTestLines = obtenerLineasTestFormato(lstFileLines);
                lstFileLines.Clear();
                lstFileLines = null;

                List<TipoFicheroEstructura> lstTiposEstructura = _ObtenerTiposEstructura(teTipoFichero);
                // esLiniaFormato rejects every line for AsientosEW, so that candidate is removed
                // before testing.
                if (lstTiposEstructura.Contains(TipoFicheroEstructura.AsientosEW))
                {
                    lstTiposEstructura.Remove(TipoFicheroEstructura.AsientosEW);
                }
                
                foreach (TipoFicheroEstructura teTipoEstructura in lstTiposEstructura)
                {
                    // With no sampled lines, as for an empty file, esFicheroFormato returns true,
                    // so the first remaining candidate is returned.
                    if (esFicheroFormato(dicTestLines, teTipoEstructura))
                    {
                        return teTipoEstructura;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the loaders, this catch always uses ex.Message and replaces any message
                // set earlier in the call.
                _Mensaje_Error = "No se ha podido detectar el tipo de fichero." + System.Environment.NewLine + System.Environment.NewLine + 
                    "Mensaje de error:" + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                loTipoFicheroEstructura = TipoFicheroEstructura.Desconocido;
            }
            // Desconocido arrives here either from the catch or because the loop found no
            // candidate that matched.
            return loTipoFicheroEstructura;
        }

        #endregion MétodosImplementados

        #region MetodosPrivados
        
        /// <summary>
        /// Tests the sampled lines for one layout and stops at the first failure, writing that
        /// line's dictionary key and the reason into _Mensaje_Error. An empty sample passes. A
        /// success leaves _Mensaje_Error untouched, so after a layout is returned it may still hold
        /// a message from an earlier candidate that failed.
        /// </summary>
        private bool esFicheroFormato(Dictionary<int, string> todicTestLines, TipoFicheroEstructura teTipoFormatoFichero)
        {
            bool EsFicheroFormato = true;
            string lcMensajeError = "";

            foreach (KeyValuePair<int, string> LineIndex in todicTestLines)
            {
                lcMensajeError = "";
                // Because the flag is combined with &&, it stays false once false, and the break
                // below ends the loop at that point.
                EsFicheroFormato = EsFicheroFormato && esLiniaFormato(LineIndex.Value, teTipoFormatoFichero, out lcMensajeError);
                if (!EsFicheroFormato)
                {
                    // Example: if sample key 4 fails the DiarioCPlus length test, the message
                    // reads 'Error en la línea 4: ' followed by the length explanation.
                    _Mensaje_Error = "Error en la línea " + Convert.ToString(LineIndex.Key).Trim() + ": " + lcMensajeError;
                    break;
                }
            }

            return EsFicheroFormato;
        }

        /// <summary>
        /// Chooses the lines used for detection, according to the line count. No lines gives an
        /// empty dictionary, and 1 or 2 lines give only the first line, under key 1. From 3 to 10
        /// lines the second-to-last line is added as well. Above 10 lines, up to eight random lines
        /// from the middle are also added.
        /// </summary>
        private Dictionary<int, string> obtenerLineasTestFormato(List<string> tlstFileLines)
        {
            string lcLinea = "";
            int lnNumLines = tlstFileLines.Count;
            Dictionary<int, string> loDictTestLines = new Dictionary<int, string>();

            if (lnNumLines == 0) { return loDictTestLines; }
            // Key 1 holds list index 0. The keys added below either equal the index they hold or
            // are one above it, so a key is a label for messages and not a position to index with.
            loDictTestLines.Add(1, tlstFileLines[0]);
            if (lnNumLines <= 2) { return loDictTestLines; }
            if (lnNumLines > 10)
            {
                // A new Random is created on each call, so a large file can be sampled differently
                // each time it is checked.
                Random rnd = new Random();
                int n = 0;
                for (int i = 0; i <= 7; i++)
                {
                    // Random.Next excludes its upper bound, so n runs from 1 to lnNumLines - 4;
                    // with 20 lines that is 1 to 16. A repeated draw is skipped, and a draw of 1
                    // finds the first line's key, so index 1 is never sampled and fewer than eight
                    // lines may be added.
                    n = rnd.Next(1, lnNumLines - 3);
                    if (!loDictTestLines.TryGetValue(n, out lcLinea))
                    {
                        loDictTestLines.Add(n, tlstFileLines[n]);
                    }
                }

            }
            // The last sample is the second-to-last line, index lnNumLines - 2, stored under key
            // lnNumLines - 1. Example: with 5 lines, key 4 holds index 3.
            if (lnNumLines - 2 > 0 && !loDictTestLines.TryGetValue(lnNumLines - 1, out lcLinea))
            {
                loDictTestLines.Add(lnNumLines - 1, tlstFileLines[lnNumLines - 2]);
            }

            return loDictTestLines;
        }

        /// <summary>
        /// Tests one line against one layout and returns the reason through tcMensajeError. Columns
        /// are zero-based offsets while messages give one-based positions, so offset 238 appears as
        /// position 239. A layout with no case in the switch keeps the initial true, so every line
        /// passes for it.
        /// </summary>
        private bool esLiniaFormato(string tcLinea, TipoFicheroEstructura teTipoFormatoFichero, out string tcMensajeError)
        {
            bool loEsLineaFormato = true;
            string lcCampo;
            long lnCampo = 0;
            tcMensajeError = "";

            switch (teTipoFormatoFichero)
            {
                case TipoFicheroEstructura.ComentariosASICPlus:
                    // The remark layout needs an entry number in the first six characters and room
                    // for 40 characters of text. Once both hold, two look-alike tests can still
                    // reject the line: one for journal lines and one for account lines.
                    if (tcLinea.Length < 46)
                    {
                        tcMensajeError = "La longitud de la línea es inferior a 46 carácteres (" + tcLinea.Length.ToString() + "), debería tener una longitud mínima de 46 carácteres (6 carácteres para el nº de asiento y 40 para el texto de las observaciones).";
                        return false;
                    }
                    lcCampo = tcLinea.Substring(0, 6).Trim();
                    lnCampo = 0;
                    if (!esEntero(lcCampo, true, out lnCampo, 0, 0))
                    {
                        tcMensajeError = "El campo 'Número de asiento' (posiciones 1 a 6) no contiene un número entero válido (" + lcCampo + ").";
                        return false;
                    }
                    // All three journal tests together need at least 270 characters, because the
                    // Haber test requires that length. A remark line shorter than 270 can
                    // therefore never be taken for a journal line here.
                    if (verificarCampoFechaAsientos(tcLinea) && verificarCampoDebeAsientos(tcLinea) && verificarCampoHaberAsientos(tcLinea))
                    {
                        loEsLineaFormato = false;
                        tcMensajeError = "El formato de la línea corresponde a línea de fichero de asientos Diario ContaPlus y no a fichero de Comentarios ContaPlus.";
                    }
                    // The account look-alike test needs at least 147 characters, since the
                    // province column ends there. It also needs a valid account code in the first
                    // 12 characters and no digits in the town and province columns. A match here
                    // sets the flag to false without returning early, and the method then ends
                    // through the break.
                    if (loEsLineaFormato && verificarCampoCuentaCuentas(tcLinea) && verificarCampoPoblacionCuentas(tcLinea) && verificarCampoProvinciaCuentas(tcLinea))
                    {
                        loEsLineaFormato = false;
                        tcMensajeError = "El formato de la línea corresponde a línea de fichero de cuentas Subcuentas ContaPlus y no a fichero de Comentarios ContaPlus.";
                    }
                    break;
                case TipoFicheroEstructura.SubcuentasCPlus:
                    // Only the code in the first 12 characters is tested. For a line shorter than
                    // 12, the message shows the whole trimmed line instead of a slice.
                    if (!verificarCampoCuentaCuentas(tcLinea))
                    {
                        tcMensajeError = "El campo 'Código de cuenta' (posiciones 1 a 12) no contiene un código de cuenta válido (" + (tcLinea.Length >= 12 ? tcLinea.Substring(0, 12) : tcLinea).Trim() + ").";
                        return false;
                    }
                    loEsLineaFormato = true;
                    break;
                case TipoFicheroEstructura.DiarioCPlus:
                    // 270 is the end of the Haber column, offset 254 plus width 16. Once this
                    // passes, every Substring in this case stays in range except the optional read
                    // at offset 721.
                    if (tcLinea.Length < 270)
                    {
                        tcMensajeError = "La longitud de la línea es inferior a 270 carácteres (" + tcLinea.Length.ToString() + "). En la línea deberían existir como mínimo los campos: Nº de asiento (posicion 1), Fecha de asiento (posición 7), Cuenta contable (posición 15), Debe (posición 239) y Haber (posición 255).";
                        return false;
                    }
                    lcCampo = tcLinea.Substring(0, 6).Trim();
                    lnCampo = 0;
                    if (!esEntero(lcCampo, true, out lnCampo, 0, 0))
                    {
                        tcMensajeError = "El campo 'Número de asiento' (posición 1 ancho 6) no contiene un número entero válido (" + lcCampo + ").";
                        return false;
                    }
                    // The date column goes through esEntero in verificarCampoFechaAsientos. No
                    // DateTime parsing takes part in this check.
                    if (!verificarCampoFechaAsientos(tcLinea))
                    {
                        tcMensajeError = "El campo 'Fecha de asiento' (posición 7 ancho 8) no contiene una fecha válida (" + tcLinea.Substring(6, 8).Trim() + ").";
                        return false;
                    }
                    // The same account rule as the account layout, applied to the 12 characters at
                    // offset 14.
                    lcCampo = tcLinea.Substring(14, 12).Trim();
                    if (!esCuentaContable(lcCampo))
                    {
                        tcMensajeError = "El campo 'Código cuenta' (posición 15 ancho 12) no contiene un código de cuenta válido (" + tcLinea.Substring(14, 12).Trim() + ").";
                        return false;
                    }
                    if (!verificarCampoDebeAsientos(tcLinea))
                    {
                        tcMensajeError = "El campo 'Debe' (posición 239 ancho 16) no contiene un importe válido (" + tcLinea.Substring(238, 16).Trim() + ").";
                        return false;
                    }
                    if (!verificarCampoHaberAsientos(tcLinea))
                    {
                        tcMensajeError = "El campo 'Haber' (posición 255 ancho 16) no contiene un importe válido (" + tcLinea.Substring(254, 16).Trim() + ").";
                        return false;
                    }
                    // Offset 721 is optional: lines of 721 characters or fewer pass, and so does a
                    // blank at that offset. Only a non-blank character that esEntero rejects
                    // fails. The message's Substring stays in range because such a failure means
                    // the line is longer than 721.
                    if (!verificarCampoEntero(tcLinea, 721, 1))
                    {
                        tcMensajeError = "El campo 'Tipo de identificación tercero' (posición 721 ancho 1) no contiene un entero válido (" + tcLinea.Substring(721, 1).Trim() + ").";
                        return false;
                    }
                    loEsLineaFormato = true;
                    break;
                case TipoFicheroEstructura.AsientosEW:
                    // This layout never passes this test, and _TipoFicheroEstructura removes it
                    // from the candidates before testing.
                    loEsLineaFormato = false;
                    break;
            }
            return loEsLineaFormato;
        }

        private bool verificarCampoFechaAsientos(string tcLinea)
        {
            bool loEsCampoCorrecto = false;
            string lcFecha = "";
            DateTime ldtFecha = new DateTime(1900, 1, 1);

            // 14 is offset 6 plus width 8, the end of the date column. The trimmed slice must pass
            // esEntero with 8 as both of its extra arguments.
            if (tcLinea.Length >= 14)
            {
                lcFecha = tcLinea.Substring(6, 8).Trim();
                long lnFecha = 0;
                if (esEntero(lcFecha, true, out lnFecha, 8, 8))
                {
                    loEsCampoCorrecto = true;
                }
            }
            return loEsCampoCorrecto;
        }

        private bool verificarCampoDebeAsientos(string tcLinea)
        {
            bool loEsCampoCorrecto = false;
            string lcImporte = "";
            decimal lnImporte = 0.0m;
            // 254 is offset 238 plus width 16, the end of the Debe column. The decimal count
            // handed to esDecimal comes from verificarLongitudDecimales applied to the same text
            // with 2 as its second argument. The width passed is 16.
            if (tcLinea.Length >= 254)
            {
                lcImporte = tcLinea.Substring(238, 16).Trim();
                lnImporte = 0.0m;
                int lnDecimales = verificarLongitudDecimales(lcImporte, 2);
                if (esDecimal(lcImporte, 16, lnDecimales, out lnImporte))
                {
                    loEsCampoCorrecto = true;
                }
            }
            return loEsCampoCorrecto;
        }

        private bool verificarCampoHaberAsientos(string tcLinea)
        {
            bool loEsCampoCorrecto = false;
            string lcImporte = "";
            decimal lnImporte = 0.0m;
            // 270 is offset 254 plus width 16, the end of the Haber column. It is checked the same
            // way as Debe.
            if (tcLinea.Length >= 270)
            {
                lcImporte = tcLinea.Substring(254, 16).Trim();
                lnImporte = 0.0m;
                int lnDecimales = verificarLongitudDecimales(lcImporte, 2);
                if (esDecimal(lcImporte, 16, lnDecimales, out lnImporte))
                {
                    loEsCampoCorrecto = true;
                }
            }
            return loEsCampoCorrecto;
        }

        private bool verificarCampoCuentaCuentas(string tcLinea)
        {
            bool loEsCampoCorrecto = false;
            string lcCuenta = "";
            // The code must fit in the first 12 characters and pass esCuentaContable once trimmed.
            // A shorter line fails.
            if (tcLinea.Length >= 12)
            {
                lcCuenta = tcLinea.Substring(0, 12).Trim();
                if (esCuentaContable(lcCuenta))
                {
                    loEsCampoCorrecto = true;
                }
            }
            return loEsCampoCorrecto;
        }
        
        private bool verificarCampoPoblacionCuentas(string tcLinea)
        {
            bool loEsCampoCorrecto = false;
            // The town column is offset 102, width 25, ending at 127. It passes when it holds no
            // digit, which includes an all-blank column. A line that is too short fails.
            if (tcLinea.Length >= 127 && !(tcLinea.Substring(102, 25).Trim().Any(c => char.IsDigit(c))))
            {
                loEsCampoCorrecto = true;
            }
            return loEsCampoCorrecto;
        }

        private bool verificarCampoProvinciaCuentas(string tcLinea)
        {
            bool loEsCampoCorrecto = false;
            // The province column is offset 127, width 20, ending at 147. It follows the same
            // no-digit rule as the town column.
            if (tcLinea.Length >= 147 && !(tcLinea.Substring(127, 20).Trim().Any(c => char.IsDigit(c))))
            {
                loEsCampoCorrecto = true;
            }
            return loEsCampoCorrecto;
        }

        /// <summary>
        /// A lenient integer check. The result starts true and only turns false when the line
        /// extends past tnPos, the slice is non-blank and esEntero rejects it. For the one call
        /// here (offset 721, width 1), the test Length &gt; tnPos is enough to keep Substring in
        /// range.
        /// </summary>
        private bool verificarCampoEntero(string tcLinea, int tnPos, int tnLong)
        {
            long lnEntero;
            bool loCampoCorrecto = true;
            string lcEntero = "";
            if (tcLinea.Length > tnPos)
            {
                lcEntero = tcLinea.Substring(tnPos, tnLong).Trim();
                if (!string.IsNullOrWhiteSpace(lcEntero) && !esEntero(lcEntero, false, out lnEntero, 0, 0))
                {
                    loCampoCorrecto = false;
                }
            }
            return loCampoCorrecto;
        }

        private Dictionary<string, string> obtenerDicCamposLineaCuenta(string tcLinea, int tnLineaFichero)
        {
            Dictionary<string, string> loDicCamposLinea = new Dictionary<string, string>();
            int lnLongitudLinea = tcLinea.Length;
            if (lnLongitudLinea < 147)
            {
                _Mensaje_Error = "Se ha detectado en la línea " + Convert.ToString(tnLineaFichero) + " que no tiene la longitud mínima.";
                throw new Exception(_Mensaje_Error);
            }
            // Dictionary.Add throws on a repeated key, so each field name may appear only once in
            // this method.
            loDicCamposLinea.Add("codigo", tcLinea.Substring(0, 12).Trim());
            loDicCamposLinea.Add("nombre", tcLinea.Substring(12, 40).Trim());
            loDicCamposLinea.Add("cif", tcLinea.Substring(52, 15).Trim());
            loDicCamposLinea.Add("direccion", tcLinea.Substring(67, 35).Trim());
            loDicCamposLinea.Add("poblacion", tcLinea.Substring(102, 25).Trim());
            loDicCamposLinea.Add("provincia", tcLinea.Substring(127, 20).Trim());
            
            // Defaults are not trimmed, unlike values read from the line: a missing postal code is
            // five spaces, while a present one is trimmed text. Example: a 160-character line
            // reads cpostal at offsets 147 to 151 and divisa at 153 to 157, while tipoiva, which
            // needs 161 characters, gets one space. Offsets 152, 158 and 159 are not read.
            if (lnLongitudLinea >= 152)
            {
                loDicCamposLinea.Add("cpostal", tcLinea.Substring(147, 5).Trim());
            }
            else
            {
                loDicCamposLinea.Add("cpostal", new string(' ', 5));
            }
            if (lnLongitudLinea >= 158)
            {
                loDicCamposLinea.Add("divisa", tcLinea.Substring(153, 5).Trim());
            }
            else
            {
                loDicCamposLinea.Add("divisa", new string(' ', 5));
            }
            
            if (lnLongitudLinea >= 161)
            {
                loDicCamposLinea.Add("tipoiva", tcLinea.Substring(160, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("tipoiva", new string(' ', 1));
            }
            if (lnLongitudLinea >= 170)
            {
                loDicCamposLinea.Add("plan1", tcLinea.Substring(161, 9).Trim());
            }
            else
            {
                // plan1 alone defaults to an empty string instead of spaces as wide as its column.
                loDicCamposLinea.Add("plan1", "");
            }
            if (lnLongitudLinea >= 182)
            {
                loDicCamposLinea.Add("cuentarecargo", tcLinea.Substring(170, 12).Trim());
            }
            else
            {
                loDicCamposLinea.Add("cuentarecargo", new string(' ', 12));
            }
            // Offsets 182 to 194 are not read; plan2 starts at 195.
            if (lnLongitudLinea >= 207)
            {
                loDicCamposLinea.Add("plan2", tcLinea.Substring(195, 12).Trim());
            }
            else
            {
                loDicCamposLinea.Add("plan2", new string(' ', 12));
            }
            if (lnLongitudLinea >= 212)
            {
                loDicCamposLinea.Add("porceniva", tcLinea.Substring(207, 5).Trim());
            }
            else
            {
                // The percentage fields default to ' 0.00', five characters like the column
                // itself, which is the text of a zero rate rather than a blank.
                loDicCamposLinea.Add("porceniva", " 0.00");
            }
            if (lnLongitudLinea >= 217)
            {
                loDicCamposLinea.Add("porcenrec", tcLinea.Substring(212, 5).Trim());
            }
            else
            {
                loDicCamposLinea.Add("porcenrec", " 0.00");
            }
            
            if (lnLongitudLinea >= 232)
            {
                loDicCamposLinea.Add("fax", tcLinea.Substring(217, 15).Trim());
            }
            else
            {
                loDicCamposLinea.Add("fax", new string(' ', 15));
            }
            if (lnLongitudLinea >= 282)
            {
                loDicCamposLinea.Add("email", tcLinea.Substring(232, 50).Trim());
            }
            else
            {
                loDicCamposLinea.Add("email", new string(' ', 50));
            }
            if (lnLongitudLinea >= 382)
            {
                loDicCamposLinea.Add("nombrelargo", tcLinea.Substring(282, 100).Trim());
            }
            else
            {
                loDicCamposLinea.Add("nombrelargo", new string(' ', 100));
            }
            
            if (lnLongitudLinea >= 383)
            {
                loDicCamposLinea.Add("idnif", tcLinea.Substring(382, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("idnif", new string(' ', 1));
            }
            if (lnLongitudLinea >= 385)
            {
                loDicCamposLinea.Add("pais", tcLinea.Substring(383, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("pais", new string(' ', 2));
            }
            
            // Offsets 385 to 438 are not read; the withholding columns start at 439.
            if (lnLongitudLinea >= 444)
            {
                loDicCamposLinea.Add("porcenirpf", tcLinea.Substring(439, 5).Trim());
            }
            else
            {
                loDicCamposLinea.Add("porcenirpf", " 0.00");
            }
            if (lnLongitudLinea >= 446)
            {
                loDicCamposLinea.Add("claveirpf", tcLinea.Substring(444, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("claveirpf", new string(' ', 2));
            }

            // Offsets 446 to 510 are not read; cifnew begins at 511.
            if (lnLongitudLinea >= 541)
            {
                loDicCamposLinea.Add("cifnew", tcLinea.Substring(511, 30).Trim());
            }
            else
            {
                loDicCamposLinea.Add("cifnew", new string(' ', 30));
            }
            if (lnLongitudLinea >= 661)
            {
                loDicCamposLinea.Add("descripcioncuenta", tcLinea.Substring(541, 120).Trim());
            }
            else
            {
                loDicCamposLinea.Add("descripcioncuenta", new string(' ', 120));
            }
            if (lnLongitudLinea >= 662)
            {
                loDicCamposLinea.Add("lsujecero", tcLinea.Substring(661, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("lsujecero", new string(' ', 1));
            }

            // Every key is added in one branch or the other, so each returned dictionary holds the
            // same set of names whatever the line length.
            return loDicCamposLinea;
        }

        /// <summary>
        /// Splits a journal line. The 18 fields up to the Haber column are required and need 270
        /// characters, the same minimum the DiarioCPlus layout check uses. A shorter line stores a
        /// message with its zero-based index and throws. Each optional field after that is read
        /// only when the line reaches the end of its slice; otherwise it is filled with spaces as
        /// wide as the column.
        /// </summary>
        private Dictionary<string, string> obtenerDicCamposLineaAsiento(string tcLinea, int tnLineaFichero)
        {
            Dictionary<string, string> loDicCamposLinea = new Dictionary<string, string>();
            int lnLongitudLinea = tcLinea.Length;
            if (lnLongitudLinea < 270)
            {
                _Mensaje_Error = "Se ha detectado en la línea " + Convert.ToString(tnLineaFichero) + " que no tiene la longitud mínima.";
                throw new Exception(_Mensaje_Error);
            }
            
            loDicCamposLinea.Add("asiento", tcLinea.Substring(0, 6).Trim());
            loDicCamposLinea.Add("fecha", tcLinea.Substring(6, 8).Trim());
            loDicCamposLinea.Add("cuenta", tcLinea.Substring(14, 12).Trim());
            loDicCamposLinea.Add("contra", tcLinea.Substring(26, 12).Trim());
            // Some ranges between required fields are not read, for example offsets 38 to 53
            // before concepto and 79 to 94 before factura.
            loDicCamposLinea.Add("concepto", tcLinea.Substring(54, 25).Trim());
            loDicCamposLinea.Add("factura", tcLinea.Substring(95, 8).Trim());
            loDicCamposLinea.Add("tpciva", tcLinea.Substring(119, 5).Trim());
            loDicCamposLinea.Add("tpcrec", tcLinea.Substring(124, 5).Trim());
            loDicCamposLinea.Add("documento", tcLinea.Substring(129, 10).Trim());
            loDicCamposLinea.Add("departa", tcLinea.Substring(139, 3).Trim());
            loDicCamposLinea.Add("clave", tcLinea.Substring(142, 6).Trim());
            loDicCamposLinea.Add("cambio", tcLinea.Substring(162, 16).Trim());
            loDicCamposLinea.Add("debediv", tcLinea.Substring(178, 16).Trim());
            loDicCamposLinea.Add("haberdiv", tcLinea.Substring(194, 16).Trim());
            loDicCamposLinea.Add("seriefac", tcLinea.Substring(211, 1).Trim());
            loDicCamposLinea.Add("divisa", tcLinea.Substring(216, 5).Trim());
            loDicCamposLinea.Add("debe", tcLinea.Substring(238, 16).Trim());
            loDicCamposLinea.Add("haber", tcLinea.Substring(254, 16).Trim());
            
            // Example with a 400-character line: baseeuro through fechaex are read, since fechaex
            // needs 385. tipoop and every field after it need at least 633 and get their blank
            // defaults.
            if (lnLongitudLinea >= 286)
            {
                loDicCamposLinea.Add("baseeuro", tcLinea.Substring(270, 16).Trim());
            }
            else
            {
                loDicCamposLinea.Add("baseeuro", new string(' ', 16));
            }
            // Offsets 286 to 296 between baseeuro and seriert are not read.
            if (lnLongitudLinea >= 298)
            {
                loDicCamposLinea.Add("seriert", tcLinea.Substring(297, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("seriert", new string(' ', 1));
            }
            if (lnLongitudLinea >= 306)
            {
                loDicCamposLinea.Add("facturt", tcLinea.Substring(298, 8).Trim());
            }
            else
            {
                loDicCamposLinea.Add("facturt", new string(' ', 8));
            }
            if (lnLongitudLinea >= 322)
            {
                loDicCamposLinea.Add("baseimp_rt", tcLinea.Substring(306, 16).Trim());
            }
            else
            {
                loDicCamposLinea.Add("baseimp_rt", new string(' ', 16));
            }
            if (lnLongitudLinea >= 339)
            {
                loDicCamposLinea.Add("recti", tcLinea.Substring(338, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("recti", new string(' ', 1));
            }
            if (lnLongitudLinea >= 347)
            {
                loDicCamposLinea.Add("fechart", tcLinea.Substring(339, 8).Trim());
            }
            else
            {
                loDicCamposLinea.Add("fechart", new string(' ', 8));
            }
            if (lnLongitudLinea >= 362)
            {
                loDicCamposLinea.Add("segactiv", tcLinea.Substring(356, 6).Trim());
            }
            else
            {
                loDicCamposLinea.Add("segactiv", new string(' ', 6));
            }
            if (lnLongitudLinea >= 368)
            {
                loDicCamposLinea.Add("seggeog", tcLinea.Substring(362, 6).Trim());
            }
            else
            {
                loDicCamposLinea.Add("seggeog", new string(' ', 6));
            }
            if (lnLongitudLinea >= 377)
            {
                loDicCamposLinea.Add("fechaop", tcLinea.Substring(369, 8).Trim());
            }
            else
            {
                loDicCamposLinea.Add("fechaop", new string(' ', 8));
            }
            if (lnLongitudLinea >= 385)
            {
                loDicCamposLinea.Add("fechaex", tcLinea.Substring(377, 8).Trim());
            }
            else
            {
                loDicCamposLinea.Add("fechaex", new string(' ', 8));
            }
            
            if (lnLongitudLinea >= 633)
            {
                loDicCamposLinea.Add("tipoop", tcLinea.Substring(632, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("tipoop", new string(' ', 1));
            }
            
            if (lnLongitudLinea >= 722)
            {
                loDicCamposLinea.Add("terceridnif", tcLinea.Substring(721, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("terceridnif", new string(' ', 1));
            }
            
            if (lnLongitudLinea >= 737)
            {
                loDicCamposLinea.Add("tercernif", tcLinea.Substring(722, 15).Trim());
            }
            else
            {
                loDicCamposLinea.Add("tercernif", new string(' ', 15));
            }
            if (lnLongitudLinea >= 777)
            {
                loDicCamposLinea.Add("tercernom", tcLinea.Substring(737, 40).Trim());
            }
            else
            {
                loDicCamposLinea.Add("tercernom", new string(' ', 40));
            }
            if (lnLongitudLinea >= 868)
            {
                loDicCamposLinea.Add("facext", tcLinea.Substring(828, 40).Trim());
            }
            else
            {
                loDicCamposLinea.Add("facext", new string(' ', 40));
            }
            if (lnLongitudLinea >= 870)
            {
                loDicCamposLinea.Add("tipoiva", tcLinea.Substring(869, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("tipoiva", new string(' ', 1));
            }
            if (lnLongitudLinea >= 1084)
            {
                loDicCamposLinea.Add("claveirpf", tcLinea.Substring(1082, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("claveirpf", new string(' ', 2));
            }
            
            if (lnLongitudLinea >= 1404)
            {
                loDicCamposLinea.Add("siiestado", tcLinea.Substring(1403, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siiestado", new string(' ', 1));
            }
            if (lnLongitudLinea >= 1406)
            {
                loDicCamposLinea.Add("siitipoclave", tcLinea.Substring(1404, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siitipoclave", new string(' ', 2));
            }
            if (lnLongitudLinea >= 1408)
            {
                loDicCamposLinea.Add("siitipoexenci", tcLinea.Substring(1406, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siitipoexenci", new string(' ', 2));
            }
            if (lnLongitudLinea >= 1410)
            {
                loDicCamposLinea.Add("siitiponosuje", tcLinea.Substring(1408, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siitiponosuje", new string(' ', 2));
            }
            // tipofacrt and siitipofact come from the same two characters at offset 1410, or share
            // the same blank default, so they always hold equal values.
            if (lnLongitudLinea >= 1412)
            {
                loDicCamposLinea.Add("tipofacrt", tcLinea.Substring(1410, 2).Trim());
                loDicCamposLinea.Add("siitipofact", tcLinea.Substring(1410, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("tipofacrt", new string(' ', 2));
                loDicCamposLinea.Add("siitipofact", new string(' ', 2));
            }
            
            if (lnLongitudLinea >= 1452)
            {
                loDicCamposLinea.Add("agrupini", tcLinea.Substring(1412, 40).Trim());
            }
            else
            {
                loDicCamposLinea.Add("agrupini", new string(' ', 40));
            }
            if (lnLongitudLinea >= 1492)
            {
                loDicCamposLinea.Add("agrupfin", tcLinea.Substring(1452, 40).Trim());
            }
            else
            {
                loDicCamposLinea.Add("agrupfin", new string(' ', 40));
            }
            if (lnLongitudLinea >= 1494)
            {
                loDicCamposLinea.Add("tiport", tcLinea.Substring(1492, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("tiport", new string(' ', 2));
            }
            
            if (lnLongitudLinea >= 1510)
            {
                loDicCamposLinea.Add("siibimpcoste", tcLinea.Substring(1494, 16).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siibimpcoste", new string(' ', 16));
            }
            
            if (lnLongitudLinea >= 1511)
            {
                loDicCamposLinea.Add("siiemitercer", tcLinea.Substring(1510, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siiemitercer", new string(' ', 1));
            }
            if (lnLongitudLinea >= 1512)
            {
                loDicCamposLinea.Add("siientrprest", tcLinea.Substring(1511, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siientrprest", new string(' ', 1));
            }
            
            if (lnLongitudLinea >= 1520)
            {
                loDicCamposLinea.Add("fecharegistro", tcLinea.Substring(1512, 8).Trim());
            }
            else
            {
                loDicCamposLinea.Add("fecharegistro", new string(' ', 8));
            }
            
            if (lnLongitudLinea >= 1560)
            {
                loDicCamposLinea.Add("factuexrt", tcLinea.Substring(1520, 40).Trim());
            }
            else
            {
                loDicCamposLinea.Add("factuexrt", new string(' ', 40));
            }
            
            if (lnLongitudLinea >= 1562)
            {
                loDicCamposLinea.Add("siitipoclave1", tcLinea.Substring(1560, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siitipoclave1", new string(' ', 2));
            }
            if (lnLongitudLinea >= 1564)
            {
                loDicCamposLinea.Add("siitipoclave2", tcLinea.Substring(1562, 2).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siitipoclave2", new string(' ', 2));
            }
            if (lnLongitudLinea >= 1565)
            {
                loDicCamposLinea.Add("siitai", tcLinea.Substring(1564, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siitai", new string(' ', 1));
            }
            
            // Offset 1565 is not read; conceptonew starts at 1566.
            if (lnLongitudLinea >= 1616)
            {
                loDicCamposLinea.Add("conceptonew", tcLinea.Substring(1566, 50).Trim());
            }
            else
            {
                loDicCamposLinea.Add("conceptonew", new string(' ', 50));
            }
            
            if (lnLongitudLinea >= 1646)
            {
                loDicCamposLinea.Add("ternifnew", tcLinea.Substring(1616, 30).Trim());
            }
            else
            {
                loDicCamposLinea.Add("ternifnew", new string(' ', 30));
            }
            
            if (lnLongitudLinea >= 1766)
            {
                loDicCamposLinea.Add("ternomnew", tcLinea.Substring(1646, 120).Trim());
            }
            else
            {
                loDicCamposLinea.Add("ternomnew", new string(' ', 120));
            }
            if (lnLongitudLinea >= 1767)
            {
                loDicCamposLinea.Add("sii1415", tcLinea.Substring(1766, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("sii1415", new string(' ', 1));
            }
            if (lnLongitudLinea >= 1782)
            {
                loDicCamposLinea.Add("siiautoriza", tcLinea.Substring(1767, 15).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siiautoriza", new string(' ', 15));
            }
            if (lnLongitudLinea >= 1783)
            {
                loDicCamposLinea.Add("siiemiterdis", tcLinea.Substring(1782, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siiemiterdis", new string(' ', 1));
            }
            if (lnLongitudLinea >= 1792)
            {
                loDicCamposLinea.Add("siinifsuced", tcLinea.Substring(1783, 9).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siinifsuced", new string(' ', 9));
            }
            
            if (lnLongitudLinea >= 1912)
            {
                loDicCamposLinea.Add("siirazonsuced", tcLinea.Substring(1792, 120).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siirazonsuced", new string(' ', 120));
            }
            if (lnLongitudLinea >= 1913)
            {
                loDicCamposLinea.Add("siifsimplifi", tcLinea.Substring(1912, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siifsimplifi", new string(' ', 1));
            }
            if (lnLongitudLinea >= 1914)
            {
                loDicCamposLinea.Add("siifsinident", tcLinea.Substring(1913, 1).Trim());
            }
            else
            {
                loDicCamposLinea.Add("siifsinident", new string(' ', 1));
            }
            
            // As with accounts, every key is present in each returned dictionary, so consumers can
            // look up any field name without checking whether it exists.
            return loDicCamposLinea;
        }

        /// <summary>
        /// Splits a remark line into its entry number and comment. Only six characters are
        /// required, far fewer than the 46 the ComentariosASICPlus layout check demands. A line of
        /// 6 to 45 characters therefore loads with a comment of 40 spaces, and any text after its
        /// first six characters is dropped.
        /// </summary>
        private Dictionary<string, string> obtenerDicCamposLineaAsientosObservaciones(string tcLinea, int tnLineaFichero)
        {
            Dictionary<string, string> loDicCamposLinea = new Dictionary<string, string>();
            int lnLongitudLinea = tcLinea.Length;
            if (lnLongitudLinea < 6)
            {
                _Mensaje_Error = "Se ha detectado en la línea " + Convert.ToString(tnLineaFichero) + " que no tiene la longitud mínima.";
                throw new Exception(_Mensaje_Error);
            }
            
            loDicCamposLinea.Add("asiento", tcLinea.Substring(0, 6).Trim());
            
            if (lnLongitudLinea >= 46)
            {
                loDicCamposLinea.Add("comentario", tcLinea.Substring(6, 40).Trim());
            }
            else
            {
                loDicCamposLinea.Add("comentario", new string(' ', 40));
            }
            
            return loDicCamposLinea;
        }

        #endregion MetodosPrivados

    }
}
