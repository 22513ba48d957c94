/*
 * Shifts the base selected index down by one: index 0 here is base index 1.
 */
namespace gardenix.offline.Visual.UserControls
{
    public class ewradiobuttonGroupEx : brinoria.objetos.ewradiobuttonGroup
    {
        public ewradiobuttonGroupEx()
        {
        }

        public int _SelectedItemIndexEx
        {
            get { return base._SelectedItemIndex - 1; }
            set { base._SelectedItemIndex = value + 1; }
        }
    }
}
