/*
 * Runs the maintenance screen for VAT types on the FormMante base, whose tab pages (general data
 * and prorate) are built on demand through crearPagina. The constructor swaps "IVA"/"IGIC" in the
 * title for the configured tax label and removes the prorate tab when the global
 * "wl_prorrata_aplicar" is off. Pages are created the first time their tab is selected while a
 * record is loaded, and are bound every time. On load the form is fully transparent and the
 * general page is built. On show, the prorate tab is selected and a 1 ms timer later selects the
 * first tab and makes the form visible.
 */
using System.Windows.Forms;
using brinoria.formul.UserControls;
using brinoria.articulo.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;

namespace brinoria.formul.Forms
{
    public class frmTiposIVA : FormMante
    {
        private System.ComponentModel.IContainer components;
        private Timer _oTimerCargaPantalla;

        public string _cIVA { get; set; }


        #region TPV

        private ITabMante _oPaginaDatosGenerales;
        private ITabMante _oPaginaDatosProrrata;

        /// <summary>
        /// A field initializer, so the global is read for every instance, including in design mode,
        /// before the constructor runs.
        /// </summary>
        private string _lc_iva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

        #endregion TPV

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        public frmTiposIVA()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            _Relleno = '0';
            _Pantalla = "TIPO_IVA";

            // An empty global falls back to "IVA".
            if (string.IsNullOrEmpty(_lc_iva))
            {
                _lc_iva = "IVA";
            }
            // Exchanges the other label for the configured one. With "IVA" any "IGIC" in the title
            // becomes "IVA"; with any other value (for example "IGIC") each "IVA" is replaced by
            // it.
            Text = Text.Replace(_lc_iva == "IVA" ? "IGIC" : "IVA", _lc_iva);

            // Without prorate the tab is removed, which is why OnShown checks for it before
            // selecting it.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar")))
                if (ewtcPaginas.TabPages.Contains(tpProrrata))
                    ewtcPaginas.TabPages.Remove(tpProrrata);

            // Tab selection drives the lazy creation and binding in tabPage_Selected.
            ewtcPaginas.Selected += tabPage_Selected;
        }

        protected override void _BloquearOpcionesMenu()
        {
            if (!_Torbetro)
            {
                // The process options button is enabled before the base method runs, so the base
                // rules still apply after it.
                btToolStripMantenimientos.Items["tsbOpcProc"].Enabled = true;
            }
            base._BloquearOpcionesMenu();
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            if (!_Torbetro)
            {
                // The wizard entry appears only when _Torbetro is false, while the IPSI converter
                // below is always added. Each new item is reached as the last one in Items to name
                // it and attach its handler.
                toMenuStrip.Items.Add($@"Asistente de tipos de {EW_GLOBAL._GetVariable("wc_iva")}");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "asistente";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Asistente_Click;
            }
            toMenuStrip.Items.Add($@"Convertir tipos de IVA e IGIC en IPSI");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "convertir";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Conversor_Click;

        }

        private void Conversor_Click(object sender, EventArgs e)
        {
            frmConvertirIPSI conversorIPSI = new frmConvertirIPSI();
            conversorIPSI._ShowDialog();
        }

