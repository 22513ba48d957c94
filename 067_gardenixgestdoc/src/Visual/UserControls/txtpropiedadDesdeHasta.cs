/*
 * From/to filter under the variable propiedad. Both constructors run _Init, which creates a
 * txtpropiedad for each bound and then calls _Parametrizacion_Demorada, so both boxes exist before
 * that call.
 */
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;

namespace gardenix.gestdoc.Visual.UserControls
{
    public class txtpropiedadDesdeHasta : txtFiltroBase
    {

        public txtpropiedadDesdeHasta()
        {
            _Init();
        }

        public txtpropiedadDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {
            _Init();
        }

        public override void _Init()
        {
            base._Init();

            this._VariableFiltro = "propiedad";

            _oFiltroDesde = new txtpropiedad();
            _oFiltroHasta = new txtpropiedad();
            _Parametrizacion_Demorada();
        }
    }
}
