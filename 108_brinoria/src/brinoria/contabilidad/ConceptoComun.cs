/*
 * Maintains common concepts in the concepcomu table of COMUNES, keyed by Codigo and edited through
 * frmConceptosComunes; the code constructor loads the record straight away.
 */
using brinoria.ewbase;
using brinoria.@global;
using System;

namespace brinoria.contabilidad
{
    public class ConceptoComun : ewMante
    {
        /// <summary>
        /// Public flag that starts as false; nothing in this class sets it.
        /// </summary>
        public bool _EnUso = false;

        public ConceptoComun()
        {
            Inicializar();
        }

        /// <summary>
        /// Inicializar resets _Codigo to empty, so it must run before the code is assigned and
        /// _Load is called.
        /// </summary>
        public ConceptoComun(String tcCodigo)
        {
            Inicializar();
            _Codigo = tcCodigo;
            _Load();
        }

        private void Inicializar()
        {
            // Propiedades privadas
            _Clave = "Codigo";
            _DataBase = "COMUNES";
            _Tabla = "concepcomu";
            _TituloMantenimiento = "Mantenimiento de conceptos comunes";
            _Pantalla = "CONCEPTOSCOMUNES";
            _FormManteBaseType = typeof(frmConceptosComunes);

            // Inicialización de propiedades
            _Codigo = string.Empty;
        }
    }
}
