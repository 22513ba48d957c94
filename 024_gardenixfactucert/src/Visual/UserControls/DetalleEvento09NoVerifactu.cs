/*
 * Shows one export-period event's detail in read-only boxes. The JSON in the event's Detalle is
 * deserialized into an export record, and its dates, boundary event records and counters are
 * written into the text boxes laid out by the designer part of the class. OnCreateControl drives
 * the flow: configurarControles clears and fills the boxes, then estadoControles locks them.
 * _Evento is read only at that moment, so it must be set before the control is created.
 */
using Newtonsoft.Json;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DetalleEvento09NoVerifactu : UserControl
    {
        #region propiedades
        private bool _lReadOnly;
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set { _lReadOnly = value; }
        }

        /// <summary>
        /// Source event whose Detalle string holds the export JSON; reassigning it after creation
        /// does not refresh the boxes.
        /// </summary>
        private EventosDTO _oEvento;
        public EventosDTO _Evento
        {
            get { return _oEvento; }
            set { _oEvento = value; }
        }
        #endregion propiedades

        #region funciones
        public DetalleEvento09NoVerifactu()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Every box is blanked first, so a missing event or undecodable JSON leaves an empty form
        /// rather than values from an earlier fill.
        /// </summary>
        private void configurarControles()
        {
            this.ewtxtFechaEventoInicial.Text = "";
            this.ewtxtFechaEventoFinal.Text = "";
            this.ewtxtTipoEventoInicial.Text = "";
            this.ewtxtFechaEventoInicial.Text = "";
            this.ewtxtHuellaEventoInicial.Text = "";
            this.ewtxtTipoEventoFinal.Text = "";
            this.ewtxtFechaEventoFinal.Text = "";
            this.ewtxtHuellaEventoFinal.Text = "";
            this.ewtxtFechaEventoInicial.Text = "";
            this.ewtxtHuellaEventoInicial.Text = "";
            this.ewtxtNumEventos.Text = "";
            this.ewtxtRegConservados.Text = "";
            // Returns with all boxes empty when there is no event or Detalle is null, empty or
            // whitespace only.
            if (this._oEvento == null || String.IsNullOrWhiteSpace(this._oEvento.Detalle))
                return;

            CallaBex.Verifactu.Entities.ComModel.V1_0.ExportacionRegEventoPeriodoCom oExportacion;
            string sCodigoEvento;

            try
            {
                // Null JSON values are ignored, dates are parsed as DateTimeOffset in local time,
                // and the two converters added below are used for the types they handle.
                JsonSerializerSettings oConfiguracionJson = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DateParseHandling = DateParseHandling.DateTimeOffset,
                    DateFormatString = "dd/MM/yyyy HH:mm:ss zzz",
                    DateTimeZoneHandling = DateTimeZoneHandling.Local
                };
                oConfiguracionJson.Converters.Add(new RegEventoComConverter());
                oConfiguracionJson.Converters.Add(new TipoEventoEnumConverter());

                oExportacion = JsonConvert.DeserializeObject<CallaBex.Verifactu.Entities.ComModel.V1_0.ExportacionRegEventoPeriodoCom>(this._oEvento.Detalle.Trim(), oConfiguracionJson);
            }
            catch (Exception ex)
            {
                // On a decode failure the user gets a warning, the exception is logged, and the
                // boxes stay as cleared above.
                FUNCTIONS._MessageBox("No se ha podido decodificar el contenido de los datos propios del evento.", "Eventos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                DB.Registrar_Error(ex);
                return;
            }

            // Each timestamp is shown as day/month/year, 24-hour time and UTC offset, for example
            // ending in +01:00.
            ewtxtFechaHoraInicio.Text = oExportacion.FechaHoraHusoInicioPeriodoExport.ToString("dd/MM/yyyy HH:mm:ss zzz");
            ewtxtFechaHoraFin.Text = oExportacion.FechaHoraHusoFinPeriodoExport.ToString("dd/MM/yyyy HH:mm:ss zzz");

            sCodigoEvento = String.Empty;
            // Either boundary record may be absent; its type, date and hash boxes then stay empty.
            // The type text is the code, one space, then the description looked up for that code.
            if (oExportacion.RegistroEventoInicialPeriodo != null)
            {
                sCodigoEvento = FunctionsFactuCert._ObtenerCodigoEvento(oExportacion.RegistroEventoInicialPeriodo.TipoEvento);
                ewtxtTipoEventoInicial.Text = sCodigoEvento + " " + FunctionsFactuCert._ObtenerDescripcionEventoNoVerifactu(sCodigoEvento);
                ewtxtFechaEventoInicial.Text = oExportacion.RegistroEventoInicialPeriodo.FechaHoraHusoEvento.ToString("dd/MM/yyyy HH:mm:ss zzz");
                ewtxtHuellaEventoInicial.Text = oExportacion.RegistroEventoInicialPeriodo.HuellaEvento;
            }
            if (oExportacion.RegistroEventoFinalPeriodo != null)
            {
                sCodigoEvento = FunctionsFactuCert._ObtenerCodigoEvento(oExportacion.RegistroEventoFinalPeriodo.TipoEvento);
                ewtxtTipoEventoFinal.Text = sCodigoEvento + " " + FunctionsFactuCert._ObtenerDescripcionEventoNoVerifactu(sCodigoEvento);
                ewtxtFechaEventoFinal.Text = oExportacion.RegistroEventoFinalPeriodo.FechaHoraHusoEvento.ToString("dd/MM/yyyy HH:mm:ss zzz");
                ewtxtHuellaEventoFinal.Text = oExportacion.RegistroEventoFinalPeriodo.HuellaEvento;
            }

            ewtxtNumEventos.Text = oExportacion.NumeroDeRegEventoExportados.Trim();
            // The flag is stringified and only an exact "S" shows "Si"; any other value, including
            // null, shows "No".
            ewtxtRegConservados.Text = (Convert.ToString(oExportacion.RegEventoExportadosDejanDeConservarse) == "S" ? "Si" : "No");
        }

        /// <summary>
        /// Sets every data box read-only without checking _ReadOnly, so the form is never editable.
        /// </summary>
        private void estadoControles()
        {
            this.ewtxtFechaHoraInicio.ReadOnly = true;
            this.ewtxtFechaHoraFin.ReadOnly = true;
            this.ewtxtTipoEventoInicial.ReadOnly = true;
            this.ewtxtFechaEventoInicial.ReadOnly = true;
            this.ewtxtHuellaEventoInicial.ReadOnly = true;
            this.ewtxtTipoEventoFinal.ReadOnly = true;
            this.ewtxtFechaEventoFinal.ReadOnly = true;
            this.ewtxtHuellaEventoFinal.ReadOnly = true;
            this.ewtxtFechaEventoInicial.ReadOnly = true;
            this.ewtxtHuellaEventoInicial.ReadOnly = true;
            this.ewtxtNumEventos.ReadOnly = true;
            this.ewtxtRegConservados.ReadOnly = true;
        }
        #endregion funciones

        #region eventos

        /// <summary>
        /// A live control that is not visible returns before the base call and is neither filled
        /// nor locked; in design mode nothing runs. Otherwise the base runs first, then filling,
        /// then locking.
        /// </summary>
        protected override void OnCreateControl()
        {
            if (!this.IsDisposed && !this.Disposing && !this.Visible)
                return;
            if (this.DesignMode)
                return; //Si está en tiempo de diseño no hace nada dejar así

            // IMPORTANTE: para cara vez q se cree el control, este debe de llamar al base del OnCrateControl
            base.OnCreateControl();
            this.configurarControles();
            this.estadoControles();
        }
        #endregion
    }
}
