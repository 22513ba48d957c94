/*
 * Tracing helpers that write method start, progress and end lines to the Trace listeners, and
 * optionally to a text box and the database analysis log. _Start creates a shared global
 * stopwatch, whose running total is added to each line while it is active. _MedirTiempo and
 * _WriteTrace identify their caller from the stack and keep one stopwatch per caller, from an
 * Inicio status until a Fin status. _WriteTrace also indents nested calls through a shared prefix.
 * All of this state is static and shared across the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace brinoria.db
{
    public static class EwTools
    {

		public enum eMethodStatus { 
			Inicio, 
			Procesando,
			Llamando,
			Volviendo,
			Fin,
			// The names the core's callers trace with: an error line, and the English names of
			// the start and end of a method.
			Error,
			Exception,
			/// <summary>
			/// These aliases share their values with Exception, Inicio and Fin, so passing Begin
			/// behaves exactly like Inicio. Enum.ToString on a shared value may print either name.
			/// </summary>
			Execption = Exception,
			start = Inicio,
			Begin = Inicio,
			End = Fin
		}


        private static ewTextBoxWriter _oTextBox = null;

        public static ewTextBoxWriter _TextBox
        {
            get { return _oTextBox; }
            // A non-null writer first adds a listener named "Consola" on the current console
            // output, then redirects Console to the text box. Trace output therefore keeps going
            // to the previous console, while Console.WriteLine goes to the box. Assigning null
            // removes a listener by that name but leaves Console redirected.
            set { _oTextBox = value;

            if (value != null)
            {
                TextWriterTraceListener twt = new TextWriterTraceListener (Console.Out);
                twt.Name = "Consola";
                Trace.Listeners.Add(twt);
                Console.SetOut(_oTextBox);
            }
            else
            {
                Trace.Listeners.Remove("Consola");
            }
            }
        }

        private static Stopwatch _oWatch = null;

        private static bool _lWriteToBBDD = true;

        private static bool _lInicializada = false;
        private static bool _lUsarSangria = true;
        private static string _cPrefijo = "";

        private static Dictionary<string, Stopwatch> _oDicCounters = new Dictionary<string, Stopwatch>();

        private static string _cRutaFicheroLog = "c:\\tmp\\TestTraceFile.txt";

        private static void Form_WriteTrace(string tcMissatge)
        {
            Trace.WriteLine(tcMissatge);
        }


        /// <summary>
        /// Calling this again while already started keeps the existing stopwatch running rather
        /// than resetting it; use _Restart to reset it.
        /// </summary>
        public static void _Start()
        {
            if (_lInicializada == false)
            {
                _oWatch = Stopwatch.StartNew();
            }
            _lInicializada = true;
        }


        /// <summary>
        /// Requires that _Start has created the stopwatch.
        /// </summary>
        public static void _Restart()
        {
            _oWatch.Restart();
            _lInicializada = true;
        }

        public static void _Stop()
        {
            _oWatch.Stop();
            _lInicializada = false;
        }

        /// <summary>
        /// Returns an independent stopwatch that none of the shared state uses.
        /// </summary>
        public static Stopwatch _GetCounter()
        {
            return Stopwatch.StartNew();
        }

        private static void CrearTraceListener()
        {
            // File.Create truncates any existing file at that path.
            TextWriterTraceListener myTextListener = new TextWriterTraceListener(File.Create(_cRutaFicheroLog));
            Trace.Listeners.Add(myTextListener);
        }


        public static void _MedirTiempo(eMethodStatus teStatus, String tcMensaje = "")
        {
            String lcMethodName;
            String lcFileName;
            long lnElapsedLocal = 0;
            long lnElapsedGlobal = 0;

            // Frame 1 is the method that called this one. The key combines the file name and
            // method name, so overloads in one file share a counter. Without debug symbols, the
            // file name is null and the key is the method name alone.
            StackFrame currentFrame = new StackFrame(1, true);

            lcMethodName = currentFrame.GetMethod().Name;
            lcFileName = Path.GetFileName(currentFrame.GetFileName());

            String lcIndice = lcFileName + lcMethodName;
            String lcDibujoLocal = String.Empty;
            String lcLine = String.Empty;

            // Iniciamos el método chronometer
            if (teStatus == eMethodStatus.Inicio)
            {
                // Only the first Inicio starts a counter, so a nested or recursive Inicio for the
                // same key keeps timing from the outer start.
                if (!_oDicCounters.Keys.Contains(lcIndice))
                {
                    _oDicCounters.Add(lcIndice, Stopwatch.StartNew());
                }
            }
            // No es inicio, es fin, leemos el diccionario
            else
            {
                if (_oDicCounters.Keys.Contains(lcIndice))
                {
                    lnElapsedLocal = _oDicCounters[lcIndice].ElapsedMilliseconds;
                    lcDibujoLocal = " Relativo:" + Convert.ToString(lnElapsedLocal) + " ms. ";
                }

                // Every status except Inicio prints a line. Example: Inicio at 0 ms, Procesando at
                // 40 ms prints "Relativo:40 ms.", and Fin at 90 ms prints 90 and then drops the
                // counter.
                lcLine = "COSTE: *** " + lcFileName + " => " + lcMethodName + " " + tcMensaje + " " + lcDibujoLocal;

                if (_lInicializada)
                {
                    lnElapsedGlobal = _oWatch.ElapsedMilliseconds;
                    lcLine = lcLine + "- Total acumulado: " + Convert.ToString(lnElapsedGlobal) + " ms.";
                }

                Trace.WriteLine(lcLine);
                Trace.Flush();

                if (teStatus == eMethodStatus.Fin)
                {
                    if (_oDicCounters.Keys.Contains(lcIndice))
                    {
                        _oDicCounters.Remove(lcIndice);
                    }
                }
            }
        }

        public static void _WriteTrace(eMethodStatus teStatus, String tcMensaje = "")
        {
            String lcMethodName;
            String lcFileName;
            long lnElapsedLocal = 0;
            long lnElapsedGlobal = 0;

            StackFrame currentFrame = new StackFrame(1, true);

            lcMethodName = currentFrame.GetMethod().Name;
            lcFileName = Path.GetFileName(currentFrame.GetFileName());

            String lcIndice = lcFileName + lcMethodName;
            String lcDibujoLocal = String.Empty;
            String lcLine = String.Empty;

            if (teStatus == eMethodStatus.Inicio)
            {
                if (!_oDicCounters.Keys.Contains(lcIndice))
                {
                    _oDicCounters.Add(lcIndice, Stopwatch.StartNew());
                }
            }

            if (teStatus == eMethodStatus.Fin)
            {
                // The prefix is shortened before printing a Fin line and lengthened after printing
                // an Inicio line, so each pair lines up. Example: outer Inicio prints at "", inner
                // Inicio prints at "  ", and the inner Fin trims back to "  " and prints there.
                if (_lUsarSangria)
                {
                    // Because of this check, an unmatched Fin never shortens the prefix below
                    // empty.
                    if (_cPrefijo.Length > 1)
                        _cPrefijo = _cPrefijo.Substring(0, _cPrefijo.Length - 2);
                }
            }

            if (_oDicCounters.Keys.Contains(lcIndice))
            {
                lnElapsedLocal = _oDicCounters[lcIndice].ElapsedMilliseconds;
                lcDibujoLocal = " Relativo:" + Convert.ToString(lnElapsedLocal) + " ms. ";
            }

            lcLine = _cPrefijo + teStatus.ToString() + " " + lcFileName + " => " + lcMethodName + " " + tcMensaje+ " " + lcDibujoLocal;

            if (_lInicializada)
            {
                lnElapsedGlobal = _oWatch.ElapsedMilliseconds;
                lcLine = lcLine + "- Total acumulado: " + Convert.ToString(lnElapsedGlobal) + " ms.";
            }

            Trace.WriteLine(lcLine);
            Trace.Flush();

            switch(teStatus)
            {
                case eMethodStatus.Inicio:
                    if (_lUsarSangria)
                    {
                        _cPrefijo = _cPrefijo + "  ";
                    }
                    break;
                case eMethodStatus.Fin:
                    if (_oDicCounters.Keys.Contains(lcIndice))
                    {
                        _oDicCounters.Remove(lcIndice);
                    }
                    break;
                default:
                    break;
            }

            // Si hay una consola lo escribimos
            if (_oTextBox != null)
            {

                // With a text box attached, Console points at it, so the line lands in the box.
                Console.WriteLine(lcLine);
            }

            if (_lWriteToBBDD)
            {
                // Indentation is stripped so the database line holds only the message, together
                // with the local and global times.
                DB.Escribir_En_Log_Analisis(lcLine.TrimStart(), DB.Modo_Analisis.Manual, lnElapsedLocal,lnElapsedGlobal, lcMethodName);
            }

        }
    }

    /// <summary>
    /// Only Write(char) is overridden. TextWriter routes string and line writes through it, so text
    /// reaches the TextBox one character at a time.
    /// </summary>
    public class ewTextBoxWriter : TextWriter
    {
        private System.Windows.Forms.TextBox _output;

        public ewTextBoxWriter(System.Windows.Forms.TextBox output)
        {
            _output = output;
        }

        public override void Write(char value)
        {
            base.Write(value);
            _output.AppendText(value.ToString());
        }

        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
