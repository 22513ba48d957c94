/*
 * Maintenance screen for one communication record, built on FormMante and working on the
 * Negocio.Clases.Comunicados object held in the base class's _ewMante. It opens in one of two
 * ways. The normal way picks a record through the code box or navigation. The second way starts
 * from an XML link file: the record is created up front, navigation to other records is refused,
 * and a response XML file is written after generation or when the form closes. Tab pages are built
 * lazily, with General built on load and the others on first selection, and each page is bound to
 * the record after it is created. The context menu drives generation, open/close, template
 * creation, duplication, send history and preview, each behind access-level, in-use and edit-state
 * checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Classes;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.usuario;
using brinoria.objetos.UserControls;

using Newtonsoft.Json.Linq;

using CallaBex.S50.Comunicados.Negocio.Clases;
using TipoDestinatarios = CallaBex.S50.Comunicados.Negocio.Clases.TipoDestinatarios;
using CallaBex.S50.Comunicados.Visual.UserControls;
using System.Runtime.Remoting.Channels;
using brinoria.txtbox.UserControls;
using Microsoft.VisualBasic.PowerPacks;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    /// <summary>
    /// Relies on base-class members such as _ewMante, ewtcPaginas, crearPagina, bindingPagina and
    /// _dicPaginasCargaDinamica. Each page's content is an ITabMante control placed as the page's
    /// first child.
    /// </summary>
    public class frmComunicados : FormMante
    {
        # region ATTRIBUTES

        /// <summary>
        /// Created disabled in OnLoad and enabled with a 1 ms interval in OnShown; its tick stops
        /// it after the first run that finds the form visible.
        /// </summary>
        private System.Windows.Forms.Timer _oTimerCargaPantalla; //crono para la carga de controles no visibles lo antes posible
        /// <summary>
        /// General page control, set by crearPestanyaGeneral and null until then. It supplies the
        /// HTML body copied into the record and raises the preview and expression-generator events
        /// handled here.
        /// </summary>
        private ComunicadosPaginaGeneral _oComunicadosPaginaGeneral;

        /// <summary>
        /// True only while the code in ewtextboxCodigo came from the automatic counter in
        /// ewtextboxCodigo_KeyPress. It is cleared on entering the code box and after a successful
        /// save, and _Cancelar reads it to decide whether to step the company counter back.
        /// </summary>
        bool _CodigoAutomatico = false;
        /// <summary>
        /// Read from the global variable wl_normal once, when the form instance is constructed.
        /// </summary>
        bool _lEmpresaNormal = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Folder of the last PDF path chosen in pedirRutaGuardadoPDF, reused as the dialog's
        /// starting folder for later saves from this form instance; empty until the first confirmed
        /// save.
        /// </summary>
        string _RutaPdfGenerado = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tpDestinatarios;
        private System.Windows.Forms.TabPage tpObservaciones;
        private System.Windows.Forms.TabPage tpPeriodicidad;
        private System.Windows.Forms.TabPage tpHistoricos;
        private brinoria.formul.UserControls.ProgramadorTareas ewProgramadorTareas;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewSelloCerrado ewSelloCerrado;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Typed view of the base class's _ewMante; the cast throws at run time if _ewMante holds
        /// an object of another type.
        /// </summary>
        private Negocio.Clases.Comunicados _oComunicado
        {
            get
            {
                return (Negocio.Clases.Comunicados)this._ewMante;
            }
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Normal entry point, where the record is chosen later through the code box or navigation.
        /// Setup and event wiring are skipped in design mode so the designer can host the form.
        /// </summary>
        public frmComunicados()
            : base()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                this.constructorVarios();
                this.eventosControles();
                this.ewProgramadorTareas.NombreVisible = false;

            }
        }

        /// <summary>
        /// Entry point used when another process asks for a communication through an XML link file.
        /// FunctionsComu._CrearComunicadoFicheroExterno builds the record and returns its code and
        /// the path where the response XML must be written. The record is then loaded and flagged
        /// as external, so new, search and navigation are refused. Each failure path shows a
        /// message, sets Cancel, closes the form and returns before setup runs.
        /// </summary>
        public frmComunicados(bool tlGenerarComunicado, string tcRutaFicheroXmlEnlace)
            : base()
        {
            InitializeComponent();
            if (!string.IsNullOrWhiteSpace(tcRutaFicheroXmlEnlace))
            {
                string lcCodigoComunicado = "";
                string lcMsgError = "";
                string lcFicheroXmlRespuesta = "";
                
                // On failure lcMsgError carries the text shown to the user; on success
                // lcFicheroXmlRespuesta holds the response path stored on the record below.
                if (!FunctionsComu._CrearComunicadoFicheroExterno(tcRutaFicheroXmlEnlace, out lcCodigoComunicado, out lcFicheroXmlRespuesta, out lcMsgError))
                {
                    FUNCTIONS._MessageBox(lcMsgError, "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // Loading by code through the constructor; the flags set next mark the record as
                // external and tell later code where to write the response.
                Negocio.Clases.Comunicados loComunu = new Negocio.Clases.Comunicados(lcCodigoComunicado);
                loComunu._ComunicadoProcExterno = true;
                loComunu._FicheroXmlRespuestaComunicadoProcExterno = lcFicheroXmlRespuesta;

                // Loading by code must leave the record in MostrandoRegistro; any other state
                // means it was not found or not loaded, and the form is closed.
                if (loComunu._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    FUNCTIONS._MessageBox("El comunicado no se pudo crear correctamente.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // Replaces the base class's maintenance object, so _oComunicado returns this
                // external record from now on.
                this._ewMante = loComunu;
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha recibido fichero de enlace para poder crear el comunicado.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            if (!DesignMode)
            {
                this.constructorVarios();
                this.eventosControles();
                this.ewProgramadorTareas.NombreVisible = false;

            }
        }

        /// <summary>
        /// Sets base-class screen settings: the screen key COMUNICA, the deletion question and the
        /// favourite, shortcut and access options.
        /// </summary>
        private void constructorVarios()
        {
            this.MaximizeBox = true;
            _Pantalla = "COMUNICA";
            _Relleno = '0';
            _Pregunta_Borrar = "¿Está seguro de querer eliminar el comunicado?";
            _MostrarAccesoFavoritos = true;
            _MostrarCrearAccesoDirecto = true;
            _MostrarGestionAccesos = true;
            // The Periodicidad tab is detached from the tab control, so its scheduler is not
            // reachable by tab; _RefreshProgramadorTareas still fills it.
            this.ewtcPaginas.TabPages.Remove(tpPeriodicidad);
        }

        /// <summary>
        /// Every handler attached here is detached again in OnClosed; any new subscription belongs
        /// in both places.
        /// </summary>
        private void eventosControles()
        {
            this.ewtextboxCodigo.KeyPress += new KeyPressEventHandler(ewtextboxCodigo_KeyPress);
            this.ewtextboxCodigo.Enter += new EventHandler(ewtextboxCodigo_Enter);
            this.ewtextboxCodigo.TextChanged += ewtextboxCodigo_TextChanged;
            this.ewtcPaginas.Selected += new TabControlEventHandler(tabPage_Selected);
            this.btToolStripMantenimientos._Navegacion_Click_Before += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Navegacion_Click_Before_Handler(bttToolStripMantenimientos__Navegacion_Click_Before);
         }

        #endregion

        #region METHODS

        /// <summary>
        /// Keys match the tab page names so each page gets its icon; Periodicidad gets no image.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            this._ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            this._ImagenesOpciones.Add("tpDestinatarios", brinoria.images.Properties.Resources.users_16);
            this._ImagenesOpciones.Add("tpObservaciones", brinoria.images.Properties.Resources.observa_24x24);
            this._ImagenesOpciones.Add("tpHistoricos", brinoria.images.Properties.Resources.message_information_64);
        }


        /// <summary>
        /// External records may only show the record they were created for, so creating a new one
        /// is refused with a warning.
        /// </summary>
        protected override void _Nuevo()
        {
            if (this._oComunicado._ComunicadoProcExterno)
            {
                FUNCTIONS._MessageBox("Comunicado generado externamente, no está permitido navegar a otros comunicados diferentes al que se ha generado en origen.",
                    "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            base._Nuevo();

            // Selecting General and focusing the code box lets Enter on an empty code request an
            // automatic number through ewtextboxCodigo_KeyPress.
            this.ewtcPaginas.SelectedTab = this.tpGeneral;
            this.ewtextboxCodigo.Focus(); 
        }

        protected override void _Cancelar()
        {
            // When a new record is abandoned after its code came from the counter, that code is
            // passed to _RetrocederContadorEmpresa to step the company counter back.
            if (this._oComunicado._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && this._CodigoAutomatico)
            {
                this._oComunicado._RetrocederContadorEmpresa(this._oComunicado._Codigo);
            }

            // _Cancelando is true only while base._Cancelar runs, so the record can see that a
            // cancel is in progress.
            this._oComunicado._Cancelando = true;
            base._Cancelar();
            this._oComunicado._Cancelando = false;
        }

        /// <summary>
        /// Closed records need confirmation before editing. Button2 (No) is the default, so
        /// pressing Enter keeps the record out of edit mode.
        /// </summary>
        protected override void _Editar()
        {
            if (this._oComunicado._Cerrado &&
                FUNCTIONS._MessageBox(
                    "Recuerde que va a entrar a hacer cambios en un comunicado que ya está dado por cerrado." +
                    Environment.NewLine + Environment.NewLine + "¿Desea continuar?",
                    "Comunicados", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) ==
                DialogResult.No)
            {
                return;
            }

            base._Editar();
        }

        /// <summary>
        /// Same confirmation as _Editar for closed records; the base checks run only if the user
        /// continues, and their result is returned.
        /// </summary>
        protected override bool _Eliminar_Before()
        {
            bool lbOk = true;

            if (this._oComunicado._Cerrado && FUNCTIONS._MessageBox("Recuerde que va a eliminar un comunicado que ya está dado por cerrado." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", "Comunicados", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                lbOk = false;
            }

            if (lbOk)
            {
                lbOk = base._Eliminar_Before();
            }

            return lbOk;
        }


        /// <summary>
        /// Checks run in order: the listing configuration first, which jumps to General on error,
        /// then the recipient type, which jumps to Destinatarios. Only one message is shown. Before
        /// base._Guardar the HTML body is copied from the General page, so edits made there since
        /// the last tab change are saved too.
        /// </summary>
        protected override bool _Guardar()
        {
            bool lbOk = true;
            string lcMessage = "";

            if (!this._oComunicado._ConfiguracionComunicadosListados._Validate())
            {
                lcMessage = this._oComunicado._ConfiguracionComunicadosListados._ErrorMessage;
                this.ewtcPaginas.SelectedTab = tpGeneral;
            }
            else if (this._oComunicado._TipoDestinatarios == TipoDestinatarios.NoDefinido)
            {
                this.ewtcPaginas.SelectedTab = tpDestinatarios;
                lcMessage = "Debe declarar obligatoriamente el tipo de destinatarios a utilizar en el comunicado.";
            }
            if (!string.IsNullOrEmpty(lcMessage))
            {
                _MessageBox(lcMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lbOk = false;
            }
            else
            {
                this.SetCuerpoToComunicado();
                // Assignment inside the condition: lbOk takes the base result. Success clears
                // _CodigoAutomatico so a later cancel no longer steps the counter back.
                if (lbOk = base._Guardar())
                {
                    this._CodigoAutomatico = false;
                }
            }
            return lbOk;
         }

        /// <summary>
        /// Same refusal as _Nuevo: an external record cannot search for other records.
        /// </summary>
        protected override void _Buscar()
        {
            if (this._oComunicado._ComunicadoProcExterno)
            {
                FUNCTIONS._MessageBox("Comunicado generado externamente, no está permitido navegar a otros comunicados diferentes al que se ha generado en origen.",
                    "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            base._Buscar();
        }

        /// <summary>
        /// Runs before the form is first shown. It hooks the recipient-line error event and parks
        /// the form at -3000,-3000 so the first layout happens off screen. It then prepares the
        /// disabled load timer and builds the General page; timerCargaPantalla_Tick brings the form
        /// back into view.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                this._oComunicado._Error_Message_LineaDestinatario_After += new Negocio.Clases.Comunicados._Error_Message_LineaDestinatario_After_Handler(comunicado_Error_Message_LineaDestinatario_After);

                this.Left = -3000;
                this.Top = -3000;

                this._oTimerCargaPantalla = new System.Windows.Forms.Timer();
                this._oTimerCargaPantalla.Enabled = false;
                this.crearPestanyaGeneral();
            }
        }

        /// <summary>
        /// The timer gets a 1 ms interval once the form is shown, so its tick runs on a following
        /// message-loop pass with the window already visible. The tick handler is attached here
        /// rather than in OnLoad.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!DesignMode)
            {
                this._oTimerCargaPantalla.Enabled = true;
                this._oTimerCargaPantalla.Interval = 1;
                this._oTimerCargaPantalla.Tick += new EventHandler(this.timerCargaPantalla_Tick);
            }

            this._BloquearControles();
        }

        /// <summary>
        /// If an external record is closed before any response file exists, a response with
        /// generado false and an explanatory message is written, so the calling process always
        /// finds an answer. After that, the handlers attached in eventosControles, OnLoad and
        /// crearPestanyaGeneral are detached before the base close logic runs.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (_oComunicado._ComunicadoProcExterno && !string.IsNullOrWhiteSpace(_oComunicado._FicheroXmlRespuestaComunicadoProcExterno))
            {
                if (!File.Exists(this._oComunicado._FicheroXmlRespuestaComunicadoProcExterno))
                {
                    string lcMensaje = "No se ha obtenido respuesta de la generación del comunicado." + Environment.NewLine + Environment.NewLine +
                             "No se ha generado el comunicado, es probable que el usuario haya cancelado la acción, o haya abandonado el formulario de comunicados sin realizar la generación del comunicado.";
                    // An empty dictionary means the response has only the generado and mensaje
                    // columns.
                    this.crearFicheroXmlRespuesta(this._oComunicado._FicheroXmlRespuestaComunicadoProcExterno, false, lcMensaje, new Dictionary<string, string>());
                }
            }

            this.ewtextboxCodigo.KeyPress -= new KeyPressEventHandler(ewtextboxCodigo_KeyPress);
            this.ewtextboxCodigo.Enter -= new EventHandler(ewtextboxCodigo_Enter);
            this.ewtextboxCodigo.TextChanged -= ewtextboxCodigo_TextChanged;
            this.ewtcPaginas.Selected -= new TabControlEventHandler(tabPage_Selected);
            this._oComunicado._Error_Message_LineaDestinatario_After -= new Negocio.Clases.Comunicados._Error_Message_LineaDestinatario_After_Handler(comunicado_Error_Message_LineaDestinatario_After);
            btToolStripMantenimientos._Navegacion_Click_Before -= new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Navegacion_Click_Before_Handler(bttToolStripMantenimientos__Navegacion_Click_Before);
            _oComunicadosPaginaGeneral._OnGeneradorExpresionesBeforeOpen -= _oComunicadosPaginaGeneral__OnGeneradorExpresionesBeforeOpen;
            _oComunicadosPaginaGeneral._OnPreviewBefore -= _oComunicadosPaginaGeneral__OnPreviewBefore;
            base.OnClosed(e);
        }

        /// <summary>
        /// Read-only mode is taken from the name box's ReadOnly flag after the base has locked its
        /// own controls. That flag is then applied to the scheduler and to every dynamic tab page,
        /// and the open/close menu text is refreshed.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool lbConsulta = this.ewtextboxNombre.ReadOnly;
            this.ewProgramadorTareas.Enabled = !lbConsulta;
            this.bloquearControlesPagina(this.tpGeneral, lbConsulta);
            this.bloquearControlesPagina(this.tpDestinatarios, lbConsulta);
            this.bloquearControlesPagina(this.tpObservaciones, lbConsulta);
            this.bloquearControlesPagina(this.tpHistoricos, lbConsulta);

            this.refrescarTextoOpcionMenuAbrirCerrar();
        }

        /// <summary>
        /// General is bound first when another tab is selected, so both the General page and the
        /// visible page carry the current record. The scheduler and the closed seal are then
        /// refreshed.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding(); 
            if (this.ewtcPaginas.SelectedTab != this.tpGeneral)
            {
                this.bindingPagina(this.tpGeneral);
            }

            this.bindingPagina(this.ewtcPaginas.SelectedTab);
            this._RefreshProgramadorTareas();
            this.refrescarSello();
        }

        /// <summary>
        /// Each item is added and then configured through Items[Count - 1]. The Name values are the
        /// keys later looked up, for example abrircerrarcomunicado in
        /// refrescarTextoOpcionMenuAbrirCerrar. duplicarComunicado calls this method again after
        /// emptying the menu.
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            toMenuStrip.Items.Add("Generar comunicado");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "generarcomunicado";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.generarComunicado);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].ToolTipText = "Generar comunicado";

            toMenuStrip.Items.Add("Abrir/Cerrar comunicado");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "abrircerrarcomunicado";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.abrirCerrarComunicado);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].ToolTipText = "Abrir/Cerrar comunicado";

            toMenuStrip.Items.Add("Crear plantilla");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "crearplantilla";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.crearPlantilla);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].ToolTipText = "Crear una plantilla con las mismas características que la plantilla del comunicado";

            toMenuStrip.Items.Add("Duplicar comunicado");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "duplicarcomunicado";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.duplicarComunicado);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].ToolTipText = "Duplicar comunicado";

            toMenuStrip.Items.Add("Historial en envíos del comunicado");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "historialenvioscomunicado";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.historialenvioscomunicado);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].ToolTipText = "Duplicar comunicado";

            toMenuStrip.Items.Add(new ToolStripSeparator());
            // Simular runs the same preview as ewBtPreview_Click, which builds the General page
            // first if needed.
            toMenuStrip.Items.Add("Simular");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "crearvistaprevia";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.ewBtPreview_Click);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].ToolTipText = "Vista previa del comunicado";
        }

        /// <summary>
        /// Builds a one-row table with columns generado and mensaje, plus one string column per
        /// non-blank key of toDicDatosAdic (keys trimmed), and writes it as XML to the given path.
        /// Blank keys are skipped both when adding columns and when filling values. A key that
        /// equals an existing column name after trimming makes the Add call throw.
        /// </summary>
        private void crearFicheroXmlRespuesta(string tcFicheroXmlRespuesta, bool tlOk, string tcMensaje, Dictionary<string, string> toDicDatosAdic)
        {
            DataTable ltDt = new DataTable();
            ltDt.Columns.Add("generado", typeof(bool));
            ltDt.Columns.Add("mensaje", typeof(string));

            foreach (KeyValuePair<string, string> loDatoAdic in toDicDatosAdic)
            {
                if (!string.IsNullOrWhiteSpace(loDatoAdic.Key))
                {
                    ltDt.Columns.Add(loDatoAdic.Key.Trim(), typeof(string));
                }
            }

            DataRow ldr = ltDt.NewRow();
            ldr["generado"] = tlOk;
            ldr["mensaje"] = tcMensaje;
            foreach (KeyValuePair<string, string> loDatoAdic in toDicDatosAdic)
            {
                if (!string.IsNullOrWhiteSpace(loDatoAdic.Key))
                {
                    ldr[loDatoAdic.Key.Trim()] = loDatoAdic.Value;
                }
            }
                       
            ltDt.Rows.Add(ldr);

            string lcXmlContent = _CursorToXml(ltDt, "Respuesta");
            // If the file already exists nothing is written, so the first response written is
            // kept; procesosSiComunicadoExterno deletes the file beforehand when it needs to
            // replace it.
            if (File.Exists(tcFicheroXmlRespuesta))
            {
                return;
            }

            // StreamWriter creates or overwrites the file with UTF-8 encoding, and WriteLine adds
            // a line break after the XML.
            StreamWriter loStream = new System.IO.StreamWriter(tcFicheroXmlRespuesta);
            loStream.WriteLine(lcXmlContent);
            loStream.Close();
            
        }
        
        /// <summary>
        /// An XmlWriter writes only the XML declaration into a memory stream and is flushed, then
        /// DataSet.WriteXml appends the table to the same stream. The DataSet is named
        /// DocumentElement and the table is renamed to tcNombreNodo, so one row with generado false
        /// and mensaje x becomes a DocumentElement root holding a Respuesta element with generado
        /// and mensaje children. The passed table is renamed and attached to the new DataSet.
        /// </summary>
        private string _CursorToXml(DataTable tdtCursor, string tcNombreNodo)
        {
            string lcXml = string.Empty;
            DataSet loDs = new DataSet("DocumentElement");
            tdtCursor.TableName = tcNombreNodo;
            loDs.Tables.Add(tdtCursor);

            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(stream);
                w.WriteStartDocument(true);
                w.Flush();

                loDs.WriteXml(stream);
                // Rewinds the stream so the reader starts at the declaration.
                stream.Position = 0;

                lcXml = new StreamReader(stream).ReadToEnd();
            }

            return lcXml;
        }

        /// <summary>
        /// For external records, clearing the code while the box is enabled closes the form.
        /// </summary>
        private void ewtextboxCodigo_TextChanged(object sender, EventArgs e)
        {
            if (this._oComunicado._ComunicadoProcExterno 
                && string.IsNullOrWhiteSpace(ewtextboxCodigo.Text)
                && ewtextboxCodigo.Enabled)
            {
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Runs before each toolbar navigation action; setting tlOk to false cancels the action for
        /// external records.
        /// </summary>
        private void bttToolStripMantenimientos__Navegacion_Click_Before(brinoria.global.EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            if (this._oComunicado._ComunicadoProcExterno)
            {
                FUNCTIONS._MessageBox("Comunicado generado externamente, no está permitido navegar a otros comunicados diferentes al que se ha generado en origen.",
                    "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                tlOk = false;
            }

        }


        /// <summary>
        /// Shows recipient-line errors raised by the record, except while the record is loading,
        /// and then clears the stored message. Blank messages are ignored.
        /// </summary>
        private void comunicado_Error_Message_LineaDestinatario_After(string tcMissatge)
        {
            if (string.IsNullOrWhiteSpace(tcMissatge))
            {
                return;
            }
              
            if (!this._oComunicado._IsLoading)
            {
                FUNCTIONS._MessageBox(tcMissatge, "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this._oComunicado._Error_Message_LineaDestinatario = "";
            }
        }


        /// <summary>
        /// Sends or prints the communication for the pending recipients. It checks in order that a
        /// record exists, that access is not read-only, that the record is not in use and that it
        /// is not being edited. After CheckDestinatarios agrees, the PDF path is requested if
        /// needed and ComunicadosGenerar runs with a progress bar. The external response is
        /// written, and the record is reloaded and refreshed before the summary message appears.
        /// </summary>
        private void generarComunicado(object sender, EventArgs e)
        {
            DialogResult ldrRespuesta = DialogResult.Yes;

            if (this._oComunicado == null)
            {
                return;
            }

            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Comunicados'", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (this._EnUso)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el comunicado está en uso.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (this._oComunicado._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                FUNCTIONS._MessageBox("Para realizar esta acción es necesario no estar en modo edición.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (ldrRespuesta == DialogResult.Yes && this.CheckDestinatarios())
            {
                this.ImprimirPDF();

                // The pending count is read before generation and passed on to
                // procesosSiComunicadoExterno.
                int lnTotalDestinatarios = this._oComunicado._ManteTRelDestinatarios._NumeroDestinatariosPendientes;
                ProcessBar loProcessBar = new ProcessBar(true, "Generar comunicado");
                // The second argument is passed as true; _Generar reports progress and
                // cancellation through the ProcessBar.
                ComunicadosGenerar loComunicadosGenerar = new ComunicadosGenerar(this._oComunicado, true);

                loComunicadosGenerar._Generar(loProcessBar);

                string loMensaje = "Generación comunicados";
                string lcMensaje = "Proceso de generación finalizado.";
                MessageBoxIcon loMessageBoxIcon = MessageBoxIcon.Information;

                if (!loProcessBar._CancellationPending)
                {
                    // Full success needs every recipient counted as OK and no general error text.
                    // Example: 3 recipients all sent by email gives "Se ha realizado el envío de 3
                    // emails."; with 1 recipient the suffix is empty.
                    if (loComunicadosGenerar._Resultado._NumDestinatarios == loComunicadosGenerar._Resultado._NumDestinatariosOk
                        && string.IsNullOrWhiteSpace(loComunicadosGenerar._MsgError))
                    {
                        string lcSufixo = loComunicadosGenerar._Resultado._NumDestinatarios > 1 ? "s" : "";

                        if (_oComunicado._TipoEnvio == TipoEnvioComunicados.EMail)
                        {
                            lcMensaje = string.Format("Se ha realizado el envío de {0} email{1}.", loComunicadosGenerar._Resultado._NumDestinatariosOk, lcSufixo);
                        }
                        else
                        {
                            lcMensaje = string.Format("Se ha realizado la impresión de {0} comunicado{1}.", loComunicadosGenerar._Resultado._NumDestinatariosOk, lcSufixo);
                        }
                    }
                    else
                    {
                        // Plural suffixes depend on the error count. With 2 email errors the text
                        // is "No se han podido enviar 2 emails."; with 1 it is "No se ha podido
                        // enviar 1 email.". Any general error text comes first on its own line.
                        string lcSufixoOk = loComunicadosGenerar._Resultado._NumDestinatariosError > 1 ? "s" : "";
                        string lcSufixoOk1 = loComunicadosGenerar._Resultado._NumDestinatariosError > 1 ? "n" : "";
                        
                        lcMensaje = string.IsNullOrWhiteSpace(loComunicadosGenerar._MsgError) ? "" : loComunicadosGenerar._MsgError + Environment.NewLine;
                        if (loComunicadosGenerar._Resultado._NumDestinatariosError > 0)
                        {
                            if (_oComunicado._TipoEnvio == TipoEnvioComunicados.EMail)
                            {
                                lcMensaje += string.Format("No se ha{0} podido enviar {1} email{2}.",
                                    lcSufixoOk1, loComunicadosGenerar._Resultado._NumDestinatariosError, lcSufixoOk);
                            }
                            else
                            {
                                lcMensaje += string.Format("No se ha{0} podido realizar la impresión de {1} comunicado{2}.",
                                    lcSufixoOk1, loComunicadosGenerar._Resultado._NumDestinatariosError, lcSufixoOk);
                            }
                        }

                        loMessageBoxIcon = MessageBoxIcon.Hand;
                        // With neither an error text nor failed recipients, a generic failure
                        // message is used.
                        lcMensaje = string.IsNullOrWhiteSpace(lcMensaje) ? "No se ha generado el comunicado." : lcMensaje;
                    }

                }
                else
                {
                    // Cancellation through the progress bar keeps the information icon.
                    lcMensaje = "Operación cancelada por el usuario.";
                }

                // Runs both after completion and after cancellation; it returns at once for
                // non-external records.
                this.procesosSiComunicadoExterno(loComunicadosGenerar, lnTotalDestinatarios);

                // Reload and refresh come before the message, so the form already shows the
                // updated recipient data when the summary appears.
                this._oComunicado._Load();
                this._Refresh();

                FUNCTIONS._MessageBox(lcMensaje, loMensaje, MessageBoxButtons.OK, loMessageBoxIcon, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Clears any previous PDF path, then asks for one only for printed communications with PDF
        /// generation and exactly one pending recipient. If the user cancels, the path stays empty
        /// and generarComunicado continues with generation.
        /// </summary>
        private void ImprimirPDF()
        {
            this._oComunicado._RutaGuardadoPDF = string.Empty;

            if (this._oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso 
                && this._oComunicado._GenPDF 
                && this._oComunicado._ManteTRelDestinatarios._NumeroDestinatariosPendientes == 1) 
            {
                string lcRutaGuardadoPDF = this.pedirRutaGuardadoPDF();

                if (string.IsNullOrWhiteSpace(lcRutaGuardadoPDF))
                {
                    return;
                }

                this._oComunicado._RutaGuardadoPDF = lcRutaGuardadoPDF;
            }
        }

        /// <summary>
        /// The suggested file name is the first recipient code, or the trimmed communication code
        /// when there is none. OverwritePrompt asks before an existing file is replaced.
        /// </summary>
        private string pedirRutaGuardadoPDF()
        {
            string lcCodigoNombreDestinatario = this._oComunicado._ManteTRelDestinatarios._GetFirstCodigo();
            if (string.IsNullOrWhiteSpace(lcCodigoNombreDestinatario))
            {
                lcCodigoNombreDestinatario = this._oComunicado._Codigo.Trim();
            }
             
            using (SaveFileDialog ofd = new SaveFileDialog())
            {
                ofd.Title = "Guardar comunicado como PDF";
                ofd.Filter = "Ficheros PDF (*.pdf)|*.pdf";
                ofd.DefaultExt = "pdf";
                ofd.FileName = lcCodigoNombreDestinatario;
                ofd.OverwritePrompt = true;

                if (!string.IsNullOrWhiteSpace(this._RutaPdfGenerado))
                {
                    ofd.InitialDirectory = this._RutaPdfGenerado;
                }
               
                // Anything but OK returns an empty string; a confirmed path is returned whole and
                // its folder is remembered in _RutaPdfGenerado.
                DialogResult ldrResponse = ofd.ShowDialog(this);

                if (ldrResponse != DialogResult.OK)
                {
                    return string.Empty;
                }

                this._RutaPdfGenerado = Path.GetDirectoryName(ofd.FileName);
                return ofd.FileName;
            }
        }

           

        /// <summary>
        /// Writes the response XML for external records once generation has run; non-external
        /// records and a blank response path return at once. The failure outcome is reported only
        /// when there was exactly one pending recipient and a general error text. In every other
        /// case generado is true and the message is empty.
        /// </summary>
        private void procesosSiComunicadoExterno(ComunicadosGenerar toComunicadosGenerar, int tnNumeroDestinatarios)
        {
            if (!this._oComunicado._ComunicadoProcExterno)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(this._oComunicado._FicheroXmlRespuestaComunicadoProcExterno))
            {
                return;
            }

            // The old response is removed first because crearFicheroXmlRespuesta leaves an
            // existing file untouched.
            if (System.IO.File.Exists(this._oComunicado._FicheroXmlRespuestaComunicadoProcExterno))
            {
                System.IO.File.Delete(this._oComunicado._FicheroXmlRespuestaComunicadoProcExterno);
            }

            bool lbWithoutErrors = string.IsNullOrWhiteSpace(toComunicadosGenerar._MsgError);
            var lcMensaje = "";
            if (tnNumeroDestinatarios == 1 && !lbWithoutErrors)
            {
                // Example: one emailed recipient with error text E gives "No se ha podido enviar
                // el correo electrónico." followed by a blank line and E.
                lcMensaje = (this._oComunicado._TipoEnvio == TipoEnvioComunicados.EMail ? "No se ha podido enviar el correo electrónico.": "No se ha imprimido correctamente el documento.") +
                            (!string.IsNullOrWhiteSpace(toComunicadosGenerar._MsgError) ? Environment.NewLine + Environment.NewLine : "") +
                            toComunicadosGenerar._MsgError;
            }
            else
            {
                lbWithoutErrors = true;
            }
              
            // Extra response columns come from the record's add-on data.
            Dictionary<string, string> ltDicDatosAdic = _oComunicado._Addons_ObtenerDatosAdicXmlRespuesta();
            this.crearFicheroXmlRespuesta(this._oComunicado._FicheroXmlRespuestaComunicadoProcExterno, lbWithoutErrors, lcMensaje, ltDicDatosAdic);
        }

        /// <summary>
        /// Returns false with a warning when the communication has no recipients at all, or none
        /// pending with a destination; the wording says email or address depending on the send
        /// type.
        /// </summary>
        private bool CheckDestinatarios()
        {
            string lcTitulo = "Generación comunicados";
            int lnTotalSinDestino = this._oComunicado._ManteTRelDestinatarios._NumeroDestinatariosPendientesSinDestino;
            int lnTotalDestinatarios = this._oComunicado._ManteTRelDestinatarios._NumeroDestinatariosPendientes;
             
            string lcDireccionCorreo = this._oComunicado._TipoEnvio == TipoEnvioComunicados.EMail ? "email" : "dirección";


            if (this._oComunicado._ManteTRelDestinatarios._NumeroDestinatarios == 0)
            {
                FUNCTIONS._MessageBox("El comunicado no se puede enviar, no tiene destinatarios informados. Añada los destinatarios en el comunicado.", lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (lnTotalDestinatarios == 0)
            {
                FUNCTIONS._MessageBox("No existen destinatarios pendientes de realizar el envío del comunicado con " + lcDireccionCorreo + " destino definido.", lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Pending recipients without a destination are excluded from the send. Answering Yes,
            // the default button, to the review question stops the send.
            if (lnTotalSinDestino > 0 &&
               FUNCTIONS._MessageBox("Existen destinatarios pendientes de realizar el envío del comunicado sin " + lcDireccionCorreo + " destino informado que van a ser excluidos del envío." + Environment.NewLine + Environment.NewLine +
                                     "¿Desea revisar los datos antes de realizar el envío del comunicado?", lcTitulo, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                return false;
            }

          
            return true;
        }


        /// <summary>
        /// Unlike the other menu actions, opening or closing needs the record to be new or in edit
        /// mode. The action switches the record to the opposite state.
        /// </summary>
        private void abrirCerrarComunicado(object sender, EventArgs e)
        {
            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Comunicados'", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (this._EnUso)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el comunicado está en uso.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (this._oComunicado._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && this._oComunicado._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                FUNCTIONS._MessageBox("Para realizar esta acción es necesario estar en modo edición.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (this._oComunicado._Cerrado)
            {
                this.abrirComunicado();
            }
            else
            {
                this.cerrarComunicado();
            }

            // Re-reads the first data binding of ewdateFechaCierre on the General page, when that
            // control and a Value binding exist, so the shown closing date follows the record.
            Control loControlFechaCierre = tpGeneral.__FindControlRecursive("ewdateFechaCierre");
            if (loControlFechaCierre != null)
            {
                ewdate loFechaCierre = (ewdate)loControlFechaCierre;
                if (loFechaCierre.DataBindings["Value"] != null)
                    loFechaCierre.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Asks for confirmation with No as default, clears the record's error text, then calls
        /// _Abrir. On failure the record's error text is shown; on success the seal and menu text
        /// are refreshed.
        /// </summary>
        private void abrirComunicado()
        {
            if (this._MessageBox("¿Está seguro de abrir el comunicado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
            {
                return;
            }
            this._oComunicado._Error_Message = "";

            if (!this._oComunicado._Abrir())
            {
                this._MessageBox(this._oComunicado._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            this.refrescarSello();
            this.refrescarTextoOpcionMenuAbrirCerrar();
        }

        /// <summary>
        /// Counterpart of abrirComunicado using _Cerrar.
        /// </summary>
        private void cerrarComunicado()
        {
            if (this._MessageBox("¿Está seguro de cerrar el comunicado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
            {
                return;
            }
            this._oComunicado._Error_Message = "";

            if (!this._oComunicado._Cerrar())
            {
                this._MessageBox(this._oComunicado._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            this.refrescarSello();
            this.refrescarTextoOpcionMenuAbrirCerrar();
        }


        /// <summary>
        /// The seal is visible only for closed records and is brought to the front so it overlays
        /// the pages.
        /// </summary>
        private void refrescarSello()
        {
            this.ewSelloCerrado.Enabled = true;
            this.ewSelloCerrado.Visible = this._oComunicado._Cerrado;
            if (this._oComunicado._Cerrado)
            {
                this.ewSelloCerrado.BringToFront();
            }
        }


        /// <summary>
        /// Menu text is "Abrir comunicado" or "Cerrar comunicado" from the current state, or the
        /// neutral "Abrir/Cerrar comunicado" when no code is loaded.
        /// </summary>
        private void refrescarTextoOpcionMenuAbrirCerrar()
        {
            string lcTexto = "";
            if (_MenuContext_Opciones.Items.ContainsKey("abrircerrarcomunicado"))
            {
                if (string.IsNullOrWhiteSpace(_oComunicado._Codigo))
                {
                    lcTexto = "Abrir/Cerrar comunicado";
                }
                else
                {
                    lcTexto = (this._oComunicado._Cerrado ? "Abrir" : "Cerrar") + " comunicado";
                }
                ((ToolStripMenuItem)this._MenuContext_OpcProc.Items["abrircerrarcomunicado"]).Text = lcTexto;
            }

        }

        private void consultarDestinatario(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Needs a record that is not new or being edited. It opens frmCrearPlantilla non-modally,
        /// with the origin panel hidden and an info text naming the communication code.
        /// </summary>
        private void crearPlantilla(object sender, EventArgs e)
        {
            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Comunicados'", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (this._EnUso)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el comunicado está en uso.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (this._oComunicado._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || this._oComunicado._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                FUNCTIONS._MessageBox("Para realizar esta acción es necesario no estar en modo edición.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            frmCrearPlantilla loFormCrearPlantilla = new frmCrearPlantilla(this._oComunicado);
            loFormCrearPlantilla._PanelOrigen_Visible(false);
            loFormCrearPlantilla._Texto_lblInfo("Este proceso creará una nueva plantilla con las mismas características que el comunicado " + this._oComunicado._Codigo.Trim() + ".");
            loFormCrearPlantilla.Show();
        }


        /// <summary>
        /// Duplica el comunicado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void duplicarComunicado(object sender, EventArgs e)
        {
            // Same guards as crearPlantilla: no read-only access, record not in use and not in
            // edit mode.
            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Comunicados'", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (this._EnUso)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el comunicado está en uso.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (this._oComunicado._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || this._oComunicado._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                FUNCTIONS._MessageBox("Para realizar esta acción es necesario no estar en modo edición.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // frmDuplicarMante copies the record under a new code entered through a txtComunicados
            // box; a Yes result is taken as success, with lcNewCodigo holding the new code.
            frmDuplicarMante loFrmDuplicarComunicado = new frmDuplicarMante(this._oComunicado, "Comunicado", typeof(brinoria.txtbox.UserControls.txtComunicados), this._oComunicado._Codigo, true);
            loFrmDuplicarComunicado._ShowDialog();
            if (DialogResult.Yes == loFrmDuplicarComunicado.DialogResult)
            {
                string lcMensaje = "Se ha creado el comunicado " + loFrmDuplicarComunicado.lcNewCodigo + ".";
                // Without the WL_LISTASPREVM setting (false by default) or without a browser tab,
                // the user is asked whether to open the copy in this form. With a browser tab, the
                // copy's line is selected there instead.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) || this._BrowserTabMante == null)
                {
                    lcMensaje += Environment.NewLine + "¿Desea ver el comunicado duplicado? ";
                    // The answer is stored in the form's own DialogResult property.
                    DialogResult = this._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                    if (DialogResult == DialogResult.Yes)
                    {
                        this._oComunicado._Codigo = loFrmDuplicarComunicado.lcNewCodigo;

                        // Items are removed from the end so each RemoveAt leaves the remaining
                        // indexes valid; _PrepararMenu then rebuilds the menu for the copied
                        // record.
                        for (int i = _MenuContext_OpcProc.Items.Count - 1; i >= 0; i--)
                        {
                            this._MenuContext_OpcProc.Items.RemoveAt(i);
                        }
                        this._PrepararMenu(this._MenuContext_OpcProc);
                        this.Text = _oComunicado._TituloMantenimiento;

                        ((dynamic)this._ewMante._FormMante)._Refresh();
                        _Show();
                    }
                }
                else
                {
                    this._oComunicado._Codigo = loFrmDuplicarComunicado.lcNewCodigo;
                    this._BrowserTabMante._SeleccionarLinea(this._oComunicado._Codigo);
                }

            }
            else
            {
                string lcMensaje = "No se ha podido ejecutar la duplicación.";

                if (!string.IsNullOrWhiteSpace(loFrmDuplicarComunicado.lcMsgError))
                {
                    lcMensaje = loFrmDuplicarComunicado.lcMsgError;
                }

                // DialogResult is set back to None afterwards so the message answer does not stay
                // as the form's result.
                DialogResult = this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Opens the LSTHISTORIALCOMUNI listing through a listing button, with the
        /// txtComunicadosDesdeHasta filter preset to this single code.
        /// </summary>
        private void historialenvioscomunicado(object sender, EventArgs e)
        {
            brinoria.botones.Clases.btListados loBoton4 = new brinoria.botones.Clases.btListados();
            loBoton4._NombreListado = "LSTHISTORIALCOMUNI";

            ConfiguradorFiltroVisual lFiltroConstructo4 = new ConfiguradorFiltroVisual();
            lFiltroConstructo4._Unico = this._oComunicado._Codigo;
            loBoton4._DefaultValues.Add("txtComunicadosDesdeHasta", lFiltroConstructo4);

            loBoton4.PerformClick();
        }

        /// <summary>
        /// Enter on an empty code box asks for an automatic code, and only users with full access
        /// may do so.
        /// </summary>
        void ewtextboxCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            ewtextbox loewTextbox = (ewtextbox)sender;

            if (e.KeyChar == '\r' && string.IsNullOrWhiteSpace(loewTextbox.Text))
            {
                if (this._NivelAcceso != _TiposAccesosPantalla.Completo)
                {
                    _MessageBox("Acceso de sólo lectura en la pantalla de comunicados. Imposible crear comunicados nuevos.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }

                string lcCodigo = "";
                int lnIntentos = 0;
                do
                {
                    // Each try takes the next number, trims it and left-pads it with zeros to 10
                    // characters ("123" becomes "0000000123"), and accepts it when no record uses
                    // it yet.
                    lcCodigo = this._oComunicado._ObtenerCodigoNuevo("");
                    lcCodigo = lcCodigo.Trim().PadLeft(10, '0');

                    if (!string.IsNullOrWhiteSpace(lcCodigo) && !this._oComunicado._ExisteCodigo(lcCodigo))
                    {
                        loewTextbox.Text = lcCodigo;
                        this._CodigoAutomatico = true;
                        break;
                    }

                    lnIntentos++;
                } while (lnIntentos <= 300);

                // The loop repeats while the try counter is at most 300. When the counter ends at
                // 300 or more the error is shown and the box is emptied.
                if (lnIntentos >= 300)
                {
                    _MessageBox(
                        "No ha sido posible asignar un nuevo número de comunicados." +
                        Environment.NewLine + Environment.NewLine +
                        "Revise estado del contador de comunicados en mantenimiento de empresa y comunicados existentes.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    loewTextbox.Text = "";
                }
            }
        }

        /// <summary>
        /// Entering the code box of an external record with no code closes the form, as the
        /// TextChanged handler does.
        /// </summary>
        void ewtextboxCodigo_Enter(object sender, EventArgs e)
        {
            ewtextbox loewTextbox = (ewtextbox)sender;
            if (this._oComunicado._ComunicadoProcExterno
                && string.IsNullOrWhiteSpace(ewtextboxCodigo.Text)
                && ewtextboxCodigo.Enabled)
            {
                this.Close();
                return;
            }

            // Any code typed from here on is manual, so the automatic flag is reset; for an empty
            // editable box the first page is selected and focus returned to the box.
            this._CodigoAutomatico = false;

            if (string.IsNullOrWhiteSpace(loewTextbox.Text) && loewTextbox.Enabled && !loewTextbox.ReadOnly)
            {
                this.seleccionarPrimeraPagina();
                loewTextbox.Focus();
            }
        }

        /// <summary>
        /// Clicks the first page button ewButtonPaginas0 when it exists, then selects General
        /// directly.
        /// </summary>
        private void seleccionarPrimeraPagina()
        {
            Control[] lcButton = this.Controls.Find("ewButtonPaginas0", true);
            if (lcButton.Count() > 0)
            {
                ((ewradiobuttonTabMante)lcButton[0]).PerformClick();
            }
            this.ewtcPaginas.SelectedTab = tpGeneral;
        }

        /// <summary>
        /// Copies the record's active flag and XML schedule into a new Tarea shown by the scheduler
        /// control; SetConfigurationTareaProgramada does the reverse.
        /// </summary>
        private void _RefreshProgramadorTareas()
        {
            Tarea loTareaAutomatica = new Tarea();
            loTareaAutomatica._Habilitado = this._oComunicado._TareaActiva;
            loTareaAutomatica._Configuracion = this._oComunicado._TareaProgramacion;
            this.ewProgramadorTareas._TareaActual = loTareaAutomatica;
            this.ewProgramadorTareas.Refresh();
        }

        /// <summary>
        /// Copies the scheduler's state back into the record. With tbValida true the task must pass
        /// _CheckTarea first; if it fails nothing is copied and false is returned. With tbValida
        /// false the copy always happens and true is returned.
        /// </summary>
        private bool SetConfigurationTareaProgramada(bool tbValida = true)
        {
            bool lbOk = false;
            if (tbValida && this.ewProgramadorTareas._TareaActual._CheckTarea() || !tbValida)
            {
                this._oComunicado._TareaActiva = this.ewProgramadorTareas._TareaActual._Habilitado;
                this._oComunicado._TareaProgramacion = this.ewProgramadorTareas._GetXmlConfiguracionString();
                lbOk = true;
            }
            return lbOk;
        }

        /// <summary>
        /// Copies the General page's HTML into the record's body when the page exists; called
        /// before saving and on each tab change.
        /// </summary>
        private void SetCuerpoToComunicado()
        {
            if (_oComunicadosPaginaGeneral != null)
            {
                this._oComunicado._Cuerpo = _oComunicadosPaginaGeneral._TextoHTML;
            }
        }

        /// <summary>
        /// If the General page has not been built yet, it is built and given the current
        /// maintenance object before the preview runs.
        /// </summary>
        private void ewBtPreview_Click(object sender, EventArgs e)
        {
            if (_oComunicadosPaginaGeneral == null)
            {
                crearPestanyaGeneral();
                _oComunicadosPaginaGeneral._ewMante = _ewMante;
            }

            _oComunicadosPaginaGeneral?._Preview();
        }

        /// <summary>
        /// Shared guard for preview and task creation. A missing record returns false with no
        /// message; read-only access or a record in use returns false after a warning.
        /// </summary>
        private bool _ValidacionesComunes()
        {
            string lcMensaje = "";
            if (this._oComunicado != null)
            {
                if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
                {
                    lcMensaje = "No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Comunicados'";
                }
                else if (this._EnUso)
                {
                    lcMensaje = "No es posible realizar esta acción por que el comunicado está en uso.";
                }

                if (!string.IsNullOrEmpty(lcMensaje))
                {
                    this._MessageBox(lcMensaje, "Comunicados",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires the scheduler to be enabled and its configuration to pass validation. On
        /// success the configuration is stored in the record and an automatic task is created,
        /// named after the current user's code and name, for this screen key. On failure the error
        /// is shown and the Periodicidad tab is selected.
        /// </summary>
        private void ewBtCrearTarea_Click(object sender, EventArgs e)
        {
            string lcMensaje = "";
            if (this._ValidacionesComunes())
            {
                if (!this.ewProgramadorTareas._TareaActual._Habilitado)
                {
                    lcMensaje = "La periodicidad no esta habilitada.";
                }
                else if (!this.SetConfigurationTareaProgramada())
                {
                    lcMensaje = "La configuración de la periodicidad del comunicado es incorrecta.";
                }

                if (string.IsNullOrEmpty(lcMensaje))
                {
                    Usuario._This._CrearTareaAutomatica("Comunicados (" + Usuario._This._Codigo
                            + ")", "Generación automática de comunicados del usuario "
                            + Usuario._This._Nombre, this._Pantalla.Trim());
                }
                else
                {
                    this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    this.ewtcPaginas.SelectedTab = tpPeriodicidad;
                }
            }
        }

        /// <summary>
        /// Enables or disables a menu item by key; unknown keys are ignored.
        /// </summary>
        private void enableOpcionMenu(string tckey, bool tbEnabled)
        {
            if (_MenuContext_Opciones.Items.ContainsKey(tckey))
            {
                _MenuContext_Opciones.Items[tckey].Enabled = tbEnabled;
            }
        }

        /// <summary>
        /// Builds the General page unless tpGeneral already has content, in which case its first
        /// control is reused. Layout is suspended while the page is added.
        /// </summary>
        private void crearPestanyaGeneral()
        {
            this.SuspendLayout();
            ITabMante lotabmante = null;

            if (this.tpGeneral == null
                || this.tpGeneral.Controls == null || this.tpGeneral.Controls.Count == 0)
            {
                lotabmante =
                    this.crearPagina(this.tpGeneral, typeof(ComunicadosPaginaGeneral), true);
            }
            else
            {
                lotabmante = (ITabMante)this.tpGeneral.Controls[0];
            }

            this.ResumeLayout();
            // The preview and expression-generator events are hooked here and detached in
            // OnClosed, then the page is bound to the record.
            _oComunicadosPaginaGeneral = (ComunicadosPaginaGeneral)lotabmante;
            _oComunicadosPaginaGeneral._OnGeneradorExpresionesBeforeOpen += _oComunicadosPaginaGeneral__OnGeneradorExpresionesBeforeOpen;
            _oComunicadosPaginaGeneral._OnPreviewBefore += _oComunicadosPaginaGeneral__OnPreviewBefore;

            lotabmante._Binding();
        }

        /// <summary>
        /// Preview continues only when _ValidacionesComunes passes.
        /// </summary>
        private bool _oComunicadosPaginaGeneral__OnPreviewBefore(object sender)
        {
            return this._ValidacionesComunes();
        }

        /// <summary>
        /// Blocks the expression generator by returning false until a recipient type is set, and,
        /// for the external-file type, until at least one recipient exists. The Destinatarios tab
        /// is selected before the warning. Otherwise it returns true; null is not returned.
        /// </summary>
        private bool? _oComunicadosPaginaGeneral__OnGeneradorExpresionesBeforeOpen(object sender)
        {
            string lcMensaje = "";
            if (this._oComunicado._TipoDestinatarios == TipoDestinatarios.NoDefinido)
            {
                lcMensaje = "Para poder acceder a añadir expresiones ha de informar previamente el tipo de destinatario.";
                
            } 
            else if (this._oComunicado._TipoDestinatarios == TipoDestinatarios.FicheroExterno)
            {
                if (this._oComunicado._ManteTRelDestinatarios._NumeroDestinatarios == 0)
                {
                    lcMensaje = "Para poder acceder a añadir expresiones ha de informar los destinatarios.";
                }
            }

            if (!string.IsNullOrEmpty(lcMensaje))
            {
                this.ewtcPaginas.SelectedTab = tpDestinatarios;
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return true;
        }


        #endregion

        #region EVENTS

        /// <summary>
        /// First tick with the form visible: selects the first tab, stops the timer and brings the
        /// form back from its off-screen position. When the screen is wider than the form, both
        /// dimensions grow by a third of the spare space and the form is centred. Otherwise
        /// CenterToScreen is used.
        /// </summary>
        private void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.ewtcPaginas.SelectedIndex = 0;
                ((System.Windows.Forms.Timer)sender).Enabled = false;

                if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width > this.Size.Width)
                {
                    int lnDifWidth = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Size.Width);
                    int lnDifHeight = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Size.Height);
                    // Example: a 1920x1080 screen and a 1024x768 form give differences 896 and
                    // 312, a new size of 1322x872 and a location of 299,104.
                    this.Size = new Size(this.Size.Width + Convert.ToInt32((lnDifWidth / 3)), this.Size.Height + Convert.ToInt32((lnDifHeight / 3)));
                    int lnLocationX = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - this.Size.Width / 2;
                    int lnLocationY = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - this.Size.Height / 2;
                    this.Location = new System.Drawing.Point(lnLocationX, lnLocationY);
                }
                else
                {
                    this.CenterToScreen();
                }

                // A record that already has a code is refreshed now that the pages are in place.
                if (!string.IsNullOrWhiteSpace(this._ewMante._Codigo))
                {
                    this._Refresh();
                }
            }
        }


        /// <summary>
        /// Selecting a tab does nothing while no record is loaded. Otherwise the page is created if
        /// new and bound to the record, and the HTML body is copied from General.
        /// </summary>
        private void tabPage_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro)
            {
                return;
            }

            this.creacionDinamicaContenidoPagina();
            this.cargaDinamicaContenidoPagina();
            this.SetCuerpoToComunicado();

        }

        /// <summary>
        /// Creates the selected page only on its first visit, since an empty tab page has not been
        /// built yet, and returns true when it did so.
        /// </summary>
        private bool creacionDinamicaContenidoPagina()
        {
            bool lbHasBinding = false;
            switch (this.ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    if (this.tpGeneral.Controls.Count == 0)
                    {
                        this.crearPagina(this.tpGeneral,
                            typeof(ComunicadosPaginaGeneral), true);

                        lbHasBinding = true;
                    }
                    break;

                case "tpDestinatarios":
                    if (this.tpDestinatarios.Controls.Count == 0)
                    {
                        // The Destinatarios page observes send-type changes from the General page
                        // and template changes from the template control inside it. Each
                        // subscription is made only when General is registered in
                        // _dicPaginasCargaDinamica and, for templates, when
                        // ewComunicadosPaginaPlantilla is found.
                        ITabMante loTabComunicadosPaginaDestinatarios =
                            this.crearPagina(this.tpDestinatarios,
                            typeof(ComunicadosPaginaDestinatarios), true);

                        ITabMante loTabComunicadosGeneral = null;
                        if (this._dicPaginasCargaDinamica.TryGetValue("tpGeneral", out loTabComunicadosGeneral))
                        {
                            ((ComunicadosPaginaGeneral)loTabComunicadosGeneral).Subscribe((IObserver<CambioTipoEnvio>)loTabComunicadosPaginaDestinatarios);
                        }

                        loTabComunicadosGeneral = null;
                        if (this._dicPaginasCargaDinamica.TryGetValue("tpGeneral", out loTabComunicadosGeneral))
                        {
                            Control loTabComunicadosPaginaPlantilla = ((ComunicadosPaginaGeneral)loTabComunicadosGeneral).__FindControlRecursive("ewComunicadosPaginaPlantilla");
                            if (loTabComunicadosPaginaPlantilla != null)
                            {
                                ((ComunicadosPaginaPlantilla)loTabComunicadosPaginaPlantilla).Subscribe((IObserver<CambioPlantilla>)loTabComunicadosPaginaDestinatarios);
                            }
                        }


                        lbHasBinding = true;
                    }
                    break;

                case "tpObservaciones":
                    if (this.tpObservaciones.Controls.Count == 0)
                    {
                        this.crearPagina(this.tpObservaciones,
                            typeof(ComunicadosPaginaObservaciones), true);

                        lbHasBinding = true;
                    }
                    break;

                case "tpHistoricos":
                    if (this.tpHistoricos.Controls.Count == 0)
                    {
                        this.crearPagina(this.tpHistoricos,
                            typeof(ComunicadosPaginaHistoricos), true);

                        lbHasBinding = true;
                    }
                    break;
            }

            return lbHasBinding;
        }


        /// <summary>
        /// Binds whichever page is selected, whether just created or already built.
        /// </summary>
        private void cargaDinamicaContenidoPagina()
        {
            this.bindingPagina(this.ewtcPaginas.SelectedTab);
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Adds the closed-seal refresh after the base refresh.
        /// </summary>
        public override void _Refresh()
        {
            base._Refresh();
            this.refrescarSello();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer components before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: adds the Destinatarios, Observaciones, Periodicidad (holding the task
        /// scheduler) and Históricos tabs after General, plus the closed-record seal overlaid on
        /// the form and hidden by default.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComunicados));
            this.tpDestinatarios = new System.Windows.Forms.TabPage();
            this.tpObservaciones = new System.Windows.Forms.TabPage();
            this.tpPeriodicidad = new System.Windows.Forms.TabPage();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewProgramadorTareas = new brinoria.formul.UserControls.ProgramadorTareas();
            this.tpHistoricos = new System.Windows.Forms.TabPage();
            this.ewSelloCerrado = new brinoria.objetos.ewSelloCerrado();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpPeriodicidad.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxNombre.Size = new System.Drawing.Size(774, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1008, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1000, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Controls.Add(this.tpDestinatarios);
            this.ewtcPaginas.Controls.Add(this.tpObservaciones);
            this.ewtcPaginas.Controls.Add(this.tpPeriodicidad);
            this.ewtcPaginas.Controls.Add(this.tpHistoricos);
            this.ewtcPaginas.Size = new System.Drawing.Size(1008, 499);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpHistoricos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpPeriodicidad, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpObservaciones, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDestinatarios, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Size = new System.Drawing.Size(1000, 467);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1008, 671);
            this._oToolStripContainer.Size = new System.Drawing.Size(1008, 696);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(994, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(994, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(17804, 1);
            // 
            // tpDestinatarios
            // 
            this.tpDestinatarios.BackColor = System.Drawing.SystemColors.Control;
            this.tpDestinatarios.Location = new System.Drawing.Point(4, 28);
            this.tpDestinatarios.Name = "tpDestinatarios";
            this.tpDestinatarios.Size = new System.Drawing.Size(629, 175);
            this.tpDestinatarios.TabIndex = 1;
            this.tpDestinatarios.Text = "Destinatarios";
            // 
            // tpObservaciones
            // 
            this.tpObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.tpObservaciones.Location = new System.Drawing.Point(4, 28);
            this.tpObservaciones.Name = "tpObservaciones";
            this.tpObservaciones.Size = new System.Drawing.Size(629, 175);
            this.tpObservaciones.TabIndex = 2;
            this.tpObservaciones.Text = "Observaciones";
            // 
            // tpPeriodicidad
            // 
            this.tpPeriodicidad.BackColor = System.Drawing.SystemColors.Control;
            this.tpPeriodicidad.Controls.Add(this.ewpanel1);
            this.tpPeriodicidad.Location = new System.Drawing.Point(4, 28);
            this.tpPeriodicidad.Name = "tpPeriodicidad";
            this.tpPeriodicidad.Size = new System.Drawing.Size(629, 175);
            this.tpPeriodicidad.TabIndex = 3;
            this.tpPeriodicidad.Text = "Periodicidad";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewProgramadorTareas);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(629, 175);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewProgramadorTareas
            // 
            this.ewProgramadorTareas.BackColor = System.Drawing.Color.Transparent;
            this.ewProgramadorTareas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewProgramadorTareas.Location = new System.Drawing.Point(0, 0);
            this.ewProgramadorTareas.Name = "ewProgramadorTareas";
            this.ewProgramadorTareas.Size = new System.Drawing.Size(629, 175);
            this.ewProgramadorTareas.TabIndex = 0;
            // 
            // tpHistoricos
            // 
            this.tpHistoricos.BackColor = System.Drawing.SystemColors.Control;
            this.tpHistoricos.Location = new System.Drawing.Point(4, 28);
            this.tpHistoricos.Name = "tpHistoricos";
            this.tpHistoricos.Size = new System.Drawing.Size(629, 175);
            this.tpHistoricos.TabIndex = 4;
            this.tpHistoricos.Text = "Históricos";
            // 
            // ewSelloCerrado
            // 
            this.ewSelloCerrado._ColorMarcoSelloTexto = System.Drawing.Color.Transparent;
            this.ewSelloCerrado._Font = new System.Drawing.Font("Arial", 20F);
            this.ewSelloCerrado._Imagen = ((System.Drawing.Image)(resources.GetObject("ewSelloCerrado._Imagen")));
            this.ewSelloCerrado._MarcoSelloTextoAncho = 0;
            this.ewSelloCerrado._MarcoSelloTextoMostrar = false;
            this.ewSelloCerrado._Modo_Diseño = false;
            this.ewSelloCerrado._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
            this.ewSelloCerrado.BackColor = System.Drawing.Color.Transparent;
            this.ewSelloCerrado.GlassColor = System.Drawing.Color.Transparent;
            this.ewSelloCerrado.Location = new System.Drawing.Point(404, 264);
            this.ewSelloCerrado.Name = "ewSelloCerrado";
            this.ewSelloCerrado.Opacity = 100;
            this.ewSelloCerrado.Size = new System.Drawing.Size(200, 200);
            this.ewSelloCerrado.TabIndex = 3;
            this.ewSelloCerrado.TranspKey = System.Drawing.Color.White;
            this.ewSelloCerrado.Visible = false;
            // 
            // frmComunicados
            // 
            this._Pantalla = "COMUNICA";
            this._TituloCabecera = "Comunicados";
            this._TituloMenu = "Comunicados";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.ewSelloCerrado);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmComunicados";
            this.Text = " ";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.Controls.SetChildIndex(this.ewSelloCerrado, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tpPeriodicidad.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
