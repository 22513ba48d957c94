namespace Sage.O365Management.Classes
{
    /// <summary>
    /// Query options are fixed inside the paths. The filtered reads always add receivedDateTime ge
    /// 1900-01-01, sort newest first, select a fixed field list and ask for 25 items, while the
    /// search read asks for 100. {emailsFilter} is joined with AND, so it must be a complete filter
    /// expression. {searchFilter} sits inside single quotes in contains(...) and inside double
    /// quotes in $search. GetlinkPage's whole path is the {linkPage} placeholder.
    /// </summary>
    public enum enumOperationMail
    {
        /// <summary>
        /// SendMail
        /// </summary>
        [OperationInfo("POST", "/me/sendmail", null, typeof(bool), false, false)]
        SendMail,

        /// <summary>
        /// Gets the folder's properties.
        /// </summary>
        [OperationInfo("GET", "/me/mailFolders/{id}", null, typeof(OData.MailFolder), false, false)]
        GetFolderMail,

        /// <summary>
        /// Gets messages with(default: message root) filter operations
        /// </summary>
        [OperationInfo("GET", "/me/messages?$filter=receivedDateTime ge 1900-01-01 AND {emailsFilter}&orderby=receivedDateTime desc&select=from,subject,body,bodyPreview,receivedDateTime,webLink,isRead,isDraft,hasAttachments,toRecipients,ccRecipients,bccRecipients,replyTo,InternetMessageId&top=25", null, typeof(OData.Messages), true, true)]
        GetMailsWithOperationFilter,

        /// <summary>
        /// Gets messages searched with filters from the folder (default: message root)
        /// </summary>
        [OperationInfo("GET", "/me/messages?$filter=receivedDateTime ge 1900-01-01 AND (contains(subject,'{searchFilter}') OR contains(body/content,'{searchFilter}'))  AND {emailsFilter}&orderby=receivedDateTime desc&select=from,subject,body,bodyPreview,receivedDateTime,webLink,isRead,isDraft,hasAttachments,toRecipients,ccRecipients,bccRecipients,replyTo,InternetMessageId&top=25", null, typeof(OData.Messages), true, true)]
        GetMailsSearchWithOperationFilter,

        /// <summary>
        /// Gets messages with operation search
        /// </summary>
        [OperationInfo("GET", "/me/messages?$search= \"{searchFilter}{emailsFilter} AND received<{dateFilter}\"&select=from,subject,bodyPreview,receivedDateTime,webLink,isRead,isDraft,hasAttachments,toRecipients,ccRecipients,bccRecipients,replyTo,InternetMessageId,parentFolderId&top=100", null, typeof(OData.Messages), true, true)]
        GetMailsWithOperationSearch,

        /// <summary>
        /// Gets link next page
        /// </summary>
        [OperationInfo("GET", "{linkPage}", null, typeof(OData.Messages), true, false)]
        GetlinkPage
    }
}
