/*
 * Contract for validators exposing IsValid, ErrorMessage and a Validate call.
 */
namespace CallaBex.SII.Domain.Services.Validators
{
    public interface IValidator
    {
        bool IsValid { get; set; }

        string ErrorMessage { get; }

        void Validate();
    }
}
