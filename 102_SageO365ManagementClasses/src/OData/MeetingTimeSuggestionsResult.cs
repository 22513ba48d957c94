namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.meetingTimeSuggestionsResult in the schema.
    /// </summary>
    [OriginalNameAttribute("meetingTimeSuggestionsResult")]
    public class MeetingTimeSuggestionsResult : INotifyPropertyChanged
    {
        #region Complex Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.meetingTimeSuggestions in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<MeetingTimeSuggestion> _MeetingTimeSuggestions = new ObservableCollection<MeetingTimeSuggestion>();
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("meetingTimeSuggestions")]
        public ObservableCollection<MeetingTimeSuggestion> MeetingTimeSuggestions
        {
            get
            {
                return _MeetingTimeSuggestions;
            }
            set
            {
                _MeetingTimeSuggestions = value;
                OnPropertyChanged("meetingTimeSuggestions");
            }
        }
        #endregion

        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.emptySuggestionsReason in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _EmptySuggestionsReason;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("emptySuggestionsReason")]
        public string EmptySuggestionsReason
        {
            get
            {
                return _EmptySuggestionsReason;
            }
            set
            {
                _EmptySuggestionsReason = value;
                OnPropertyChanged("emptySuggestionsReason");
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
