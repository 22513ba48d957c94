/*
 * Shows a row with an optional description, an upload button and a view button, and sends their
 * clicks to one of several file-operation managers chosen by the operation mode. Setting
 * _ModoFuncionamiento creates a new manager, which supplies the description, the upload button
 * text and the tooltip, and through _OperationManager decides whether upload runs at once or
 * through a context menu. Managers that also implement IRgpdFileUploadExtended offer a menu of
 * linked actions, and the control appends a manual upload entry to it. The file id returned by an
 * upload is written back to _IdFichero, and that setter, the read-only setter and the mode change
 * all re-check whether the view button is enabled.
 */
using brinoria.objetos;
using gardenix.rgpd.Negocio;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using gardenix.rgpd.Negocio.Mantes;
using brinoria.images;
using brinoria.db;

namespace gardenix.rgpd.Visual.UserControls
{
    /// <summary>
    /// Clase que genera un control para adjuntar u abrir un fichero en gestdoc
    /// </summary>
    public partial class GestdocRgpdFile : UserControl
    {
        #region Propiedades

        /// <summary>
        /// Backing value for _Tooltip; it starts empty so the getter never returns null before the
        /// first assignment.
        /// </summary>
        private string _cTooltip = "";

        private ewToolTip _oToolTip;

        /// <summary>
        /// Private tooltip text for the upload button, written from the current manager on every
        /// mode change.
        /// </summary>
        private string _Tooltip
        {
            get
            {
                return _cTooltip;
            }
            set
            {
                // The first assignment, which the constructor triggers through the mode change,
                // creates the single tooltip instance that later assignments reuse.
                if (_oToolTip == null)
                {
                    _oToolTip = new ewToolTip();
                }
                _cTooltip = value;
                // Only the upload button gets this tooltip; the view button has none.
                _oToolTip.SetToolTip(btUploadFile, value);
            }
        }

        /// <summary>
        /// Código del fichero
        /// </summary>
        private int _nIdFichero;
        /// <summary>
        /// Código del fichero del que depende
        /// </summary>
        public int _IdFichero
        {
            get { return _nIdFichero; }
            set
            {
                // Zero or a negative id means there is no file, and the view button is then
                // disabled.
                _nIdFichero = value;
                // Any new id, including the one an upload returns, re-checks the view button at
                // once.
                controlarExistenciaFicheroAsociado();
            }
        }

        private eTipoFichero _eModoFuncionamiento;
        /// <summary>
        /// Modo de funcionamiento actual del control
        /// </summary>
        public eTipoFichero _ModoFuncionamiento
        {
            get { return _eModoFuncionamiento; }
            set
            {
                // The field is stored before the manager is swapped, so the getter already reports
                // the new mode while the control refreshes.
                _eModoFuncionamiento = value;

                cambiarModoFuncionamientoDelControl(value);
            }
        }

        /// <summary>
        /// A default manager keeps _OperationManager non-null before any mode is set; its _Upload
        /// returns the id unchanged and its _Show does nothing.
        /// </summary>
        private IRgpdFileOperations _oManager = new RgpdFileManager_Indeterminado();

        internal IRgpdFileOperations _OperationManager
        {
            get => _oManager;
            // Assigning the manager directly swaps only the operations and the menu; the label,
            // button text and tooltip are refreshed only by cambiarModoFuncionamientoDelControl.
            set
            {
                _oManager = value;
                // The menu reference chooses the click path in btUploadFile_Click: null means a
                // direct upload, otherwise the menu is shown.
                if (_oManager is IRgpdFileUploadExtended)
                {
                    // The extended managers build their menu on the first read of _MenuUpload, so
                    // this read creates it and later reads return the same instance.
                    _oMenuStripUpload = ((IRgpdFileUploadExtended)_oManager)._MenuUpload;
                }
                else
                {
                    // Clearing the field stops a menu left by an earlier extended manager from
                    // being shown with a plain manager.
                    _oMenuStripUpload = null;
                }
            }
        }

