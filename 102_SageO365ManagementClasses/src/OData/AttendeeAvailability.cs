namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.attendeeAvailability in the schema.
    /// </summary>
    [OriginalNameAttribute("attendeeAvailability")]
    public class AttendeeAvailability : INotifyPropertyChanged
    {
        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.availability in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<FreeBusyStatus> _Availability;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("availability")]
        public Nullable<FreeBusyStatus> Availability
        {
            get
            {
                return _Availability;
            }
            set
            {
                _Availability = value;
                OnPropertyChanged("availability");
            }
        }
        #endregion

        #region Complex Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.attendee in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private AttendeeBase _Attendee;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("attendee")]
        public AttendeeBase Attendee
        {
            get
            {
                return _Attendee;
            }
            set
            {
                _Attendee = value;
                OnPropertyChanged("attendee");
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
