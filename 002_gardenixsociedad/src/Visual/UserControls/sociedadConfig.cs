// Written from its caller: sociedad sets it as UserControlConfigType, so the company screen builds
// the module's settings tab from it (brinoria.nortatro.Modulo._BindForm). The module's settings
// (Negocio.Clases.sociedadConfig) hold no value of their own, so the tab has no field to bind or lock.
using brinoria.ewbase;

namespace gardenix.sociedad.Visual.UserControls
{
    public class sociedadConfig : UserControlConfig
    {
        public sociedadConfig() : base()
        {
            this.Name = "sociedadConfig";
            this.Size = new System.Drawing.Size(700, 348);
        }
    }
}
