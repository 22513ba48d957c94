/*
 * Shows the details of one exported-period event as read-only text boxes. The caller sets _Evento
 * before the control is first created, because setup runs only once, from OnCreateControl.
 * configurarControles clears every box, then turns the event's Detalle JSON into an
 * ExportacionRegFacturacionPeriodoCom and copies its fields into the boxes. estadoControles then
 * makes every box read-only.
 */
using Newtonsoft.Json;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DetalleEvento08NoVerifactu : UserControl
    {
        private Boolean _lReadOnly = false;
        /// <summary>
        /// Event whose Detalle JSON is displayed. Set it before the control is created; later
        /// changes are not shown.
        /// </summary>
        private EventosDTO _oEvento = null;

        public Boolean _ReadOnly
        {
            set { _lReadOnly = value; }
            get { return _lReadOnly; }
        }

        public EventosDTO _Evento
        {
            set { _oEvento = value; }
            get { return _oEvento; }
        }

        /// <summary>
        /// Only builds the designer layout; the boxes are filled later, in OnCreateControl.
        /// </summary>
        public DetalleEvento08NoVerifactu()
        {
            InitializeComponent();
        }

        // Iniciar Controles.
        private void configurarControles()
        {
            // Every box is cleared first, so an early return below leaves the tab blank rather
            // than holding stale text.
            this.ewtxtFechaHoraInicio.Text = "";
            this.ewtxtFechaHoraFin.Text = "";

            this.ewtxtNifEmisorFacturaInicial.Text = "";
            this.ewtxtFacturaFacturaInicial.Text = "";
            this.ewtxtFechaExpedicionFacturaInicial.Text = "";
            this.ewtxtHuellaFacturaInicial.Text = "";

            this.ewtxtNifEmisorFacturaFinal.Text = "";
            this.ewtxtFacturaFacturaFinal.Text = "";
            this.ewtxtFechaExpedicionFacturaFinal.Text = "";
            this.ewtxtHuellaFacturaFinal.Text = "";

            this.ewtxtNumRegistrosAlta.Text = "";
            this.ewtxtCuotaTotal.Text = "";
            this.ewtxtImporteTotal.Text = "";
            this.ewtxtNumRegistrosAnulacion.Text = "";
            this.ewtxtRegistrosConservados.Text = "";

            // With no event, or a Detalle that is empty or whitespace, nothing is parsed and the
            // boxes stay empty.
            if (_oEvento == null || string.IsNullOrWhiteSpace(_oEvento.Detalle)) { return; }

            ExportacionRegFacturacionPeriodoCom oEventos = null;

            try
            {
                // Null JSON values are skipped, so those properties keep their defaults. Dates are
                // read as DateTimeOffset, which keeps the original UTC offset that the "zzz"
                // format prints below.
                var settings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DateParseHandling = DateParseHandling.DateTimeOffset,
                    DateFormatString = "dd/MM/yyyy HH:mm:ss zzz",
                    DateTimeZoneHandling = DateTimeZoneHandling.Local
                };
                // Adds the project's own converter to the settings, so it takes part in this
                // deserialization.
                settings.Converters.Add(new IDFacturaExpedidaHuellaComConverter());

                // Whitespace around the JSON is trimmed before parsing.
                oEventos = JsonConvert.DeserializeObject<ExportacionRegFacturacionPeriodoCom>(_oEvento.Detalle.Trim(), settings);
            }
            catch (Exception ex)
            {
                // If parsing fails, the user gets a message, the exception is logged, and the
                // boxes stay cleared.
                FUNCTIONS._MessageBox("No se ha podido decodificar el contenido de los datos propios del evento.", "Eventos");
                DB.Registrar_Error(ex);
                return;
            }

            //Ahora ya tenemos los datos recuperados para poder mostrarlos en esta pestaña.
            this.ewtxtFechaHoraInicio.Text = oEventos.FechaHoraHusoInicioPeriodoExport.ToString("dd/MM/yyyy HH:mm:ss zzz");
            // Prints the end of the period with its offset, using the same pattern as the start.
            this.ewtxtFechaHoraFin.Text = oEventos.FechaHoraHusoFinPeriodoExport.ToString("dd/MM/yyyy HH:mm:ss zzz");

            if (oEventos.RegistroFacturacionInicialPeriodo != null)
            {
                this.ewtxtNifEmisorFacturaInicial.Text = oEventos.RegistroFacturacionInicialPeriodo.IDEmisorFactura;
                this.ewtxtFacturaFacturaInicial.Text = oEventos.RegistroFacturacionInicialPeriodo.NumSerieFactura;
                // Every '-' becomes '/', so "a-b-c" is shown as "a/b/c".
                this.ewtxtFechaExpedicionFacturaInicial.Text = oEventos.RegistroFacturacionInicialPeriodo.FechaExpedicionFactura.Replace("-", "/");
                this.ewtxtHuellaFacturaInicial.Text = oEventos.RegistroFacturacionInicialPeriodo.Huella;
            }
            if (oEventos.RegistroFacturacionFinalPeriodo != null)
            {
                this.ewtxtNifEmisorFacturaFinal.Text = oEventos.RegistroFacturacionFinalPeriodo.IDEmisorFactura;
                this.ewtxtFacturaFacturaFinal.Text = oEventos.RegistroFacturacionFinalPeriodo.NumSerieFactura;
                this.ewtxtFechaExpedicionFacturaFinal.Text = oEventos.RegistroFacturacionFinalPeriodo.FechaExpedicionFactura.Replace("-", "/");
                this.ewtxtHuellaFacturaFinal.Text = oEventos.RegistroFacturacionFinalPeriodo.Huella;
            }
            // Counts and totals are shown as the text held in the event, with outer whitespace
            // trimmed.
            this.ewtxtNumRegistrosAlta.Text = oEventos.NumeroDeRegistrosFacturacionAltaExportados.Trim();
            this.ewtxtCuotaTotal.Text = oEventos.SumaCuotaTotalAlta.Trim();
            this.ewtxtImporteTotal.Text = oEventos.SumaImporteTotalAlta.Trim();
            this.ewtxtNumRegistrosAnulacion.Text = oEventos.NumeroDeRegistrosFacturacionAnulacionExportados.Trim();
            // Convert.ToString makes a null value "", so only an exact "S" shows "Si". "N", null
            // or any other value shows "No".
            this.ewtxtRegistrosConservados.Text = Convert.ToString(oEventos.RegistrosFacturacionExportadosDejanDeConservarse).Equals("S") ? "Si" : "No";
        }

        // Validar informacion controles.
        private void estadoControles()
        {
            // Every box is made read-only, so this tab only displays the event and never edits it.
            this.ewtxtFechaHoraInicio.ReadOnly = true;
            this.ewtxtFechaHoraFin.ReadOnly = true;

            this.ewtxtNifEmisorFacturaInicial.ReadOnly = true;
            this.ewtxtFacturaFacturaInicial.ReadOnly = true;
            this.ewtxtFechaExpedicionFacturaInicial.ReadOnly = true;
            this.ewtxtHuellaFacturaInicial.ReadOnly = true;

            this.ewtxtNifEmisorFacturaFinal.ReadOnly = true;
            this.ewtxtFacturaFacturaFinal.ReadOnly = true;
            this.ewtxtFechaExpedicionFacturaFinal.ReadOnly = true;
            this.ewtxtHuellaFacturaFinal.ReadOnly = true;

            this.ewtxtNumRegistrosAlta.ReadOnly = true;
            this.ewtxtCuotaTotal.ReadOnly = true;
            this.ewtxtImporteTotal.ReadOnly = true;
            this.ewtxtNumRegistrosAnulacion.ReadOnly = true;
            this.ewtxtRegistrosConservados.ReadOnly = true;
        }

        protected override void OnCreateControl()
        {
            // A hidden control that is neither disposed nor being disposed returns here, before
            // base handling and before setup.
            if (!IsDisposed && !Disposing && !Visible) { return; }
            // In the designer the boxes are not filled, because the event data is not available
            // there.
            if (DesignMode) { return; }
            base.OnCreateControl();
            // Fills the boxes first, then locks them.
            configurarControles();
            estadoControles();
        }

    }
}
