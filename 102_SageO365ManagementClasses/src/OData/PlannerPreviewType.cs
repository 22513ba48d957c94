namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Enum that represents the preview to be shown for the associated card. Possible values are: automatic, noPreview, checklist, description and reference. The order of evaluation for preview type is checklist, description, reference. For example, if a card has a description and a reference, and 'previewType' is 'automatic', the description will be displayed on the card. If 'previewType' was set to be 'reference', the card will display with the 'noPreview' rendering.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("plannerPreviewType")]
    public enum PlannerPreviewType
    {
        
        /// <summary>
        /// Automatic is 0 and so is the default for a card whose preview type is never set.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("automatic")]
        Automatic,
        
        /// <summary>
        /// Serialization matches the attribute string, so the camel-cased noPreview must keep its
        /// exact spelling.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("noPreview")]
        NoPreview,
        
        [Microsoft.OData.Client.OriginalNameAttribute("checklist")]
        Checklist,
        
        [Microsoft.OData.Client.OriginalNameAttribute("description")]
        Description,
        
        [Microsoft.OData.Client.OriginalNameAttribute("reference")]
        Reference,
    }
}
