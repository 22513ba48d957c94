/*
 * Drives the general page of a comunicado maintenance screen: it fills the send-type and
 * email-option combos, binds the send type, validation check, printer, PDF flag and dates to the
 * _ewMante entity, and enables or hides controls by maintenance state and send type. Changing the
 * send type runs a chain of checks (edit state, unchanged value, externally generated template,
 * external recipient file, template send type, recipients with destinations), and any refusal
 * restores the previous value kept in the combo's Tag. An accepted change updates the controls and
 * is pushed to every observer registered through Subscribe. Preview and expression-generator
 * requests from the embedded ComunicadosPaginaPlantilla are relayed through this class's own
 * events, and _Binding and _BloquearControles finish by delegating to that embedded page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.Forms;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul;
using brinoria.@global;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    [DisplayName("Comunicado general")]
    public partial class ComunicadosPaginaGeneral : PaginaManteBase, ITabMante, IObservable<CambioTipoEnvio>
    {
        /// <summary>
        /// Delegate del evento OnGeneradorExpresionesBeforeOpenHandler, con argumentos sin valores y sin valor de retorno
        /// </summary>
        /// <param name="sender">Sender del evento</param>
        public delegate bool? OnGeneradorExpresionesBeforeOpenHandler(object sender);
        /// <summary>
        /// Se lanza antes de que se muestre el generador de expresiones (muestra los datos que están informados)
        /// </summary>
        public event OnGeneradorExpresionesBeforeOpenHandler _OnGeneradorExpresionesBeforeOpen;

        /// <summary>
        /// Backing field for the lazily resolved configuration control; it stays null until the
        /// property below is first read.
        /// </summary>
        private ConfiguracionPlantillaComunicado _oConfiguracionPlantillaComunicado;
        /// <summary>
        /// Configuración plantilla comunicado
        /// </summary>
        private ConfiguracionPlantillaComunicado _ConfiguracionPlantillaComunicado
        {
            // The first read finds the control by name inside the embedded plantilla page and
            // caches it, so later reads skip the recursive search.
            get
            {
                if (_oConfiguracionPlantillaComunicado == null)
                {
                    // Requires the plantilla page to contain a ConfiguracionPlantillaComunicado
                    // with this name; otherwise the as cast gives null and the next line throws
                    // NullReferenceException.
                    _oConfiguracionPlantillaComunicado = ewComunicadosPaginaPlantilla.__FindControlRecursive("ewConfiguracionPlantillaComunicado") as ConfiguracionPlantillaComunicado;
                    // Takes whatever _ewMante holds at the moment of the first read, which may be
                    // before a constructor has assigned it.
                    _oConfiguracionPlantillaComunicado._Mante = _ewMante as IConfiguracionComunicadosListados;
                }
                return _oConfiguracionPlantillaComunicado;
            }
        }

        /// <summary>
        /// Obtiene el texto HTML generado, se tiene que haber lanzado antes el proceso de pre-visualización
        /// </summary>
        public string _TextoHTML => ewComunicadosPaginaPlantilla?._HtmlTexto;

        #region Cambio tipo de envio

        /// <summary>
        /// Lista de observadores del cambio de tipo de envio
        /// </summary>
        protected List<IObserver<CambioTipoEnvio>> _lisObservadoresCambioTipoEnvio = new List<IObserver<CambioTipoEnvio>>();

        /// <summary>
        /// Se subscribe un observador
        /// </summary>
        /// <param name="toObservador">The observador.</param>
        /// <returns></returns>
        public IDisposable Subscribe(IObserver<CambioTipoEnvio> toObservador)
        {
            // Contains uses the observer's Equals, so the same instance is never stored twice.
            if (!_lisObservadoresCambioTipoEnvio.Contains(toObservador))
            {
                _lisObservadoresCambioTipoEnvio.Add(toObservador);
            }
            else
            {
                // An observer already registered keeps its position in the list, so notification
                // order follows first subscription.
                _lisObservadoresCambioTipoEnvio[_lisObservadoresCambioTipoEnvio.IndexOf(toObservador)] = toObservador;
            }

            // Observers are detached through UnSubscribe.
            return _lisObservadoresCambioTipoEnvio as IDisposable;
        }

        /// <summary>
        /// Se lanza el pre-visualización del comunicado
        /// </summary>
        public void _Preview()
        {
            // Covers the case where the cached configuration control was resolved while _ewMante
            // was still unset, as happens when constructorVarios runs before the constructor
            // assigns the entity.
            if(_ConfiguracionPlantillaComunicado._Mante == null)
            {
                _ConfiguracionPlantillaComunicado._Mante = _ewMante as IConfiguracionComunicadosListados;
            }

            // The flag passed as false is forwarded unchanged to the configuration control; before
            // showing anything it raises _OnPreviewBefore, which this class relays below.
            _ConfiguracionPlantillaComunicado._Preview(false);
        }

        /// <summary>
        /// Se desubscribe un observador.
        /// </summary>
        /// <param name="toObservador">The observador.</param>
        public void UnSubscribe(IObserver<CambioTipoEnvio> toObservador)
        {
            // Removing an observer that was never subscribed does nothing.
            if (_lisObservadoresCambioTipoEnvio.Contains(toObservador))
            {
                _lisObservadoresCambioTipoEnvio.Remove(toObservador);
            }
        }
        #endregion
        #region PROPIEDADES
        /// <summary>
        /// Obtiene la instancia de comunicado
        /// </summary>
        public Negocio.Clases.Comunicados _oComunicado => (Negocio.Clases.Comunicados)_ewMante;

        /// <summary>
        /// Devuelve el código del comunicado
        /// </summary>
        public string _Codigo => _ewMante._Codigo;

        /// <summary>
        /// Variable que Guarda la propiedad EnvioDirectoEmail de la variable de Sofos
        /// </summary>
        private bool _lEnvioDirectoEmail = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));
        #endregion

        #region CONSTRUCTORES

        #region CONSTRUCTORES SIN _ewMante

        /// <summary>
        /// Constructor de la clase ComunicadosPaginaGeneral
        /// </summary>
        /// 
        public ComunicadosPaginaGeneral()
        {
            // This constructor never calls eventosControles and never sets _ewMante, so the combo
            // and button handlers stay detached until a caller does so.
            InitializeComponent();
            constructorVarios();
            
        }

        #endregion

        #region CONSTRUCTORES CON _ewMante

        /// <summary>
        /// Constructor de la clase ComunicadosPaginaGeneral
        /// </summary>
        /// <param name="toEntidad">Es el _ewMante.</param>
        /// <param name="toForm">El form de donde se llama.</param>
        public ComunicadosPaginaGeneral(ewMante toEntidad, FormBase toForm = null)
        {
            // InitializeComponent has to come first because constructorVarios fills combos created
            // by it.
            InitializeComponent();
            constructorVarios();

            // Handlers and the entity are attached only outside design mode; the designer gets the
            // filled combos but no entity.
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toEntidad;
                _oForm = toForm;
            }
        }

        /// <summary>
        /// Builds the data sources of both combos and hooks the preview relay; it runs before
        /// _ewMante is assigned in either constructor.
        /// </summary>
        private void constructorVarios()
        {
            var ldtTabla = new DataTable();
            ldtTabla.Columns.Add("id", typeof(int));
            ldtTabla.Columns.Add("nombre", typeof(string));

            // One row per TipoEnvioComunicados value, holding its integer value and its enum
            // description, so the combo's SelectedValue is the integer of the enum.
            foreach (TipoEnvioComunicados leEle in Enum.GetValues(typeof(TipoEnvioComunicados)))
            {
                ldtTabla.Rows.Add(new object[] { (int)leEle, FUNCTIONS._GetEnumDescription(leEle) });
            }

            // DataSource is set before ValueMember and DisplayMember, so SelectedValue reads the
            // "id" column and the list shows "nombre".
            ewcomboTipoEnvio.DataSource = ldtTabla;
            ewcomboTipoEnvio.ValueMember = "id";
            ewcomboTipoEnvio.DisplayMember = "nombre";

            var ldtTablaEspecificaciones = new DataTable();
            ldtTablaEspecificaciones.Columns.Add("id", typeof(int));
            ldtTablaEspecificaciones.Columns.Add("nombre", typeof(string));
            // Fixed rows 0, 1 and 2; _Binding selects 1 or 2 from the global setting, and the
            // combo is never enabled by _BloquearControles.
            ldtTablaEspecificaciones.Rows.Add(new object[] { 0, "                " });
            ldtTablaEspecificaciones.Rows.Add(new object[] { 1, "Envío directo   " });
            ldtTablaEspecificaciones.Rows.Add(new object[] { 2, "Gestor de correo" });

            ewcomboEmail.DataSource = ldtTablaEspecificaciones;
            ewcomboEmail.ValueMember = "id";
            ewcomboEmail.DisplayMember = "nombre";

            // Subscribing here reads the lazy property, which triggers the recursive lookup of the
            // configuration control during construction.
            _ConfiguracionPlantillaComunicado._OnPreviewBefore += _ConfiguracionPlantillaComunicado__OnPreviewBefore;
        }


        /// <summary>
        /// Destructor de la clase
        /// </summary>
        ~ComunicadosPaginaGeneral()
        {
            // Detaches the handlers added in eventosControles, OnCreateControl and
            // constructorVarios.
            btAdjuntosEmail.Click -= btAdjuntosEmail_Click;
            ewcomboTipoEnvio.Enter -= ewcomboTipoEnvio_Enter;
            ewcomboTipoEnvio.SelectedIndexChanged -= ewcomboTipoEnvio_SelectedIndexChanged;
            ewComunicadosPaginaPlantilla._OnGeneradorExpresionesBeforeOpen -= EwComunicadosPaginaPlantilla__OnGeneradorExpresionesBeforeOpen;
            // Reading this property here runs the lazy lookup again if it has not been run yet.
            _ConfiguracionPlantillaComunicado._OnPreviewBefore -= _ConfiguracionPlantillaComunicado__OnPreviewBefore;
        }

        #endregion

        #endregion

        #region FUNCIONES PROPIAS

        #region BLOQUEAR CONTROLES
        /// <summary>
        /// Bloquea los controles
        /// </summary>
        /// <param name="llReadOnlyPaginas">Indicamos si bloqueamos los controles de la página también</param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // Controls are set only for the four states listed; any other state leaves their
            // Enabled values as they were.
            switch (_ewMante._Estado)
            {
                // While editing, the send type can be changed and the printer, PDF, email
                // validation and attachment controls follow the entity's current send type; the
                // closing date is editable only when the comunicado is closed.
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    ewcomboTipoEnvio.Enabled = true;
                    ewcomboEmail.Enabled = false;
                    ewcomboImpresora.Enabled = _oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso;
                    ewchkValidarUnoAUno.Enabled = _oComunicado._TipoEnvio == TipoEnvioComunicados.EMail;
                    btAdjuntosEmail.Enabled = _oComunicado._TipoEnvio == TipoEnvioComunicados.EMail;
                    chkGenPDF.Enabled = _oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso;
                    ewdateFechaCreacion.Enabled = true;
                    ewdateFechaCierre.Enabled = _oComunicado._Cerrado;
                    break;
                // A new record uses exactly the same rules as editing.
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    ewcomboTipoEnvio.Enabled = true;
                    ewcomboEmail.Enabled = false;
                    ewcomboImpresora.Enabled = _oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso;
                    ewchkValidarUnoAUno.Enabled = _oComunicado._TipoEnvio == TipoEnvioComunicados.EMail;
                    btAdjuntosEmail.Enabled = _oComunicado._TipoEnvio == TipoEnvioComunicados.EMail;
                    chkGenPDF.Enabled = _oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso;
                    ewdateFechaCreacion.Enabled = true;
                    ewdateFechaCierre.Enabled = _oComunicado._Cerrado;
                    break;
                // While waiting for a code, every control on this page is disabled.
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    ewcomboTipoEnvio.Enabled = false;
                    ewcomboEmail.Enabled = false;
                    ewcomboImpresora.Enabled = false;
                    ewchkValidarUnoAUno.Enabled = false;
                    btAdjuntosEmail.Enabled = false;
                    chkGenPDF.Enabled = false;
                    ewdateFechaCreacion.Enabled = false;
                    ewdateFechaCierre.Enabled = false;
                    break;
                // When only showing a record, everything is disabled except the attachments
                // button, which stays usable for EMail comunicados.
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    ewcomboTipoEnvio.Enabled = false;
                    ewcomboEmail.Enabled = false;
                    ewcomboImpresora.Enabled = false;
                    ewchkValidarUnoAUno.Enabled = false;
                    btAdjuntosEmail.Enabled = _oComunicado._TipoEnvio == TipoEnvioComunicados.EMail;
                    chkGenPDF.Enabled = false;
                    ewdateFechaCreacion.Enabled = false;
                    ewdateFechaCierre.Enabled = false;
                    break;
            }

            // The embedded plantilla page applies its own locking with the same flag.
            ewComunicadosPaginaPlantilla._BloquearControles(llReadOnlyPaginas);
        }

        #endregion

        #region BINDING

        /// <summary>
        /// Realiza el binding de los controles
        /// </summary>
        public override void _Binding()
        {
            // Seeds Tag with the entity's current send type so the change handler has a previous
            // value to compare with and to restore.
            ewcomboTipoEnvio.Tag = Convert.ToInt32(_oComunicado._TipoEnvio);
            // Each binding is added once and afterwards only refreshed with ReadValue; index 0
            // assumes this is the control's first binding.
            if (ewcomboTipoEnvio.DataBindings["SelectedValue"] != null)
            {
                ewcomboTipoEnvio.DataBindings[0].ReadValue();
            }
            else
            {
                // SelectedValue is bound to the integer property _nTipoEnvio, matching the integer
                // "id" column of the combo.
                ewcomboTipoEnvio.DataBindings.Add("SelectedValue", _ewMante, "_nTipoEnvio", true);
            }

            // Email controls are shown only for EMail, e.g. an Impreso comunicado hides the
            // attachments button, email combo, validation check and its label.
            btAdjuntosEmail.Visible = ewcomboEmail.Visible = ewchkValidarUnoAUno.Visible =
                ewlblOpcEmail.Visible = _oComunicado._TipoEnvio == TipoEnvioComunicados.EMail;

            // All printer-related controls start hidden; only the PDF check and its label can be
            // shown again below.
            ewcomboImpresora.Visible = ewlblImpresora.Visible = chkGenPDF.Visible = ewlblGenPDF.Visible = false;
            switch (_oComunicado._TipoEnvio)
            {
                case TipoEnvioComunicados.EMail:
                    // Picks row 1 when the global flag is true and row 2 when it is false.
                    ewcomboEmail.SelectedValue = _lEnvioDirectoEmail ? 1 : 2;
                    if (ewchkValidarUnoAUno.DataBindings["Checked"] != null)
                    {
                        ewchkValidarUnoAUno.DataBindings[0].ReadValue();
                    }
                    else
                    {
                        ewchkValidarUnoAUno.DataBindings.Add("Checked", _ewMante, "_EmailValidarUnoAUno", true);
                    }

                    // Overrides the visibility set above: the validation check appears only when
                    // the global flag is true.
                    ewchkValidarUnoAUno.Visible = _lEnvioDirectoEmail;
                    break;
                case TipoEnvioComunicados.Impreso:
                    if (ewcomboImpresora.DataBindings["Printer"] != null)
                    {
                        ewcomboImpresora.DataBindings[0].ReadValue();
                    }
                    else
                    {
                        ewcomboImpresora.DataBindings.Add("Printer", _ewMante, "_Impresora", true);
                    }

                    if (chkGenPDF.DataBindings["Checked"] != null)
                    {
                        chkGenPDF.DataBindings[0].ReadValue();
                    }
                    else
                    {
                        chkGenPDF.DataBindings.Add("Checked", _ewMante, "_GenPDF", true);
                    }
                    // The PDF option appears only when the comunicado has exactly one recipient;
                    // with 0 or 2 it stays hidden.
                    chkGenPDF.Visible = ewlblGenPDF.Visible = _oComunicado._ManteTRelDestinatarios._NumeroDestinatarios == 1;

                    break;
            }

            // Dates are bound for every send type, again adding the binding only once.
            if (ewdateFechaCreacion.DataBindings["Value"] != null)
            {
                ewdateFechaCreacion.DataBindings[0].ReadValue();
            }
            else
            {
                ewdateFechaCreacion.DataBindings.Add("Value", _ewMante, "_FechaCreacion", true);
            }

            if (ewdateFechaCierre.DataBindings["Value"] != null)
            {
                ewdateFechaCierre.DataBindings[0].ReadValue();
            }
            else
            {
                ewdateFechaCierre.DataBindings.Add("Value", _ewMante, "_FechaCierre", true);
            }

            // The embedded plantilla page binds its own controls after this page.
            ewComunicadosPaginaPlantilla._Binding();
        }
        #endregion

        #region OVERRIDES

        /// <summary>
        /// Al crear el control
        /// </summary>
        protected override void OnCreateControl()
        {
            // Runs after the constructors, so _ewMante is normally assigned by now and the
            // plantilla page receives the real entity.
            base.OnCreateControl();
            // The as cast gives null when the entity does not implement
            // IConfiguracionComunicadosListados.
            ewComunicadosPaginaPlantilla._Mante = _ewMante as IConfiguracionComunicadosListados;
            ewComunicadosPaginaPlantilla._OnGeneradorExpresionesBeforeOpen += EwComunicadosPaginaPlantilla__OnGeneradorExpresionesBeforeOpen;
            // Repeats the global-flag rule so the validation check is correct before any binding
            // happens.
            ewchkValidarUnoAUno.Visible = _lEnvioDirectoEmail;
        }

        /// <summary>
        /// Evento que salta antes de visualizar el comunicado HTML en la pre-visualización de Comunicado
        /// </summary>
        /// <param name="sender">Sender del evento, es la clase ConfiguracionPlantillaComunicado</param>
        /// <returns>Devuelve TRUE si hay que continuar con el proceso</returns>
        private bool _ConfiguracionPlantillaComunicado__OnPreviewBefore(object sender)
        {
            // With no subscriber the preview continues (true); otherwise the subscriber's answer
            // decides.
            return _OnPreviewBefore == null || _OnPreviewBefore(sender);
        }

        /// <summary>
        /// Evento que salta antes de cargar el generador de expresiones
        /// </summary>
        /// <param name="sender">Sender del evento</param>
        private bool? EwComunicadosPaginaPlantilla__OnGeneradorExpresionesBeforeOpen(object sender)
        {
            // Returns null when nothing is subscribed, otherwise the subscriber's result.
            return _OnGeneradorExpresionesBeforeOpen?.Invoke(sender);
        }

        #endregion

        #endregion

        #region Eventos de la clase

        #region Eventos ADD y REMOVE

        /// <summary>
        /// Declaramos los delegados de los eventos
        /// </summary>
        public delegate bool OnPreviewBefore(object sender);

        /// <summary>
        /// Delegado de evento antes de efectuar la pre-visualización del comunicado
        /// </summary>
        [Browsable(false)]
        public event OnPreviewBefore _OnPreviewBefore;

        #endregion

        #region EVENTOS CONTROLES

        /// <summary>
        /// Agregamos los eventos
        /// </summary>
        protected override void eventosControles()
        {
            // Base handlers are attached before this page's own.
            base.eventosControles();

            btAdjuntosEmail.Click += btAdjuntosEmail_Click;
            ewcomboTipoEnvio.Enter += ewcomboTipoEnvio_Enter;
            ewcomboTipoEnvio.SelectedIndexChanged += ewcomboTipoEnvio_SelectedIndexChanged;
        }

        /// <summary>
        /// Guarda el tipo de combo en el tag
        /// </summary>
        /// <param name="sender">Sender de donde viene</param>
        /// <param name="e">Sender de donde viene</param>
        private void ewcomboTipoEnvio_Enter(object sender, EventArgs e)
        {
            // Stores the value shown on entering the combo so a later change can be compared with
            // it and undone.
            ewcombobox oEvento = (ewcombobox)sender;
            oEvento.Tag = oEvento.SelectedValue;
        }

        /// <summary>
        /// Genera los eventos al cambiar el tipo de envio
        /// </summary>
        /// <param name="sender">Sender de donde viene</param>
        /// <param name="e">Sender de donde viene</param>
        private void ewcomboTipoEnvio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes outside new or edit state are ignored, e.g. while a record is only being
            // shown.
            if (_oComunicado._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _oComunicado._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                return;
            }

            ewcombobox oEvento = (ewcombobox)sender;

            // A null Tag skips the comparison; an equal value means nothing really changed, so the
            // checks and observers are skipped.
            if (oEvento.Tag != null)
            {
                if (Convert.ToInt32(oEvento.SelectedValue) == Convert.ToInt32(oEvento.Tag))
                {
                    return;
                }
            }

            //const.siscom.29101.737 : No es posible cambiar el tipo de envío de un comunicado generado por un proceso externo
            //Lo sentimos, pero no está permitido cambiar el tipo de envío en comunicados generados desde un proceso externo, tanto si son comunicados de autorizaciones Sepa o comunicados de circular Modelo 347.
            if (_oComunicado._TipoPlantilla == TipoPlantillaComunicados.CartaAutorizacionSepa || _oComunicado._TipoPlantilla == TipoPlantillaComunicados.CircularModelo347
                || _oComunicado._TipoPlantilla == TipoPlantillaComunicados.RGPDLOPDGDD)
            {
                // The message names the template type through its enum description.
                string lcTipoPlantilla = FUNCTIONS._GetEnumDescription(_oComunicado._TipoPlantilla);
                FUNCTIONS._MessageBox("No está permitido cambiar el tipo de envío en un comunicado generado desde proceso externo tipo '" + lcTipoPlantilla + "'.",
                    "Tipo envío", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // The handler is detached while the old value is restored so that refreshing the
                // combo from the entity does not re-enter this method.
                oEvento.SelectedIndexChanged -= ewcomboTipoEnvio_SelectedIndexChanged;
                // Restores the entity from Tag, then ReadValue pushes it back to the combo and Tag
                // is reset; the same four steps repeat in each refusal below.
                _oComunicado._TipoEnvio = (TipoEnvioComunicados)Convert.ToInt32(oEvento.Tag);
                if (oEvento.DataBindings.Count > 0)
                {
                    oEvento.DataBindings[0].ReadValue();
                }
                oEvento.Tag = Convert.ToInt32(_oComunicado._TipoEnvio);
                oEvento.SelectedIndexChanged += ewcomboTipoEnvio_SelectedIndexChanged;
                return;
            }

            //const.siscom.29101.732 : No es posible cambiar el tipo de envío de un comunicado cuando el tipo de destinatarios es fichero externo
            //y existen destinatarios declarados. Invalidaría la configuración del fichero de destinatarios externo.
            if (_oComunicado._TipoDestinatarios == TipoDestinatarios.FicheroExterno && _oComunicado._ManteTRelDestinatarios != null &&
                _oComunicado._ManteTRelDestinatarios._NumeroDestinatarios != 0 && Convert.ToInt32(oEvento.SelectedValue) != Convert.ToInt32(oEvento.Tag))
            {
                // Applies only to external-file recipients with at least one recipient declared;
                // with zero recipients the change goes on.
                FUNCTIONS._MessageBox("No está permitido cambiar el tipo de envío en un comunicado de tipo destinatarios 'Fichero externo'" +
                    " con destinatarios ya declarados por que invalidaría toda la configuración de campos importados guardados en la cabecera del comunicado.",
                    "Tipo envío", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                oEvento.SelectedIndexChanged -= ewcomboTipoEnvio_SelectedIndexChanged;
                _oComunicado._TipoEnvio = (TipoEnvioComunicados)Convert.ToInt32(oEvento.Tag);
                if (oEvento.DataBindings.Count > 0)
                {
                    oEvento.DataBindings[0].ReadValue();
                }
                oEvento.Tag = Convert.ToInt32(_oComunicado._TipoEnvio);
                oEvento.SelectedIndexChanged += ewcomboTipoEnvio_SelectedIndexChanged;
                return;
            }

            //const.siscom.29101.671 : Con plantillas tipo Impresión y Email el comunicado sólo puede tener TipoEnvio.Impreso o .Email respectivamente
            //cuando se selecciona plantilla en el comunicado se lanza el evento de controlar que el tipo de envío es correcto,
            //pero sólo se controla en el binding, por lo que si se cambia posteriormente no se controla.
            //ahora controlamos que si no es igual salta un error.
            if (!string.IsNullOrWhiteSpace(_oComunicado._Plantilla))
            {
                // Loads the comunicado's template by its code to read the template's own send
                // type.
                PlantillasComunicados loTmpPlantilla = new PlantillasComunicados(_oComunicado._Plantilla);
                TipoEnvioComunicados lTipoEnvioComunicado = (TipoEnvioComunicados)Convert.ToInt32(oEvento.SelectedValue);
                TipoEnvioPlantillas lTipoEnvioPlantilla = loTmpPlantilla._TipoEnvio;

                // A template set to Seleccionar accepts any send type.
                if (lTipoEnvioPlantilla != TipoEnvioPlantillas.Seleccionar)
                {
                    // Only the two crossed pairs are refused, e.g. choosing EMail when the
                    // template is Impreso; any other combination passes.
                    if (((lTipoEnvioComunicado == TipoEnvioComunicados.EMail) && (lTipoEnvioPlantilla == TipoEnvioPlantillas.Impreso) ||
                        ((lTipoEnvioComunicado == TipoEnvioComunicados.Impreso) && (lTipoEnvioPlantilla == TipoEnvioPlantillas.EMail))))
                    {
                        FUNCTIONS._MessageBox("No está permitido cambiar el tipo de envío en el comunicado a '" +
                            FUNCTIONS._Proper(Convert.ToString(lTipoEnvioComunicado)) + "' por que difiere del tipo de envío de la plantilla ('" +
                            FUNCTIONS._Proper(Convert.ToString(lTipoEnvioPlantilla)) + "') que ha declarado en el comunicado.",
                            "Tipo envío", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        oEvento.SelectedIndexChanged -= ewcomboTipoEnvio_SelectedIndexChanged;
                        _oComunicado._TipoEnvio = (TipoEnvioComunicados)Convert.ToInt32(oEvento.Tag);
                        if (oEvento.DataBindings.Count > 0)
                        {
                            oEvento.DataBindings[0].ReadValue();
                        }
                        oEvento.Tag = Convert.ToInt32(_oComunicado._TipoEnvio);
                        oEvento.SelectedIndexChanged += ewcomboTipoEnvio_SelectedIndexChanged;
                        return;
                    }
                }
            }

            //const.siscom.29100.493 : No se puede cambiar el tipo del comunicado si ya tiene destinatarios que van por el Tipo antiguo 
            if (_oComunicado._ManteTRelDestinatarios != null && _oComunicado._ManteTRelDestinatarios._NumeroDestinatarios > 0
                && _oComunicado._ManteTRelDestinatarios._NumeroDestinatariosConDestino > 0)
            {
                // The previous send type from Tag decides the wording: 2 gives the email text, any
                // other value the address text.
                int nTipoEnvAnt = Convert.ToInt32(oEvento.Tag);
                string lcAccionComprobar = "";
                string lcAccionComprobarVarios = "";

                lcAccionComprobar = (nTipoEnvAnt == 2) ? "Email destino informado" : "dirección destino informada";
                lcAccionComprobarVarios = (nTipoEnvAnt == 2) ? "los Emails destino informados" : "las direcciones destino informadas";

                string lcNuevoTipoDescripcion = FUNCTIONS._GetEnumDescription((TipoEnvioComunicados)Convert.ToInt32(oEvento.SelectedValue));
                string lcPrevioTipoDescripcion = FUNCTIONS._GetEnumDescription((TipoEnvioComunicados)Convert.ToInt32(oEvento.Tag));

                // Answering No restores the previous type; answering Yes keeps the recipients and
                // continues with the change.
                if (FUNCTIONS._MessageBox("Atención, está cambiando el tipo de envío del comunicado de '" + lcPrevioTipoDescripcion + "' a '" + lcNuevoTipoDescripcion +
                    "', y ya existen destinatarios declarados con " + lcAccionComprobar + "." + Environment.NewLine + Environment.NewLine +
                    "Si continúa con el cambio se mantendrán los destinatarios pero perderá " + lcAccionComprobarVarios + "." + Environment.NewLine + Environment.NewLine +
                    "¿Desea continuar con el cambio de tipo de envío del comunicado a '" + lcNuevoTipoDescripcion + "'?", "Tipo envío", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    oEvento.SelectedIndexChanged -= ewcomboTipoEnvio_SelectedIndexChanged;
                    _oComunicado._TipoEnvio = (TipoEnvioComunicados)Convert.ToInt32(oEvento.Tag);
                    if (oEvento.DataBindings.Count > 0)
                    {
                        oEvento.DataBindings[0].ReadValue();
                    }
                    oEvento.Tag = Convert.ToInt32(_oComunicado._TipoEnvio);
                    oEvento.SelectedIndexChanged += ewcomboTipoEnvio_SelectedIndexChanged;
                    return;
                }
            }

            // From here on the change is accepted and the controls follow the newly selected value
            // rather than the entity.
            btAdjuntosEmail.Visible = ewcomboEmail.Visible = ewchkValidarUnoAUno.Visible = ewlblOpcEmail.Visible =
                Convert.ToInt32(oEvento.SelectedValue) == Convert.ToInt32(TipoEnvioComunicados.EMail);

            btAdjuntosEmail.Enabled = ewchkValidarUnoAUno.Enabled = (Convert.ToInt32(oEvento.SelectedValue) == Convert.ToInt32(TipoEnvioComunicados.EMail));
            // The validation check shown for EMail is hidden again when the global flag is false.
            if (ewchkValidarUnoAUno.Visible == true)
            {
                ewchkValidarUnoAUno.Visible = _lEnvioDirectoEmail;
            }

            // Printer controls are hidden again; the printer combo is only enabled for Impreso,
            // and only the PDF check and its label can reappear below.
            ewcomboImpresora.Visible = ewlblImpresora.Visible = chkGenPDF.Visible = ewlblGenPDF.Visible = false;
            ewcomboImpresora.Enabled = Convert.ToInt32(oEvento.SelectedValue) == Convert.ToInt32(TipoEnvioComunicados.Impreso);

            if (Convert.ToInt32(oEvento.SelectedValue) == Convert.ToInt32(TipoEnvioComunicados.EMail))
            {
                if (ewchkValidarUnoAUno.DataBindings["Checked"] != null)
                {
                    ewchkValidarUnoAUno.DataBindings[0].ReadValue();
                }
                else
                {
                    ewchkValidarUnoAUno.DataBindings.Add("Checked", _ewMante, "_EmailValidarUnoAUno", true);
                }
            }

            if (Convert.ToInt32(oEvento.SelectedValue) == Convert.ToInt32(TipoEnvioComunicados.Impreso))
            {
                // With no printer stored yet, the printer from a new DocPrint is written to the
                // entity before binding so the selector shows it.
                if (string.IsNullOrWhiteSpace(_oComunicado._Impresora))
                {
                    //Cargamos la configuración de impresora.

                    DocPrint print = new DocPrint();
                    _oComunicado._Impresora = print._Printer;
                }

                if (ewcomboImpresora.DataBindings["Printer"] != null)
                {
                    ewcomboImpresora.DataBindings[0].ReadValue();
                }
                else
                {
                    ewcomboImpresora.DataBindings.Add("Printer", _ewMante, "_Impresora", true);
                }

                if (chkGenPDF.DataBindings["Checked"] != null)
                {
                    chkGenPDF.DataBindings[0].ReadValue();
                }
                else
                {
                    chkGenPDF.DataBindings.Add("Checked", _ewMante, "_GenPDF", true);
                }
                // As in _Binding, the PDF option appears only with exactly one recipient.
                chkGenPDF.Visible = ewlblGenPDF.Visible = _oComunicado._ManteTRelDestinatarios._NumeroDestinatarios == 1;
            }

            // The new type is read from the combo, not from the entity, so observers get the value
            // just chosen.
            TipoEnvioComunicados lNuevoTipoEnvio = (TipoEnvioComunicados)Convert.ToInt32(oEvento.SelectedValue);

            // Every subscribed observer receives the same change through OnNext, in subscription
            // order.
            _lisObservadoresCambioTipoEnvio.ForEach(loEle =>
            {
                loEle.OnNext(new CambioTipoEnvio(this, lNuevoTipoEnvio));
            });

            // Tag takes the new value so the next change is compared against it and restored to
            // it.
            oEvento.Tag = oEvento.SelectedValue;
        }

        /// <summary>
        /// Al hacer click en el checkBox cerrado
        /// </summary>
        /// <param name="sender">Sender de donde viene</param>
        /// <param name="e">Sender de donde viene</param>
        private void ewchkCerrado_Click(object sender, EventArgs e)
        {
            // Checking sets the closing date to today and enables the picker; unchecking clears
            // the date and disables it.
            if (((ewcheckbox)sender).Checked)
            {
                ewdateFechaCierre.Enabled = true;
                _oComunicado._FechaCierre = DateTime.Today;
                // ReadValue pushes the entity's new date into the picker when a Value binding
                // exists.
                if (ewdateFechaCierre.DataBindings["Value"] != null)
                {
                    ewdateFechaCierre.DataBindings["Value"].ReadValue();
                }
            }
            else
            {
                ewdateFechaCierre.Enabled = false;
                _oComunicado._FechaCierre = null;
                if (ewdateFechaCierre.DataBindings["Value"] != null)
                {
                    ewdateFechaCierre.DataBindings["Value"].ReadValue();
                }
            }
        }

        /// <summary>
        /// Botón de incluir adjuntos al email
        /// </summary>
        /// <param name="sender">Sender de donde viene</param>
        /// <param name="e">Sender de donde viene</param>
        private void btAdjuntosEmail_Click(object sender, EventArgs e)
        {
            // _oForm must be a frmComunicados or null; any other form type makes the cast throw
            // InvalidCastException.
            frmAdjuntosComunicado oFrmAdjuntosComunicado = new frmAdjuntosComunicado(_oComunicado) {_oFrmComunicados = (frmComunicados)_oForm};
            // The attachments dialog receives the current comunicado instance.
            oFrmAdjuntosComunicado._ShowDialog();
        }
        #endregion
        #endregion
    }
}
