/*
 * Discovers diagnostic tests, lets the user choose which ones to run, and runs them through a
 * chosen notifier, relaying progress through its two events. BuscarPruebasDiagnosticas fills
 * _PruebasDisponibles from DIAGNOSTICO.DescubrirPruebas, and every entry starts selected.
 * SeleccionarTodasLasPruebas and each entry's Seleccionada flag change that choice. Ejecutar then
 * builds a fresh IDiagnostico from the selected entries and runs it. That IDiagnostico sits in a
 * static field, so all instances of the view model share it. _ComprobarLibreria checks a candidate
 * test library step by step and, when every check passes, copies it into the server and local
 * folders.
 */
using brinoria.DiagnosticoAutomatico;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
namespace sage._50.Clases
{
    internal sealed class DiagnosticoAutomaticoViewModel
    {
        public List<PruebaDiagnosticaSeleccionable> _PruebasDisponibles = new List<PruebaDiagnosticaSeleccionable>();

        /// <summary>
        /// Static, so one diagnostic is shared across all view model instances; the Diagnostico
        /// getter creates it on demand.
        /// </summary>
        private static IDiagnostico _diagnostico;

        public event OnProcessInitilize _OnProcessInitilize;

        public event OnProcessChange _OnProcessChange;

        public delegate void OnProcessInitilize(int tnMaxCont, string tcText, int tnCont = 0);

        public delegate void OnProcessChange(int tnCont, string tcText);

        public delegate void OnProcessEnd(string tcText);

        public DiagnosticoAutomaticoViewModel() { }


        /// <summary>
        /// Creates a Diagnostico when the field is null. If that object also implements
        /// IProcessBarDiagnostico, its progress events are forwarded to this instance's events. The
        /// handlers are attached only at creation, so assigning null and then reading the property
        /// is what wires a new diagnostic to the instance doing the reading.
        /// </summary>
        private IDiagnostico Diagnostico {
            get {
                if (_diagnostico is not null)
                    return _diagnostico;
                _diagnostico = new Diagnostico();

                // En el caso que sea un Diagnostico de barra de progreso
                // Registramos los eventos para mostrar progreso
                if (_diagnostico is IProcessBarDiagnostico) {
                    ((IProcessBarDiagnostico)_diagnostico)._OnProcessInitilize += (tnCont, tcText, tnContMax) => _OnProcessInitilize?.Invoke(tnCont, tcText, tnContMax);
                    ((IProcessBarDiagnostico)_diagnostico)._OnProcessChange += (tnCont_, tcText_) => _OnProcessChange?.Invoke(tnCont_, tcText_);
                }

                return _diagnostico;
            }

            set => _diagnostico = value;
        }

        public Dictionary<string, INotificadorDiagnostico> ObtenerNotificadores()
        {
           // Builds a new dictionary with new notifier objects on each call; the keys are labels a
           // caller can show, and the values are passed to Ejecutar.
           return new()
            {
                { "Agrupado",new NotificadorDiagnosticoAgrupado() },
                { "Desglosado",new NotificadorDiagnosticoDesglosado() },
                { "Híbrido",new NotificadorDiagnosticoHibrido() },
                { "Errores",new NotificadorDiagnosticoDetalladoSoloErrores() }
            };
        }

        public void BuscarPruebasDiagnosticas()
        {
            // Cleared first so that searching again replaces the list rather than appending
            // duplicates.
            _PruebasDisponibles.Clear();

            // DIAGNOSTICO's initialize delegate has only two arguments, so 0 is passed for the
            // third (tnCont) parameter of this class's event.
            DIAGNOSTICO.OnProcessInitilize loInicializar = (tnCont, tcText) => _OnProcessInitilize?.Invoke(tnCont, tcText, 0);
            DIAGNOSTICO.OnProcessChange loCambio = (tnCont, tcText) => _OnProcessChange?.Invoke(tnCont, tcText);

            // Registramos los eventos para mostrar progreso
            DIAGNOSTICO._OnProcessInitilize += loInicializar;
            DIAGNOSTICO._OnProcessChange += loCambio;

            // Progress raised while tests are discovered reaches listeners of this instance only
            // because the handlers were attached just above.
            var lcPruebas = DIAGNOSTICO.DescubrirPruebas();

            // Una vez se ha terminado los eventos dejan de estar disponibles
            DIAGNOSTICO._OnProcessInitilize -= loInicializar;
            DIAGNOSTICO._OnProcessChange -= loCambio;

            // Each discovered test becomes a selectable entry, in the order DescubrirPruebas
            // returned them.
            lcPruebas.ForEach(t => CrearPruebaSeleccionable(t));
        }

        private void CrearPruebaSeleccionable(IPruebaDiagnostica prueba) => _PruebasDisponibles.Add(new PruebaDiagnosticaSeleccionable(prueba));

        public void Ejecutar(INotificadorDiagnostico notificador)
        {
            // When the list is empty or nothing is selected, nothing runs and the previous
            // diagnostic object stays as it was.
            if (_PruebasDisponibles is not null && _PruebasDisponibles.Count > 0)
            {
                bool hayPruebasSeleccionadas = _PruebasDisponibles.Any(p => p.Seleccionada);
                if (hayPruebasSeleccionadas)
                {
                    // Reiniciamos el diagnostico
                    Diagnostico = null;


                    // The null assignment above makes this read build a new diagnostic, so only
                    // the tests added below are run.
                    Diagnostico.Clear();
                    _PruebasDisponibles.Where(p => p.Seleccionada)
                     .Select(ps => ps.GetPrueba())
                     .ToList()
                     .ForEach(p => Diagnostico.AddPrueba(p));

                    // The notifier must be set before Ejecutar so that the run reports through the
                    // option the caller picked.
                    Diagnostico.Notificador = notificador;

                    Diagnostico.Ejecutar();
                }
            }
        }

