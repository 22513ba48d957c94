/*
 * Makes the wrapped form invisible and closes it as soon as it is shown, unless its document's
 * series letter is blank, FACTUCERT.SerieNoCertificada reports true for that letter, or the
 * document's extension reports it already certified. _Init decides this once. The VisibleChanged
 * handler then closes the form. Both document lookups read the form late-bound and treat any
 * exception as "no data".
 */
using System;
using brinoria.interficies;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Visual.Forms
{
    public class frmFintechAsistenteFactuCert : frmBaseFactuCert
    {

        #region Constructor

        /// Constructor de la clase
        public frmFintechAsistenteFactuCert(IFormBase _toFormBase) :
                                                        base(_toFormBase) { }
        #endregion

        #region Funciones y/o Procedimientos Públicos

        /// <summary>
        /// Inicializa la clase
        /// </summary>
        public override void _Init()
        {
            string sLetraSerie = ObtenerSerie();

            if (string.IsNullOrWhiteSpace(sLetraSerie))
                return;

            // This check runs only for a non-blank letter; a true result leaves the form as it is.
            if (gardenix.factucert.FACTUCERT.SerieNoCertificada(sLetraSerie))
                return;

            if (FacturaCertificada())
                return;

            ((brinoria.formul.FormBase)(object)_oForm).Opacity = 0;

            ((brinoria.formul.FormBase)(object)_oForm).VisibleChanged += Ticketbai_VisibleChanged;
        }

        #endregion

        #region Funciones y/o Procedimientos Privados

        private void Ticketbai_VisibleChanged(object sender, EventArgs e)
        {
            var oForm = (brinoria.formul.FormBase)sender;

            // VisibleChanged also fires when the form hides, including during the Close below, so
            // only a live, visible form is closed.
            if (oForm.IsDisposed || oForm.Disposing || !oForm.Visible)
                return;

            oForm.Close();
        }

        /// <summary>
        /// Obtiene la letra de la serie del documento
        /// </summary>
        private string ObtenerSerie()
        {
            string sLetra = "";

            try
            {
                // If the form lacks _Documento or _Letra, or _Letra is not a string, the exception
                // is caught and "" is returned, which makes _Init exit early.
                dynamic dDocumento = _oForm;

                if (dDocumento._Documento != null)
                    sLetra = (string)dDocumento._Documento._Letra;
            }
            catch (Exception ex)
            {
                string sError = ex.Message;
            }

            return sLetra;
        }

        /// <summary>
        /// Comprueba si el documento tiene factura certificada
        /// </summary>
        private bool FacturaCertificada()
        {
            bool bRetorno = false;

            try
            {
                dynamic dDocumento = _oForm;

                if (dDocumento._Documento != null)
                {
                    // A null document, a null extension or any thrown exception leaves the result
                    // false, so _Init goes on to hide the form.
                    IExtensionBase _ExtensionDocumento = FunctionsFactuCert._ExtensionBaseDocumento(dDocumento._Documento);

                    if (_ExtensionDocumento != null)
                        bRetorno = _ExtensionDocumento._IsFacturaCERTIFICADA();
                }
            }
            catch (Exception ex)
            {
                string sError = ex.Message;
            }

            return bRetorno;
        }

        #endregion
    }
}