        /// <summary>
        /// Origen de la llamada. Este es el ente de entidad que actualmente se está utilizando
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal object _OrigenLlamada { get; set; }

        private bool _lReadOnly;

        /// <summary>
        /// Non-null only while _oManager implements IRgpdFileUploadExtended, which is what lets
        /// btUploadFile_Click cast the manager when a menu exists.
        /// </summary>
        private ewcontextmenustrip _oMenuStripUpload;
        /// <summary>
        /// Establece si es solo lectura el control
        /// </summary>
        public bool _ReadOnly
        {
            get
            {
                return _lReadOnly;
            }
            set
            {
                _lReadOnly = value;
                // Read-only affects both buttons: upload is disabled directly, and the view button
                // through the existence check.
                establecerReadOnlyControl(value);
            }
        }
        #endregion
        public GestdocRgpdFile()
        {
            // InitializeComponent must run first, because the mode setter writes to
            // lblDescripcion, _oPanelDescripcion and both buttons, which are null until created.
            InitializeComponent();
            // The mode is set through the property, not the field, so the default manager's
            // description, button text and tooltip are applied; in this mode the description panel
            // is visible.
            _ModoFuncionamiento = eTipoFichero.Indeterminado;
        }

        private void cambiarModoFuncionamientoDelControl(eTipoFichero teFicheroATratar)
        {
            // Each case creates a new manager instance, so the previous manager's menu and stored
            // origin are dropped; a value not listed here keeps the current manager.
            switch (teFicheroATratar)
            {
                case eTipoFichero.Indeterminado:
                    _OperationManager = new RgpdFileManager_Indeterminado();
                    break;
                case eTipoFichero.SolicitudConsentimiento:
                    _OperationManager = new RgpdFileManager_SolicitudConsentimiento();
                    break;
                // ConcesionConsentimiento uses the reception manager, and SupresionConsentimiento
                // uses the manager for receiving a suppression request.
                case eTipoFichero.ConcesionConsentimiento:
                    _OperationManager = new RgpdFileManager_RecepcionConsentimiento();
                    break;
                case eTipoFichero.SupresionConsentimiento:
                    _OperationManager = new RgpdFileManager_RecepcionSolicitudSupresion();
                    break;
                case eTipoFichero.SolicitudPortabilidad:
                    _OperationManager = new RgpdFileManager_SolicitudPortabilidad();
                    break;
                case eTipoFichero.DatosPortabilidad:
                    _OperationManager = new RgpdFileManager_DatosPortabilidad();
                    break;
                case eTipoFichero.SolicitudAcceso:
                    _OperationManager = new RgpdFileManager_SolicitudAcceso();
                    break;
                case eTipoFichero.DerechoAcceso:
                    _OperationManager = new RgpdFileManager_DerechoAcceso();
                    break;
                case eTipoFichero.ComunicadoEmisionProtabilidad:
                    _OperationManager = new RgpdFileManager_ComunicadoEmisionPortabilidad();
                    break;
                case eTipoFichero.ComunicadoRecepcionSolicitudSupresion:
                    _OperationManager = new RgpdFileManager_ComunicadoRecepcionSolicitudSupresion();
                    break;
            }

            // An empty or whitespace description hides the panel; of the managers here only
            // Indeterminado and DatosPortabilidad return text, so every other mode shows only the
            // buttons.
            if (!(string.IsNullOrWhiteSpace(_OperationManager._Descripcion)))
            {
                _oPanelDescripcion.Visible = true;
                lblDescripcion.Text = _OperationManager._Descripcion;
            }
            else
            {
                _oPanelDescripcion.Visible = false;
            }

            btUploadFile.Text = _OperationManager._TextoBotonAdjuntar;
            _Tooltip = _OperationManager._TooltipUploadDocumento;

            // Re-checking after the swap keeps the view button in line with the current id and
            // read-only flag.
            controlarExistenciaFicheroAsociado();
        }
        /// <summary>
        /// Controla si hay un fichero asociado para de esta manera activar o desactivar los botones dependiendo de si esta o no dicho fichero
        /// </summary>
        private void controlarExistenciaFicheroAsociado()
        {
            // Example: id 15 and not read-only gives an enabled button; id 15 and read-only gives
            // a disabled one; id 0 disables it whatever the flag.
            if (_IdFichero > 0)
            {
                btShowFile.Enabled = (!_ReadOnly);
            }
            else
            {
                btShowFile.Enabled = false;
            }
        }
       
