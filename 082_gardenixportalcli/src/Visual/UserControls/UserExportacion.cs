using brinoria.@global;
using brinoria.objetos;
using System;
using System.Windows.Forms;
using gardenix.portalcli.Negocio.Listados;
using System.Linq;
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Visual.Forms;
using System.Diagnostics;
using brinoria.functions;
using System.Data;
using System.Drawing;

namespace gardenix.portalcli.Visual.UserControls
{
    /// <summary>
    /// The user exportacion.
    /// </summary>
    public partial class UserExportacion : UserControl
    {
        private ExportacionPortalcli _oProceso;
        /// <summary>
        /// Starts as "DIARIO" to match the designer, where the journal radio button is checked and
        /// its tab is selected. The navigation button reads this value to choose which grid it
        /// uses.
        /// </summary>
        private string _cPantalla = "DIARIO";

        #region Constructores

        /// <summary>
        /// Initializes a new instance of the <see cref="UserExportacion"/> class.
        /// </summary>
        public UserExportacion()
        {
            InitializeComponent();

            // Styling and event hookup are skipped at design time, so the designer shows the plain
            // tab control with no handlers attached.
            if (!this.DesignMode)
            {
                // Estilos
                this.ewtabcontrolListados.SizeMode = TabSizeMode.Fixed;
                this.ewtabcontrolListados.Appearance = TabAppearance.FlatButtons;
                // A fixed tab size with a height of 1 and flat buttons hides the tab headers, so
                // the listings are switched only through the three radio buttons above them.
                this.ewtabcontrolListados.ItemSize = new Size(0, 1);

                this.ewtextboxRutaExportacion.Enabled = false;
                this.ewtextboxRutaExportacion._Tooltip = "Abrir directorio de ficheros de exportación";
                this.ewbuttonRutaExportacion.Image = brinoria.images.Properties.Resources.open_folder;

                // Eventos.
                SuscripcionEventos();
            }
        }

        #endregion Constructores

        #region Metodos de la clase

        /// <summary>
        /// _s the refresh.
        /// </summary>
        /// <param name="toProceso">To proceso.</param>
        /// <returns>true if it succeeds, false if it fails.</returns>
        public Boolean _Refresh(ExportacionPortalcli toProceso)
        {
            // This must be assigned first. Binding, RefreshListados and every event handler read
            // _oProceso.
            this._oProceso = toProceso;

            // Desactivo el evento de checkbox para que solo se ejecute el siguiente codigo
            CancelarSuscripcionEventos();

            // Comprobar que hay conexion a internet antes de realizar el checkeado de opcion enviar,
            // por si se lanza la exportacion sin internet
            this.ewcheckboxEnviar.Checked = FUNCTIONS.InternetOk() && PORTALCLI._CfgPortalCli._EmpConnect._UsuarioPermisosExportacion;

            // Activar de nuevo el evento de checkbox
            SuscripcionEventos();

            this.Binding();

            this.RefreshListados();

            return true;
        }

        /// <summary>
        /// _s the export.
        /// </summary>
        /// <returns>true if it succeeds, false if it fails.</returns>
        protected internal bool _Export()
        {
            // The send flag is read from the checkbox when the export runs, so it reflects the
            // user's latest choice.
            Boolean lResul = this._oProceso._Export(this.ewcheckboxEnviar.Checked);

            if (lResul)
            {
                // Marcar los registros del diario que se han exportado
                Form loParent = this.FindForm();
                // Exported entries are marked only when this control is hosted in a
                // FormExportacion. In any other host the result is still returned, but nothing is
                // marked.
                if (loParent != null && loParent is FormExportacion)
                {
                    ((FormExportacion)loParent)._AsientosExportados();
                }
            }

            return lResul;
        }

        #endregion Metodos de la clase

        #region Facturacion

        /// <summary>
        /// Bindings this instance.
        /// </summary>
        private void Binding()
        {
            this.ewtextboxRutaExportacion.Text = this._oProceso._RutaExportacion;
        }

        #endregion Facturacion

        #region Eventos

        /// <summary>
        /// Suscripcions the eventos.
        /// </summary>
        private void SuscripcionEventos()
        {
            // Each call adds the handlers again. Calls must stay paired with
            // CancelarSuscripcionEventos, or a single click will run its handler more than once.
            this.radioButtonAsientos.Click += RadioButtonAsientos_Click;
            this.radioButtonFacturasEmitidas.Click += RadioButtonFacturasEmitidas_Click;
            this.radioButtonFacturasRecibidas.Click += RadioButtonFacturasRecibidas_Click;
            this.ewbuttonVerAsiento.Click += EwbuttonNavegarAsiento_Click;
            this.ewbuttonRutaExportacion.Click += EwbuttonRutaExportacion_Click;
            this.ewcheckboxEnviar.CheckedChanged += EwcheckboxEnviar_CheckedChanged;
        }

