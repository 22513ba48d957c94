/*
 * Edits an article's barcodes on a tabbed page. The EAN tab holds a barcode grid and a weight-EAN
 * grid; the EAN-128 tab is used only when the lots configuration has both its lots-module and
 * EAN-128 flags set. The constructor hooks grid events and ties each grid to its list model on the
 * article. _Binding later loads those models and decides whether the EAN-128 tab appears, and
 * _BloquearControles sets which grids are editable from the record state. As an observer of
 * CambioArtTalCol, the page shows or hides the size and colour columns when that setting changes.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.articulo.UserControls
{
    public class ArticulosPaginaCodigosBarras : PaginaManteBase, IObserver<brinoria.articulo.Forms.CambioArtTalCol>, ITabMante
    {
        /// <summary>
        /// Runs for each size-colour change and uses only _ArtTalCol, to show or hide the size and
        /// colour columns. OnCompleted and OnError do nothing.
        /// </summary>
        public void OnNext(brinoria.articulo.Forms.CambioArtTalCol toCambioArtTalCol)
        {
            setColumnsTallaColorBarras(toCambioArtTalCol._ArtTalCol);
        }

        public void OnCompleted()
        {
        }

        public void OnError(System.Exception error)
        {
        }

        #region -->Declaración objetos/referencias/variables
        public Articulo _oArticulo
        {
            get { return (Articulo)_ewMante; }
        }

        public String _Articulo { get { return _ewMante._Codigo; } }

        /// <summary>
        /// Read once per instance from the global variable store when the page is created. It may
        /// be null, so every use checks it before reading _ModuloLotes and _Ean128.
        /// </summary>
        private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        private _TiposAccesosPantalla _oTipoAcceso = _TiposAccesosPantalla.Completo;

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtabcontrol ewtcBarras;
        private System.Windows.Forms.TabPage tabEAN;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelBarras;
        private brinoria.objetos.UserControls.Mantegrid mtgBarras;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.Mantegrid mtgEANPesos;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelEAN;
        private System.Windows.Forms.TabPage tabEAN128;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelEAN128;
        private brinoria.objetos.UserControls.Mantegrid mtgEAN128;

        #endregion


        #region ===> Constructor

        public ArticulosPaginaCodigosBarras()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Events are hooked before _ewMante is set, which works because the handlers read the
		/// article only when they fire. The parameterless constructor only builds the controls and
		/// leaves the article unset.
		/// </summary>
		public ArticulosPaginaCodigosBarras(ewMante toArticulo, FormBase loForm = null)
		{
			InitializeComponent();
			if (DesignMode==false)
			{
				eventosControles();
				_ewMante = toArticulo;
                _oForm = loForm;
				constructorVarios();
			}
		}


		#endregion

		#region ===> Gestión Constructor
		/// <summary>
		/// A grid is attached to a list model only if the model has none yet, so a model already
		/// tied to a grid keeps that grid. The EAN-128 model is touched only when both lots flags
		/// are set.
		/// </summary>
		private void constructorVarios()
		{
            Articulo.Barras loBarras = _oArticulo._Barras;
            if (loBarras._Grid == null) { loBarras._Grid = mtgBarras;  }//Asignamos el grid que debe estar sincronizado con este modelo de lista. Lo ideal sería que se asignara solo al abrir la pantalla, y si no sólo si es nuevo
            mtgBarras._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            setColumnsTallaColorBarras(_oArticulo._Con_TallasyColores);

            Articulo.EANPesos loEANPesos= _oArticulo._EANPesos;
            if (loEANPesos._Grid == null) { loEANPesos._Grid = mtgEANPesos; }//Asignamos el grid que debe estar sincronizado con este modelo de lista. Lo ideal sería que se asignara solo al abrir la pantalla, y si no sólo si es nuevo
            mtgEANPesos._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            //EAN-128
            if (_oLotesConfig!=null && _oLotesConfig._ModuloLotes && _oLotesConfig._Ean128)
            {
                Articulo.EAN128 loEAN128 = _oArticulo._EAN128;
                if (loEAN128._Grid == null) { loEAN128._Grid = mtgEAN128; }//Asignamos el grid que debe estar sincronizado con este modelo de lista. Lo ideal sería que se asignara solo al abrir la pantalla, y si no sólo si es nuevo
                mtgEAN128._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }

            //Si no está activo el módulo de Lote, se esconde la pestaña de EAN-128.
            if (_oLotesConfig == null || !(_oLotesConfig._ModuloLotes && _oLotesConfig._Ean128) 
                || String.IsNullOrWhiteSpace(this._oArticulo._Codigo) || this._oArticulo._Con_Lotes(null))
            {
                // The tab is removed when the lots flags are off, the article code is blank, or
                // _Con_Lotes(null) returns true. The Contains check lets this run when the tab is
                // already gone, and _Binding decides the tab again later.
                if (ewtcBarras.TabPages.Contains(tabEAN128)) { ewtcBarras.TabPages.Remove(tabEAN128); }
            }

        }
		#endregion

		#region ==================EVENTOS=======================

		protected override void eventosControles()
		{
            // The EAN-128 handler is hooked only when the lots flags are set at construction, the
            // same condition under which constructorVarios attaches that grid's model.
            mtgBarras._Grid.CellValueChanged += new DataGridViewCellEventHandler(mtgBarras_CellValueChanged);
            if (_oLotesConfig != null && _oLotesConfig._ModuloLotes && _oLotesConfig._Ean128)
            {
                mtgEAN128._Grid.CellValueChanged += new DataGridViewCellEventHandler(mtgEAN128_CellValueChanged);
            }
        }

        #region Grid EAN13 y EAN8
        private void mtgBarras_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only on data rows of the _Barras column. A numeric code of 7 or 12 digits is
            // one digit short of EAN-8 or EAN-13, so the user is asked whether to append the check
            // digit; for 12 digits the prompt names EAN-13.
            if (e.RowIndex>=0 && mtgBarras._Grid.Columns[e.ColumnIndex].Name == "_Barras")
            {
                String lcBarras = Convert.ToString(mtgBarras._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                if (ExtensionesFUNCTIONS.__IsNumber(lcBarras))
                {
                    if (lcBarras.Length == 7 || lcBarras.Length == 12)
                    {
                        if (DialogResult.Yes == FUNCTIONS._MessageBox($"¿Desea calcular el dígito de control EAN-{lcBarras.Length + 1}?",
                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, null))
                        {
                            if (lcBarras.Length==7)
                            {
                                lcBarras = FUNCTIONS._StrToEan8(lcBarras, true);
                            }
                            else
                            {
                                lcBarras = FUNCTIONS._StrToEan13(lcBarras, true);
                            }
                            // Writing the cell raises CellValueChanged again; the prompt repeats
                            // only if the written value is again a number of 7 or 12 digits.
                            mtgBarras._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = lcBarras;
                        }
                    }
                }
            }
        }
        #endregion

        #region Grid EAN128
        private void mtgEAN128_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && mtgEAN128._Grid.Columns[e.ColumnIndex].Name == "_Ean")
            {
                String lcEanError = Convert.ToString(mtgEAN128._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                // Any value of 13 or more characters in the _Ean column triggers the EAN-14
                // prompt; shorter values are left as typed.
                if (lcEanError.Length>=13)
                {
                    if (DialogResult.Yes == FUNCTIONS._MessageBox($"¿Desea calcular el dígito de control EAN-14?",
                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, null))
                    {
                        Articulo.EAN128 loEAN128 = _oArticulo._EAN128;
                        // The result goes to the EAN-128 list's current item rather than to the
                        // grid cell at e.RowIndex, so it reaches the edited row only while that
                        // row is current.
                        String lcEan = loEAN128._CurrentItem.Validar_EAN14(lcEanError);
                        loEAN128._CurrentItem._Ean = lcEan;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Shows the _TallaErp and _ColorErp columns only when the flag is true. Columns the grid
        /// lacks are skipped, and nothing happens while the inner grid is null.
        /// </summary>
        private void setColumnsTallaColorBarras(Boolean tlConTallasColores)
        {
                if (mtgBarras._Grid != null)
                {
                    if (mtgBarras._Grid.Columns.Contains("_TallaErp")) { mtgBarras._Grid.Columns["_TallaErp"].Visible = tlConTallasColores; }
                    if (mtgBarras._Grid.Columns.Contains("_ColorErp")) { mtgBarras._Grid.Columns["_ColorErp"].Visible = tlConTallasColores; }
                }
        }

        public override void _BloquearControles(Boolean llReadOnlyPaginas)
        {

            // Only Adicion and Modificacion can make the weight and EAN-128 grids editable. In any
            // other state they are locked while _lTorbetro is set.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    if (_lTorbetro)
                    {
                        // With Completo access the weight grid becomes editable and enabled; any
                        // other access type leaves it read-only and disabled. The EAN-128 grid
                        // follows the same rule, but only when both lots flags are set.
                        mtgEANPesos._ReadOnly = _oTipoAcceso != _TiposAccesosPantalla.Completo;
                        mtgEANPesos.Enabled = (_oTipoAcceso == _TiposAccesosPantalla.Completo);

                        if (_oLotesConfig != null && _oLotesConfig._ModuloLotes && _oLotesConfig._Ean128)
                        {
                            mtgEAN128._ReadOnly = _oTipoAcceso != _TiposAccesosPantalla.Completo;
                            mtgEAN128.Enabled = (_oTipoAcceso == _TiposAccesosPantalla.Completo);
                        }
                    }
                    break;
                default:
                    if (_lTorbetro)
                    {
                        mtgEANPesos._ReadOnly = true;
                        mtgEANPesos.Enabled = false;

                        if (_oLotesConfig != null && _oLotesConfig._ModuloLotes && _oLotesConfig._Ean128)
                        {
                            mtgEAN128._ReadOnly = true;
                            mtgEAN128.Enabled = false;
                        }
                    }
                    break;
            }


            // The barcode grid always follows the page-wide flag, whatever the record state, and
            // its size and colour columns are refreshed from the article each time.
            mtgBarras._ReadOnly = llReadOnlyPaginas;
            setColumnsTallaColorBarras(_oArticulo._Con_TallasyColores);

             // Without _lTorbetro, the weight and EAN-128 grids follow the page-wide read-only flag,
             // as the barcode grid does.
             if (!_lTorbetro)
             {
                mtgEANPesos._ReadOnly = llReadOnlyPaginas;

                if (_oLotesConfig != null && _oLotesConfig._ModuloLotes && _oLotesConfig._Ean128)
                {
                    mtgEAN128._ReadOnly = llReadOnlyPaginas;
                }
             }
        }

        public override void _Binding()
        {
            Articulo.Barras _ = _oArticulo._Barras; //Cargamos el modelo de la lista para que se enlacen los grid, que se hayan creado por primera vez
            Articulo.EANPesos __ = _oArticulo._EANPesos; //Cargamos el modelo de la lista para que se enlacen los grid, que se hayan creado por primera vez

            //Si no está activo el módulo de Lote, se esconde la pestaña de EAN-128. Si algún ARTÍCULO no es de Lote, también se esconde.

            if (ewtcBarras.TabPages.Contains(tabEAN128)) { ewtcBarras.TabPages.Remove(tabEAN128); }

            setColumnsTallaColorBarras(_oArticulo._Con_TallasyColores);

            // The tab was removed just above, so it is never added twice. It is added back, as the
            // last tab, only when both lots flags are set, the article code is not blank and
            // _Con_Lotes(null) returns true.
            if (_oLotesConfig != null && _oLotesConfig._ModuloLotes && _oLotesConfig._Ean128)
            {
                if (!String.IsNullOrWhiteSpace(this._oArticulo._Codigo))
                {
                    if (_oArticulo._Con_Lotes(null))
                    {
                        Articulo.EAN128 ___ = _oArticulo._EAN128; //Cargamos el modelo de la lista para que se enlacen los grid, que se hayan creado por primera vez
                        ewtcBarras.TabPages.Add(tabEAN128);
                    }
                }
            }
        }
        #endregion

        #region Diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout with both tabs present; constructorVarios and _Binding remove
        /// the EAN-128 tab when it does not apply.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtcBarras = new brinoria.objetos.ewtabcontrol();
            this.tabEAN = new System.Windows.Forms.TabPage();
            this.ewPanelBarras = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgBarras = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgEANPesos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowPanelEAN = new brinoria.objetos.ewFlowLayoutPanel();
            this.tabEAN128 = new System.Windows.Forms.TabPage();
            this.ewPanelEAN128 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgEAN128 = new brinoria.objetos.UserControls.Mantegrid();
            this.ewtcBarras.SuspendLayout();
            this.tabEAN.SuspendLayout();
            this.ewPanelBarras.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.tabEAN128.SuspendLayout();
            this.ewPanelEAN128.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtcBarras
            // 
            this.ewtcBarras._NavegacionTeclasEspeciales = false;
            this.ewtcBarras.Controls.Add(this.tabEAN);
            this.ewtcBarras.Controls.Add(this.tabEAN128);
            this.ewtcBarras.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewtcBarras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcBarras.Location = new System.Drawing.Point(0, 0);
            this.ewtcBarras.Name = "ewtcBarras";
            this.ewtcBarras.SelectedIndex = 0;
            this.ewtcBarras.Size = new System.Drawing.Size(918, 481);
            this.ewtcBarras.TabIndex = 3;
            // 
            // tabEAN
            // 
            this.tabEAN.BackColor = System.Drawing.SystemColors.Control;
            this.tabEAN.Controls.Add(this.ewPanelBarras);
            this.tabEAN.Controls.Add(this.mtgBarras);
            this.tabEAN.Controls.Add(this.ewPanelTitulo1);
            this.tabEAN.Controls.Add(this.mtgEANPesos);
            this.tabEAN.Controls.Add(this.ewFlowPanelEAN);
            this.tabEAN.Location = new System.Drawing.Point(4, 25);
            this.tabEAN.Name = "tabEAN";
            this.tabEAN.Padding = new System.Windows.Forms.Padding(3);
            this.tabEAN.Size = new System.Drawing.Size(910, 452);
            this.tabEAN.TabIndex = 0;
            this.tabEAN.Text = "EAN";
            // 
            // ewPanelBarras
            // 
            this.ewPanelBarras._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelBarras._Panel.Name = "_Panel";
            this.ewPanelBarras._Panel.Size = new System.Drawing.Size(200, 957);
            this.ewPanelBarras._Panel.TabIndex = 1;
            this.ewPanelBarras._Titulo = "Códigos de barras";
            this.ewPanelBarras.AllowDrop = true;
            this.ewPanelBarras.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelBarras.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelBarras.Location = new System.Drawing.Point(3, 3);
            this.ewPanelBarras.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBarras.Name = "ewPanelBarras";
            this.ewPanelBarras.Size = new System.Drawing.Size(897, 30);
            this.ewPanelBarras.TabIndex = 20;
            this.ewPanelBarras.TabStop = false;
            // 
            // mtgBarras
            // 
            this.mtgBarras._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgBarras._Anadir_Text = "&Añadir";
            this.mtgBarras._Anadir_Tooltip = "";
            this.mtgBarras._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgBarras._Borrar_Text = "&Borrar";
            this.mtgBarras._Borrar_Tooltip = "";
            this.mtgBarras._CurrentCel = null;
            this.mtgBarras._Insertar_Text = "Insertar";
            this.mtgBarras._Insertar_Tooltip = "";
            this.mtgBarras._InsertarConIntro = true;
            this.mtgBarras._ManteTRel = null;
            this.mtgBarras._MostrarBrowMante = false;
            this.mtgBarras._ReadOnly = false;
            this.mtgBarras._RecuadroVisible = true;
            this.mtgBarras._Tactil = false;
            this.mtgBarras._Texto_Borrar_Registro = "";
            this.mtgBarras.Location = new System.Drawing.Point(3, 30);
            this.mtgBarras.Name = "mtgBarras";
            this.mtgBarras.Size = new System.Drawing.Size(897, 180);
            this.mtgBarras.TabIndex = 21;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 120);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Códigos EAN avanzados";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(3, 220);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(897, 30);
            this.ewPanelTitulo1.TabIndex = 22;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // mtgEANPesos
            // 
            this.mtgEANPesos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgEANPesos._Anadir_Text = "&Añadir";
            this.mtgEANPesos._Anadir_Tooltip = "";
            this.mtgEANPesos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgEANPesos._Borrar_Text = "&Borrar";
            this.mtgEANPesos._Borrar_Tooltip = "";
            this.mtgEANPesos._CurrentCel = null;
            this.mtgEANPesos._Insertar_Text = "Insertar";
            this.mtgEANPesos._Insertar_Tooltip = "";
            this.mtgEANPesos._InsertarConIntro = true;
            this.mtgEANPesos._ManteTRel = null;
            this.mtgEANPesos._MostrarBrowMante = false;
            this.mtgEANPesos._ReadOnly = false;
            this.mtgEANPesos._RecuadroVisible = true;
            this.mtgEANPesos._Tactil = false;
            this.mtgEANPesos._Texto_Borrar_Registro = "";
            this.mtgEANPesos.Location = new System.Drawing.Point(3, 250);
            this.mtgEANPesos.Name = "mtgEANPesos";
            this.mtgEANPesos.Size = new System.Drawing.Size(897, 180);
            this.mtgEANPesos.TabIndex = 23;
            // 
            // ewFlowPanelEAN
            // 
            this.ewFlowPanelEAN.AutoSize = true;
            this.ewFlowPanelEAN.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelEAN.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelEAN.Location = new System.Drawing.Point(3, 223);
            this.ewFlowPanelEAN.Name = "ewFlowPanelEAN";
            this.ewFlowPanelEAN.Size = new System.Drawing.Size(0, 0);
            this.ewFlowPanelEAN.TabIndex = 18;
            // 
            // tabEAN128
            // 
            this.tabEAN128.BackColor = System.Drawing.SystemColors.Control;
            this.tabEAN128.Controls.Add(this.ewPanelEAN128);
            this.tabEAN128.Controls.Add(this.mtgEAN128);
            this.tabEAN128.Location = new System.Drawing.Point(4, 25);
            this.tabEAN128.Name = "tabEAN128";
            this.tabEAN128.Padding = new System.Windows.Forms.Padding(3);
            this.tabEAN128.Size = new System.Drawing.Size(910, 452);
            this.tabEAN128.TabIndex = 2;
            this.tabEAN128.Text = "EAN-128";
            // 
            // ewPanelEAN128
            // 
            this.ewPanelEAN128._Panel.AllowDrop = true;
            this.ewPanelEAN128._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelEAN128._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelEAN128._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelEAN128._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEAN128._Panel.Name = "_Panel";
            this.ewPanelEAN128._Panel.Padding = new System.Windows.Forms.Padding(0, 1221, 0, 0);
            this.ewPanelEAN128._Panel.Size = new System.Drawing.Size(904, 30);
            this.ewPanelEAN128._Panel.TabIndex = 1;
            this.ewPanelEAN128._Titulo = "Códigos EAN-128";
            this.ewPanelEAN128.AllowDrop = true;
            this.ewPanelEAN128.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelEAN128.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelEAN128.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelEAN128.Location = new System.Drawing.Point(3, 3);
            this.ewPanelEAN128.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEAN128.Name = "ewPanelEAN128";
            this.ewPanelEAN128.Size = new System.Drawing.Size(904, 30);
            this.ewPanelEAN128.TabIndex = 4;
            // 
            // mtgEAN128
            // 
            this.mtgEAN128._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgEAN128._Anadir_Text = "&Añadir";
            this.mtgEAN128._Anadir_Tooltip = "";
            this.mtgEAN128._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgEAN128._Borrar_Text = "&Borrar";
            this.mtgEAN128._Borrar_Tooltip = "";
            this.mtgEAN128._CurrentCel = null;
            this.mtgEAN128._Insertar_Text = "Insertar";
            this.mtgEAN128._Insertar_Tooltip = "";
            this.mtgEAN128._InsertarConIntro = true;
            this.mtgEAN128._ManteTRel = null;
            this.mtgEAN128._MostrarBrowMante = false;
            this.mtgEAN128._ReadOnly = false;
            this.mtgEAN128._RecuadroVisible = true;
            this.mtgEAN128._Tactil = false;
            this.mtgEAN128._Texto_Borrar_Registro = "";
            this.mtgEAN128.Location = new System.Drawing.Point(0, 30);
            this.mtgEAN128.Name = "mtgEAN128";
            this.mtgEAN128.Size = new System.Drawing.Size(890, 395);
            this.mtgEAN128.TabIndex = 5;
            // 
            // ArticulosPaginaCodigosBarras
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtcBarras);
            this.Name = "ArticulosPaginaCodigosBarras";
            this.Size = new System.Drawing.Size(918, 499);
            this.ewtcBarras.ResumeLayout(false);
            this.tabEAN.ResumeLayout(false);
            this.tabEAN.PerformLayout();
            this.ewPanelBarras.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.tabEAN128.ResumeLayout(false);
            this.ewPanelEAN128.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