        /// <summary>
        /// Establece los modos readonly
        /// </summary>
        private void establecerReadOnlyControl(bool tlReadOnly)
        {
            // With read-only on, the view button is also disabled by the check below, even when a
            // file exists.
            btUploadFile.Enabled = !(tlReadOnly);

            controlarExistenciaFicheroAsociado();
        }
       
        /// <summary>
        /// Realización automatica del upload con banda de comprobación de modo de funcionamiento
        /// </summary>
        private void realizarUpload(object sender,EventArgs e)
        {
            // The manager receives the current id and returns the id to keep; writing through
            // _IdFichero updates the view button. Both the direct click path and the "upload" menu
            // entry run this method.
            _IdFichero = _oManager._Upload(_OrigenLlamada, _IdFichero);
        }
        
        /// <summary>
        /// Realización automatica del show con banda de comprobación de modo de funcionamiento
        /// </summary>
        private void btShowFile_Click(object sender, EventArgs e)
        {
            // The id check repeats the enabling rule, so nothing is shown without a file whatever
            // state the button is in.
            if(_IdFichero > 0)
            {
                _OperationManager._Show(_OrigenLlamada, _IdFichero);
            }
        }

        private void addManualUploadOption()
        {
            // The "upload" key is what stops duplicates: repeated clicks on the same menu find the
            // entry and skip, so the entry and its Click handler are added once per menu, which
            // means once per manager instance.
            if(!_oMenuStripUpload.Items.ContainsKey("upload"))
            {
                _oMenuStripUpload.Items.Add("Adjuntar documento manual");
                // Items.Add(string) appends at the end, so the new item is the last one; naming it
                // makes the key lookup on the next line and the check above work. In the
                // emission-portability menu it lands at index 2, after "comunicado" and "fichero".
                _oMenuStripUpload.Items[_oMenuStripUpload.Items.Count - 1].Name = "upload";
                _oMenuStripUpload.Items["upload"].Click += realizarUpload;
            }
        }

        private void btUploadFile_Click(object sender, EventArgs e)
        {
            // Plain managers have no menu, so the click uploads immediately.
            if(_oMenuStripUpload == null)
            {
                realizarUpload(sender, e);
            }
            else
            {
                ((IRgpdFileUploadExtended)_oManager)._OrigenLlamada = _OrigenLlamada;
                // The origin has just been handed to the manager so its menu handlers act on the
                // current entity rather than on the clicked menu item; the manual entry is then
                // ensured before the menu opens.
                addManualUploadOption();
                // The menu opens at the mouse pointer's screen position, not anchored to the
                // button.
                _oMenuStripUpload.Show(System.Windows.Forms.Cursor.Position);
            }
            
        }

    }

    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc en caso de que no sea un control de archivo
    /// </summary>
    class RgpdFileManager_Indeterminado : IRgpdFileOperations
    {
        /// <summary>
        /// Getters return fixed text and setters discard the value, so these properties cannot be
        /// changed from outside. This non-empty description is why the panel is visible in
        /// indeterminate mode.
        /// </summary>
        public string _Descripcion { get => "Descripción del fichero asociado al control"; set { } }
        public string _TooltipUploadDocumento { get => "Tooltip del control"; set { } }
        public string _TextoBotonAdjuntar { get => "Adjuntar"; set { } }
        /// <summary>
        /// Returns the id it received, so an upload in this mode leaves _IdFichero as it was.
        /// </summary>
        public int _Upload(object sender, int tnIdFichero)
        {
            return tnIdFichero;
        }