        /// <summary>
        /// Cancelars the suscripcion eventos.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            this.radioButtonAsientos.Click -= RadioButtonAsientos_Click;
            this.radioButtonFacturasEmitidas.Click -= RadioButtonFacturasEmitidas_Click;
            this.radioButtonFacturasRecibidas.Click -= RadioButtonFacturasRecibidas_Click;
            this.ewbuttonVerAsiento.Click -= EwbuttonNavegarAsiento_Click;
            this.ewbuttonRutaExportacion.Click -= EwbuttonRutaExportacion_Click;
            this.ewcheckboxEnviar.CheckedChanged -= EwcheckboxEnviar_CheckedChanged;
        }

        /// <summary>
        /// Radios the button fonts.
        /// </summary>
        private void RadionButtonFonts()
        {
            this.radioButtonAsientos.Font = new Font(this.radioButtonAsientos.Font, FontStyle.Regular);
            this.radioButtonFacturasEmitidas.Font = new Font(this.radioButtonFacturasEmitidas.Font, FontStyle.Regular);
            this.radioButtonFacturasRecibidas.Font = new Font(this.radioButtonFacturasRecibidas.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Handles the Click event of the radioButtonAsientos control.
        /// Abre el listado del diario de portalCli
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RadioButtonAsientos_Click(object sender, EventArgs e)
        {
            this.ewtabcontrolListados.SelectedTab = this.tabPageAsientos;

            this.RadionButtonFonts();
            this.radioButtonAsientos.Font = new Font(this.radioButtonAsientos.Font, FontStyle.Bold);

            this.OpcionesNavegacion("DIARIO");
        }

        /// <summary>
        /// Handles the Click event of the radioButtonFacturasEmitidas control.
        /// Abre el listado de iva repercutido de portalCli
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RadioButtonFacturasEmitidas_Click(object sender, EventArgs e)
        {
            this.ewtabcontrolListados.SelectedTab = this.tabPageFacturasEmitidas;

            this.RadionButtonFonts();
            this.radioButtonFacturasEmitidas.Font = new Font(this.radioButtonAsientos.Font, FontStyle.Bold);

            this.OpcionesNavegacion("IVAREPERCUTIDO");
        }

        /// <summary>
        /// Handles the Click event of the radioButtonFacturasRecibidas control.
        /// Abre el listado de iva soportado de portalCli
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RadioButtonFacturasRecibidas_Click(object sender, EventArgs e)
        {
            this.ewtabcontrolListados.SelectedTab = this.tabPageFacturasRecibidas;

            this.RadionButtonFonts();
            this.radioButtonFacturasRecibidas.Font = new Font(this.radioButtonAsientos.Font, FontStyle.Bold);

            this.OpcionesNavegacion("IVASOPORTADO");

        }

        private void OpcionesNavegacion(string tcPantalla)
        {
            // Asignarle los datos del listado que se toca en modo informativo para poder navegar al asiento
            ListadoDiarioPortalCli loListadoDiario = this._oProceso._Listados.Where(r => r._Pantalla == tcPantalla).AsEnumerable().FirstOrDefault();
            if (loListadoDiario != null)
            {
                this.ewbuttonVerAsiento._Listado = loListadoDiario._Listado;
            }

            // The navigation click uses this value to choose the grid and the column that holds
            // the entry number.
            this._cPantalla = tcPantalla;
            // Si debe visualizarse la leyenda, configurarla.
            this.ConfiguracionLeyenda(tcPantalla);
        }

        /// <summary>
        /// Configuracions the leyenda.
        /// Solo aplica a los asientos que son facturas o IVA sin vincular entre los programas portalcli y Sage 50.
        /// </summary>
        /// <param name="tcPantalla">The tc pantalla.</param>
        private void ConfiguracionLeyenda(string tcPantalla)
        {
            string lcTexto = string.Empty;

            // The tax label is read from a global variable and trimmed, so the legend text follows
            // whatever name that variable holds.
            string lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();

            bool lbVisible = true;

            switch (tcPantalla)
            {
                case "DIARIO":
                    lcTexto = "Asiento de factura emitida sin información de " + lcIva;
                    break;
                case "IVAREPERCUTIDO":
                    lcTexto = "Registro de " + lcIva + " de factura sin asiento";
                    break;
                // Any screen other than the journal or issued invoices hides the legend panel and
                // its label. This includes "IVASOPORTADO".
                default:
                    lbVisible = false;
                    lcTexto = string.Empty;
                    break;
            }

            this.ewPanelAsientosSinRelacion.Visible = lbVisible;
            this.ewlblAsientoSinRelacion.Visible = lbVisible;
            this.ewlblAsientoSinRelacion.Text = lcTexto;
        }

        /// <summary>
        /// Handles the Click event of the ewbuttonNavegarAsiento control.
        /// Navega hasta el asiento del grid seleccionado. Funciona para todos Asientos, Facturas emitidas y recibidas
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EwbuttonNavegarAsiento_Click(object sender, EventArgs e)
        {
            DataGridViewCell loCelda = null;

            // The invoice grids hold the entry number in "numero". The journal grid, handled in
            // the default case, holds it in "asiento".
            string lcCampoAsiento = "numero";

            switch (this._cPantalla)
            {
                case "IVAREPERCUTIDO":
                    loCelda = this.gridViewListFacturasEmitidas.CurrentCell;
                    break;
                case "IVASOPORTADO":
                    loCelda = this.gridViewListFacturasRecibidas.CurrentCell;
                    break;
                // Any unknown screen value falls back to the journal grid.
                default:
                    loCelda = this.gridViewListAsientos.CurrentCell;
                    lcCampoAsiento = "asiento";
                    break;
            }

            // CurrentCell is null when the grid has no rows or no selection. In that case the
            // click does nothing.
            if (loCelda != null)
            {
                // This assumes the grid rows are bound through a DataView. Convert.ToInt32 throws
                // if the column holds DBNull or a value that is not numeric.
                DataRow laFila = ((DataRowView)loCelda.OwningRow.DataBoundItem).Row;
                Int32 liNumeroAst = Convert.ToInt32(laFila[lcCampoAsiento]);

                this._oProceso._NavegarAsiento(liNumeroAst);
            }
        }

        /// <summary>
        /// Abre el explorador de archivos donde se exportan los archivos del portalcli
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwbuttonRutaExportacion_Click(object sender, EventArgs e)
        {
            // Passing a folder path to Process.Start opens it in the Windows shell file browser.
            Process.Start(this._oProceso._RutaExportacion);
        }

        /// <summary>
        /// Evento checkbox de enviar al servidor.
        /// Comprueba si el Sage Despacho de la empresa tiene acceso para exportar.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwcheckboxEnviar_CheckedChanged(object sender, EventArgs e)
        {
            // When validation fails, the box is forced back to unchecked. The handlers are
            // detached first, so this change does not call the handler again. Validation also runs
            // when the user unchecks the box.
            if (!this._oProceso._ValidExport(true))
            {
                // Detaching every handler here also removes the radio button and button handlers.
                // SuscripcionEventos below restores them.
                this.CancelarSuscripcionEventos();
                this.ewcheckboxEnviar.Checked = false;
                this.SuscripcionEventos();
            }
        }
        #endregion

        #region Listados

        /// <summary>
        /// Refreshes the listados.
        /// </summary>
        /// <returns>Boolean</returns>
        private Boolean RefreshListados()
        {
            // Listings with any screen value other than the three handled here are ignored. A grid
            // whose screen has no listing keeps its previous data.
            foreach (ListadoDiarioPortalCli loListadoDiario in this._oProceso._Listados)
            {
                switch (loListadoDiario._Pantalla)
                {
                    case "DIARIO":
                        this.AsignarListadoGrid(this.gridViewListAsientos, loListadoDiario);
                        break;

                    case "IVAREPERCUTIDO":
                        this.AsignarListadoGrid(this.gridViewListFacturasEmitidas, loListadoDiario);
                        break;

                    case "IVASOPORTADO":
                        this.AsignarListadoGrid(this.gridViewListFacturasRecibidas, loListadoDiario);
                        break;
                }
            }

            return true;
        }

        /// <summary>
        ///  Cargar el datasource del grid con el listado pasado por parametro.
        /// </summary>
        /// <param name="togridViewList"></param>
        /// <param name="toListadoDiarioPortalCli"></param>
        private void AsignarListadoGrid(gridViewList togridViewList, ListadoDiarioPortalCli toListadoDiarioPortalCli)
        {
            togridViewList._Listado = toListadoDiarioPortalCli._Listado;

            // The columns are inspected after the refresh, so the width and visibility checks
            // below apply to the columns produced by the new listing.
            togridViewList._RefreshData(true);

            // Ajustar el ancho de las columnas del grid   
            togridViewList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            foreach (DataGridViewColumn lcol in togridViewList.Columns)
            {
                // Visible columns 10 pixels wide or narrower are hidden. For example, a column
                // with Width 5 disappears, while one with Width 11 stays.
                if (lcol.Width <= 10 && lcol.Visible)
                    lcol.Visible = false;
            }

            // The "_ids50" and "bold" columns are hidden whenever the listing includes them,
            // whatever their width.
            if (togridViewList.Columns.Contains("_ids50"))
            {
                togridViewList.Columns["_ids50"].Visible = false;
            }
            if (togridViewList.Columns.Contains("bold"))
            {
                togridViewList.Columns["bold"].Visible = false;
            }

            togridViewList.Refresh();

        }
        #endregion Listados

        #region Overrides

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.HandleCreated" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data. </param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The red "ENVÍO PRE" label appears only when the environment is not production. This
            // check runs once, when the handle is created.
            if (PORTALCLI._CfgPortalCli._Alvilia._Entorno() != eEntornos.Production)
            {
                this.ewlabelEntorno.Visible = true;
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Handlers are detached on dispose so the child controls stop calling into this
                // control.
                this.CancelarSuscripcionEventos();

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Overrides

    }
}
