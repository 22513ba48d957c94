/*
 * Base UserControl that holds a DatosIva object and an error message. Subclasses override
 * _ValidaSiguiente, which returns true here, and _RemoveBinding, which does nothing here.
 */
using System.Windows.Forms;
using brinoria.articulo.Clases;

namespace brinoria.articulo.Clases
{
    public class DatosAsiententeIvaBase : UserControl
    {

        protected string _cErrorMessage = "";

        protected DatosIva _oDatos;
        public virtual DatosIva _DatosIva {
            get { return _oDatos; }
            set { _oDatos = value; }
        }

        public string _ErrorMessage { get { return _cErrorMessage; } }

        public virtual bool _ValidaSiguiente()
        {
            return true;        
        }

        public virtual void _RemoveBinding() 
        {            
        } 

    }
}
