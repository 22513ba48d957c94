/*
 * Defines a group target subtype that adds nothing and inherits GroupId from
 * GroupAssignmentTarget.
 */
using System.CodeDom.Compiler;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("exclusionGroupAssignmentTarget")]
    public class ExclusionGroupAssignmentTarget : GroupAssignmentTarget
    {
    }
}