        public void _Show(object sender, int idFichero)
        {
        }
    }
    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc cuando sea solicitud de consentimiento
    /// </summary>
    class RgpdFileManager_SolicitudConsentimiento : IRgpdFileOperations, IRgpdFileUploadExtended
    {
        /// <summary>
        /// Built on the first read of _MenuUpload and reused after that.
        /// </summary>
        private ewcontextmenustrip _oMenuUpload;

        public string _Descripcion { get => ""; set { } }
        public string _TooltipUploadDocumento { get => "Emitir documento de solicitud de consentimiento"; set { } }
        public string _TextoBotonAdjuntar { get => "Solicitar consentimiento"; set { } }

        public int _Upload(object sender, int tnIdFichero)
        {
            // Every manager here passes an empty string as the third argument.
            return RgpdGestdocOperation.UploadFile_SolicitudConsentimiento(sender, tnIdFichero, "");
        }

        public void _Show(object sender, int idFichero)
        {
            RgpdGestdocOperation.ShowFile_SolicitudConsentimiento(sender, idFichero);
        }

        public ewcontextmenustrip _MenuUpload 
        { 
            get
            {
                // Because the same menu is returned on each read, the manual entry that the
                // control adds survives repeated clicks without being duplicated.
                if(_oMenuUpload == null)
                {
                    _oMenuUpload = crearMenuUpload();
                }
                return _oMenuUpload;
            }
            set
            {
                // Assigning null makes the next read build a new menu.
                _oMenuUpload = value;
            }
        }

        /// <summary>
        /// Filled by the control just before the menu is shown, and read by generarComunicado.
        /// </summary>
        private object _oOrigenLlamada;

        public object _OrigenLlamada 
        { 
            get
            {
                return _oOrigenLlamada;
            }
            set
            {
                _oOrigenLlamada = value;
            }
        }

        private ewcontextmenustrip crearMenuUpload()
        {
            // The collection initializer adds the single item by its text.
            var oMenuContextual = new ewcontextmenustrip()
            {
                Items = { "Enlazar con generación de comunicados" }
            };
            // Naming index 0 lets the handler be attached by key on the next line.
            oMenuContextual.Items[0].Name = "comunicado";
            oMenuContextual.Items["comunicado"].Click += generarComunicado;
            return oMenuContextual;
        }

        private void generarComunicado(object sender, EventArgs e)
        {
            // The stored origin takes precedence over the menu item that raised the click; without
            // it the item itself stays the sender, fails the type test below, and nothing happens.
            if(_OrigenLlamada != null)
            {
                sender = _OrigenLlamada;
            }
            // Only a ManteExtEntidades origin starts generation; null or any other object is
            // ignored without notice.
            if (sender != null && sender is ManteExtEntidades)
            {
                ((ManteExtEntidades)sender)._GenerarComunicadoSolicitudConsentimiento();
            }
        }
    }
    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc cuando sea recepcion de consentimiento
    /// </summary>
    class RgpdFileManager_RecepcionConsentimiento : IRgpdFileOperations
    {
        public string _Descripcion { get => ""; set { } }
        public string _TooltipUploadDocumento { get => "Adjuntar documento de consentimiento de datos firmado"; set { } }
        public string _TextoBotonAdjuntar { get => "Recibir documento de consentimiento"; set { } }
        public int _Upload(object sender, int tnIdFichero)
        {
            // Same pattern as the consent-request manager, but without a menu: the control uploads
            // directly on click.
            return RgpdGestdocOperation.UploadFile_RecepcionConsentimiento(sender, tnIdFichero, "");
        }

