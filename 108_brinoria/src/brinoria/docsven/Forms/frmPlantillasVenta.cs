/*
 * Drives the screen that maintains sales document templates: header defaults, a client grid, an
 * article/concept lines grid and a planning panel, all bound to one PlantillasVenta business
 * object. The constructor runs the designer layout, and outside executable hosts skips the
 * global-variable setup. OnLoad stores the business object in _Negocio, attaches both grids to its
 * collections and hooks the grid events. _Binding then binds the header controls, and
 * _BloquearControles sets what is editable from the maintenance state. OnShown adds the Duplicar
 * and Generar toolbar buttons and subscribes the currency handlers, which OnClosing removes.
 * _Negocio must be set before _Binding, _BloquearControles or any grid handler runs, because they
 * use it without a null check; _DesactivarValidarDivisa and _lSemaforo are shared flags that
 * switch validation off for a while.
 */
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.cliente;
using brinoria.docsven.Clases;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven.Forms
{
    public partial class frmPlantillasVenta : brinoria.formul.Forms.FormMante
    {
        /// <summary>
        /// Business object being edited. It is assigned only in OnLoad, as _ewMante cast to
        /// PlantillasVenta, so it stays null until OnLoad runs or if _ewMante holds another type.
        /// </summary>
        public PlantillasVenta _Negocio = null;
        /// <summary>
        /// Company currency code, read once when the instance is built. It becomes the default
        /// currency in ConstructorPrivado and again on every _Nuevo.
        /// </summary>
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// Together with the lots flag below, this decides whether the lines footer note is shown
        /// and what it says.
        /// </summary>
        private bool instalacionConSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        private bool instalacionConLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        /// <summary>
        /// Display name for lots. The footer note uses it in lower case wherever lots are
        /// mentioned.
        /// </summary>
        private string _defLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;

        /// <summary>
        /// Desactivar la validación de divisa cuando el tipo de cambio no existe
        /// </summary>
        private bool _DesactivarValidarDivisa = false;
        /// <summary>
        /// Re-entrance guard for _Grid_CellValidating. It is set while SeleccionarArticulosRaiz
        /// runs, so any nested CellValidating raised by its CancelEdit/BeginEdit calls is skipped.
        /// </summary>
        private bool _lSemaforo = false;

        /// <summary>
        /// Both flags are read at construction and used only in MtgLineas__ColChange. They decide
        /// whether the Unidades cell of a line with boxes stays editable.
        /// </summary>
        private bool _lModUnicaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modunicaja"));
        private bool _trabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));

        /// <summary>
        /// Parameterless constructor used by the designer and chained by the business-object
        /// constructor. It fixes the screen id to PLAVENTA and turns on the favourites, shortcut
        /// and access-management options.
        /// </summary>
        public frmPlantillasVenta()
        {
            InitializeComponent();
            _Pantalla = "PLAVENTA";
            _MostrarAccesoFavoritos = true;
            _MostrarCrearAccesoDirecto = true;
            _MostrarGestionAccesos = true;

            // The control setup that depends on globals runs only in an executable host. The field
            // initializers above still call EW_GLOBAL._GetVariable in every host.
            if (EW_GLOBAL._EsEjecutable)
            {
                ConstructorPrivado();
            }
        }

        /// <summary>
        /// Runs this() first, so the layout and private setup come before the business object is
        /// stored. _Negocio is not set here; OnLoad derives it from _ewMante.
        /// </summary>
        public frmPlantillasVenta(PlantillasVenta negocio)
            : this()
        {
            _ewMante = negocio;
        }

        #region Constructores

        /// <summary>
        /// Runs one-off control setup that depends on global configuration: the info button, the
        /// default currency, which header fields show in advisory mode, and the lines footer note.
        /// </summary>
        private void ConstructorPrivado()
        {
            btInfo._TextoInformacion = BotonInfoValoracionDocumentosStock();
            btInfo.Visible = true;

            // New templates start in the company currency. _Valor_Vacio is switched from the
            // designer's true to false for this combo.
            cmbDivisa._Codigo = _cMonedaEmpresa;
            cmbDivisa._Valor_Vacio = false;

            // In advisory mode only the payment method stays among the header defaults. The others
            // are hidden, and the payment row moves up to the warehouse row so no gap is left
            // (from y=100 to y=40).
            if (esAsesorContable())
            {
                //Cambio de propiedades invisible para las que siguen
                ewlblAlmacen.Visible = txtAlmacen.Visible = false;
                ewlblVendedor.Visible = txtVendedor.Visible = false;
                ewlblTarifa.Visible = txtTarifa.Visible = false;
                ewlblOperario.Visible = txtOperario.Visible = false;

                ewlblFormaPago.Top = ewlblAlmacen.Top;
                txtFormaPago.Top = txtAlmacen.Top;

            }
            else
            {
                // In normal mode every header field stays visible except the operator row, which
                // shows only when wl_Operari is on.
                ewlblOperario.Visible = txtOperario.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));
            }

            string cConSeries = string.Empty;
            string cConLotes = string.Empty;
            // The note is hidden by default and shown only when series or lots are installed;
            // without either module, the designer's resource text is never displayed.
            ewlblLineasPie.Visible = false;
            if (instalacionConSeries || instalacionConLotes)
            {
                // Text assembly, traced: series only gives "Nota: No se solicitarán las series de
                // los artículos. El documento generado quedará sin información de las series.";
                // lots only, with _defLotes "Lotes", gives "los lotes" plus the clause about zero
                // units; both give "las series y/o lotes" plus that clause.
                if (instalacionConSeries && instalacionConLotes)
                {
                    cConSeries = "las series y/o " + _defLotes.ToLower();
                    cConLotes = " y las unidades de líneas de artículos con " + _defLotes.ToLower() + " serán 0 si no está configurado la asignación automática de " + _defLotes.ToLower() + " para dicho documento y necesita informar " + _defLotes.ToLower();
                }
                else
                {
                    if (instalacionConSeries)
                    {
                        cConSeries = "las series";
                    }

                    if (instalacionConLotes)
                    {
                        // This branch runs only when series is off, because both on is handled
                        // above, so it cannot overwrite a series text set just before.
                        cConSeries = "los " + _defLotes.ToLower();
                        cConLotes = " y las unidades de líneas de artículos con " + _defLotes.ToLower() + " serán 0 si no está configurado la asignación automática de " + _defLotes.ToLower() + " para dicho documento y necesita informar " + _defLotes.ToLower();
                    }
                }

                ewlblLineasPie.Text = "Nota: No se solicitarán " + cConSeries + " de los artículos. " +
                    "El documento generado quedará sin información de " + cConSeries + cConLotes + ".";
                ewlblLineasPie.Visible = true;
            }
        }

        /// <summary>
        /// Builds the info-button content as alternating bold heading and explanation paragraphs.
        /// It describes which defaults apply when a header field is left empty. The advisory list
        /// holds only the payment-method pair, matching the fields ConstructorPrivado leaves
        /// visible there.
        /// </summary>
        private TextoInformacion BotonInfoValoracionDocumentosStock()
        {
            TextoInformacion cTextoInformacion = new TextoInformacion
            {
                _Titulo = "Valores por defecto para la generación de documentos"
            };

            List<string> cParrafos;
            if (esAsesorContable())
            {
                cParrafos = new List<string>
                {
                    "<b>Forma de pago:</b>",
                    "Si se deja la F. Pago vacía, tomará como valor por defecto la forma de pago del cliente.",
                };
            }
            else
            {
                cParrafos = new List<string>
                {
                    "<b>Almacén:</b>",
                    "Si se deja el Almacén vacío, tomará como valor por defecto el almacén configurado en Empresa/Stock.",

                    "<b>Vendedor:</b>",
                    "Si se deja el Vendedor vacío, tomará como valor por defecto el vendedor del cliente y en su defecto el configurado en Empresa/Documentos/Valores por defecto.",

                    "<b>Forma de pago:</b>",
                    "Si se deja la F. Pago vacía, tomará como valor por defecto la forma de pago del cliente.",

                    "<b>Tarifa:</b>",
                    "Si se deja la Tarifa vacía, tomará como valor por defecto la tarifa del cliente y en su defecto el configurado en Empresa/Documentos/Valores por defecto.",

                    "<b>Operario:</b>",
                    "Si se deja el Operario vacío, tomará como valor por defecto el operario configurado en Empresa/Documentos/General.",
                };
            }
            
            cTextoInformacion._TextoParrafos = cParrafos;
            return cTextoInformacion;
        }

        /// <summary>
        /// Advisory mode holds when the solution id is 1 or wn_AsesorContable is positive. Both
        /// values are read again on every call, so callers always see the current setting.
        /// </summary>
        private bool esAsesorContable()
        {
            int AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            return EW_GLOBAL._Solucion == 1 || AsesorContable > 0;
        }

        #endregion

        protected override void _Binding()
        {
            base._Binding();
            // If binding runs before the form's Load, OnLoad is called directly with null args so
            // _Negocio and the grid attachments exist before anything is bound to them.
            if (_Negocio == null)
                OnLoad(null);
            // The screen stays locked while bindings are rebuilt and is unlocked just before the
            // lock state is reapplied.
            _LockScreen(true);

            // Clearing first lets _Binding run more than once. Adding a second binding to the same
            // _Codigo property would throw an ArgumentException in WinForms.
            cmbDivisa.DataBindings.Clear();
            cmbDivisa.DataBindings.Add("_Codigo", _Negocio, "_Divisa", true);

            // Each lookup control's _Codigo is bound to the named header property of the business
            // object through the base-form helper.
            BindearControlPropiedadMante(txtAlmacen, "_Codigo", "_Almacen");
            BindearControlPropiedadMante(txtVendedor, "_Codigo", "_Vendedor");
            BindearControlPropiedadMante(txtFormaPago, "_Codigo", "_FormaPago");
            BindearControlPropiedadMante(txtTarifa, "_Codigo", "_Tarifa");
            BindearControlPropiedadMante(txtOperario, "_Codigo", "_Operario");

            txtCuentaBanco.DataBindings.Clear();
            txtCuentaBanco.DataBindings.Add("_Codigo", _Negocio, "_Banco", true);

            // The planning panel gets the same business object so its grid edits the template's
            // own planning list.
            if (_ewMante != null)
            {
                PlanificacionPlantillaVenta._PlantillaVenta = (PlantillasVenta)_ewMante;
            }

            _LockScreen(false);
            // Read-only state is applied after binding because the newly bound values and
            // _Negocio._Estado decide it.
            _BloquearControles();
        }

        /// <summary>
        /// Exchange-rate validation of the currency is switched off while the base cancel restores
        /// the previous values. This stops reverting the currency from being rejected; the flag is
        /// reset afterwards.
        /// </summary>
        protected override void _Cancelar()
        {
            this._DesactivarValidarDivisa = true;
            base._Cancelar();
            this._DesactivarValidarDivisa = false;
        }

        /// <summary>
        /// Almacena en la base de datos los cambios realizados en los datos usando el Objeto.
        /// </summary>
        /// <returns>True guardado correctamente. False guardado incorrecto</returns>
        protected override bool _Guardar()
        {
            return base._Guardar();
        }

        /// <summary>
        /// Maps the maintenance state to editability. New or editing leaves the fields open with
        /// Duplicar/Generar off. Waiting for a code locks the fields. Showing a record locks the
        /// fields but enables Duplicar/Generar. Any other state leaves both flags false.
        /// </summary>
        protected override void _BloquearControles()
        {
            bool lBloquear = false, lBtnsGenerar = false;

            base._BloquearControles();

            switch (_Negocio._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    lBloquear = false;
                    lBtnsGenerar = false;
                    break;

                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    lBloquear = true;
                    lBtnsGenerar = false;
                    break;

                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    lBloquear = true;
                    lBtnsGenerar = true;
                    break;

                default:
                    break;
            }

            // These toolbar buttons exist only after OnShown inserts them, so the key check keeps
            // earlier calls (from _Binding) from failing.
            if (btToolStripMantenimientos.Items.ContainsKey("ToolStripButtonDuplicar"))
                btToolStripMantenimientos.Items["ToolStripButtonDuplicar"].Enabled = lBtnsGenerar;

            if (btToolStripMantenimientos.Items.ContainsKey("ToolStripButtonGenerar"))
                btToolStripMantenimientos.Items["ToolStripButtonGenerar"].Enabled = lBtnsGenerar;

            cmbDivisa.Enabled = !lBloquear;
            txtAlmacen._ReadOnly = lBloquear;
            txtVendedor._ReadOnly = lBloquear;
            txtFormaPago._ReadOnly = lBloquear;
            txtTarifa._ReadOnly = lBloquear;
            txtOperario._ReadOnly = lBloquear;
            ewbtnObservaciones.Enabled = !lBloquear;
            // The personalise button is tied to the state only, not to lBloquear: it is disabled
            // only while entering a new template, so it also works while a record is only being
            // shown.
            ewbtnPersonalizar.Enabled = (_Negocio._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) ? false : true;

            txtCuentaBanco._ReadOnly = lBloquear;

            mtgClientes._ReadOnly = lBloquear;
            btAnadirClientes.Enabled = !lBloquear;
            mtgLineas._ReadOnly = lBloquear;
            // The planning panel gets the same lock flag so its grid follows the header and the
            // other grids.
            PlanificacionPlantillaVenta._BloquearControles(lBloquear);
        }

        /// <summary>
        /// Prepara los objetos que mostrara el menú con las imagenes correspondiente a la opcion.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            // The keys are the tab-page names, which tie each image to its tab.
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.PestanaCabecera);
            _ImagenesOpciones.Add("tpClientes", brinoria.images.Properties.Resources.PestanaClientes);
            _ImagenesOpciones.Add("tpLineas", brinoria.images.Properties.Resources.PestanaLineas);
            _ImagenesOpciones.Add("tpPlanificacion", brinoria.images.Properties.Resources.PestanaPlanificaciones);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Toolbar add-ons and currency handlers are set up only at runtime, never in the
            // designer.
            if (!this.DesignMode)
            {
                SuscripcionEventos();

                // The Name values match the keys _BloquearControles looks for, which is how these
                // buttons get enabled only while a record is shown.
                ToolStripButtonAddon tsbtDuplicar = new ToolStripButtonAddon
                {
                    Text = "Duplicar",
                    Name = "ToolStripButtonDuplicar",
                    ToolTipText = "Duplicar la plantilla de documentos de venta",
                    Image = brinoria.images.Properties.Resources.duplicate_16
                };
                tsbtDuplicar.Click += Duplicar_Click;
                _InsertarObjetoAddon(tsbtDuplicar);

                ToolStripButtonAddon tsbtGenerar = new ToolStripButtonAddon
                {
                    Text = "Generar",
                    Name = "ToolStripButtonGenerar",
                    ToolTipText = "Generar la plantilla de documentos de venta",
                    Image = brinoria.images.Properties.Resources.exportw_16
                };
                tsbtGenerar.Click += Generar_Click;
                _InsertarObjetoAddon(tsbtGenerar);
                if (esAsesorContable())
                {
                    ewPanelTituloLineas._Titulo = "Conceptos";
                }
                else
                {
                    ewPanelTituloLineas._Titulo = "Artículos/Conceptos";
                }
                // Runs again now that the add-on buttons exist, so their Enabled state matches the
                // current maintenance state at once.
                _BloquearControles();
            }
            // The designer hides this button; it is made visible here in every host.
            ewbtnPersonalizar.Visible = true;
            // Whenever the business object raises its planning event, the planning panel is reset
            // with the current planning list.
            PlanificacionPlantillaVenta._PlantillaVenta.EventPlanificacion += AsignarMantegrid_Planificacion;
            btAnadirClientes.Click += btAnadirClientes_Click;
        }

        public override void _Refresh()
        {
            base._Refresh();
            // The personalise rule from _BloquearControles is applied again after each refresh,
            // and the delete button is forced on.
            ewbtnPersonalizar.Enabled = (_Negocio._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) ? false : true;
            btToolStripMantenimientos.Items["tsbEliminar"].Enabled = true;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Removes the currency handlers after the base closing logic runs. Both this method
            // and SuscripcionEventos check _Negocio for null in the same way, so they add and
            // remove the handlers as a pair.
            CancelarSuscripcionEventos();
        }

        private void CancelarSuscripcionEventos()
        {
            if (_Negocio != null)
            {
                cmbDivisa._Codigo_Cambiado_Before -= CmbDivisa__Codigo_Cambiado_Before;
                cmbDivisa._btMante._Click_Before -= _btMante__Click_Before;
                cmbDivisa._btMante._Click_After -= _btMante__Click_After;
            }
        }

        /// <summary>
        /// Hooks currency validation and brackets the currency combo's maintenance button with
        /// handlers that switch that validation off from click start to click end.
        /// </summary>
        private void SuscripcionEventos()
        {
            if (_Negocio != null)
            {
                cmbDivisa._Codigo_Cambiado_Before += CmbDivisa__Codigo_Cambiado_Before;
                cmbDivisa._btMante._Click_Before += _btMante__Click_Before;
                cmbDivisa._btMante._Click_After += _btMante__Click_After;
            }
        }

        private void AsignarMantegrid_Planificacion(object sender, EventArgs e)
        {
            // Rebuilds the planning panel from the template's planning list each time the business
            // object signals a planning change.
            PlanificacionPlantillaVenta._Limpiar(PlanificacionPlantillaVenta._PlantillaVenta._Planificacion);
        }

        /// <summary>
        /// Ends the suppression window opened by _btMante__Click_Before, so later manual currency
        /// changes are validated again.
        /// </summary>
        private void _btMante__Click_After()
        {
            _DesactivarValidarDivisa = false;
        }

        private void _btMante__Click_Before(ref bool tlOk)
        {
            // Switches currency validation off while the currency maintenance runs; tlOk is left
            // unchanged, so the click goes ahead.
            _DesactivarValidarDivisa = true;
        }

        private void Duplicar_Click(object sender, EventArgs e)
        {
            OpcMenuDuplicar_Click(sender, e);
        }

        private void Generar_Click(object sender, EventArgs e)
        {
            // Documents are generated only for a normal company; any other company type gets the
            // consolidated-company message instead.
            if (EW_GLOBAL._Empresa._Tipo == Convert.ToString(empresa.Empresa.TipoEmpresa.Normal))
            {
                // Opens the GENDOCPLA listing. _DefaultValues keys are control names in that
                // listing, used to prefill its filters.
                var botonListados = new btListados();
                botonListados._NombreListado = "GENDOCPLA";

                // With a template loaded, the filters are narrowed to this single template code
                // and today's date, and the document type is preselected; without one, only the
                // planning filter is prefilled.
                if (!string.IsNullOrWhiteSpace(_Negocio._Codigo))
                {
                    var rangoDeCodigoPlantillas = new ConfiguradorFiltroVisual();
                    rangoDeCodigoPlantillas._Unico = _Negocio._Codigo;

                    botonListados._DefaultValues.Add("txtPlantillasDocumentosDesdeHasta", rangoDeCodigoPlantillas);
                    botonListados._DefaultValues.Add("txtFechaDesdeHasta", new ConfiguradorFiltroVisual() { _Unico = DateTime.Now.ToShortDateString() });

                    // Takes the planning entry with the highest _Linea among those that have a
                    // document type description. Its type picks the combo index as _Tipo_doc − 1,
                    // so a type of 4 selects index 3, "Albaranes". With no such entry, index 0,
                    // "Presupuestos", is selected.
                    clsPlanificacionPlantillaVenta ultimaPlanificacion = _Negocio._Planificacion
                                                            .Where(item => !string.IsNullOrEmpty(item._TipoDocumentoDescrip))
                                                            .OrderByDescending(item => item._Linea)
                                                            .FirstOrDefault();
                    var tipoDoc = ultimaPlanificacion == null ? 0 : ultimaPlanificacion._Tipo_doc - 1;

                    var cmbPresupuestosPedid = new ewcombobox();
                    cmbPresupuestosPedid.Items.Add("Presupuestos");
                    cmbPresupuestosPedid.Items.Add("Pedidos");
                    cmbPresupuestosPedid.Items.Add("Depósitos");
                    cmbPresupuestosPedid.Items.Add("Albaranes");
                    cmbPresupuestosPedid.Items.Add("Facturas");

                    cmbPresupuestosPedid.SelectedIndex = tipoDoc;
                    botonListados._DefaultValues.Add("cmbPresupuestosPedid", cmbPresupuestosPedid);
                }

                // The planning filter defaults to index 1, "Sin planificaciones".
                var cmbPlanificacionespe = new ewcombobox();
                cmbPlanificacionespe.Items.Add("Con planificaciones pendientes");
                cmbPlanificacionespe.Items.Add("Sin planificaciones");
                cmbPlanificacionespe.SelectedIndex = 1;
                botonListados._DefaultValues.Add("cmbPlanificacionespe", cmbPlanificacionespe);

                // The listing runs modally. Afterwards the planning is reloaded and the form
                // refreshed so the planning tab shows the state left by generation.
                botonListados._ShowDialog = true;
                botonListados.PerformClick();
                _Negocio._LoadPlanificacion();
                _ewMante._FormMante._Refresh();
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("Empresa consolidada." + Environment.NewLine + Environment.NewLine + "Imposible generar documentos.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        private void CmbDivisa__Codigo_Cambiado_Before(ref bool tlOk)
        {
            //En ciertos momentos es necesario no realizar la validación del tipo de cambio.
            if (cmbDivisa._GetComboBox().SelectedValue != null && !_DesactivarValidarDivisa && !_Negocio._IsLoading)
            {
                // A false result from validarDivisa sets tlOk to false, which rejects the currency
                // change.
                tlOk = _Negocio.validarDivisa(cmbDivisa._GetComboBox().SelectedValue.ToString());
            }
        }

        protected override void _Nuevo()
        {
            base._Nuevo();
            // The currency is reset after the base new, so each new template starts in the company
            // currency.
            cmbDivisa._Codigo = _cMonedaEmpresa;
        }

        protected override void _Editar()
        {
            base._Editar();
        }

        protected override void _Eliminar_After(bool tlBorradoRegistro)
        {
            // When nothing was deleted and there is no error message, the base post-delete step is
            // skipped entirely. It runs only after a real delete or when there is an error to
            // report.
            if (!tlBorradoRegistro && string.IsNullOrWhiteSpace(_ewMante._Error_Message))
            {
                return;
            }

            base._Eliminar_After(tlBorradoRegistro);
        }

        protected override void OnLoad(EventArgs e)
        {
            // _Negocio is assigned before base.OnLoad so anything that runs inside the base load
            // can use it.
            _Negocio = _ewMante as PlantillasVenta;
            base.OnLoad(e);

            if (_ewMante != null)
            {
                // The clients collection is attached to the client grid only if it has no grid
                // yet, so a second OnLoad call does not replace an existing attachment.
                var data = _Negocio._Clientes;
                if (data._Grid == null)
                    data._Grid = mtgClientes;

                mtgClientes._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                mtgClientes._Grid.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                // Column filtering is enabled on the clients grid only; the lines grid does not
                // get it.
                mtgClientes._Grid._FiltrarPorColumna = true;

                var data1 = _Negocio._Lineas;
                if (data1._Grid == null)
                    data1._Grid = mtgLineas;

                mtgLineas._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                mtgLineas._Grid.ScrollBars = System.Windows.Forms.ScrollBars.Both;

                // The planning panel's grid is attached to the template's planning list in the
                // same way the two grids above are attached.
                PlanificacionPlantillaVenta.AsignarMantegrid(PlanificacionPlantillaVenta._PlantillaVenta._Planificacion);
            }

            mtgClientes._Grid.CellContentClick += _Grid_CellContentClick;

            mtgClientes._Row_Delete_Before += MtgClientes__Row_Delete_Before;
            mtgClientes._F4_AfterClick += MtgClientes__F4_AfterClick;

            mtgLineas._F4_AfterClick += MtgLineas__F4_AfterClick;
            mtgLineas._F5_BeforeClick += MtgLineas__F5_BeforeClick;

            mtgLineas._BeforeColChange += MtgLineas__BeforeColChange;
            mtgLineas._ColChange += MtgLineas__ColChange;

            // Article validation has two entry points: the raw grid CellValidating event, guarded
            // by _lSemaforo, and the Mantegrid's own _CellValidating. Both resolve the code
            // through SeleccionarArticulosRaiz.
            mtgLineas._Grid.RowPrePaint += _Grid_RowPrePaint;
            mtgLineas._Grid.CellValidating += _Grid_CellValidating;
            mtgLineas._CellValidating += MtgLineas__CellValidating;
        }

        /// <summary>
        /// Stops deleting the last client while planning entries exist. With 1 client and 2
        /// planning entries the delete is refused with a message; with 2 clients it goes ahead.
        /// </summary>
        private void MtgClientes__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (_Negocio._Clientes.Count() == 1 && _Negocio._Planificacion.Count > 0)
            {
                FUNCTIONS._MessageBox("No se puede eliminar el cliente porque existen planificaciones en la plantilla.",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }
        }

        private void MtgLineas__CellValidating(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
        {
            // Only the article column is checked; validation of every other column passes through
            // untouched.
            if (tdgvCurrentCel.ColumnIndex == mtgLineas._Grid.Columns["_Articulo"].Index)
                SeleccionarArticulosRaiz(tdgvCurrentCel, ref tlOk);
        }

        private void _Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The guard flag is set around the call so nested validation events raised while the
            // article is resolved are ignored.
            if (e.ColumnIndex == mtgLineas._Grid.Columns["_Articulo"].Index && _lSemaforo == false)
            {
                _lSemaforo = true;
                // The local tlOk is not passed back, so on this path the article is resolved and
                // written into the cell, but the edit cannot be cancelled.
                bool tlOk = true;
                SeleccionarArticulosRaiz(((ewgrid)sender).CurrentCell, ref tlOk);
                _lSemaforo = false;
            }
        }

        /// <summary>
        /// Resolves the typed text to an article code through the business object. If the result
        /// differs from the text, the edit is restarted, the resolved code is written and the cell
        /// is accepted only when that code is not blank. Typing "ABC" resolved to "ABC001" replaces
        /// it; a blank result rejects the cell. A matching result changes nothing.
        /// </summary>
        private void SeleccionarArticulosRaiz(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
        {
            var lcArticulo = _Negocio._Buscar_Articulo(tdgvCurrentCel.EditedFormattedValue.ToString());

            if (lcArticulo != tdgvCurrentCel.EditedFormattedValue.ToString())
            {
                mtgLineas._Grid.CancelEdit();
                mtgLineas._Grid.BeginEdit(true);
                tdgvCurrentCel.Value = lcArticulo;
                tlOk = !string.IsNullOrWhiteSpace(lcArticulo);
            }

        }

        private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

            PlantillasVenta.LineasPlantilla.LineaPlantilla item = (PlantillasVenta.LineasPlantilla.LineaPlantilla)mtgLineas._Grid.Rows[e.RowIndex].DataBoundItem;
            // Normal rows use the grid's styled colours when styles apply, and system colours
            // otherwise.
            Color cColorFuente = SystemColors.ControlText;
            Color cColorFondo = SystemColors.Window;
            if (mtgLineas._Grid._AplicarEstilos)
            {
                cColorFuente = mtgLineas._Grid._ColorFuenteCelda;
                cColorFondo = mtgLineas._Grid._ColorFondoCelda;
            }
            // A new Font is created on every row paint and compared by value, so the definition
            // font is reassigned only when it differs.
            Font cFuente = new Font(mtgLineas._Grid.DefaultCellStyle.Font, FontStyle.Regular);
            // A definition row, with _Definicion filled and _TipoIVA blank, gets an italic
            // _Definicion cell, blue text and a window background.
            if (!string.IsNullOrWhiteSpace(item._Definicion) && string.IsNullOrWhiteSpace(item._TipoIVA))
            {
                cFuente = new Font(mtgLineas._Grid.DefaultCellStyle.Font, FontStyle.Italic);
                cColorFuente = Color.Blue;
                cColorFondo = SystemColors.Window;
            }
            if (!cFuente.Equals(mtgLineas._Grid.Rows[e.RowIndex].Cells["_Definicion"].Style.Font))
            {
                mtgLineas._Grid.Rows[e.RowIndex].Cells["_Definicion"].Style.Font = cFuente;
            }
            // Colours are written only when they differ, so repainting does not keep resetting an
            // unchanged style.
            if (cColorFuente != mtgLineas._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor)
            {
                mtgLineas._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = cColorFuente;
            }
            if (cColorFondo != mtgLineas._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor)
            {
                mtgLineas._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = cColorFondo;
            }
        }

        /// <summary>
        /// For the article column, F5 chooses which maintenance screen opens. An existing code
        /// opens the screen that matches its TIPO in ARTICULO: 2 gives CONCEPTOSFACTURABLES,
        /// anything else ARTICULO. An empty cell opens CONCEPTOSFACTURABLES only when
        /// wl_ConceptosFacturables is on. Other columns leave toMante unchanged.
        /// </summary>
        private void MtgLineas__F5_BeforeClick(object sender, ref btMante toMante)
        {
            if (mtgLineas._Grid.CurrentCell.OwningColumn.Name == "_Articulo")
            {
                int nTipo = 1;
                string lcArticulo = Convert.ToString(mtgLineas._Grid.CurrentCell.Value);
                if (!string.IsNullOrWhiteSpace(lcArticulo))
                {
                    nTipo = Convert.ToInt16(db.DB.SQLValor("ARTICULO", "CODIGO", lcArticulo, "TIPO", "GESTION"));
                }
                else
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
                        nTipo = 2;
                }
                toMante._NombreManteNet = nTipo == 2 ? "CONCEPTOSFACTURABLES" : "ARTICULO";
            }
        }

        /// <summary>
        /// Shows a client validation error in an exclamation box under the maintenance title.
        /// </summary>
        private void LoClientes__Error_Validar_clientesPlantilla(string tcErrorMessage)
        {
            _MessageBox(tcErrorMessage, "Mantenimiento de plantillas de documentos de venta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        private void _Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var gridView = (DataGridView)sender;
            if (gridView == null) { return; }

            // Header clicks (RowIndex −1) are ignored. Only clicks on a button column go on.
            if (e == null || e.RowIndex < 0) return;
            if (gridView.Columns[e.ColumnIndex] as DataGridViewButtonColumn != null)
            {
                var itemCliente = (PlantillasVenta.ClientesPlantilla.ClientePlantilla)gridView.Rows[e.RowIndex].DataBoundItem;

                if (!string.IsNullOrWhiteSpace(itemCliente._Cliente))
                {
                    // Rows without a client, and a read-only clients grid, never open the address
                    // picker.
                    if (mtgClientes._ReadOnly) return;

                    var loCliente = new Cliente(itemCliente._Cliente);
                    var dtDirecciones = loCliente._Direcciones();
                    var dr = Mostrar_Direcciones(dtDirecciones);

                    // The chosen address's "linea" is stored as the client's shipping address. The
                    // value is written only when it differs, and cancelling the picker (null row)
                    // leaves the current one in place.
                    if (dr != null && itemCliente._Env_cli != dr.Field<int>("linea"))
                    {
                        itemCliente._Env_cli = dr.Field<int>("linea");
                    }
                }
            }
        }

        private void btAnadirClientes_Click(object sender, EventArgs e)
        {
            // Asks for a client code range. Clients are added only when the dialog returns OK.
            var loFiltrarCliRangos = new frmPltDocuAnadirCli();
            loFiltrarCliRangos._ShowDialog();
            if (loFiltrarCliRangos.DialogResult == DialogResult.OK)
            {
                anadirClientes(loFiltrarCliRangos._ClienteIni, loFiltrarCliRangos._ClienteFin);
            }
        }

        /// <summary>
        /// Writes each client code in the given range into the client collection. The current item
        /// is reused when it exists and is not full (Fila_Plena false), and a new item is created
        /// otherwise. Where later codes go therefore depends on how Fila_Plena judges the row just
        /// filled.
        /// </summary>
        private void anadirClientes(string tcClienteIni, string tcClienteFin)
        {
            var loCli = new Cliente();
            var ldtCodRango = loCli._ObtenerRangoCodigosCliente(tcClienteIni, tcClienteFin);

            string lcCliente = string.Empty;
            bool llCrearNuevoItem = false;

            foreach (DataRow row in ldtCodRango.Rows)
            {
                lcCliente = Convert.ToString(row["codigo"]);
                llCrearNuevoItem = false;

                if (_Negocio._Clientes._CurrentItem == null)
                {
                    llCrearNuevoItem = true;
                }
                else if (_Negocio._Clientes._CurrentItem.Fila_Plena())
                {
                    llCrearNuevoItem = true;
                }
                else
                {
                    llCrearNuevoItem = false;
                }

                PlantillasVenta.ClientesPlantilla.ClientePlantilla itemClientePlantilla;
                if (llCrearNuevoItem)
                {
                    itemClientePlantilla = _Negocio._Clientes._NewItem(-1);
                }
                else
                {
                    itemClientePlantilla = _Negocio._Clientes._CurrentItem;
                }
                itemClientePlantilla._Cliente = lcCliente;
            }

            // The range table is released through the shared helper once all codes have been
            // copied.
            FUNCTIONS._DisposeDatatable(ldtCodRango);
        }

        /// <summary>
        /// Shows a client's shipping addresses in a read-only picker (800 wide, 500 high) and
        /// returns the chosen row on OK. It returns null on cancel or when there are no addresses,
        /// and in the empty case it shows a message first. The table needs a "linea" column: it is
        /// hidden here and read by the caller.
        /// </summary>
        private DataRow Mostrar_Direcciones(DataTable toDirecciones)
        {
            DataRow dr = null;

            if (toDirecciones != null && toDirecciones.Rows.Count > 0)
            {
                Seleccionar loFormCon = new Seleccionar();
                loFormCon._Solo_lectura = true;
                loFormCon._DataTable = toDirecciones;
                loFormCon._Titulo = "Direcciones de envío";
                loFormCon._Ajustar_Alto_A_Registros = false;
                loFormCon._Height = 500;
                loFormCon.Width = 800;
                toDirecciones.Columns["linea"].ExtendedProperties.Add("NoVisible", true);
                if (loFormCon._Boto_Aceptar)
                {
                    loFormCon._Boto_Aceptar = true;
                }

                // The modal result decides the return value: only OK passes back the selected row.
                loFormCon.ShowDialog();
                if (loFormCon.DialogResult == DialogResult.OK) { dr = loFormCon._DataRowSelect; }

                loFormCon = null;
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se pueden mostrar las direcciones asignadas pues no están declaradas.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return dr;
        }

        /// <summary>
        /// Entering the article column on an empty cell, when the form is not in use, offers the
        /// uncoded-article dialog with a new line object. On OK its cost, VAT type and account are
        /// copied into the business line at the grid's current row index, so grid rows and _Items
        /// must be in the same order.
        /// </summary>
        private void MtgLineas__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (tdgvCurrentCol == null) return;

            if (tdgvCurrentCol.Name == "_Articulo" && string.IsNullOrWhiteSpace(Convert.ToString(mtgLineas._Grid.CurrentCell.Value)) && !_EnUso)
            {
                Docsven.obveVanLin _oDocventaLin = new Docsven.obveVanLin();
                frmArticulosSinCodificar _oArtSinCod = new frmArticulosSinCodificar { _DocVentaLin = _oDocventaLin };

                _oArtSinCod._ShowDialog();

                if (_oArtSinCod.DialogResult == DialogResult.OK)
                {
                    _Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._Coste = _oDocventaLin._Coste;
                    _Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._TipoIVA = _oDocventaLin._TipoIva;
                    _Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._Cuenta = _oDocventaLin._Cuenta;
                }
            }
        }

        /// <summary>
        /// Sets ReadOnly on the cell just entered. A line with a blank VAT type (a definition line)
        /// locks prices, discounts, size/colour, boxes, units and weight. Otherwise each column has
        /// its own condition below. Columns not listed keep their state.
        /// </summary>
        private void MtgLineas__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel == null) return;

            bool lPrecioSinIVA = string.IsNullOrWhiteSpace(_Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._TipoIVA);

            if (mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_Precio" ||
                mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_PrecioIVA" ||
                mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_PrecioDivisa" ||
                mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_PrecioDivisaIVA")
            {
                // Price columns are locked when the line calculates its price automatically
                // (_CalcularPrecio).
                mtgLineas._Grid.CurrentCell.ReadOnly = (Convert.ToBoolean(mtgLineas._Grid.Rows[mtgLineas._Grid.CurrentCell.RowIndex].Cells["_CalcularPrecio"].Value) || lPrecioSinIVA);
            }

            if (mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_Dto1" ||
                    mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_Dto2")
            {
                // Discount columns follow _CalcularDescuentos in the same way.
                mtgLineas._Grid.CurrentCell.ReadOnly = Convert.ToBoolean(mtgLineas._Grid.Rows[mtgLineas._Grid.CurrentCell.RowIndex].Cells["_CalcularDescuentos"].Value) || lPrecioSinIVA;
            }

            if (mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_Talla" ||
                    mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_Color")
            {
                // Size and colour are editable only for articles with sizes and colours; boxes,
                // below, only for articles with boxes.
                mtgLineas._Grid.CurrentCell.ReadOnly = !_Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._oArticulo._Con_TallasyColores || lPrecioSinIVA;
            }

            if (mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_Cajas")
            {
                mtgLineas._Grid.CurrentCell.ReadOnly = !_Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._oArticulo._Con_Cajas || lPrecioSinIVA;
            }

            if (mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_Unidades")
            {
                if (lPrecioSinIVA)
                {
                    mtgLineas._Grid.CurrentCell.ReadOnly = lPrecioSinIVA;
                }
                else
                {
                    // With boxes in use, a boxed article and a non-zero box count, units are
                    // editable only when wl_modunicaja is on. With 3 boxes and the flag off the
                    // cell is read-only; with 0 boxes it is editable.
                    if (_trabajaConCajas && _Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._oArticulo._Con_Cajas
                        && _Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._Cajas != 0)
                    {
                        mtgLineas._Grid.CurrentCell.ReadOnly = !_lModUnicaja;
                    }
                    else
                    {
                        mtgLineas._Grid.CurrentCell.ReadOnly = false;
                    }
                }
            }

            if (mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == "_Peso")
            {
                // With zero units, weight is always locked, even for a weighted article. Otherwise
                // it needs _Con_Peso and a VAT type.
                if (_Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._Unidades == 0)
                {
                    mtgLineas._Grid.CurrentCell.ReadOnly = true;
                }
                else
                {
                    mtgLineas._Grid.CurrentCell.ReadOnly = !_Negocio._Lineas._Items[mtgLineas._Grid.CurrentRow.Index]._oArticulo._Con_Peso || lPrecioSinIVA;
                }
            }
        }

        /// <summary>
        /// Adds every code picked in the F4 browser as a new line, then recalculates the lines. The
        /// list is cleared so the codes are not added again, and the cursor moves to the first
        /// column of the last row.
        /// </summary>
        private void MtgLineas__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            if (toBrowser._Codigo_List != null && toBrowser._Codigo_List.Count > 0)
            {
                foreach (var item in toBrowser._Codigo_List.Keys)
                {
                    _Negocio._Lineas._listLineas.Add(item);
                }

                _Negocio._Lineas._RecalcularDatos();
                toBrowser._Codigo_List.Clear();
                mtgLineas._Grid.CurrentCell = mtgLineas._Grid[0, mtgLineas._Grid.Rows.Count - 1];
            }
        }

        /// <summary>
        /// Same flow as the lines version, for the clients collection and grid.
        /// </summary>
        private void MtgClientes__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            if (toBrowser._Codigo_List != null && toBrowser._Codigo_List.Count > 0)
            {
                foreach (var item in toBrowser._Codigo_List.Keys)
                {
                    _Negocio._Clientes._listClientes.Add(item);
                }

                _Negocio._Clientes._RecalcularDatos();
                toBrowser._Codigo_List.Clear();
                mtgClientes._Grid.CurrentCell = mtgClientes._Grid[0, mtgClientes._Grid.Rows.Count - 1];
            }
        }

        private void ewbtnObservaciones_Click(object sender, EventArgs e)
        {
            _Observaciones_Documento();
        }

        /// <summary>
        /// Edits the template's observations in a dialog. With no code loaded it only sets
        /// _Error_Message and opens nothing. The dialog is read-only when the form is in use or
        /// read-only, and the text is copied back only when the user accepts and editing is
        /// allowed.
        /// </summary>
        private void _Observaciones_Documento()
        {
            if (_Negocio == null) return;
            if (string.IsNullOrWhiteSpace(_Negocio._Codigo))
            {
                _Negocio._Error_Message = "Para poder continuar debe haber un documento en pantalla.";
                return;
            }

            bool lSoloLectura = _EnUso || _ReadOnly;

            using (frmObserv _oFrmObserv = new frmObserv(lSoloLectura))
            {
                _oFrmObserv._Text = _Negocio._Observaciones;
                _oFrmObserv._ShowDialog();

                if (_oFrmObserv.Aceptar && !lSoloLectura)
                {
                    _Negocio._Observaciones = _oFrmObserv._Text;
                }
            }
        }

        /// <summary>
        /// Duplicates the current template. It refuses read-only access, a template still being
        /// entered, and an empty code. The counter is saved before the dialog so a failed
        /// duplication can restore it.
        /// </summary>
        private void OpcMenuDuplicar_Click(object sender, EventArgs e)
        {
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Plantillas'",
                                                                  "Plantillas",
                                                                  MessageBoxButtons.OK,
                                                                  MessageBoxIcon.Exclamation,
                                                                  MessageBoxDefaultButton.Button1);
                return;
            }

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                FUNCTIONS._MessageBox("El código de la plantilla origen no existe. Para poder duplicar una plantilla debe existir en origen",
                                                                 "Duplicar plantillas",
                                                                    MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.None;
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(_Negocio._Codigo))
                {
                    _MessageBox("Debe seleccionar una plantilla primero", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }
            }

            var lcContador = _Negocio._Obtener_current_contador();
            frmDuplicarMante _oDuplicarMante = new frmDuplicarMante(_ewMante, "Plantilla", typeof(txtPlantillasDocumentos), _Negocio._Codigo, true);
            _oDuplicarMante._ShowDialog();

            if (DialogResult.Yes == _oDuplicarMante.DialogResult)
            {
                string mensaje = "Se ha creado la plantilla " + _oDuplicarMante.lcNewCodigo + ".";

                // If the browse-list preference is off or there is no browse tab, the user is
                // asked whether to open the copy. Otherwise the copy is selected in the browse
                // tab.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) || _BrowserTabMante == null)
                {
                    mensaje += Environment.NewLine + "¿Desea ver la plantilla duplicada? ";
                    DialogResult = FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);

                    if (DialogResult == DialogResult.Yes)
                    {
                        _Negocio._Codigo = _oDuplicarMante.lcNewCodigo;
                        // Items are removed from last to first so RemoveAt does not shift the ones
                        // still to be removed; the menu is then rebuilt for the new code.
                        for (int i = _MenuContext_OpcProc.Items.Count - 1; i >= 0; i--)
                            _MenuContext_OpcProc.Items.RemoveAt(i);
                        _PrepararMenu(_MenuContext_OpcProc);
                        _ewMante._FormMante._Refresh();

                        _Show();
                    }
                }
                else
                {
                    _Negocio._Codigo = _oDuplicarMante.lcNewCodigo;
                    _BrowserTabMante._SeleccionarLinea(_Negocio._Codigo);
                }
            }
            else
            {
                // On any result other than Yes, the counter is restored to the value saved before
                // duplicating. The dialog's own error text is shown if it gave one.
                _Negocio._Ajusta_Numero(lcContador);
                string mensajeError = "No se ha podido ejecutar la duplicación.";

                if (!string.IsNullOrWhiteSpace(_oDuplicarMante.lcMsgError))
                {
                    mensajeError = _oDuplicarMante.lcMsgError;
                }

                DialogResult = FUNCTIONS._MessageBox(mensajeError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
            }
        }

        private void ewbtnPersonalizar_Click(object sender, EventArgs e)
        {
            _PersonalizarUnidadesCliente();
        }

        /// <summary>
        /// Opens the per-client unit customisation. It needs a loaded code and at least one client
        /// and one line. The dialog is read-only while only showing a record, in use or read-only.
        /// Accepting an editable dialog stores the result; any other outcome sets
        /// _Personalizaciones to null.
        /// </summary>
        private void _PersonalizarUnidadesCliente()
        {
            if (_Negocio == null) {
                return;
            }
            if (string.IsNullOrWhiteSpace(_Negocio._Codigo))
            {
                FUNCTIONS._MessageBox("Para poder continuar debe haber un documento en pantalla.",
                                    _Negocio._TituloMantenimiento,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }
            if (_Negocio._Clientes.Count() == 0 || _Negocio._Lineas.Count() == 0)
            {
                FUNCTIONS._MessageBox("Para personalizar las unidades por cliente tiene que haber introducido previamente líneas de detalle y clientes en la plantilla.",
                                    _Negocio._TituloMantenimiento,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }

            bool lSoloLectura = _EnUso || _ReadOnly || _Negocio._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro;

            RegistrosLineasPlantilla();

            using (frmPlantillasPersonalizarUnidades _oPersonalizarUnidades = new frmPlantillasPersonalizarUnidades(lSoloLectura, esAsesorContable()))
            {
                _oPersonalizarUnidades._Personalizaciones = _Negocio._Personalizaciones;
                _oPersonalizarUnidades._ReadOnly = lSoloLectura;
                _oPersonalizarUnidades._ShowDialog();

                if (_oPersonalizarUnidades.Aceptar && !lSoloLectura)
                {
                    _Negocio._Personalizaciones = _oPersonalizarUnidades._Personalizaciones;
                }
                else
                    _Negocio._Personalizaciones = null;
            }
        }

        /// <summary>
        /// Builds an articulo/talla/color table from the lines that have a size or a colour; lines
        /// where both are blank are left out. For example, A001 with size "M" and colour "" is
        /// included. _Talla and _Color are trimmed, so neither may be null.
        /// </summary>
        private DataTable RegistrosLineasPlantilla()
        {
            DataTable dtDatos = new DataTable();

            dtDatos.Columns.Add("articulo");
            dtDatos.Columns.Add("talla");
            dtDatos.Columns.Add("color");

            foreach (PlantillasVenta.LineasPlantilla.LineaPlantilla item in _Negocio._Lineas)
            {
                if (!string.IsNullOrEmpty(item._Talla.Trim()) || !string.IsNullOrEmpty(item._Color.Trim()))
                {
                    var dr = dtDatos.NewRow();

                    dr["articulo"] = item._Articulo;
                    dr["talla"] = item._Talla;
                    dr["color"] = item._Color;
                    dtDatos.Rows.Add(dr);
                }
            }

            return dtDatos;
        }
    }
}
