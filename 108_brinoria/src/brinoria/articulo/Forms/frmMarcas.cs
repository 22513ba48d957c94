/*
 * Edits a brand record on top of a shared maintenance form. It binds the record's discount, TPV
 * flag, colours, font, automatic tariff settings and photo path to controls, and locks those
 * controls according to the record's state. The photo path comes from the file selector: picking a
 * file stores its name, calls the selector's _Save and points the image control at destination
 * folder plus name. Saving writes the same combined path into _Foto. Binding runs for each record
 * and refreshes existing bindings instead of adding them again. Events are subscribed only on
 * load, outside design mode and profile editing.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace brinoria.articulo.Forms
{
    public class frmMarcas: formul.Forms.FormMante
    {

        #region "Constructor"
        public frmMarcas()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it removes tab pages that the designer code
            // has just created.
            Validar_TabPages();
            // TrimEnd with an empty array trims trailing white space. A blank server path falls
            // back to the temp folder. For example, "C:\srv" becomes "C:\srv\COMUNES\FOTOS\". This
            // replaces the null _PathDestino that the designer code sets.
            string _PathRuta = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd(Array.Empty<char>());
            if (string.IsNullOrWhiteSpace(_PathRuta)) _PathRuta = (Path.GetTempPath()).TrimEnd(Array.Empty<char>());
            txtSelFichero1._PathDestino = Path.Combine(_PathRuta, "COMUNES\\FOTOS\\");
            // _Torbetro forces read-only editing and blocks deletion; the menu stays enabled so its
            // options remain reachable.
            _Evitar_ReadOnly_Menu = btToolStripMantenimientos._Evitar_ReadOnly = _Torbetro;
            _Permitir_borrado_Menu = btToolStripMantenimientos._Permitir_borrado = !_Torbetro;
            if (_Torbetro) menuStrip.Enabled = true;
            functions.FUNCTIONS._Cambiar_AutoScaleMode(_oFlowPanel, AutoScaleMode.None, true);
            _Relleno = '0';
        }
        #endregion


        #region "Eventos controles del formulario"
        private void _Suscripcion_Eventos()
        {
            this.txtSelFichero1._Evento_Seleccion_Realizada += txtSelFichero1__Evento_Seleccion_Realizada;
            this.imgArticuloItem1._Imgen_Cargada += imgArticuloItem1__Evento_Imgen_Cargada;
        }

        /// <summary>
        /// A null sender is ignored. A non-empty path is stored only when its file name differs
        /// from the one already held. For example, "D:\img\logo.png" with destination
        /// "C:\srv\COMUNES\FOTOS\" points the image at "C:\srv\COMUNES\FOTOS\logo.png". An empty
        /// path clears the image.
        /// </summary>
        private void txtSelFichero1__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            if (sender == null)
                return;

            if (!string.IsNullOrWhiteSpace(tcRuta))
            {
                if (string.IsNullOrWhiteSpace(txtSelFichero1._SafeFileName) || !txtSelFichero1._SafeFileName.Equals(Path.GetFileName(tcRuta)))
                {
                    txtSelFichero1._SafeFileName = Path.GetFileName(tcRuta);
                    txtSelFichero1._Save();
                    imgArticuloItem1._RutaElemento = Path.Combine(txtSelFichero1._PathDestino, txtSelFichero1._SafeFileName);

                }
                // Pushes _RutaElemento back into _Foto even when the name was unchanged. This
                // relies on the first binding being the one _BindImage adds.
                if (imgArticuloItem1.DataBindings.Count > 0)
                    imgArticuloItem1.DataBindings[0].WriteValue();

            }
            else
            {
                imgArticuloItem1._RutaElemento = "";
            }
        }

        /// <summary>
        /// The handler detaches itself before binding, so one subscription leads to at most one
        /// call to _BindImage.
        /// </summary>
        void imgArticuloItem1__Evento_Imgen_Cargada(object sender, EventArgs e)
        {
            if (sender != null)
            {
                imgArticuloItem1._Imgen_Cargada -= imgArticuloItem1__Evento_Imgen_Cargada;
                _BindImage();
            }
        }


        #endregion


        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpModulos", images.Properties.Resources.add_ons);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The tab text is set before base.OnLoad, so the page already has its final caption
            // when the base form loads.
            if (_Sage50) this.tpModulos.Text = "Add-ons";
            base.OnLoad(e);
            if (!DesignMode && !brinoria.@global.EW_GLOBAL._EdicionPerfiles)
                _Suscripcion_Eventos();
        }
        /// <summary>
        /// A selected file is saved again and its combined path is written to _Foto. With no file,
        /// _Foto is emptied. The base save then decides the result.
        /// </summary>
        protected override bool _Guardar()
        {
            if (!string.IsNullOrWhiteSpace(this.txtSelFichero1._FileName))
            {
                txtSelFichero1._Save();
                ((Marca)this._ewMante)._Foto = Path.Combine(this.txtSelFichero1._PathDestino, txtSelFichero1._SafeFileName);
            }
            else ((Marca)this._ewMante)._Foto = "";

            return base._Guardar();
        }
        protected override void _Binding()
        {
            // Clears the selector's names before the base binding, so a file name from the
            // previous record is not carried over.
            txtSelFichero1._SafeFileName = txtSelFichero1._FileName = "";
            base._Binding();
            // The same pattern repeats for each control. If the named binding already exists,
            // ReadValue reloads it from the current _ewMante. Otherwise the binding is added once,
            // with formatting enabled. This assumes the existing binding is at index 0.
            if (ewchkVetTpv.DataBindings["Checked"] != null)
            {
                ewchkVetTpv.DataBindings[0].ReadValue();
            }
            else
            {
                ewchkVetTpv.DataBindings.Add("Checked", this._ewMante, "_VerTpv", true);
            }
            if (this.ewTpcDescuento.DataBindings["Text"] != null)
            {
                this.ewTpcDescuento.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewTpcDescuento.DataBindings.Add("Text", this._ewMante, "_Descuen", true);
            }
            // The image is bound only when the TPV module is active, which matches
            // Validar_TabPages removing the TPV page otherwise.
            if (brinoria.@global.EW_GLOBAL._ModuloActivo("TPV"))
                _BindImage();
            if (_oSelApariencia._oTxtSelBackColor.DataBindings["_Color_Int"] != null)
            {
                this._oSelApariencia._oTxtSelBackColor.DataBindings[0].ReadValue();
            }
            else
            {
                this._oSelApariencia._oTxtSelBackColor.DataBindings.Add("_Color_Int", this._ewMante, "_BackColor", true);
            }
            if (_oSelApariencia._oTxtSelForeColor.DataBindings["_Color_Int"] != null)
            {
                this._oSelApariencia._oTxtSelForeColor.DataBindings[0].ReadValue();
            }
            else
            {
                this._oSelApariencia._oTxtSelForeColor.DataBindings.Add("_Color_Int", this._ewMante, "_ForeColor", true);

            }
            if (_oSelApariencia._oTxtSelFuente.DataBindings["_Font_String"] != null)
            {
                this._oSelApariencia._oTxtSelFuente.DataBindings[0].ReadValue();
            }
            else
            {
                this._oSelApariencia._oTxtSelFuente.DataBindings.Add("_Font_String", this._ewMante, "_FontTpv", true);

            }

            this.BindearControlPropiedadMante(configuracionTarifasAutomaticas._TarifaAutomatica, "_Codigo", "_TCP");
            this.BindearControlPropiedadMante(configuracionTarifasAutomaticas._Margen, "Text", "_Margen");

        }

        /// <summary>
        /// Binds or refreshes the image path from _Foto, then derives the selector's file name from
        /// it. For example, "C:\srv\COMUNES\FOTOS\logo.png" gives "logo.png". The name is blank
        /// when the path is empty or the control shows its no-image state.
        /// </summary>
        private void _BindImage()
        {

            if (imgArticuloItem1.DataBindings["_RutaElemento"] != null)
            {
                imgArticuloItem1.DataBindings[0].ReadValue();
            }
            else
            {
                imgArticuloItem1.DataBindings.Add("_RutaElemento", this._ewMante, "_Foto", true);
            }
            if (!imgArticuloItem1._Mostrando_Sin_Imagen)
            {
                if (!string.IsNullOrWhiteSpace(imgArticuloItem1._RutaElemento))
                {
                    txtSelFichero1._SafeFileName = new FileInfo(imgArticuloItem1._RutaElemento).Name;
                }
                else txtSelFichero1._SafeFileName = "";
            }
            else txtSelFichero1._SafeFileName = "";

        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            switch (this._ewMante._Estado)
            {
                case ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                    // In add or modify mode the fields stay locked when _Torbetro or _ReadOnly is set;
                    // in query or no-data mode they are always locked.
                    Boolean _bReadOnly = _Torbetro || _ReadOnly;

                    this.ewtextboxNombre.ReadOnly = this.ewTpcDescuento.ReadOnly = _bReadOnly;
                    ewchkVetTpv.Enabled = !_bReadOnly;
                    this._oSelApariencia._ReadOnly = _bReadOnly;
                    this.txtSelFichero1._ReadOnly = _bReadOnly;
                    configuracionTarifasAutomaticas._ReadOnly = _bReadOnly;
                    
                    break;
                // In these two states every listed control is locked; ewtextboxNombre is left to
                // the base implementation.
                case ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                case ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                    this.ewTpcDescuento.ReadOnly =  this.txtSelFichero1._ReadOnly = this._oSelApariencia._ReadOnly = configuracionTarifasAutomaticas._ReadOnly  = true;
                    this.ewchkVetTpv.Enabled = false;
                    break;
            }
        }
        /// <summary>
        /// Trims the tab pages from the inside out. For example, with TPV inactive, tpTpv is
        /// removed and ewTabModulos is left with no pages. Then tpModulos is removed too. If
        /// ewtcPaginas is then down to one page, the detail line is hidden.
        /// </summary>
        private void Validar_TabPages()
        {
            if (!brinoria.@global.EW_GLOBAL._ModuloActivo("TPV"))
                ewTabModulos.TabPages.Remove(this.tpTpv);
            if (ewTabModulos.TabPages.Count < 1)
                ewtcPaginas.TabPages.Remove(this.tpModulos);
            if (ewtcPaginas.TabPages.Count < 2) {
                _OcultarLineaDetalles = true;
            }
        }
        #region "Dispose y InitializeComponent"
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewFlowLayoutPanel _oFlowPanel;
        private brinoria.objetos.UserControls.SelectorApariencia _oSelApariencia;
        private brinoria.objetos.ewtablelayoutpanel ewtablelaControles;
        private brinoria.objetos.ewpanel ewpanelDescuento;
        private brinoria.objetos.ewlabel ewlbldescuento;
        private brinoria.objetos.ewpanel ewpanelImagen;
        private brinoria.objetos.ewcheckbox ewchkVetTpv;
        private brinoria.objetos.UserControls.imgArticuloItem imgArticuloItem1;
        private brinoria.objetos.ewpanel ewpanelSelFichero;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFichero1;
        private brinoria.objetos.ewlabel ewlblFoto;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewTpc ewTpcDescuento;
        private brinoria.objetos.ewlabel ewlblfamila;
        private System.Windows.Forms.TabPage tpModulos;
        private brinoria.objetos.ewtabcontrol ewTabModulos;
        private System.Windows.Forms.TabPage tpTpv;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private brinoria.objetos.UserControls.ConfiguracionTarifasAutomaticas configuracionTarifasAutomaticas;

        /// <summary>
        /// Disposes the designer component container, when one exists, before the base form is
        /// disposed.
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
        /// Designer layout. tpModulos is added to ewtcPaginas. The TPV page inside ewTabModulos
        /// holds the image panel and the file selector panel. The General page holds the
        /// appearance, properties, discount and tariff blocks in a top-down flow panel. Layout is
        /// suspended on all of them until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this._oFlowPanel = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oSelApariencia = new brinoria.objetos.UserControls.SelectorApariencia();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelaControles = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelDescuento = new brinoria.objetos.ewpanel();
            this.ewTpcDescuento = new brinoria.objetos.ewTpc();
            this.ewlbldescuento = new brinoria.objetos.ewlabel();
            this.configuracionTarifasAutomaticas = new brinoria.objetos.UserControls.ConfiguracionTarifasAutomaticas();
            this.ewpanelImagen = new brinoria.objetos.ewpanel();
            this.imgArticuloItem1 = new brinoria.objetos.UserControls.imgArticuloItem();
            this.ewchkVetTpv = new brinoria.objetos.ewcheckbox();
            this.ewpanelSelFichero = new brinoria.objetos.ewpanel();
            this.ewlblFoto = new brinoria.objetos.ewlabel();
            this.txtSelFichero1 = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewlblfamila = new brinoria.objetos.ewlabel();
            this.tpModulos = new System.Windows.Forms.TabPage();
            this.ewTabModulos = new brinoria.objetos.ewtabcontrol();
            this.tpTpv = new System.Windows.Forms.TabPage();
            this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPanel.SuspendLayout();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanelDescuento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTpcDescuento)).BeginInit();
            this.ewpanelImagen.SuspendLayout();
            this.ewpanelSelFichero.SuspendLayout();
            this.tpModulos.SuspendLayout();
            this.ewTabModulos.SuspendLayout();
            this.tpTpv.SuspendLayout();
            this.ewPanelTitulo3._Panel.SuspendLayout();
            this.ewPanelTitulo3.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.TabIndex = 3;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.TabIndex = 2;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(649, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(641, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpModulos);
            this.ewtcPaginas.Size = new System.Drawing.Size(649, 334);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this._oFlowPanel);
            this.tpGeneral.Size = new System.Drawing.Size(641, 302);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(649, 506);
            this._oToolStripContainer.Size = new System.Drawing.Size(649, 528);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(827, 17);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(827, 17);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(829, 1);
            this.ewLinea1.TabIndex = 4;
            // 
            // _oFlowPanel
            // 
            this._oFlowPanel.AutoSize = true;
            this._oFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPanel.Controls.Add(this.ewPanelTitulo1);
            this._oFlowPanel.Controls.Add(this.ewPanelTitulo2);
            this._oFlowPanel.Controls.Add(this.ewpanelDescuento);
            this._oFlowPanel.Controls.Add(this.configuracionTarifasAutomaticas);
            this._oFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPanel.Location = new System.Drawing.Point(3, 3);
            this._oFlowPanel.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowPanel.MinimumSize = new System.Drawing.Size(640, 230);
            this._oFlowPanel.Name = "_oFlowPanel";
            this._oFlowPanel.Size = new System.Drawing.Size(640, 303);
            this._oFlowPanel.TabIndex = 10;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this._oSelApariencia);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(637, 99);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Apariencia";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(637, 99);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // _oSelApariencia
            // 
            this._oSelApariencia._FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this._oSelApariencia._Usar_Fichero = false;
            this._oSelApariencia.AutoSize = true;
            this._oSelApariencia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oSelApariencia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._oSelApariencia.Location = new System.Drawing.Point(2, 35);
            this._oSelApariencia.MaximumSize = new System.Drawing.Size(635, 0);
            this._oSelApariencia.Name = "_oSelApariencia";
            this._oSelApariencia.Size = new System.Drawing.Size(631, 69);
            this._oSelApariencia.TabIndex = 0;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewtablelaControles);
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(637, 29);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Propiedades";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 109);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0, 10, 0, 5);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(637, 29);
            this.ewPanelTitulo2.TabIndex = 1;
            // 
            // ewtablelaControles
            // 
            this.ewtablelaControles.AutoSize = true;
            this.ewtablelaControles.ColumnCount = 1;
            this.ewtablelaControles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelaControles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelaControles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelaControles.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelaControles.Location = new System.Drawing.Point(0, 0);
            this.ewtablelaControles.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelaControles.Name = "ewtablelaControles";
            this.ewtablelaControles.Padding = new System.Windows.Forms.Padding(0, 65, 5, 0);
            this.ewtablelaControles.RowCount = 4;
            this.ewtablelaControles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelaControles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelaControles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelaControles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelaControles.Size = new System.Drawing.Size(637, 29);
            this.ewtablelaControles.TabIndex = 9;
            // 
            // ewpanelDescuento
            // 
            this.ewpanelDescuento.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDescuento.Controls.Add(this.ewTpcDescuento);
            this.ewpanelDescuento.Controls.Add(this.ewlbldescuento);
            this.ewpanelDescuento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDescuento.Location = new System.Drawing.Point(0, 143);
            this.ewpanelDescuento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDescuento.Name = "ewpanelDescuento";
            this.ewpanelDescuento.Size = new System.Drawing.Size(632, 54);
            this.ewpanelDescuento.TabIndex = 0;
            // 
            // ewTpcDescuento
            // 
            this.ewTpcDescuento._ErrorValidation = false;
            this.ewTpcDescuento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTpcDescuento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTpcDescuento._ReadOnly = false;
            this.ewTpcDescuento._SelectOnEntry = false;
            this.ewTpcDescuento._Tooltip = "";
            this.ewTpcDescuento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTpcDescuento.Location = new System.Drawing.Point(160, 14);
            this.ewTpcDescuento.Name = "ewTpcDescuento";
            this.ewTpcDescuento.Size = new System.Drawing.Size(84, 24);
            this.ewTpcDescuento.TabIndex = 1;
            this.ewTpcDescuento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTpcDescuento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlbldescuento
            // 
            this.ewlbldescuento.AutoSize = true;
            this.ewlbldescuento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbldescuento.Location = new System.Drawing.Point(12, 17);
            this.ewlbldescuento.Name = "ewlbldescuento";
            this.ewlbldescuento.Size = new System.Drawing.Size(87, 17);
            this.ewlbldescuento.TabIndex = 0;
            this.ewlbldescuento.Text = "% Descuento:";
            // 
            // configuracionTarifasAutomaticas
            // 
            this.configuracionTarifasAutomaticas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.configuracionTarifasAutomaticas.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configuracionTarifasAutomaticas.Location = new System.Drawing.Point(0, 197);
            this.configuracionTarifasAutomaticas.Margin = new System.Windows.Forms.Padding(0);
            this.configuracionTarifasAutomaticas.Name = "configuracionTarifasAutomaticas";
            this.configuracionTarifasAutomaticas.Size = new System.Drawing.Size(637, 106);
            this.configuracionTarifasAutomaticas.TabIndex = 2;
            // 
            // ewpanelImagen
            // 
            this.ewpanelImagen.Controls.Add(this.imgArticuloItem1);
            this.ewpanelImagen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImagen.Location = new System.Drawing.Point(3, 65);
            this.ewpanelImagen.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelImagen.Name = "ewpanelImagen";
            this.ewpanelImagen.Size = new System.Drawing.Size(190, 190);
            this.ewpanelImagen.TabIndex = 2;
            // 
            // imgArticuloItem1
            // 
            this.imgArticuloItem1._Alto = 190;
            this.imgArticuloItem1._Ancho = 190;
            this.imgArticuloItem1._AutoLoad = true;
            this.imgArticuloItem1._Parent = null;
            this.imgArticuloItem1._PreviewDocument = false;
            this.imgArticuloItem1._SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgArticuloItem1._Zoom = false;
            this.imgArticuloItem1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgArticuloItem1.Location = new System.Drawing.Point(0, 0);
            this.imgArticuloItem1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.imgArticuloItem1.Name = "imgArticuloItem1";
            this.imgArticuloItem1.Size = new System.Drawing.Size(190, 190);
            this.imgArticuloItem1.TabIndex = 4;
            // 
            // ewchkVetTpv
            // 
            this.ewchkVetTpv._GuardarEnSettings = false;
            this.ewchkVetTpv._OpcionConfiguracion = "";
            this.ewchkVetTpv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkVetTpv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkVetTpv.AutoSize = true;
            this.ewchkVetTpv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkVetTpv.Location = new System.Drawing.Point(3, 6);
            this.ewchkVetTpv.Name = "ewchkVetTpv";
            this.ewchkVetTpv.Size = new System.Drawing.Size(91, 21);
            this.ewchkVetTpv.TabIndex = 0;
            this.ewchkVetTpv.Text = "Ver en TPV";
            this.ewchkVetTpv.UseVisualStyleBackColor = true;
            // 
            // ewpanelSelFichero
            // 
            this.ewpanelSelFichero.AutoSize = true;
            this.ewpanelSelFichero.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelSelFichero.Controls.Add(this.ewchkVetTpv);
            this.ewpanelSelFichero.Controls.Add(this.ewlblFoto);
            this.ewpanelSelFichero.Controls.Add(this.txtSelFichero1);
            this.ewpanelSelFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSelFichero.Location = new System.Drawing.Point(0, 26);
            this.ewpanelSelFichero.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelSelFichero.Name = "ewpanelSelFichero";
            this.ewpanelSelFichero.Size = new System.Drawing.Size(608, 34);
            this.ewpanelSelFichero.TabIndex = 3;
            // 
            // ewlblFoto
            // 
            this.ewlblFoto.AutoSize = true;
            this.ewlblFoto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFoto.Location = new System.Drawing.Point(158, 7);
            this.ewlblFoto.Name = "ewlblFoto";
            this.ewlblFoto.Size = new System.Drawing.Size(37, 17);
            this.ewlblFoto.TabIndex = 0;
            this.ewlblFoto.Text = "Foto:";
            // 
            // txtSelFichero1
            // 
            this.txtSelFichero1._EsconderBotonBorrar = false;
            this.txtSelFichero1._PathDestino = null;
            this.txtSelFichero1._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
            this.txtSelFichero1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtSelFichero1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSelFichero1.Location = new System.Drawing.Point(241, 4);
            this.txtSelFichero1.Margin = new System.Windows.Forms.Padding(6);
            this.txtSelFichero1.Name = "txtSelFichero1";
            this.txtSelFichero1.Padding = new System.Windows.Forms.Padding(6);
            this.txtSelFichero1.Size = new System.Drawing.Size(361, 24);
            this.txtSelFichero1.TabIndex = 1;
            // 
            // ewlblfamila
            // 
            this.ewlblfamila.AutoSize = true;
            this.ewlblfamila.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblfamila.Location = new System.Drawing.Point(12, 8);
            this.ewlblfamila.Name = "ewlblfamila";
            this.ewlblfamila.Size = new System.Drawing.Size(70, 16);
            this.ewlblfamila.TabIndex = 6;
            this.ewlblfamila.Text = "Descuento";
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = System.Drawing.SystemColors.Control;
            this.tpModulos.Controls.Add(this.ewTabModulos);
            this.tpModulos.Location = new System.Drawing.Point(4, 28);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Padding = new System.Windows.Forms.Padding(3);
            this.tpModulos.Size = new System.Drawing.Size(629, 197);
            this.tpModulos.TabIndex = 1;
            this.tpModulos.Text = "Módulos";
            // 
            // ewTabModulos
            // 
            this.ewTabModulos._NavegacionTeclasEspeciales = false;
            this.ewTabModulos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabModulos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabModulos.Controls.Add(this.tpTpv);
            this.ewTabModulos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabModulos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTabModulos.Location = new System.Drawing.Point(3, 3);
            this.ewTabModulos.Name = "ewTabModulos";
            this.ewTabModulos.SelectedIndex = 0;
            this.ewTabModulos.Size = new System.Drawing.Size(623, 191);
            this.ewTabModulos.TabIndex = 0;
            // 
            // tpTpv
            // 
            this.tpTpv.Controls.Add(this.ewPanelTitulo3);
            this.tpTpv.Location = new System.Drawing.Point(4, 25);
            this.tpTpv.Name = "tpTpv";
            this.tpTpv.Padding = new System.Windows.Forms.Padding(3);
            this.tpTpv.Size = new System.Drawing.Size(615, 162);
            this.tpTpv.TabIndex = 0;
            this.tpTpv.Text = "Sage TPV Extra";
            this.tpTpv.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo3
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Controls.Add(this.ewpanelImagen);
            this.ewPanelTitulo3._Panel.Controls.Add(this.ewpanelSelFichero);
            this.ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(609, 156);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "TPV";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3.Location = new System.Drawing.Point(3, 3);
            this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new System.Drawing.Size(609, 156);
            this.ewPanelTitulo3.TabIndex = 0;
            // 
            // frmMarcas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(649, 561);
            this.Name = "frmMarcas";
            this.Text = "frmMarcas";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPanel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanelDescuento.ResumeLayout(false);
            this.ewpanelDescuento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTpcDescuento)).EndInit();
            this.ewpanelImagen.ResumeLayout(false);
            this.ewpanelSelFichero.ResumeLayout(false);
            this.ewpanelSelFichero.PerformLayout();
            this.tpModulos.ResumeLayout(false);
            this.ewTabModulos.ResumeLayout(false);
            this.tpTpv.ResumeLayout(false);
            this.ewPanelTitulo3._Panel.ResumeLayout(false);
            this.ewPanelTitulo3._Panel.PerformLayout();
            this.ewPanelTitulo3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
