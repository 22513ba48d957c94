/*
 * Contracts for controls that expose a settable read-only flag and a validation-error flag.
 */
using System.ComponentModel;
using brinoria.ewbase;

namespace brinoria.objetos
{
        public interface IReadOnly
    {
        bool ReadOnly
        {
            get;
            set;
        }
    }

    public interface IValidationControl
    {
        bool _ErrorValidation { get; set;}
    }
}