        public void _Show(object sender, int idFichero)
        {
            RgpdGestdocOperation.ShowFile_RecepcionConsentimiento(sender, idFichero);
        }
    }
    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc cuando sea recepcion de solicitud de supresion
    /// </summary>
    class RgpdFileManager_RecepcionSolicitudSupresion : IRgpdFileOperations
    {
        public string _Descripcion { get => ""; set { } }
        public string _TooltipUploadDocumento { get => "Adjuntar documento de petición de supresión de los datos"; set { } }
        public string _TextoBotonAdjuntar { get => "Recibir petición supresión"; set { } }

        public int _Upload(object sender, int tnIdFichero)
        {
            return RgpdGestdocOperation.UploadFile_SolicitudSupresion(sender, tnIdFichero, "");
        }

        public void _Show(object sender, int idFichero)
        {
            RgpdGestdocOperation.ShowFile_SolicitudSupresion(sender, idFichero);
        }
    }
    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc cuando sea solicitud de portabilidad
    /// </summary>
    class RgpdFileManager_SolicitudPortabilidad : IRgpdFileOperations
    {
        public string _Descripcion { get => ""; set { } }
        public string _TooltipUploadDocumento { get => "Adjuntar documento de solicitud de portabilidad"; set { } }
        public string _TextoBotonAdjuntar { get => "Recibir solicitud de portabilidad"; set { } }

        public int _Upload(object sender, int tnIdFichero)
        {
            // Plain manager: no menu, so the click path uploads immediately and stores the
            // returned id.
            return RgpdGestdocOperation.UploadFile_SolicitudPortabilidad(sender, tnIdFichero, "");
        }

        public void _Show(object sender, int idFichero)
        {
            RgpdGestdocOperation.ShowFile_SolicitudPortabilidad(sender, idFichero);
        }
    }
    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc cuando sean datos de portabilidad
    /// </summary>
    class RgpdFileManager_DatosPortabilidad : IRgpdFileOperations
    {
        /// <summary>
        /// One of the two managers with a description, so the panel with this text is shown in this
        /// mode.
        /// </summary>
        public string _Descripcion { get => "Fichero de datos de portabilidad"; set { } }
        public string _TooltipUploadDocumento { get => "Adjuntar documento con los datos de la portabilidad"; set { } }
        public string _TextoBotonAdjuntar { get => "Adjuntar"; set { } }

        public int _Upload(object sender, int tnIdFichero)
        {
            return RgpdGestdocOperation.UploadFile_DatosPortabilidad(sender, tnIdFichero, "");
        }

        public void _Show(object sender, int idFichero)
        {
            RgpdGestdocOperation.ShowFile_DatosPortabilidad(sender, idFichero);
        }
    }
    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc cuando sea solicitud de acceso
    /// </summary>
    class RgpdFileManager_SolicitudAcceso : IRgpdFileOperations
    {
        public string _Descripcion { get => ""; set { } }
        public string _TooltipUploadDocumento { get => "Adjuntar documento de solicitud de acceso"; set { } }
        public string _TextoBotonAdjuntar { get => "Recibir solicitud de acceso"; set { } }

        public int _Upload(object sender, int tnIdFichero)
        {
            // Plain manager: the click uploads immediately and the returned id becomes _IdFichero.
            return RgpdGestdocOperation.UploadFile_SolicitudAcceso(sender, tnIdFichero, "");
        }

        public void _Show(object sender, int idFichero)
        {
            RgpdGestdocOperation.ShowFile_SolicitudAcceso(sender, idFichero);
        }
    }

    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc cuando sea derecho de acceso
    /// </summary>
    class RgpdFileManager_DerechoAcceso : IRgpdFileOperations, IRgpdFileUploadExtended
    {
        /// <summary>
        /// Like the consent-request manager, this one exposes a lazily built menu, so the control
        /// shows it instead of uploading directly.
        /// </summary>
        private ewcontextmenustrip _oMenuUpload;

