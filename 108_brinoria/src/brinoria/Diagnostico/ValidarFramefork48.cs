/*
 * Diagnostic check that reports whether .NET Framework 4.8 is installed on the terminal, as a
 * single result. Installed with no error message gives Correcto. Installed but with an error
 * message gives Warning and shows that message. Not installed gives Error.
 */
using System;
using System.Collections.Generic;
using adv = brinoria.DiagnosticoAutomatico;
using sage._50;

namespace brinoria.Diagnostico
{
    public class ValidarFramefork48 : adv.Diagnosticos.PruebaDiagnostica
    {


        public override IEnumerable<adv.IResultadoPruebaDiagnostica> Ejecutar()
        {
            // The checker is disposed when the method returns.
            using (ValidaFramework48 loTerminal = new ValidaFramework48())
            {

                adv.IResultadoPruebaDiagnostica result = GetResultadoPreconfigurado();

                if (loTerminal.GetFrameWorkInstalled())
                {
                    if (string.IsNullOrEmpty(loTerminal._ErrorMessage))
                    {
                        // Each description starts with a line break.
                        result.Descripcion = Environment.NewLine + "El framework 4.8 está instalado.";
                        result.Resultado = adv.TipoResultadoPruebaDiagnostica.Correcto;
                    }
                    else
                    {
                        result.Descripcion = Environment.NewLine + loTerminal._ErrorMessage;
                        result.Resultado = adv.TipoResultadoPruebaDiagnostica.Warning;
                    }
                }
                else
                {
                    result.Descripcion = Environment.NewLine + "El framework 4.8 no está instalado.";
                    result.Resultado = adv.TipoResultadoPruebaDiagnostica.Error;
                }
                return new List<adv.IResultadoPruebaDiagnostica>() { result };
            }
        }


        /// <summary>
        /// Registers the check under the Terminal category with its title and description.
        /// </summary>
        public ValidarFramefork48() :
            base(adv.TipoCategoriaPruebaDiagnostica.Terminal, "Comprobación de la versión de Microsoft .NET Framework ",
                "Comprueba si esta instalada la versión 4.8 de Microsoft .NET Framework en el terminal.")
        {

        }
    }
}
