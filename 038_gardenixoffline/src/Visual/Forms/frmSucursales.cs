/*
 * Maintenance form for a SucursalesOff record, shown as the General, Series, Almacenes and Cajas
 * pages. The Cajas page is kept only when the TPV module is active. The constructors set the
 * screen key, remove Cajas if needed, wire events and attach the business object. OnLoad then
 * builds every page's user control and binds it. The Series, Almacenes and Cajas grids are handed
 * to sub-objects of SucursalesOff. Overrides of _Binding, _Nuevo and _BloquearControles adjust
 * pages at points set by the FormMante base.
 */
using System;
using brinoria.formul.Forms;
using brinoria.@global;
using System.Windows.Forms;
using System.Linq;
using brinoria.ewbase;
using gardenix.offline.Negocio.Mantes;
using brinoria.interficies;
using brinoria.objetos;
using gardenix.offline.Visual.UserControls;

namespace gardenix.offline.Visual.Forms
{
    public partial class frmSucursales : FormMante
    {
        /// <summary>
        /// Evaluated once, when the form is created. The same value decides whether tpCajas is
        /// removed, created and bound.
        /// </summary>
        private bool llTieneTpv = EW_GLOBAL._ModuloActivo("TPV");

        public frmSucursales()
        {
            InitializeComponent();
            // In the designer the business object and event handlers are skipped, so only the
            // layout from InitializeComponent exists.
            if (!DesignMode)
            {
                ConstructorPrivado();
                constructorEventos();
                _ewMante = new SucursalesOff();
            }
        }

