/*
 * Shows the first step of a migration wizard: explanatory paragraphs above a read-only grid with
 * the communication state of branches. The constructor only adjusts grid behaviour; nothing is
 * bound until Negocio is assigned. Assigning it binds the grid to ObtenerDatosEstado and rewrites
 * the five paragraphs, depending on whether EsCentral reports the central group or a branch.
 */
using gardenix.offline.Negocio.Clases;
using System;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public partial class AsistenteMigracionPaso1: UserControl
    {
        private AsistenteOffMigracionBU _oNegocio;
        public AsistenteOffMigracionBU Negocio
        {
            get => _oNegocio;
            set
            {
                // Every assignment rebinds and rewrites the texts. Assigning null returns early in
                // AjustesSegunNegocio, so the previous grid data and label texts stay on screen.
                _oNegocio = value;
                AjustesSegunNegocio();
            }
        }

        public AsistenteMigracionPaso1()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it changes settings on gridSucursales, which
            // the designer code creates first.
            ConfigurarGrid();
        }

        private void ConfigurarGrid()
        {
            this.gridSucursales.Refresh();
            // Without this, binding would add a column for every property of the data source. With
            // it, only the designer columns appear, filled through their DataPropertyName values
            // such as CODIGO and NOMBRE.
            this.gridSucursales.AutoGenerateColumns = false;
            this.gridSucursales.RowHeadersVisible = false;
            this.gridSucursales.AllowUserToAddRows = false;
            this.gridSucursales.AllowUserToDeleteRows = false;
            this.gridSucursales.BorderStyle = BorderStyle.Fixed3D;
            this.gridSucursales.AllowUserToResizeRows = false;
            this.gridSucursales.AllowUserToResizeColumns = true;
            this.gridSucursales.AllowUserToOrderColumns = false;
            this.gridSucursales.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSucursales.ScrollBars = ScrollBars.Vertical;
            this.gridSucursales.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.gridSucursales.MultiSelect = false;
        }

        private void AjustesSegunNegocio()
        {
            if (Negocio == null) return;
            // ObtenerDatosEstado is called here and again in the branch case of
            // DefinirTextosSegunConfiguracion, so it runs twice per assignment in that case.
            this.gridSucursales.DataSource = Negocio.ObtenerDatosEstado();
            // The column is only hidden when the collection reports a column by that name.
            if (this.gridSucursales.Columns.Contains("CARGAINICIAL"))
            {
                this.gridSucursales.Columns["CARGAINICIAL"].Visible = false;
            }
            DefinirTextosSegunConfiguracion();
        }

        private void DefinirTextosSegunConfiguracion()
        {
            if (Negocio.EsCentral())
            {
                this.lblParrafo1.Text = "Este asistente le guiará para realizar la migración del Add-on Comunicaciones Offline en el grupo de empresa Central";
                this.lblParrafo2.Text = "Este proceso no será reversible, por lo que una vez finalizada la migración de la central realice la migración de todas las sucursales activas a la mayor brevedad posible.";
                this.lblParrafo3.Text = "En el caso que tenga datos pendientes de recibir de las sucursales podrá recibirlos desde opción Recibir datos antiguos en el menú Herramientas una vez haya realizado la migración del Add-on";
                this.lblParrafo4.Text = "Asegúrese de ejecutar este asistente en el ordenador desde el cual se ejecutan las comunicaciones con las sucursales para que se configuren correctamente las comunicaciones automáticas.";
                this.lblParrafo5.Text = "El estado de las comunicaciones con las sucursales es el siguiente:";
            }
            else
            {
                // First throws InvalidOperationException on an empty result, so branch mode needs
                // at least one state row. CODIGO and NOMBRE must be non-null before TrimEnd. For
                // example, "01  " and "Centro  " give "01 - Centro".
                var oSucursal = Negocio.ObtenerDatosEstado().First();
                var sDescripcionSucursal = oSucursal.CODIGO.TrimEnd() + " - " + oSucursal.NOMBRE.TrimEnd();
                // The newline puts the branch description on its own line under the sentence.
                this.lblParrafo1.Text = "Este asistente le guiará para realizar la migración del Add-on Comunicaciones Offline en la sucursal " + Environment.NewLine + " " + sDescripcionSucursal;
                this.lblParrafo2.Text = "Antes de realizar la migración de la sucursal asegúrese de haber realizado la migración en la central";
                this.lblParrafo3.Text = "En el caso que tenga datos pendientes de la central podrá recibirlos desde opción Recibir datos antiguos en el menú Herramientas una vez haya realizado la migración del Add-on.";
                this.lblParrafo4.Text = "Asegúrese de ejecutar este asistente en el ordenador desde el cual se ejecutan las comunicaciones con la central para que se configuren correctamente las comunicaciones automáticas.";
                this.lblParrafo5.Text = "El estado de las comunicaciones de esta sucursal es el siguiente:";
            }
        }
    }
}
