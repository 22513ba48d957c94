namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.meetingTimeSuggestion in the schema.
    /// </summary>
    [OriginalNameAttribute("meetingTimeSuggestion")]
    public class MeetingTimeSuggestion : INotifyPropertyChanged
    {
        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.confidence in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<double> _Confidence;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("confidence")]
        public Nullable<double> Confidence
        {
            get
            {
                return _Confidence;
            }
            set
            {
                _Confidence = value;
                OnPropertyChanged("confidence");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.order in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<int> _Order;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("order")]
        public Nullable<int> Order
        {
            get
            {
                return _Order;
            }
            set
            {
                _Order = value;
                OnPropertyChanged("order");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.organizerAvailability in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<FreeBusyStatus> _OrganizerAvailability;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("organizerAvailability")]
        public Nullable<FreeBusyStatus> OrganizerAvailability
        {
            get
            {
                return _OrganizerAvailability;
            }
            set
            {
                _OrganizerAvailability = value;
                OnPropertyChanged("organizerAvailability");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.suggestionReason in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _SuggestionReason;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("suggestionReason")]
        public string SuggestionReason
        {
            get
            {
                return _SuggestionReason;
            }
            set
            {
                _SuggestionReason = value;
                OnPropertyChanged("suggestionReason");
            }
        }
        #endregion

        #region Complex Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.attendeeAvailability in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<AttendeeAvailability> _AttendeeAvailability = new ObservableCollection<AttendeeAvailability>();
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("attendeeAvailability")]
        public ObservableCollection<AttendeeAvailability> AttendeeAvailability
        {
            get
            {
                return _AttendeeAvailability;
            }
            set
            {
                _AttendeeAvailability = value;
                OnPropertyChanged("attendeeAvailability");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.locations in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<Location> _Locations = new ObservableCollection<Location>();
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("locations")]
        public ObservableCollection<Location> Locations
        {
            get
            {
                return _Locations;
            }
            set
            {
                _Locations = value;
                OnPropertyChanged("locations");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.meetingTimeSlot in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private TimeSlot _MeetingTimeSlot;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("meetingTimeSlot")]
        public TimeSlot MeetingTimeSlot
        {
            get
            {
                return _MeetingTimeSlot;
            }
            set
            {
                _MeetingTimeSlot = value;
                OnPropertyChanged("meetingTimeSlot");
            }
        }
        #endregion
        #region Changed event handler
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
