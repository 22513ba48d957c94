/*
 * Runs a maintenance screen for shipping-label records: a header with number and date over a grid
 * of freight lines, each tied to a sales delivery note or, for deposit records, a sales deposit.
 * The form works on an EtiquetasEnvio kept in the base class's _ewMante. OnLoad builds grid
 * columns bound to its _Lineas list, and every state change restores column read-only flags and
 * toggles header controls and buttons. Lines come from typing series and number, which looks the
 * document up, or from a multi-document search whose results are appended while skipping
 * duplicates. Printing needs a shown record with an unprinted line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using System.Linq;
using brinoria.cliente;
using brinoria.ewbase;
using DatosGlobales = brinoria.global.EW_GLOBAL;
using Diccionarios = brinoria.global.Diccionarios;

namespace brinoria.formul.Forms
{
    using brinoria.objetos;
    using brinoria.articulo.UserControls;

    /// <summary>
    /// Us del formulario de etiquetas de envío.
    /// </summary>
    public class frmEtiquetasEnvio : FormMante
    {
        /// <summary>
        /// Nombres de las columnas del grid de detalle.
        /// </summary>
        public enum NomCols
        {
            _Impresa,
            _Serie,
            _Documento,
            _Cliente,
            _Cliente_Nombre,
            _Bultos,
            _Coste,
            _Peso,
            _Agencia,
            _Agencia_Nombre,
            _Pedido,
            _Acabado,
            _Recogida,
            _Portes,
            _BotonDireccion,
            _Direccion,
            _CPostal,
            _Poblacion,
            _Provincia,
            _Telefono,
            _Pais
        }

        #region Declaraciones
            private string _cSerieOldVal = string.Empty;
            /// <summary>
            /// Holds the document number the edited line had when its edit began.
            /// Evento_CellValueChanged writes it back when a newly typed number can't be turned
            /// into a line by _Crear_desde_Documento.
            /// </summary>
            private string _cDocumentoOldVal = string.Empty;
            /// <summary>
            /// Holds the last freight line the form created. It is a field rather than a local
            /// because the multi-document import passes it by ref to _Crear_desde_Documento, which
            /// may replace the instance before it is added to _Lineas.
            /// </summary>
            private EtiquetasEnvio.LineaPortes _oLineaPortesNova;
            /// <summary>
            /// Works together with _lAcabadoValidado. CellBeginEdit saves the finish date and
            /// clears the flag, and CellValidating sets the flag. CellEndEdit puts the saved date
            /// back when validation never ran and the edit didn't end with Return.
            /// </summary>
            private DateTime? _dOldAcabadoVal;
            private bool _lAcabadoValidado;
            /// <summary>
            /// Set by CrearLineaPortesNueva so that the next RowsAdded switches the grid to
            /// EditOnEnter for the fresh row. RowsAdded clears it again straight away, so only one
            /// row addition is affected.
            /// </summary>
            private bool _lNuevaLinea;

            /// <summary>
            /// These option-menu buttons are added in _AgregarBotonesOpciones. They are separate
            /// instances from the designer's btEtiquetas and btReparto on the print tab, but both
            /// pairs run the same click handlers.
            /// </summary>
            private ewbutton _btEtiquetas = new ewbutton();
            private ewbutton _btReparto = new ewbutton();
            private ewbutton _btDesmarcar = new ewbutton();
            /// <summary>
            /// Neither navigation button is placed on the form. _btNavegarGeneric_Click picks one
            /// by the deposit flag, wires the handler that supplies the current row's document, and
            /// clicks it.
            /// </summary>
            private brinoria.botones.Clases.btNavegarAlbaran _btNavegarAlbaran = new brinoria.botones.Clases.btNavegarAlbaran();
            private brinoria.botones.Clases.btNavegarDeposito _btNavegarDeposito = new brinoria.botones.Clases.btNavegarDeposito();
            private ewbutton _btNavegarGeneric = new ewbutton();
            /// <summary>
            /// Multi-document search over customer sales documents, whose result list becomes
            /// freight lines in _btVentasCli__Click_After. Enter on the document column, F4 on that
            /// column and the grid's own browser on that column all end up clicking this button.
            /// </summary>
            private brinoria.botones.Clases.btVentasCliMultiDoc _btVentasCli = new brinoria.botones.Clases.btVentasCliMultiDoc();
            /// <summary>
            /// F4 browser and F5 maintenance button for the agency column, both configured in
            /// Form_Configurar_Grid.
            /// </summary>
            private brinoria.botones.btBrowser _btBrowserAgencias = new brinoria.botones.btBrowser();
            private brinoria.botones.btMante _btManteAgencias = new brinoria.botones.btMante();
            /// <summary>
            /// F4 browser of the document column. Its before-click handler always cancels it and
            /// clicks the multi-document search instead.
            /// </summary>
            private brinoria.botones.btBrowser _btBrowserDocs = new brinoria.botones.btBrowser();
            /// <summary>
            /// Company code, read once when the form is created. It is used when creating lines
            /// from search results and when passing a document to the navigation buttons.
            /// </summary>
            private string _cEmpresa = Convert.ToString(DatosGlobales._GetVariable(Diccionarios.KeyDiccionarioVariables.wc_empresa));
            private ewMascara _oMascaraPrecio = new ewMascara();
            /// <summary>
            /// Maps each grid column's name to the ReadOnly value it had when Form_Configurar_Grid
            /// created it. Form_Configurar_Columnas copies these back on every state change and
            /// looks up each grid column by name, so any new column must be entered here too or
            /// that lookup throws KeyNotFoundException.
            /// </summary>
            private Dictionary<string, bool> _dicColsReadOnly = new Dictionary<string, bool>();
        #endregion
            /// <summary>
            /// Mantenimiento de etiquetas de envío asociado al formulario.
            /// </summary>
            public EtiquetasEnvio _Etiqueta_Envio
            {
                get
                {
                    // Casts the base class's maintenance object. A null _ewMante gives null, and
                    // an object of any other type throws InvalidCastException.
                    return (EtiquetasEnvio)this._ewMante;
                }

                set
                {
                    // Writes straight into the base field, so the base class and this property
                    // always refer to the same object.
                    this._ewMante = value;
                }
            }

        #region Constructores
            /// <summary>
            /// Constructor de la clase.
            /// </summary>
            public frmEtiquetasEnvio()
            {
                // When the global wl_normal variable is false (the message calls this a
                // consolidated company), the user is told labels can't be made here and the form
                // closes. The constructor returns before InitializeComponent runs.
                if (!Convert.ToBoolean(DatosGlobales._GetVariable(Diccionarios.KeyDiccionarioVariables.wl_normal)))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("En una empresa consolidada no se puede confeccionar Etiquetas de envío." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", "Etiquetas de envío", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    this.Close();
                    return;
                }

                this.InitializeComponent();
                this._Pantalla = "ENVIOETI";

                // Establecemos visiblilidad del resto de botones
                tpImpresion.Text = "";
                // The print tab is emptied of its caption and removed from the tab control right
                // after designer setup. Its label and delivery-sheet actions stay reachable
                // through the option-menu buttons.
                this.ewtcPaginas.TabPages.Remove(this.tpImpresion);
                // Sets the base flag _OcultarLineaDetalles; the constructor that takes an
                // EtiquetasEnvio leaves it at its default.
                this._OcultarLineaDetalles = true;


                if (!this.DesignMode)
                {
                    // Wires the grid's row add/delete, edit, key, click and paint handlers once
                    // per form, skipping this when the form is hosted by the designer.
                    this.Form_Suscripcion_Eventos();
                }
            }

            /// <summary>
            /// Constructor de la clase a partir del objeto EtiquetasEnvio.
            /// </summary>
            /// <param name="toEtiquetasEnvio">Objeto Etiquetas de Envio</param>
            public frmEtiquetasEnvio(EtiquetasEnvio toEtiquetasEnvio)
            {                
                // Unlike the parameterless constructor, this one skips the wl_normal check and
                // doesn't set _OcultarLineaDetalles. It installs the given object as the
                // maintenance object before the rest of setup runs.
                this.InitializeComponent();
                this._Pantalla = "ENVIOETI";
                // Setting the object before OnLoad means Form_Configurar_Grid binds the grid to
                // this object's _Lineas. It also means RefinarCondicionesEnDefinicionDelBrowser
                // builds its filters from this object's deposit flag.
                this._Etiqueta_Envio = toEtiquetasEnvio;

                // Establecemos visiblilidad del resto de botones
                tpImpresion.Text = "";
                this.ewtcPaginas.TabPages.Remove(this.tpImpresion);

                if (!this.DesignMode)
                {
                    this.Form_Suscripcion_Eventos();
                }
            }
        #endregion 

        #region Eventos
            /// <summary>
            /// Evento que se ejecuta cuando se carga el formulario.
            /// </summary>
            /// <param name="e">Argumento del evento.</param>
            protected override void OnLoad(EventArgs e) 
            {
                // The base load runs first. Form_Configurar_Grid then creates the columns and
                // fills _dicColsReadOnly, once per load, before any state-change handler is
                // subscribed.
                base.OnLoad(e);
                this.Form_Configurar_Grid();

                if (!this.DesignMode)
                {
                    // From here on, every maintenance state change restores column read-only flags
                    // and enables or disables the header controls and option buttons.
                    this._Etiqueta_Envio._Mantenimiento_Estado_Change += new brinoria.ewbase.ewMante._Mantenimiento_Estado_Change_Handler(Evento_Mantenimiento_Estado_Change);
                    // After the base form is shown, focus goes to the number box.
                    this.Evento_FormMante_Shown_After += new FormMante.FormMante_Shown_After_Handler(_Evento_FormMante_Shown_After);
                }

                #region Browser
                // The main record browser and the document-column browser get the same fields and
                // the same company and deposit filter.
                this.RefinarCondicionesEnDefinicionDelBrowser();
                if (!this.DesignMode)
                {
                    // The document-column browser never opens itself; its before-click handler
                    // swaps it for the multi-document search.
                    this._btBrowserDocs._Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(_btBrowserDocs__Click_Before);
                    // Necesitamos sustituir el btBrowser del grid para añadir el filtro en su instanciación
                    try
                    {
                        ((brinoria.botones.btBrowser)ewgridDetalle.Controls["btBrowserCol"])._Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(_btBrowserIntegradoGrid__Click_Before);
                    }
                    catch (Exception ex)
                    {
                        // Looking up the grid's btBrowserCol control, or casting it to btBrowser,
                        // throws if the control is missing or of another type. The error is logged
                        // and loading carries on without the Documento-column redirect.
                        brinoria.db.DB.Registrar_Error(ex);
                    }
                }                
                #endregion

                // Añadimos el maxlength del texbox
                this.ewtextboxNumero.MaxLength = this._ewMante._GetMaxLength("CONTADOR");
                this.ewtextboxNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                // If a record is already on show at load, the number box is disabled, matching
                // what the state handler does for MostrandoRegistro.
                if (this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro ) {
                    this.ewtextboxNumero.Enabled = false;
                }

                // The designer already checks this box, so setting it to true raises no
                // CheckedChanged. That is why ucEtiquetas has to be disabled explicitly here to
                // match the checked state.
                chkFormatoEmpresa.Checked = true;
                this.ucEtiquetas.Enabled = false;


                // These are the designer buttons on the removed print tab. They get images,
                // tooltips and the same click handlers as the option-menu buttons.
                btEtiquetas.Image = brinoria.images.Properties.Resources.envio_etiquetas.ToBitmap();
                btEtiquetas._Tooltip = "Imprime las etiquets de envio.";
                btEtiquetas.Click += new System.EventHandler(this.Evento_btEtiquetas_Click);

                btReparto.Image = brinoria.images.Properties.Resources.envio_reparto.ToBitmap();
                btReparto._Tooltip = "Imprime la hoja de reparto.";
                btReparto.Click += new System.EventHandler(this.Evento_btReparto_Click);

                // The label-format control loads its first entry. Its Print_Before handler cancels
                // every print the control starts by itself, so labels are printed only through the
                // form's buttons.
                ucEtiquetas._AutoLoadFirst = true;
                ucEtiquetas._Load();
                ucEtiquetas._Print_Before += new Etiquetas._Print_Before_Handler(ucEtiquetas__Print_Before);
            }


            /// <summary>
            /// Define los campos y el filtro de los browsers de envíos y de documentos.
            /// </summary>
            private void RefinarCondicionesEnDefinicionDelBrowser()
            {
                // The record browser lists envío counter, series and document number, keyed by
                // CONTADOR.
                this._btBrowser._Campo_Predet = "CONTADOR";
                this._btBrowser._Campos = "CONTADOR,LETRA,NUMERO";
                this._btBrowser._Clave = "CONTADOR";
                this._btBrowser._Titulos_Campos = "Envío, Serie, Documento";
                // The filter limits results to the current company and to the record's kind. For
                // company 01 and a deposit record it reads EMPRESA = '01' AND ALB_DEPO = 'D'. When
                // _EsUnDeposito is false or null, the last part becomes ALB_DEPO = ''.
                this._btBrowser._Condicion = "EMPRESA = '" + Convert.ToString(DatosGlobales._GetVariable(Diccionarios.KeyDiccionarioVariables.wc_empresa)) + "' AND ALB_DEPO = " + (this._Etiqueta_Envio._EsUnDeposito == true ? "'D'" : "''");

                // Gets the same fields, key, titles and filter as the record browser, so F4 on the
                // document column would list the same envíos if it were not redirected.
                this._btBrowserDocs._Campo_Predet = "CONTADOR";
                this._btBrowserDocs._Campos = "CONTADOR,LETRA,NUMERO";
                this._btBrowserDocs._Clave = "CONTADOR";
                this._btBrowserDocs._Titulos_Campos = "Envío, Serie, Documento";
                this._btBrowserDocs._Condicion = "EMPRESA = '" + Convert.ToString(DatosGlobales._GetVariable(Diccionarios.KeyDiccionarioVariables.wc_empresa)) + "' AND ALB_DEPO = " + (this._Etiqueta_Envio._EsUnDeposito == true ? "'D'" : "''");
            }
           
            /// <summary>
            /// Sobrecargamos el método privado _Binding() para asociar los controles del formulario a los atributos de la clase EtiquetasEnvio.
            /// </summary>
            protected override void _Binding()
            {
                // Each binding is created once, on the first call. On later calls ReadValue
                // refreshes the control from the object, reading through index 0, which holds the
                // binding added that first time.
                if (this.ewtextboxNumero.DataBindings["Text"] != null)
                {
                    this.ewtextboxNumero.DataBindings[0].ReadValue();
                }
                else
                {
                    // Binds the number box text two-way to _Codigo, with formatting enabled for
                    // the conversion between text and value.
                    this.ewtextboxNumero.DataBindings.Add("Text", this._ewMante, "_Codigo", true);
                }


                if (this.ewdateFecha.DataBindings["Value"] != null)
                {
                    this.ewdateFecha.DataBindings[0].ReadValue();
                }
                else
                {
                    // Binds the date picker's Value to _Fecha. The picker stays disabled until a
                    // state change enables it.
                    this.ewdateFecha.DataBindings.Add("Value", this._ewMante, "_Fecha", true);
                }
                   

                // The form's own Text, its caption, follows the maintenance object's
                // _TituloMantenimiento through the same create-once, refresh-later pattern.
                if (this.DataBindings["Text"] != null)
                {
                    this.DataBindings[0].ReadValue();
                }
                else
                {
                    this.DataBindings.Add("Text", this._ewMante, "_TituloMantenimiento", true);
                }
                  
                
            }

            /// <summary>
            /// Sobrecargamos el método _BloquearControles(), en este primero ejecutamos el método padre.
            /// </summary>
            protected override void _BloquearControles()
            {
                // After the base class locks or unlocks the header controls, the grid takes its
                // read-only state from the name box. Grid editing is therefore allowed exactly
                // when the header name is editable.
                base._BloquearControles();
                bool lReadOnly = this.ewtextboxNombre.ReadOnly;
                this.ewgridDetalle._ReadOnly = lReadOnly;
            }

            /// <summary>
            /// Sobrecargamos el método _AgregarBotonesOpciones para añadir los botones al combo de opciones del formulario.
            /// </summary>
            protected override void _AgregarBotonesOpciones()
            {
                // Desmarcar sets every row's printed mark to false (see Evento_btDesmarcar_Click).
                // Afterwards DoPrint no longer stops with the all-printed warning.
                this._btDesmarcar._Tooltip = "Marca las etiquetas como no impresas.";
                this._btDesmarcar.Text = "Desmarcar";
                this._btDesmarcar.Click += new System.EventHandler(this.Evento_btDesmarcar_Click);
                this._AgregarBoton("", "", 0, this._btDesmarcar, "", "", null);                

                this._btEtiquetas.Text = "Imprimir etiquetas";
                this._btEtiquetas._Tooltip = "Imprime las etiquets de envio.";
                this._btEtiquetas.Click += new System.EventHandler(this.Evento_btEtiquetas_Click);                
                this._AgregarBoton("", "", 1, this._btEtiquetas, "", "", null);

                this._btReparto.Text = "Imprimir hoja de reparto";
                this._btReparto._Tooltip = "Imprime la hoja de reparto.";
                this._btReparto.Click += new System.EventHandler(this.Evento_btReparto_Click);
               
                this._AgregarBoton("", "", 2, this._btReparto, "", "", null);

                // Ver documento opens the current row's delivery note or deposit through the
                // navigation buttons.
                this._btNavegarGeneric.Text = "Ver documento";
                this._btNavegarGeneric._Tooltip = "Visualiza el documento seleccionado en el grid.";
                this._btNavegarGeneric.Click += new EventHandler(this._btNavegarGeneric_Click);
                this._AgregarBoton("Ver documento", "", 3, this._btNavegarGeneric, "", "", null);



                // The search targets deposit documents when the record is a deposit, and delivery
                // notes otherwise, including when no maintenance object exists yet.
                // _btVentasCli__Click_Before recomputes this on every click, because the flag can
                // change afterwards.
                this._btVentasCli.Image = null;
                // These are the result fields requested from the search. _btVentasCli__Click_After
                // reads Documento, Letra, Cliente and Importe under exactly these keys.
                this._btVentasCli._Lista_Campos = new List<string> {"Documento","Letra","Cliente","Importe"};
                this._btVentasCli._TipoDocumento = (_Etiqueta_Envio != null && _Etiqueta_Envio._EsUnDeposito == true) ? docsven.eTipoDocumento.DepositoVenta : docsven.eTipoDocumento.AlbaranVenta;
                this._btVentasCli.Text = "Buscar documentos ";
                this._btVentasCli._Click_Before += new brinoria.botones.Clases.btVentasCliMultiDoc._Click_Before_Handler(_btVentasCli__Click_Before);
                this._btVentasCli._Click_After += new brinoria.botones.Clases.btVentasCliMultiDoc._Click_After_Handler(_btVentasCli__Click_After);
                this._AgregarBoton("", "", 4, this._btVentasCli, "", "", null);
                
            }

            /// <summary>
            /// Abrir el formulario de impresión
            /// </summary>
            protected override void _Imprimir()
            {
                // Printing from the base toolbar goes through the delivery-sheet button, so it
                // passes the same DoPrint checks.
                this._btReparto.PerformClick();
            }

            /// <summary>
            /// Este método es sobrecargado de la clase padre para cancelar la creación de una nueva etiqueta.
            /// </summary>
            protected override void _Cancelar()
            {
                // If the state still reads EntrandoNuevo after the base cancel, the lines list is
                // emptied. This drops the placeholder line added on entry along with anything
                // typed into the grid.
                base._Cancelar();
                if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    this._Etiqueta_Envio._Lineas.Clear();
                }
            }

            /// <summary>
            /// Propiedades de los campos del grid según los estados del _ewMante
            /// </summary>
            private void Form_Configurar_Columnas()
            {
                // Restores every column's ReadOnly to its creation value. Columns created
                // read-only (customer, names, address fields) stay locked in every state, while
                // the lock on the whole grid comes from _BloquearControles.
                foreach (System.Windows.Forms.DataGridViewColumn oCol in this.ewgridDetalle._Grid.Columns)
                {
                    oCol.ReadOnly = this._dicColsReadOnly[oCol.Name];
                }
            }

            /// <summary>
            /// Suscribe evento de las columnas del grid
            /// </summary>
            private void Form_Suscripcion_Eventos()
            {
                // Row add and delete requests from the grid come here so the form keeps _Lineas in
                // step. The begin-edit, validating and end-edit handlers work together to roll
                // back an unconfirmed finish-date edit.
                this.ewgridDetalle._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(Evento_Row_New_Event);
                this.ewgridDetalle._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(Evento_Row_Delete_Event);
                this.ewgridDetalle._Grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.Evento_CellBeginEdit);
                this.ewgridDetalle._Grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Evento_CellValueChanged);
                this.ewgridDetalle._Grid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.Evento_RowsAdded);
                this.ewgridDetalle._CellClick += new Mantegrid._CellClick_Handler(Evento_CellClick);
                this.ewgridDetalle._Grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(Evento_CellPainting);
                this.ewgridDetalle._Grid._Event_CalendarCell_a_Null += new ewgrid._CalendarCell_a_Null_Handler(Evento_CalendarCell_a_Null);
                this.ewgridDetalle._KeyPress += new Mantegrid._KeyPress_Handler(Evento_ewgridDetalle_KeyPress);
                this.ewgridDetalle._Grid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(Evento_CellValidating);
                this.ewgridDetalle._Grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(Evento_CellEndEdit);
            }

            /// <summary>
            /// Cancela la suscripción a los eventos de las columnas
            /// </summary>
            private void Cancelar_Suscripcion_Eventos() {
                this.ewgridDetalle._DataSource_Row_New_Event -= new Mantegrid._DataSource_Row_New_Event_Handler(Evento_Row_New_Event);
                this.ewgridDetalle._DataSource_Row_Delete_Event -= new Mantegrid._DataSource_Row_Delete_Event_Handler(Evento_Row_Delete_Event);
                this.ewgridDetalle._Grid.CellBeginEdit -= new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.Evento_CellBeginEdit);
                this.ewgridDetalle._Grid.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.Evento_CellValueChanged);
                this.ewgridDetalle._Grid.RowsAdded -= new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.Evento_RowsAdded);
                this.ewgridDetalle._CellClick -= new Mantegrid._CellClick_Handler(Evento_CellClick);
                this.ewgridDetalle._Grid.CellPainting -= new System.Windows.Forms.DataGridViewCellPaintingEventHandler(Evento_CellPainting);
                this.ewgridDetalle._Grid._Event_CalendarCell_a_Null -= new ewgrid._CalendarCell_a_Null_Handler(Evento_CalendarCell_a_Null);
                this.ewgridDetalle._KeyPress -= new Mantegrid._KeyPress_Handler(Evento_ewgridDetalle_KeyPress);
                this.ewgridDetalle._Grid.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(Evento_CellValidating);
                this.ewgridDetalle._Grid.CellEndEdit -= new System.Windows.Forms.DataGridViewCellEventHandler(Evento_CellEndEdit);
            }

            #region Line de detalle

            /// <summary>
            /// Eliminar una línea de portes del detalle y actualizar grid
            /// </summary>
            /// <param name="tnIndex">Index de la línea de portes a eliminar</param>
            private void BorrarLineaPortesPorIndiceYRefrescarGrid(int tnIndex) {
                // Removes by list index, which matches the grid row index because the grid is
                // bound directly to _Lineas. An index outside the list throws
                // ArgumentOutOfRangeException.
                this._Etiqueta_Envio._Lineas.RemoveAt(tnIndex);
                this.ewgridDetalle._Grid.Refresh();
            }
            #endregion
           
            /// <summary>
            /// Configura las columnas del grid de detalle.
            /// </summary>
            private void Form_Configurar_Grid(){
                // Columns are defined by hand rather than generated. At the end, each column's
                // DataPropertyName is set from its Name, so every column binds to the LineaPortes
                // member with the same name.
                this.ewgridDetalle._Grid.AutoGenerateColumns = false;
                this.ewgridDetalle._RecuadroVisible = false;
                int liAcumWidth = this.ewgridDetalle._Grid.Width - 4; //resto la propiedad Columns Header Border 2px.

                #region "Definición de máscaras"
                // The weight and cost columns take their decimal places and value range from these
                // masks. The cost mask comes from the global sale-price mask.
                ewMascara oMascaraPortes = new ewMascara("99,999.99");
                ewMascara oMascaraImporteTotal = new ewMascara("9,999,999.99");
                ewMascara oMascaraPeso = new ewMascara("99,999.9999");
                ewMascara oMascaraCoste = new ewMascara(Convert.ToString(DatosGlobales._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven)));
                #endregion

                // Configuración de las columnas del GRID 
                #region "Impresa"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn oColDataGridViewCheckBoxImpCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn())
                {
                    // Each column's name is a NomCols member as text. The same string serves as
                    // DataPropertyName and as the key in _dicColsReadOnly.
                    oColDataGridViewCheckBoxImpCol.Name = Convert.ToString(NomCols._Impresa);
                    oColDataGridViewCheckBoxImpCol.HeaderText = "Impreso";
                    oColDataGridViewCheckBoxImpCol.ValueType = typeof(System.Boolean);
                    oColDataGridViewCheckBoxImpCol.Visible = true;
                    oColDataGridViewCheckBoxImpCol._NoParar = true;
                    oColDataGridViewCheckBoxImpCol.Width = 65;
                    oColDataGridViewCheckBoxImpCol.ToolTipText = "Sirve para seleccionar los elementos con los que operar";

                    // Records the column's ReadOnly, left at its default false here, so state
                    // changes never lock this column on their own.
                    this._dicColsReadOnly.Add(oColDataGridViewCheckBoxImpCol.Name, oColDataGridViewCheckBoxImpCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewCheckBoxImpCol);
                }
                #endregion

                #region "Serie"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn oColDataGridViewComboBoxSerCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn())
                {
                    oColDataGridViewComboBoxSerCol.Name = Convert.ToString(NomCols._Serie);
                    oColDataGridViewComboBoxSerCol.HeaderText = "Serie";
                    oColDataGridViewComboBoxSerCol.Width = 50;
                    oColDataGridViewComboBoxSerCol.Visible = true;
                    oColDataGridViewComboBoxSerCol._NoParar = true;
                    oColDataGridViewComboBoxSerCol.ReadOnly = false;
                    oColDataGridViewComboBoxSerCol.DisplayMember = "CODIGO";
                    oColDataGridViewComboBoxSerCol.ValueMember = "CODIGO";

                    oColDataGridViewComboBoxSerCol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    oColDataGridViewComboBoxSerCol.MaxDropDownItems = 5;
                    oColDataGridViewComboBoxSerCol.ToolTipText = "Série del documento";
                    // The series list comes from the maintenance object, or from a new
                    // EtiquetasEnvio when none is set yet.
                    if (this._Etiqueta_Envio == null)
                        oColDataGridViewComboBoxSerCol.DataSource = (new EtiquetasEnvio())._Obtener_Series();
                    else
                        oColDataGridViewComboBoxSerCol.DataSource = this._Etiqueta_Envio._Obtener_Series();

                    this._dicColsReadOnly.Add(oColDataGridViewComboBoxSerCol.Name, oColDataGridViewComboBoxSerCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewComboBoxSerCol);
                }      
                #endregion
                
                #region "Documento"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxDocCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {                    
                    oColDataGridViewTextBoxDocCol.Name = Convert.ToString(NomCols._Documento);
                    oColDataGridViewTextBoxDocCol.HeaderText = "Nº Docum.";
                    oColDataGridViewTextBoxDocCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxDocCol.Width = 80;
                    oColDataGridViewTextBoxDocCol.Visible = true;
                    oColDataGridViewTextBoxDocCol._NoParar = false;
                    oColDataGridViewTextBoxDocCol.ReadOnly = false;
                    oColDataGridViewTextBoxDocCol.ToolTipText = "Número documento";
                    // Caps input at the NUMERO field length. A reported length of 0 or less leaves
                    // the grid's default limit in place.
                    int liMaxLength = _ewMante._GetMaxLength("NUMERO");
                    if (liMaxLength > 0)
                    {
                        oColDataGridViewTextBoxDocCol.MaxInputLength = liMaxLength;
                    }  
  
                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxDocCol.Name, oColDataGridViewTextBoxDocCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxDocCol);
                    // F4 on this column opens _btBrowserDocs, which redirects to the
                    // multi-document search.
                    this.ewgridDetalle._TeclaF4(Convert.ToString(NomCols._Documento), this._btBrowserDocs);
                                           
                }
                #endregion

                #region "_Cliente"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxColCliente = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    oColDataGridViewTextBoxColCliente.Name = Convert.ToString(NomCols._Cliente);
                    oColDataGridViewTextBoxColCliente.HeaderText = "Cod. Cliente";
                    oColDataGridViewTextBoxColCliente.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxColCliente.Width = 70;
                    // The customer code is kept as a hidden, read-only bound column.
                    oColDataGridViewTextBoxColCliente.Visible = false;
                    oColDataGridViewTextBoxColCliente._NoParar = true;
                    oColDataGridViewTextBoxColCliente.ReadOnly = true;
                    oColDataGridViewTextBoxColCliente.ToolTipText = "Código del cliente";

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxColCliente.Name, oColDataGridViewTextBoxColCliente.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxColCliente);
                }
                #endregion

                #region "_Cliente_Nombre"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxColClienteNombre = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    oColDataGridViewTextBoxColClienteNombre.Name = Convert.ToString(NomCols._Cliente_Nombre);
                    oColDataGridViewTextBoxColClienteNombre.HeaderText = "Nombre cliente";
                    oColDataGridViewTextBoxColClienteNombre.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxColClienteNombre.Width = 200;
                    oColDataGridViewTextBoxColClienteNombre.Visible = true;
                    oColDataGridViewTextBoxColClienteNombre._NoParar = true;
                    oColDataGridViewTextBoxColClienteNombre.ReadOnly = true;
                    oColDataGridViewTextBoxColClienteNombre.ToolTipText = "Nombre cliente";
                    liAcumWidth -= oColDataGridViewTextBoxColClienteNombre.Width;

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxColClienteNombre.Name, oColDataGridViewTextBoxColClienteNombre.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxColClienteNombre);
                }
                #endregion

                #region "Bultos"
                using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn oColDataGridViewNumericCol = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    oColDataGridViewNumericCol.Name = Convert.ToString(NomCols._Bultos);
                    oColDataGridViewNumericCol.HeaderText = "Bultos";
                    // Package count column, typed as decimal and edited with an up-down control.
                    oColDataGridViewNumericCol.ValueType = typeof(System.Decimal);
                    oColDataGridViewNumericCol.Width = 70;
                    oColDataGridViewNumericCol.Visible = true;
                    oColDataGridViewNumericCol._NoParar = false;
                    oColDataGridViewNumericCol.ToolTipText = "Bultos";
                    liAcumWidth -= oColDataGridViewNumericCol.Width;

                    this._dicColsReadOnly.Add(oColDataGridViewNumericCol.Name, oColDataGridViewNumericCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewNumericCol);
                }
                #endregion

                #region "Peso"
                using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn oColDataGridViewNumericCol = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    oColDataGridViewNumericCol.Name = Convert.ToString(NomCols._Peso);
                    oColDataGridViewNumericCol.HeaderText = "Peso";
                    oColDataGridViewNumericCol.ValueType = typeof(System.Decimal);
                    oColDataGridViewNumericCol.Width = 70;
                    oColDataGridViewNumericCol.Visible = true;
                    oColDataGridViewNumericCol._NoParar = false;
                    oColDataGridViewNumericCol.ToolTipText = "Peso";
                    oColDataGridViewNumericCol.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

                    // Max input length here doesn't work because we're using the NumericUpDown, so we've
                    // to customize the NumericUpDown itself
                    oColDataGridViewNumericCol.DecimalPlaces = oMascaraPeso._Num_Decimales;
                    // NumericUpDown keeps entries between Minimum and Maximum, which come from the
                    // weight mask. Thousands separators are turned off.
                    oColDataGridViewNumericCol.Maximum = oMascaraPeso._Rango_Max;
                    oColDataGridViewNumericCol.Minimum = oMascaraPeso._Rango_Min;
                    oColDataGridViewNumericCol.Increment = 1;
                    oColDataGridViewNumericCol.ThousandsSeparator = false;

                    this._dicColsReadOnly.Add(oColDataGridViewNumericCol.Name, oColDataGridViewNumericCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewNumericCol);
                }
                #endregion

                #region "_Portes"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxAcbCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    oColDataGridViewTextBoxAcbCol.Name = Convert.ToString(NomCols._Portes);
                    oColDataGridViewTextBoxAcbCol.HeaderText = "Portes";
                    // Freight charge column, typed as string rather than as a number.
                    oColDataGridViewTextBoxAcbCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxAcbCol.Width = 60;
                    oColDataGridViewTextBoxAcbCol.Visible = true;
                    oColDataGridViewTextBoxAcbCol._NoParar = false;
                    oColDataGridViewTextBoxAcbCol.ToolTipText = "Portes.";
                    liAcumWidth -= oColDataGridViewTextBoxAcbCol.Width;

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxAcbCol.Name, oColDataGridViewTextBoxAcbCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxAcbCol);
                }
                #endregion

                #region "_Agencia"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxAgeCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {                    
                    oColDataGridViewTextBoxAgeCol.Name = Convert.ToString(NomCols._Agencia);
                    oColDataGridViewTextBoxAgeCol.HeaderText = "Agencia";
                    oColDataGridViewTextBoxAgeCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxAgeCol.Width = 60;
                    oColDataGridViewTextBoxAgeCol.Visible = true;
                    oColDataGridViewTextBoxAgeCol._NoParar = false;
                    oColDataGridViewTextBoxAgeCol.ToolTipText = "Agencia";
                    // Caps the agency code at the AGENCIA field length when that length is
                    // positive.
                    int liMaxLength = _ewMante._GetMaxLength("AGENCIA");
                    if (liMaxLength > 0)
                    {
                        oColDataGridViewTextBoxAgeCol.MaxInputLength = liMaxLength;
                    } 

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxAgeCol.Name, oColDataGridViewTextBoxAgeCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxAgeCol);
                    
                    // F4 en la columna agencia
                    this._btBrowserAgencias._Campo_Predet = "CODIGO";
                    this._btBrowserAgencias._Campos = "CODIGO,NOMBRE";
                    this._btBrowserAgencias._Clave = "CODIGO";
                    this._btBrowserAgencias._Condicion = "";
                    this._btBrowserAgencias._DataBase = "GESTION";
                    this._btBrowserAgencias._Tabla = "AGENCIA";
                    this._btBrowserAgencias._Titulo = "Listado de agéncias de transporte";
                    this._btBrowserAgencias._Titulos_Campos = "Código, Nombre";
                    this.ewgridDetalle._TeclaF4(Convert.ToString(NomCols._Agencia), this._btBrowserAgencias);

                    // F5 en la columna agencia
                    this._btManteAgencias._Form = "AGENCIA";
                    this._btManteAgencias._NombreManteNet = "AGENCIA";
                    this.ewgridDetalle._TeclaF5(Convert.ToString(NomCols._Agencia), this._btManteAgencias);
                }
                #endregion

                #region "_Agencia_Nombre"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxAgeNomCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    // The agency name is read-only and is shown beside the code.
                    oColDataGridViewTextBoxAgeNomCol.Name = Convert.ToString(NomCols._Agencia_Nombre);
                    oColDataGridViewTextBoxAgeNomCol.HeaderText = "Nombre agencia";
                    oColDataGridViewTextBoxAgeNomCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxAgeNomCol.Width = 200;
                    oColDataGridViewTextBoxAgeNomCol.Visible = true;
                    oColDataGridViewTextBoxAgeNomCol._NoParar = true;
                    oColDataGridViewTextBoxAgeNomCol.ReadOnly = true;
                    oColDataGridViewTextBoxAgeNomCol.ToolTipText = "Nombre agencia";

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxAgeNomCol.Name, oColDataGridViewTextBoxAgeNomCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxAgeNomCol);
                }
                #endregion

                #region "_Pedido"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxPedCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {                    
                    oColDataGridViewTextBoxPedCol.Name = Convert.ToString(NomCols._Pedido);
                    oColDataGridViewTextBoxPedCol.HeaderText = "Pedido";
                    oColDataGridViewTextBoxPedCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxPedCol.Width = 80;
                    oColDataGridViewTextBoxPedCol.Visible = true;
                    oColDataGridViewTextBoxPedCol._NoParar = false;
                    oColDataGridViewTextBoxPedCol.ReadOnly = false;
                    oColDataGridViewTextBoxPedCol.ToolTipText = "Pedido";

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxPedCol.Name, oColDataGridViewTextBoxPedCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxPedCol);
                }
                #endregion

                #region "_Acabado"
                // Finish date. When its calendar cell is set to null, Evento_CalendarCell_a_Null
                // fills in the line's minimum date. Unconfirmed edits are rolled back by the
                // begin-edit, validating and end-edit handlers.
                using (brinoria.objetos.UserControls.Mantegrid.CalendarColumn oColCalendarPedCol = new brinoria.objetos.UserControls.Mantegrid.CalendarColumn())
                {
                    oColCalendarPedCol.Name = Convert.ToString(NomCols._Acabado);
                    oColCalendarPedCol.HeaderText = "Acabado";  
                    oColCalendarPedCol.ValueType = typeof(System.DateTime);
                    oColCalendarPedCol.Width = 100;
                    oColCalendarPedCol.Visible = true;
                    oColCalendarPedCol._NoParar = false;
                    oColCalendarPedCol.ReadOnly = false;
                    oColCalendarPedCol.ToolTipText = "Fecha acabado";

                    this._dicColsReadOnly.Add(oColCalendarPedCol.Name, oColCalendarPedCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColCalendarPedCol);
                }
                #endregion

                #region "_Coste"
                using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn oColDataGridViewNumericCostCol = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    oColDataGridViewNumericCostCol.Name = Convert.ToString(NomCols._Coste);
                    // The header shows the currency symbol in brackets. With no global currency
                    // object set, it reads Coste ().
                    string tcDescColumna = "Coste (" + (DatosGlobales._Moneda == null ? "" : DatosGlobales._Moneda._ObtenerSimboloDivisa()) + ")";
                    oColDataGridViewNumericCostCol.HeaderText = tcDescColumna;
                    oColDataGridViewNumericCostCol.ValueType = typeof(System.Decimal);
                    oColDataGridViewNumericCostCol.Width = 70;
                    oColDataGridViewNumericCostCol.Visible = true;
                    oColDataGridViewNumericCostCol._NoParar = false;
                    oColDataGridViewNumericCostCol.ToolTipText = "Coste";
                    liAcumWidth -= oColDataGridViewNumericCostCol.Width;

                    // Decimal places and range come from the global sale-price mask, so cost
                    // follows the same precision as sale prices.
                    oColDataGridViewNumericCostCol.DecimalPlaces = oMascaraCoste._Num_Decimales;
                    oColDataGridViewNumericCostCol.Maximum = oMascaraCoste._Rango_Max;
                    oColDataGridViewNumericCostCol.Minimum = oMascaraCoste._Rango_Min;
                    oColDataGridViewNumericCostCol.Increment = 1;
                    oColDataGridViewNumericCostCol.ThousandsSeparator = false;

                    this._dicColsReadOnly.Add(oColDataGridViewNumericCostCol.Name, oColDataGridViewNumericCostCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewNumericCostCol);
                }
                #endregion
                    
                #region "Recogida"
                // Pickup date, edited through a calendar column like the finish date but with no
                // rollback handling.
                using (brinoria.objetos.UserControls.Mantegrid.CalendarColumn oColCalendarRecoCol = new brinoria.objetos.UserControls.Mantegrid.CalendarColumn())
                {                    
                    oColCalendarRecoCol.Name = Convert.ToString(NomCols._Recogida);
                    oColCalendarRecoCol.HeaderText = "Recogida";
                    oColCalendarRecoCol.ValueType = typeof(System.DateTime);
                    oColCalendarRecoCol.Width = 100;
                    oColCalendarRecoCol.Visible = true;
                    oColCalendarRecoCol._NoParar = false;
                    oColCalendarRecoCol.ReadOnly = false;
                    oColCalendarRecoCol.ToolTipText = "Fecha recogida";

                    this._dicColsReadOnly.Add(oColCalendarRecoCol.Name, oColCalendarRecoCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColCalendarRecoCol);
                }
                #endregion

                #region BotónDirección
                // A button column with no data of its own. Evento_CellPainting draws a home icon
                // in each of its cells, and Evento_CellClick opens the line's address editor from
                // it.
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewButtonColumn oColBoton = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewButtonColumn())
                {
                    oColBoton.Name = Convert.ToString(NomCols._BotonDireccion);
                    oColBoton.HeaderText = "Dirección";
                    oColBoton.Width = 25;
                    oColBoton._NoParar = true;
                    this._dicColsReadOnly.Add(oColBoton.Name, oColBoton.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColBoton);
                }
                #endregion

                #region "_Direccion"
                // The address, postcode, town, province, phone and country columns are hidden and
                // read-only. They hold the line's address values in the grid without letting the
                // user edit them there.
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxDirCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    oColDataGridViewTextBoxDirCol.Name = Convert.ToString(NomCols._Direccion);
                    oColDataGridViewTextBoxDirCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxDirCol.Visible = false;
                    oColDataGridViewTextBoxDirCol._NoParar = true;
                    oColDataGridViewTextBoxDirCol.ReadOnly = true;

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxDirCol.Name, oColDataGridViewTextBoxDirCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxDirCol);
                }
                #endregion

                #region "_CPostal"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxDirCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    oColDataGridViewTextBoxDirCol.Name = Convert.ToString(NomCols._CPostal);
                    oColDataGridViewTextBoxDirCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxDirCol.Visible = false;
                    oColDataGridViewTextBoxDirCol._NoParar = true;
                    oColDataGridViewTextBoxDirCol.ReadOnly = true;

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxDirCol.Name, oColDataGridViewTextBoxDirCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxDirCol);
                }
                #endregion

                #region "_Poblacion"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxPobCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    oColDataGridViewTextBoxPobCol.Name = Convert.ToString(NomCols._Poblacion);
                    oColDataGridViewTextBoxPobCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxPobCol.Visible = false;
                    oColDataGridViewTextBoxPobCol._NoParar = true;
                    oColDataGridViewTextBoxPobCol.ReadOnly = true;

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxPobCol.Name, oColDataGridViewTextBoxPobCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxPobCol);
                }
                #endregion

                #region "_Provincia"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxProvCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    oColDataGridViewTextBoxProvCol.Name = Convert.ToString(NomCols._Provincia);
                    oColDataGridViewTextBoxProvCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxProvCol.Visible = false;
                    oColDataGridViewTextBoxProvCol._NoParar = true;
                    oColDataGridViewTextBoxProvCol.ReadOnly = true;

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxProvCol.Name, oColDataGridViewTextBoxProvCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxProvCol);
                }
                #endregion

                #region "_Telefono"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxTelCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    oColDataGridViewTextBoxTelCol.Name = Convert.ToString(NomCols._Telefono);
                    oColDataGridViewTextBoxTelCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxTelCol.Visible = false;
                    oColDataGridViewTextBoxTelCol._NoParar = true;
                    oColDataGridViewTextBoxTelCol.ReadOnly = true;

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxTelCol.Name, oColDataGridViewTextBoxTelCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxTelCol);
                }
                #endregion

                #region "_Pais"
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColDataGridViewTextBoxTelCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    oColDataGridViewTextBoxTelCol.Name = Convert.ToString(NomCols._Pais);
                    oColDataGridViewTextBoxTelCol.ValueType = typeof(System.String);
                    oColDataGridViewTextBoxTelCol.Visible = false;
                    oColDataGridViewTextBoxTelCol._NoParar = true;
                    oColDataGridViewTextBoxTelCol.ReadOnly = true;

                    this._dicColsReadOnly.Add(oColDataGridViewTextBoxTelCol.Name, oColDataGridViewTextBoxTelCol.ReadOnly);
                    this.ewgridDetalle._Grid.Columns.Add(oColDataGridViewTextBoxTelCol);
                }
                #endregion

            
                // Le decimos al grid donde están los datos
                if (this._Etiqueta_Envio != null)
                    this.ewgridDetalle._Grid.DataSource = this._Etiqueta_Envio._Lineas;   
                else
                    this.ewgridDetalle._Grid.DataSource = ((EtiquetasEnvio)this._ewMante)._Lineas;
               

                // Establecemos las columnas que están conectadas al grid
                foreach (System.Windows.Forms.DataGridViewColumn oColDataGridView in this.ewgridDetalle._Grid.Columns)
                {
                    // Binding happens only after all columns exist, pairing every column, the
                    // button column included, with the line member that shares its name.
                    oColDataGridView.DataPropertyName = oColDataGridView.Name;
                }
            }

            /// <summary>
            /// Comprueba que el estado del mantenimiento permite imprimir.
            /// </summary>
            /// <returns>True, si se puede imprimir</returns>
            private bool ValidarEstadoParaImpresion()
            {
                // Printing is allowed only in MostrandoRegistro. Editing or new entry asks the
                // user to leave edit mode; no record or waiting for a code asks for a document
                // first; any other state refuses without a message.
                bool lResult = false;
                switch (this._ewMante._Estado)
                {
                    case ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                    case ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                        this._MessageBox("Para realizar esta acción debe salir del modo de edición. ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                        lResult = false;
                        break;

                    case ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                    case ewbase.ewMante._EstadosMantenimiento.SinRegistro:
                        this._MessageBox("Para realizar esta acción debe seleccionar un documento antes. ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                        lResult = false;
                        break;

                    case ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                        lResult = true;
                        break;

                    default:
                        lResult = false;
                        break;
                }
                return lResult;
            }

            /// <summary>
            /// obtener si la etiqueta tiene lineas de portes
            /// </summary>
            /// <returns> True, si la etiqueta tiene lineas de portes</returns>
            private bool EtiquetaConLineas()
            {
                // False when there is no maintenance object or it reports no lines. It guards the
                // row-delete, new-row, import, browser and Desmarcar paths before they index or
                // change _Lineas.
                return (this._Etiqueta_Envio != null && this._Etiqueta_Envio._TieneLineas());
            }
            #endregion

            #region "Event subscribers"
             
             /// <summary>
             /// Runs after the base form is shown. With a non-null sender, focus goes to the number
             /// box, ready for a code to be typed.
             /// </summary>
             private void _Evento_FormMante_Shown_After(object sender)
             {
                 if (sender != null)
                 {
                     this.ewtextboxNumero.Focus();
                 }

             }

            /// <summary>
            /// Evento que controla el estado del mantenimiento del formulario de portes.
            /// </summary>
            /// <param name="teEstado">Estado del mantenimiento (nuevo, modificación, etc.)</param>
            private void Evento_Mantenimiento_Estado_Change(brinoria.ewbase.ewMante._EstadosMantenimiento teEstado)
            {
                // Column read-only flags are restored on every state change, before the header
                // controls and buttons are set for the new state.
                this.Form_Configurar_Columnas();

                switch (teEstado)
                {
                    case ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                        // While editing, the number can't change but the date, document search,
                        // Desmarcar and navigation can be used.
                        this.ewtextboxNumero.Enabled = false;
                        this.ewdateFecha.Enabled = true;
                        this._btVentasCli.Enabled = true;
                        this._btDesmarcar.Enabled = true;
                        this._btNavegarAlbaran.Enabled = true;
                        break;

                    case ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                        this.ewtextboxNumero.Enabled = false;
                        this.ewdateFecha.Enabled = true;
                        this._btVentasCli.Enabled = true;
                        this._btDesmarcar.Enabled = true;
                        this._btNavegarAlbaran.Enabled = true;

                        // Añadir una línea en blanco de portes
                        this._oLineaPortesNova = new EtiquetasEnvio.LineaPortes(this._Etiqueta_Envio);
                        // A new record always starts with one empty line. Evento_Row_New_Event and
                        // the import logic both treat a trailing line with a blank document as
                        // this placeholder.
                        this._Etiqueta_Envio._Lineas.Add(this._oLineaPortesNova);

                        // Mover el foco de la edición de los datos del envío al primer campo
                        this.ewdateFecha.Focus();
                        break;

                    case ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                        // While waiting for a code, only the number box is usable, and search,
                        // Desmarcar and navigation are off. Since every check compares the deposit
                        // flag with true, the null set here makes it count as not a deposit until
                        // a record sets it.
                        this.ewtextboxNumero.Enabled = true;
                        this.ewtextboxNumero.ReadOnly = false;
                        this.ewdateFecha.Enabled = false;
                        this.ewtextboxNumero.Focus();
                        this._btVentasCli.Enabled = false;
                        this._btDesmarcar.Enabled = false;
                        this._btNavegarAlbaran.Enabled = false;

                        // Reseteamos la variable EsUnDeposito del manamiento porque puede que ya se haya ejecutado y carezca de valor
                        // por ejemplo cuando se navega a través de las cabeceras de documentos.
                        ((EtiquetasEnvio)this._ewMante)._EsUnDeposito = null;
                        break;

                    case ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                        // While a record is shown, the header and editing buttons are off, and
                        // both print buttons are enabled.
                        this.ewtextboxNumero.Enabled = false;
                        this.ewdateFecha.Enabled = false;
                        this._btVentasCli.Enabled = false;
                        this._btDesmarcar.Enabled = false;
                        this._btEtiquetas.Enabled = true;
                        this._btReparto.Enabled = true;
                        this._btNavegarAlbaran.Enabled = true;
                        break;
                }
            }

            /// <summary>
            /// Cuando acaba la edición de la linea del grid pasa al estado de edición
            /// </summary>
            private void Evento_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
            {
                // On the first RowsAdded after CrearLineaPortesNueva, the grid switches to
                // EditOnEnter so the new row's cells start editing as soon as they are entered.
                // Evento_CellValueChanged sets EditOnKeystrokeOrF2 back after the first value
                // change.
                if (this._lNuevaLinea)
                {
                    this.ewgridDetalle._Grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
                    this._lNuevaLinea = false;
                }
                else if (_ewMante._Estado!=ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo) //No dar foco al grid si no, el grid no se puede cancelar.
                {
                    // Any other added row moves focus to the grid, except during new entry, when
                    // the grid keeps out of focus.
                    this.ewgridDetalle._Grid.Focus();
                }                
            }

            /// <summary>
            /// Before an edit begins, saves the number and series of the line being edited. For the
            /// finish date it saves the value and clears the validated flag. Reading
            /// _Lineas[e.RowIndex] relies on grid rows matching list indexes.
            /// </summary>
            private void Evento_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
            {
                if (e.ColumnIndex == ewgridDetalle._Grid.Columns[Convert.ToString(NomCols._Documento)].Index)
                {
                    this._cDocumentoOldVal = this._Etiqueta_Envio._Lineas[e.RowIndex]._Documento;
                }
                if (e.ColumnIndex == ewgridDetalle._Grid.Columns[Convert.ToString(NomCols._Serie)].Index)
                {
                    this._cSerieOldVal = this._Etiqueta_Envio._Lineas[e.RowIndex]._Serie;
                }
                if (e.ColumnIndex == ewgridDetalle._Grid.Columns[Convert.ToString(NomCols._Acabado)].Index)
                {
                    this._lAcabadoValidado = false;
                    this._dOldAcabadoVal = this._Etiqueta_Envio._Lineas[e.RowIndex]._Acabado;
                }
            }


            /// <summary>
            /// When a finish-date edit ends without CellValidating having run, and the last key
            /// wasn't Return, the date saved at begin-edit goes back into the cell.
            /// </summary>
            private void Evento_CellEndEdit(object sender, DataGridViewCellEventArgs e)
            {
                if (e.ColumnIndex == ewgridDetalle._Grid.Columns[Convert.ToString(NomCols._Acabado)].Index && !_lAcabadoValidado && ewgridDetalle._LastKey!=Keys.Return)
                {
                    ewgridDetalle._Grid[e.ColumnIndex, e.RowIndex].Value = this._dOldAcabadoVal;
                }
            }

            /// <summary>
            /// Marks the finish-date edit as validated, so CellEndEdit keeps the newly entered
            /// value.
            /// </summary>
            private void Evento_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
            {
                if (e.ColumnIndex == ewgridDetalle._Grid.Columns[Convert.ToString(NomCols._Acabado)].Index)
                {
                    this._lAcabadoValidado = true;
                }
            }

            /// <summary>
            /// Este evento se dispara una vez ha cambiado el valor de una celda en el grid del detalle.
            /// </summary>
            private void Evento_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
            {
                // Any value change returns the grid to EditOnKeystrokeOrF2, undoing the
                // EditOnEnter set for a new line.
                this.ewgridDetalle._Grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2; ;
                // Changing the series or number triggers a lookup only once both are non-blank.
                // For example, typing series A with an empty number does nothing; then typing 123
                // calls _Crear_desde_Documento with A, 123 and the deposit flag on that line.
                if(e.ColumnIndex == ewgridDetalle._Grid.Columns[Convert.ToString(NomCols._Serie)].Index
                    || e.ColumnIndex == ewgridDetalle._Grid.Columns[Convert.ToString(NomCols._Documento)].Index)
                {                    
                    string lcSerie = this._Etiqueta_Envio._Lineas[e.RowIndex]._Serie;
                    string lcNro = this._Etiqueta_Envio._Lineas[e.RowIndex]._Documento;
                    if (!string.IsNullOrWhiteSpace(lcSerie) && !string.IsNullOrWhiteSpace(lcNro))
                    {
                        if (!this._Etiqueta_Envio._Lineas[e.RowIndex]._Crear_desde_Documento(lcSerie, lcNro, this._Etiqueta_Envio._EsUnDeposito == true))
                        {
                            // When the lookup fails after the document number was edited, only the
                            // number goes back to its value from begin-edit. The series keeps what
                            // was typed.
                            if (e.ColumnIndex == ewgridDetalle._Grid.Columns[Convert.ToString(NomCols._Documento)].Index)
                                this._Etiqueta_Envio._Lineas[e.RowIndex]._Documento = this._cDocumentoOldVal;
                        }
                    }
                }
            }


            /// <summary>
            /// Acciones a realizar al pulsar la tecla Intro en el grid del detalle.
            /// </summary>
            private void Evento_ewgridDetalle_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
            {
                // Enter (character 13) on the document column opens the multi-document search, but
                // only while editing or entering a new record. With no current cell, nothing
                // happens.
                if (e.KeyChar == (char)13)
                {
                    if (this.ewgridDetalle._Grid.CurrentCell == null)
                    {
                        return;
                    }

                    //Columna que estamos editando
                    if (this.ewgridDetalle._Grid.CurrentCell.ColumnIndex == ewgridDetalle._Grid.Columns[NomCols._Documento.ToString()].Index)
                    {
                        // Mostramos los documentos disponibles
                        if (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                        {
                            this._btVentasCli._HacerClick();
                        }
                    }
                }
            }

            /// <summary>
            /// Cuando se elimina un elemento del grid de portes.
            /// </summary>
            private void Evento_Row_Delete_Event(System.Windows.Forms.DataGridViewRow trRowDelete)
            {
                // Deletes the line at the grid row's index, but only when the record has lines;
                // otherwise the request is ignored.
                if (EtiquetaConLineas())
                {
                    this.BorrarLineaPortesPorIndiceYRefrescarGrid(trRowDelete.Index);
                }
            }

            /// <summary>
            /// Cuando se produce un id de línea nuevo
            /// </summary>
            /// <param name="tnInsertLinea">Línea a insertar</param>
            private void Evento_Row_New_Event(int tnInsertLinea)
            {
                // Adds an empty line unless the last one already has a blank document, so repeated
                // Añadir never stacks empty rows. With lines [A-1, (blank)] nothing is added; with
                // [A-1] a blank line is appended. With no lines at all, one is always added.
                if (EtiquetaConLineas())
                {
                    if (!UltimaLineaPortesConDocumentoEnBlanco())
                    {
                        CrearLineaPortesNueva();
                    }
                }
                else
                {
                    CrearLineaPortesNueva();
                }
            }

            /// <summary>
            /// Looks only at the last line. Callers check EtiquetaConLineas first, because on an
            /// empty list the index would be -1 and the access would throw.
            /// </summary>
            private bool UltimaLineaPortesConDocumentoEnBlanco()
            {
                return string.IsNullOrWhiteSpace(this._Etiqueta_Envio._Lineas[this._Etiqueta_Envio._Lineas.Count - 1]._Documento);
            }

            /// <summary>
            /// Flags the next RowsAdded, appends a line owned by this record, and repaints the form
            /// so the grid shows it.
            /// </summary>
            private void CrearLineaPortesNueva()
            {
                this._lNuevaLinea = true;
                this._oLineaPortesNova = new EtiquetasEnvio.LineaPortes(this._Etiqueta_Envio);
                this._Etiqueta_Envio._Lineas.Add(this._oLineaPortesNova);
                this.Refresh();
            }
            
            /// <summary>
            /// Funcionalidad para mantenimiento de la direccion de los portes
            /// </summary>
            private void Evento_CellClick(DataGridViewCell tdgvCurrentCel)
            {
                // This handler and ewgridDetalle__CellClick, wired in InitializeComponent, both
                // receive the grid's _CellClick. A null cell is ignored here, and only the address
                // button column acts.
                if (tdgvCurrentCel == null)
                {
                    return;
                }
                //Columna dirección
                if (tdgvCurrentCel.OwningColumn.Name == Convert.ToString(NomCols._BotonDireccion))
                {
                    //Objeto
                    EtiquetasEnvio.LineaPortes loLin = (EtiquetasEnvio.LineaPortes)tdgvCurrentCel.OwningRow.DataBoundItem;

                    //Asegurarse que hemos seleccionado un documento.                    
                    if (loLin != null)
                    {
                        // The address editor opens only when the line already names a document;
                        // otherwise a warning is shown. _Show receives the grid's read-only flag,
                        // and the grid repaints afterwards.
                        if (string.IsNullOrWhiteSpace(loLin._Documento))
                        {
                            this._MessageBox("Debe indicar el documento orígen", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                            return;
                        }
                        loLin._Show(this.ewgridDetalle._ReadOnly);
                        this.ewgridDetalle.Refresh();
                    }
                }
            }
            
            /// <summary>
            /// Evento que gestiona la pintura de cada celda del datagrid, el botón añadido de direcciones.
            /// </summary>
            /// <param name="sender">Emisor del evento.</param>
            /// <param name="e">Argumentos de eventos.</param>
            private void Evento_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
            {
                
                // A negative column index is the row header, and a negative row index is the
                // column header; neither gets the icon.
                if (e.ColumnIndex >= 0)
                {
                    if (ewgridDetalle._Grid.Columns[e.ColumnIndex].Name == NomCols._BotonDireccion.ToString() && e.RowIndex >= 0)
                    {
                        // Paints the standard cell first, then the icon 3 px from the left and 2
                        // px from the top. A row or column smaller than the icon is enlarged; for
                        // example, a 14 px row under a 16 px icon becomes 16 px. Handled keeps the
                        // grid from painting over the icon.
                        e.Paint(e.CellBounds, System.Windows.Forms.DataGridViewPaintParts.All);
                        System.Windows.Forms.DataGridViewCell dgvcBusqueda = ewgridDetalle._Grid.Rows[e.RowIndex].Cells[NomCols._BotonDireccion.ToString()];
                        System.Drawing.Image Boton = brinoria.images.Properties.Resources.home_16;
                        e.Graphics.DrawImage(Boton, e.CellBounds.Left + 3, e.CellBounds.Top + 2);

                        // Redimensionamos la fila para que se vea el botón, después de esta acción no se verá la linea de edición del grid sino un rectángulo debajo de la fila amarillo fosforito esto es por problemas de diseño no de funcionalidad
                        if (ewgridDetalle._Grid.Rows[e.RowIndex].Height < Boton.Height) ewgridDetalle._Grid.Rows[e.RowIndex].Height = Boton.Height;
                        
                        // Redimensionamos el ancho de la columna en función al tamaño de la img
                        if (ewgridDetalle._Grid.Columns[e.ColumnIndex].Width < Boton.Width) ewgridDetalle._Grid.Columns[e.ColumnIndex].Width = Boton.Width;

                        e.Handled = true; // Required
                    }
                }
            }

            /// <summary>
            /// Obtener la fecha de acabado del material si es nula
            /// </summary>
            private void Evento_CalendarCell_a_Null(object sender, ref DateTime tdData)
            {
                // Replaces the calendar cell's null with the minimum date the line reports, both
                // in the ref value and in the cell.
                tdData = this._Etiqueta_Envio._Lineas[((DataGridViewCell)sender).RowIndex]._Determinar_Fecha_Minima();
                ((DataGridViewCell)sender).Value = tdData;

            }

            /// <summary>
            /// Cuando se cierra el formulario de búsqueda de documentos.
            /// </summary>
            /// <param name="sender">Botón de búsqueda con los documentos seleccionados.</param>
            private void _btVentasCli__Click_After(object sender)
            {
                // Runs after the search form closes. Without a button, a result list or any
                // results, nothing changes.
                brinoria.botones.Clases.btVentasCliMultiDoc _btn = sender as brinoria.botones.Clases.btVentasCliMultiDoc;
                if (_btn != null && _btn._Resultados != null && _btn._Resultados.Count > 0)
                {
                    // A trailing blank placeholder is remembered by index before anything is
                    // added. For example, lines [A-1, (blank)] plus results B-2 and B-3 become
                    // [A-1, (blank), B-2, B-3], and then index 1 is removed, leaving [A-1, B-2,
                    // B-3].
                    int lnIndiceLineaEnBlanco = -1;
                    if (this.EtiquetaConLineas() && this.UltimaLineaPortesConDocumentoEnBlanco()) {
                        lnIndiceLineaEnBlanco = this._Etiqueta_Envio._Lineas.Count - 1;
                    }

                    foreach (Dictionary<string, object> item in _btn._Resultados)
                    {
                        string lcNumero = String.Empty;
                        string lcLetra = String.Empty;
                        string lcCliente = String.Empty;
                        decimal lnImporte = 0.0M;
                        // A missing result key leaves an empty string, or an amount of 0 for
                        // Importe.
                        if (item.ContainsKey("Documento")) lcNumero = Convert.ToString(item["Documento"]);
                        if (item.ContainsKey("Letra")) lcLetra = Convert.ToString(item["Letra"]);
                        if (item.ContainsKey("Cliente")) lcCliente = Convert.ToString(item["Cliente"]);
                        if (item.ContainsKey("Importe")) lnImporte = Convert.ToDecimal(item["Importe"]);

                        // A fresh line is built for every result, even one that turns out to be a
                        // duplicate.
                        this._oLineaPortesNova = new EtiquetasEnvio.LineaPortes(this._Etiqueta_Envio, null, _Etiqueta_Envio._EsUnDeposito == true);
                        // Duplicates are matched on series and number as exact strings. Each
                        // duplicate overwrites _Error_Message, so only the last one's text
                        // remains, such as "El documento A - 123 ya forma parte de esta lista."
                        if (this._Etiqueta_Envio._Lineas.Where(lolin => lolin._Serie == lcLetra && lolin._Documento == lcNumero).Count() > 0)
                        {
                            string message = "El documento ";
                            if (!string.IsNullOrWhiteSpace(lcLetra)) message += lcLetra.Trim() + " - ";
                            message += lcNumero.Trim() + " ya forma parte de esta lista.";
                            this._Etiqueta_Envio._Error_Message = message;
                        }
                        else if (this._oLineaPortesNova._Crear_desde_Documento(this._cEmpresa, lcNumero, lcLetra, lcCliente, lnImporte, ref _oLineaPortesNova, this._Etiqueta_Envio._EsUnDeposito == true))
                        {
                            // Adds the field's current instance, since the ref argument may have
                            // replaced it. A failed lookup adds nothing.
                            this._Etiqueta_Envio._Lineas.Add(this._oLineaPortesNova);
                        }
                    }
                    // Removing after the loop keeps the saved index valid, because every new line
                    // was appended behind it.
                    if (lnIndiceLineaEnBlanco >= 0)  BorrarLineaPortesPorIndiceYRefrescarGrid(lnIndiceLineaEnBlanco);
                    // Results are cleared so that the next search starts empty.
                    _btn._LimpiarResultados();
                }
            }

            /// <summary>
            /// Cuando se abre el formulario de búsqueda de documentos.
            /// </summary>
            /// <param name="tlOk">Indica si se continúa con la búsqueda.</param>
            private void _btVentasCli__Click_Before(ref bool tlOk)
            {
                // Recomputed at click time because _EsUnDeposito is set back to null while waiting
                // for a code. A null or false flag searches delivery notes.
                this._btVentasCli._TipoDocumento = (_Etiqueta_Envio._EsUnDeposito == true) ? docsven.eTipoDocumento.DepositoVenta : docsven.eTipoDocumento.AlbaranVenta;
            }

            /// <summary>
            /// Sustituye el browser de documentos por la búsqueda de documentos de venta.
            /// </summary>
            /// <param name="tlOk">Indica si se continúa con el browser.</param>
            private void _btBrowserDocs__Click_Before(ref bool tlOk)
            {
                // Cancels the plain browser and runs the multi-document search in its place.
                tlOk = false;
                // lanzamos la busqueda de documentos
                this._btVentasCli._HacerClick();
            }

            /// <summary>
            /// Cuando se produce la navegación por el grid este es el método que va a catchear el evento
            /// para operar con tres métodos diferentes controlados por condiciones
            /// </summary>
            /// <param name="tlOk">Indica si se continúa con el browser.</param>
            private void _btBrowserIntegradoGrid__Click_Before(ref bool tlOk)
            {
                // Si estamos situados en la columna documentos se debe efectuar la búsqueda de documentos no la de portes
                if(this.ewgridDetalle._Grid.CurrentCell != null)
                    if (this.ewgridDetalle._Grid.CurrentCell.ColumnIndex == ewgridDetalle._Grid.Columns[NomCols._Documento.ToString()].Index)
                    {
                        // On the document column, the grid's browser is replaced by the
                        // multi-document search.
                        tlOk = false;
                        this._btVentasCli._HacerClick();
                        return;
                    }

                // Si la linea no contiene datos no deja abrir el browser
                if (!this.EtiquetaConLineas())
                {
                    // On any other column, the browser is blocked while the record has no lines.
                    tlOk = false;
                }

            }

            /// <summary>
            /// Controlador del evento Click del botón Ver documento
            /// </summary>
            /// <param name="sender">Emisor del evento.</param>
            /// <param name="e">Argumentos del evento.</param>
            private void _btNavegarGeneric_Click(object sender, EventArgs e)
            {
                // Comprobamos si se trata de un albarán en linea o de un deposito para llamar a los métodos de navegación oportunos
                if (this._Etiqueta_Envio._EsUnDeposito == true)
                {
                    // Removing the handler before adding it keeps exactly one subscription however
                    // often the button is used. Removing a handler that isn't attached does
                    // nothing.
                    this._btNavegarDeposito._Click_Before -= new brinoria.botones.Clases.btNavegarDeposito._Click_Before_Handler(Evento_NavegarDocumento__Click_Before);
                    this._btNavegarDeposito._Click_Before += new brinoria.botones.Clases.btNavegarDeposito._Click_Before_Handler(Evento_NavegarDocumento__Click_Before);
                    this._btNavegarDeposito.PerformClick();
                }
                else
                {
                    this._btNavegarAlbaran._Click_Before -= new brinoria.botones.Clases.btNavegarAlbaran._Click_Before_Handler(Evento_NavegarDocumento__Click_Before);
                    this._btNavegarAlbaran._Click_Before += new brinoria.botones.Clases.btNavegarAlbaran._Click_Before_Handler(Evento_NavegarDocumento__Click_Before);
                    this._btNavegarAlbaran.PerformClick();
                }
            }

            /// <summary>
            /// Pasa al botón de navegación el documento de la fila actual del grid.
            /// </summary>
            /// <param name="sender">Botón de navegación.</param>
            /// <param name="tlOk">Indica si se continúa con la navegación.</param>
            private void Evento_NavegarDocumento__Click_Before(object sender, ref bool tlOk)
            {
                // Passes the company, number and series of the current row to the navigation
                // button. No current row, or a blank number or series, cancels the navigation.
                if (this.ewgridDetalle._Grid.CurrentRow != null)
                {
                    string lcAlbaran = string.Empty;
                    string lcLetra = string.Empty;
                    lcAlbaran = Convert.ToString(this.ewgridDetalle._Grid[NomCols._Documento.ToString(), this.ewgridDetalle._Grid.CurrentRow.Index].Value);
                    lcLetra = Convert.ToString(this.ewgridDetalle._Grid[NomCols._Serie.ToString(), this.ewgridDetalle._Grid.CurrentRow.Index].Value);

                    if (!string.IsNullOrWhiteSpace(lcAlbaran) && !string.IsNullOrWhiteSpace(lcLetra))
                    {
                        ((brinoria.interficies.IEmpresaNumeroLetra)sender)._Empresa = this._cEmpresa;
                        ((brinoria.interficies.IEmpresaNumeroLetra)sender)._Numero = lcAlbaran;
                        ((brinoria.interficies.IEmpresaNumeroLetra)sender)._Letra = lcLetra;
                    }
                    else
                    {
                        tlOk = false;
                    }
                }
                else
                {
                    tlOk = false;
                }
            }

            /// <summary>
            /// Controlador del evento Click del botón de impresión de etiquetas.
            /// </summary>
            /// <param name="sender">Emisor del evento.</param>
            /// <param name="e">Argumentos del evento.</param>
            private void Evento_btEtiquetas_Click(object sender, EventArgs e)
            {
                // Prints the labels after DoPrint's checks pass.
                this.DoPrint(() =>
                    {
                        this._Etiqueta_Envio._Etiquetas();
                    });
                
            }

            /// <summary>
            /// Controlador del evento Click del botón de impresión de la hoja de reparto.
            /// </summary>
            /// <param name="sender">Emisor del evento.</param>
            /// <param name="e">Argumentos del evento.</param>
            private void Evento_btReparto_Click(object sender, EventArgs e)
            {
                // Prints the delivery sheet after DoPrint's checks pass.
                this.DoPrint(() =>
                    {
                        this._Etiqueta_Envio._Print();
                    });
            }



            /// <summary>
            /// Shared gate for both print actions. The state must be MostrandoRegistro, the record
            /// must have a code, and _Lineas must hold a line with a document and a line not marked
            /// printed. Then the print runs and the record reloads via _Load. A null code ends
            /// silently. For example, [A-1 printed, B-2 unprinted] prints, while [A-1 printed] only
            /// warns.
            /// </summary>
            private void DoPrint(Action toMetodoImpresion)
            {
                // Controlar el estado del mantenimiento para la impresión
                if (!ValidarEstadoParaImpresion())
                {
                    return;
                }

                if (this._Etiqueta_Envio._Codigo != null)
                {
                    if (this._Etiqueta_Envio._Lineas != null)
                    {
                        if (this._Etiqueta_Envio._Lineas.Where(loEti => !string.IsNullOrWhiteSpace(loEti._Documento)).Count() > 0)
                        {
                            if (this._Etiqueta_Envio._Lineas != null)
                            {
                                // Convert.ToBoolean treats a null Impresa as false, so such a line
                                // counts as unprinted.
                                if (this._Etiqueta_Envio._Lineas.Where(loEti => !Convert.ToBoolean(loEti._Impresa)).Count() > 0)
                                {
                                    toMetodoImpresion.Invoke();
                                    this._Etiqueta_Envio._Load();
                                }
                                else
                                {
                                    /* Todas las etiquetas marcadas como impresas */
                                    this._MessageBox("Todas las etiquetas de envío están marcadas como impresas.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                                }
                            }
                        }
                        else
                        {
                            this._MessageBox("El documento no tiene líneas.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                        }
                    }
                    else
                    {
                        /*  el documento no tiene líneas */
                        this._MessageBox("El documento no tiene líneas.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    }
                }
            }

            
            /// <summary>
            /// Controlador del evento Click del botón Desmarcar
            /// </summary>
            /// <param name="sender">Emisor del evento.</param>
            /// <param name="e">Argumentos del evento.</param>
            private void Evento_btDesmarcar_Click(object sender, EventArgs e)
            {
                // Writes false into every grid row's Impresa cell, the column DoPrint checks. When
                // the record has no lines, nothing is touched.
                if (this.EtiquetaConLineas())
                {
                    foreach (DataGridViewRow item in this.ewgridDetalle._Grid.Rows)
                    {
                        item.Cells[NomCols._Impresa.ToString()].Value = false;
                    }
                }
            }

            /// <summary>
            /// Hce el control del estado del checkbox
            /// </summary>
            /// <param name="sender">Emisor del evento Checked de checkbox.</param>
            /// <param name="e">Argumentos del evento Checked de checkbox.</param>
            private void chkFormatoEmpresa_CheckedChanged(object sender, EventArgs e)
            {
                // While the company's label format is used, the control for choosing another
                // format stays disabled.
                ucEtiquetas.Enabled = !this.chkFormatoEmpresa.Checked;
            }

            /// <summary>
            /// Evento de impresión del los controles de etiquetas
            /// </summary>
            /// <param name="tlOk">Indica si se continúa con la impresión.</param>
            private void ucEtiquetas__Print_Before(ref bool tlOk)
            {
                // Cancels every print request raised by the label-format control.
                tlOk = false;
            }


            /// <summary>
            /// Alterna la marca de impresa al pulsar en su columna cuando se muestra un registro.
            /// </summary>
            /// <param name="tdgvCurrentCel">Celda pulsada</param>
            private void ewgridDetalle__CellClick(DataGridViewCell tdgvCurrentCel)
            {
                // Acts only on the Impresa column while a record is shown. The state moves to
                // EditandoRegistro and the mark flips; a null value converts to false and becomes
                // true. In any other state, the click does nothing here.
                if (tdgvCurrentCel.ColumnIndex == ewgridDetalle._Grid.Columns[NomCols._Impresa.ToString()].Index)
                {
                    if (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                    {
                        this._ewMante._Estado = ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
                        tdgvCurrentCel.Value = !Convert.ToBoolean(tdgvCurrentCel.Value);
                    }
                }
            }

            #endregion

        #region Código generado por el diseñador

            /// <summary>
            /// Designer component container, released in Dispose.
            /// </summary>
            private System.ComponentModel.IContainer components;
            private brinoria.objetos.ewlabel ewlabelNumero;
            private brinoria.objetos.ewlabel ewlabelFecha;
            /// <summary>
            /// The detail grid; its inner _Grid is the DataGridView bound to _Lineas.
            /// </summary>
            private brinoria.objetos.UserControls.Mantegrid ewgridDetalle;
            private brinoria.objetos.ewtextbox ewtextboxNumero;
            private brinoria.objetos.ewdate ewdateFecha;
            /// <summary>
            /// Print tab holding the label and delivery-sheet buttons, the company-format check box
            /// and the label-format control. Both constructors remove it from the tab control.
            /// </summary>
            private System.Windows.Forms.TabPage tpImpresion;
            private brinoria.articulo.UserControls.Etiquetas ucEtiquetas;
            private brinoria.objetos.ewcheckbox chkFormatoEmpresa;
            /// <summary>
            /// Designer print-tab buttons. OnLoad gives them images, tooltips and the same click
            /// handlers as the option-menu buttons.
            /// </summary>
            private brinoria.objetos.ewbutton btReparto;
            private brinoria.objetos.ewbutton btEtiquetas;
            /// <summary>
            /// Panel de título del detalle.
            /// </summary>
            protected brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;

            /// <summary>
            /// Libera los recursos utilizados.
            /// </summary>
            /// <param name="disposing">true si se deben eliminar los recursos administrados.</param>
            protected override void Dispose(bool disposing)
            {
                // Designer components are released only when disposing is true; base.Dispose runs
                // in either case.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Places number and date on the additional header tab, the detail grid and its title
            /// panel on the Detalle tab, and the print controls on tpImpresion. It wires
            /// ewgridDetalle__CellClick and the check box's CheckedChanged, and leaves the date
            /// picker disabled until a state change enables it.
            /// </summary>
            private void InitializeComponent()
            {
                this.ewlabelNumero = new brinoria.objetos.ewlabel();
                this.ewlabelFecha = new brinoria.objetos.ewlabel();
                this.ewgridDetalle = new brinoria.objetos.UserControls.Mantegrid();
                this.ewdateFecha = new brinoria.objetos.ewdate();
                this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
                this.tpImpresion = new System.Windows.Forms.TabPage();
                this.btReparto = new brinoria.objetos.ewbutton();
                this.btEtiquetas = new brinoria.objetos.ewbutton();
                this.chkFormatoEmpresa = new brinoria.objetos.ewcheckbox();
                this.ucEtiquetas = new brinoria.articulo.UserControls.Etiquetas();
                this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
                this.ewtcCodigoNombre.SuspendLayout();
                this.tabPageCodigoNombre.SuspendLayout();
                this.tabPageAdicional.SuspendLayout();
                this.ewtcPaginas.SuspendLayout();
                this.tpGeneral.SuspendLayout();
                this._oToolStripContainer.SuspendLayout();
                this.ewPanelTituloLineaDetalles.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
                this.tpImpresion.SuspendLayout();
                this.ewPanelTitulo1.SuspendLayout();
                this.SuspendLayout();
                // 
                // _btBrowser
                // 
                this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
                this._btBrowser.FlatAppearance.BorderSize = 0;
                // 
                // ewtcCodigoNombre
                // 
                this.ewtcCodigoNombre.Size = new System.Drawing.Size(908, 120);
                this.ewtcCodigoNombre.TabIndex = 0;
                // 
                // tabPageCodigoNombre
                // 
                this.tabPageCodigoNombre.Size = new System.Drawing.Size(900, 91);
                // 
                // tabPageAdicional
                // 
                this.tabPageAdicional.Controls.Add(this.ewtextboxNumero);
                this.tabPageAdicional.Controls.Add(this.ewdateFecha);
                this.tabPageAdicional.Controls.Add(this.ewlabelFecha);
                this.tabPageAdicional.Controls.Add(this.ewlabelNumero);
                this.tabPageAdicional.Size = new System.Drawing.Size(900, 91);
                // 
                // ewtcPaginas
                // 
                this.ewtcPaginas.Controls.Add(this.tpImpresion);
                this.ewtcPaginas.Size = new System.Drawing.Size(908, 500);
                this.ewtcPaginas.Controls.SetChildIndex(this.tpImpresion, 0);
                this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
                // 
                // tpGeneral
                // 
                this.tpGeneral.Controls.Add(this.ewPanelTitulo1);
                this.tpGeneral.Controls.Add(this.ewgridDetalle);
                this.tpGeneral.Padding = new System.Windows.Forms.Padding(10);
                this.tpGeneral.Size = new System.Drawing.Size(900, 471);
                this.tpGeneral.Text = "Detalle";
                // 
                // _oToolStripContainer
                // 
                this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(908, 672);
                this._oToolStripContainer.Size = new System.Drawing.Size(908, 697);
                this._oToolStripContainer.TopToolStripPanelVisible = true;
                // 
                // ewPanelTituloLineaDetalles
                // 
                this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(3876, 17);
                this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(3876, 17);
                // 
                // ewLinea1
                // 
                this.ewLinea1.Size = new System.Drawing.Size(3618, 1);
                // 
                // ewlabelNumero
                // 
                this.ewlabelNumero.AutoSize = true;
                this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
                this.ewlabelNumero.Location = new System.Drawing.Point(38, 13);
                this.ewlabelNumero.Name = "ewlabelNumero";
                this.ewlabelNumero.Size = new System.Drawing.Size(59, 17);
                this.ewlabelNumero.TabIndex = 0;
                this.ewlabelNumero.Text = "Número:";
                // 
                // ewlabelFecha
                // 
                this.ewlabelFecha.AutoSize = true;
                this.ewlabelFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
                this.ewlabelFecha.Location = new System.Drawing.Point(38, 41);
                this.ewlabelFecha.Name = "ewlabelFecha";
                this.ewlabelFecha.Size = new System.Drawing.Size(48, 17);
                this.ewlabelFecha.TabIndex = 2;
                this.ewlabelFecha.Text = "Fecha: ";
                // 
                // ewgridDetalle
                // 
                this.ewgridDetalle._Anadir_Location = new System.Drawing.Point(1, 221);
                this.ewgridDetalle._Anadir_Text = "&Añadir";
                this.ewgridDetalle._Anadir_Visible = true;
                this.ewgridDetalle._Borrar_Location = new System.Drawing.Point(82, 221);
                this.ewgridDetalle._Borrar_Text = "&Borrar";
                this.ewgridDetalle._Borrar_Visible = true;
                this.ewgridDetalle._CurrentCel = null;
                this.ewgridDetalle._ManteTRel = null;
                this.ewgridDetalle._MostrarBrowMante = true;
                this.ewgridDetalle._ReadOnly = false;
                this.ewgridDetalle._RecuadroVisible = true;
                this.ewgridDetalle._Tactil = false;
                this.ewgridDetalle._Texto_Borrar_Registro = "";
                this.ewgridDetalle.Location = new System.Drawing.Point(10, 43);
                this.ewgridDetalle.Name = "ewgridDetalle";
                this.ewgridDetalle.Size = new System.Drawing.Size(880, 418);
                this.ewgridDetalle.TabIndex = 0;
                this.ewgridDetalle._CellClick += new brinoria.objetos.UserControls.Mantegrid._CellClick_Handler(this.ewgridDetalle__CellClick);
                // 
                // ewdateFecha
                // 
                this.ewdateFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
                this.ewdateFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
                this.ewdateFecha._Intervalo_Ejercicio = false;
                this.ewdateFecha.Checked = false;
                this.ewdateFecha.Enabled = false;
                this.ewdateFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
                this.ewdateFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
                this.ewdateFecha.Location = new System.Drawing.Point(96, 38);
                this.ewdateFecha.Name = "ewdateFecha";
                this.ewdateFecha.Size = new System.Drawing.Size(126, 24);
                this.ewdateFecha.TabIndex = 3;
                // 
                // ewtextboxNumero
                // 
                this.ewtextboxNumero._CanChangeStyle = false;
                this.ewtextboxNumero._NoMostrarTecladoTactil = false;
                this.ewtextboxNumero._PasswordChar = '\0';
                this.ewtextboxNumero._SoloNumeros = false;
                this.ewtextboxNumero._Tactil_Teclat_Numeric = false;
                this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
                this.ewtextboxNumero.Location = new System.Drawing.Point(96, 10);
                this.ewtextboxNumero.Name = "ewtextboxNumero";
                this.ewtextboxNumero.Size = new System.Drawing.Size(100, 24);
                this.ewtextboxNumero.TabIndex = 1;
                // 
                // tpImpresion
                // 
                this.tpImpresion.BackColor = System.Drawing.SystemColors.Control;
                this.tpImpresion.Controls.Add(this.btReparto);
                this.tpImpresion.Controls.Add(this.btEtiquetas);
                this.tpImpresion.Controls.Add(this.chkFormatoEmpresa);
                this.tpImpresion.Controls.Add(this.ucEtiquetas);
                this.tpImpresion.Location = new System.Drawing.Point(4, 25);
                this.tpImpresion.Name = "tpImpresion";
                this.tpImpresion.Padding = new System.Windows.Forms.Padding(3);
                this.tpImpresion.Size = new System.Drawing.Size(629, 178);
                this.tpImpresion.TabIndex = 1;
                this.tpImpresion.Text = "Impresión";
                // 
                // btReparto
                // 
                this.btReparto._Tooltip = "";
                this.btReparto.Font = new System.Drawing.Font("Arial", 9.5F);
                this.btReparto.Location = new System.Drawing.Point(173, 171);
                this.btReparto.Name = "btReparto";
                this.btReparto.Size = new System.Drawing.Size(109, 47);
                this.btReparto.TabIndex = 3;
                this.btReparto.Text = "Reparto";
                this.btReparto.UseVisualStyleBackColor = true;
                // 
                // btEtiquetas
                // 
                this.btEtiquetas._Tooltip = "";
                this.btEtiquetas.Font = new System.Drawing.Font("Arial", 9.5F);
                this.btEtiquetas.Location = new System.Drawing.Point(26, 171);
                this.btEtiquetas.Name = "btEtiquetas";
                this.btEtiquetas.Size = new System.Drawing.Size(105, 47);
                this.btEtiquetas.TabIndex = 2;
                this.btEtiquetas.Text = "Etiquetas";
                this.btEtiquetas.UseVisualStyleBackColor = true;
                // 
                // chkFormatoEmpresa
                // 
                this.chkFormatoEmpresa._GuardarEnSettings = false;
                this.chkFormatoEmpresa._OpcionConfiguracion = "";
                this.chkFormatoEmpresa.AutoSize = true;
                this.chkFormatoEmpresa.Checked = true;
                this.chkFormatoEmpresa.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkFormatoEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
                this.chkFormatoEmpresa.Location = new System.Drawing.Point(26, 17);
                this.chkFormatoEmpresa.Name = "chkFormatoEmpresa";
                this.chkFormatoEmpresa.Size = new System.Drawing.Size(389, 20);
                this.chkFormatoEmpresa.TabIndex = 1;
                this.chkFormatoEmpresa.Text = "Utilizar el formato de etiquetas del mantenimiento de empresa ";
                this.chkFormatoEmpresa.UseVisualStyleBackColor = true;
                this.chkFormatoEmpresa.CheckedChanged += new System.EventHandler(this.chkFormatoEmpresa_CheckedChanged);
                // 
                // ucEtiquetas
                // 
                this.ucEtiquetas._AutoLoadFirst = false;
                this.ucEtiquetas._MostrarImpresora = false;
                this.ucEtiquetas._ShowPrintButton = false;
                this.ucEtiquetas._TipoEtiqueta = "envioeti";
                this.ucEtiquetas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.ucEtiquetas.Location = new System.Drawing.Point(26, 54);
                this.ucEtiquetas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                this.ucEtiquetas.Name = "ucEtiquetas";
                this.ucEtiquetas.Size = new System.Drawing.Size(450, 68);
                this.ucEtiquetas.TabIndex = 0;
                // 
                // ewPanelTitulo1
                // 
                this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
                this.ewPanelTitulo1._Panel.Name = "_Panel";
                this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 120);
                this.ewPanelTitulo1._Panel.TabIndex = 1;
                this.ewPanelTitulo1._Titulo = "Detalles";
                this.ewPanelTitulo1.AllowDrop = true;
                this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
                this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
                this.ewPanelTitulo1.Location = new System.Drawing.Point(10, 10);
                this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
                this.ewPanelTitulo1.Name = "ewPanelTitulo1";
                this.ewPanelTitulo1.Size = new System.Drawing.Size(1422, 22);
                this.ewPanelTitulo1.TabIndex = 6;
                this.ewPanelTitulo1.TabStop = false;
                // 
                // frmEtiquetasEnvio
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.ClientSize = new System.Drawing.Size(908, 730);
                this.Name = "frmEtiquetasEnvio";
                this.Controls.SetChildIndex(this._oToolStripContainer, 0);
                this.ewtcCodigoNombre.ResumeLayout(false);
                this.tabPageCodigoNombre.ResumeLayout(false);
                this.tabPageCodigoNombre.PerformLayout();
                this.tabPageAdicional.ResumeLayout(false);
                this.tabPageAdicional.PerformLayout();
                this.ewtcPaginas.ResumeLayout(false);
                this.tpGeneral.ResumeLayout(false);
                this._oToolStripContainer.ResumeLayout(false);
                this._oToolStripContainer.PerformLayout();
                this.ewPanelTituloLineaDetalles.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
                this.tpImpresion.ResumeLayout(false);
                this.tpImpresion.PerformLayout();
                this.ewPanelTitulo1.ResumeLayout(false);
                this.ResumeLayout(false);
            }

        #endregion

    }
}
