/*
 * Checks that the issuing company's fiscal identity is configured on the global company record. A
 * blank tax ID fails at once with its own message. Otherwise the required name fields depend on
 * whether the ID belongs to a natural person. Each outcome is reported through _NewResult, and the
 * same flag is returned.
 */
using brinoria.enumerations;
using brinoria.functions;
using brinoria.global;
using System;

namespace gardenix.factucert.Procesos
{
    public class ValidacionFacturaCertificadaEmpresaEmisora : ValidacionFacturaCertificada
    {
        #region métodos

        #region publics

        /// <summary>
        /// Returns true only when the tax ID is present and the name fields required for its kind
        /// of holder are filled; whitespace-only values count as missing.
        /// </summary>
        public override Boolean _Execute()
        {
            Boolean rs = false;
            //valido que el NIF de la empresa emisora esté informado
            if (String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._CifTC))
            {
                _NewResult(rs, "Es necesario configurar el NIF de la empresa emisora en el mantenimiento de empresa." + Environment.NewLine + "Revise la identificación fiscal del apartado de Datos Fiscales de la página General.", TipoMensaje.Error);
            }
            else
            {

                // A natural-person ID needs both surname and first name; any other ID needs only
                // the surname field.
                if(FUNCTIONS._NIFPersonaFisica(EW_GLOBAL._Empresa._CifTC))
                {
                    //valido que tenga informados los nombre y apellidos de la persona fisica
                    rs = !String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._ApellidosTC)
                        && !String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._NombreTC);
                }
                else
                {
                    //valido que tenga informado el nombre o razon social de la empresa
                    rs = !String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._ApellidosTC);
                }
                // Runs whether the name check passed or failed, passing rs so the recorded result
                // carries the actual outcome.
                _NewResult(rs, "Es necesario configurar el nombre de la empresa emisora en el mantenimiento de empresa." + Environment.NewLine + "Revise la identificación fiscal del apartado de Datos Fiscales de la página General.", TipoMensaje.Error);
            }
            return rs;
        }

        #endregion

        #endregion

        #region propiedades

        #region publics

        /// <summary>
        /// Fixed label identifying this validation.
        /// </summary>
        public override string _Descripcion
        {
            get
            {
                return "Validación de la empresa emisora";
            }
        }


        #endregion

        #endregion
    }
}
