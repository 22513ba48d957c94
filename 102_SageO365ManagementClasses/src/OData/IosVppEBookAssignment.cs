namespace Sage.O365Management.Classes.OData
{
    #pragma warning disable 1591


    /// <summary>
    /// There are no comments for Microsoft.Graph.iosVppEBookAssignment in the schema.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("iosVppEBookAssignment")]
    public class IosVppEBookAssignment : ManagedEBookAssignment
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static IosVppEBookAssignment CreateIosVppEBookAssignment(string ID, InstallIntent installIntent)
        {
            return new IosVppEBookAssignment()
            {
                Id = ID,
                InstallIntent = installIntent,
            };
        }
    }
    #pragma warning restore 1591
}
