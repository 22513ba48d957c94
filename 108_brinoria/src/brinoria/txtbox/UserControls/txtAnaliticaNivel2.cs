// Written from its callers: no file of the first commit held this control.
using brinoria.contabilidad;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Analytic level 2 box: a <see cref="txtAnaliticaNivel"/> fixed to level 2.
    /// </summary>
    public class txtAnaliticaNivel2 : txtAnaliticaNivel
    {
        public txtAnaliticaNivel2()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // The level must be set before the base reads it for the subtable and the condition.
            _Nivel = CuentaSecundaria.NivelCuenta.Nivel2;
            base._Cargar_Propiedades();
        }
    }
}
