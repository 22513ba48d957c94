/*
 * Collects the data needed to generate a service. When shown, the dialog copies a
 * DatosGenerarServicio object into its code inputs and check boxes; Accept writes them back into
 * that same object and returns OK, while Cancel returns Cancel without touching it. Load runs
 * before Shown, so the object it creates when none was passed is ready for copying. While the
 * global WL_NOCLIOBRA is false, the obra input is tied to the client: changing the client clears
 * the obra and passes it the client code, and an obra belonging to another client is rejected.
 */
using static gardenix.services.Negocio.Clases.GenerarServicio;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;

namespace gardenix.services.Visual.Forms
{
    public partial class frmGenerarServicio : FormDialog
    {

        /// <summary>
        /// Datos para generar el servicio.
        /// </summary>
        public Negocio.Clases.GenerarServicio.DatosGenerarServicio _DatosGenerarServicio;

        /// <summary>
        /// Contructor del formulario.
        /// </summary>
        public frmGenerarServicio()
        {
            InitializeComponent();
            // Handlers are wired after InitializeComponent, because the controls only exist from
            // then on.
            SuscripcionEventos();
            
        }
        /// <summary>
        /// Constructor del formulario.
        /// </summary>
        public frmGenerarServicio(DatosGenerarServicio datosgenerarservicio) : this()
        {
            // Chaining to this() builds and wires the controls first. The caller's object is then
            // kept by reference, so Accept's changes reach the caller directly.
            _DatosGenerarServicio = datosgenerarservicio;
        }

        /// <summary>
        /// Suscribirse eventos.
        /// </summary>
        void SuscripcionEventos()
        {
            this.Shown += FrmGenerarServicio_Shown;
            this.Load += FrmGenerarServicio_Load;
            txtCliente.Validated += txtCliente_Validated;
            txtObraVentas1._Codigo_Cambiado_Before_Extended += TxtObraVentas1__Codigo_Cambiado_Before_Extended;
        }

        /// <summary>
        /// Runs before the obra code changes. Setting tlOk to false refuses the candidate value.
        /// </summary>
        private void TxtObraVentas1__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("WL_NOCLIOBRA")))
            {
                string lcCodCli = "";

                // Looks up the client stored for the candidate obra code (obra table, comunes
                // database), compared trimmed.
                lcCodCli = brinoria.db.DB.SQLValor("obra", "codigo", tcValorCandidato, "cliente", "comunes").ToString().Trim();
                // A blank stored client passes, so only an obra linked to a different client is
                // refused.
                if (lcCodCli != txtCliente._Codigo && !string.IsNullOrWhiteSpace(lcCodCli))
                {
                    string lcMensaje = @"El código de obra introducido no corresponde al cliente indicado.";
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tlOk = false;
                }
            }
            else
            {
                // When WL_NOCLIOBRA is true, the obra code is cleared and the client comes from
                // the data object, not from the client input.
                txtObraVentas1._Codigo = ""; ;
                txtObraVentas1._Cliente = _DatosGenerarServicio._Cliente;
            }
        }

        private void txtCliente__Codigo_Cambiado()
        {
            // Same flag test as the obra check, so both links between client and obra switch on
            // and off together.
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("WL_NOCLIOBRA")))
            {
                // Clears the obra so one chosen for the previous client cannot stay selected.
                txtObraVentas1._Codigo = "";
                txtObraVentas1._Cliente = txtCliente._Codigo;
            }
        }

        void txtCliente_Validated(object sender, EventArgs e)
        {
        }

        
        /// <summary>
        /// Evento Load del formulario.
        /// </summary>
        void FrmGenerarServicio_Load(object sender, EventArgs e)
        {
            if (_DatosGenerarServicio == null)
            {
                _DatosGenerarServicio = new Negocio.Clases.GenerarServicio.DatosGenerarServicio();
            }

            // The obra label and input are hidden in the designer and shown only when the global
            // wl_obra is true.
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra")))
            {
                lblObra.Visible = true;
                txtObraVentas1.Visible = true;
            }
        }

        /// <summary>
        /// Evento Shown del formulario.
        /// </summary>
        void FrmGenerarServicio_Shown(object sender, EventArgs e)
        {
            txtTipoServ1._Codigo = _DatosGenerarServicio._TipoServicio;
            txtTecnicos1._Codigo = _DatosGenerarServicio._TecnicoAviso;
            txtCliente._Codigo = _DatosGenerarServicio._Cliente;
            txtArticulo1._Codigo = _DatosGenerarServicio._Articulo;
            txtObraVentas1._Codigo = _DatosGenerarServicio._Obra;
            ewcheckboxCapturarComentarios.Checked = _DatosGenerarServicio._CapturarComentarios;
            ewcheckboxVisualizarServicio.Checked = _DatosGenerarServicio._VisualizarServicio;
        }

        /// <summary>
        /// Evento Click pulsar botón Aceptar.
        /// </summary>
        void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Values are copied as they stand. Codes and check states are not checked here.
            _DatosGenerarServicio._TipoServicio = txtTipoServ1._Codigo;
            _DatosGenerarServicio._TecnicoAviso = txtTecnicos1._Codigo;
            _DatosGenerarServicio._Cliente = txtCliente._Codigo;
            _DatosGenerarServicio._Articulo = txtArticulo1._Codigo;
            _DatosGenerarServicio._Obra = txtObraVentas1._Codigo;
            _DatosGenerarServicio._CapturarComentarios = ewcheckboxCapturarComentarios.Checked;
            _DatosGenerarServicio._VisualizarServicio = ewcheckboxVisualizarServicio.Checked;

            // Setting DialogResult closes a modal dialog and returns OK to the caller of
            // ShowDialog.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Evento Click pulsar botón Cancelar.
        /// </summary>
        void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
