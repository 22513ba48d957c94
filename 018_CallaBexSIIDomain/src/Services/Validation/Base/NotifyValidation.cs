using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CallaBex.SII.Domain.Services.Validation.Base
{
    /// <summary>
    ///     Abstract class that implements INotifyPropertyChanged to notify changes in the property
    ///     to validate the new properties
    /// </summary>
    public abstract class NotifyValidation : INotifyPropertyChanged
    {
        /// <summary>
        ///     Default constructor add the method to validate in event PropertyChanged
        /// </summary>
        public NotifyValidation()
        {
            // Every instance routes its own changes to the static validator. The name raised must
            // match a public property, or NotifyValidate throws.
            PropertyChanged += ValidationAttributeBase.NotifyValidate;
        }

        /// <summary>
        ///     Event property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Publish event property changed
        /// </summary>
        /// <param name="info">property name who changes</param>
        protected virtual void NotifyPropertyChanged(string info)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                //update property in other controls
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        ///     Set field change in the entity and call event for notify
        /// </summary>
        /// <typeparam name="T">Tipo de la propiedad a la que se asigna el nuevo valor</typeparam>
        /// <param name="field">Propiedad que cambia</param>
        /// <param name="value">Valor nuevo</param>
        /// <param name="propertyName">nombre de la propiedad</param>
        /// <returns>se ha realizado el cambio en la propiedad y se ha disparado NotifyPropertyChanged(propertyName)</returns>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // An equal value raises no event, so validation is not repeated, and the method
            // returns false.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            // The field is assigned before notifying because NotifyValidate reads the new value
            // through the property.
            NotifyPropertyChanged(propertyName);
            return true;
        }
    }
}
