/*
 * Dialog that shows an ExportacionPortalcli process in a UserExportacion control filling the form,
 * and runs the export from its accept button. The constructor that takes the process keeps the
 * form transparent, stores the process and wires the button. OnShown then fills the control and
 * makes the form visible, so the first visible paint already shows the data. Clicking accept
 * exports without closing the form, and disposal unwires the handler.
 */
using System;
using System.Windows.Forms;
using gardenix.portalcli.Visual.UserControls;
using gardenix.portalcli.Negocio.Listados;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace gardenix.portalcli.Visual.Forms
{
    public partial class FormExportacion : FormDialog
    {
        #region Atributos
        private ExportacionPortalcli _oProceso;
        #endregion

        #region Constructores
        /// <summary>
        /// Without a process nothing is hidden, stored or subscribed, and OnShown passes null to
        /// the control's _Refresh.
        /// </summary>
        public FormExportacion()
        {
            InitializeComponent();
        }

        public FormExportacion(ExportacionPortalcli toProceso)
        {
            InitializeComponent();
            if ( !DesignMode )
            {
                Opacity = 0;
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;
                _oProceso = toProceso;
                SuscripcionEventos();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if ( !DesignMode )
            {
                userExportacion._Refresh(_oProceso);
                userExportacion.BackColor = BackColor;
                Opacity = 1;
            }
        }
        #endregion
        
        #region Metodos Internos
        /// <summary>
        /// Cambia los captions del formulario en el caso de que se hayan exportado datos.
        /// </summary>
        protected internal void _AsientosExportados()
        {
            btDocCancelar1.Text = "&Salir";
        }


        #endregion


        #region Ouput

        private void ExportarListadoExcel_Click(object sender, EventArgs e)
        {
            userExportacion._Export();
            // Resetting the result to None keeps a modal dialog open after exporting, whatever
            // result the button assigned.
            DialogResult = DialogResult.None;
        }

        #endregion

        #region Suscripcion de eventos

        private void SuscripcionEventos()
        {
            btDocAceptar1.Click += ExportarListadoExcel_Click;
        }

        private void CancelarSuscripcionEventos()
        {
            btDocAceptar1.Click -= ExportarListadoExcel_Click;
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler added by the process constructor, only on explicit disposal.
                CancelarSuscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

    }
}
