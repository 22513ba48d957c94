using System;



namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this entity.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("localizedNotificationMessage")]
    public class LocalizedNotificationMessage : Sage.O365Management.Classes.OData.Entity
    {
        /// <summary>
        /// Create a new LocalizedNotificationMessage object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Sage.O365Management.Classes.OData.LocalizedNotificationMessage CreateLocalizedNotificationMessage(string ID, System.DateTimeOffset lastModifiedDateTime, string locale, string subject, string messageTemplate, bool isDefault)
        {
            Sage.O365Management.Classes.OData.LocalizedNotificationMessage localizedNotificationMessage = new Sage.O365Management.Classes.OData.LocalizedNotificationMessage();
            localizedNotificationMessage.Id = ID;
            localizedNotificationMessage.LastModifiedDateTime = lastModifiedDateTime;
            localizedNotificationMessage.Locale = locale;
            localizedNotificationMessage.Subject = subject;
            localizedNotificationMessage.MessageTemplate = messageTemplate;
            localizedNotificationMessage.IsDefault = isDefault;
            return localizedNotificationMessage;
        }
        /// <summary>
        /// There are no comments for Property lastModifiedDateTime in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("lastModifiedDateTime")]
        public System.DateTimeOffset LastModifiedDateTime
        {
            get
            {
                return this._LastModifiedDateTime;
            }
            set
            {
                this._LastModifiedDateTime = value;
                this.OnPropertyChanged("lastModifiedDateTime");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.DateTimeOffset _LastModifiedDateTime;
        /// <summary>
        /// There are no comments for Property locale in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("locale")]
        public string Locale
        {
            get
            {
                return this._Locale;
            }
            set
            {
                this._Locale = value;
                this.OnPropertyChanged("locale");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Locale;
        /// <summary>
        /// There are no comments for Property subject in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("subject")]
        public string Subject
        {
            get
            {
                return this._Subject;
            }
            set
            {
                this._Subject = value;
                this.OnPropertyChanged("subject");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Subject;
        /// <summary>
        /// There are no comments for Property messageTemplate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("messageTemplate")]
        public string MessageTemplate
        {
            get
            {
                return this._MessageTemplate;
            }
            set
            {
                this._MessageTemplate = value;
                this.OnPropertyChanged("messageTemplate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _MessageTemplate;
        /// <summary>
        /// There are no comments for Property isDefault in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("isDefault")]
        public bool IsDefault
        {
            get
            {
                return this._IsDefault;
            }
            set
            {
                this._IsDefault = value;
                this.OnPropertyChanged("isDefault");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _IsDefault;
    }
}
