/*
 * Pairs an ewSello control with two flags: _Mostrar for whether it should be shown and _Visible
 * for whether it is. Setting _Visible also sets the control's Visible and Enabled when a control
 * is present.
 */
using gardenix.portalcli.Negocio.Interficies;
using brinoria.formul;
using brinoria.objetos.UserControls;
using System.Windows.Forms;

namespace gardenix.portalcli.Negocio.Clases
{
    public class Stamp : IStamp
    {
        public bool _Mostrar { get; set; }
        public ewSello _Control { get; set; }

        private bool _bVisible;
        public bool _Visible
        {
            get
            {
                return _bVisible;
            }
            set
            {
                _bVisible = value;
                if (_Control != null)
                {
                    _Control.Visible = value;
                    _Control.Enabled = value;
                }
            }
        }

        public bool _HayCambios()
        {
            // True exactly when the two flags differ, for example _Mostrar true with _Visible
            // false.
            return (_Mostrar == false && _Visible == true) || (_Mostrar == true && _Visible == false);
        }
    }
}
