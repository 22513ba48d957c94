namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    ///Defines the set of methods available for the list of apps installed on user devices
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("appListType")]
    public enum AppListType
    {

        /// <summary>
        /// None is 0, the value of an unset field.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("none")]
        None = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("appsInListCompliant")]
        AppsInListCompliant = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("appsNotInListCompliant")]
        AppsNotInListCompliant = 2,
    }
}