        public string _Descripcion { get => ""; set { } }
        public string _TooltipUploadDocumento { get => "Emitir documento para el derecho de acceso "; set { } }
        public string _TextoBotonAdjuntar { get => "Emitir documento de derecho de acceso"; set { } }
        public int _Upload(object sender, int tnIdFichero)
        {
            return RgpdGestdocOperation.UploadFile_DerechoAcceso(sender, tnIdFichero, "");
        }

        public void _Show(object sender, int idFichero)
        {
            RgpdGestdocOperation.ShowFile_DerechoAcceso(sender, idFichero);
        }

        public ewcontextmenustrip _MenuUpload 
        { 
            get
            {
                if (_oMenuUpload == null)
                {
                    _oMenuUpload = crearMenuUpload();
                }
                return _oMenuUpload;
            }
            set
            {
                _oMenuUpload = value;
            }
        }

        private object _oOrigenLlamada;

        public object _OrigenLlamada
        {
            get
            {
                return _oOrigenLlamada;
            }
            set
            {
                _oOrigenLlamada = value;
            }
        }

        private ewcontextmenustrip crearMenuUpload()
        {
            var oMenuContextual = new ewcontextmenustrip()
            {
                Items = { "Enlazar con generación de comunicados" }
            };
            // Same single-item menu as the consent-request manager; only its handler differs and
            // asks for the access notification.
            oMenuContextual.Items[0].Name = "comunicado";
            oMenuContextual.Items["comunicado"].Click += generarComunicado;
            return oMenuContextual;
        }

        private void generarComunicado(object sender, EventArgs e)
        {
            if (_OrigenLlamada != null)
            {
                sender = _OrigenLlamada;
            }
            // Only a ManteExtEntidades origin is acted on; any other sender is ignored.
            if (sender != null && sender is ManteExtEntidades)
            {
                ((ManteExtEntidades)sender)._GenerarComunicadoDeNotificacionDeAcceso();
            }
        }
    }
    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc cuando sea comunicado de emision de portabilidad
    /// </summary>
    class RgpdFileManager_ComunicadoEmisionPortabilidad : IRgpdFileOperations, IRgpdFileUploadExtended
    {
        /// <summary>
        /// This manager's menu holds two linked actions, plus the manual upload entry that the
        /// control appends as a third.
        /// </summary>
        private ewcontextmenustrip _oMenuUpload;

        public string _Descripcion { get => ""; set { } }
        public string _TooltipUploadDocumento { get => "Emitir documento y fichero para la portabilidad de los datos"; set { } }
        public string _TextoBotonAdjuntar { get => "Emitir portabilidad"; set { } }
        public int _Upload(object sender, int tnIdFichero)
        {
            return RgpdGestdocOperation.UploadFile_ComunicadoEmisionPortabilidad(sender, tnIdFichero, "");
        }

        public void _Show(object sender, int idFichero)
        {
            RgpdGestdocOperation.ShowFile_ComunicadoEmisionPortabilidad(sender, idFichero);
        }

        public ewcontextmenustrip _MenuUpload 
        { 
            get
            {
                if (_oMenuUpload == null)
                {
                    _oMenuUpload = crearMenuUpload();
                }
                return _oMenuUpload;
            }
            set
            {
                _oMenuUpload = value;
            }
        }

        private object _oOrigenLlamada;

        public object _OrigenLlamada
        {
            get
            {
                return _oOrigenLlamada;
            }
            set
            {
                _oOrigenLlamada = value;
            }
        }

