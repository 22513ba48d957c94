namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Single item for the navigation property User.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("userSingle")]
    public class UserSingle : Microsoft.OData.Client.DataServiceQuerySingle<User>
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DirectoryObject> _OwnedDevices;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DirectoryObject> _RegisteredDevices;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DirectoryObjectSingle _Manager;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DirectoryObject> _DirectReports;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DirectoryObject> _MemberOf;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DirectoryObject> _CreatedObjects;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DirectoryObject> _OwnedObjects;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<LicenseDetails> _LicenseDetails;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DirectoryObject> _TransitiveMemberOf;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private OutlookUserSingle _Outlook;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Message> _Messages;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<MailFolder> _MailFolders;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private CalendarSingle _Calendar;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Calendar> _Calendars;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<CalendarGroup> _CalendarGroups;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Event> _CalendarView;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Event> _Events;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Person> _People;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Contact> _Contacts;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ContactFolder> _ContactFolders;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private InferenceClassificationSingle _InferenceClassification;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ProfilePhotoSingle _Photo;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ProfilePhoto> _Photos;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DriveSingle _Drive;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Drive> _Drives;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Extension> _Extensions;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ManagedDevice> _ManagedDevices;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ManagedAppRegistration> _ManagedAppRegistrations;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceManagementTroubleshootingEvent> _DeviceManagementTroubleshootingEvents;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private PlannerUserSingle _Planner;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private OfficeGraphInsightsSingle _Insights;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private UserSettingsSingle _Settings;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private OnenoteSingle _Onenote;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<UserActivity> _Activities;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Group> _JoinedTeams;

        /// <summary>
        /// Initialize a new UserSingle object.
        /// </summary>
        public UserSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

        /// <summary>
        /// Initialize a new UserSingle object.
        /// </summary>
        public UserSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initialize a new UserSingle object.
        /// </summary>
        public UserSingle(Microsoft.OData.Client.DataServiceQuerySingle<User> query) : 
                base(query)
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("ownedDevices")]
        public Microsoft.OData.Client.DataServiceQuery<DirectoryObject> OwnedDevices
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._OwnedDevices == null))
                {
                    this._OwnedDevices = this.Context.CreateQuery<DirectoryObject>(this.GetPath("ownedDevices"));
                }
                return this._OwnedDevices;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("registeredDevices")]
        public Microsoft.OData.Client.DataServiceQuery<DirectoryObject> RegisteredDevices
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._RegisteredDevices == null))
                {
                    this._RegisteredDevices = this.Context.CreateQuery<DirectoryObject>(this.GetPath("registeredDevices"));
                }
                return this._RegisteredDevices;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("manager")]
        public DirectoryObjectSingle Manager
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Manager == null))
                {
                    this._Manager = new DirectoryObjectSingle(this.Context, this.GetPath("manager"));
                }
                return this._Manager;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("directReports")]
        public Microsoft.OData.Client.DataServiceQuery<DirectoryObject> DirectReports
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DirectReports == null))
                {
                    this._DirectReports = this.Context.CreateQuery<DirectoryObject>(this.GetPath("directReports"));
                }
                return this._DirectReports;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("memberOf")]
        public Microsoft.OData.Client.DataServiceQuery<DirectoryObject> MemberOf
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._MemberOf == null))
                {
                    this._MemberOf = this.Context.CreateQuery<DirectoryObject>(this.GetPath("memberOf"));
                }
                return this._MemberOf;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("createdObjects")]
        public Microsoft.OData.Client.DataServiceQuery<DirectoryObject> CreatedObjects
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._CreatedObjects == null))
                {
                    this._CreatedObjects = this.Context.CreateQuery<DirectoryObject>(this.GetPath("createdObjects"));
                }
                return this._CreatedObjects;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("ownedObjects")]
        public Microsoft.OData.Client.DataServiceQuery<DirectoryObject> OwnedObjects
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._OwnedObjects == null))
                {
                    this._OwnedObjects = this.Context.CreateQuery<DirectoryObject>(this.GetPath("ownedObjects"));
                }
                return this._OwnedObjects;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("licenseDetails")]
        public Microsoft.OData.Client.DataServiceQuery<LicenseDetails> LicenseDetails
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._LicenseDetails == null))
                {
                    this._LicenseDetails = this.Context.CreateQuery<LicenseDetails>(this.GetPath("licenseDetails"));
                }
                return this._LicenseDetails;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("transitiveMemberOf")]
        public Microsoft.OData.Client.DataServiceQuery<DirectoryObject> TransitiveMemberOf
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._TransitiveMemberOf == null))
                {
                    this._TransitiveMemberOf = this.Context.CreateQuery<DirectoryObject>(this.GetPath("transitiveMemberOf"));
                }
                return this._TransitiveMemberOf;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("outlook")]
        public OutlookUserSingle Outlook
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Outlook == null))
                {
                    this._Outlook = new OutlookUserSingle(this.Context, this.GetPath("outlook"));
                }
                return this._Outlook;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("messages")]
        public Microsoft.OData.Client.DataServiceQuery<Message> Messages
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Messages == null))
                {
                    this._Messages = this.Context.CreateQuery<Message>(this.GetPath("messages"));
                }
                return this._Messages;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("mailFolders")]
        public Microsoft.OData.Client.DataServiceQuery<MailFolder> MailFolders
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._MailFolders == null))
                {
                    this._MailFolders = this.Context.CreateQuery<MailFolder>(this.GetPath("mailFolders"));
                }
                return this._MailFolders;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("calendar")]
        public CalendarSingle Calendar
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Calendar == null))
                {
                    this._Calendar = new CalendarSingle(this.Context, this.GetPath("calendar"));
                }
                return this._Calendar;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("calendars")]
        public Microsoft.OData.Client.DataServiceQuery<Calendar> Calendars
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Calendars == null))
                {
                    this._Calendars = this.Context.CreateQuery<Calendar>(this.GetPath("calendars"));
                }
                return this._Calendars;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("calendarGroups")]
        public Microsoft.OData.Client.DataServiceQuery<CalendarGroup> CalendarGroups
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._CalendarGroups == null))
                {
                    this._CalendarGroups = this.Context.CreateQuery<CalendarGroup>(this.GetPath("calendarGroups"));
                }
                return this._CalendarGroups;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("calendarView")]
        public Microsoft.OData.Client.DataServiceQuery<Event> CalendarView
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._CalendarView == null))
                {
                    this._CalendarView = this.Context.CreateQuery<Event>(this.GetPath("calendarView"));
                }
                return this._CalendarView;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("events")]
        public Microsoft.OData.Client.DataServiceQuery<Event> Events
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Events == null))
                {
                    this._Events = this.Context.CreateQuery<Event>(this.GetPath("events"));
                }
                return this._Events;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("people")]
        public Microsoft.OData.Client.DataServiceQuery<Person> People
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._People == null))
                {
                    this._People = this.Context.CreateQuery<Person>(this.GetPath("people"));
                }
                return this._People;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("contacts")]
        public Microsoft.OData.Client.DataServiceQuery<Contact> Contacts
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Contacts == null))
                {
                    this._Contacts = this.Context.CreateQuery<Contact>(this.GetPath("contacts"));
                }
                return this._Contacts;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("contactFolders")]
        public Microsoft.OData.Client.DataServiceQuery<ContactFolder> ContactFolders
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._ContactFolders == null))
                {
                    this._ContactFolders = this.Context.CreateQuery<ContactFolder>(this.GetPath("contactFolders"));
                }
                return this._ContactFolders;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("inferenceClassification")]
        public InferenceClassificationSingle InferenceClassification
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._InferenceClassification == null))
                {
                    this._InferenceClassification = new InferenceClassificationSingle(this.Context, this.GetPath("inferenceClassification"));
                }
                return this._InferenceClassification;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("photo")]
        public ProfilePhotoSingle Photo
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Photo == null))
                {
                    this._Photo = new ProfilePhotoSingle(this.Context, this.GetPath("photo"));
                }
                return this._Photo;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("photos")]
        public Microsoft.OData.Client.DataServiceQuery<ProfilePhoto> Photos
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Photos == null))
                {
                    this._Photos = this.Context.CreateQuery<ProfilePhoto>(this.GetPath("photos"));
                }
                return this._Photos;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("drive")]
        public DriveSingle Drive
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Drive == null))
                {
                    this._Drive = new DriveSingle(this.Context, this.GetPath("drive"));
                }
                return this._Drive;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("drives")]
        public Microsoft.OData.Client.DataServiceQuery<Drive> Drives
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Drives == null))
                {
                    this._Drives = this.Context.CreateQuery<Drive>(this.GetPath("drives"));
                }
                return this._Drives;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("extensions")]
        public Microsoft.OData.Client.DataServiceQuery<Extension> Extensions
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Extensions == null))
                {
                    this._Extensions = this.Context.CreateQuery<Extension>(this.GetPath("extensions"));
                }
                return this._Extensions;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("managedDevices")]
        public Microsoft.OData.Client.DataServiceQuery<ManagedDevice> ManagedDevices
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._ManagedDevices == null))
                {
                    this._ManagedDevices = this.Context.CreateQuery<ManagedDevice>(this.GetPath("managedDevices"));
                }
                return this._ManagedDevices;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("managedAppRegistrations")]
        public Microsoft.OData.Client.DataServiceQuery<ManagedAppRegistration> ManagedAppRegistrations
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._ManagedAppRegistrations == null))
                {
                    this._ManagedAppRegistrations = this.Context.CreateQuery<ManagedAppRegistration>(this.GetPath("managedAppRegistrations"));
                }
                return this._ManagedAppRegistrations;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceManagementTroubleshootingEvents")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceManagementTroubleshootingEvent> DeviceManagementTroubleshootingEvents
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceManagementTroubleshootingEvents == null))
                {
                    this._DeviceManagementTroubleshootingEvents = this.Context.CreateQuery<DeviceManagementTroubleshootingEvent>(this.GetPath("deviceManagementTroubleshootingEvents"));
                }
                return this._DeviceManagementTroubleshootingEvents;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("planner")]
        public PlannerUserSingle Planner
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Planner == null))
                {
                    this._Planner = new PlannerUserSingle(this.Context, this.GetPath("planner"));
                }
                return this._Planner;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("insights")]
        public OfficeGraphInsightsSingle Insights
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Insights == null))
                {
                    this._Insights = new OfficeGraphInsightsSingle(this.Context, this.GetPath("insights"));
                }
                return this._Insights;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("settings")]
        public UserSettingsSingle Settings
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Settings == null))
                {
                    this._Settings = new UserSettingsSingle(this.Context, this.GetPath("settings"));
                }
                return this._Settings;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("onenote")]
        public OnenoteSingle Onenote
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Onenote == null))
                {
                    this._Onenote = new OnenoteSingle(this.Context, this.GetPath("onenote"));
                }
                return this._Onenote;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("activities")]
        public Microsoft.OData.Client.DataServiceQuery<UserActivity> Activities
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Activities == null))
                {
                    this._Activities = this.Context.CreateQuery<UserActivity>(this.GetPath("activities"));
                }
                return this._Activities;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("joinedTeams")]
        public Microsoft.OData.Client.DataServiceQuery<Group> JoinedTeams
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._JoinedTeams == null))
                {
                    this._JoinedTeams = this.Context.CreateQuery<Group>(this.GetPath("joinedTeams"));
                }
                return this._JoinedTeams;
            }
        }
    }
}
