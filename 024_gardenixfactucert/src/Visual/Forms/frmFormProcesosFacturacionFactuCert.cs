/*
 * When certified invoicing is active and the host form is a FormListado, these methods rewrite two
 * known warning messages before the listing shows them. _Init looks up the ewtipofacturacrear
 * combo, keeps the FormListado and subscribes to its onMessageBoxBefore event, and Dispose removes
 * that handler. The handler edits the message passed by ref only when the combo's selected item
 * parses to TipoDocCrearFactura.Certificada and the text starts with one of two fixed warnings.
 */
using gardenix.factucert.Negocio.Enums;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;
using brinoria.formul;

namespace gardenix.factucert.Visual.Forms
{
    public class frmFormProcesosFacturacionFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Set only when the host form is a FormListado. Dispose clears it after unsubscribing.
        /// </summary>
        private FormListado _oFormListado;
        /// <summary>
        /// Can stay null if the control is not found. The handler tries the lookup again before
        /// each message.
        /// </summary>
        private ewcombobox _oewtipofacturacrear;

        public frmFormProcesosFacturacionFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }

        public override void _Init()
        {
            // No realizamos nada más si la activación de la facturación certificada no está activada.
            if (!FACTUCERT._FactuCertConfig._Activar)
            {
                return;
            }

            if (_oForm is FormListado)
            {
                FindControls();
                _oFormListado = (FormListado)_oForm;
                this.SuscripcionEventosListados();
            }
        }

        private void FindControls()
        {
            var oewtipofacturacrear = this._FindControl("ewtipofacturacrear");
            if(oewtipofacturacrear != null && oewtipofacturacrear is ewcombobox)
            {
                _oewtipofacturacrear = (ewcombobox)oewtipofacturacrear;
            }
        }

        private void FormListado_onMessageBoxBefore(ref MessageBoxParam toParam)
        {
            if (string.IsNullOrWhiteSpace(toParam._Mensaje))
            {
                return;
            }

            // Retries the lookup in case the combo did not exist yet when _Init ran.
            if(_oewtipofacturacrear == null)
            {
                this.FindControls();
            }

            if (_oewtipofacturacrear == null || _oewtipofacturacrear.SelectedItem == null)
            {
                return;
            }

            var sTipoCrearDocumento = _oewtipofacturacrear.SelectedItem.ToString();
            TipoDocCrearFactura oTipoCrearDocuemnto = TipoDocCrearFactura.NoCertificada; //Valor por defecto
            // TryParse overwrites the initial value. It is case-sensitive, so "Certificada"
            // matches but "certificada" fails, and a failure leaves the enum's zero value.
            Enum.TryParse<TipoDocCrearFactura>(sTipoCrearDocumento, out oTipoCrearDocuemnto);

            if(oTipoCrearDocuemnto == TipoDocCrearFactura.Certificada)
            {
                string tsMensajeFechaHasta = "La fecha hasta de albaranes en el filtro es superior a la fecha indicada en opciones.";
                string tsMensajeTodasLasFechas = "Se han seleccionado en el filtro todas las fechas de albaranes, puede que alguna de ellas sea superior a la fecha indicada en opciones.";
                string sMensajeAModificar = string.Empty;

                // StartsWith lets messages that carry extra text after a known warning still
                // match.
                if (toParam._Mensaje.StartsWith(tsMensajeFechaHasta))
                {
                    sMensajeAModificar = tsMensajeFechaHasta;
                }
                else if (toParam._Mensaje.StartsWith(tsMensajeTodasLasFechas))
                {
                    sMensajeAModificar = tsMensajeTodasLasFechas;
                }

                if (!string.IsNullOrWhiteSpace(sMensajeAModificar))
                {
                    // The rebuilt message keeps only the matched warning, then adds a blank line,
                    // the draft note and the question. Any original text after the warning is
                    // dropped.
                    toParam._Mensaje = sMensajeAModificar + Environment.NewLine + Environment.NewLine +
                    "Las facturas con fecha de operación superior a su fecha factura se crearán en modo borrador." + Environment.NewLine + Environment.NewLine +
                    "¿Desea continuar?";

                    return;
                }
            }
        }

        private void SuscripcionEventosListados()
        {
            // No handler is attached without a listing, and CancelarSuscripcionEventosListados
            // checks the same condition, so the two stay paired.
            if (_oFormListado._Listado == null)
            {
                return;
            }

            //Nos subscribimos al evento onMessageBoxBefore de los listados para modificar los mensajes antes de mostrar el MessageBox
            this._oFormListado.onMessageBoxBefore += FormListado_onMessageBoxBefore;
        }

        private void CancelarSuscripcionEventosListados()
        {
            if (_oFormListado == null || _oFormListado._Listado == null)
            {
                return;
            }

            //Cancelamos la suscripción al evento onMessageBoxBefore de los listados
            this._oFormListado.onMessageBoxBefore -= FormListado_onMessageBoxBefore;
        }

        public override void Dispose()
        {
            // Unsubscribes before clearing the field, because the unsubscribe step needs
            // _oFormListado.
            CancelarSuscripcionEventosListados();
            _oFormListado = null;
            base.Dispose();
        }
    }
}