        /// <summary>
        /// True only when the candidate derives from or implements typeDeseado and is a
        /// non-abstract class with a public parameterless constructor. For example, an abstract
        /// class that implements the interface gives false.
        /// </summary>
        private bool ValidarTypeDeDiagnostico(Type typeDeseado, Type typeCandidato)
        {
            if (typeDeseado.IsAssignableFrom(typeCandidato))
                return typeCandidato.GetConstructor(Type.EmptyTypes) is not null && !typeCandidato.IsAbstract && typeCandidato.IsClass;
            return false;
        }

        /// <summary>
        /// Wraps one test for selection. Category, name and description are copied once from the
        /// test at construction, and Seleccionada starts as true.
        /// </summary>
        public class PruebaDiagnosticaSeleccionable
        {
            public bool Seleccionada {
                get => _seleccionar;
                set => _seleccionar = value;
            }

            private bool _seleccionar = true;
            private readonly IPruebaDiagnostica _prueba;

            public string Categoria { get; set; } = string.Empty;
            public string Nombre { get; set; } = string.Empty;
            public string Descripcion { get; set; } = string.Empty;

            private PruebaDiagnosticaSeleccionable() { }
            public PruebaDiagnosticaSeleccionable(
                IPruebaDiagnostica prueba) : this()
            {
                _prueba = prueba;
                Categoria = prueba.GetDescripcionCategoria();
                Nombre = prueba.GetNombre();
                Descripcion = prueba.GetDescripcion();
            }

            public IPruebaDiagnostica GetPrueba() => _prueba;
        }

        public void SeleccionarTodasLasPruebas(bool estado)
        {
            if (_PruebasDisponibles is not null && _PruebasDisponibles.Count > 0)
            {
                // Sets every entry to the same state, for example false to deselect all of them.
                _PruebasDisponibles.ForEach(p => p.Seleccionada = estado);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, each setting tcMsgError except the
        /// first: a blank path returns false with an empty message. The extension test is
        /// case-sensitive, so "x.DLL" fails. The name prefix is compared in lower case, so
        /// "Sage.PruebasAuto.X.dll" passes. Only after the signature and type checks is the file
        /// copied.
        /// </summary>
        public bool _ComprobarLibreria(string tcFile, ref string tcMsgError)
        {
            bool lbCorrecto = true;
            tcMsgError = "";

            if (string.IsNullOrWhiteSpace(tcFile))
                return false;

            if (!File.Exists(tcFile))
            {
                tcMsgError = "El fichero " + tcFile + " no existe.";
                return false;
            }

            if (Path.GetExtension(tcFile).Trim() != ".dll")
            {
                tcMsgError = "La extensión del fichero " + tcFile + " no es correcta.";
                return false;
            }

            if (!Path.GetFileName(tcFile).ToLower().StartsWith("sage.pruebasauto."))
            {
                tcMsgError = "El nombre de la librería tiene de ser sage.pruebasauto.*.dll.";
                return false;
            }

            if (!FUNCTIONS._LibreriaFirmada(tcFile, "SAGE"))
            {
                tcMsgError = "La librería " + tcFile + " no tiene la firma digital de Sage.";
                return false;
            }


            List<Type> lcListaTypes = null;
            if (!DIAGNOSTICO._ValidarTypeDeDiagnosticoFromFile(tcFile, ref lcListaTypes))
            {
                tcMsgError = "La librería " + tcFile + " no cumple la interficie para las pruebas.";
                return false;
            }

            // The copy's outcome does not change the value returned here.
            CopiarLibreria(tcFile);

            return lbCorrecto;
        }

        /// <summary>
        /// Copies the file to up to four places: the librerias folder and the version folder under
        /// the server start path, and the same two under the local start path when one is set. The
        /// method always returns true.
        /// </summary>
        private bool CopiarLibreria(string tcFile)
        {
            string tcError = string.Empty;
            string tcRutaVersion = string.Empty;

            string tcInicioServidor = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));
            string tcPathInicio = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")));

            string tcPathDestinoRed = VersionNumber.DirectoryNameVersion(tcInicioServidor);
            // An empty local start path leaves tcRutaVersion empty, which skips the local copies
            // below.
            tcRutaVersion = string.IsNullOrWhiteSpace(tcPathInicio) ? "" : VersionNumber.DirectoryNameVersion(tcPathInicio);

            // Copiamos la libreria en el servidor
            FUNCTIONS._CopyFile(tcFile, Path.Combine(tcInicioServidor, @"librerias", Path.GetFileName(tcFile)), true, out tcError);
            FUNCTIONS._CopyFile(tcFile, Path.Combine(tcInicioServidor, tcPathDestinoRed, Path.GetFileName(tcFile)), true, out tcError);

            if (!string.IsNullOrWhiteSpace(tcRutaVersion))
            {
                // Copiamos la libreria en local
                FUNCTIONS._CopyFile(tcFile, Path.Combine(tcPathInicio, @"librerias", Path.GetFileName(tcFile)), true, out tcError);
                FUNCTIONS._CopyFile(tcFile, Path.Combine(tcPathInicio, tcRutaVersion, Path.GetFileName(tcFile)), true, out tcError);
            }

            return true;
        }
    }
}
