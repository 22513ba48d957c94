/*
 * Puts the mandate form into query-only mode when the FactuCert add-on is active and the form's
 * document is flagged read-only.
 */
using System;
using brinoria.interficies;
using brinoria.formul.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmMandatoDocFactuCert : frmBaseFactuCert
    {
        //Constructor
        public frmMandatoDocFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }

        public override void _Init()
        {
            SoloLectura();
        }
      
        #region Metodos

        /// <summary>
        /// Mandato en modo consulta si se recibe un documento de solo lectura
        /// </summary>
        private void SoloLectura()
        {
            // While the add-on is disabled, nothing changes and the form keeps its normal edit
            // mode.
            if (!FACTUCERT._FactuCertConfig._Activar)
                return;

            try
            {
                // The cast assumes the hosted form is a frmMandatoDoc; any exception here or below
                // is caught, and the mode is left as it was.
                frmMandatoDoc _oFormMandato = (frmMandatoDoc)this._oForm;
                var _oFactu = _oFormMandato._Documento;

                if (_oFactu != null && _oFactu._Solo_Lectura)
                {
                    _oFormMandato._ModoConsulta = true;
                }
            }
            catch (Exception ex)
            {
                string _Error = ex.Message;
            }
        }

        #endregion Metodos
    }
}
