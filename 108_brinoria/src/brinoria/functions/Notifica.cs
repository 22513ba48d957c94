/*
 * Polls a notifications repository on a timer and shows pending notifications as message windows,
 * and offers handlers that open the files, links, forms or diagnostic results a notification
 * carries. A lazily created singleton owns a five-minute Windows Forms timer; each tick reads
 * pending rows, decides per row from its REINICIAR text and a per-terminal read record whether to
 * show it, and records the reading through the repository. Open windows are tracked by
 * notification id so the same notification is not shown twice while open, and closing a window
 * removes it from that map. Subclasses of the abstract retriever load one notification by id
 * through the singleton and then render it. A separate class geocodes a free-text search against
 * the public OpenStreetMap Nominatim service.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using brinoria.db;
using System.Windows.Forms;
using brinoria.formul;
using System.Diagnostics;
using brinoria.formul.Forms;
using brinoria.@global;
using System.Linq;
using brinoria.objetos;
using System.Drawing;
using brinoria.images;
using brinoria.images.Properties;
using brinoria.DiagnosticoAutomatico;
using System.IO;
using System.Net;
using System.Xml;
using brinoria.interficies;
using Newtonsoft.Json;

namespace brinoria.functions
{
	/// <summary>
	/// Clase que recupera las notificaciones pendientes de la tabla NOTIFICA, y las muestra
	/// </summary>
	public class Notifica : IDisposable
	{
		/// <summary>
		/// Resolved from the dependency injector when each instance is built; every read, write and
		/// delete below goes through it, and the public setter lets a caller swap it after
		/// construction.
		/// </summary>
		public INotificacionRepository Repositorio { get; set; } = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<INotificacionRepository>();
		/// <summary>
		/// Notification id to the window currently showing it; the tick skips any id present here,
		/// and the FormClosed handler removes the entry so the id can be shown again on a later
		/// tick.
		/// </summary>
		private Dictionary<int, FormBase> formsNotifica = new Dictionary<int, FormBase>();

		/// <summary>
		/// Signature mirrors a message box call, with the chosen button returned through the out
		/// parameter.
		/// </summary>
		public delegate void ShowMessage_Handler(
            object sender,
            string texto,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton,
            out DialogResult dialogResult);
		/// <summary>
		/// True only for the instance built by the _This getter.
		/// </summary>
		private bool _bStatica;
		private Notifica() { }
		/// <summary>
		/// Chains to the parameterless constructor before storing the flag.
		/// </summary>
		private Notifica(bool tbStatica = false) : this() => _bStatica = tbStatica;

		/// <summary>
		/// Created and wired only by the _This getter; a Notifica built any other way has no timer.
		/// </summary>
		private System.Windows.Forms.Timer NotificaTimer;		
		private static Notifica _oInstancia;
		/// <summary>
		/// Lazy singleton: the first read builds the instance, its timer and the Tick subscription,
		/// so later reads get the same object and timer. The timer starts only when FUNCTIONS
		/// reports no unit tests running, so under tests it exists but never fires.
		/// </summary>
		public static Notifica _This
		{
			get {
				if (_oInstancia == null)
				{
					_oInstancia = new Notifica(true);

					_oInstancia.NotificaTimer = new System.Windows.Forms.Timer();
                    // 300000 ms is five minutes between checks.
                    _oInstancia.NotificaTimer.Interval = 300000;
					// The handler is static and reaches the instance through _This, not through
					// the sender.
					_oInstancia.NotificaTimer.Tick += new EventHandler(NotificaTimer_Tick);

					if (!FUNCTIONS._EjecutandoTestosUnitarios())
					{
						_oInstancia.NotificaTimer.Start();
					}
				}
				return _oInstancia;
			}
			// Assigning null (as Dispose does) makes the next read of _This build a fresh instance
			// with a new timer.
			set { _oInstancia = value; }
		}

		/// <summary>
		/// Runs a check at once without waiting for the timer, but only when the singleton already
		/// exists, so calling it never builds one.
		/// </summary>
		public static void ForceNotificaTimer()
		{
			// Because the tick stops and restarts the timer, a forced run also restarts the
			// five-minute wait.
			if (_oInstancia != null)
				NotificaTimer_Tick(null, null);
		}
		/// <summary>
		/// Mostrar notificaciones pendientes
		/// </summary>
		private static void NotificaTimer_Tick(object sender, EventArgs e)
		{
			// The timer is stopped first so a slow check or repository call cannot overlap with
			// the next tick; it is restarted at the end.
			_This.NotificaTimer.Stop();
            // This early return skips the Start at the end of the method, so in these two cases
            // the timer stays stopped after the tick.
            if (sage._50.main_s50._External_Entry || FUNCTIONS._EjecutandoTestosUnitarios())
                return;

			DataTable GetNotificacionesPendientes = _This.Repositorio.GetNotificacionesPendientes();
			if (GetNotificacionesPendientes != null && GetNotificacionesPendientes.Rows.Count > 0)
			{
				foreach (DataRow r in GetNotificacionesPendientes.Rows)
				{
					// Lowercased and trimmed so values such as "Warning " still match the cases
					// below.
					string msgIcon = r["ICONO"].ToString().ToLower().Trim();
					MessageBoxIcon tIcono;
					// Maps the stored icon name to a message box icon: "ok" and "info" both give
					// Asterisk, "warning" and "alert" both give Exclamation, "error" gives Hand,
					// and any other text, including empty, gives None.
					switch (msgIcon)
					{
						case "ok":
							tIcono = MessageBoxIcon.Asterisk;
							break;
						case "warning":
							tIcono = MessageBoxIcon.Exclamation;
							break;
						case "info":
							tIcono = MessageBoxIcon.Asterisk;
							break;
						case "alert":
							tIcono = MessageBoxIcon.Exclamation;
							break;
						case "error":
							tIcono = MessageBoxIcon.Hand;
							break;
						default:
							tIcono = MessageBoxIcon.None;
							break;
					}
					string Ampliacion = r["DESCRIP"].ToString();
					string Nombre = r["NOMBRE"].ToString();
					// Every notification window gets a single OK button with the first button as
					// default.
					MessageBoxButtons tBotones = MessageBoxButtons.OK;
					MessageBoxDefaultButton tDefBoton = MessageBoxDefaultButton.Button1;
					int nId = Convert.ToInt32(r["ID"]);
					bool bVisto = Convert.ToBoolean(r["VISTO"]);
					string textoreiniciar = r["REINICIAR"].ToString();

					// An id whose window is still open is skipped entirely, so neither the checks
					// nor the read record run again for it.
					if (!_This.formsNotifica.ContainsKey(nId))
                    {
						// Both checks run before the decision; ComprobarVistoTerminal queries the
						// repository even when its result ends up unused.
						bool validarNotificacion = _This.ValidarNotificacion(textoreiniciar);
						bool comprobarVisto = _This.ComprobarVistoTerminal(nId);

                        // && binds tighter than ||, so a row shows when a restart is needed, or
                        // when it has no REINICIAR text and this terminal has not read it. For
                        // example, REINICIAR empty and no terminal record shows once; on the next
                        // tick the record exists and it is skipped. A row needing a restart shows
                        // on every tick while its window is closed, whatever the read record says.
                        if (validarNotificacion || string.IsNullOrWhiteSpace(textoreiniciar) && !comprobarVisto)
						{
							if (validarNotificacion)
								Ampliacion += Environment.NewLine + Environment.NewLine + "Es necesario reiniciar la aplicación.";

							// Shown without blocking, so the tick carries on with the remaining
							// rows while the windows stay open.
							MessageBoxTactil frmMessageShow = new MessageBoxTactil();
							frmMessageShow.FormClosed += FrmMessage_FormClosed;
							frmMessageShow._ButtonClick += FrmMessage__ButtonClick;
							frmMessageShow.Show(Ampliacion, Nombre, tBotones, tIcono, tDefBoton, false);
							// Registered after Show so the window is tracked by its id until
							// FormClosed removes it.
							_This.formsNotifica.Add(nId, frmMessageShow);
							// The restart flag is passed on so the stored reading records whether
							// the notification asked for a restart.
							_This.GuardarLecturaNotificacion(nId, validarNotificacion);
						}
						else if (!comprobarVisto)
						{
							_This.GuardarLecturaNotificacion(nId);
						}
					}
				}
			}
			_This.NotificaTimer.Start();
		}

		//valida si la notificación debe mostrarse (REINICIAR)
		private bool ValidarNotificacion(string textoreiniciar)
		{
			bool mostrarnotificacion = false;
            // Any of these three conditions means no restart is requested, whatever the stored
            // text says.
            if (Debugger.IsAttached || string.IsNullOrWhiteSpace(textoreiniciar) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejecutandorestauracion", false)))
                return false;

			string ActualVersion = sage._50.VersionNumber._Sage50VersionShort;
			// Dots are dropped so the version can be compared with stored text such as
			// VERSION=50170: a short version whose digits read 50170 once the dots are gone
			// matches it and gives false, while any other version gives true.
			ActualVersion = ActualVersion.Replace(".", "");

			string NuevaVersion = EW_GLOBAL._GetVariable("wc_versionexe").ToString();
			string NuevaVersionBuild = EW_GLOBAL._GetVariable("wc_versionbuildexe").ToString();
			
			// Only the stored text is uppercased and trimmed; the version side is compared as
			// built, with its dots already removed.
			if (textoreiniciar.ToUpper().Trim() != "VERSION=" + ActualVersion)
			{
				mostrarnotificacion = true;
			}
			return mostrarnotificacion;
		}

		//valida si la notificación ya se mostró en un terminal
		private bool ComprobarVistoTerminal(int id)
        {
			bool mostrarnotificacion = false;
			// The terminal name comes from the global wc_terminal variable, the same key
			// GuardarLecturaNotificacion writes under.
			var DbTerminal = EW_GLOBAL._GetVariable("wc_terminal").ToString();
			
			DataTable GetNotificacionesPendientes = Repositorio.GetNotificacionesPendientesTerminal(DbTerminal, id);
			
			if (GetNotificacionesPendientes != null && GetNotificacionesPendientes.Rows.Count > 0)
				mostrarnotificacion = true;

			return mostrarnotificacion;
		}

		/// <summary>
		/// Only the button whose text is exactly "Aceptar" closes the window; closing it raises
		/// FrmMessage_FormClosed, which frees the id.
		/// </summary>
		private static void FrmMessage__ButtonClick(object sender, EventArgs e)
		{
			if (sender is ewbutton && ((ewbutton)sender).Text == "Aceptar")
			{
				// FindForm returns the form that contains the button, cast here to FormBase.
				FormBase ownerForm = (FormBase)((ewbutton)sender).FindForm();
				if (ownerForm != null)
					ownerForm.Close();
			}
		}

		/// <summary>
		/// Finds the closed window by reference and drops its id from the tracking map so a later
		/// tick can show that notification again.
		/// </summary>
		private static void FrmMessage_FormClosed(object sender, FormClosedEventArgs e)
		{
			foreach (KeyValuePair<int, FormBase> entry in _This.formsNotifica)
			{
				if (entry.Value.Equals(sender))
				{
					_This.formsNotifica.Remove(entry.Key);
					// The break is required: removing an entry while the foreach continues would
					// invalidate the enumerator and throw.
					break;
				}
			}
		}

		//guardar la lectura de la notificación
		private void GuardarLecturaNotificacion(int id, bool mostrarnotificacion = false)
		{
			var DbTerminal = EW_GLOBAL._GetVariable("wc_terminal").ToString();
			Repositorio.GuardarLecturaNotificacion(id, DbTerminal, mostrarnotificacion);
        }

        /// <summary>
        /// Añade la notificación deseada.
        /// </summary>
        /// <param name="toNotificacion">Notificación a añadir.</param>
        /// <returns>True si la acción ha tenido exito, False en caso contrario.</returns>
        public bool _Add(Notificacion toNotificacion) => Repositorio.Add(toNotificacion);
		/// <summary>
		/// Añade la notificación deseada.
		/// </summary>
		/// <param name="tcCategoria">Categoría de la Notifica.</param>
		/// <param name="tcNombre">Nombre de la Notificación.</param>
		/// <param name="tcAmpliacion">Ampliación de información de la bandeja.</param>
		/// <param name="tcDatos">Información extra guardada en la columna DATOS.</param>
		/// <param name="tcLibreria">Libería de la ejecución</param>
		/// <param name="tcClase">Clase de la ejecución</param>
		/// <param name="toIcono">Icono de la bandeja.</param>
		/// <param name="tlAccion">Indica si queremos realizar la misma acción al presionar la alerta 
		/// que queremos hacer al presionar la notificación</param>
		/// <param name="tcImagen">Imagen a mostrar en la bandeja (path)</param>
		/// <param name="tlPermanente">Indica si la notificación se quedará en la bandeja para siempre.</param>
		/// <param name="tlVisto">Indica si la notificación a sido visto.</param>
		/// <param name="tcUsuario">Indica que usuario ha generado la notificación.</param>
		/// <param name="tbPresentar">Variable que indica si presentar la notificación en pantalla</param>
		/// <param name="tcReiniciar">Texto que indica que es necesario reiniciar la aplicación para que aplique la notificación. Ej: VERSION=50170</param>
        /// <param name="tlOnBoarding">Tooltip OnBoardingProcess</param>
        /// <returns>True si la acción ha tenido exito, False en caso contrario.</returns>
        public bool _Add(string tcCategoria, string tcNombre, string tcAmpliacion = "", string tcDatos = "", string tcLibreria = "", string tcClase = "", NotificaIconos toIcono = NotificaIconos.info, bool tlAccion = false, string tcImagen = "", bool tlPermanente = false, bool tlVisto = false, string tcUsuario = "", bool tbPresentar = false, string tcReiniciar = "", bool tlOnBoarding = false)
			=> _Add(tcCategoria, tcNombre, tcAmpliacion, tcDatos, tcLibreria, tcClase, toIcono.ToString(), tlAccion, tcImagen, tlPermanente, tlVisto, tcUsuario, tbPresentar, tcReiniciar, tlOnBoarding);

        /// <summary>
        /// Añade la notificación deseada.
        /// </summary>
        /// <param name="tcCategoria">Categoría de la Notifica.</param>
        /// <param name="tcNombre">Nombre de la Notificación.</param>
        /// <param name="tcAmpliacion">Ampliación de información de la bandeja.</param>
        /// <param name="tcDatos">Información extra guardada en la columna DATOS.</param>
        /// <param name="tcLibreria">Libería de la ejecución</param>
        /// <param name="tcClase">Clase de la ejecución</param>
        /// <param name="tcIcono">Icono de la bandeja.</param>
        /// <param name="tlAccion">Indica si queremos realizar la misma acción al presionar la alerta 
        /// que queremos hacer al presionar la notificación</param>
        /// <param name="tcImagen">Imagen a mostrar en la bandeja (path)</param>
        /// <param name="tlPermananete">Indica si la notificación se quedará en la bandeja para siempre.</param>
        /// <param name="tlVisto">Indica si la notificación a sido visto.</param>
        /// <param name="tcUsuario">Indica que usuario ha generado la notificación.</param>
        /// <param name="tbPresentar">Variable que indica si presentar la notificación en pantalla</param>
        /// <param name="tcReiniciar">Texto que indica que es necesario reiniciar la aplicación para que aplique la notificación. Ej: VERSION=50170</param>
        /// <param name="tlOnBoarding">Tooltip OnBoardingProcess</param>
        /// <returns>True si la acción ha tenido exito, False en caso contrario.</returns>
        public bool _Add(string tcCategoria, string tcNombre, string tcAmpliacion = "", string tcDatos = "", string tcLibreria = "", string tcClase = "", string tcIcono = "", bool tlAccion = false, string tcImagen = "", bool tlPermananete = false, bool tlVisto = false, string tcUsuario = "", bool tbPresentar = false,string tcReiniciar = "", bool tlOnBoarding = false)
		{
			// Field-by-field copy of the arguments into a new Notificacion; no id is set here, so
			// the repository decides how the new row is identified.
			Notificacion oNotificacion = new Notificacion() {_Categoria = tcCategoria ,_Nombre = tcNombre, _Descrip = tcAmpliacion, _Datos = tcDatos, _Libreria = tcLibreria, _Clase = tcClase, _Icono = tcIcono, _Accion = tlAccion, _Imagen = tcImagen, _Permanente = tlPermananete, _Visto = tlVisto, _Usuario = tcUsuario, _Presentar = tbPresentar, _Reiniciar=tcReiniciar, _OnBoarding = tlOnBoarding};

            return _Add(oNotificacion);
        }

        /// <summary>
        /// Actualiza una notificación existente.
        /// </summary>
        /// <param name="toNotificacion">Noticicación actualizada.</param>
        /// <returns>True si la acción ha tenido exito, False en caso contrario.</returns>
        public bool _Update(Notificacion toNotificacion) => Repositorio.UpdateNotificacion(toNotificacion._Id, toNotificacion);

        /// <summary>
        /// Devuelve la notificación de id tnId.
        /// </summary>
        /// <param name="tnId">Identificador de la notificación.</param>
        /// <param name="toNotificacion">Notificación devuelta.</param>
        /// <returns>True si la acción ha tenido exito, False en caso contrario.</returns>
        public bool _Get(int tnId,out Notificacion toNotificacion)
        {
            // A null result from the repository is treated as not found, and the out value is then
            // null.
            toNotificacion = Repositorio.GetById(tnId);
            return toNotificacion != null;
        }

        /// <summary>
        /// Devuelve las notificaciones de la categoría deseada.
        /// </summary>
        /// <param name="tcCategoria">Categoría de las notificaciones que queremos recuperar.</param>
        /// <returns>Lista de notificaciones de la categoría tcCategoria.</returns>
        public IEnumerable<Notificacion> _GetByCategoria(string tcCategoria)
        {
           // Returned as the repository gives it, with no copy or filtering here.
           return Repositorio.GetByCategoria(tcCategoria);
        }

        /// <summary>
        /// Elimina la notificación que contiene el Id deseado.
        /// </summary>
        /// <param name="tnId">Identificador de la notificación que queremos eliminar.</param>
        /// <returns>True si la acción ha tenido exito, False en caso contrario.</returns>
        public bool _Delete(int tnId)=> Repositorio.Delete(tnId);

		/// <summary>
		/// Elimina todas las notificaciones que no sean permanentes más antiguas que el número de días especificado (30 días por defecto).
		/// </summary>
		/// <param name="tnDias">Salto en días para borrar notificaciones anteriores</param>
		/// <returns>True si la acción ha tenido exito, False en caso contrario.</returns>
		public bool _DeleteAll(int tnDias = -30) => Repositorio.DeleteAll(tnDias);

        /// <summary>
        /// Pone todas las notificaciones como vistas.
        /// </summary>
        public void _UpdateAllVisto() => Repositorio.UpdateAllVisto();

        #region Dispose

        /// <summary>
        /// Standard dispose pattern: the finalizer is suppressed because Dispose already ran.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;
        /// <summary>
        /// Only an explicit Dispose clears the static singleton; from the finalizer (disposing
        /// false) the static reference is left alone. Disposing any instance clears _This, not only
        /// the singleton itself.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
                _This = null;

            disposed = true;
        }

        /// <summary>
        /// Finalizer path; it never touches the static instance.
        /// </summary>
        ~Notifica()
        {
            Dispose(false);
        }
        #endregion
    }

    /// <summary>
    /// Base for the click handlers: _NotifyClick loads the notification by id into _oNotificacion,
    /// and each subclass's _Show reads from that field, so _Show depends on a successful load
    /// first.
    /// </summary>
    public abstract class RecuperadorNotificaciones : INotificacion
    {
        /// <summary>
        /// Filled by _NotifyClick through the out parameter of _Get; until then it is an empty
        /// Notificacion.
        /// </summary>
        protected Notificacion _oNotificacion = new Notificacion();
        /// <summary>
        /// Read once per instance from the global wc_nameproducto variable and used as the caption
        /// of every message box below.
        /// </summary>
        protected string _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        protected RecuperadorNotificaciones() { }
        /// <summary>
        /// Goes through the Notifica singleton, so the first click can create it and start its
        /// timer.
        /// </summary>
        public void _NotifyClick(int tnId)
        {
            // When _Get fails the field is left null by the out parameter, and _Show is not
            // called.
            if(Notifica._This._Get(tnId, out _oNotificacion))
            _Show();
            else
            FUNCTIONS._MessageBox(string.Format("Se ha producido un error recuperando la notificación {0}.", tnId)
                          ,_cNameProd
                          ,MessageBoxButtons.OK
                          ,MessageBoxIcon.Error
                          ,MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Called only after a successful load, so implementations read _oNotificacion.
        /// </summary>
        public abstract void _Show();
    }

    public class FileOpenNotifica : RecuperadorNotificaciones
    {
        public FileOpenNotifica()
        {
        }

        /// <summary>
        /// Opens every file path or http/https link listed in _Descrip, each wrapped in file
        /// markers, and warns when none could be opened.
        /// </summary>
        public override void _Show()
        {
            string[] cFiles = _oNotificacion._Descrip.Split(new[] { "<\\file>" }, StringSplitOptions.RemoveEmptyEntries);
            if (cFiles.Count() == 0)
            {
                FUNCTIONS._MessageBox("No existen ficheros que visualizar."
                               , _cNameProd
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Error
                               , MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                bool lOpenOneFile = false;
                foreach (string cFile in cFiles)
                {
                    // Strips every variant of the opening and closing markers so only the path or
                    // URL remains.
                    string cLimpiadoopenfile = cFile.Replace("<file>", "").Replace("<\file>", "").Replace("<\\file>", "").Replace("</file>", "").Replace("<//file>", "");
                    // The path then passes through FUNCTIONS.__Formatear_Variables before it is
                    // checked and opened.
                    cLimpiadoopenfile = FUNCTIONS.__Formatear_Variables(cLimpiadoopenfile);
                    // Entries that are neither an existing file nor an http/https URL are skipped
                    // silently and do not count as opened.
                    if (File.Exists(cLimpiadoopenfile)|| EsUrlWeb(cLimpiadoopenfile))
                    {
                        try
                        {
                            // Process.Start hands the path or URL to the shell, so the associated
                            // program or browser opens it.
                            Process.Start(cLimpiadoopenfile);
                            lOpenOneFile = true;
                        }
                        catch (Exception)
                        {
                            FUNCTIONS._MessageBox("Se ha producido un error al abrir el fichero " + cLimpiadoopenfile
                                   , _cNameProd
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Error
                                   , MessageBoxDefaultButton.Button1);
                        }

                    }
                }
                // True only if at least one Process.Start succeeded; skipped entries and failed
                // starts both leave it false.
                if (!lOpenOneFile)
                {
                    FUNCTIONS._MessageBox("No se ha podido abrir ninguno de los ficheros."
                            , _cNameProd
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning
                            , MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }

        /// <summary>
        /// True only for absolute URIs with the http or https scheme; relative text, local paths
        /// and other schemes give false.
        /// </summary>
        private static bool EsUrlWeb(string tcRuta)
        {
            return Uri.TryCreate(tcRuta, UriKind.Absolute, out Uri loUri)
                && (loUri.Scheme == Uri.UriSchemeHttp || loUri.Scheme == Uri.UriSchemeHttps);
        }
    }

    public class FileDownloadNotifica : RecuperadorNotificaciones
    {
        public FileDownloadNotifica()
        {
        }

        /// <summary>
        /// Same flow as FileOpenNotifica, but the list is read from _Datos instead of _Descrip and
        /// the messages speak of downloading.
        /// </summary>
        public override void _Show()
        {
            // The separator here is the text <//file>, not the one FileOpenNotifica splits on; the
            // other marker variants are removed below.
            string[] cFiles = _oNotificacion._Datos.Split(new[] { "<//file>" }, StringSplitOptions.RemoveEmptyEntries);
            if (cFiles.Count() == 0)
            {
                FUNCTIONS._MessageBox("No existen ficheros que descargar."
                               , _cNameProd
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Error
                               , MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                bool lOpenOneFile = false;
                foreach (string cFile in cFiles)
                {
                    string cLimpiaddosmoreme = cFile.Replace("<file>", "").Replace("<\file>", "").Replace("<\\file>", "").Replace("</file>", "").Replace("<//file>", "");
                    cLimpiaddosmoreme = FUNCTIONS.__Formatear_Variables(cLimpiaddosmoreme);
                    if (File.Exists(cLimpiaddosmoreme)|| EsUrlWeb(cLimpiaddosmoreme))
                    {
                        try
                        {
                            // Starting a URL through the shell hands it to the default browser,
                            // which handles the download.
                            Process.Start(cLimpiaddosmoreme);
                            lOpenOneFile = true;
                        }
                        catch (Exception)
                        {
                            FUNCTIONS._MessageBox("Se ha producido un error al descargar el fichero " + cLimpiaddosmoreme
                                   , _cNameProd
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Error
                                   , MessageBoxDefaultButton.Button1);
                        }

                    }
                }
                if (!lOpenOneFile)
                {
                    FUNCTIONS._MessageBox("No se ha podido descargar ninguno de los ficheros."
                            , _cNameProd
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning
                            , MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }

        /// <summary>
        /// True only for absolute http or https URIs.
        /// </summary>
        private static bool EsUrlWeb(string tcRuta)
        {
            return Uri.TryCreate(tcRuta, UriKind.Absolute, out Uri loUri)
                && (loUri.Scheme == Uri.UriSchemeHttp || loUri.Scheme == Uri.UriSchemeHttps);
        }
    }
    public class FileActualizaNotifica : RecuperadorNotificaciones
    {
        public FileActualizaNotifica() { }

        /// <summary>
        /// Launches an updater executable from the application start folder, reporting a missing
        /// file or a failed start.
        /// </summary>
        public override void _Show()
        {
            // The folder comes from the global wc_pathinicio variable, joined to a fixed
            // executable name.
            string path = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "ActualizarPrivolia.exe");

            if (!File.Exists(path))
            {
                FUNCTIONS._MessageBox("No existe el fichero " + path + " para ejecutar el proceso de actualización."
                              , _cNameProd
                              , MessageBoxButtons.OK
                              , MessageBoxIcon.Error
                              , MessageBoxDefaultButton.Button1);
            }
            else
            {
                try
                {
                    // Only a failure to start is reported; whatever the started process does
                    // afterwards is not awaited.
                    Process.Start(path);
                }
                catch(Exception ex)
                {
                    FUNCTIONS._MessageBox("Se ha producido un error en la ejecución " + ex.Message
                               , _cNameProd
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Error
                               , MessageBoxDefaultButton.Button1);
                }
            }
        }
    }

    public class FileFormNotifica : RecuperadorNotificaciones
    {
        public FileFormNotifica()
        {
        }

        /// <summary>
        /// Opens a known form named in _Datos; only the first form entry is used and any others are
        /// ignored.
        /// </summary>
        public override void _Show()
        {
            string[] cFiles = _oNotificacion._Datos.Split(new[] { "<//form>" }, StringSplitOptions.RemoveEmptyEntries);
            if (cFiles.Count() == 0)
            {
                FUNCTIONS._MessageBox("No existe formulario a mostrar."
                               , _cNameProd
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Error
                               , MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                bool lOpenForm = false;
                // Lowercased and trimmed before the markers are removed, so the name compares
                // without regard to case.
                string cForm = System.Convert.ToString(cFiles[0]).ToLower().Trim();
                string cFormulario = cForm.Replace("<form>", "").Replace("</form>", "").Replace("<//form>", ""); 
                // "ordenadoresnocompatibles" is the only name recognised here; any other name
                // falls through to the error below.
                if (cFormulario== "ordenadoresnocompatibles")
                {
                    FUNCTIONS._ShowOrdenadoresNoCompatibles();
                    lOpenForm = true;
                }

                if (!lOpenForm)
                {
                    // The message shows cForm, the lowercased text that still holds its markers,
                    // not the stripped name.
                    FUNCTIONS._MessageBox("No existe el formulario " + cForm + "."
                            , _cNameProd
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                            , MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Shows diagnostic results stored as XML in _Datos in a read-only grid, turning a "query"
    /// column into a runnable instruction and an AccionCorrectora column into a corrective-action
    /// button.
    /// </summary>
    public class VisualizadorResultadoProceso : RecuperadorNotificaciones
    {
        /// <summary>
        /// Builds the grid window, rewires columns and then opens it modally.
        /// </summary>
        public override void _Show()
        {
            Seleccionar loForm = new Seleccionar()
            {

                _Titulo = string.Format("{0}: {1} a fecha {2}", _oNotificacion._Categoria, _oNotificacion._Nombre, _oNotificacion._Fecha.ToString(EW_GLOBAL._CustomFormatDate)),
                _Boto_Aceptar = true,
                MinimumSize = new Size(400, 200)
            };
            loForm._ImprimirExportar = true;
            // Slashes in the date are replaced with underscores so the report name holds none.
            loForm._Report = "Resultados diagnóstico a fecha " + DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate).Replace("/", "_");
            loForm._Boto_Aceptar = false;
            loForm._Texto_Cancelar = "Salir";
            loForm._Solo_lectura = true;
            loForm._Redimensionable = true;
            // The window is sized to 80% of the primary screen width and 60% of its height.
            loForm._Width = Convert.ToInt32(Screen.PrimaryScreen.Bounds.Width * 0.8);
            loForm._Height = Convert.ToInt32(Screen.PrimaryScreen.Bounds.Height * 0.6);
            // An empty table with no columns comes back when the XML cannot be read, so the loops
            // below then find nothing to change.
            loForm._DataTable = getDataTableResultadosNotificacion();

            //buscamos la columna "query" para renombrarla y añadir un botón para ejecutar la consulta.
            int iColumn = 0;
            int iColumnQuery = -1;
            foreach (DataColumn loColumn in loForm._DataTable.Columns)
            {
                // Matched after trimming and lowercasing, so "Query" or " QUERY " also count; the
                // renamed column is what the double-click handler later searches for.
                if(loColumn.ColumnName.Trim().ToLower() == "query")
                {
                    loColumn.ColumnName = "Instrucción";
                    iColumnQuery = iColumn;
                }

                iColumn++;
            }

            if(iColumnQuery != -1)
            {
                DataColumn loColumnBoton = new DataColumn("EjecutarSql__", typeof(string));
                loColumnBoton.Caption = "Ejecutar";
                loForm._DataTable.Columns.Add(loColumnBoton);
                // Placing the button at the query's old index pushes the renamed Instrucción
                // column one place right, so the button sits just before it.
                loColumnBoton.SetOrdinal(iColumnQuery);
                // These extended properties are read by the Seleccionar grid to draw the column as
                // an image button.
                loColumnBoton.ExtendedProperties.Add("Boton", true);
                loColumnBoton.ExtendedProperties.Add("Imagen", Resources.move_next_16);
                loForm._GridCellDobleClickEvent += new Seleccionar._GridCellDobleClick(loForm__GridCellDobleClickEvent);
            }

            if(loForm._DataTable.Columns.Contains("AccionCorrectora"))
            {
                // The button column is added only when at least one row has a non-blank corrective
                // action.
                if(loForm._DataTable.AsEnumerable().ToList().Cast<DataRow>().Any(r => !string.IsNullOrWhiteSpace(r.Field<string>("AccionCorrectora"))))
                {
                    DataColumn loColumnBoton = new DataColumn("EjecutarCorreccion__", typeof(string));
                    loColumnBoton.Caption = "Acción correctora    ";
                    loForm._DataTable.Columns.Add(loColumnBoton);
                    // Fixed at ordinal 3, so it lands fourth whatever columns come before it.
                    loColumnBoton.SetOrdinal(3);
                    loColumnBoton.ExtendedProperties.Add("Boton", true);
                    loColumnBoton.ExtendedProperties.Add("Imagen", Resources.icon_wrench);
                    loColumnBoton.ExtendedProperties.Add("ImagenIfValueIn", "AccionCorrectora");
                    // Removing before adding keeps a single subscription when the query branch
                    // above already attached the same handler; removing a delegate that is not
                    // attached does nothing.
                    loForm._GridCellDobleClickEvent -= new Seleccionar._GridCellDobleClick(loForm__GridCellDobleClickEvent);
                    loForm._GridCellDobleClickEvent += new Seleccionar._GridCellDobleClick(loForm__GridCellDobleClickEvent);
                }
                

                // The type name column stays in the table for the handler to read but is hidden
                // from the grid.
                loForm._DataTable.Columns["AccionCorrectora"].ExtendedProperties.Add("NoVisible", true);
            }

            // Modal, so _Show returns only after the user leaves the window.
            loForm.ShowDialog();
        }

        /// <summary>
        /// Handles double-clicks on the two button columns: one runs the row's instruction or opens
        /// its URL, the other runs the row's corrective action.
        /// </summary>
        private void loForm__GridCellDobleClickEvent(object sender, DataGridViewCellEventArgs e)
        {
            Seleccionar loForm = (Seleccionar)sender;
            ewgrid loGrid = loForm._Grid;

            // Row -1 is the header row, which carries no data.
            if (e.RowIndex == -1)
                return;

            if (loGrid.Columns[e.ColumnIndex].Name == "EjecutarSql__")
            {
                int iColumnQuery = -1;
                int iColumn = 0;
                // The instruction column is found by name because the inserted button column
                // changed the ordinals.
                foreach (var query in loGrid.Columns)
                {
                    if (((DataGridViewColumn)query).Name == "Instrucción")
                        iColumnQuery = iColumn;

                    iColumn++;
                }

                if(iColumnQuery == -1)
                {
                    loForm._MessageBox("No se ha detectado instrucción SQL a ejecutar.");
                    return;
                }

                if(string.IsNullOrWhiteSpace(Convert.ToString(loGrid.Rows[e.RowIndex].Cells[iColumnQuery].Value)))
                {
                    loForm._MessageBox("No hay instrucción SQL a ejecutar, o URL web para visualizar.");
                    return;
                }

                // Lowercased and trimmed only for the checks below; the query that runs is read
                // again from the cell in its original form.
                string sSql = Convert.ToString(loGrid.Rows[e.RowIndex].Cells[iColumnQuery].Value).ToLower().Trim();
                if(sSql.Length >= 7 && sSql.Substring(0, 7) == "http://" || (sSql.Length >= 8 && sSql.Substring(0, 8) == "https://"))
                {
                    Process.Start(sSql);
                }
                else
                {
                    bool ejecutarSql = false;
                    // Text shorter than six characters cannot start with any of the three blocked
                    // keywords, so it is allowed.
                    if (sSql.Length < 6)
                    {
                        ejecutarSql = true;
                    }
                    else
                    {
                        // Only the first six characters are compared: "select * from x" gives
                        // "select" and runs, while "delete from x" gives "delete" and is refused.
                        string sTipo = sSql.Substring(0, 6);
                        if (sTipo != "insert" &&
                            sTipo != "update" &&
                            sTipo != "delete")
                        {
                            ejecutarSql = true;
                        }
                    }

                    if (ejecutarSql)
                    {
                        string sQuery = Convert.ToString(loGrid.Rows[e.RowIndex].Cells["Instrucción"].Value);
                        DataTable ldtResult = new DataTable();
                        try
                        {
                            // DB.SQLExec fills ldtResult through the ref parameter; any exception
                            // ends the handler with its message and the query text shown.
                            DB.SQLExec(sQuery, ref ldtResult);
                            // The result's Descripción rows are rewritten before display.
                            tratarEtiquetaFile(ldtResult);
                        }
                        catch (Exception loEx)
                        {
                            loForm._MessageBox("Se ha producido la siguiente excepción al ejecutar la consulta: " + Environment.NewLine +
                                               Environment.NewLine +
                                               "Mensaje de error: " + loEx.Message + Environment.NewLine +
                                               Environment.NewLine + "Consulta SQL: " + sQuery);
                            return;
                        }

                        Seleccionar loFormResult = new Seleccionar()
                        {
                            _Titulo = "Resultado de la ejecución de la instrucción SQL",
                            _ImprimirExportar = true,
                            _Boto_Aceptar = false,
                            _Texto_Cancelar = "Salir",
                            _Solo_lectura = true,
                            _Redimensionable = true,
                            _Width = Convert.ToInt32(Screen.PrimaryScreen.Bounds.Width * 0.85),
                            _Height = Convert.ToInt32(Screen.PrimaryScreen.Bounds.Width * 0.4),
                            _DataTable = ldtResult
                        };

                        // A second modal grid shows the result rows read-only, with print and
                        // export enabled.
                        loFormResult.ShowDialog();
                    }
                    else
                    {
                        loForm._MessageBox("No está permitido ejecutar instrucciones INSERT, UPDATE, DELETE.");
                    }
                }
            }

            if(loGrid.Columns[e.ColumnIndex].Name == "EjecutarCorreccion__")
            {
                try
                {
                    // The hidden AccionCorrectora cell holds a type name resolved through
                    // FUNCTIONS._GetType; blank values and unresolved names do nothing.
                    string sAccion = Convert.ToString(loGrid.Rows[e.RowIndex].Cells["AccionCorrectora"].Value);
                    if(!string.IsNullOrWhiteSpace(sAccion))
                    {
                        Type loTypeAccionCorrectora = FUNCTIONS._GetType(sAccion);
                        if(loTypeAccionCorrectora != null)
                        {
                            // Needs a public parameterless constructor and an implementation of
                            // IAccionCorrectora, or the cast throws and the catch below logs it.
                            IAccionCorrectora loAccionCorrectora = (IAccionCorrectora) Activator.CreateInstance(loTypeAccionCorrectora);
                                                        
                            // Automatic actions run without a prompt and show no message; the rest
                            // ask with GetPregunta and run only on OK, then show GetMensaje when
                            // it is not blank.
                            if(loAccionCorrectora.EsAutomatica())
                            {
                                loAccionCorrectora.Execute();
                            }
                            else
                            {
                                DialogResult loResult = loForm._MessageBox(loAccionCorrectora.GetPregunta(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                if(loResult.Equals(DialogResult.OK))
                                {
                                    loAccionCorrectora.Execute();

                                    string sMensaje = loAccionCorrectora.GetMensaje();
                                    if(!string.IsNullOrWhiteSpace(sMensaje))
                                    {
                                        loForm._MessageBox(sMensaje);
                                    }
                                }
                            }
                        }
                    }
                }
                catch(Exception loEx)
                {
                    // Any failure while resolving, creating or running the action is logged
                    // through DB.Registrar_Error, and the user sees no message.
                    DB.Registrar_Error(loEx);
                }
            }
        }

        /// <summary>
        /// In result tables with a Descripción column, rewrites the closing file marker in rows
        /// that hold both the opening and that closing marker; the table is changed in place.
        /// </summary>
        private void tratarEtiquetaFile(DataTable ldtTableQuery)
        {
            if(ldtTableQuery.Rows.Count > 0)
            {
                if (ldtTableQuery.Columns.Contains("Descripción"))
                {
                    string sValueText;
                    // ToList takes the matching rows before the loop, so writing to them inside
                    // the loop does not disturb the query.
                    foreach (var query in ldtTableQuery.AsEnumerable().Where(loRow => Convert.ToString(loRow["Descripción"]).Contains("<file>") && Convert.ToString(loRow["Descripción"]).Contains("<\file>")).ToList())
                    {
                        sValueText = Convert.ToString(query["Descripción"]);
                        sValueText = sValueText.Replace("<\file>", "</file>");
                        query["Descripción"] = sValueText;
                    }

                }
            }
        }
        /// <summary>
        /// The result table comes from the XML kept in the notification's _Datos.
        /// </summary>
        private DataTable getDataTableResultadosNotificacion()
        {
            return ToDataTableFromXMLStringWithSchema(_oNotificacion._Datos);
        }
        /// <summary>
        /// Reads the XML with its inline schema, so column names and types come from the schema,
        /// and returns the first table in the set.
        /// </summary>
        private DataTable ToDataTableFromXMLStringWithSchema(string tcXmlString)
        {
            DataTable loDataTable = new DataTable();
            DataSet loDataSet = new DataSet();

            try
            {
                XmlReader loXmlReader = XmlReader.Create(new StringReader(tcXmlString));
                // ReadSchema reads an inline schema if present; a null or malformed string throws,
                // which is logged below.
                loDataSet.ReadXml(loXmlReader, XmlReadMode.ReadSchema);

                if (loDataSet.Tables.Count > 0)
                {
                    loDataTable = loDataSet.Tables[0];
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            // On failure, or when the XML holds no table, the new empty DataTable with no columns
            // is returned instead of null.
            return loDataTable;
        }        
    }

    public class OpenStreetMap
    {
        public OpenStreetMap() { }
        /// <summary>
        /// Returns true and fills latitude, longitude, province and postcode from the first search
        /// result; on any failure every out value is empty, tcError holds the reason and the result
        /// is false.
        /// </summary>
        public bool GetCoordenadas(string tcSearch, out string tcLongitud, out string tcLatitud,out string tcProvincia,out string tcMunicipioCP, out string tcError)
        {
            bool lbRet = false;
            try
            {

                // FUNCTIONS.EstablecerProtocoloTLS is called before the HTTPS request.
                FUNCTIONS.EstablecerProtocoloTLS();
                // An empty or whitespace search is turned into an exception, so it ends in the
                // same false result as a failed request.
                if (string.IsNullOrWhiteSpace(tcSearch))
                    throw new Exception("La cádena de busqueda esta vacía.");
                // Spaces become "+" in the query string; addressdetails=1 asks the service to
                // include the address dictionary read below.
                var urlLatLong = @"https://nominatim.openstreetmap.org/search?q=" + tcSearch.Replace(" ", "+") + "&format=json&polygon=1&addressdetails=1";
                WebClient webClient = new WebClient()
                {
                    Headers =
                    {
                        {"user-agent", "Gestion Comercial Desktop"}//es obligatorio establecer el user-agent para hacer las peticiones a OpenStreetMap sino obtenemos error por parte del servidor.
                    }
                };
                var dataLatLong = webClient.DownloadData(urlLatLong);
                var json = System.Text.Encoding.UTF8.GetString(dataLatLong);
                // Deserialized with default settings; an empty array makes the [0] access below
                // throw, and that ends in the catch.
                Geolocalize[] apiLatLong = JsonConvert.DeserializeObject<Geolocalize[]>(json);

                // Commas are replaced with dots so the coordinate text always uses a dot as
                // decimal separator.
                tcLatitud = apiLatLong[0].Lat.Replace(",", ".");
                tcLongitud = apiLatLong[0].Lon.Replace(",", ".");
                // The first key present wins: province, then state_district, then county,
                // uppercased; with none of the three the value is empty. For example, an address
                // with only county "Example" gives "EXAMPLE".
                tcProvincia = apiLatLong[0].Address.ContainsKey("province") ? apiLatLong[0].Address["province"].ToUpper() : apiLatLong[0].Address.ContainsKey("state_district") ? apiLatLong[0].Address["state_district"].ToUpper() : apiLatLong[0].Address.ContainsKey("county") ? apiLatLong[0].Address["county"].ToUpper() : "";
                // The postcode is taken as returned, with no uppercasing, and is empty when
                // absent.
                tcMunicipioCP = apiLatLong[0].Address.ContainsKey("postcode") ? apiLatLong[0].Address["postcode"] : "";

                tcError = "";
                lbRet = true;
            }
            catch (Exception loEx)
            {
                tcLatitud = "";
                tcLongitud = "";
                tcProvincia = "";
                tcMunicipioCP = "";
                // All out parameters are assigned on this path as well, as the compiler requires
                // before returning.
                tcError = "No se ha podido recuperar las cordenadas. " + loEx.Message;
            }

            return lbRet;

        }
    }

    /// <summary>
    /// Maps one entry of the Nominatim JSON search result; coordinates stay strings, and the
    /// address is a free key-value map since its keys vary between places.
    /// </summary>
    public class Geolocalize
    {
        [JsonProperty("place_id")]
        public long PlaceId { get; set; }

        [JsonProperty("licence")]
        public string Licence { get; set; }

        [JsonProperty("osm_type")]
        public string OsmType { get; set; }

        [JsonProperty("osm_id")]
        public long OsmId { get; set; }

        [JsonProperty("boundingbox")]
        public string[] Boundingbox { get; set; }

        [JsonProperty("lat")]
        public string Lat { get; set; }

        [JsonProperty("lon")]
        public string Lon { get; set; }

        [JsonProperty("display_name")]
        public string DisplayName { get; set; }

        [JsonProperty("class")]
        public string Class { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("importance")]
        public double Importance { get; set; }

        /// <summary>
        /// Icon is skipped when the JSON value is null.
        /// </summary>
        [JsonProperty("icon", NullValueHandling = NullValueHandling.Ignore)]
        public string Icon { get; set; }

        /// <summary>
        /// Only present when the request asks for address details; GetCoordenadas reads province,
        /// state_district, county and postcode from it.
        /// </summary>
        [JsonProperty("address")]
        public Dictionary<string, string> Address { get; set; }

        /// <summary>
        /// Uses Converter.Settings, whereas GetCoordenadas deserializes with JsonConvert defaults.
        /// </summary>
        public static Geolocalize[] FromJson(string json) => JsonConvert.DeserializeObject<Geolocalize[]>(json, Converter.Settings);
    }

}
