/*
 * Records one change as a triple: which DatoModificadoVeriFactu item changed, its value before,
 * and its value after. An instance can be built empty and filled through the properties, or built
 * in one step with the three-argument constructor.
 */
using gardenix.factucert.Negocio.Enums;
using System;

namespace gardenix.factucert.Negocio.Clases
{
    public class DatosModificadosCertificacionVerifactu
    {
        private DatoModificadoVeriFactu _oDatoModificado;
        /// <summary>
        /// Both values are typed object but start as an empty string, so a value that was never set
        /// reads as "" rather than null.
        /// </summary>
        private object _cValorAnterior = "";
        private object _cValorModificacion = "";

        public DatosModificadosCertificacionVerifactu()
        {

        }
        public DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu toDato, object toValorAnterior, object toValorNuevo)
        {
            DatoModificado = toDato;
            ValorAnterior = toValorAnterior;
            ValorModificacion = toValorNuevo;
        }

        public DatoModificadoVeriFactu DatoModificado
        {
            get { return _oDatoModificado; }
            set { _oDatoModificado = value; }
        }

        public Object ValorAnterior
        {
            get { return _cValorAnterior; }
            set { _cValorAnterior = value; }
        }

        public Object ValorModificacion
        {
            get { return _cValorModificacion; }
            set { _cValorModificacion = value; }
        }
    }
}
