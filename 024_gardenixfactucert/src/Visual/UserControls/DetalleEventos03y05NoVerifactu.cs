/*
 * Shows, read-only, the outcome of an anomaly-detection run stored in an event: four checks, each
 * with a yes/no flag and a record count. The caller assigns the event through _Evento; when the
 * control is created, OnCreateControl fills the eight text boxes from the event's JSON Detalle and
 * then locks them. Event type "03" and type "05" are deserialized into different result classes
 * but fill the same boxes. The _oEvento field is the only state the methods share.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using gardenix.factucert.DataAccess.Dto;
using brinoria.functions;
using Newtonsoft.Json;
using CallaBex.Verifactu.Entities.ComModel.V1_0;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DetalleEventos03y05NoVerifactu : UserControl
    {
        /// <summary>
		/// Variables privadas.
		/// </summary>


		private bool _lReadOnly;

		/// <summary>
		/// Read only from OnCreateControl, so it must be assigned before the control is created;
		/// assigning it later does not refresh the boxes.
		/// </summary>
		private EventosDTO _oEvento;


		/// <summary>
		/// Propiedades publicas.
		/// </summary>


		public bool _ReadOnly
		{
			get { return _lReadOnly; }
			set { _lReadOnly = value; }
		}

		public EventosDTO _Evento
		{
			get { return _oEvento; }
			set { _oEvento = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DetalleEventos03y05NoVerifactu()
        {
            InitializeComponent();

            if (DesignMode)

                return;
        }

        /// <summary>
        /// Configurar Controles
        /// </summary>
        private void configurarControles()
        {
            // Every box is cleared first, so any early return below (no event, blank detail,
            // failed or null parse, unknown type) leaves the boxes empty instead of showing
            // designer text.
            ewtxtIntegridadHuellas.Text = "";
            ewtxtNumRegIntegridadHuellas.Text = "";
            ewtxtIntegridadFirmas.Text = "";
            ewtxtNumRegIntegridadFirmas.Text = "";
            ewtxtTrazabilidadCadena.Text = "";
            ewtxtNumRegTrazabilidadCadena.Text = "";
            ewtxtTrazabilidadFechas.Text = "";
            ewtxtNumRegTrazabilidadFechas.Text = "";

            if (_oEvento == null)
                return;

            // A Detalle that is null, empty or only whitespace counts as having no data.
            if (string.IsNullOrWhiteSpace(_oEvento.Detalle))
                return;

            // Only "03" and "05" are handled; for any other type the boxes stay empty.
            switch (_oEvento.Tipoevento)
            {
                case "03":
                    LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom LanzamientoRegfacCom;

                    try
                    {
                        // The detail is trimmed before parsing. If parsing throws, the user sees a
                        // warning, the exception is logged through Registrar_Error and the boxes
                        // stay empty.
                        LanzamientoRegfacCom = JsonConvert.DeserializeObject<LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom>(_oEvento.Detalle.Trim());
                    }
                    catch (Exception ex)
                    {
                        FUNCTIONS._MessageBox("No se ha podido decodificar el contenido de los datos propios del evento.", "Eventos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                        brinoria.db.DB.Registrar_Error(ex);
                        return;
                    }

                    // Json.NET returns null for the JSON text "null", so this case needs its own
                    // check.
                    if (LanzamientoRegfacCom == null)
                        return;

                    // The flag is turned into text and compared with "S": for example, "S" shows
                    // "Si", while "N", null or any other value shows "No".
                    ewtxtIntegridadHuellas.Text = (Convert.ToString(LanzamientoRegfacCom.RealizadoProcesoSobreIntegridadHuellasRegFacturacion) == "S" ? "Si" : "No");
                    // The count is shown as trimmed text and is not parsed as a number; a null
                    // count is shown as empty.
                    ewtxtNumRegIntegridadHuellas.Text = LanzamientoRegfacCom.NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas?.Trim() ?? "";
                    
                    ewtxtIntegridadFirmas.Text = (Convert.ToString(LanzamientoRegfacCom.RealizadoProcesoSobreIntegridadFirmasRegFacturacion) == "S" ? "Si" : "No");
                    ewtxtNumRegIntegridadFirmas.Text = LanzamientoRegfacCom.NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas?.Trim() ?? "";

                    ewtxtTrazabilidadCadena.Text = (Convert.ToString(LanzamientoRegfacCom.RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion) == "S" ? "Si" : "No");
                    ewtxtNumRegTrazabilidadCadena.Text = LanzamientoRegfacCom.NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena?.Trim() ?? "";

                    ewtxtTrazabilidadFechas.Text = (Convert.ToString(LanzamientoRegfacCom.RealizadoProcesoSobreTrazabilidadFechasRegFacturacion) == "S" ? "Si" : "No");
                    ewtxtNumRegTrazabilidadFechas.Text = LanzamientoRegfacCom.NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas?.Trim() ?? "";

                    break;

                // The mapping is the same as for "03", but the values come from the fields of the
                // event-record result.
                case "05":
                    LanzamientoProcesoDeteccionAnomaliasRegEventoCom LanzamientoRegeveCom;

                    try
                    {
                        LanzamientoRegeveCom = JsonConvert.DeserializeObject<LanzamientoProcesoDeteccionAnomaliasRegEventoCom>(_oEvento.Detalle.Trim());
                    }
                    catch (Exception ex)
                    {
                        FUNCTIONS._MessageBox("No se ha podido decodificar el contenido de los datos propios del evento.", "Eventos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                        brinoria.db.DB.Registrar_Error(ex);
                        return;
                    }

                    if (LanzamientoRegeveCom == null)
                        return;

                    ewtxtIntegridadHuellas.Text = (Convert.ToString(LanzamientoRegeveCom.RealizadoProcesoSobreIntegridadHuellasRegEvento) == "S" ? "Si" : "No");
                    ewtxtNumRegIntegridadHuellas.Text = LanzamientoRegeveCom.NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas?.Trim() ?? "";

                    ewtxtIntegridadFirmas.Text = (Convert.ToString(LanzamientoRegeveCom.RealizadoProcesoSobreIntegridadFirmasRegEvento) == "S" ? "Si" : "No");
                    ewtxtNumRegIntegridadFirmas.Text = LanzamientoRegeveCom.NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas?.Trim() ?? "";

                    ewtxtTrazabilidadCadena.Text = (Convert.ToString(LanzamientoRegeveCom.RealizadoProcesoSobreTrazabilidadCadenaRegEvento) == "S" ? "Si" : "No");
                    ewtxtNumRegTrazabilidadCadena.Text = LanzamientoRegeveCom.NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena?.Trim() ?? "";

                    ewtxtTrazabilidadFechas.Text = (Convert.ToString(LanzamientoRegeveCom.RealizadoProcesoSobreTrazabilidadFechasRegEvento) == "S" ? "Si" : "No");
                    ewtxtNumRegTrazabilidadFechas.Text = LanzamientoRegeveCom.NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas?.Trim() ?? "";

                    break;
            }
        }

        /// <summary>
        /// Establecer Estado Controles De La Pantalla.
        /// </summary>
        private void estadoControles()
        {
            // These boxes only display values. The lock is applied after they are filled.
            ewtxtIntegridadHuellas.ReadOnly = true;
            ewtxtNumRegIntegridadHuellas.ReadOnly = true;

            ewtxtIntegridadFirmas.ReadOnly = true;
            ewtxtNumRegIntegridadFirmas.ReadOnly = true;

            ewtxtTrazabilidadCadena.ReadOnly = true;
            ewtxtNumRegTrazabilidadCadena.ReadOnly = true;

            ewtxtTrazabilidadFechas.ReadOnly = true;
            ewtxtNumRegTrazabilidadFechas.ReadOnly = true;
        }


        /// <summary>
        /// On Create Control
        /// </summary>
        protected override void OnCreateControl()
        {
            // If the control is created while it is not visible, the method returns before
            // base.OnCreateControl is called, so nothing is filled.
            if (!IsDisposed && !Disposing && !Visible)

                return;

            // In the designer the method stops here and no event data is loaded.
            if (DesignMode)

                return;
            
            base.OnCreateControl();

            // Filling runs before estadoControles, so the boxes receive their values before they
            // are made read-only.
            configurarControles();

            estadoControles();
        }
    }
}
