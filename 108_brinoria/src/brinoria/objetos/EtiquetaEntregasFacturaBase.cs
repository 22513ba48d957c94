/*
 * Middle base for invoice labels. Visibility depends on a global flag read once per instance, and
 * the double-click does nothing unless overridden.
 */
namespace brinoria.objetos
{
    public abstract class EtiquetaEntregasFacturaBase : EtiquetaEntregasBase
    {
        protected bool _bEntFac = System.Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_entfac"));

        protected EtiquetaEntregasFacturaBase() : base()
        {
        }

        protected override void ClickAction(System.Object sender, System.EventArgs e)
        {
        }

        protected override bool IsVisible()
        {
            return _bEntFac;
        }
    }
}
