/*
 * Rejects a property or field whose value equals a fixed value given to the attribute's
 * constructor, while a null value passes. Before comparing, IsValid converts the stored value to
 * the runtime type of the checked value when that type is decimal, double, int, bool or string, so
 * an int constant 0 can match a decimal 0m. Values of other types are compared against the
 * constructor value as it was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CallaBex.S50.ValidationsAttribute
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class NotEqualAttribute : System.ComponentModel.DataAnnotations.ValidationAttribute
    {
        private object _valueNotEqual;

        public NotEqualAttribute(object valueObj)
        {
            this._valueNotEqual = valueObj;
        }

        /// <summary>
        /// A null value passes.
        /// </summary>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value == null)
            {
                return ValidationResult.Success;
            }

            switch (value.GetType().Name)
            {
                case "Decimal":
                    _valueNotEqual = Convert.ToDecimal(_valueNotEqual);
                    break;
                case "Double":
                    _valueNotEqual = Convert.ToDouble(_valueNotEqual);
                    break;
                case "Int32":
                    _valueNotEqual = Convert.ToInt32(_valueNotEqual);
                    break;
                case "Boolean":
                    _valueNotEqual = Convert.ToBoolean(_valueNotEqual);
                    break;
                case "String":
                    _valueNotEqual = Convert.ToString(_valueNotEqual);
                    break;
            }

            // Equals on boxed values also compares their types, so without the conversion above an
            // Int32 5 would never equal a Decimal 5 and the check would pass.
            if (value.Equals(_valueNotEqual))
            {
                return new ValidationResult(ErrorMessage, new List<string>() { validationContext.MemberName });
            }

            return ValidationResult.Success;
        }

    }
}
