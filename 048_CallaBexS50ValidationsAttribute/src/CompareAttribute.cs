using System;
using System.ComponentModel.DataAnnotations;

namespace CallaBex.S50.ValidationsAttribute
{
    /// <summary>
    /// Compares the decorated member with another property of the same object, named by string and
    /// read by reflection at validation time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class CompareAttribute : System.ComponentModel.DataAnnotations.ValidationAttribute
    {
        public enum OperatorType
        {
            LessThan = 0,
            LessOrEqualThan = 1,
            GreatherThan = 2,
            GreatherOrEqualThan = 3,
            Equal = 4,
            Distinct = 5,
        };

        private readonly string _comparisonProperty;
        private readonly OperatorType _operatorType;

        public CompareAttribute(OperatorType operatorType, string comparisonProperty)
        {
            _comparisonProperty = comparisonProperty;
            _operatorType = operatorType;
        }

        /// <summary>
        /// Throws rather than failing validation when the named property is missing, the two values
        /// differ in runtime type, or either is not IComparable.
        /// </summary>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {

            var errorMessage = ErrorMessageString;

            //obtain data from comparisonProperty
            var comparisonProperty = validationContext.ObjectType.GetProperty(_comparisonProperty);
            if (comparisonProperty == null)
            {
                throw new ArgumentException("Comparison property with this name not found");
            }
            var comparisonValue = comparisonProperty.GetValue(validationContext.ObjectInstance, null);

            // An empty value compared with a DateTime passes, and so does any value compared with
            // an unset property, so an unset optional date is not rejected.
            if (comparisonValue == null || comparisonValue.GetType() == (typeof(System.DateTime)) && value == null)
            {
                return ValidationResult.Success;
            }

            //check if object has implemented IComparable method
            if (!(comparisonValue is System.IComparable))
            {
                throw new ArgumentException("Comparison property has not implemented IComparable interface");
            }
            if (!(value is System.IComparable))
            {
                throw new ArgumentException("value has not implemented IComparable interface");
            }

            //check if data is the same type, if it fails, it means that is not the same type and we can not compare them
            System.IComparable cm = (System.IComparable)value;
            // Types must match exactly: an int compared with a long throws even though both are
            // IComparable.
            if (value.GetType() != comparisonValue.GetType())
            {
                throw new ArgumentException("The properties types must be the same");
            }

            bool isValid = false;
            // Only the sign of CompareTo matters, e.g. 5 against 3 gives a positive number, so
            // GreatherThan passes and LessThan fails.
            int integerValue = cm.CompareTo((System.IComparable)comparisonValue);
            // An operator outside the enum leaves isValid false and always fails.
            switch (_operatorType)
            {
                case OperatorType.LessThan:
                    isValid = integerValue < 0;//value is less than comparisonProperty
                    break;
                case OperatorType.LessOrEqualThan:
                    isValid = integerValue <= 0;//value is less than or equal a comparisonProperty
                    break;
                case OperatorType.GreatherThan:
                    isValid = integerValue > 0;//value is greater than comparisonProperty
                    break;
                case OperatorType.GreatherOrEqualThan:
                    isValid = integerValue >= 0;//value is greater than or equal comparisonProperty
                    break;
                case OperatorType.Equal:
                    isValid = integerValue == 0;//value and comparisonProperty are equals
                    break;
                case OperatorType.Distinct:
                    isValid = integerValue != 0;//value and comparisonProperty are not equals
                    break;
            }

            //check if our property is valid
            if (!isValid)
            {
                return new ValidationResult(errorMessage, new[] { validationContext.MemberName });
            }

            return ValidationResult.Success;
        }
    }
}
