/*
 * Supplies the resource, grant value and form names for a token request.
 */
namespace Sage.O365Auth.Classes.Auth
{
    public interface IO365AuthGrant
    {
        string Resource { get; }
        string Grant { get; }
        string grantTypeName { get; }
        string grantName { get; }
    }
}
