/*
 * Validates a property or field that holds one or more email addresses separated by semicolons,
 * reporting the error message against the member when any entry is malformed. IsValid turns the
 * value into a string and hands it to DoValidation, which passes blank input and otherwise checks
 * each entry in turn.
 */
using System;
using System.Net.Mail;
using System.ComponentModel.DataAnnotations;

namespace CallaBex.S50.ValidationsAttribute
{
    public class EmailFormatAttribute : System.ComponentModel.DataAnnotations.ValidationAttribute
    {
        public EmailFormatAttribute(string errorMessage) : base(errorMessage)
        {            
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {

            if (!DoValidation(Convert.ToString(value)))
            {
                return new ValidationResult(ErrorMessage, new[] { validationContext.MemberName });
            }

            return ValidationResult.Success;

        }

        private bool DoValidation(string value)
        {
            bool isValidEmail = false;

            if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
            {
                return true;
            }

            string[] emails = value.Split(';');
            if (emails.Length == 0)
            {
                emails[0] = value;
            }

            foreach (var email in emails)
            {
                try
                {
                    MailAddress m = new MailAddress(email);

                    isValidEmail = m.Address.Trim() == email.Trim();
                }
                catch (FormatException)
                {
                    isValidEmail = false;
                }
                catch (ArgumentException)
                {
                    isValidEmail = false;
                }

                if (!isValidEmail) break;
            }
            return isValidEmail;
        }
    }
}
