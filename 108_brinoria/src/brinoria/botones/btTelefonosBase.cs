/*
 * Phone button built on the Skype button that also carries a document. It resolves its entity
 * through the overridable _Obtener_Objeto_Entidad, which returns null here. It does so at
 * construction and on every refresh without an argument, then refreshes its data and the base.
 */
using System.Drawing;

using brinoria.objetos.UserControls;
using brinoria.interficies;

namespace brinoria.botones
{
    public class btTelefonosBase : Clases.btSkype, IObjetoDocumento
    {
        private dynamic _oDocumento;
        public dynamic _Documento {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        public btTelefonosBase()
        {
            Text = "";
            Image = null;

            // Images are assigned only outside design mode.
            if (!DesignMode)
            {
                _Image_On = brinoria.images.Properties.Resources.telefono_16x16;
                _Image_Off = brinoria.images.Properties.Resources.telefono_16x16;
            }

            _oEntidad = _Obtener_Objeto_Entidad();
            _Refresh();
        }

        public override void _Refresh(dynamic toObject = null)
        {
            // When an object is passed, the current entity is kept, and the object is not
            // forwarded to the base refresh.
            if (toObject == null)
                _oEntidad = _Obtener_Objeto_Entidad();

            _RefreshDatos();
            base._Refresh();
        }

        protected virtual object _Obtener_Objeto_Entidad()
        {
            return null;
        }
    }
}
