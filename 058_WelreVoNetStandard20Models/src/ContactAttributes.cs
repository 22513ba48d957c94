/*
 * Reuses the contact sync record unchanged as a contact's attribute block.
 */
namespace WelreVo.NetStandard20.Models
{
    public class ContactAttributes : ContactSyncModel
    {
    }
}
