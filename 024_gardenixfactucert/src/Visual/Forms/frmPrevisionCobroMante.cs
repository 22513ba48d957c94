/*
 * Presets the series letter of the collection-forecast form's invoice field to the configured
 * non-certifiable series. _Init finds the txtFactura control, applies the letter once, then hooks
 * the control's VisibleChanged event so the letter is applied again each time the field becomes
 * visible. The letter is set only while the invoice number is empty, so a number already entered
 * keeps its series. The finalizer detaches the handler and clears the field.
 */
using System.Windows.Forms;
using brinoria.docsven.UserControls;
using brinoria.functions;
using brinoria.interficies;
using System;

namespace gardenix.factucert.Visual.Forms
{
    public class frmPrevisionCobroMante : frmBaseFactuCert
    {
        #region Atributos
        private txtFacturaDoc _otxtFacturaDoc;
        #endregion

        #region Constructores
        public frmPrevisionCobroMante(IFormBase _toFormBase) : base(_toFormBase) { }

        #endregion 

        ~frmPrevisionCobroMante()
        {
            this.CancelarSubscripcionEventos();
        }

        public override void _Init()
        {
            this.BuscarControlFactura();
            this.AsignarSerieNoCertificable();
            this.SubscripcionEventos();

        }
      
        #region Metodos

        private void BuscarControlFactura()
        {          
            // If no control named txtFactura of type txtFacturaDoc exists, _otxtFacturaDoc stays
            // null and every later step does nothing.
            Control _oControlFactura = this._FindControl("txtFactura");
            if (_oControlFactura != null && _oControlFactura is txtFacturaDoc)
            {
                var _ofactura = _oControlFactura as txtFacturaDoc;
                this._otxtFacturaDoc = _ofactura;             
            }
        }

        private void txtFacturaDoc_VisibleChanged(object sender, EventArgs e)
        {
            if(sender is txtFacturaDoc  && ((txtFacturaDoc)sender).Visible)
            {
                this.AsignarSerieNoCertificable();
            }
        }

        /// <summary>
        /// Asigna la serie de parametros
        /// </summary>
        private void AsignarSerieNoCertificable()
        {
            if (_otxtFacturaDoc == null) return;

            // Skipped when no _Letra_Nc is configured.
            if (!String.IsNullOrWhiteSpace(FACTUCERT._FactuCertConfig._Letra_Nc) && String.IsNullOrWhiteSpace(this._otxtFacturaDoc._Numero))
                _otxtFacturaDoc._LetraDefecto(FACTUCERT._FactuCertConfig._Letra_Nc);
        }

        #endregion Metodos

        #region Subscripcion eventos

        private void CancelarSubscripcionEventos()
        {
            if (this._otxtFacturaDoc != null)
            {              
                // Removing a newly built delegate works because delegates with the same target and
                // method compare equal.
                this._otxtFacturaDoc.VisibleChanged -= new System.EventHandler(this.txtFacturaDoc_VisibleChanged);
                this._otxtFacturaDoc = null;
            }
                  
        }

        private void SubscripcionEventos()
        {
            if (this._otxtFacturaDoc != null)
                this._otxtFacturaDoc.VisibleChanged += new System.EventHandler(this.txtFacturaDoc_VisibleChanged);
        }
        #endregion

    }
}
