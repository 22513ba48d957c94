/*
 * Runs after a btBorrarDatosContabilizacion click on the frmImpAlb form. Only when the VeriFactu
 * certification system is configured and active does it empty two fields in the current document's
 * FACTUCERT add-on data, rebind the agreements control if it exists, and set vaciadoCamposManual.
 */
namespace gardenix.factucert.Visual.Forms
{
    using gardenix.factucert.Visual.UserControls;
    using System;
    using System.Windows.Forms;
    using brinoria.docsven;
    using brinoria.docventatpv;
    using global::gardenix.factucert.Negocio.Clases;

    public partial class frmImpAlbFactuCert
    {
        private void btBorrarDatosContabilizacion_OnClickAfter(object sender, EventArgs e)
        {

            #region Comprobación inicial

            var _sistemaCertificacionVeriFactu = (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu);
            // Returns unless the config exists, has _SistemaCertificacionVeriFactu set and has
            // _Activar true.
            if (!_sistemaCertificacionVeriFactu || (_sistemaCertificacionVeriFactu && !FACTUCERT._FactuCertConfig._Activar))
            {
                return;
            }

            // Typed as dynamic, so the add-on members below are resolved at run time.
            dynamic _doc = ((frmImpAlb)_oForm)._GetDocumento;

            if (_doc == null)
            {
                return;
            }

            #endregion

            DatosAdicionalesFacturarAlbaran _datosAdicionales = null;

            #region controles de albarán

            // The add-on property name depends on the document type; any other type leaves
            // _datosAdicionales null and nothing is cleared.
            if (_doc is obveVanTPV)
            {
                _datosAdicionales = _doc._Addons["FACTUCERT"]._DatosAdicionalesFactura;
            }
            else if (_doc is obveVanFRA)
            {
                _datosAdicionales = _doc._Addons["FACTUCERT"]._DatosAdicionales;
            }

            if (_datosAdicionales != null)
            {
                _datosAdicionales._ModAutoriz = "";
                _datosAdicionales._ModAutorif = "";
            }


            #endregion

            #region controles de Acuerdos


            // The control is looked up by name; if it is not found, no rebinding happens.
            var _CtrlAcuerdosFacturaVeriFactu = _oForm._FindControl("usrCtrAcuerdosFacturaVerifactu");
            if (_CtrlAcuerdosFacturaVeriFactu != null)
            {
                ((DatosAcuerdosFacturaVeriFactu)_CtrlAcuerdosFacturaVeriFactu)._Binding();
            }

            #endregion

            vaciadoCamposManual = true;



        }

    }
}
