/*
 * Wraps a modified-data record so its changed field can be shown as text, next to the previous and
 * new values.
 */
using System;
using brinoria.objetos;

namespace gardenix.factucert.Visual.Forms
{
    public class DatosModificadosCertificacionDescripcionVerifactu : Negocio.Clases.DatosModificadosCertificacionVerifactu
    {
        /// <summary>
        /// Only DatoModificado is copied from dato; the previous and new values come from the
        /// separate arguments.
        /// </summary>
        public DatosModificadosCertificacionDescripcionVerifactu(Negocio.Clases.DatosModificadosCertificacionVerifactu dato, object tcValorAnt, object tcValorMod)
        {
            DatoModificado = dato.DatoModificado;
            ValorAnterior =tcValorAnt;
            ValorModificacion =tcValorMod;
        }

        private string _cDatoModificadoTexto = "";

        public string DatoModificadoTexto
        {
            get
            {
                string resultado = "Dato no definido";
                // A value not defined in DatoModificadoVeriFactu keeps the fallback text instead
                // of reaching __GetDescription.
                if (Enum.IsDefined(typeof(Negocio.Enums.DatoModificadoVeriFactu), DatoModificado))
                {
                    resultado = DatoModificado.__GetDescription();
                }

                return resultado;
            }
        }
    }
}
