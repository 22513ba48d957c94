/*
 * Shows a dialog that collects an invoice date, a print type and an accounting flag, and lets
 * add-on tab controls plug extra checks and saving into the same accept step. The constructor
 * builds the print-type table, optionally hides that combo, then wires button, Shown and
 * tab-manager events. Accept runs tab validation, then the `_Valid` hook, and only when both pass
 * calls `_AceptarDatos` and saves the tabs. The virtual `_`-prefixed hooks are empty here; a
 * subclass supplies the real behaviour, and callers read the results through the three public
 * properties.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;

#pragma  warning disable 168  
namespace brinoria.formul.Forms
{
    public partial class frmFechaFactura : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// The getter returns only the date part of the picker, so a value set as 14:30 on a day
        /// reads back as that day at 00:00. The setter keeps the value in `fechaFactura` and also
        /// pushes it to the picker.
        /// </summary>
        public DateTime _FechaFactura
        {
            // Propiedades utilizadas para consultar/establecer la fecha de la factura en un proceso
            get { return this.ewdateFechaFactura.Value.Date; }
            set { this.fechaFactura = value; this.ewdateFechaFactura.Value = this.fechaFactura; }
        }
        public Int32 _TipoImpresion
        {
            // Propiedad utilizada para consultar/establecer el tipo de impresión en un proceso
            get
            {
                // Reads column 0 (`id`) of the selected row, not its text. It needs a selected
                // item; `OpcionesImpresion` selects index 1 at construction.
                DataRowView lrow = (DataRowView)this.cmbTipoImpresion.Items[this.cmbTipoImpresion.SelectedIndex];
                return Convert.ToInt32(lrow[0]);
            }
        }
        public bool _ContabilizarCobroPago
        {
            // Propiedad utilizada para consultar el valor del Combo Contabilizar cobro de albarán en factura
            get { return this.ewckContabilizar.Checked; }
        }

        /// <summary>
        /// Hidden from designer serialization, so it is never written into designer code. It is
        /// filled at run time only, from the global `wc_empresa`.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Empresa = string.Empty;

        private DateTime fechaFactura = DateTime.Now;

        public frmFechaFactura()
        {
            this.ConstructorPrivado();
        }

        private void OpcionesImpresion()
        {
            DataTable ltOpciones = new System.Data.DataTable();
            ltOpciones.Columns.Add("id", typeof(System.Int32));
            ltOpciones.Columns.Add("tipo", typeof(System.String));
            // Row 0 is a blank entry with id 0 and row 1 is "Factura" with id 1. Extra types from
            // `_DocumentosImpresion` follow them. For example, an override adding {2, "Albarán"}
            // makes `_TipoImpresion` return 2 when that row is picked.
            ltOpciones.Rows.Add(new Object[] { 0, "" });
            ltOpciones.Rows.Add(new Object[] { 1, "Factura" });

            // Añadimos los tipos de impresión del documento configurados en los datos del cliente.
            this._DocumentosImpresion(ref ltOpciones);

            this.cmbTipoImpresion.DataSource = ltOpciones;
            this.cmbTipoImpresion.ValueMember = "id";
            this.cmbTipoImpresion.DisplayMember = "tipo";
            // Setting `SelectedIndex` after `DataSource`/`ValueMember`/`DisplayMember` keeps
            // binding from resetting the selection.
            this.cmbTipoImpresion.SelectedIndex = 1;  //Por defecto lo sacaremos siempre con Iva.
        }

        private void ConstructorPrivado()
        {
            // Runtime setup below is skipped while the form is in design mode, so global variables
            // are not read there.
            InitializeComponent();

            if (this.DesignMode == false)
            {
                this._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                this._MostrarAccesoFavoritos = false;
                this._MostrarCrearAccesoDirecto = false;
                this._MostrarGestionAccesos = false;
                this.FormBorderStyle = FormBorderStyle.FixedSingle;

                // Carga los tipos de impresión posibles
                this.OpcionesImpresion();

                // Sobreescribir valores y comportamiento del formulario si estamos usando opciones Torbetro
                this.OpcionesTorbetro();

                this.SubscripcionEventos();

                // Each add-on control added to the tab manager is loaded and then bound through
                // `EwTabManager__OnUserControlAdded`.
                this.ewTabManager._OnUserControlAdded += new AddOnsUserControlController.DelegateOnUserControlAdded(
                    this.EwTabManager__OnUserControlAdded);
                this.ewTabManager.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.EwTabManager_Selecting);
                this.ewTabManager.SelectedIndexChanged += new System.EventHandler(this.EwTabManager_SelectedIndexChanged);
            }
        }

        private void OpcionesTorbetro()
        {
            // When "wl_torbetro" is false the print-type combo stays visible. When it is true the
            // combo is only hidden: it still holds the default selection, so _TipoImpresion still
            // returns 1.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) == false)
                return;

            this.ewlblImprimir.Visible = false;
            this.cmbTipoImpresion.Visible = false;
        }

        private void SubscripcionEventos()
        {
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            this.btDocCancelar1.Click += new EventHandler(this.btDocCancelar1_Click);
            this.Shown += new System.EventHandler(this.frmFechaFactura_Shown);

        }

        private void frmFechaFactura_Shown(object sender, System.EventArgs e)
        {
            // Puts the cursor on the date picker when the dialog first appears.
            if ((this.ewdateFechaFactura.Focused == false)) this.ewdateFechaFactura.Focus();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            //Llamamos a la rutina que que hace las validaciones y el aceptar.
            this.AceptarDatos();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // The subclass hook runs before the result is set to `Cancel`.
            this._CancelarDatos();
            this.DialogResult = DialogResult.Cancel;
        }

        private bool AceptarDatos()
        {
            bool lRetorno = this.ValidarDatos();

            if (lRetorno)
            {
                // Si los datos son corectos, proceder a guardar, guardamos no bloqueante
                this._AceptarDatos();
                // Saving runs only after a passing validation, and after `_AceptarDatos` has done
                // its own work.
                this.ewTabManager.Save(AddOnsUserControlController.ActionType.IgnoreErrors);
            }

            return lRetorno;
        }

        private bool ValidarDatos()
        {
            // Validar datos
            bool lRetorno = true;

            // Validates every add-on tab with `IgnoreErrors` and keeps only the results whose
            // `Result` is false. Any single failure makes the form invalid.
            var errores = this
                .ewTabManager
                .Validate(AddOnsUserControlController.ActionType.IgnoreErrors)
                .AsEnumerable()
                .Where(r => r.Result == false)
                .ToList();

            if (errores.Count > 0)
            {
                lRetorno = false;
            }

            // Si la validacion del servidor es incorrecta, cancelamos
            lRetorno = lRetorno && this._Valid();

            // Si no pasa la validacion se deja el formulario abierto
            if (!lRetorno)
                this.DialogResult = System.Windows.Forms.DialogResult.None;

            return lRetorno;
        }

        /// <summary>
        /// Lets the caller relabel the accounting checkbox; its designer default text is replaced.
        /// </summary>
        public void _DefinicionContabilizar(string tcDefinicion)
        {
            this.ewckContabilizar.Text = tcDefinicion;
        }

        /// <summary>
        /// El evento ewTabManager._OnUserControlAdded es el encargado de llamar a este método
        /// cuando se instancia los controles que implementan IAddOnsUserControl para ser cargados en el TabManager manualmente
        /// </summary>
        /// <param name="toSender"></param>
        /// <param name="toUserControl"></param>
        public virtual void EwTabManager__OnUserControlAdded(brinoria.objetos.AddOnsUserControlController toSender,
            brinoria.interficies.IAddOnsUserControl toUserControl)
        {
            // `Load` runs before `Binding`.
            toUserControl.Load();
            toUserControl.Binding();
        }

        /// <summary>
        /// Se llama al cambiar el índice del control tab que contiene los controles
        /// que implementan IAddOnsUserControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void EwTabManager_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        public virtual void EwTabManager_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {

        }

        public override void _AddonsAddCustomObject(Control toControl)
        {
            // Only controls implementing `IAddOnsUserControl` enter the tab manager. Any other
            // control raises an exception instead of being ignored.
            if (toControl is brinoria.interficies.IAddOnsUserControl)
            {
                this.ewTabManager.AddUserControl(toControl as brinoria.interficies.IAddOnsUserControl);
            }
            else
                throw new Exception("Se intenta añadir un objeto que no cumple la interfaz IAddOnsUserControl");
        }

        # region "Controller Public Virtual Methods"
        /// <summary>
        /// Receives the table already holding the blank and "Factura" rows; rows appended here
        /// appear in the print-type combo.
        /// </summary>
        public virtual void _DocumentosImpresion(ref DataTable tdOpciones)
        {
        }

        /// <summary>
        /// Called from the accept path after validation passes and before the tabs are saved.
        /// </summary>
        public virtual void _AceptarDatos()
        {
        }

        public virtual void _CancelarDatos()
        {
        }

        /// <summary>
        /// Returning false keeps the dialog open, because `ValidarDatos` then sets `DialogResult`
        /// to `None`.
        /// </summary>
        public virtual bool _Valid()
        {
            // Validaciones en servidor
            return true;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container only on explicit disposal, then lets the
            // base form clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFechaFactura));
            this.ewPanelTituloDatosFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewpanelFacturaDocumento = new brinoria.objetos.ewpanel();
            this.ewlabelFactura = new brinoria.objetos.ewlabel();
            this.ewpanelFechaFra = new brinoria.objetos.ewpanel();
            this.ewlabelFechaFactura = new brinoria.objetos.ewlabel();
            this.ewdateFechaFactura = new brinoria.objetos.ewdatetime();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            this.ewpanelContabilizar = new brinoria.objetos.ewpanel();
            this.ewckContabilizar = new brinoria.objetos.ewcheckbox();
            this.ewpanelTipo_Iva = new brinoria.objetos.ewpanel();
            this.cmbTipoImpresion = new brinoria.objetos.ewcombobox();
            this.ewlblImprimir = new brinoria.objetos.ewlabel();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTabManager = new brinoria.objetos.ewTabControlAddOnsManager();
            this.ewTabDatosFacturacion = new brinoria.objetos.ewTabPage();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelFechaFra.SuspendLayout();
            this.ewpanelOpciones.SuspendLayout();
            this.ewpanelContabilizar.SuspendLayout();
            this.ewpanelTipo_Iva.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewTabManager.SuspendLayout();
            this.ewTabDatosFacturacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(322, 298);
            this.btDocCancelar1.TabIndex = 4;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(309, 308);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(198, 298);
            this.btDocAceptar1.TabIndex = 3;
            // 
            // ewPanelTituloDatosFactura
            // 
            this.ewPanelTituloDatosFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosFactura._Panel.Name = "_Panel";
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(200, 589);
            this.ewPanelTituloDatosFactura._Panel.TabIndex = 0;
            this.ewPanelTituloDatosFactura._Titulo = " Datos de la factura";
            this.ewPanelTituloDatosFactura.AllowDrop = true;
            this.ewPanelTituloDatosFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosFactura.Location = new System.Drawing.Point(3, 6);
            this.ewPanelTituloDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosFactura.Name = "ewPanelTituloDatosFactura";
            this.ewPanelTituloDatosFactura.Size = new System.Drawing.Size(432, 27);
            this.ewPanelTituloDatosFactura.TabIndex = 0;
            this.ewPanelTituloDatosFactura.TabStop = false;
            // 
            // ewpanelDatosFactura
            // 
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFactura);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFechaFra);
            this.ewpanelDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosFactura.Location = new System.Drawing.Point(10, 36);
            this.ewpanelDatosFactura.Name = "ewpanelDatosFactura";
            this.ewpanelDatosFactura.Size = new System.Drawing.Size(419, 82);
            this.ewpanelDatosFactura.TabIndex = 5;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewpanelFacturaDocumento);
            this.ewpanelFactura.Controls.Add(this.ewlabelFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(3, 44);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(413, 35);
            this.ewpanelFactura.TabIndex = 3;
            // 
            // ewpanelFacturaDocumento
            // 
            this.ewpanelFacturaDocumento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelFacturaDocumento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelFacturaDocumento.Location = new System.Drawing.Point(118, 2);
            this.ewpanelFacturaDocumento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFacturaDocumento.Name = "ewpanelFacturaDocumento";
            this.ewpanelFacturaDocumento.Size = new System.Drawing.Size(293, 31);
            this.ewpanelFacturaDocumento.TabIndex = 4;
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFactura.Location = new System.Drawing.Point(10, 9);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFactura.TabIndex = 30;
            this.ewlabelFactura.Text = "Factura:";
            // 
            // ewpanelFechaFra
            // 
            this.ewpanelFechaFra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelFechaFra.Controls.Add(this.ewlabelFechaFactura);
            this.ewpanelFechaFra.Controls.Add(this.ewdateFechaFactura);
            this.ewpanelFechaFra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaFra.Location = new System.Drawing.Point(3, 5);
            this.ewpanelFechaFra.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaFra.Name = "ewpanelFechaFra";
            this.ewpanelFechaFra.Size = new System.Drawing.Size(413, 35);
            this.ewpanelFechaFra.TabIndex = 0;
            // 
            // ewlabelFechaFactura
            // 
            this.ewlabelFechaFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFechaFactura.AutoSize = true;
            this.ewlabelFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaFactura.Location = new System.Drawing.Point(10, 9);
            this.ewlabelFechaFactura.Name = "ewlabelFechaFactura";
            this.ewlabelFechaFactura.Size = new System.Drawing.Size(88, 17);
            this.ewlabelFechaFactura.TabIndex = 13;
            this.ewlabelFechaFactura.Text = "Fecha factura:";
            // 
            // ewdateFechaFactura
            // 
            this.ewdateFechaFactura._ErrorValidation = false;
            this.ewdateFechaFactura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaFactura.Location = new System.Drawing.Point(119, 6);
            this.ewdateFechaFactura.Name = "ewdateFechaFactura";
            this.ewdateFechaFactura.Size = new System.Drawing.Size(108, 24);
            this.ewdateFechaFactura.TabIndex = 1;
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Controls.Add(this.ewpanelContabilizar);
            this.ewpanelOpciones.Controls.Add(this.ewpanelTipo_Iva);
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new System.Drawing.Point(10, 161);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(419, 81);
            this.ewpanelOpciones.TabIndex = 6;
            // 
            // ewpanelContabilizar
            // 
            this.ewpanelContabilizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelContabilizar.Controls.Add(this.ewckContabilizar);
            this.ewpanelContabilizar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelContabilizar.Location = new System.Drawing.Point(3, 43);
            this.ewpanelContabilizar.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelContabilizar.Name = "ewpanelContabilizar";
            this.ewpanelContabilizar.Size = new System.Drawing.Size(413, 35);
            this.ewpanelContabilizar.TabIndex = 8;
            // 
            // ewckContabilizar
            // 
            this.ewckContabilizar._DescripcionError = "";
            this.ewckContabilizar._EditMode = false;
            this.ewckContabilizar._GuardarEnSettings = false;
            this.ewckContabilizar._OpcionConfiguracion = "";
            this.ewckContabilizar._PermitirConfigUser = true;
            this.ewckContabilizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewckContabilizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewckContabilizar.AutoSize = true;
            this.ewckContabilizar.Checked = true;
            this.ewckContabilizar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewckContabilizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewckContabilizar.Location = new System.Drawing.Point(119, 9);
            this.ewckContabilizar.Name = "ewckContabilizar";
            this.ewckContabilizar.Size = new System.Drawing.Size(217, 21);
            this.ewckContabilizar.TabIndex = 6;
            this.ewckContabilizar.Text = "Contabilizar cobro de la entrega";
            this.ewckContabilizar.UseVisualStyleBackColor = true;
            // 
            // ewpanelTipo_Iva
            // 
            this.ewpanelTipo_Iva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelTipo_Iva.Controls.Add(this.cmbTipoImpresion);
            this.ewpanelTipo_Iva.Controls.Add(this.ewlblImprimir);
            this.ewpanelTipo_Iva.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTipo_Iva.Location = new System.Drawing.Point(3, 4);
            this.ewpanelTipo_Iva.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipo_Iva.Name = "ewpanelTipo_Iva";
            this.ewpanelTipo_Iva.Size = new System.Drawing.Size(413, 35);
            this.ewpanelTipo_Iva.TabIndex = 6;
            // 
            // cmbTipoImpresion
            // 
            this.cmbTipoImpresion._DescripcionError = "";
            this.cmbTipoImpresion._EditMode = false;
            this.cmbTipoImpresion._ErrorValidation = false;
            this.cmbTipoImpresion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTipoImpresion._PermitirConfigUser = true;
            this.cmbTipoImpresion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoImpresion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoImpresion.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoImpresion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoImpresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbTipoImpresion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoImpresion.FormattingEnabled = true;
            this.cmbTipoImpresion.Location = new System.Drawing.Point(119, 7);
            this.cmbTipoImpresion.Name = "cmbTipoImpresion";
            this.cmbTipoImpresion.Size = new System.Drawing.Size(134, 24);
            this.cmbTipoImpresion.TabIndex = 5;
            // 
            // ewlblImprimir
            // 
            this.ewlblImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblImprimir.AutoSize = true;
            this.ewlblImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblImprimir.Location = new System.Drawing.Point(10, 9);
            this.ewlblImprimir.Name = "ewlblImprimir";
            this.ewlblImprimir.Size = new System.Drawing.Size(60, 17);
            this.ewlblImprimir.TabIndex = 5;
            this.ewlblImprimir.Text = "Imprimir:";
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(200, 235);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = " Opciones de impresión";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(3, 128);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(432, 27);
            this.ewPanelTituloOpciones.TabIndex = 7;
            this.ewPanelTituloOpciones.TabStop = false;
            // 
            // ewTabManager
            // 
            this.ewTabManager._NavegacionTeclasEspeciales = false;
            this.ewTabManager._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabManager._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabManager.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTabManager.Controls.Add(this.ewTabDatosFacturacion);
            this.ewTabManager.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabManager.Location = new System.Drawing.Point(-4, 0);
            this.ewTabManager.Margin = new System.Windows.Forms.Padding(0);
            this.ewTabManager.Name = "ewTabManager";
            this.ewTabManager.SelectedIndex = 0;
            this.ewTabManager.Size = new System.Drawing.Size(461, 366);
            this.ewTabManager.TabIndex = 6;
            // 
            // ewTabDatosFacturacion
            // 
            this.ewTabDatosFacturacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabDatosFacturacion.Controls.Add(this.ewPanelTituloDatosFactura);
            this.ewTabDatosFacturacion.Controls.Add(this.ewPanelTituloOpciones);
            this.ewTabDatosFacturacion.Controls.Add(this.ewpanelDatosFactura);
            this.ewTabDatosFacturacion.Controls.Add(this.ewpanelOpciones);
            this.ewTabDatosFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabDatosFacturacion.Location = new System.Drawing.Point(4, 25);
            this.ewTabDatosFacturacion.Name = "ewTabDatosFecha";
            this.ewTabDatosFacturacion.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabDatosFacturacion.Size = new System.Drawing.Size(453, 337);
            this.ewTabDatosFacturacion.TabIndex = 0;
            this.ewTabDatosFacturacion.Text = "Datos facturación";
            // 
            // frmFechaFactura
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 349);
            this.Controls.Add(this.ewTabManager);
            this.Name = "frmFechaFactura";
            this.Text = "Facturación de la entrega a cuenta";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewTabManager, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelFechaFra.ResumeLayout(false);
            this.ewpanelFechaFra.PerformLayout();
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelContabilizar.ResumeLayout(false);
            this.ewpanelContabilizar.PerformLayout();
            this.ewpanelTipo_Iva.ResumeLayout(false);
            this.ewpanelTipo_Iva.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewTabManager.ResumeLayout(false);
            this.ewTabDatosFacturacion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosFactura;
        public brinoria.objetos.ewpanel ewpanelDatosFactura;
        public brinoria.objetos.ewpanel ewpanelFactura;
        /// <summary>
        /// Empty container next to the "Factura:" label; it is public, so code outside this form
        /// can place a control in it.
        /// </summary>
        public brinoria.objetos.ewpanel ewpanelFacturaDocumento;
        private ewlabel ewlabelFactura;
        private ewpanel ewpanelFechaFra;
        private ewlabel ewlabelFechaFactura;
        private ewdatetime ewdateFechaFactura;
        private ewpanel ewpanelOpciones;
        private ewpanel ewpanelContabilizar;
        private ewcheckbox ewckContabilizar;
        private ewpanel ewpanelTipo_Iva;
        private ewcombobox cmbTipoImpresion;
        private ewlabel ewlblImprimir;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.objetos.ewTabPage ewTabDatosFacturacion;
        /// <summary>
        /// Holds the add-on tab controls that `ValidarDatos` checks and `AceptarDatos` saves.
        /// </summary>
        public brinoria.objetos.ewTabControlAddOnsManager ewTabManager;
    }
}
