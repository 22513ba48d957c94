// Written from its callers (brinoria.functions.Translate, the only user): the add-on codes that
// are looked up in the add-ons manager by name, as other parts pass "FACTUCERT" as a string.
namespace CallaBex.S50.Addons
{
    public static class AppConstants
    {
        public enum EnumParaApps
        {
            FACTUCERT
        }
    }
}
