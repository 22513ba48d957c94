/*
 * Implements a user control that shows and edits an entity's data-protection treatment across
 * several tab pages, working through an _ExtensionMante that must be a ManteExtEntidades.
 * Construction builds the designer layout, calls _BloquearControles(true) and sets up a summary
 * grid whose columns bind to IPropiedadTratamientoEntidad items. When the tab control becomes
 * visible with tpDatosPersonales already selected, or switches to that page, the grid's data
 * source is reloaded from the extension's _ObtenerEstado. The DataSourceChanged handler then sets
 * a state image in every bound row. A code filter can be injected through _FiltroCodigo, which
 * places and configures it inside the code panel.
 */
namespace gardenix.rgpd.Visual.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using gardenix.rgpd.Negocio;
    using gardenix.rgpd.Negocio.Interficies;
    using gardenix.rgpd.Negocio.Mantes;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using static brinoria.objetos.UserControls.Mantegrid;
    using brinoria.txtbox;
    using brinoria.txtbox.UserControls;

    public partial class rgpdTratamientoEntidad : UserControl, ITabMante
    {
        #region Properties

        /// <summary>
        /// Casts the shared extensionMante. It stays null when the parameterless constructor was
        /// used, and an extension of any other type makes the cast throw InvalidCastException.
        /// </summary>
        private ManteExtEntidades _RgpdEntidad
        {
            get
            {
                return (ManteExtEntidades)extensionMante;
            }
        }

        /// <summary>
        /// Assigning a filter swaps the instance and then runs configurarFiltroCodigo. The new
        /// control ends up inside _oPanelCodigo with a fixed size, font and combo style, and its
        /// visibility follows the last SetVisibilidadFiltroCodigoTo call.
        /// </summary>
        public ewtxtcodlabel _FiltroCodigo
        {
            get
            {
                return _oFiltroCodigo;
            }
            set
            {
                _oFiltroCodigo = null;
                _oFiltroCodigo = value;
                Trace.WriteLineIf(Debugger.IsAttached, "Type FiltroCodigo " + _oFiltroCodigo.GetType().Name);
                configurarFiltroCodigo();
            }
        }

        /// <summary>
        /// Reads and writes straight through to the extension, so extensionMante must be set to a
        /// ManteExtEntidades before use. The control keeps no copy of its own.
        /// </summary>
        public String _CodigoEntidad
        {
            get
            { return _RgpdEntidad._CodigoEntidad; }
            set
            { _RgpdEntidad._CodigoEntidad = value; }
        }

        #endregion Properties

        #region Private fields
        /// <summary>
        /// Extension shared with the owning maintenance screen; everything that reads _RgpdEntidad
        /// depends on it.
        /// </summary>
        public _ExtensionMante extensionMante;
        /// <summary>
        /// Default instance, replaced whenever a filter is assigned through _FiltroCodigo.
        /// </summary>
        private ewtxtcodlabel _oFiltroCodigo = new ewtxtcodlabel();
        /// <summary>
        /// Remembered so that a filter assigned later through _FiltroCodigo gets the same
        /// visibility that SetVisibilidadFiltroCodigoTo gave the panel.
        /// </summary>
        private bool filtroCodigoVisible = true;
        private bool _actualizandoTratamiento = false;

        private System.Windows.Forms.TabPage _loCurrentTabPage;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private ewlabel lblFechaRecepcionConsentimiento;
        private ewlabel lblFechaLimiteConsentimiento;
        private ewlabel lblFechaSolicitudConsentimiento;
        private ewlabel lblCodigo;
        private ewcheckbox chkTratamiento;
        private ewlabel lblInteresado;
        private ewtextbox txtInteresado;
        private ewdate _oFechaSolicitud;
        private ewdate _oFechaLimiteConsentimiento;
        private ewlabel lblOrigen;
        private ewcheckbox ewcheckboxPUBLICIDrgpd;
        private ewcheckbox chkAutorizaCesionDatos;
        private ewlabel lblAutorizaCesionDatos;
        private ewtextbox txtAutorizaCesionDatos;
        private ewcheckbox chkTransferenciaInternacional;
        private ewlabel lblTransferenciaInternacional;
        private ewtextbox txtTransferenciaInternacional;
        private ewlabel ewlabelCODSUPRrgpd;
        private ewlabel lblFechaSolicitudSupresion;
        private ewdate _oFechaSolicitudSupresion;
        private ewlabel lblFechaInicioBloqueo;
        private ewdate _oFechaInicioBloqueo;
        private ewcheckbox chkDatosSuprimidos;
        private ewlabel lblFechaEmisionPortabilidad;
        private ewdate _oFechaEmisionPortabilidad;
        private ewtabcontrol tpTratamientoEntidad;
        private System.Windows.Forms.TabPage tpDatosPersonales;
        private System.Windows.Forms.TabPage tpConsentimiento;
        private System.Windows.Forms.TabPage tpSupresion;
        private System.Windows.Forms.TabPage tpPortabilidad;
        private System.Windows.Forms.TabPage tpInformes;
        private txtorigen txtorigenDatos;
        private ewlabel lblOrigenDatos;
        private ewdate _oFechaConsentimiento;
        private GestdocRgpdFile gestdocRgpdFileIDFSOL;
        private GestdocRgpdFile gestdocRgpdFileIDFCONS;
        private GestdocRgpdFile gestdocRgpdFileIDFEMIPO;
        private GestdocRgpdFile gestdocRgpdFileIDFPORTA;
        private GestdocRgpdFile gestdocRgpdFileConsentimiento;
        private ewtablelayoutpanel _oTablePpal;
        private ewpanel _oPanelEntidad;
        private txtentidad_c FiltroEntidad;
        private ewpanel _oPanelCodigo;
        private txtentidad_c FiltroTxtentidad_c;
        private ewlabel lblEntidad;
        private ewlabel ewlabelCODIGOrgpd;
        private txtmotisupr FiltroMotivoSupresion;
        private ewtablelayoutpanel _oTableSupresion;
        private ewtablelayoutpanel _oTableEmisionPortabilidad;
        private ewtablelayoutpanel _oTableSolicitudPortabilidad;
        private ewlabel lblFechaSolicitudPortabilidad;
        private ewdate _oFechaSolicitudPortabilidad;
        private ewtablelayoutpanel _oTableTratamiento;
        private ewtablelayoutpanel _oTableSolicitudConsentimiento;
        private ewtablelayoutpanel _oTableConsentimientoRecibido;
        private ewtablelayoutpanel _oTableUsoDatos;
        private ewtablelayoutpanel _oTableConssentimientoPpal;
        private ewPanelTitulo TituloUsoConsentimiento;
        private ewPanelTitulo TituloSolicitudConsentimiento;
        private ewPanelTitulo TituloConsentimientoRecibido;
        private ewPanelTitulo TituloDatosPersonales;
        private ewtablelayoutpanel _oTableSupresionPrincipal;
        private ewPanelTitulo TituloSolicitudSupresion;
        private ewtablelayoutpanel _oTablePortabilidadPpal;
        private ewPanelTitulo TituloPortabilidad;
        private ewbutton btRealizarSupresion;
        private GestdocRgpdFile gestdocRgpdFileIDFSOLSU;
        private ewPanelTitulo TituloSolicitudAcceso;
        private ewtablelayoutpanel _oTableDerechoAcceso;
        private GestdocRgpdFile gestdocRgpdFileIDFSOLAC;
        private ewdate _oFechaSolicitudAcceso;
        private ewlabel lblFechaSolicitudAcceso;
        private ewlabel lblFechaEmisionAcceso;
        private ewdate _oFechaEmisionAcceso;
        private GestdocRgpdFile gestdocRgpdFileIDFCONAC;
        private GestdocRgpdFile gestdocRgpdFileIDFRECSO;
        private ewlabel lblFechaAcuseReciboSolicitudSupresion;
        private ewdate _oFechaAcuseReciboSolicitudSupresion;
        private ewtablelayoutpanel _oTableAnonimizacion;
        private ewdate _oFechaPropuestaAnonimizacion;
        private ewlabel lblFechaPropuestaAnonimizacion;
        private ewPanelTitulo TituloAnonimizacion;
        private ewpanel _oPanelMotivoSupresion;
        private ewpanel _oPanelOrigenDatos;
        private ewtablelayoutpanel _oTableRegistroActividad;
        private ewPanelTitulo TituloRegistroActividad;
        private ewgrid _oGridRegistroActividad;
        private ewtablelayoutpanel _oTableFechasTratamiento;
        private ewdate _oFechaAutorizacionTratamiento;
        private ewlabel lblFechaAutorizacionTratamiento;
        private ewPanelTitulo ewPanelTitulo1;
        private ewgrid _oGridResumen;
        private ewlabel lblInstrucciones;
        private ewcheckbox chkNoEnviarComunicados;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves extensionMante null, so the summary refresh does nothing until an extension is
        /// assigned to the public field.
        /// </summary>
        public rgpdTratamientoEntidad()
        {
            inicializarControl();
        }

        /// <summary>
        /// The layout is built first and the extension assigned afterwards, so inicializarControl
        /// always runs with the extension still null. The first summary load comes later, from the
        /// visibility or tab events.
        /// </summary>
        public rgpdTratamientoEntidad(_ExtensionMante _extensionMante)
        {
            inicializarControl();
            extensionMante = _extensionMante;
        }
        #endregion

        #region Methods

        internal void SetVisibilidadFiltroEntidadTo(bool tlVisible)
        {
            _oPanelEntidad.Visible = tlVisible;
        }

        /// <summary>
        /// Also records the flag, because the filter control itself can be replaced later and must
        /// reuse it.
        /// </summary>
        internal void SetVisibilidadFiltroCodigoTo(bool tlVisible)
        {
            _oPanelCodigo.Visible = tlVisible;
            filtroCodigoVisible = tlVisible;
        }

        /// <summary>
        /// The order matters. Designer controls must exist before anything touches them, and the
        /// summary columns must be added before any DataSource is assigned so the bound properties
        /// map onto them.
        /// </summary>
        private void inicializarControl()
        {
            InitializeComponent();
            _oTableAnonimizacion.Visible = false;
            if (DesignMode)
            {
                // In design mode every date picker is disabled. At run time only the treatment
                // checkbox handler is hooked instead.
                _oFechaConsentimiento.Enabled = _oFechaEmisionPortabilidad.Enabled = _oFechaInicioBloqueo.Enabled = _oFechaLimiteConsentimiento.Enabled = _oFechaSolicitud.Enabled =
                _oFechaSolicitudPortabilidad.Enabled = _oFechaSolicitudSupresion.Enabled = _oFechaSolicitudAcceso.Enabled = _oFechaEmisionAcceso.Enabled = _oFechaAcuseReciboSolicitudSupresion.Enabled = _oFechaPropuestaAnonimizacion.Enabled =  _oFechaAutorizacionTratamiento.Enabled = false;
            }
            else
            {
                chkTratamiento.CheckedChanged += chkTratamiento_CheckedChanged;
            }
            // Both filter panels follow DesignMode: they are hidden at run time and shown in the
            // designer, until the owner calls the setters.
            SetVisibilidadFiltroCodigoTo(DesignMode);
            SetVisibilidadFiltroEntidadTo(DesignMode);

            // The horizontal scroll settings are applied with AutoScroll off, then AutoScroll is
            // switched back on. This leaves the main table scrolling vertically while the
            // horizontal bar stays disabled and hidden.
            _oTablePpal.AutoScroll = false;
            _oTablePpal.HorizontalScroll.Enabled = false;
            _oTablePpal.HorizontalScroll.Visible = false;
            _oTablePpal.HorizontalScroll.Maximum = 0;
            _oTablePpal.AutoScroll = true;

            //Desactivamos el popup de codigo origen datos
            txtorigenDatos._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
            // The suppression-motive filter uses the same combo presentation.
            FiltroMotivoSupresion._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
            // The refresh handlers are only attached at run time, so the designer never queries
            // the extension.
            if (!(this.DesignMode))
            {
                tpTratamientoEntidad.VisibleChanged += tpTratamientoEntidad_VisibleChanged;
                tpTratamientoEntidad.Selecting += tpTratamientoEntidad_Selecting;
            }

            // Called with true before the summary grid is set up.
            _BloquearControles(true);
            
            inicializarGridResumen();
           

            // Unlike the two refresh handlers, Selected is subscribed in design mode as well.
            tpTratamientoEntidad.Selected += tpTratamientoEntidad_Selected;
        }

        /// <summary>
        /// Builds five columns by hand with AutoGenerateColumns off. Descripcion is bound to
        /// _Nombre and fills the width, Propiedad and Estado are bound but hidden, ImgEstado is
        /// unbound and filled by the DataSourceChanged handler, and Fecha shows _Fecha.
        /// </summary>
        private void inicializarGridResumen()
        {
            Trace.WriteLineIf(Debugger.IsAttached, $"Control {nameof(rgpdTratamientoEntidad)} => Invocación del método {nameof(inicializarGridResumen)}");

            _oGridResumen.AutoGenerateColumns = false;

            using (ewDataGridViewTextBoxColumn columnNombre = new ewDataGridViewTextBoxColumn())
            {
                columnNombre.Name = "Descripcion";
                // nameof keeps each binding in step with the interface member names, since the
                // grid looks up these properties on each item by name.
                columnNombre.DataPropertyName = nameof(IPropiedadTratamientoEntidad._Nombre);
                columnNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                columnNombre.HeaderText = "Descripción";
                columnNombre.ValueType = typeof(string);
                columnNombre.Visible = true;
                columnNombre._NoParar = true;
                columnNombre.ReadOnly = true;
                columnNombre.ToolTipText = "Descripción";
                columnNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                columnNombre.MinimumWidth = 60;
                columnNombre.Resizable = DataGridViewTriState.True;
                _oGridResumen.Columns.Add(columnNombre);
            }
            using (ewDataGridViewTextBoxColumn columnPropiedad = new ewDataGridViewTextBoxColumn())
            {
                columnPropiedad.Name = "Propiedad";
                columnPropiedad.HeaderText = "Propiedad";
                columnPropiedad.DataPropertyName = nameof(IPropiedadTratamientoEntidad._Propiedad);
                columnPropiedad.ValueType = typeof(string);
                columnPropiedad.Width = 100;
                columnPropiedad.Visible = false;
                columnPropiedad._NoParar = true;
                columnPropiedad.ReadOnly = true;
                columnPropiedad.ToolTipText = "Nombre de la propiedad";
                columnPropiedad.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                _oGridResumen.Columns.Add(columnPropiedad);
            }
            using (ewDataGridViewCheckBoxColumn columnEstado = new ewDataGridViewCheckBoxColumn())
            {
                columnEstado.Name = "Estado";
                columnEstado.HeaderText = "Estado";
                // Hidden, but its bound value is what the row handler reads to decide where the
                // image goes.
                columnEstado.DataPropertyName = nameof(IPropiedadTratamientoEntidad._Estado);
                columnEstado.ValueType = typeof(bool);
                columnEstado.Visible = false;
                columnEstado.Width = 50;
                columnEstado.ToolTipText = "Estado de la propiedad";
                columnEstado.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                columnEstado.SortMode = DataGridViewColumnSortMode.NotSortable;
                _oGridResumen.Columns.Add(columnEstado);
            }
            // Not bound to any property; its value is set per row in
            // _oGridResumen_DataSourceChanged.
            using (DataGridViewImageColumn columnEstadoImagen = new DataGridViewImageColumn())
            {
                columnEstadoImagen.Name = "ImgEstado";
                columnEstadoImagen.HeaderText = "Estado";
                columnEstadoImagen.ValueType = typeof(ewbutton);
                columnEstadoImagen.Visible = true;
                columnEstadoImagen.Width = 50;
                columnEstadoImagen.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                columnEstadoImagen.SortMode = DataGridViewColumnSortMode.NotSortable;
                _oGridResumen.Columns.Add(columnEstadoImagen);
            }

            using (ewDataGridViewTextBoxColumn columnFechaModif = new ewDataGridViewTextBoxColumn())
            {
                columnFechaModif.Name = "Fecha";
                columnFechaModif.DataPropertyName = nameof(IPropiedadTratamientoEntidad._Fecha);
                columnFechaModif.HeaderText = "Fecha";
                columnFechaModif.ValueType = typeof(string);
                // Day/month/year pattern for the date column.
                columnFechaModif.DefaultCellStyle.Format = "dd/MM/yyyy";
                columnFechaModif.Visible = true;
                columnFechaModif._NoParar = true;
                columnFechaModif.ReadOnly = true;
                columnFechaModif.Width = 110;
                columnFechaModif.ToolTipText = "Fecha";
                columnFechaModif.Resizable = DataGridViewTriState.True;
                _oGridResumen.Columns.Add(columnFechaModif);
            }

            // Removing before adding keeps a single subscription even if this method runs more
            // than once.
            _oGridResumen.DataSourceChanged -= _oGridResumen_DataSourceChanged;
            _oGridResumen.DataSourceChanged += _oGridResumen_DataSourceChanged;

        }

        /// <summary>
        /// Runs after every data source assignment, so the images are set again each time
        /// actualizarImagenesResumenRgpd reloads the grid.
        /// </summary>
        private void _oGridResumen_DataSourceChanged(object sender, EventArgs e)
        {
            Trace.WriteLineIf(Debugger.IsAttached, $"Control {nameof(rgpdTratamientoEntidad)} => Invocación del método {nameof(_oGridResumen_DataSourceChanged)}");

            foreach (DataGridViewRow columnFechaModif in _oGridResumen.Rows)
            {
                // Rows with no bound item, such as a placeholder new row, are skipped.
                if (columnFechaModif.DataBoundItem != null)
                {
                    // Every bound item must implement IPropiedadTratamientoEntidad or the cast
                    // throws.
                    bool estado = ((IPropiedadTratamientoEntidad)columnFechaModif.DataBoundItem)._Estado;

                    // Every row gets the same accept image, and only the padding differs. A true
                    // state keeps the image at the left edge with padding 0. A false state adds a
                    // 200-pixel left padding, which in a cell narrower than that pushes the image
                    // out of the drawn area. The result is that only rows whose _Estado is true
                    // show the tick.
                    DataGridViewCellStyle estilo = new DataGridViewCellStyle()
                    {
                        Padding = new Padding(estado ? 0 : 200, 0, 0, 0)
                    };
                    columnFechaModif.Cells["ImgEstado"].Style = estilo;
                    columnFechaModif.Cells["ImgEstado"].Value = brinoria.images.Properties.Resources.mant_accept_16;
                }
            }
        }

        /// <summary>
        /// This fires on both show and hide. The grid is reloaded only when the tab control becomes
        /// visible with tpDatosPersonales already selected, a case in which Selecting does not
        /// fire.
        /// </summary>
        private void tpTratamientoEntidad_VisibleChanged(object sender, EventArgs e)
        {

            if (tpTratamientoEntidad.Visible && tpTratamientoEntidad.SelectedTab == tpDatosPersonales)
            {
                Trace.WriteLineIf(Debugger.IsAttached, $"Control {nameof(rgpdTratamientoEntidad)} => Actualización estado forzada cambio de visibilidad del control");
                actualizarImagenesResumenRgpd();
            }
        }

        /// <summary>
        /// Selecting fires before the page switches, so the grid is reloaded on the way to
        /// tpDatosPersonales and is current when that page appears. Moving to other pages triggers
        /// nothing.
        /// </summary>
        private void tpTratamientoEntidad_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == tpDatosPersonales)
            {
                Trace.WriteLineIf(Debugger.IsAttached, $"Control {nameof(rgpdTratamientoEntidad)} => Actualización estado forzada por cambio a tabpage de datos personales");
                actualizarImagenesResumenRgpd();
            }
        }

        /// <summary>
        /// Without an extension nothing happens and the grid keeps its previous rows. Otherwise,
        /// assigning the new data source triggers _oGridResumen_DataSourceChanged, which sets the
        /// images.
        /// </summary>
        private void actualizarImagenesResumenRgpd()
        {
            Trace.WriteLineIf(Debugger.IsAttached, $"Control {nameof(rgpdTratamientoEntidad)} => Invocación del método {nameof(actualizarImagenesResumenRgpd)}");

            if (_RgpdEntidad != null)
            {
                _oGridResumen.DataSource = _RgpdEntidad._ObtenerEstado();
            }
        }

        /// <summary>
        /// The Contains check means that reassigning the same instance does not add it to
        /// _oPanelCodigo twice.
        /// </summary>
        private void configurarFiltroCodigo()
        {
            Trace.WriteLineIf(Debugger.IsAttached, $"Control {nameof(rgpdTratamientoEntidad)} => Invocación del método {nameof(configurarFiltroCodigo)}");

            if (!_oPanelCodigo.Controls.Contains(_oFiltroCodigo))
            {
                //Si el filtro de código no está añadido se añade
                _oPanelCodigo.Controls.Add(_oFiltroCodigo);
            }

            // Fixed layout: the drop-down is 197 wide and 106 high, and the filter sits at (120,
            // 2) inside the code panel with a size of 482 by 25 pixels.
            _oFiltroCodigo._Alto_Despleg_Combo = 106;
            _oFiltroCodigo._Ancho_Despleg_Combo = 197;
            _oFiltroCodigo._Autoload_Mante_FirstValue = false;
            _oFiltroCodigo._CaracterAncho = ' ';
            _oFiltroCodigo._Consultar_Usuario_Seleccion_Multiple = true;
            _oFiltroCodigo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            _oFiltroCodigo._Mostrar_Mensaje = true;

            // Combo presentation, matching the origin and suppression-motive filters.
            _oFiltroCodigo._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
            _oFiltroCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            _oFiltroCodigo.Location = new System.Drawing.Point(120, 2);
            _oFiltroCodigo.Margin = new System.Windows.Forms.Padding(2);
            _oFiltroCodigo.Name = "FiltroCodigo";
            _oFiltroCodigo.Size = new System.Drawing.Size(482, 25);
            _oFiltroCodigo.TabIndex = 1;
            // Uses the remembered flag, so a filter assigned after
            // SetVisibilidadFiltroCodigoTo(false) also starts hidden.
            _oFiltroCodigo.Visible = filtroCodigoVisible;
            
        }
        
        #endregion
    }
}
