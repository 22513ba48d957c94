/*
 * Shows and edits the exchange-rate rows of one Divisa in a grid, with two columns that hold the
 * rate in each direction. prepararFormulario binds the Divisa's _TRelCotizaciones to this form's
 * grid when that relation has no grid yet. OnShown then sets the column headers and subscribes to
 * grid edits, currency-code changes, validation errors and form closing. Accept saves through
 * _Save and keeps the dialog open if saving fails, while cancel or a user close reloads the rows
 * to discard edits. prepararSalida detaches the grid and the error handler on the accept, cancel
 * and closing paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.ewbase.Divisa.Cotizaciones;

namespace brinoria.formul
{
    /// <summary>
    /// Ventana genérica de Cotizaciones
    /// </summary>
    public class frmCotiza : brinoria.formul.Forms.FormDialog
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Chooses which panel the _Divisa setter shows. It is only changed through _CambiarMoneda.
        /// </summary>
        private bool _FiltrarMoneda;
        private Divisa _oDivisa;
        private bool _lCambiarMoneda = false;

        /// <summary>
        /// Re-entrancy guard. While one rate column is being recalculated from the other, the
        /// CellValueChanged events caused by that update are ignored.
        /// </summary>
        private bool _lCalculandoValores = false;

        private brinoria.objetos.ewtablelayoutpanel _oTableMain;
        private brinoria.objetos.ewpanel _oPanelMoneda;
        private brinoria.objetos.ewlabel lblMoneda;
        private brinoria.txtbox.UserControls.txtMoneda _otxtMoneda;
        private brinoria.objetos.UserControls.Mantegrid _oGridCotiza;
        private brinoria.objetos.ewpanel _oPanelMonedaSimbolo;
        private brinoria.objetos.UserControls.ewPanelTitulo oTituloDivisa;
        private brinoria.objetos.UserControls.ewPanelTitulo oTituloCotiza;
        private brinoria.objetos.ewtextbox _otxtMonedaSimbolo;

        #region Constructores
        public frmCotiza()
        {
            InitializeComponent();
            prepararFormulario();
        }

        /// <summary>
        /// _Divisa is assigned before prepararFormulario so that the grid binding goes to the given
        /// Divisa's relation. _FiltrarMoneda is still false at this point, so the read-only symbol
        /// panel is shown until _CambiarMoneda is set.
        /// </summary>
        public frmCotiza(Divisa toDivisa)
        {
            InitializeComponent();
            this._Divisa = toDivisa;
            prepararFormulario();
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Handlers are attached here rather than in the constructors, and never in design mode.
        /// The headers are refreshed first so they match the Divisa assigned after construction.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            modificarTitulosColumnas();

            //-Querernos venir por la programación no por el diseñador.
            if (!this.DesignMode)
            {
                _oGridCotiza._Grid.CellValueChanged += _Grid_CellValueChanged;
                this._otxtMoneda._Codigo_Cambiado += _otxtMoneda__Codigo_Cambiado;
                // This subscription is removed in prepararSalida, so the Divisa's relation stops
                // calling this form once it closes.
                this._Divisa._TRelCotizaciones._Error_Validar_Cotizacion += _TRelCotizaciones__Error_Validar_Cotizacion;
                this.FormClosing += frmCotiza_FormClosing;
            }
        }
        /// <summary>
        /// Empty or whitespace messages are ignored, so only real validation errors open a message
        /// box.
        /// </summary>
        private void _TRelCotizaciones__Error_Validar_Cotizacion(string tcErrorMessage)
        {
            if (!string.IsNullOrWhiteSpace(tcErrorMessage))
            {
                _MessageBox(tcErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }
        /// <summary>
        /// Runs only when the typed code differs from the loaded Divisa. It reloads that same
        /// Divisa object under the new code and then rebuilds the headers with the new symbol.
        /// </summary>
        private void _otxtMoneda__Codigo_Cambiado()
        {
            if (this._otxtMoneda._Codigo != this._oDivisa._Codigo)
            {
                this._oDivisa._Codigo = this._otxtMoneda._Codigo;
                this._oDivisa._Load();
                modificarTitulosColumnas();
            }
        }
        #endregion

        #region Propiedades
        //- Divisa asociada a las cotizaciones.
        public Divisa _Divisa
        {
            // Lazy creation means prepararFormulario and the handlers always get an object, even
            // when the parameterless constructor was used.
            get
            {
                if (this._oDivisa == null)
                {
                    this._oDivisa = new Divisa();
                }
                return this._oDivisa;
            }
            // Besides storing the value, the setter switches panels. With filtering on, the
            // editable code box is shown and filled with the code, or an empty string for null.
            // With filtering off, a read-only text such as "Name (symbol) " is shown.
            set
            {
                this._oDivisa = value;
                if (this._FiltrarMoneda)
                {
                    this._oPanelMoneda.Visible = true;
                    this._oPanelMonedaSimbolo.Visible = false;
                    this._otxtMoneda._Codigo = this._oDivisa == null ? "" : this._oDivisa._Codigo;
                }
                else
                {
                    this._oPanelMoneda.Visible = false;
                    this._oPanelMonedaSimbolo.Visible = true;
                    // Falls back to the abbreviation when the symbol is blank. For example, an
                    // empty _Simbolo with _Abrev "USD" gives "Name (USD) ".
                    var simbolo = String.IsNullOrWhiteSpace(_Divisa._Simbolo) ? _Divisa._Abrev : _Divisa._Simbolo;
                    this._otxtMonedaSimbolo.Text = this._oDivisa._Nombre.TrimEnd() + " (" + simbolo + ") ";
                }
            }
        }
        
        //- Indica si en el Formulario puede cambiar la moneda. Lo consulta o no.
        public bool _CambiarMoneda
        {
            get
            {
                return this._lCambiarMoneda;
            }
            set
            {
                // Both flags take the same value. Reassigning _Divisa below re-runs the setter's
                // panel logic so the visible panel matches the new setting.
                this._lCambiarMoneda = value;
                this._FiltrarMoneda = value;
                if (this._oDivisa != null)
                {
                    this._Divisa = this._oDivisa;
                }
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Intentando ser independiente no coge los datos de Divisa hay que cargarselos.
        /// </summary>
        private void prepararFormulario()
        {
            this._Pantalla = "COTIZA";
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarGestionAccesos = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            //- Presenta todas las consultas en el Grid.
            if (this._Divisa._TRelCotizaciones != null && this._Divisa._TRelCotizaciones._Grid == null)
            {
                this._Divisa._TRelCotizaciones._Grid = this._oGridCotiza;
            }

            //-Parámetro _RecuadroVisible
            this._oGridCotiza._RecuadroVisible = false;
            this._oGridCotiza._InsertarConIntro = false;
        }

        /// <summary>
        /// Evento para comprobar el valor seleccionado en el grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips header rows (RowIndex below 0), column 0 and changes raised while a
            // recalculation is running.
            if (sender == null || _lCalculandoValores || e.RowIndex < 0 || e.ColumnIndex < 1)
            {
                return;
            }
            //-Para asegurar que seguimos sobre la fila con la que estamos tratando. Si no, no recoge bien el valor 
            if (_oGridCotiza._Grid.IsCurrentCellInEditMode && _oGridCotiza._Grid.IsCurrentCellDirty)
            {
                _oGridCotiza._Grid.CommitEdit(default(DataGridViewDataErrorContexts));
            }

            // Convert.ToDecimal turns a null cell into 0.
            var valor = Convert.ToDecimal(_oGridCotiza._Grid[e.ColumnIndex, e.RowIndex].Value);

            // Column 1 holds the value of 1 unit of the Divisa in the central currency. The guard
            // stays set while the Cotizacion updates its other rate, so the resulting change does
            // not run the column 2 branch.
            if (e.ColumnIndex == 1 && !_lCalculandoValores)
            {
                _lCalculandoValores = true;
                //Forzamos que la fijación de la relación de cambio vaya por el lado de la cotización siempre.
                var oCotiza = (Cotizacion)(this._oGridCotiza._Grid.Rows[e.RowIndex].DataBoundItem);
                oCotiza._UsarCotizaParaDeterminarCoteuros(Convert.ToDecimal(valor));
                _lCalculandoValores = false;
            }
            else if (e.ColumnIndex == 2 && !_lCalculandoValores)
            {
                _lCalculandoValores = true;
                var oCotiza = (Cotizacion)(this._oGridCotiza._Grid.Rows[e.RowIndex].DataBoundItem);
                oCotiza._UsarCoteurosParaDeterminarCotiza(Convert.ToDecimal(valor));
                _lCalculandoValores = false;
            }
        }

        /// <summary>
        /// Metodo para actualizar los títulos de las columnas de cotizaciones
        /// </summary>
        private void modificarTitulosColumnas()
        {
            // Headers are left unchanged until a grid is attached and the Divisa has a non-blank
            // code.
            if (this._Divisa._TRelCotizaciones._Grid != null && !String.IsNullOrWhiteSpace(this._Divisa._Codigo))
            {
                // The central currency code comes from the global variable WC_MONEDA. Column 1
                // then reads "Valor 1 <divisa symbol> en <central symbol>", and column 2 the
                // reverse.
                var simboloMonedaCentral = brinoria.ewbase.Divisa._ObtenerSimboloDivisa(Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA")));
                var simboloDivisa = brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this._Divisa._Codigo);

                this._oGridCotiza._Grid.Columns[1].HeaderText = "Valor 1 " + simboloDivisa + " en " + simboloMonedaCentral;
                this._oGridCotiza._Grid.Columns[2].HeaderText = "Valor 1 " + simboloMonedaCentral + " en " + simboloDivisa;
            }
        }

        #region Botones
        /// <summary>
        /// The closing handler is removed first so that the Close triggered here does not reload,
        /// and so discard, the rows just saved. If saving fails, DialogResult None keeps the dialog
        /// open and the handler is re-attached.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            //- Para que nos se ejecute el evento.
            this.FormClosing -= frmCotiza_FormClosing;

            if (!this._Divisa._TRelCotizaciones._Save())
            {
                this.DialogResult = DialogResult.None;
                this.FormClosing += frmCotiza_FormClosing;
                return;
            }
            prepararSalida();
            base.Close();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Reloading from the store discards any edits made in the grid.
            this._Divisa._TRelCotizaciones._Load();
            base.Close();
        }

        private void frmCotiza_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes by the user discard edits. Other close reasons skip the reload but still
            // run prepararSalida.
            if (e.CloseReason == CloseReason.UserClosing)
            {//- Descartamos.
                this._Divisa._TRelCotizaciones._Load();
            }
            prepararSalida();
        }
        private void prepararSalida()
        {
            // Clearing _Grid lets the next form bind its own grid, since prepararFormulario only
            // attaches a grid when this is null.
            this._Divisa._TRelCotizaciones._Grid = null;
            this._Divisa._TRelCotizaciones._Error_Validar_Cotizacion -= _TRelCotizaciones__Error_Validar_Cotizacion;
        }
        #endregion
        #endregion

        #region Comunes
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCotiza));
            this._oTableMain = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelMonedaSimbolo = new brinoria.objetos.ewpanel();
            this._otxtMonedaSimbolo = new brinoria.objetos.ewtextbox();
            this.oTituloDivisa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.oTituloCotiza = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oPanelMoneda = new brinoria.objetos.ewpanel();
            this._otxtMoneda = new brinoria.txtbox.UserControls.txtMoneda();
            this.lblMoneda = new brinoria.objetos.ewlabel();
            this._oGridCotiza = new brinoria.objetos.UserControls.Mantegrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oTableMain.SuspendLayout();
            this._oPanelMonedaSimbolo.SuspendLayout();
            this.oTituloDivisa.SuspendLayout();
            this.oTituloCotiza.SuspendLayout();
            this._oPanelMoneda.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(308, 312);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(345, 313);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(183, 312);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // _oTableMain
            // 
            this._oTableMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oTableMain.ColumnCount = 1;
            this._oTableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableMain.Controls.Add(this._oPanelMonedaSimbolo, 0, 2);
            this._oTableMain.Controls.Add(this.oTituloDivisa, 0, 0);
            this._oTableMain.Controls.Add(this.oTituloCotiza, 0, 3);
            this._oTableMain.Controls.Add(this._oPanelMoneda, 0, 1);
            this._oTableMain.Controls.Add(this._oGridCotiza, 0, 4);
            this._oTableMain.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oTableMain.Location = new System.Drawing.Point(12, 12);
            this._oTableMain.Name = "_oTableMain";
            this._oTableMain.RowCount = 6;
            this._oTableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._oTableMain.Size = new System.Drawing.Size(423, 314);
            this._oTableMain.TabIndex = 1;
            // 
            // _oPanelMonedaSimbolo
            // 
            this._oPanelMonedaSimbolo.AutoSize = true;
            this._oPanelMonedaSimbolo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelMonedaSimbolo.Controls.Add(this._otxtMonedaSimbolo);
            this._oPanelMonedaSimbolo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelMonedaSimbolo.Location = new System.Drawing.Point(3, 66);
            this._oPanelMonedaSimbolo.Name = "_oPanelMonedaSimbolo";
            this._oPanelMonedaSimbolo.Size = new System.Drawing.Size(416, 28);
            this._oPanelMonedaSimbolo.TabIndex = 3;
            // 
            // _otxtMonedaSimbolo
            // 
            this._otxtMonedaSimbolo._CanChangeStyle = false;
            this._otxtMonedaSimbolo._NoMostrarTecladoTactil = false;
            this._otxtMonedaSimbolo._PasswordChar = '\0';
            this._otxtMonedaSimbolo._SoloNumeros = false;
            this._otxtMonedaSimbolo._Tactil_Teclat_Numeric = false;
            this._otxtMonedaSimbolo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtMonedaSimbolo.Location = new System.Drawing.Point(9, 3);
            this._otxtMonedaSimbolo.Name = "_otxtMonedaSimbolo";
            this._otxtMonedaSimbolo.ReadOnly = true;
            this._otxtMonedaSimbolo.Size = new System.Drawing.Size(404, 22);
            this._otxtMonedaSimbolo.TabIndex = 1;
            // 
            // oTituloDivisa.Panel
            // 
            this.oTituloDivisa._Panel.AllowDrop = true;
            this.oTituloDivisa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oTituloDivisa._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oTituloDivisa._Panel.Location = new System.Drawing.Point(0, 0);
            this.oTituloDivisa._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.oTituloDivisa._Panel.Name = "_Panel";
            this.oTituloDivisa._Panel.Size = new System.Drawing.Size(423, 25);
            this.oTituloDivisa._Panel.TabIndex = 1;
            this.oTituloDivisa._Titulo = "Divisa";
            this.oTituloDivisa.AllowDrop = true;
            this.oTituloDivisa.BackColor = System.Drawing.SystemColors.Control;
            this.oTituloDivisa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oTituloDivisa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.oTituloDivisa.Location = new System.Drawing.Point(0, 0);
            this.oTituloDivisa.Margin = new System.Windows.Forms.Padding(0);
            this.oTituloDivisa.Name = "oTituloDivisa";
            this.oTituloDivisa.Size = new System.Drawing.Size(423, 25);
            this.oTituloDivisa.TabIndex = 3;
            // 
            // oTituloCotiza.Panel
            // 
            this.oTituloCotiza._Panel.Location = new System.Drawing.Point(0, 0);
            this.oTituloCotiza._Panel.Name = "_Panel";
            this.oTituloCotiza._Panel.Size = new System.Drawing.Size(200, 100);
            this.oTituloCotiza._Panel.TabIndex = 1;
            this.oTituloCotiza._Titulo = "Cotizaciones";
            this.oTituloCotiza.AllowDrop = true;
            this.oTituloCotiza.BackColor = System.Drawing.SystemColors.Control;
            this.oTituloCotiza.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oTituloCotiza.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.oTituloCotiza.Location = new System.Drawing.Point(0, 97);
            this.oTituloCotiza.Margin = new System.Windows.Forms.Padding(0);
            this.oTituloCotiza.Name = "oTituloCotiza";
            this.oTituloCotiza.Size = new System.Drawing.Size(423, 25);
            this.oTituloCotiza.TabIndex = 4;
            // 
            // _oPanelMoneda
            // 
            this._oPanelMoneda.AutoSize = true;
            this._oPanelMoneda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelMoneda.Controls.Add(this._otxtMoneda);
            this._oPanelMoneda.Controls.Add(this.lblMoneda);
            this._oPanelMoneda.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelMoneda.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelMoneda.Location = new System.Drawing.Point(3, 28);
            this._oPanelMoneda.Name = "_oPanelMoneda";
            this._oPanelMoneda.Size = new System.Drawing.Size(417, 32);
            this._oPanelMoneda.TabIndex = 2;
            // 
            // _otxtMoneda
            // 
            this._otxtMoneda._Alto_Despleg_Combo = 106;
            this._otxtMoneda._Ancho_Despleg_Combo = 197;
            this._otxtMoneda._Autoload_Mante_FirstValue = false;
            this._otxtMoneda._CaracterAncho = ' ';
            this._otxtMoneda._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtMoneda._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtMoneda._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtMoneda._ListaTodosCodigos")));
            this._otxtMoneda._Mostrar_Mensaje = true;
            this._otxtMoneda._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtMoneda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
            this._otxtMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtMoneda.Location = new System.Drawing.Point(70, 5);
            this._otxtMoneda.Margin = new System.Windows.Forms.Padding(2);
            this._otxtMoneda.Name = "_otxtMoneda";
            this._otxtMoneda.Size = new System.Drawing.Size(338, 25);
            this._otxtMoneda.TabIndex = 1;
            // 
            // lblMoneda
            // 
            this.lblMoneda.AutoSize = true;
            this.lblMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMoneda.Location = new System.Drawing.Point(6, 7);
            this.lblMoneda.Name = "lblMoneda";
            this.lblMoneda.Size = new System.Drawing.Size(45, 17);
            this.lblMoneda.TabIndex = 0;
            this.lblMoneda.Text = "Divisa:";
            // 
            // _oGridCotiza
            // 
            this._oGridCotiza._Anadir_Location = new System.Drawing.Point(0, 0);
            this._oGridCotiza._Anadir_Text = "Añadir";
            this._oGridCotiza._Anadir_Tooltip = "";
            this._oGridCotiza._Anadir_Visible = true;
            this._oGridCotiza._Borrar_Location = new System.Drawing.Point(82, 221);
            this._oGridCotiza._Borrar_Text = "Borrar";
            this._oGridCotiza._Borrar_Tooltip = "";
            this._oGridCotiza._Borrar_Visible = true;
            this._oGridCotiza._CurrentCel = null;
            this._oGridCotiza._Insertar_Text = "Insertar";
            this._oGridCotiza._Insertar_Tooltip = "";
            this._oGridCotiza._Insertar_Visible = false;
            this._oGridCotiza._InsertarConIntro = true;
            this._oGridCotiza._ManteTRel = null;
            this._oGridCotiza._MostrarBrowMante = false;
            this._oGridCotiza._ReadOnly = false;
            this._oGridCotiza._RecuadroVisible = true;
            this._oGridCotiza._Tactil = false;
            this._oGridCotiza._Texto_Borrar_Registro = "";
            this._oGridCotiza.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
            this._oGridCotiza.AutoSize = true;
            this._oGridCotiza.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oGridCotiza.Location = new System.Drawing.Point(3, 125);
            this._oGridCotiza.Name = "_oGridCotiza";
            this._oGridCotiza.Size = new System.Drawing.Size(417, 166);
            this._oGridCotiza.TabIndex = 3;
            // 
            // frmCotiza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 368);
            this.Controls.Add(this._oTableMain);
            this.Name = "frmCotiza";
            this.Text = "Histórico de cotizaciones";
            this.Controls.SetChildIndex(this._oTableMain, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oTableMain.ResumeLayout(false);
            this._oTableMain.PerformLayout();
            this._oPanelMonedaSimbolo.ResumeLayout(false);
            this._oPanelMonedaSimbolo.PerformLayout();
            this.oTituloDivisa.ResumeLayout(false);
            this.oTituloCotiza.ResumeLayout(false);
            this._oPanelMoneda.ResumeLayout(false);
            this._oPanelMoneda.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
