using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.serie.Clases;
using brinoria.txtbox.UserControls;
using CallaBex.S50.Addons;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.serie.Forms
{
    /// <summary>
    /// Formulario que realiza la búsqueda de series de compra para utilizar en un documento de venta.
    /// </summary>
    public partial class frmSeleccionMultipleSeries : formul.Forms.FormSatelite, interficies.IAddons
    {
        #region CAMPOS

        private readonly bool EsUnAbonoDeCompra;
        private readonly LinVenDet<LinVenDetSeries> _LinVenDetSeries;
        private readonly string Articulo = "";
        private readonly string Almacen = "";
        private DataTable _Datos;
        private bool _OperativaDeExcesoDeSeries;
        private bool cambiandoValor;
        private Dictionary<string, object> _oAddons = new Dictionary<string, object>();

        #endregion CAMPOS

        #region PROPIEDADES

        public bool _ModificarUnidadesDocumentoOrigen { get; set; } = true;

        /// <summary>
        /// Contenedor de las referencias a los complementos.
        /// </summary>
        public Dictionary<string, object> _Addons
        {
            get
            {
                return _oAddons;
            }
            set
            {
                _oAddons = value;
            }
        }

        #endregion PROPIEDADES

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor
        /// </summary>
        private frmSeleccionMultipleSeries() : base()
        {
            // The controls must exist before the window is sized and before add-ons that may use
            // the form are loaded.
            InitializeComponent();
            this.AjustarDimensiones();
            this._Addons_Cargar();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="negocioSeries"></param>
        public frmSeleccionMultipleSeries(LinVenDet<LinVenDetSeries> negocioSeries) : this()
        {
            this._LinVenDetSeries = negocioSeries;
            Articulo = this._LinVenDetSeries._Lineas._Articulo.ToString();
            Almacen = !string.IsNullOrWhiteSpace(this._LinVenDetSeries._AlmacenOperaciones) ? this._LinVenDetSeries._AlmacenOperaciones : this._LinVenDetSeries._Lineas._Almacen;
            this.EsUnAbonoDeCompra = this.DeterminarSiEsUnAbonoDeCompra(this._LinVenDetSeries);
            // This is worked out once, from the state when the form opens, and later unmarking
            // relies on it. The live check TengoExcesoDeSeries is evaluated again each time.
            this._OperativaDeExcesoDeSeries = this.TengoExcesoDeSeries();
        }

        #endregion CONSTRUCTORES

        #region AJUSTES INTERFÍCIE DE USUARIO

        /// <summary>
        /// Carga los complementos de series de documentos de venta.
        /// </summary>
        private void _Addons_Cargar()
        {
            // With no add-ons loaded, the dictionary stays empty and the form behaves without
            // extensions.
            if (!AddonsController.Instance.AddonsManager.HasAddonsLoaded())
            {
                return;
            }

            // Sólo la primera vez
            if (this._Addons.Count > 0)
            {
                return;
            }

            AddonsController.Instance.Commands.CargarExtensionesSerieDocVenta(this);
        }

        /// <summary>
        /// Decide si se debe actualizar el documento origen.
        /// </summary>
        /// <param name="permitir"></param>
        private bool AddonsAsumenDecidirActualizarDocumentoOrigen(out bool permitir)
        {
            permitir = false;

            // The first add-on that claims the decision fixes the result. An add-on that throws is
            // logged and the next one is tried.
            if (this._Addons != null && this._Addons.Any())
            {
                foreach (KeyValuePair<string, object> addon in this._Addons)
                {
                    try
                    {
                        if (addon.Value is interficies.IExtensionesAddonsSerieDocVenta loAddOn)
                        {
                            bool loResultado = false;
                            if (loAddOn.AsumirPermitirActualizarDocumentoOrigen(this._LinVenDetSeries._Lineas, out loResultado))
                            {
                                permitir = loResultado;
                                return true;
                            }
                        }
                    }
                    catch (Exception loEx)
                    {
                        DB.Registrar_Error(loEx);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Evendo principal del onLoad.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Grid de series candidatas
            this.PrepararGrid_Candidatos();
            // Grid de series seleccionadas
            this.PrepararGrid_Seleccionados();

            // Calcular unidades y números de pendientes
            this.CalcularUnidadesYPendientes();

            // Cargamos las opciones de artículo
            this.txtArticulo1._Codigo = this.Articulo;
            this.txtArticulo1._ReadOnly = true;
            // Cargamos las opciones de almacén
            this.txtAlmacen1._Codigo = this.Almacen;
            this.txtAlmacen1._ReadOnly = true;

            // Actualizar cuántas faltan
            this.ActualizarCuantasFaltan();

            // The filter bounds start at the smallest and largest supplier code and purchase date
            // among the loaded rows. Min and Max on an empty row sequence throw
            // InvalidOperationException, so this step runs only when there is a candidate row.
            if (this.gridCandidatos.Rows.Count > 0)
            {
                this.txtProveedorDesde._Codigo = this.gridCandidatos.Rows.Cast<DataGridViewRow>().Min(r => Convert.ToString(r.Cells["Proveedor"].Value));
                this.txtProveedorHasta._Codigo = this.gridCandidatos.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToString(r.Cells["Proveedor"].Value));

                // ToShortDateString uses the current culture. AplicarFiltrosCandidatos parses these
                // fields with "dd/MM/yyyy", so the two formats must agree.
                this.txtFechaCompraDesde._Codigo = this.gridCandidatos.Rows.Cast<DataGridViewRow>().Min(r => Convert.ToDateTime(r.Cells["Fecha"].Value)).ToShortDateString();
                this.txtFechaCompraHasta._Codigo = this.gridCandidatos.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToDateTime(r.Cells["Fecha"].Value)).ToShortDateString();
            }

            this.txtProveedorDesde._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorDesde__Codigo_Cambiado);
            this.txtProveedorHasta._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorHasta__Codigo_Cambiado);

            // Es una operativa propia del addon de almacénes para que las series que se comparten entre
            //  almacenes se informen correctamente y cuadren con la cantidad de documento origen.
            if (this.AddonsAsumenDecidirActualizarDocumentoOrigen(out bool loPermitir))
            {
                this.chkModificarUdsOrigen.Checked = this._ModificarUnidadesDocumentoOrigen = loPermitir;
                this.chkModificarUdsOrigen.Enabled = loPermitir;

                // Eventos de la casilla
                if (loPermitir)
                {
                    this.chkModificarUdsOrigen.CheckedChanged += new EventHandler(this.ChkModificarUdsOrigen_CheckedChanged);
                }
            }
            else
            {
                this.chkModificarUdsOrigen.Checked = this._ModificarUnidadesDocumentoOrigen;
                this.chkModificarUdsOrigen.CheckedChanged += new EventHandler(this.ChkModificarUdsOrigen_CheckedChanged);
            }

            // Botón de aceptar
            this.btDocAceptar1.Click += new EventHandler(this.BtDocAceptar1_Click);
        }

        /// <summary>
        /// Evento para dejar maximizar la ventana.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The buttons are set again after the base class has shown the form, so the window can
            // always be maximised and minimised.
            this.MaximizeBox = true;
            this.MinimizeBox = true;
        }

        /// <summary>
        /// Cambia el valor de la propiedad cuando se cambia el checkbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkModificarUdsOrigen_CheckedChanged(object sender, EventArgs e)
        {
            this._ModificarUnidadesDocumentoOrigen = (chkModificarUdsOrigen.CheckState == CheckState.Checked);
        }

        /// <summary>
        /// Valida el proveedor final al cambiarlo.
        /// </summary>
        private void TxtProveedorHasta__Codigo_Cambiado()
        {
            // Hay filtro "Desde"
            if (!string.IsNullOrWhiteSpace(this.txtProveedorDesde._Codigo.Trim()) && !string.IsNullOrWhiteSpace(this.txtProveedorHasta._Codigo.Trim())
                || string.IsNullOrWhiteSpace(this.txtProveedorHasta._Codigo.Trim()))
            {
                // Doble control de error
                if (string.IsNullOrWhiteSpace(this.txtProveedorHasta._Codigo.Trim())
                    || string.Compare(this.txtProveedorHasta._Codigo.Trim(), this.txtProveedorDesde._Codigo.Trim()) < 0)
                {
                    string lsMensaje = "El proveedor inicial no puede ser mayor al proveedor final";
                    this._MessageBox(lsMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.None);
                    // The handler is detached while the field is reset, so writing the code does
                    // not call it again and show the message a second time.
                    this.txtProveedorHasta._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorHasta__Codigo_Cambiado);
                    this.txtProveedorHasta._Codigo = this.txtProveedorDesde._Codigo;
                    this.txtProveedorHasta._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorHasta__Codigo_Cambiado);
                }
            }
        }

        /// <summary>
        /// Copia el proveedor inicial al final y lo valida al cambiarlo.
        /// </summary>
        private void TxtProveedorDesde__Codigo_Cambiado()
        {
            // Poner el mismo que el del filtro "Desde"
            if (!string.IsNullOrWhiteSpace(this.txtProveedorDesde._Codigo))
            {
                // Copying the start supplier into the end field raises that field's change
                // handler, which runs its own range check.
                this.txtProveedorHasta._Codigo = this.txtProveedorDesde._Codigo;
            }

            // Hay filtro "Hasta"
            if (!string.IsNullOrWhiteSpace(this.txtProveedorHasta._Codigo.Trim()))
            {
                // Doble control de error
                if (string.IsNullOrWhiteSpace(this.txtProveedorDesde._Codigo.Trim()) || string.Compare(this.txtProveedorHasta._Codigo.Trim(), this.txtProveedorDesde._Codigo.Trim()) < 0)
                {
                    string lsMensaje = "El proveedor inicial no puede ser mayor al proveedor final";
                    this._MessageBox(lsMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.None);
                    // The handler is detached while the field is reset, so writing the code does
                    // not call it again.
                    this.txtProveedorDesde._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorDesde__Codigo_Cambiado);
                    this.txtProveedorDesde._Codigo = this.txtProveedorHasta._Codigo;
                    this.txtProveedorDesde._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorDesde__Codigo_Cambiado);
                }
            }
        }

        #endregion AJUSTES INTERFÍCIE DE USUARIO

        #region EVENTOS

        /// <summary>
        /// Comprueba el cambio de un CheckBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCandidatos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox cell keeps its new state as a pending edit until the cell loses focus.
            // Committing it here makes CellValueChanged fire on the click itself, so the selection
            // grid and the counter update straight away.
            this.gridCandidatos.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Comprueba el valor del grid de series candidatas.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCandidatos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            // CellValueChanged can fire again from inside this handler, because reverting the
            // checkbox below writes a new value into the same cell. This flag makes those nested
            // calls return at once, so each click is handled only once.
            if (this.cambiandoValor)
            {
                return;
            }

            this.cambiandoValor = true;

            // Comprobamos si estamos en la columna de SELECTED
            if (e.ColumnIndex == this.gridCandidatos.Columns.IndexOf(this.gridCandidatos.Columns["SELECTED"]))
            {
                bool lbMostrarMensaje = false;

                // Comprobamos la situación después de marcar o desmarcar
                bool lbMarcado = Convert.ToBoolean(this.gridCandidatos.CurrentCell.Value);

                // Comprobar si para una serie en concreto tiene todas las unidades informadas
                // Si el documento de origen tiene activa la opción de actualizar las unidades y si faltan series que informar
                // Y si la acción es para informar una serie que no estaba informada

                if (this.FaltanSeries() || this._ModificarUnidadesDocumentoOrigen || lbMarcado == false)
                {
                    string lsSerie = Convert.ToString(this.gridCandidatos.CurrentRow.Cells["SERIE"].Value).TrimEnd();
                    if (!this.TratarMarcado(lsSerie, lbMarcado))
                    {
                        lbMostrarMensaje = true;
                    }
                }
                else
                {
                    this._MessageBox("Ya has informado todas las series, no se requieren series adicionales.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                    lbMostrarMensaje = true;
                }

                // Si hay algo que mostrar
                if (lbMostrarMensaje)
                {
                    // Recuperamos el valor de CheckBox                            
                    this.gridCandidatos.CurrentRow.Cells["SELECTED"].Value = !lbMarcado;
                    // Forzamos a pintar la celda del checkbox correctamente
                    this.gridCandidatos.RefreshEdit();
                }
            }
            this.cambiandoValor = false;
            // This runs after the flag is cleared and on every change, including clicks in other
            // columns, so the message always matches the current _lisCodigos.
            this.ActualizarCuantasFaltan();
        }

        /// <summary>
        /// Evento para aplicar los filtros.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtFiltrar_Click(object sender, EventArgs e)
        {
            this.AplicarFiltrosCandidatos();
        }

        /// <summary>
        /// Evento para restablecer filtros.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtRestablecer_Click(object sender, EventArgs e)
        {
            // The handlers are detached so that the resets below do not trigger the supplier range
            // checks or the marking logic while the filter is cleared and the bounds are
            // recalculated.
            this.txtProveedorDesde._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorDesde__Codigo_Cambiado);
            this.txtProveedorHasta._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorHasta__Codigo_Cambiado);
            this.gridCandidatos.CellContentClick -= new DataGridViewCellEventHandler(this.GridCandidatos_CellContentClick);
            this.gridCandidatos.CellValueChanged -= new DataGridViewCellEventHandler(this.GridCandidatos_CellValueChanged);

            // Desmarca la propiedad, de este modo vuelve a pintar el grid
            this.gridCandidatos._PanelFiltrosColumnas._QuitarTodosFiltros();
            // The filter is cleared before reading the rows, so the Min and Max below cover every
            // candidate and not just the rows the previous filter left visible.
            this._Datos.DefaultView.RowFilter = "";

            if (this.gridCandidatos.Rows.Count > 0)
            {
                this.txtProveedorDesde._Codigo = this.gridCandidatos.Rows.Cast<DataGridViewRow>().Min(r => Convert.ToString(r.Cells["Proveedor"].Value));
                this.txtProveedorHasta._Codigo = this.gridCandidatos.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToString(r.Cells["Proveedor"].Value));

                this.txtFechaCompraDesde._Codigo = this.gridCandidatos.Rows.Cast<DataGridViewRow>().Min(r => Convert.ToDateTime(r.Cells["Fecha"].Value)).ToShortDateString();
                this.txtFechaCompraHasta._Codigo = this.gridCandidatos.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToDateTime(r.Cells["Fecha"].Value)).ToShortDateString();
            }

            this.gridCandidatos.CellContentClick += new DataGridViewCellEventHandler(this.GridCandidatos_CellContentClick);
            this.gridCandidatos.CellValueChanged += new DataGridViewCellEventHandler(this.GridCandidatos_CellValueChanged);

            this.txtProveedorDesde._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorDesde__Codigo_Cambiado);
            this.txtProveedorHasta._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtProveedorHasta__Codigo_Cambiado);
        }

        /// <summary>
        /// Evento Click para el botón de Aceptar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Actualizamos la cantidad del Documento de Origen
            if (this._ModificarUnidadesDocumentoOrigen)
            {
                // The new unit count takes the sign of the line. For example, a line of -3 units
                // with 2 assigned codes becomes -2. Blank slots are not counted.
                int ldcsingoArticulo = 1;
                if (this._LinVenDetSeries._Lineas._Unidades < 0)
                {
                    ldcsingoArticulo = -1;
                }

                decimal ldcCantidadSeriesAsignadas = (decimal)(ldcsingoArticulo * this._LinVenDetSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)));

                // The line is updated only when the count differs, so a line that already matches
                // is left untouched.
                if (this._LinVenDetSeries._Lineas._Unidades != ldcCantidadSeriesAsignadas)
                {
                    // Creamos una lista de campos para actualizar
                    Dictionary<string, object> dic = new Dictionary<string, object> { { "_nUnidades", new ewCampo() { _OldVal = ldcCantidadSeriesAsignadas, _NewVal = ldcCantidadSeriesAsignadas } } };

                    // Actualizamos el objeto
                    this._LinVenDetSeries._Lineas._UpdateSilent(dic);
                }
            }
        }
        #endregion EVENTOS

        #region MÉTODOS

        /// <summary>
        /// Ajusta el tamaño de la ventana según la resolución de la pantalla.
        /// </summary>
        private void AjustarDimensiones()
        {
            // Preferiblemente "1280x768".
            if (Screen.PrimaryScreen.Bounds.Width >= 1280 && Screen.PrimaryScreen.Bounds.Height >= 768)
            {
                // Screens at least 1280x768 get a fixed, centred window that is 800 pixels tall
                // when the screen allows it. Smaller screens open the form maximised.
                if (Screen.PrimaryScreen.Bounds.Height > 800)
                {
                    this.Size = new System.Drawing.Size(1280, 800);
                }
                else
                {
                    this.Size = new System.Drawing.Size(1280, 768);
                }
                this.CenterToScreen();
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Muestra las unidades de la línea y las series pendientes.
        /// </summary>
        private void CalcularUnidadesYPendientes()
        {
            // Units are compared in absolute value, so negative lines count the same way. If the
            // list has as many entries as units, the pending figure is the number of blank
            // entries; otherwise it is units minus entries. For example, 5 units with 3 entries
            // gives 2 pending, and 5 units with 5 entries of which 1 is blank gives 1.
            int ldcsingoArticulo = Math.Abs(Convert.ToInt32(this._LinVenDetSeries._Lineas._Unidades));

            this.nudUnidades.Value = ldcsingoArticulo;

            if (ldcsingoArticulo - this._LinVenDetSeries._lisCodigos.Count == 0)
            {
                this.nudPendientes.Value = this._LinVenDetSeries._lisCodigos.Count(loEle => string.IsNullOrEmpty(loEle._Codigo));
            }
            else
            {
                this.nudPendientes.Value = ldcsingoArticulo - this._LinVenDetSeries._lisCodigos.Count;
            }

            // The counters only display values worked out in code. They are made read-only again
            // here as well as in the designer.
            this.nudPendientes.ReadOnly = true;
            this.nudUnidades.ReadOnly = true;
        }

        /// <summary>
        /// Actualiza el texto con las series que faltan o sobran.
        /// </summary>
        private void ActualizarCuantasFaltan()
        {
            int ldcsingoArticulo = Math.Abs(Convert.ToInt32(this._LinVenDetSeries._Lineas._Unidades));

            int ldcAsignadas = this._LinVenDetSeries._lisCodigos.Count(loEle => !string.IsNullOrEmpty(loEle._Codigo));
            // A negative result means there are more codes than units. For example, 4 units with 6
            // assigned codes gives -2, which shows "Sobra información de 2 series".
            int ldcFaltan = ldcsingoArticulo - ldcAsignadas;
            // The singular is used only when the difference is exactly one in either direction.
            string lostexto = Math.Abs(ldcFaltan) == 1 ? "serie" : "series";

            // Style handling is turned off so the ForeColor set below is the one that shows.
            this.lblFaltan._PropiedadesDeEstilos._AplicarEstilos = false;

            if (this._ModificarUnidadesDocumentoOrigen)
            {
                int ldcsingo = 1;
                if (this._LinVenDetSeries._Lineas._Unidades < 0)
                {
                    ldcsingo = -1;
                }

                // This matches the value that BtDocAceptar1_Click will write to the line,
                // including the line's sign.
                decimal ldcUnidadesDocOrigen = ldcsingo * this._LinVenDetSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
                string loTextoUnidadesDocumentoOrigen = Convert.ToInt32(this._LinVenDetSeries._Lineas._Unidades).ToString();
                this.lblFaltan.ForeColor = Color.Green;
                this.lblFaltan.Text = string.Format("Se modificarán las unidades del documento orígen de {0} a {1}", loTextoUnidadesDocumentoOrigen, ldcUnidadesDocOrigen);

                // When the assigned codes already match the units, the completion text replaces
                // the units message.
                if (Math.Abs(ldcFaltan) == 0)
                {
                    this.lblFaltan.Text = "Información de series completa.";
                }
            }
            else
            {
                this.lblFaltan.Text = $"{(ldcFaltan < 0 ? "Sobra información de " : "Falta por informar ")} {Math.Abs(ldcFaltan)} {lostexto}";
                this.lblFaltan.ForeColor = Color.Red;
                if (Math.Abs(ldcFaltan) == 0)
                {
                    this.lblFaltan.Text = "Información de series completa.";
                    this.lblFaltan.ForeColor = Color.Green;
                }
            }
        }

        /// <summary>
        /// Indica si hay más series asignadas que unidades en la línea.
        /// </summary>
        /// <returns></returns>
        private bool TengoExcesoDeSeries()
        {
            int ldcsingoArticulo = Math.Abs(Convert.ToInt32(this._LinVenDetSeries._Lineas._Unidades));
            int ldcAsignadas = this._LinVenDetSeries._lisCodigos.Count(loEle => !string.IsNullOrEmpty(loEle._Codigo));

            // An excess means more non-empty codes than the absolute number of units. Blank slots
            // do not count.
            return ldcAsignadas > ldcsingoArticulo;
        }

        /// <summary>
        /// Indica si quedan posiciones de serie sin informar.
        /// </summary>
        /// <returns></returns>
        private bool FaltanSeries()
        {
            // Unlike the counts elsewhere in this class, a code made only of spaces counts as
            // missing here.
            return this._LinVenDetSeries._lisCodigos.Where(s => string.IsNullOrWhiteSpace(s._Codigo)).Count() > 0;
        }

        /// <summary>
        /// Prepara el grid de series seleccionadas.
        /// </summary>
        private void PrepararGrid_Seleccionados()
        {
            this.gridSeleccion.AutoGenerateColumns = false;
            this.gridSeleccion.AllowUserToAddRows = false;
            this.gridSeleccion.AllowUserToDeleteRows = false;

            using (ewDataGridViewTextBoxColumn colPosicion = new ewDataGridViewTextBoxColumn())
            {
                colPosicion.Name = "_Posicion";
                colPosicion.HeaderText = "Nº";
                colPosicion.DataPropertyName = "_Posicion";
                colPosicion.ValueType = typeof(int);
                // Que no se pueda ocultar
                colPosicion.Visible = true;
                colPosicion._NoParar = true;
                // Tamaño y Tooltips
                colPosicion.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                colPosicion.ToolTipText = "Número de series requeridas.";
                colPosicion.ReadOnly = true;
                this.gridSeleccion.Columns.Add(colPosicion);
            }

            // Columna. Código
            using (ewDataGridViewTextBoxColumn colCodigo = new ewDataGridViewTextBoxColumn())
            {
                colCodigo.Name = "_Codigo";
                colCodigo.HeaderText = "Series";
                colCodigo.DataPropertyName = "_Codigo";
                colCodigo.ValueType = typeof(string);
                // Que no se pueda ocultar
                colCodigo.Visible = true;
                colCodigo._NoParar = false;
                // Tamaño y Tooltips
                colCodigo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colCodigo.ToolTipText = "Código de la Serie.";

                this.gridSeleccion.Columns.Add(colCodigo);
            }

            // The grid is bound directly to _lisCodigos, so the codes assigned, blanked or removed
            // in TratarMarcado are the ones shown.
            this.gridSeleccion.DataSource = this._LinVenDetSeries._lisCodigos;

            // Para que no se puedan añadir series vía consola
            this.gridSeleccion.ReadOnly = true;
        }

        /// <summary>
        /// Prepara el grid de series candidatas y carga sus datos.
        /// </summary>
        private void PrepararGrid_Candidatos()
        {
            this.gridCandidatos.AutoGenerateColumns = false;
            this.gridCandidatos.RowHeadersVisible = false;
            this.gridCandidatos.AllowUserToAddRows = false;
            this.gridCandidatos.AllowUserToDeleteRows = false;

            this.gridCandidatos._FiltrarPorColumna = true;
            this.gridCandidatos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Primera columna. "Seleccionar".
            using (ewDataGridViewCheckBoxColumn colSeleccionar = new ewDataGridViewCheckBoxColumn())
            {
                colSeleccionar.Name = "Selected";
                colSeleccionar.HeaderText = "Sel.";
                colSeleccionar.DataPropertyName = "Selected";
                colSeleccionar.ValueType = typeof(bool);
                // Que no se pueda ocultar
                colSeleccionar.Visible = true;
                colSeleccionar._NoParar = true;
                // Tamaño y Tooltips
                colSeleccionar.Width = 50;
                colSeleccionar.ToolTipText = "Sirve para seleccionar los elementos con los que operar";
                // Para que se peuda cambiar
                colSeleccionar.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                colSeleccionar.SortMode = DataGridViewColumnSortMode.Automatic;
                colSeleccionar.ReadOnly = false;
                this.gridCandidatos.Columns.Add(colSeleccionar);
            }

            // Segunda columna. Código.
            using (ewDataGridViewTextBoxColumn colCodigo = new ewDataGridViewTextBoxColumn())
            {
                colCodigo.Name = "Serie";
                colCodigo.HeaderText = "Series disponibles";
                colCodigo.DataPropertyName = "Serie";
                colCodigo.ValueType = typeof(string);
                // Que no se pueda ocultar
                colCodigo.Visible = true;
                colCodigo._NoParar = false;
                colCodigo.SortMode = DataGridViewColumnSortMode.Automatic;
                // Tamaño y Tooltips
                colCodigo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colCodigo.MinimumWidth = 150;
                colCodigo.ToolTipText = "Código de la Serie.";
                // Que este grid no se pueda modificar
                colCodigo.ReadOnly = true;

                this.gridCandidatos.Columns.Add(colCodigo);
            }

            // Nueva columna. Baja.
            using (ewDataGridViewTextBoxColumn colBaja = new ewDataGridViewTextBoxColumn())
            {
                colBaja.Name = "Baja";
                colBaja.HeaderText = "Baja";
                colBaja.DataPropertyName = "Baja";
                colBaja.ValueType = typeof(string);
                // Que no se pueda ocultar
                colBaja.Visible = true;
                colBaja._NoParar = false;
                colBaja.SortMode = DataGridViewColumnSortMode.Automatic;
                // Tamaño y Tooltips
                colBaja.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                colBaja.ToolTipText = "Baja";
                // Que este grid no se pueda modificar
                colBaja.ReadOnly = true;

                this.gridCandidatos.Columns.Add(colBaja);
            }

            // Nueva columna. Garantía.
            using (CalendarColumn colGarantia = new CalendarColumn())
            {
                colGarantia.Name = "Garantia";
                colGarantia.HeaderText = "Fecha garantía";
                colGarantia.DataPropertyName = "Garantia";
                colGarantia.ValueType = typeof(DateTime);
                colGarantia.Width = 120;

                // Tamaño y Tooltips
                colGarantia.ToolTipText = "Fecha de garantía de la Serie.";

                // Que este grid no se pueda modificar
                colGarantia.ReadOnly = true;
                colGarantia.SortMode = DataGridViewColumnSortMode.Automatic;

                this.gridCandidatos.Columns.Add(colGarantia);
            }

            // Nueva columna. Albaran.
            using (ewDataGridViewTextBoxColumn colAlbaran = new ewDataGridViewTextBoxColumn())
            {
                colAlbaran.Name = "Albaran";
                colAlbaran.HeaderText = "Albarán compra";
                colAlbaran.DataPropertyName = "Albaran";
                colAlbaran.ValueType = typeof(string);
                // Que no se pueda ocultar
                colAlbaran.Visible = true;
                colAlbaran._NoParar = false;
                colAlbaran.SortMode = DataGridViewColumnSortMode.Automatic;
                // Tamaño y Tooltips
                colAlbaran.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                colAlbaran.ToolTipText = "Albarán de compra de la Serie.";

                // Que este grid no se pueda modificar
                colAlbaran.ReadOnly = true;

                this.gridCandidatos.Columns.Add(colAlbaran);
            }

            // Nueva columna. Fecha.
            using (CalendarColumn colFecha = new CalendarColumn())
            {
                colFecha.Name = "Fecha";
                colFecha.HeaderText = "Fecha compra";
                colFecha.DataPropertyName = "Fecha";
                colFecha.ValueType = typeof(DateTime);
                colFecha.Width = 120;

                // Tamaño y Tooltips
                colFecha.ToolTipText = "Fecha de compra de la Serie.";

                // Que este grid no se pueda modificar
                colFecha.ReadOnly = true;
                colFecha.SortMode = DataGridViewColumnSortMode.Automatic;

                this.gridCandidatos.Columns.Add(colFecha);
            }

            // Nueva columna. Proveedor.
            using (ewDataGridViewTextBoxColumn colProveedor = new ewDataGridViewTextBoxColumn())
            {
                colProveedor.Name = "Proveedor";
                colProveedor.HeaderText = "Código proveedor";
                colProveedor.DataPropertyName = "Proveedor";
                colProveedor.ValueType = typeof(string);
                // Que no se pueda ocultar
                colProveedor.Visible = true;
                colProveedor._NoParar = false;
                colProveedor.SortMode = DataGridViewColumnSortMode.Automatic;
                // Tamaño y Tooltips
                colProveedor.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                colProveedor.ToolTipText = "Código proveedor.";

                // Que este grid no se pueda modificar
                colProveedor.ReadOnly = true;

                this.gridCandidatos.Columns.Add(colProveedor);
            }

            // Nueva columna. Empresa
            using (ewDataGridViewTextBoxColumn colProveedorEmpresa = new ewDataGridViewTextBoxColumn())
            {
                colProveedorEmpresa.Name = "Empresa";
                colProveedorEmpresa.HeaderText = "Nombre proveedor";
                colProveedorEmpresa.DataPropertyName = "Empresa";
                colProveedorEmpresa.ValueType = typeof(string);
                // Que no se pueda ocultar
                colProveedorEmpresa.Visible = true;
                colProveedorEmpresa._NoParar = false;
                colProveedorEmpresa.SortMode = DataGridViewColumnSortMode.Automatic;
                // Tamaño y Tooltips
                colProveedorEmpresa.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                colProveedorEmpresa.ToolTipText = "Nombre proveedor.";

                // Que este grid no se pueda modificar
                colProveedorEmpresa.ReadOnly = true;

                this.gridCandidatos.Columns.Add(colProveedorEmpresa);
            }

            ewMascara mascara = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven)));
            bool lbVisible = true;

            // The user code "SUPERVISOR", compared after trimming and in upper case, always sees
            // the cost column. Any other user sees it only if _Opcesp("0006") grants it.
            if (brinoria.usuario.Usuario._This._Codigo.Trim().ToUpper() != "SUPERVISOR")
            {
                lbVisible = brinoria.usuario.Usuario._This._Opcesp("0006");
            }

            // Tiene Permisos entonces se visualiza la columna
            if (lbVisible)
            {
                using (DataGridViewNumericUpDownColumn colCoste = new DataGridViewNumericUpDownColumn())
                {
                    colCoste.Name = "Coste";
                    colCoste.HeaderText = "Coste";
                    colCoste.DataPropertyName = "Coste";
                    colCoste.Width = 80;

                    colCoste.Visible = true;
                    colCoste._NoParar = false;
                    colCoste.ToolTipText = "Coste";

                    // Que este grid no se pueda modificar
                    colCoste.ReadOnly = true;

                    colCoste.ValueType = typeof(decimal);

                    colCoste.SortMode = DataGridViewColumnSortMode.Automatic;
                    colCoste.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colCoste.DefaultCellStyle.Format = mascara._Mascara_Net;
                    colCoste.DecimalPlaces = mascara._Num_Decimales;
                    colCoste.Maximum = mascara._Rango_Max;
                    colCoste.Minimum = mascara._Rango_Min;
                    colCoste.Increment = 1;
                    colCoste.ThousandsSeparator = false;

                    this.gridCandidatos.Columns.Add(colCoste);
                }
            }

            using (DataGridViewNumericUpDownColumn colVenta = new DataGridViewNumericUpDownColumn())
            {
                colVenta.Name = "Venta";
                colVenta.HeaderText = "Venta";
                colVenta.DataPropertyName = "Venta";
                colVenta.Width = 80;

                colVenta.Visible = true;
                colVenta._NoParar = false;
                colVenta.ToolTipText = "Venta";

                // Que este grid no se pueda modificar
                colVenta.ReadOnly = true;

                colVenta.ValueType = typeof(decimal);

                colVenta.SortMode = DataGridViewColumnSortMode.Automatic;
                colVenta.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                colVenta.DefaultCellStyle.Format = mascara._Mascara_Net;
                colVenta.DecimalPlaces = mascara._Num_Decimales;
                colVenta.Maximum = mascara._Rango_Max;
                colVenta.Minimum = mascara._Rango_Min;
                colVenta.Increment = 1;
                colVenta.ThousandsSeparator = false;

                this.gridCandidatos.Columns.Add(colVenta);
            }

            // The columns are defined first and AutoGenerateColumns is false, so only those
            // columns appear. Any other table column stays hidden, but filters can still use it.
            this._Datos = this.ObtenerDatosDataTable();

            this.gridCandidatos.DataSource = this._Datos;

            // These handlers are attached only after DataSource is set, so binding the data does
            // not run the marking logic.
            this.gridCandidatos.CellContentClick += new DataGridViewCellEventHandler(this.GridCandidatos_CellContentClick);
            this.gridCandidatos.CellValueChanged += new DataGridViewCellEventHandler(this.GridCandidatos_CellValueChanged);
        }

        /// <summary>
        /// Filtra las series candidatas por proveedor y fecha de compra.
        /// </summary>
        private void AplicarFiltrosCandidatos()
        {
            // Doubling each single quote escapes it inside the quoted literal of the RowFilter
            // expression. For example, A'B becomes A''B.
            string lsProveedorDesde = (this.txtProveedorDesde._Codigo ?? "").Replace("'", "''");
            string lsProdeedorHasta = (this.txtProveedorHasta._Codigo ?? "").Replace("'", "''");

            // Inside #...# delimiters, DataView filter dates are read month first whatever the
            // culture. The day-first text from the field is reordered to MM/dd/yyyy. If the field
            // is not exactly dd/MM/yyyy, ParseExact throws FormatException.
            string ldcFechaDesde = DateTime.ParseExact(this.txtFechaCompraDesde._Codigo, "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("MM/dd/yyyy");
            string ldcFechaHasta = DateTime.ParseExact(this.txtFechaCompraHasta._Codigo, "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("MM/dd/yyyy");

            DataView loDataView = this._Datos.DefaultView;

            // Desmarca la propiedad, de este modo vuelve a pintar el grid
            if (!string.IsNullOrWhiteSpace(loDataView.RowFilter))
            {
                this.gridCandidatos._PanelFiltrosColumnas._QuitarTodosFiltros();
            }

            // Quita los filtro de la otra vista
            loDataView.RowFilter = "";
            // Both ranges include their ends. Supplier codes are compared as strings and, because
            // CaseSensitive is set on the table, case counts in the comparison.
            loDataView.RowFilter = "(proveedor >= '" + lsProveedorDesde + "' and proveedor <= '" + lsProdeedorHasta + "') and (fecha >=#" + ldcFechaDesde + "# and fecha <=#" + ldcFechaHasta + "#)  ";
        }

        /// <summary>
        /// Asigna o quita una serie de la lista de series seleccionadas.
        /// </summary>
        /// <param name="serie"></param>
        /// <param name="marcar"></param>
        private bool TratarMarcado(string serie, bool marcar)
        {
            bool lbTodoOk = false;
            dynamic ldcFilaMarcada = null;
            if (marcar)
            {
                // Ya está informada, no hay nada que hacer
                if (this._LinVenDetSeries._lisCodigos.DefaultIfEmpty(null).FirstOrDefault(s => s._Codigo != null && s._Codigo.Equals(serie)) != null)
                {
                    lbTodoOk = true;
                }
                else
                {
                    // Primero buscamos una fila vacía para no alterar las posiciones
                    ldcFilaMarcada = this._LinVenDetSeries._lisCodigos.DefaultIfEmpty(null).FirstOrDefault(s => (string.IsNullOrWhiteSpace(s._Codigo)));
                    if (ldcFilaMarcada != null)
                    {
                        ldcFilaMarcada._Codigo = serie;
                        lbTodoOk = (ldcFilaMarcada._Codigo != null && ldcFilaMarcada._Codigo.Equals(serie));
                    }
                    else
                    {
                        // Obtenemos la siguiente posición del último registro del grid de selección
                        int p_Posicion = this._LinVenDetSeries._lisCodigos.Max(p => p._Posicion);
                        // Añadimos una línea vacía
                        var nuevoRegistro = this._LinVenDetSeries._lisCodigos.AddNew();
                        // Asociamos la línea del documento
                        nuevoRegistro._LineaDocumento = this._LinVenDetSeries._Lineas;
                        // Rellenamos la posición con la posición del siguiente registro vacío
                        nuevoRegistro._Posicion = p_Posicion + 1;
                        // Rellenamos el código de la serie seleccionado
                        nuevoRegistro._Codigo = serie;

                        lbTodoOk = (nuevoRegistro._Codigo != null && nuevoRegistro._Codigo.Equals(serie));                        

                        // Refrescamos el grid si no ha ido todo bien
                        if (!lbTodoOk)
                        {
                            // Nos cargamos el nuevo registro y refrescamos el grid
                            this._LinVenDetSeries._lisCodigos.Remove(nuevoRegistro);
                            this.gridSeleccion.DataSource = this._LinVenDetSeries._lisCodigos;
                        }
                    }
                }
            }
            else
            {
                dynamic ldcFila = this._LinVenDetSeries._lisCodigos.DefaultIfEmpty(null).FirstOrDefault(s => s._Codigo != null && s._Codigo.Equals(serie));
                if (ldcFila != null)
                {
                    // When there are more assigned codes than units, the entry is removed, which
                    // shrinks the list back towards the units. Otherwise only its code is blanked,
                    // so there is still one slot per unit.
                    if (this._OperativaDeExcesoDeSeries && this.TengoExcesoDeSeries() || this._ModificarUnidadesDocumentoOrigen)
                    {
                        if (this.TengoExcesoDeSeries())
                        {
                            int lPosicion = ldcFila._Posicion;
                            ldcFila._Delete();
                            this._LinVenDetSeries._lisCodigos.Remove(ldcFila);
                            // Volvemos a colocar la posición ya que se quito una serie debiendo quedar en el orden correcto las de más serie
                            this._LinVenDetSeries._lisCodigos.Where(loSerie => loSerie._Posicion > lPosicion).ToList().ForEach(loSerie => loSerie._Posicion--);

                            // Actualizamos el grid
                            this.gridSeleccion.DataSource = this._LinVenDetSeries._lisCodigos;

                            lbTodoOk = true;
                        }
                        else
                        {
                            ldcFila._Codigo = "";
                            lbTodoOk = string.IsNullOrWhiteSpace(ldcFila._Codigo);
                        }
                    }
                    else
                    {
                        ldcFila._Codigo = "";
                        lbTodoOk = string.IsNullOrWhiteSpace(ldcFila._Codigo);
                    }
                }
                else
                {
                    // Unticking a serie that is not in the list has nothing to undo and counts as
                    // successful.
                    lbTodoOk = true;
                }
            }

            this.gridSeleccion.Refresh();

            return lbTodoOk;
        }

        /// <summary>
        /// Obtiene la tabla de series candidatas.
        /// </summary>
        /// <returns></returns>
        private DataTable ObtenerDatosDataTable()
        {
            DatosSeleccionMultiple loDatos = new DatosSeleccionMultiple(this._LinVenDetSeries, this.Articulo, this.Almacen, this.EsUnAbonoDeCompra);

            DataTable loDataTable = loDatos.ObtenerDatos();
            // CaseSensitive affects both the uniqueness check of the primary key and the string
            // comparisons in RowFilter. The primary key needs SERIE values that are unique and not
            // null, otherwise setting it throws.
            loDataTable.CaseSensitive = true;
            loDataTable.PrimaryKey = new[] { loDataTable.Columns["SERIE"] };

            return loDataTable;
        }

        /// <summary>
        /// Indica si la línea es una devolución de un documento de compra.
        /// </summary>
        /// <param name="negocioSeries"></param>
        /// <returns></returns>
        private bool DeterminarSiEsUnAbonoDeCompra(LinVenDet<LinVenDetSeries> negocioSeries)
        {
            // The mode comes from the first serie entry, so the list must hold at least one entry.
            // Only the purchase modes count as a return.
            LinVenDetSeries.eTipoFuncionamiento loTipoFuncionamiento =
                negocioSeries._lisCodigos[0].DeterminarModoFuncionamiento();

            bool lbEsUnAbonoDeCompra = false;

            if (loTipoFuncionamiento == LinVenDetSeries.eTipoFuncionamiento.DocumentoCompra
                || loTipoFuncionamiento == LinVenDetSeries.eTipoFuncionamiento.DepositoCompra)
            {
                lbEsUnAbonoDeCompra = true;
            }

            return lbEsUnAbonoDeCompra;
        }

        #endregion MÉTODOS
    }
}
