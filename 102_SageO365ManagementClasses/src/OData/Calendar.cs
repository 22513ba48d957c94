using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.OData.Client;
using Microsoft.OData.Edm;

namespace Sage.O365Management.Classes.OData
{
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [Key("id")]
    [OriginalName("calendar")]
    public class Calendar : Entity
    {
        #region Primitive Properties
        [DataMember(Name = "@odata.context")]
        public string DataContext { get; set; }

        [DataMember(Name = "@odata.id")]
        public string DataId { get; set; }

        [DataMember(Name = "@odata.etag")]
        public string DataEtag { get; set; }

        [DataMember(Name = "Id")]
        public string IdData
        {
            get
            {
                return Id;
            }
            set
            {
                Id = value;
            }
        }

        #endregion
        /// <summary>
        /// Create a new Calendar object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Calendar CreateCalendar(string ID)
        {
            return new Calendar
            {
                Id = ID
            };
        }



        /// <summary>
        /// The name for the calendar. Required.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("name")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.OnPropertyChanged("name");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Name;

        [DataMember(Name = "Name")]
        public string NameData
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }
        /// <summary>
        /// Specifies the color theme to distinguish the calendar from other calendars in a UI. The property values are: LightBlue = 0, LightGreen = 1, LightOrange = 2, LightGray = 3, LightYellow = 4, LightTeal = 5, LightPink = 6, LightBrown = 7, LightRed = 8, MaxColor = 9, Auto = -1.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("color")]
        public CalendarColor? Color
        {
            get
            {
                return this._Color;
            }
            set
            {
                this._Color = value;
                this.OnPropertyChanged("color");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<CalendarColor> _Color;

        /// <summary>
        /// Identifies the version of the calendar object. Every time the calendar is changed, ChangeKey changes as well. This allows Exchange to apply changes to the correct version of the object. Read-only.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("changeKey")]
        public string ChangeKey
        {
            get
            {
                return this._ChangeKey;
            }
            set
            {
                this._ChangeKey = value;
                this.OnPropertyChanged("changeKey");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ChangeKey;

        [DataMember(Name = "ChangeKey")]
        public string ChangeKeyData
        {
            get
            {
                return ChangeKey;
            }
            set
            {
                ChangeKey = value;
            }
        }
        /// <summary>
        /// true if the user can share the calendar.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("canShare")]
        public Nullable<bool> CanShare
        {
            get
            {
                return this._CanShare;
            }
            set
            {
                this._CanShare = value;
                this.OnPropertyChanged("canShare");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<bool> _CanShare;

        /// <summary>
        /// true if the user can see private events that have been set to display as busy in the calendar, false otherwise. Read-only.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("canViewPrivateItems")]
        public Nullable<bool> CanViewPrivateItems
        {
            get
            {
                return this._CanViewPrivateItems;
            }
            set
            {
                this._CanViewPrivateItems = value;
                this.OnPropertyChanged("canViewPrivateItems");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<bool> _CanViewPrivateItems;

        /// <summary>
        /// true if the user can write to the calendar, false otherwise. Read-only.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("canEdit")]
        public Nullable<bool> CanEdit
        {
            get
            {
                return this._CanEdit;
            }
            set
            {
                this._CanEdit = value;
                this.OnPropertyChanged("canEdit");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<bool> _CanEdit;

        /// <summary>
        /// The user who created the calendar. Read-only.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("owner")]
        public EmailAddress Owner
        {
            get
            {
                return this._Owner;
            }
            set
            {
                this._Owner = value;
                this.OnPropertyChanged("owner");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private EmailAddress _Owner;

        /// <summary>
        /// The collection of single-value extended properties defined for the calendar.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("singleValueExtendedProperties")]
        public DataServiceCollection<SingleValueLegacyExtendedProperty> SingleValueExtendedProperties
        {
            get
            {
                return this._SingleValueExtendedProperties;
            }
            set
            {
                this._SingleValueExtendedProperties = value;
                this.OnPropertyChanged("singleValueExtendedProperties");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DataServiceCollection<SingleValueLegacyExtendedProperty> _SingleValueExtendedProperties = new DataServiceCollection<SingleValueLegacyExtendedProperty>(null, TrackingMode.None);

        /// <summary>
        /// The collection of multi-value extended properties defined for the calendar.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("multiValueExtendedProperties")]
        public DataServiceCollection<MultiValueLegacyExtendedProperty> MultiValueExtendedProperties
        {
            get
            {
                return this._MultiValueExtendedProperties;
            }
            set
            {
                this._MultiValueExtendedProperties = value;
                this.OnPropertyChanged("multiValueExtendedProperties");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DataServiceCollection<MultiValueLegacyExtendedProperty> _MultiValueExtendedProperties = new DataServiceCollection<MultiValueLegacyExtendedProperty>(null, TrackingMode.None);

        /// <summary>
        /// The events in the calendar. Navigation property. Read-only.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("events")]
        public DataServiceCollection<Event> Events
        {
            get
            {
                return this._Events;
            }
            set
            {
                this._Events = value;
                this.OnPropertyChanged("events");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DataServiceCollection<Event> _Events = new DataServiceCollection<Event>(null, TrackingMode.None);

        /// <summary>
        /// The calendar view for the calendar. Navigation property. Read-only.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("calendarView")]
        public DataServiceCollection<Event> CalendarView
        {
            get
            {
                return this._CalendarView;
            }
            set
            {
                this._CalendarView = value;
                this.OnPropertyChanged("calendarView");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DataServiceCollection<Event> _CalendarView = new DataServiceCollection<Event>(null, TrackingMode.None);

        /// <summary>
        /// Invokes action getSchedule
        /// </summary>
        [OriginalName("getSchedule")]
        public DataServiceActionQuery<ScheduleInformation> GetSchedule(System.Collections.Generic.ICollection<string> Schedules, DateTimeTimeZone EndTime, DateTimeTimeZone StartTime, int? AvailabilityViewInterval)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }

            return new DataServiceActionQuery<ScheduleInformation>(this.Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.getSchedule", new BodyOperationParameter("Schedules", Schedules), new BodyOperationParameter("EndTime", EndTime), new BodyOperationParameter("StartTime", StartTime), new BodyOperationParameter("AvailabilityViewInterval", AvailabilityViewInterval));
        }

    }

}
