// Written from its caller (portalcli's constructor sets UserControlConfigType to it): the add-on's
// page in the company's add-ons tab, which 108's Modulo creates as a UserControlConfig. Nothing
// calls a member of its own; the add-on is set up through its wizard (portalcli._Config).
using brinoria.ewbase;

namespace gardenix.portalcli.Visual.UserControls
{
    public class portalcliConfig : UserControlConfig
    {
    }
}
