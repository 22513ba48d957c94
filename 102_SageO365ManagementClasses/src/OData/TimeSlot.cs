namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.timeSlot in the schema.
    /// </summary>
    [OriginalNameAttribute("timeSlot")]
    public class TimeSlot : INotifyPropertyChanged
    {
        #region Factory Method
        /// <summary>
        /// Create a new complexType instance.
        /// </summary>
        /// <param name="start">Initial value of start.</param>
        /// <param name="end">Initial value of end.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static TimeSlot CreateTimeSlot(DateTimeTimeZone start, DateTimeTimeZone end)
        {
            TimeSlot timeSlot = new TimeSlot();
            if (start == null)
            {
                throw new ArgumentNullException("start");
            }
            timeSlot.Start = start;
            if (end == null)
            {
                throw new ArgumentNullException("end");
            }
            timeSlot.End = end;
            return timeSlot;
        }
        #endregion

        #region Complex Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.start in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DateTimeTimeZone _Start;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("start")]
        public DateTimeTimeZone Start
        {
            get
            {
                return _Start;
            }
            set
            {
                _Start = value;
                OnPropertyChanged("start");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.end in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DateTimeTimeZone _End;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("end")]
        public DateTimeTimeZone End
        {
            get
            {
                return _End;
            }
            set
            {
                _End = value;
                OnPropertyChanged("end");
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
