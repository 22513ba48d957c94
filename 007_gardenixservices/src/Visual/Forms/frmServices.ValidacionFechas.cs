/*
 * Each date field's Validated handler enables its paired time field and moves focus to it, but
 * only when the form's state is HayDocumento and the service's date and completion flag allow it.
 * The remaining members open a client information dialog or a named listing, and override the base
 * constructor to store the document as a Services object and bind the form.
 */
using System;
using brinoria.objetos;
using brinoria.formul;
using brinoria.formul.Forms;
using gardenix.services.Negocio.Documentos;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {
        private void txtFecha_Validated(object sender, EventArgs e)
        {
            // lbEstado is true for every state except HayDocumento (as _Bloquear_Controles locks),
            // so each time field can be enabled only while a service is shown or edited.
            bool lbEstado = _EstadoDocumento != EstadosDocumento.HayDocumento;
            // The time can be typed only for an unfinished service with a date. For example, in
            // HayDocumento with _Acabado false and _Fecha set, the field is enabled and focused.
            txtHora.Enabled = !lbEstado && !services._Acabado && services._Fecha != null;
            if (txtHora.Enabled) txtHora.Focus();
        }

        private void ewdatetimeFech_Garan_Validated(object sender, EventArgs e)
        {
            bool lbEstado = _EstadoDocumento != EstadosDocumento.HayDocumento;
            // Unlike the other time fields, the guarantee time ignores _Acabado and needs only the
            // guarantee date.
            ewdatetimeHora_Garan.Enabled = !lbEstado && services._FechaGarantia.HasValue;
            if (ewdatetimeHora_Garan.Enabled) ewdatetimeHora_Garan.Focus();
        }

        private void ewdatetimeFech_Out_Validated(object sender, EventArgs e)
        {
            bool lbEstado = _EstadoDocumento != EstadosDocumento.HayDocumento;
            ewdatetimeHora_Out.Enabled = !lbEstado && !services._Acabado && services._FechaSalida.HasValue;
            if (ewdatetimeHora_Out.Enabled) ewdatetimeHora_Out.Focus();
        }

        private void ewdatetimeFech_End_Validated(object sender, EventArgs e)
        {
            bool lbEstado = _EstadoDocumento != EstadosDocumento.HayDocumento;
            // This is the reverse of the other rules: the end time opens only once the service is
            // finished and has an end date.
            ewdatetimeHora_End.Enabled = !lbEstado && services._Acabado && services._FechaTerminado.HasValue;
            if (ewdatetimeHora_End.Enabled) ewdatetimeHora_End.Focus();
        }

        private void ewFechaPrevista_Validated(object sender, EventArgs e)
        {
            bool lbEstado = _EstadoDocumento != EstadosDocumento.HayDocumento;
            ewHoraPrevista.Enabled = !lbEstado && !services._Acabado && services._FechaPrevista.HasValue;
            if (ewHoraPrevista.Enabled) ewHoraPrevista.Focus();
        }

        private void ShowInfoCliente()
        {
            // A missing document or an empty client code shows no dialog.
            if (!string.IsNullOrEmpty(_Documento?._Cliente))
            {
                new brinoria.serie.Forms.frmInformacionCliente(new brinoria.cliente.Cliente(_Documento._Cliente))._ShowDialog();
            }
        }

        private void ShowListado(string tcNombreListado)
        {
            new FormListado(tcNombreListado)._Show();
        }

        protected override void _Constructor_Base(dynamic toDocumento)
        {
            _ewMante = toDocumento;
            // The cast throws InvalidCastException if the document is not a Services object.
            base._Constructor_Base((Services)toDocumento);
            services = (Services)_ewMante;
            // Binding runs only after services has been set from _ewMante.
            _Binding();
            ewbuttonEnviarMail.Image = brinoria.images.Properties.Resources.email;
            ewBtEtiquetas.Image = brinoria.images.Properties.Resources.label_36;
        }
    }
}
