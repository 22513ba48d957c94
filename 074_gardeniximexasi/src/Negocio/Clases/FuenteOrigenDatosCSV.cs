/*
 * Reads semicolon-separated text files into journal lines, journal comment lines or account lines,
 * and finds which of those layouts a file follows. Each public entry stores the path and checks it
 * through ComprobarFichero. CargarFicheroCSV then loads the lines, rewrites quoted fields that
 * hold a semicolon, and keeps the rows in _lineas as split arrays. The loaders map field names to
 * column positions, convert every row in parallel, and return the rows sorted by file position,
 * copying concurrent errors into _ErroresImportacion at the end. _TipoFicheroEstructura instead
 * samples row indices and tests each candidate layout against them. All of this state lives in
 * instance fields, so each call overwrites what the previous file left.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using gardenix.imexasi.Negocio.Clases;

namespace gardenix.imexasi.Negocio.Clases
{
    /// <summary>
    /// Overrides the loaders of FuenteOrigenDatosBase for semicolon-separated rows. Helpers called
    /// here but not declared here, such as cargaFichero, esEntero, esDecimal, esCuentaContable and
    /// the convertir methods, are inherited members.
    /// </summary>
    public class FuenteOrigenDatosCSV : FuenteOrigenDatosBase
    {
        /// <summary>
        /// Rows of the last loaded file, each split on ';'. It is a deferred query over the
        /// rewritten lines, so every Count, ElementAt or ForEach splits the rows again.
        /// </summary>
        private IEnumerable<string[]> _lineas;
        /// <summary>
        /// Row indices sampled by ObtenerLineasRandom for layout detection: the first row, the last
        /// row and eight random rows, with duplicates allowed.
        /// </summary>
        private List<int> _lineasRandom;
        /// <summary>
        /// Path of the file in progress. Each public entry sets it before ComprobarFichero and
        /// CargarFicheroCSV read it.
        /// </summary>
        private string _rutafichero = string.Empty;
        /// <summary>
        /// Trimmed value last read by ObtenerLineaElemento, quoted inside validation error
        /// messages; it is empty when the column was missing.
        /// </summary>
        private string _Elemento = string.Empty;
    
        public FuenteOrigenDatosCSV()
        {
        }
        #region FuenteOrigenDatosBase

        /// <summary>
        /// Loads journal lines. It returns null when the file check fails, when loading fails, or
        /// when any row conversion throws; in each of these cases _Mensaje_Error holds the reason.
        /// Unlike the other two loaders, it asks CargarFicheroCSV for a checksum and clears the
        /// error collections only after loading.
        /// </summary>
        public override List<ILineaAsiento> _LoadFicheroAsientos(string tcRutaFichero)
        {
            List<ILineaAsiento> lstLineaAsiento = new List<ILineaAsiento>();
            ConcurrentBag<ILineaAsiento> lstConcurrentlstLineaAsiento = new ConcurrentBag<ILineaAsiento>();
            
            _rutafichero = tcRutaFichero;
            if (!ComprobarFichero())
            {
                return null;
            }
            // Passing true makes the load also compute the checksum over the rewritten lines.
            if (!CargarFicheroCSV(true))
            {
                return null;
            }

            _ErroresImportacion.Clear();
            _dicConcurrentErrImpor.Clear();
            // The map names the journal fields that are read and the zero-based column each one
            // comes from.
            ConcurrentDictionary<string,int> dicCampos = ObtenerListaCamposAsientos();
            
            try
            {
                // Rows are converted on up to one thread per processor. The index is the row's
                // zero-based position in _lineas and is passed on as the line number;
                // Convert.ToInt32 throws OverflowException if it exceeds int.MaxValue.
                Parallel.ForEach(_lineas, 
                    new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount },
                    (value, pls, index) =>
                    {
                        Dictionary<string, string> dicValue = obtenerDicCamposLinea(value, dicCampos); 

                        LineaAsiento element = convertirLineaAsiento(dicValue, Convert.ToInt32(index));
                    
                        lstConcurrentlstLineaAsiento.Add(element);
                    });

                // ConcurrentBag keeps no insertion order, so the result is sorted by _LineaFichero
                // before it is returned.
                lstLineaAsiento = lstConcurrentlstLineaAsiento.OrderBy(x => x._LineaFichero).ToList();
            }
            catch (Exception ex)
            {
                // Parallel.ForEach wraps exceptions thrown by the body in an AggregateException,
                // so ex.Message is that wrapper's message.
                _Mensaje_Error = "Ha habido un problema en la importación del fichero de asientos." + System.Environment.NewLine + System.Environment.NewLine + "Mensaje de error:" + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                lstLineaAsiento = null;
                lstConcurrentlstLineaAsiento = null;
            }
            
            // This runs on both success and failure, so errors recorded before an exception are
            // still reported to the caller.
            _ErroresImportacion = _dicConcurrentErrImpor.ToDictionary(dicElement => dicElement.Key, dicElement => dicElement.Value);
            
            if (lstLineaAsiento != null)
            {
                return lstLineaAsiento;
            }

            return null;
        }

        /// <summary>
        /// Loads comment lines using only columns 0 and 1. It follows the same flow and the same
        /// null-on-failure contract as _LoadFicheroAsientos, without the checksum.
        /// </summary>
        public override List<ILineaAsientoObservaciones> _LoadFicheroAsientosObservaciones(string tcRutaFichero)
        {
            List<ILineaAsientoObservaciones> lstLineaAsientoObservaciones = new List<ILineaAsientoObservaciones>();
            ConcurrentBag<ILineaAsientoObservaciones> lstConcurrentlstLineaObservaciones = new ConcurrentBag<ILineaAsientoObservaciones>();
            
            _ErroresImportacion.Clear();
            _dicConcurrentErrImpor.Clear();
            _rutafichero = tcRutaFichero;
            if (!ComprobarFichero())
            {
                return null;
            }
            if (!CargarFicheroCSV())
            {
                return null;
            }

            // The comment map has two entries, so each row yields a dictionary with just the entry
            // number and the text.
            ConcurrentDictionary<string,int> dicCampos = ObtenerListaCamposComentarios();
            
            try
            {
                Parallel.ForEach(_lineas, 
                    new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount },
                    (value, pls, index) =>
                    {
                        Dictionary<string, string> dicValue = obtenerDicCamposLinea(value, dicCampos); 

                        LineaAsientoObservaciones element = convertirLineaComentario(dicValue, Convert.ToInt32(index));

                        lstConcurrentlstLineaObservaciones.Add(element);
                    });
                // Sorting restores file order, because the parallel adds arrive in any order.
                lstLineaAsientoObservaciones = lstConcurrentlstLineaObservaciones.OrderBy(x => x._LineaFichero).ToList();
            }
            catch (Exception ex)
            {
                _Mensaje_Error = "Ha habido un problema al importar el fichero de lineas de observaciones de asientos." + System.Environment.NewLine + System.Environment.NewLine + "Mensaje de error:" + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                lstLineaAsientoObservaciones = null;
                lstConcurrentlstLineaObservaciones = null;
            }
            
            _ErroresImportacion = _dicConcurrentErrImpor.ToDictionary(dicElement => dicElement.Key, dicElement => dicElement.Value);

            if (lstLineaAsientoObservaciones != null)
            {
                return lstLineaAsientoObservaciones.Cast<ILineaAsientoObservaciones>().ToList();
            }

            return null;
        }

        /// <summary>
        /// Loads account lines with the column map from ObtenerListaCamposCuentas, using the same
        /// flow as the comment loader.
        /// </summary>
        public override List<ILineaCuenta> _LoadFicheroCuentas(string tcRutaFichero)
        {
            List<ILineaCuenta> lstLineaCuentas = new List<ILineaCuenta>();
            ConcurrentBag<ILineaCuenta> lstConcurrentlstLineaCuentas = new ConcurrentBag<ILineaCuenta>();
            
            _ErroresImportacion.Clear();
            _dicConcurrentErrImpor.Clear();
            _rutafichero = tcRutaFichero;
            if (!ComprobarFichero())
            {
                return null;
            }
            if (!CargarFicheroCSV())
            {
                return null;
            }
            
            ConcurrentDictionary<string,int> dicCampos = ObtenerListaCamposCuentas();
            
            try
            {
                Parallel.ForEach(_lineas, 
                    new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount },
                    (value, pls, index) =>
                    {
                        Dictionary<string, string> dicValue = obtenerDicCamposLinea(value, dicCampos); 

                        LineaCuenta element = convertirLineaCuenta(dicValue, Convert.ToInt32(index));

                        lstConcurrentlstLineaCuentas.Add(element);
                    });

                lstLineaCuentas = lstConcurrentlstLineaCuentas.OrderBy(x => x._LineaFichero).ToList();
            }
            catch (Exception ex)
            {
                _Mensaje_Error = "Ha habido un problema al importar el fichero de cuentas." + System.Environment.NewLine + System.Environment.NewLine + "Mensaje de error:" + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                lstLineaCuentas = null;
                lstConcurrentlstLineaCuentas = null;
            }
            
            _ErroresImportacion = _dicConcurrentErrImpor.ToDictionary(dicElement => dicElement.Key, dicElement => dicElement.Value);
            
            if (lstLineaCuentas != null)
            {
                return lstLineaCuentas;
            }

            return null;
        }

        /// <summary>
        /// Detects a file's layout. The candidates come from _ObtenerTiposEstructura for the given
        /// file type and are tried in that order; the first whose sampled rows all pass
        /// FicheroFormato wins. If none matches, it returns Desconocido and _Mensaje_Error keeps
        /// the last candidate's failure message.
        /// </summary>
        public override TipoFicheroEstructura _TipoFicheroEstructura(string rutaFichero, TipoFichero teTipoFichero)
        {
            _Mensaje_Error = string.Empty;
            _rutafichero = rutaFichero;
            if (!ComprobarFichero())
            {
                return TipoFicheroEstructura.Desconocido;
            }
            if (!CargarFicheroCSV())
            {
                return TipoFicheroEstructura.Desconocido;
            }
            if (!ObtenerLineasRandom())
            {
                return TipoFicheroEstructura.Desconocido;
            }

            // Each candidate is tested against the same sample taken just above.
            foreach (TipoFicheroEstructura tnTipoFichero in _ObtenerTiposEstructura(teTipoFichero))
            {
                if (FicheroFormato(tnTipoFichero))
                {
                    return tnTipoFichero;
                }
            }

            return TipoFicheroEstructura.Desconocido;
        }

        /// <summary>
        /// Clears the import errors, and puts the message in _Mensaje_Error when _rutafichero is
        /// not an existing, accessible file.
        /// </summary>
        private bool ComprobarFichero()
        {
            string lcMsgError = string.Empty;
            
            _ErroresImportacion.Clear();
            if (!ficheroExistenteAccesible(_rutafichero, out lcMsgError))
            {
                _Mensaje_Error = lcMsgError;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads, rewrites and splits the lines of _rutafichero. It returns false when building the
        /// split query throws.
        /// </summary>
        private bool CargarFicheroCSV(Boolean tlChecksum = false)
        {
            List<string> tstFileLines = cargaFichero(_rutafichero);
            FormatearLineas(ref tstFileLines);
            try
            {
                // The split is a plain ';' split with no quote handling; that is why
                // FormatearLineas first turns a semicolon inside quotes into a comma.
                _lineas = tstFileLines.Select(a => a.Split(';'));
            }
            catch (Exception ex)
            {
                _Mensaje_Error = "No se ha podido cargar el fichero " + _rutafichero.Trim() + "." + System.Environment.NewLine + System.Environment.NewLine + "Mensaje de error: " + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                return false;
            }

            if (tlChecksum)
            {
                calculaCheckSumFichero(tstFileLines);
            }

            return true;
        }
	
        /// <summary>
        /// Replaces the list passed by ref with new lists. If no line contains a double quote, the
        /// lines stay as they are. Otherwise every line goes through Formatear and then loses all
        /// backslashes and double quotes, so 1;"Calle A;B";X becomes 1;Calle A,B;X.
        /// </summary>
        private void FormatearLineas(ref List<string> lstFileLines)
        {
            if (lstFileLines == null || lstFileLines.Count == 0)
            {
                return;
            }
            if (lstFileLines.AsEnumerable().Where(a=>a.Contains('"')).Count() == 0)
            {
                return;
            }
            lstFileLines = lstFileLines.AsEnumerable().Select(str => Formatear(str)).ToList();
            lstFileLines = lstFileLines.Select(s => s.Replace("\\", "").Replace("\"", "")).ToList();
        }
	
        /// <summary>
        /// Finds double-quoted segments made of letters, digits, @, dots, plus signs or whitespace
        /// around exactly one semicolon, and turns that semicolon into a comma. lcLook is a
        /// backslash followed by a quote, which the regex reads as a literal quote. A segment with
        /// two semicolons, or with a comma or another character outside that class, does not match
        /// and keeps its semicolons.
        /// </summary>
        private string Formatear(string tcLinea)
        {
            string lcLook = "\\\"";
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(lcLook + "[a-z@0-9\\.\\s+]+;[a-z@0-9\\.\\s+]+" + lcLook, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.MatchCollection mc = rx.Matches(tcLinea);
            if (mc.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match m in mc)
                {
                    tcLinea = tcLinea.Replace(m.Value, m.Value.Replace(";", ","));
                }	
            }
            return tcLinea;
        }

        /// <summary>
        /// Builds the sample for layout detection. With 100 rows the list holds 0, 99 and eight
        /// values from 0 to 99, since Random.Next excludes its upper bound.
        /// </summary>
        private bool ObtenerLineasRandom()
        {
            int nCount = _lineas.Count();
            Random nRandom = new Random();
                    
            _lineasRandom = new List<int>();
            _lineasRandom.Add(0);
            _lineasRandom.Add(nCount - 1);
            for (int i = 0; i < 8; i++) 
            {
                int x = nRandom.Next(0, nCount);
                _lineasRandom.Add(x);
            }

            return true;
        }

        /// <summary>
        /// Checks every sampled row against one layout and stops at the first failure. For the
        /// three layouts handled here, the failure message gets a 1-based prefix, so row index 4
        /// gives "Línea 5: ". Any other layout returns false and leaves the message unchanged.
        /// </summary>
        private bool FicheroFormato(TipoFicheroEstructura tnTipoFichero)
        {
	        bool lReturn = true;
	        bool lTipoDesconocido = true;
	        foreach (int tnLinea in _lineasRandom) 
            {
		        lReturn = true;
		        string[] arLinea = ObtenerLinea(tnLinea);

                switch (tnTipoFichero)
                {
                    case TipoFicheroEstructura.SubcuentasCPlus:
                        // Each layout check writes its own message to _Mensaje_Error when it
                        // fails.
                        lReturn = FicheroSubcuentasPlus(arLinea);
                        break;
                    case TipoFicheroEstructura.DiarioCPlus:
                        lReturn = FicheroDiarioPlus(arLinea);
                        break;
                    case TipoFicheroEstructura.ComentariosASICPlus:
                        lReturn = FicheroComentarioPlus(arLinea);
                        break;
                    default:
                        lTipoDesconocido = false;
                        lReturn = false;    
                        break;
                }
		        if (!lReturn) 
                {
			        _Mensaje_Error = lTipoDesconocido ? "Línea " + (tnLinea + 1) + ": " + _Mensaje_Error : _Mensaje_Error; 
			        break;
		        }
	        }
	        return lReturn;
        }

        /// <summary>
        /// In the account layout only column 0 is checked, and it must pass esCuentaContable.
        /// </summary>
        private bool FicheroSubcuentasPlus(string[] tListLinea)
        {
            if (!esCuentaContable(ObtenerLineaElemento(tListLinea, 0)))
            {
                _Mensaje_Error = "El campo 'Código de cuenta' (posición 1)  no contiene un código de cuenta válido (" + _Elemento + "). " + _Mensaje_Valida;
                return false;
            }
            return true;
        }

        /// <summary>
        /// In the journal layout, column 0 must be an integer, column 1 a date and column 2 an
        /// account. Columns 27 and 28 must be decimals checked with the arguments 16 and 2, and
        /// column 60 must be an integer only when it is not blank. Missing columns read as empty.
        /// </summary>
        private bool FicheroDiarioPlus(string[] tListLinea)
        {
            long lnNum = 0;
            decimal lnImporte = 0.0M;
            long lnFecha = 0;

            if (!esEntero(ObtenerLineaElemento(tListLinea, 0), true, out lnNum, 0, 0))
            {
                _Mensaje_Error = "El campo 'Número de asiento' (posición 1) no contiene un número entero válido (" + _Elemento + "). " + _Mensaje_Valida;
                return false;
            }
            // Slashes are removed, so a date written as dd/MM/yyyy is tested as its digits with
            // the arguments 8 and 8.
            string lcFecha = ObtenerLineaElemento(tListLinea, 1).Replace("/", "");
            if (!esEntero(lcFecha, true, out lnFecha, 8, 8))
            {
                _Mensaje_Error = "El campo 'Fecha de asiento' (posición 2) no contiene una fecha válida (" + _Elemento + "). " + _Mensaje_Valida;
                return false;
            }
            if (!esCuentaContable(ObtenerLineaElemento(tListLinea, 2)))
            {
                _Mensaje_Error = "El campo 'Código cuenta' (posición 2) no contiene un código de cuenta válido (" + _Elemento + "). " + _Mensaje_Valida;
                return false;
            }
            if (!esDecimal(ObtenerLineaElemento(tListLinea, 27), 16, 2, out lnImporte))
            {
                _Mensaje_Error = "El campo 'Debe' (posición 28) no contiene un importe válido (" + _Elemento + "). " + _Mensaje_Valida;
                return false;
            }
            if (!esDecimal(ObtenerLineaElemento(tListLinea, 28), 16, 2, out lnImporte))
            {
                _Mensaje_Error = "El campo 'Haber' (posición 29) no contiene un importe válido (" + _Elemento + "). " + _Mensaje_Valida;
                return false;
            }

            // lcFecha is reused here for column 60, which does not hold a date.
            lcFecha = ObtenerLineaElemento(tListLinea, 60);

            if (!string.IsNullOrWhiteSpace(lcFecha) && !esEntero(lcFecha, false, out lnNum, 0, 0))
            {
                _Mensaje_Error = "El campo 'Tipo de identificación tercero' (posición 61) no contiene un número entero válido (" + _Elemento + "). " + _Mensaje_Valida;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A row must fail both the account check and the journal check before the comment rules
        /// apply. A row that fits either of those layouts is rejected with a message naming that
        /// layout.
        /// </summary>
        private bool FicheroComentarioPlus(string[] tListLinea)
        {
            long lnNum = 0;
            decimal lnImporte = 0.0M;

            if (FicheroSubcuentasPlus(tListLinea))
            {
                _Mensaje_Error = "El formato de la línea corresponde a línea de fichero de cuentas Subcuentas ContaPlus y no a fichero de Comentarios ContaPlus.";
                return false;
            }

            if (FicheroDiarioPlus(tListLinea))
            {
                _Mensaje_Error = "El formato de la línea corresponde a línea de fichero de asientos Diario ContaPlus y no a fichero de Comentarios ContaPlus.";
                return false;
            }

            // Clears the message left behind by the two failed checks above.
            _Mensaje_Error = "";

            if (!esEntero(ObtenerLineaElemento(tListLinea, 0), true, out lnNum, 0, 6))
            {
                _Mensaje_Error = "El campo 'Número de asiento' (posición 1) no contiene un número entero válido (" + _Elemento + "). " + _Mensaje_Valida;
                return false;
            }

            // After trimming, the comment text in column 1 must be 1 to 40 characters long.
            bool lReturn = ObtenerLineaElemento(tListLinea, 1).Length > 0 && !(ObtenerLineaElemento(tListLinea, 1).Length > 40);
            
            if (!lReturn)
            {
                _Mensaje_Error = "El campo 'Comentario' (posición 2) no contiene un texto válido (" + _Elemento + ").";
                return false;
            }
            
            string lcAux = ObtenerLineaElemento(tListLinea, 27);
            // Column 27 must be blank or must not parse as a decimal, because a numeric value
            // there marks a journal row.
            lReturn = string.IsNullOrWhiteSpace(lcAux) || !esDecimal(lcAux, 0, 0, out lnImporte);

            if (!lReturn)
            {
                _Mensaje_Error = "El formato de la línea corresponde a línea de fichero de asientos Diario ContaPlus y no a fichero de Comentarios ContaPlus.";
                return false;
            }
            
            return lReturn; //Para el caso de asientos que no tengan comentarios se ha incluido -Len(Trim(TRIM(Columna28))) = 0-, que es un caso que puede ocurrir.
        }

        /// <summary>
        /// An index past the end yields a one-element array holding an empty string, so every
        /// column lookup on it returns empty. Each call enumerates _lineas again from the start.
        /// </summary>
        private string[] ObtenerLinea(int tnLinea)
        {
            string[] lArrayLinea = new string[1] { "" };
            if (_lineas.Count() <= tnLinea)
            {
                return lArrayLinea;
            }

            return _lineas.ElementAt(tnLinea);
        }
        /// <summary>
        /// Returns the trimmed value at tnPos, or an empty string when the row is shorter. It also
        /// stores the result in _Elemento for error messages.
        /// </summary>
        private string ObtenerLineaElemento(string[] tListLinia, int tnPos)
        {
            _Elemento = "";
            if (tListLinia.Count() <= tnPos)
            {
                return "";
            }

            _Elemento = tListLinia[tnPos].Trim();
            return _Elemento;
        }

        /// <summary>
        /// Builds a name-to-value dictionary for one row from a column map. Positions past the
        /// row's end give an empty string, so a 30-column row gets an empty terceridnif, which is
        /// mapped to column 60. Values are not trimmed here.
        /// </summary>
        private Dictionary<string,string> obtenerDicCamposLinea(string[] tcLinea, ConcurrentDictionary<string,int> tdicCampos)
        {
            Dictionary<string, string> dicLinea = new Dictionary<string, string>();
            var lineaRef = new LineaAsiento();
            Int32 lnCount = tcLinea.Count();
            foreach (KeyValuePair<string, int> campo in tdicCampos)
            {
                string elem = campo.Value < lnCount ? tcLinea[campo.Value] : "";
                dicLinea.Add(campo.Key, elem);
            }

            return dicLinea;
        }
        /// <summary>
        /// Map from field name to zero-based column for journal rows. Column 119 feeds both
        /// tipofacrt and siitipofact; the keys must be distinct, but positions may repeat.
        /// </summary>
        private ConcurrentDictionary<string,int> ObtenerListaCamposAsientos()
        {
            ConcurrentDictionary<string,int> diccampos = new ConcurrentDictionary<string, int>();
            diccampos.TryAdd("asiento", 0);
            diccampos.TryAdd("fecha", 1);
            diccampos.TryAdd("cuenta", 2);
            diccampos.TryAdd("contra", 3);
            diccampos.TryAdd("concepto", 5);
            diccampos.TryAdd("factura", 7); 
            diccampos.TryAdd("tpciva", 9);
            diccampos.TryAdd("tpcrec", 10);
            diccampos.TryAdd("documento", 11);
            diccampos.TryAdd("departa", 12);
            diccampos.TryAdd("clave", 13); 
            diccampos.TryAdd("cambio", 18);
            diccampos.TryAdd("debediv", 19);
            diccampos.TryAdd("haberdiv", 20);
            diccampos.TryAdd("seriefac", 22);
            diccampos.TryAdd("divisa", 24);
            diccampos.TryAdd("debe", 27);
            diccampos.TryAdd("haber", 28);
            diccampos.TryAdd("baseeuro", 29);
            diccampos.TryAdd("seriert", 32);
            diccampos.TryAdd("facturt", 33);
            diccampos.TryAdd("baseimp_rt", 34);
            diccampos.TryAdd("recti", 36);
            diccampos.TryAdd("fechart", 37);
            diccampos.TryAdd("tipofacrt", 119);
            diccampos.TryAdd("tiport", 122);
            diccampos.TryAdd("fecharegistro", 126);
            diccampos.TryAdd("factuexrt", 127);
            diccampos.TryAdd("segactiv", 42);
            diccampos.TryAdd("seggeog", 43);
            diccampos.TryAdd("fechaop", 45);
            diccampos.TryAdd("fechaex", 46);
            diccampos.TryAdd("tipoop", 56);
            diccampos.TryAdd("terceridnif", 60);
            diccampos.TryAdd("tercernif", 61);
            diccampos.TryAdd("tercernom", 62);
            diccampos.TryAdd("facext", 71);
            diccampos.TryAdd("tipoiva", 73);
            diccampos.TryAdd("claveirpf", 86);
            diccampos.TryAdd("siiestado", 115);
            diccampos.TryAdd("siitipoclave", 116);
            diccampos.TryAdd("siitipoexenci", 117);
            diccampos.TryAdd("siitiponosuje", 118);
            diccampos.TryAdd("siitipofact", 119);
            diccampos.TryAdd("agrupini", 120);
            diccampos.TryAdd("agrupfin", 121);
            diccampos.TryAdd("siibimpcoste", 123);
            diccampos.TryAdd("siiemitercer", 124);
            diccampos.TryAdd("siientrprest", 125);
            diccampos.TryAdd("siitipoclave1", 128);
            diccampos.TryAdd("siitipoclave2", 129);
            diccampos.TryAdd("siitai", 130);
            diccampos.TryAdd("conceptonew", 132);
            diccampos.TryAdd("ternifnew", 133);
            diccampos.TryAdd("ternomnew", 134);
            diccampos.TryAdd("sii1415", 135);
            diccampos.TryAdd("siiautoriza", 136);
            diccampos.TryAdd("siiemiterdis", 137);
            diccampos.TryAdd("siinifsuced", 138);
            diccampos.TryAdd("siirazonsuced", 139);
            diccampos.TryAdd("siifsimplifi", 140);
            diccampos.TryAdd("siifsinident", 141);

            return diccampos;
        }
        
        /// <summary>
        /// Map for account rows. Positions 48 to 50 exist only in longer rows, so shorter rows get
        /// empty strings for cifnew, descripcioncuenta and lsujecero.
        /// </summary>
        private ConcurrentDictionary<string,int> ObtenerListaCamposCuentas()
        {
            ConcurrentDictionary<string,int> diccampos = new ConcurrentDictionary<string, int>();
            diccampos.TryAdd("codigo", 0);
            diccampos.TryAdd("nombre", 1);
            diccampos.TryAdd("cif", 2);
            diccampos.TryAdd("direccion", 3);
            diccampos.TryAdd("poblacion", 4);
            diccampos.TryAdd("provincia", 5);
            diccampos.TryAdd("cpostal", 6);
            diccampos.TryAdd("divisa", 8);
            diccampos.TryAdd("tipoiva", 11);
            diccampos.TryAdd("plan1", 12);
            diccampos.TryAdd("cuentarecargo", 13);
            diccampos.TryAdd("plan2", 16);
            diccampos.TryAdd("porceniva", 17);
            diccampos.TryAdd("porcenrec", 18);
            diccampos.TryAdd("fax", 19);
            diccampos.TryAdd("email", 20);
            diccampos.TryAdd("nombrelargo", 21);
            diccampos.TryAdd("idnif", 22);
            diccampos.TryAdd("pais", 23);
            //IRPF y Clave IRPF
            diccampos.TryAdd("porcenirpf", 31);
            diccampos.TryAdd("claveirpf", 32);
            diccampos.TryAdd("cifnew", 48); //Campo nuevo cif largo
            diccampos.TryAdd("descripcioncuenta", 49); //Campo nuevo descripción cuenta
            diccampos.TryAdd("lsujecero", 50); //Campo nuevo indica si la subcuenta es sujeta a cero entre debe y haber

            return diccampos;
        }
        
        /// <summary>
        /// Comment rows carry only the entry number in column 0 and the text in column 1.
        /// </summary>
        private ConcurrentDictionary<string,int> ObtenerListaCamposComentarios()
        {
            ConcurrentDictionary<string,int> diccampos = new ConcurrentDictionary<string, int>();
            diccampos.TryAdd("asiento", 0);
            diccampos.TryAdd("comentario", 1);
            return diccampos;
        }


        #endregion


    }
}
