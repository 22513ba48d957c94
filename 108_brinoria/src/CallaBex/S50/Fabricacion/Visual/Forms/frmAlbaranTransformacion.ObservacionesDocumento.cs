using brinoria.formul.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : brinoria.formul.FormBaseDocumento
    {
        protected override void _Observaciones_Documento()
        {
            bool permiso = false;
            if (_oDocumento == null)
                return;

            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _oDocumento._Mostrar_Mensaje_Aviso("Para poder continuar debe haber un documento en pantalla.");
                return;
            }

            permiso = _oDocumento._EnUso || _ReadOnly;

            using (frmObserv frm = new frmObserv(permiso))
            {
                frm._Text = _oDocumento._Observa;
                frm._ShowDialog();

                if (frm.Aceptar && !permiso)
                {
                    _oDocumento._Observa = frm._Text;
                    _Refrescar_Observaciones();
                }
            }
        }
    }
}
