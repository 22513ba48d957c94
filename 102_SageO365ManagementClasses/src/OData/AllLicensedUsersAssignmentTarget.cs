/*
 * Declares another assignment target subtype with no properties; only its OData type name tells it
 * apart.
 */
using System.CodeDom.Compiler;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("allLicensedUsersAssignmentTarget")]
    public class AllLicensedUsersAssignmentTarget : DeviceAndAppManagementAssignmentTarget
    {
    }
}
