/*
 * Loads the form's current document and handles its in-use lock: _Desbloquear_Documento asks the
 * user, passes false to _Bloquear_Documento and reloads through _Cargar_Documento(0), while
 * _Refresh rebinds without touching the document state.
 */
using brinoria.formul;
using brinoria.objetos.UserControls;
using System.Windows.Forms;
using brinoria.functions;



namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {


        #region metodos


        #region Trato de Documento

        public void _Desbloquear_Documento()
        {

            // The prompt appears only when _EnUso is true, and it defaults to No.
            if (_oDocumento._EnUso && _MessageBox(_oDocumento._MensajeEnUso
                                            , MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                _oDocumento._Bloquear_Documento(false);
                // Passing 0 skips the _Abandonar_Documento check in _Cargar_Documento.
                _Cargar_Documento(0);
            }
            else
            {
                if (!_oDocumento._EnUso) //Se libero el bloqueo entretanto
                {
                    FUNCTIONS._MessageBox("El documento actual ya no está \"En uso\""
                                            , "Atención!"
                                            , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                }
            }
            // This runs after both branches, so the label always mirrors _EnUso.
            lbEnUso.Visible = lbEnUso.Enabled = _oDocumento._EnUso;

        }
        public void _Cargar_Documento(int _abandonar = 1)
        {

            // With the default 1 and a state other than HayDocumento, a false _Abandonar_Documento
            // result returns before anything changes.
            if (_abandonar == 1 && _EstadoDocumento != EstadosDocumento.HayDocumento && !_oDocumento._Abandonar_Documento())
            {
                return;
            }

            _EstadoDocumento = EstadosDocumento.HayDocumento;
            _Binding();

            _Bloquear_Controles();

            _Refrescar_Observaciones();
            _RefrescarLabelAlbaran();
            _SetError_OnControl("_Numero", "");
            _SetError_OnControl("_TipoServicio", "");
            _SetError_OnControl("_Cliente", "");
            _SetError_OnControl("_Serie", "");
        }


 
        #endregion Trato de Documento



        #region Trato de Controles and Binding


        /// <summary>
        /// Unlike _Cargar_Documento, this does not set _EstadoDocumento or clear field errors.
        /// </summary>
        public void _Refresh()
        {
            _Binding();
            _RefrescarLabelAlbaran();
            _Bloquear_Controles();
        }


        #endregion


        #endregion metodos
    }


}
