/*
 * Checks an argument array against an ExpectedParameters description. The array must be non-empty
 * and have the expected count, and each argument's runtime type must be assignable to the expected
 * type at the same position.
 */
using brinoria.functions;
using System;

namespace CallaBex.S50.Addons
{
    internal class ValidateParameters
    {
        private readonly object[] parameters;
        private ExpectedParameters oExpectedParameters;

        public ValidateParameters(ExpectedParameters oParameters, object[] parameters)
        {
            this.parameters = parameters;
            this.oExpectedParameters = oParameters;
        }

        public bool Validate()
        {
            //Tiene que tener los mismos parámetros (número y tipo) que los esperados
            if (parameters == null || parameters.Length == 0)
                return false;

            // The count test runs first because && stops at its failure, so indexing Types by
            // position below never goes past the expected array.
            if (!(ValidateNumberOfParams() && ValidateTypesOfParams()))
                return false;

            return true;
        }

        private bool ValidateNumberOfParams()
        {
            return parameters.Length == oExpectedParameters.NumberOfParameters;
        }

        private bool ValidateTypesOfParams()
        {
            // Type.GetTypeArray gives each argument's runtime type. At the first mismatch a
            // message box names the offending type and validation fails.
            Type[] types = Type.GetTypeArray(parameters);

            int cont = 0;
            foreach (var type in types)
            {
                if (!oExpectedParameters.Types[cont].IsAssignableFrom(type))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Error en validación de parámetros en addon " + type.Name);
                    return false;
                }
                cont++;
            }
            return true;
        }
    }
}