        public frmSucursales(SucursalesOff toSucursal)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                ConstructorPrivado();
                constructorEventos();
                // Uses the caller's SucursalesOff instead of a new one, so the caller and the form
                // share the same record state.
                _ewMante = toSucursal;
            }
        }

        private void ConstructorPrivado()
        {
            this._Pantalla = "SUCURSALES_OFFLINE";
            // Runs in the constructor, before OnLoad. This means tpCajas is already out of
            // ewtcPaginas before any page is created.
            Validar_TabPages();
        }

        private void constructorEventos()
        {
            ewtcPaginas.Selected += new TabControlEventHandler(this.tabPage_Selected);
            ewtextboxCodigo.Enter += new EventHandler(ewtextboxCodigo_Enter);
            _Relleno = '0';
        }

        protected override void _Cancelar()
        {
            base._Cancelar();
        }

        private void ewtextboxCodigo_Enter(object sender, EventArgs e)
        {
            ewtextbox loText = (ewtextbox)sender;
            // Acts only when the code box is empty and editable. It switches to the first page,
            // then asks for focus again so the cursor stays in the code box.
            if (string.IsNullOrWhiteSpace(loText.Text) && loText.Enabled && !loText.ReadOnly)
            {
                seleccionarPrimeraPagina();
                loText.Focus();
            }
        }

        private void seleccionarPrimeraPagina()
        {
            // Controls.Find searches nested controls by name and returns an empty array when
            // nothing matches. The tab is set to tpGeneral either way.
            var control = this.Controls.Find("ewButtonPaginas0", true);
            if (control.Count() > 0)
                ((ewradiobuttonTabMante)control[0]).PerformClick();
            ewtcPaginas.SelectedTab = tpGeneral;
        }

        private void tabPage_Selected(object sender, TabControlEventArgs e)
        {
            var Estado = _ewMante._Estado;
        }

        /// <summary>
        /// Builds the selected page's content only when that page has no controls yet. Selecting
        /// tpSeries a second time returns false and builds nothing. An unlisted tab name also
        /// returns false.
        /// </summary>
        private bool creacionDinamicaContenidoPagina()
        {
            var llRetorno = false;
            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    if (ewtcPaginas.SelectedTab.Controls.Count > 0) return false;
                    llRetorno = creacionDinamicaContenidoPaginaGeneral();
                    break;
                case "tpSeries":
                    if (ewtcPaginas.SelectedTab.Controls.Count > 0) return false;
                    llRetorno = creacionDinamicaContenidoPaginaSeries();
                    break;
                case "tpAlmacenes":
                    if (ewtcPaginas.SelectedTab.Controls.Count > 0) return false;
                    llRetorno = creacionDinamicaContenidoPaginaAlmacenes();
                    break;
                case "tpCajas":
                    if (ewtcPaginas.SelectedTab.Controls.Count > 0) return false;
                    llRetorno = creacionDinamicaContenidoPaginaCajas();
                    break;
            }
            return llRetorno;
        }

        private void cargaDinamicaContenidoPagina()
        {
            // Every branch, including default, binds the selected page the same way.
            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;

                case "tpSeries":
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
                case "tpAlmacenes":
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
                case "tpCajas":
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
                default:
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
            }
        }

        private bool creacionDinamicaContenidoPaginaCajas()
        {
            tpCajas.Enabled = true;
            // crearPagina places an offlineCAJAS control on the page. Its grid is then given to
            // _SucursalCajas, so the business object works through that grid.
            ITabMante loTabCajas = crearPagina(tpCajas, typeof(offlineCAJAS), false);
            ((SucursalesOff)_ewMante)._SucursalCajas._Grid = ((offlineCAJAS)loTabCajas).mantegrid_cajas;
            return true;
        }

        private bool creacionDinamicaContenidoPaginaAlmacenes()
        {
            tpAlmacenes.Enabled = true;
            ITabMante loTabAlmacenes = crearPagina(tpAlmacenes, typeof(offlineALMACENES), false);
            ((SucursalesOff)_ewMante)._SucursalAlmacenes._Grid = ((offlineALMACENES)loTabAlmacenes).mantegrid_almacenes;
            return true;
        }

        private bool creacionDinamicaContenidoPaginaSeries()
        {
            tpSeries.Enabled = true;
            ITabMante loTabSeries = crearPagina(tpSeries, typeof(offlineSERIES), false);
            ((SucursalesOff)_ewMante)._SucursalSeries._Grid = ((offlineSERIES)loTabSeries).mantegrid_series;
            return true;
        }

        private bool creacionDinamicaContenidoPaginaGeneral()
        {
            tpGeneral.Enabled = true;
            // This is the only page builder that checks the result for null and binds the created
            // page itself.
            ITabMante loTabGeneral = crearPagina(tpGeneral, typeof(offlineGENERAL), false);
            if (loTabGeneral != null)
                loTabGeneral._Binding();
            return true;
        }

        protected override void _Binding()
        {
            base._Binding();
            // The first page in TabPages is bound on every _Binding. The selected page is built
            // and bound only while a record is new or being edited.
            bindingPagina(ewtcPaginas.TabPages[0]);

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo
                || _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                creacionDinamicaContenidoPagina();
                cargaDinamicaContenidoPagina();
            }
        }

        protected override void _Nuevo()
        {
            // Clicks the first page button before the base starts a new record, so entry begins on
            // that page.
            clickButton(0);
            base._Nuevo();
        }

        private void clickButton(int tnNum)
        {
            var control = this.Controls.Find(string.Format("ewButtonPaginas{0}", tnNum), true);
            // GetType() == typeof requires the exact type, so a subclass of ewradiobuttonTabMante
            // is not clicked. tnNum 0 looks for "ewButtonPaginas0".
            if (control.Count() > 0 && control[0].GetType() == typeof(ewradiobuttonTabMante))
                ((ewradiobuttonTabMante)control[0]).PerformClick();
        }

        private void Validar_TabPages()
        {
            if (!llTieneTpv)
                this.ewtcPaginas.TabPages.Remove(tpCajas);
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // Nuevo and Modificar leave pages unlocked, Navegar and waiting for a code lock them;
            // any other state keeps the default false.
            bool llBloquear = false;
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    llBloquear = false;
                    break;

                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    llBloquear = true;
                    break;

                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    llBloquear = true;
                    break;
            }

            bloquearControlesPagina(tpGeneral, llBloquear);
            bloquearControlesPagina(tpSeries, llBloquear);
            bloquearControlesPagina(tpAlmacenes, llBloquear);
            // tpCajas is locked or unlocked here even when Validar_TabPages removed it from the
            // tab control.
            bloquearControlesPagina(tpCajas, llBloquear);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                ewtextboxCodigo.Width = 60;
                ewtextboxCodigo.Visible = true;
            }

            // Sets the outer height to 525 pixels, overriding the designer's client size of 647.
            this.Height = 525;

            // Every page is created here before any is bound. As a result, later calls to
            // creacionDinamicaContenidoPagina find controls and return false.
            creacionDinamicaContenidoPaginaGeneral();
            creacionDinamicaContenidoPaginaSeries();
            creacionDinamicaContenidoPaginaAlmacenes();
            // Cajas is created and bound only with TPV, matching its removal in Validar_TabPages.
            if (llTieneTpv)
                creacionDinamicaContenidoPaginaCajas();

            bindingPagina(tpGeneral);
            bindingPagina(tpSeries);
            bindingPagina(tpAlmacenes);
            if (llTieneTpv)
                bindingPagina(tpCajas);
        }


        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();

            // Keys are the tab page names, pairing each page with its image.
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpSeries", brinoria.images.Properties.Resources.docs);
            _ImagenesOpciones.Add("tpAlmacenes", brinoria.images.Properties.Resources.stocks);
            _ImagenesOpciones.Add("tpCajas", brinoria.images.Properties.Resources.tpv_16x16);
        }
    }
}
