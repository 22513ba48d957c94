using brinoria.db;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// <para>task 15877 Escritorios parametrizables</para>
    /// <para>Controlador de operaciones que delega en formulario</para>
    /// </summary>
    public class ControladorDesktop: IDisposable
    {
        /// <summary>
        /// Set once by the first Dispose call, so later calls return immediately.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// True after an accepted request to show progress. Further show requests are refused until
        /// a call with zero or negative milliseconds clears it or the requested time has elapsed.
        /// </summary>
        private bool _lShowProgressBar = false;
        private DateTime _dHideProgressBar = DateTime.MinValue;
        /// <summary>
        /// Every action except _ProgressDesktop dereferences this without a null check. Those
        /// actions need the constructor that receives the main window, and must not be called after
        /// Dispose clears it.
        /// </summary>
        private sage._50.Forms.frmPrincipal _oFrmPrincipal;

        #region Constructores

        /// <summary>
        /// Leaves no main window. Only _ProgressDesktop copes with that, by returning false.
        /// </summary>
        public ControladorDesktop()
        {
        }

        public ControladorDesktop(sage._50.Forms.frmPrincipal toFrmPrincipal)
        {
            // A null argument leaves the controller as if built with the parameterless
            // constructor.
            if (toFrmPrincipal != null)
            {
                _oFrmPrincipal = toFrmPrincipal;
            }
        }
        #endregion

        #region Accciones
        /// <summary>
        /// <para>Borrado de widgets</para>
        /// </summary>
        /// <param name="toWidget">Widget que se quiere borrar</param>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _Delete(Control toWidget)
        {
            // All actions are forwarded to the main window with an AccionesControlador value.
            // Apart from the progress flag, the controller keeps no desktop state and returns
            // whatever the main window reports.
            return _oFrmPrincipal._AccionControlador(AccionesControlador.Delete, toWidget);
        }
        /// <summary>
        /// <para>Muestra las propiedades del widget</para>
        /// </summary>
        /// <param name="toWidget">Widget al que se quiere acceder a las propiedades</param>
        public void _Propiedades(Control toWidget)
        {
            _oFrmPrincipal._AccionControlador(AccionesControlador.Propiedades, toWidget);
        }
        /// <summary>
        /// <para>Guarda en Base de datos el widget indicado</para>
        /// </summary>
        /// <param name="toWidget">Widget que se quiere guardar</param>
        /// <param name="tlReordenarWidgets">Reordena los widgets por zorder</param>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _Save(Control toWidget, bool tlReordenarWidgets = true)
        {
            // tlReordenarWidgets is forwarded unchanged and defaults to true.
            return _oFrmPrincipal._AccionControlador(AccionesControlador.Save, toWidget, tlReordenarWidgets);
        }
        /// <summary>
        /// <para>Cancela todos los cambios realizados en el escrtiorio en edición</para>
        /// </summary>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _CancelDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.CancelDesktop);
        }
        /// <summary>
        /// <para>Guarda todos los cambios realizados en el escrtiorio en edición</para>
        /// </summary>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _SaveDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.SaveDesktop);
        }
        /// <summary>
        /// <para>Pone el edición el escritorio</para>
        /// </summary>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>

        public bool _EditDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.EditDesktop);
        }
        /// <summary>
        /// <para>Muestra un listado para añadir un nuevo escritorio</para>
        /// </summary>
        /// <returns></returns>
        public bool _NewDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.NewDesktop);
        }
        /// <summary>
        /// <para>Muestra un listado para cargar escritorio por id</para>
        /// </summary>
        /// <param name="tnId">Id del escritorio</param>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _LoadDesktop(int tnId)
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.LoadDesktop, tnId);
        }
        /// <summary>
        /// <para> Refrescar escritorio en el estado que se encuentre</para>
        /// </summary>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _RefreshDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.RefreshDesktop);
        }
        /// <summary>
        /// <para>Indica que se va a realizar algun acción durante un lapso de tiempo</para>
        /// </summary>
        /// <param name="tnMilisegundos">Tiempo milisegundos que tarda en ocultar automaticamente la barra</param>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _ProgressDesktop(int tnMilisegundos = 5000)
        {
            // Zero or negative milliseconds means hide rather than show. Example:
            // _ProgressDesktop(5000) while the flag is set returns false without forwarding, while
            // _ProgressDesktop(0) is forwarded and clears the flag.
            bool _lShowProgress = tnMilisegundos > 0;
            if (_lShowProgressBar && DateTime.UtcNow >= _dHideProgressBar)
                _lShowProgressBar = false;
            // && binds tighter than ||. The call is refused when a show is requested while one is
            // already flagged, or when there is no main window.
            if (_lShowProgressBar && _lShowProgress || _oFrmPrincipal == null)
            {
                return false;
            }
            else
            {
                // The flag is updated before forwarding and is kept even if the main window
                // returns false.
                _lShowProgressBar = _lShowProgress;
                if (_lShowProgress)
                    _dHideProgressBar = DateTime.UtcNow.AddMilliseconds(tnMilisegundos);
                return _oFrmPrincipal._AccionControlador(AccionesControlador.ProgressDesktop, tnMilisegundos);
            }
        }
        /// <summary>
        /// <para>Realiza una recarga del escritorio con los datos en la Base de datos</para>
        /// </summary>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _ReloadDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.ReloadDesktop);
        }
        /// <summary>
        /// <para>Realiza una copia de un escritorio seleccionado</para>
        /// </summary>
        /// <param name="tnId">Id del escritorio, a no indicar el escritorio sobre el que se realiza la copia</param>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _CopyDesktop(int tnId)
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.CopyDesktop, tnId);
        }
        /// <summary>
        /// <para>Borra el escritorio actual</para>
        /// </summary>
        /// <returns>Devuelve true si la operación es realizada con éxito</returns>
        public bool _DeleteDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.DeleteDesktop);
        }
        /// <summary>
        /// <para>Lista de widgets filtrado por tipo, si no se indica tipo nos devuelve todos los widgets que se pueden añadir al escritorio</para>
        /// </summary>
        /// <param name="toTipoControl">Tipo de widget, si no se indica nos devuelve todos los widgets que se pueden añadir al escritorio</param>
        /// <returns></returns>
        public List<Control> _GetWidgets(Control toTipoControl)
        {
            List<Control> _lstControles = new List<Control>();
            // With a null type nothing is forwarded and the list comes back empty. Use the
            // parameterless overload to get every widget.
            if (toTipoControl != null)
                _oFrmPrincipal._AccionControlador(AccionesControlador.GetWidgets, toTipoControl, ref _lstControles);

            return _lstControles;
        }
        /// <summary>
        /// <para>Acceso a los controles del desktop</para>
        /// </summary>
        /// <returns>Listado de controles</returns>
        public List<Control> _GetWidgets()
        {
            List<Control> _lstControles = new List<Control>();
            // A null filter asks the main window for all desktop controls. The list is filled
            // through ref.
            _oFrmPrincipal._AccionControlador(AccionesControlador.GetWidgets, null, ref _lstControles);

            return _lstControles;
        }
        /// <summary>
        /// <para>Realiza un cambio del usuario actual</para>
        /// </summary>
        /// <returns></returns>
        public bool _ChangeUser()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.ChangeUser);
        }
        /// <summary>
        /// <para>Obtiene el id del escritorio en uso o actualmente cargado</para>
        /// </summary>
        /// <returns>Devuelve el id del escritorio</returns>
        public int _GetIdDesktop()
        {
            // Read directly from the main window, not through _AccionControlador.
            return _oFrmPrincipal._Id;
        }
        /// <summary>
        /// <para>Obtiene el nombre del escritorio en uso o actualmente cargado</para>
        /// </summary>
        /// <returns>Devuelve string, si no es posible obtenerlo devuelve null</returns>
        public string _NombreDesktop()
        {
            return _oFrmPrincipal._NombreDesktop;
        }
        /// <summary>
        /// <para>Exporta un escritorio a formato odf (zip)</para>
        /// </summary>
        /// <returns>Devulve true si operación es realizada con éxito</returns>
        public bool _ExportDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.ExportDesktop);
        }
        /// <summary>
        /// <para>Importar un en formato odf comprimido en zip</para>
        /// </summary>
        /// <returns>Devulve true si operación es realizada con éxito</returns>
        public bool _ImportDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.ImportDesktop);
        }
        /// <summary>
        /// <para>Añade un nuevo widget o diarios vistos recientemente</para>
        /// </summary>
        /// <param name="tcClase">Class de widget</param>
        /// <returns>Devulve true si operación es realizada con éxito</returns>
        public bool _AddWidget(string tcClase)
        {
            // Uses a separate entry point that takes the widget class name as a string instead of
            // an action value.
            return _oFrmPrincipal._AccionControladorAddWidget(tcClase);
        }
        /// <summary>
        /// <para>Indica el estado de edición del desktop</para>
        /// </summary>
        /// <returns>Devulve true si está en edición</returns>
        public bool _StateEditionDesktop()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.StateEditionDesktop);
        }
        /// <summary>
        /// <para>Muestra/Oculta la rejilla de diseño del desktop</para>
        /// </summary>
        /// <param name="tlShow">True mostrar la rejilla; False para ocultarla</param>
        /// <returns>Devolverá true si la operación es completada</returns>
        public bool _ShowGridDesignDesktop(bool tlShow)
        {
            // Boolean arguments go through _AccionControladorBool, so tlShow is not boxed as an
            // object.
            return _oFrmPrincipal._AccionControladorBool(AccionesControlador.ShowGridDesignDesktop, tlShow);
        }
        /// <summary>
        /// <para>Refrescar widgets indicado</para>
        /// </summary>
        /// <param name="toTipoControl">Opcional, para refrescar un widget en concreto. Si no se indica opcional se refrescarán todos los widgets</param>
        /// <returns></returns>
        public bool _RefreshWidgets(Control toTipoControl)
        {
            // toTipoControl is passed on unchanged, null included.
            return _oFrmPrincipal._AccionControladorWidgets(AccionesControlador.RefreshWidgets, toTipoControl);
        }
        /// <summary>
        /// <para>Realiza un cambio de multiempresa</para>
        /// </summary>
        /// <returns></returns>
        public bool _ChangeMultiemprea()
        {
            return _oFrmPrincipal._AccionControlador(AccionesControlador.ChangeMultiempresa);
        }
        /// <summary>
        /// <para>Carga escritorio por Addon</para>
        /// </summary>
        /// <param name="toDictValues">Diccionario con la siguientes claves en función de la lectura a realizar:
        ///                         _KeyID              Numero con identificador de escritorio que se quiere obtener del .xml del escritorio
        ///                         _KeyType            Texto con el id del tipo de escritorio
        ///                         _KeyClase           Texto con el id de la subclase de escritorio
        ///                         _KeyUsuario         Texto con el usuario que pide el escritorio
        /// </param>
        /// <returns></returns>
        public bool _LoadDesktopAddon(Dictionary<string, object> toDictValues)
        {
            // The dictionary is passed unchanged. The keys it must hold are the ones listed above.
            return _oFrmPrincipal._AccionControladorAddon(AccionesControlador.LoadDesktopAddon, toDictValues);
        }
        /// <summary>
        /// <para>Obtiene el id del idesktop a abrir en base a los parámetros introducidos</para>
        /// </summary>
        /// <param name="toDictValues">Diccionario con la siguientes claves en función de la lectura a realizar:
        ///                         _KeyID              Numero con identificador de escritorio que se quiere obtener del .xml del escritorio
        ///                         _KeyType            Texto con el id del tipo de escritorio
        ///                         _KeyClase           Texto con el id de la subclase de escritorio
        ///                         _KeyUsuario         Texto con el usuario que pide el escritorio
        /// </param>
        /// <param name="tnIdDesktop">Integer que con el valor del id del desktop del zip del odf</param>
        /// <param name="tlDesktopBase">True si el escritorio leído es el zip base, False en caso contrario (hay que trabajar sobre la DDBB)</param>
        /// <returns></returns>
        public bool _GetIdDesktopAddon(Dictionary<string, object> toDictValues, ref int tnIdDesktop, ref bool tlDesktopBase)
        {
            // tnIdDesktop and tlDesktopBase are written by the main window through ref, so their
            // values on entry may be replaced.
            return _oFrmPrincipal._AccionControladorAddon(AccionesControlador.GetIdDesktopAddon, toDictValues, ref tnIdDesktop, ref tlDesktopBase);
        }
        /// <summary>
        /// <para>Borra el escritorio de usuario de la DB</para>
        /// </summary>
        /// <param name="toDictValues">Diccionario con la siguientes claves en función de la lectura a realizar:
        ///                         _KeyID              Numero con identificador de escritorio que se quiere borrar de la DDBB
        ///                         _KeyType            Texto con el id del tipo de escritorio
        ///                         _KeyClase           Texto con el id de la subclase de escritorio
        ///                         _KeyUsuario         Texto con el usuario que pide el escritorio
        ///                         _KeyGlobal          Booleano True si queremos borrar en escritorios generales; Falso para escritorios individuales
        /// </param>
        /// <returns></returns>
        public bool _DeleteUsrDesktopAddon(Dictionary<string, object> toDictValues)
        {
            return _oFrmPrincipal._AccionControladorAddon(AccionesControlador.DeleteUsrDesktopAddon, toDictValues);
        }
        /// <summary>
        /// <para>Añade un escritorio de usuario a la DB</para>
        /// </summary>
        /// <param name="toDictValues">Diccionario con la siguientes claves en función de la lectura a realizar:
        ///                         _KeyID              Numero con identificador de escritorio que se quiere borrar de la DDBB
        ///                         _KeyType            Texto con el id del tipo de escritorio
        ///                         _KeyClase           Texto con el id de la subclase de escritorio
        ///                         _KeyUsuario         Texto con el usuario que pide el escritorio
        ///                         _KeyGlobal          Booleano True si queremos borrar en escritorios generales; Falso para escritorios individuales
        ///                         _KeyOverwrite       Booleano indica si sobreescribe el escritorio
        /// </param>
        /// <returns></returns>
        public bool _SaveUsrDesktopAddon(Dictionary<string, object> toDictValues)
        {
            return _oFrmPrincipal._AccionControladorAddon(AccionesControlador.SaveUsrDesktopAddon, toDictValues);
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            // Dispose(true) runs first, then SuppressFinalize, so the finalizer does not repeat
            // the work.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Checks if object is disposed
            if (this.disposed)
                return;
            // Disposes resources if the call comes from dispose
            if (disposing)
            {
                // Only the reference is dropped. The main window itself is not disposed here.
                if (_oFrmPrincipal != null)
                {
                    _oFrmPrincipal = null;
                }
            }
            this.disposed = true;
        }
        ~ControladorDesktop()
        {
            // Passes false, so the managed reference is left alone on the finalizer thread.
            this.Dispose(false);
        }
        #endregion
    }
}
