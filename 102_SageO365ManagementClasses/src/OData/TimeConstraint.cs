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
    /// There are no comments for MicrosoftGraph.timeConstraint in the schema.
    /// </summary>
    [OriginalNameAttribute("timeConstraint")]
    public class TimeConstraint : INotifyPropertyChanged
    {
        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.activityDomain in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<ActivityDomain> _ActivityDomain;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("activityDomain")]
        public Nullable<ActivityDomain> ActivityDomain
        {
            get
            {
                return _ActivityDomain;
            }
            set
            {
                _ActivityDomain = value;
                OnPropertyChanged("activityDomain");
            }
        }
        #endregion

        #region Complex Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.timeSlots in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<TimeSlot> _TimeSlots = new ObservableCollection<TimeSlot>();
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("timeSlots")]
        public ObservableCollection<TimeSlot> TimeSlots
        {
            get
            {
                return _TimeSlots;
            }
            set
            {
                _TimeSlots = value;
                OnPropertyChanged("timeSlots");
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
