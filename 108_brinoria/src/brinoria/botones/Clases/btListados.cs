using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.enumerations;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.functions;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    /// <summary>
    /// Toolbar button that opens the configurable report named by _NombreListado, passing it preset
    /// filter values and the visibility of its favourites, shortcut, scheduled task, access
    /// management and duplicate options.
    /// </summary>
    public class btListados : ewbutton
    {
        private brinoria.ewbase.Clases.NotifidorValores _oNotifidorValores;
        /// <summary>
        /// Created on first read so a report can subscribe to it; the notify methods test the
        /// backing field instead, so they do nothing until some report has subscribed.
        /// </summary>
        private brinoria.ewbase.Clases.NotifidorValores _NotifidorValores
        {
            get
            {
                if (_oNotifidorValores == null)
                {
                    _oNotifidorValores = new brinoria.ewbase.Clases.NotifidorValores();
                }
                return _oNotifidorValores;
            }
            set
            {
                _oNotifidorValores = value;
            }
        }

        #region Propiedades

        string _cNombreListado = "";
        /// <summary>
        /// Nombre del listado configurable a mostrar con el botón
        /// </summary>
        [DefaultValue("")]
        public string _NombreListado
        {
            get
            {
                return _cNombreListado;
            }
            set
            {
                _cNombreListado = value;
            }
        }

        /// <summary>
        /// Keys are visual object names with trailing spaces removed; values are int, decimal, bool
        /// or ConfiguradorFiltroVisual, and the report receives the whole dictionary on each click.
        /// </summary>
        private Dictionary<string,object> _dicDefaultValues = new Dictionary<string, object>();
        /// <summary>
        /// Permite establecer los valores por defecto del listado.
        /// Para cada objeto visual se puede establecer su función _SetDefaultValues
        /// </summary>
        public Dictionary<string, object> _DefaultValues
        {
            get
            {
                return _dicDefaultValues;
            }
            set
            {
                _dicDefaultValues = value;
            }
        }
        bool _lShowDialog = false;
        /// <summary>
        /// Si indicamos True, se lanza el listado con Show Dialog, si es false se muestra con Show
        /// </summary>
        [Browsable(false)]
        public bool _ShowDialog
        {
            get
            {
                return _lShowDialog;
            }
            set
            {
                _lShowDialog = value;
            }
        }
        bool _lNavegacionDirecta = false;
        /// <summary>
        /// Si indicamos True, al cargar el listado no se verán los filtros sino que se cargará en modo informe
        /// </summary>
        public bool _NavegacionDirecta
        {
            get
            {
                return _lNavegacionDirecta;
            }
            set
            {
                _lNavegacionDirecta = value;
            }
        }

        /// <summary>
        /// These five flags start true and are copied onto the form on every load, so the button's
        /// value wins over whatever the report itself starts with.
        /// </summary>
        bool _lMostrarAccesoFavoritos = true;   //Asigno el valor por defecto a la propiedad y de esta forma el usuario puede cambiar el valor, aunque el listado lo tengas false al inicio.
        /// <summary>
        /// Si esta en true en el informe se muestra la opción de guardar el acceso a favoritos.
        /// </summary>
        public bool _MostrarAccesoFavoritos { get { return _lMostrarAccesoFavoritos; } set { _lMostrarAccesoFavoritos = value; } }

        bool _lMostrarCrearAccesoDirecto = true;    //Asigno el valor por defecto a la propiedad y de esta forma el usuario puede cambiar el valor, aunque el listado lo tengas false al inicio.
        /// <summary>
        /// Si esta en true en el informe se muestra la opción de guardar acceso directo.
        /// </summary>
        public bool _MostrarCrearAccesoDirecto { get { return _lMostrarCrearAccesoDirecto; } set { _lMostrarCrearAccesoDirecto = value; } }

        bool _lMostrarCrearTareaProgramada = true;  //Asigno el valor por defecto a la propiedad y de esta forma el usuario puede cambiar el valor, aunque el listado lo tengas false al inicio.
        /// <summary>
        ///  Si esta en true en el informe se muestra la opción de guardar tarea programada.
        /// </summary>
        public bool _MostrarCrearTareaProgramada { get { return _lMostrarCrearTareaProgramada; } set { _lMostrarCrearTareaProgramada = value; } }

        bool _lMostrarGestionAccesos = true;    //Asigno el valor por defecto a la propiedad y de esta forma el usuario puede cambiar el valor, aunque el listado lo tengas false al inicio.
        /// <summary>
        /// Si esta en true en el informe se muestra la opción de gestionar acceso directo.
        /// </summary>
        public bool _MostrarGestionAccesos { get { return _lMostrarGestionAccesos; } set { _lMostrarGestionAccesos = value; } }

        bool _lMostrarDuplicarListado = true;   //Asigno el valor por defecto a la propiedad y de esta forma el usuario puede cambiar el valor, aunque el listado lo tengas false al inicio.
        /// <summary>
        /// Si esta en true en el informe se muestra la opción de duplicar el listado
        /// </summary>
        public bool _MostrarDuplicarListado { get { return _lMostrarDuplicarListado; } set { _lMostrarDuplicarListado = value; } }

        bool _lEjecucionTareaProgramada = false;
        /// <summary>
        /// Establece la ejecucion del listado mediante tarea programada.
        /// </summary>
        public bool _EjecucionTareaProgramada
        {
            get { return _lEjecucionTareaProgramada; }
            // Turning scheduled execution on also sets the global wl_nomessagebox flag to true;
            // turning it off leaves that flag unchanged.
            set
            {
                _lEjecucionTareaProgramada = value;
                if (_lEjecucionTareaProgramada)
                    EW_GLOBAL.ValorEnClave_VarGlob("wl_nomessagebox", true);
            }
        }

        public TipoServicioSage? _TipoServicio { get; set; }

        /// <summary>
        /// Delegado que permite configurar el formulario de la grilla del informe antes de mostrarlo
        /// </summary>
        public Action<IListados> _ConfiguradorListado { get; set; }

        #endregion

        #region Eventos

        public delegate void _Click_After_Handler(bool tlOk);
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public delegate void _btListado_Show_Before_Handler(object sender, ref FormListado toForm, ref bool tlOk);
        /// <summary>
        /// Handlers get the form by reference and may replace it or set tlOk to false to stop the
        /// report from being shown.
        /// </summary>
        public event _btListado_Show_Before_Handler _Evento_ShowListado_before;

        protected void OnShowListado_before(ref FormListado toForm, ref bool tlOk)
        {
            if (_Evento_ShowListado_before != null)
                _Evento_ShowListado_before(this, ref toForm, ref tlOk);
        }

        #endregion

        private FormListado _FormListado = null;
        public btListados()
        {
            Text = "Listado configurable";

            //En caso de edición de perfiles no procesamos las instrucciones para optimizar el tiempo de carga de parámetros
            if (!EW_GLOBAL._EdicionPerfiles)
            {
                // _FormListado is always null at this point, so this list is never set here;
                // _LoadListado builds the options later.
                if (_FormListado != null)
                {
                    _OpcionConfiguracion = new List<string> { "Configurar listado" };
                }
                // While profiles are being edited the button gets no click handler, so it does
                // nothing when pressed.
                Click += btListados_Click;           
            }
        }

        /// <summary>
        /// The form is rebuilt before the option is handled, so the option always acts on the
        /// current saved configuration of the named report.
        /// </summary>
        public override void OpcionConfiguracion_Click(object sender, EventArgs e)
        {
            _LoadListado(false);
            switch (sender.ToString())
            {
                case ("Configurar listado"):
                    _FormListado._SaveFiltersOptions = true;
                    _FormListado._ShowDialog();
                    // Reloaded after the dialog closes so that _IdList and the option list reflect
                    // a configuration that may have just been saved.
                    _LoadListado(false);
                    break;
                case ("Borrar configuración"):
                    // An _IdList of zero or less means no configuration has been saved for this
                    // report, so there is nothing to delete.
                    if (_FormListado._IdList > 0)
                    {
                        if (_FormListado._Listado._DeleteFiltersOptions(_FormListado._IdList))
                            FUNCTIONS._MessageBox("Se ha borrado la configuración correctamente."
                            , Text
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Asterisk
                            , (FormBase)FindForm());
                        else
                            FUNCTIONS._MessageBox("Se ha producido un error borrando la configuración : " + _FormListado._Listado._Error_Message
                            , Text
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                            , (FormBase)FindForm());
                    }
                    else
                        FUNCTIONS._MessageBox("No se puede borrar la configuración porque aún no se había guardado ninguna."
                        , Text
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning
                        , (FormBase)FindForm());
                    _LoadListado(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a new FormListado on every call when a name is set; with a blank name it falls
        /// back to the last form built and fails only if none exists. The argument is not used.
        /// </summary>
        bool _LoadListado(bool llCrearObjeto = false)
        {
            if (!string.IsNullOrWhiteSpace(_NombreListado))
            {
                _FormListado = new FormListado(_NombreListado, false,_NavegacionDirecta,_ConfiguradorListado);
            }

            if (_FormListado != null)
            {
                if (_FormListado._Listado != null)
                {
                    // The report subscribes to the notifier here, which is what lets
                    // notificarValoresDefecto reach it later.
                    _FormListado._Listado.SubscribeValoresDefecto(_NotifidorValores);
                }

                // "Borrar configuración" is offered only when a saved configuration exists.
                if (_FormListado._IdList > 0)
                    _OpcionConfiguracion = new List<string> { "Configurar listado", "Borrar configuración" };
                else
                    _OpcionConfiguracion = new List<string> { "Configurar listado" };

                //Aplicar visibilidad de botones desde el objeto
                _FormListado._MostrarAccesoFavoritos = _MostrarAccesoFavoritos;
                _FormListado._MostrarCrearAccesoDirecto = _MostrarCrearAccesoDirecto;
                _FormListado._MostrarCrearTareaProgramada = _MostrarCrearTareaProgramada;
                _FormListado._MostrarGestionAccesos = _MostrarGestionAccesos;
                _FormListado._MostrarDuplicarListado = _MostrarDuplicarListado;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Order matters: load and subscribe, push the default values, then let handlers veto
        /// before the report is shown.
        /// </summary>
        public virtual void btListados_Click(object sender, EventArgs e)
        {
            if (_LoadListado(true))
            {
                notificarValoresDefecto();                

                #region antes de mostrar el informe
                bool llOk = true;
                OnShowListado_before(ref _FormListado, ref llOk);
                if (llOk)
                {
                    // With a saved configuration or direct navigation the results open straight
                    // away; otherwise the filter screen is shown first.
                    if (_FormListado._IdList > 0 || _lNavegacionDirecta)
                    {
                        // These two are set only on the direct result path; the filter path picks
                        // Show or ShowDialog itself.
                        _FormListado._Listado._EjecucionTareaProgramada = _EjecucionTareaProgramada;
                        _FormListado._ShowDialog = _lShowDialog;
                        _FormListado._ShowResult();
                    }
                    else
                    { 
                        if (_lShowDialog)
                            _FormListado._ShowDialog();
                        else
                            _FormListado._Show();
                    }                        
                }
               #endregion
                
            }
            else
            {
                string lcMensaje = "Error creando la instancia del listado.";
                if (string.IsNullOrWhiteSpace(_NombreListado))
                    lcMensaje += Environment.NewLine + "No se ha definido el nombre del listado a mostrar";

                FUNCTIONS._MessageBox(lcMensaje
                    , Text
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error
                    , (FormBase)FindForm());
            }
        }

        /// <summary>
        /// Valor por defecto para el objeto visual indicado en el primer parámetro. El valor está formado por otros dos (desde/hasta)
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre del objeto visual (normalmente el nombre del tag indicado en el archivo de control del informe que tenga la propiedad Desde y Hasta definidas)</param>
        /// <param name="tcDesdeValue">Valor de desde</param>
        /// <param name="tcHastaValue">Valor del hasta</param>
        public void _SetDefaultValues(string tcNombreObjetoVisual, string tcDesdeValue, string tcHastaValue)
        {
            ConfiguradorFiltroVisual loConfigurador = new ConfiguradorFiltroVisual();
            loConfigurador._Desde = tcDesdeValue;
            loConfigurador._Hasta = tcHastaValue;

            _SetDefaultValues(tcNombreObjetoVisual, loConfigurador);
        }

        /// <summary>
        /// Valor por defecto para el objeto visual indicado en el primer parámetro
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre del objeto visual (normalmente el nombre del tag indicado en el archivo de control del informe que tenga la propiedad Desde y Hasta definidas)</param>
        /// <param name="tcUnicoValue">Valor por defecto</param>
        public void _SetDefaultValues(string tcNombreObjetoVisual, string tcUnicoValue)
        {
            ConfiguradorFiltroVisual loConfigurador = new ConfiguradorFiltroVisual();
            loConfigurador._Unico = tcUnicoValue;

            _SetDefaultValues(tcNombreObjetoVisual, loConfigurador);
        }

        /// <summary>
        /// Valor por defecto para el objeto visual indicado en el primer parámetro
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre del objeto visual (normalmente el nombre del tag indicado en el archivo de control del informe que tenga la propiedad Desde y Hasta definidas)</param>
        /// <param name="tlisValues">Lista de valores por defecto</param>
        public void _SetDefaultValues(string tcNombreObjetoVisual, List<string> tlisValues)
        {
            ConfiguradorFiltroVisual loConfigurador = new ConfiguradorFiltroVisual();
            loConfigurador._Lista = tlisValues;

            _SetDefaultValues(tcNombreObjetoVisual, loConfigurador);
        }

        /// <summary>
        /// Valor por defecto para el objeto visual indicado en el primer parámetro
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre del objeto visual (normalmente el nombre del tag indicado en el archivo de control del informe que tenga la propiedad Desde y Hasta definidas)</param>
        public void _SetDefaultValues(string tcNombreObjetoVisual, int tnValue)
        {
            if (string.IsNullOrWhiteSpace(tcNombreObjetoVisual))
                return;

            // Tags in control files can carry trailing spaces (for example nrbTalonesFacturas), so
            // keys are trimmed to match.
            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();  //Este caso traba espacios por ejemplo en los tags (nrbTalonesFacturas) por eso lo eliminamos

            // A repeated name overwrites the previous value, so the last call for a given object
            // wins.
            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual))
                _dicDefaultValues[tcNombreObjetoVisual] = tnValue;
            else
                _dicDefaultValues.Add(tcNombreObjetoVisual, tnValue);
        }

        /// <summary>
        /// Valor por defecto para el objeto visual indicado en el primer parámetro
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre del objeto visual (normalmente el nombre del tag indicado en el archivo de control del informe que tenga la propiedad Desde y Hasta definidas)</param>
        public void _SetDefaultValues(string tcNombreObjetoVisual, decimal tnValue)
        {
            //Si tenemos una asignación existente en un asignador de atributos que recoge Pantalla/Codigo de un mantenimiento en la tabla de Observaciones, muestra el error
            //" El primer argumento del método '_SetDefaultValues' no puede estar vacío"
            //Por tanto si el valor está vacío, no lo añadimos
            if (string.IsNullOrWhiteSpace(tcNombreObjetoVisual))
                return;

            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual))
                _dicDefaultValues[tcNombreObjetoVisual] = tnValue;
            else
                _dicDefaultValues.Add(tcNombreObjetoVisual, tnValue);
        }

        /// <summary>
        /// Valor por defecto para el objeto visual indicado en el primer parámetro
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre del objeto visual (normalmente el nombre del tag indicado en el archivo de control del informe que tenga la propiedad Desde y Hasta definidas)</param>
        public void _SetDefaultValues(string tcNombreObjetoVisual, bool tlValue)
        {
            if (string.IsNullOrWhiteSpace(tcNombreObjetoVisual))
                return;

            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual))
                _dicDefaultValues[tcNombreObjetoVisual] = tlValue;
            else
                _dicDefaultValues.Add(tcNombreObjetoVisual, tlValue);
        }

        /// <summary>
        /// Valor por defecto para el objeto visual indicado en el primer parámetro
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre del objeto visual (normalmente el nombre del tag indicado en el archivo de control del informe que tenga la propiedad Desde y Hasta definidas)</param>
        public void _SetDefaultValues(string tcNombreObjetoVisual, ConfiguradorFiltroVisual toConfig)
        {
            if (string.IsNullOrWhiteSpace(tcNombreObjetoVisual))
                return;

            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual))
                _dicDefaultValues[tcNombreObjetoVisual] = toConfig;
            else
                _dicDefaultValues.Add(tcNombreObjetoVisual, toConfig);
        }

        /// <summary>
        /// Sends nothing when no defaults were set or no report has subscribed.
        /// </summary>
        void notificarValoresDefecto()
        {
            if (_oNotifidorValores != null && _dicDefaultValues != null && _dicDefaultValues.Count > 0)
            {
                _NotifidorValores.NotificacionValores(new ValoresEstablecidos(this._dicDefaultValues));
            }
        }

        void notificarFinNotificaciones()
        {
            if (_oNotifidorValores != null)
                _NotifidorValores.NotificacionValoresCompletada();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Runs after the base dispose and only if the notifier was ever created, marking the
            // end of notifications for subscribers.
            notificarFinNotificaciones();
        }
    }
}
