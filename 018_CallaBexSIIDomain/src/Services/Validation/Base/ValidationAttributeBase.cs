using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace CallaBex.SII.Domain.Services.Validation.Base
{
    /// <summary>
    /// This is the base for the property validators. Subclasses supply the check and a message with
    /// {0} for the field name.
    /// </summary>
    public abstract class ValidationAttributeBase : ValidationAttribute
    {
        #region Properties

        /// <summary>
        ///     Default error message
        /// </summary>
        public abstract string CustomErrorMessage { get; }

        #endregion

        /// <summary>
        /// Documentación ValidationAttribute de microsoft
        /// http://msdn.microsoft.com/en-us/library/system.componentmodel.dataannotations.validationattribute(v=vs.110).aspx
        /// </summary>
        /// <param name="activate"></param>
        public ValidationAttributeBase(bool activate = true)
        {
        }

        #region Methods

        /// <summary>
        /// Método abstracto, que es el que realiza la validación segun el tipo indicado
        /// La validación se realiza al llamar el set de la propiedad si se ha activado ese atributo
        /// </summary>
        /// <param name="value"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        protected abstract bool Validation(object value, params string[] args);

        /// <summary>
        ///     Método usado para poder dispara el método protected abstract Validation
        ///     mucho mas sencillo de usar al invocar al método public override bool IsValid y es invocado
        ///     cuando se produce un cambio en la propiedad.
        /// </summary>
        /// <param name="value">valor de la propiedad a validar</param>
        /// <returns>si es valido la propiedad o no</returns>
        public override bool IsValid(object value)
        {
            // No arguments are passed here. Subclasses that need pattern arguments add their own.
            return Validation(value);
        }

        /// <summary>
        ///     Formats the error message to present to the user
        /// </summary>
        /// <param name="name"> </param>
        /// <returns> </returns>
        public override string FormatErrorMessage(string name)
        {
            // The property name fills {0} in CustomErrorMessage, so any other literal braces in a
            // message must be doubled.
            return string.Format(CultureInfo.CurrentCulture,
                CustomErrorMessage, new object[] {name});
        }

        /// <summary>
        ///     Clase que valida las propiedades en event Property Changed.
        ///     Va dentro de todas las entidades que tengan validation attribute en alguna de sus
        ///     propiedades y que se cargaran de excel.
        ///     A esta clase se le aplicaran los attributos y en cada set se validara el valor
        ///     antes de ser validado con la regex y el Validation Attribute base de System
        ///     Ver Anexos IVA en el Documento Especificacion técnica.
        /// </summary>
        /// <param name="obj">Clase que invoca a la validation</param>
        /// <param name="eventArgs">Propiedad que ha cambiado en la clase</param>
        public static void NotifyValidate(object obj, PropertyChangedEventArgs eventArgs)
        {
            // The property is looked up by the name carried in the event.
            Type type = obj.GetType();
            PropertyInfo propInfo = type.GetProperty(eventArgs.PropertyName);

            // A wrong name points to a design error in the entity, not to bad data.
            if(propInfo == null)
                throw new NullReferenceException(string.Format("El nombre '{0}' de la propiedad con validación es incorrecto. Error de diseño.",eventArgs.PropertyName));

            //obtener en si el attribute
            var validationBase =
                (ValidationAttributeBase) propInfo.GetCustomAttributes(typeof (ValidationAttributeBase), false).FirstOrDefault();

            // Only the first ValidationAttributeBase is used, and properties without one are
            // skipped. A failing value makes Validate throw ValidationException from the setter
            // after the field has already changed.
            if(validationBase!=null)
                validationBase.Validate(propInfo.GetValue(obj, null), eventArgs.PropertyName);
        }
        #endregion
    }
}
