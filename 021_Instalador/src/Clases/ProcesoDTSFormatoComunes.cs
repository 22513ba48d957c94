using System;
using System.Text.RegularExpressions;

namespace Instalador.Clases
{
    /// <summary>
    /// Clase encargada de validar el formato de la bd de comunes COMUYY.
    /// </summary>
    public class ProcesoDTSFormatoComunes : ProcesoDTSValidacionBase
    {
        /// <summary>
        /// Proceso que es ejecutado.
        /// </summary>
        public override string _Proceso
        {
            get { return "Validación del formato de la base de datos de COMUNES"; }
        }

        /// <summary>
        /// Indica el tipo de la categoria del test.
        /// </summary>
        public override TiposCategoriaDTS _TipoCategoria
        {
            get { return TiposCategoriaDTS.RequisitosMinimos; }
        }


        /// <summary>
        /// Implementa la validación del proceso
        /// </summary>
        public override bool _Validate()
        {
            // The required form is exactly 8 characters: "COMU" followed by 4 digits, for example
            // COMU0001. StartsWith here is case-sensitive and culture-sensitive.
            bool llOk = !String.IsNullOrWhiteSpace(_oProcesosActuaDTS._cBdComunes) && _oProcesosActuaDTS._cBdComunes.Length == 8 && (_oProcesosActuaDTS._cBdComunes).StartsWith("COMU") && this.IsNumber(_oProcesosActuaDTS._cBdComunes.Substring(4));
            if (!llOk)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "El formato de la base de datos de COMUNES debería cumplir el siguiente formato COMU + 4 dígitos numéricos."));
            }

            return llOk;
        }

        public ProcesoDTSFormatoComunes(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS) { }

        private bool IsNumber(string tcCadena)
        {
            if (tcCadena.Length == 0)
                return false;

            // The regex anchors (^ and $) reject any non-digit characters. Empty input is refused
            // earlier, since the pattern needs at least one digit.
            Regex regex = new Regex("^[0-9]+$");
            if (regex.IsMatch(tcCadena))
                return true;

            return false;
        }
    }
}