        private void Asistente_Click(object sender, EventArgs e)
        {
            DialogResult lcOk = DialogResult.Yes;
            // When a record is being edited or created, the user must confirm (default No) before
            // the wizard runs. On Yes the pending edit is cancelled first, so its data is
            // discarded.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                string message = "Se esta " +
                    (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ? "editando" : "creando") +
                    " un registo, si continua con el asistente estos datos se perderán. ¿Desea continuar?";
                lcOk = this._MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                if (DialogResult.Yes == lcOk)
                {
                    this._Cancelar();
                }
            }
            if (DialogResult.Yes == lcOk)
            {
                frmAsistenteTiposIvas frmAsistente = new frmAsistenteTiposIvas(false);
                frmAsistente._ShowDialog();
                if (!string.IsNullOrEmpty(frmAsistente._CodigoCreado))
                {
                    // When the wizard reports a created code, the maintenance moves to that
                    // record.
                    _ewMante._Codigo = frmAsistente._CodigoCreado;
                }
            }
        }

        private void crearPestanyaDatosGenerales()
        {
            this.SuspendLayout();
            // Layout is suspended only while the page's controls are created; binding follows
            // after the layout is resumed.
            ITabMante lo = crearPagina(tpGeneral, typeof(TipoIvaPaginaGeneral), false);

            this.ResumeLayout();
            TipoIvaPaginaGeneral loPaginaGeneral = (TipoIvaPaginaGeneral)lo;

            lo._Binding();
            _oPaginaDatosGenerales = lo;
        }

        private void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            // The tick waits until the form is visible. Switching to index 0 then raises Selected
            // (the prorate tab was selected in OnShown), which creates and binds the page. The
            // timer is disabled so this runs once.
            if (this.Visible)
            {
                this.ewtcPaginas.SelectedIndex = 0;    // refresca los controles

                ((System.Windows.Forms.Timer)sender).Enabled = false;
                // Form.Opacity treats values above 1 as fully opaque, which undoes the 0 set in
                // OnLoad.
                this.Opacity = 100;
                this.BringToFront();
            }
        }

        private void tabPage_Selected(object sender, TabControlEventArgs e)
        {
            // With no record loaded, pages are neither created nor bound.
            if (_ewMante._Estado != ewMante._EstadosMantenimiento.SinRegistro)
            {
                creacionDinamicaContenidoPagina();
                cargaDinamicaContenidoPagina();
            }
        }

        /// <returns>si ha creado la página</returns>
        private bool creacionDinamicaContenidoPagina()
        {
            // Each page is created at most once: a tab that already has controls returns false
            // right away. Otherwise the matching page type is built and kept in its field. Unknown
            // tab names return false.
            bool retorno = false;

            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    if (tpGeneral.Controls.Count > 0)
                        return false;
                    {
                        ITabMante lo = crearPagina(tpGeneral, typeof(TipoIvaPaginaGeneral), false);
                        retorno = true;
                        _oPaginaDatosGenerales = lo;
                    }
                    break;
                case "tpProrrata":
                    if (tpProrrata.Controls.Count > 0)
                        return false;
                    {
                        ITabMante lo = crearPagina(tpProrrata, typeof(TipoIvaPaginaProrrata), false);
                        retorno = true;
                        _oPaginaDatosProrrata = lo;
                    }
                    break;
            }

            return retorno;
        }

        private void cargaDinamicaContenidoPagina()
        {
            // Binding runs on every selection, even for pages created earlier, so they show the
            // current record.
            bindingPagina(ewtcPaginas.SelectedTab);

            if (ewtcPaginas.SelectedTab.Name == "tpProrrata")
            {
                ((TipoIvaPaginaProrrata)_oPaginaDatosProrrata)._ActualizarLiteralesIVA(_cIVA);
            }

        }

        protected override void _Binding()
        {
            base._Binding();

            // After the base binding, only the currently selected tab is bound; other pages are
            // bound when they are selected.
            bindingPagina(ewtcPaginas.SelectedTab);

        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // Both pages follow the same read-only state the base set on the name box, so their
            // lock matches the header fields.
            bool lcValor = ewtextboxNombre.ReadOnly;
            bloquearControlesPagina(tpGeneral, lcValor);
            bloquearControlesPagina(tpProrrata, lcValor);
        }

        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            // Keys match the tab page names used in the switch in creacionDinamicaContenidoPagina.
            _ImagenesOpciones.Add("tpGeneral", Resources.mant_list);
            _ImagenesOpciones.Add("tpProrrata", Resources.account);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.DesignMode)
            {
                // Transparent until timerCargaPantalla_Tick; the timer is created disabled so it
                // cannot tick before OnShown.
                this.Opacity = 0;
                _oTimerCargaPantalla = new Timer();
                _oTimerCargaPantalla.Enabled = false;

                // The general page is created eagerly here because it is the default tab.
                crearPestanyaDatosGenerales();
            }
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!this.DesignMode)
            {
                // The handler is attached right after Enabled; ticks run on the UI thread, so none
                // fire before this method returns.
                _oTimerCargaPantalla.Enabled = true;
                _oTimerCargaPantalla.Interval = 1;
                _oTimerCargaPantalla.Tick += timerCargaPantalla_Tick;

                if (this.ewtcPaginas.Contains(tpProrrata))
                {
                    // Selecting prorate first makes the timer's later switch to index 0 an actual
                    // change, so Selected fires for the general page.
                    this.ewtcPaginas.SelectedTab = this.tpProrrata;    // refresca los controles
                }

            }
        }


        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Liberar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">TRUE si los recursos administrados se deben desechar; en caso contrario, FALSE.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.tpProrrata = new System.Windows.Forms.TabPage();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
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
            this.ewtextboxNombre.Location = new System.Drawing.Point(119, 39);
            this.ewtextboxNombre.Size = new System.Drawing.Size(428, 24);
            //
            // ewtextboxCodigo
            //
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.Location = new System.Drawing.Point(119, 10);
            //
            // ewlabelNombre
            //
            this.ewlabelNombre.Location = new System.Drawing.Point(57, 42);
            //
            // ewlabelCodigo
            //
            this.ewlabelCodigo.Location = new System.Drawing.Point(57, 13);
            //
            // ewtcCodigoNombre
            //
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(677, 120);
            //
            // tabPageCodigoNombre
            //
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(669, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpProrrata);
            this.ewtcPaginas.Size = new System.Drawing.Size(677, 548);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpProrrata, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Size = new System.Drawing.Size(669, 516);
            this.tpGeneral.Text = "Datos generales";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(677, 720);
            this._oToolStripContainer.Size = new System.Drawing.Size(677, 767);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(2427, 22);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(2427, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(2397, 1);
            // 
            // tpProrrata
            // 
            this.tpProrrata.BackColor = System.Drawing.SystemColors.Control;
            this.tpProrrata.Location = new System.Drawing.Point(4, 28);
            this.tpProrrata.Name = "tpProrrata";
            this.tpProrrata.Size = new System.Drawing.Size(629, 175);
            this.tpProrrata.TabIndex = 1;
            this.tpProrrata.Text = "Prorrata";
            // 
            // frmTiposIVA
            // 
            this._Pantalla = "TIPO_IVA";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(677, 800);
            this.Name = "frmTiposIVA";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region pestaña prorrata
        /// <summary>
        /// Declared outside the base designer fields and added to ewtcPaginas in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TabPage tpProrrata;
        #endregion

    }
}