        private ewcontextmenustrip crearMenuUpload()
        {
            var oMenuContextual = new ewcontextmenustrip()
            {
                Items = { "Enlazar con generación de comunicados" }
            };
            oMenuContextual.Items[0].Name = "comunicado";
            oMenuContextual.Items["comunicado"].Click += generarComunicado;
            // The second item is added after the first, so it sits at index 1, which the next line
            // relies on before attaching by key.
            oMenuContextual.Items.Add("Generar fichero portabilidad");
            oMenuContextual.Items[1].Name = "fichero";
            oMenuContextual.Items["fichero"].Click += generarFichero;
            return oMenuContextual;
        }

        private void generarFichero(object sender, EventArgs e)
        {
            if(_OrigenLlamada != null)
            {
                sender = _OrigenLlamada;
            }
            // The "as" cast gives null when the origin does not implement IRgpdInstanciaEntidad,
            // and that null is passed on to the exporter; the second argument is true in every
            // call here.
            RgpdFileExportManager._Exportar(sender as IRgpdInstanciaEntidad, true);
        }

        private void generarComunicado(object sender, EventArgs e)
        {
            if (_OrigenLlamada != null)
            {
                sender = _OrigenLlamada;
            }
            // The handler for this manager asks the entity for the emission notice that goes with
            // the export file.
            if (sender != null && sender is ManteExtEntidades)
            {
                ((ManteExtEntidades)sender)._GenerarComunicadoEmisionPortabilidadConFicheroExportacion();
            }
        }
    }

    /// <summary>
    /// Clase que maneja la operativa entre el control de fichero y gestdoc cuando sea comunicado de recepcion de solicitud de supresion
    /// </summary>
    class RgpdFileManager_ComunicadoRecepcionSolicitudSupresion : IRgpdFileOperations, IRgpdFileUploadExtended
    {
        /// <summary>
        /// Another menu-based manager: clicking upload shows the acknowledgement action plus the
        /// manual entry instead of uploading at once.
        /// </summary>
        private ewcontextmenustrip _oMenuUpload;

        public string _Descripcion { get => ""; set { } }
        public string _TooltipUploadDocumento { get => "Emitir acuse de recibo para la petición de supresión"; set { } }
        public string _TextoBotonAdjuntar { get => "Emitir acuse de recibo"; set { } }

        public int _Upload(object sender, int tnIdFichero)
        {
            return RgpdGestdocOperation.UploadFile_ComunicadoRecepcionSolicitudSupresion(sender, tnIdFichero, "");
        }

        public void _Show(object sender, int idFichero)
        {
            RgpdGestdocOperation.ShowFile_ComunicadoRecepcionSolicitudSupresion(sender, idFichero);
        }

        public ewcontextmenustrip _MenuUpload 
        { 
            get
            {
                if (_oMenuUpload == null)
                {
                    _oMenuUpload = crearMenuUpload();
                }
                return _oMenuUpload;
            }
            set
            {
                _oMenuUpload = value;
            }
        }

        private object _oOrigenLlamada;

        public object _OrigenLlamada
        {
            get
            {
                return _oOrigenLlamada;
            }
            set
            {
                _oOrigenLlamada = value;
            }
        }

        /// <summary>
        /// Same single-item menu layout as the other communication managers, with the
        /// acknowledgement handler attached.
        /// </summary>
        private ewcontextmenustrip crearMenuUpload()
        {
            var oMenuContextual = new ewcontextmenustrip()
            {
                Items = { "Enlazar con generación de comunicados" }
            };
            oMenuContextual.Items[0].Name = "comunicado";
            oMenuContextual.Items["comunicado"].Click += generarComunicado;
            return oMenuContextual;
        }

        private void generarComunicado(object sender, EventArgs e)
        {
            if (_OrigenLlamada != null)
            {
                sender = _OrigenLlamada;
            }
            // Only a ManteExtEntidades origin produces the acknowledgement; null or any other
            // object is ignored.
            if (sender != null && sender is ManteExtEntidades)
            {
                ((ManteExtEntidades)sender)._GenerarComunicadoAcuseReciboSolicitudSupresion();
            }
        }
    }
}
