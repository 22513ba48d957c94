/*
 * Adds FactuCert-specific checks to the invoice rectification form. Initialisation finds the
 * rectification data control on the host form and passes it a cap on rectified invoices. It then
 * wires either the accept button or the type and target code boxes, depending on whether the data
 * comes from sales. On accept, a confirmation prompt can cancel the action when several invoices
 * are rectified under certain configuration values, and Dispose detaches whatever was wired.
 */
using System;
using System.Windows.Forms;
using DatosRectificativa = brinoria.contabilidad.DatosRectificativa;
using ewtxt = brinoria.txtbox;

using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.txtbox;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Handlers are attached in _Init and removed in Dispose, so any subscription added there needs
    /// a matching removal.
    /// </summary>
    public class frmSIIRectificacionesFactuCert : gardenix.factucert.Visual.Forms.frmBaseFactuCert
    {
        brinoria.botones.btDocAceptar _oAceptar;
        DatosFacturaRectificativa _oDatosFacturaRectificativa;
        ewtxt.txtSIIRectificativaTipo _oTxtTipo;
        ewtxt.txtSIIRectificativaARectificar _otxtARectificar;
        /// <summary>
        /// Read only by _Init, which copies it into the rectification data control, so changing it
        /// changes the limit that control receives.
        /// </summary>
        int _MaxFacturasRectificativas = 100;

        public frmSIIRectificacionesFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }
        public override void Dispose()
        {
            base.Dispose();
            // Each removal is guarded by a type check, which is false for null, so Dispose works
            // whether or not _Init found and wired the control.
            if (_oAceptar is brinoria.botones.btDocAceptar) _oAceptar.OnClickInvalidate -= new brinoria.objetos.ewbutton.OnClickInvalidate_Handler(btAceptar_OnClickInvalidate);
            if (_oTxtTipo is ewtxt.txtSIIRectificativaTipo)
            {
                _oTxtTipo._Codigo_Cambiado_Before_Extended -= new ewtxt.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(_oTxtTipo__Codigo_Cambiado_Before_Extended) ;
                _oTxtTipo = null;
            }
               
            if (_otxtARectificar is ewtxt.txtSIIRectificativaARectificar)
            {
                _otxtARectificar._Codigo_Cambiado_Before_Extended -= new ewtxt.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(_otxtARectificar__Codigo_Cambiado_Before_Extended);
                _otxtARectificar = null;
            }
            _oAceptar = null;
            _oDatosFacturaRectificativa = null;
        }
        /// <summary>
        /// Leaves tlCancel as it came in unless every condition below holds, in which case the
        /// user's answer sets it.
        /// </summary>
        private void btAceptar_OnClickInvalidate(brinoria.objetos.ewbutton toButton, ref bool tlCancel)
        {
            if (_oForm is Form)
            {
                // The host form is read as a frmSIIRectificaciones to reach its rectification
                // data.
                frmSIIRectificaciones _ofrmRetificacion = (frmSIIRectificaciones)_oForm;
                // All four conditions must hold: the form is editable, rectification data exists
                // with _SIIRectificar equal to 2, the configured territory is 3 and
                // _BajaPresentacion is off; otherwise no prompt appears.
                if (!(_oForm._ReadOnly) && _ofrmRetificacion._DatosRectificativa is DatosRectificativa
                    && ((DatosRectificativa)_ofrmRetificacion._DatosRectificativa)._SIIRectificar == 2
                    && FACTUCERT._FactuCertConfig._Territorio == 3
                    && !FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._BajaPresentacion)

                {
                    // tlCancel becomes true only for a No answer, and Button2 makes No the default
                    // choice, so the cautious path is preselected.
                    tlCancel = FUNCTIONS._MessageBox($"Se está trabajando con el modelo {FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo} y has entrado una factura rectificativa de varias facturas. Si utiliza el modelo {FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo} para enviar las facturas devolverá error.{Environment.NewLine}{Environment.NewLine}¿Desea continuar? ",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No, true, "") == DialogResult.No;

                }
            }

        }
        public override void _Init()
        {
            // The lookup is by control name; if the control is missing or of another type, `as`
            // yields null and nothing below is wired.
            _oDatosFacturaRectificativa = _FindControl("datosFacturaRectificativaFrm") as DatosFacturaRectificativa;
            if (_oDatosFacturaRectificativa is DatosFacturaRectificativa)
            {
                //Inicializamos el maximo numero de facturas permitidas por el territorio y modelo 
                _oDatosFacturaRectificativa._MaxFacturasRectificativas = _MaxFacturasRectificativas;
                //Comprobamos si es una venta
                if (!_oDatosFacturaRectificativa._OrigenDatosVenta())
                {
                    _oAceptar = _FindControl("btDocAceptar1") as brinoria.botones.btDocAceptar;
                    if (_oAceptar is brinoria.botones.btDocAceptar) _oAceptar.OnClickInvalidate += new brinoria.objetos.ewbutton.OnClickInvalidate_Handler(btAceptar_OnClickInvalidate);
                }

                else
                {
                    _oTxtTipo = _FindControl("txtTipo") as ewtxt.txtSIIRectificativaTipo;
                    _otxtARectificar = _FindControl("txtARectificar") as ewtxt.txtSIIRectificativaARectificar;
                    // Both boxes must be found, otherwise neither handler is attached.
                    if ((_oTxtTipo is ewtxt.txtSIIRectificativaTipo) && (_otxtARectificar is ewtxt.txtSIIRectificativaARectificar))
                    {
                        _oTxtTipo._Codigo_Cambiado_Before_Extended += new ewtxt.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this._oTxtTipo__Codigo_Cambiado_Before_Extended);
                        _otxtARectificar._Codigo_Cambiado_Before_Extended += new ewtxt.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this._otxtARectificar__Codigo_Cambiado_Before_Extended);
                    }
                }
            }
        }
        private void _otxtARectificar__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
        }

        private void _oTxtTipo__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
        }

        /// <summary>
        /// The result depends only on tcValorRecti: "2" returns true, and "-1" or any other value,
        /// including null, returns false.
        /// </summary>
        private bool _ValidaVariasFacturas(string tcValorTipo, string tcValorRecti)
        {
            // si tipo de rectificación correcto a través de facturas rectificadas o tipo de rectificación por diferencias
            //    "-1" Código correspondiente por rectificación a través de factura(s) rectificada(s), tipos R2, R3, o R4
            //    "2"  Código correspondiente por rectificación a través de diferencias (R1, R5)
           return tcValorRecti == "2"; 
        }
    }
}
