/*
 * Sets the module library name reported by every virtual addon derived from it.
 */
namespace CallaBex.S50.AddonsVirtuales.Clases
{
    using CallaBex.S50.Addons.Virtual;

    public abstract class ModuloVirtual : AddonVirtual
    {
        public override string _LibreriaModulo => "CallaBex.S50.AddonsVirtuales";

    }
}
