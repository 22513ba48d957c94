/*
 * Attribute carrying a periodicity code and a display name. Both default to empty strings, and
 * their private setters fix them once the attribute is constructed.
 */
using System;

namespace brinoria.listados.Procesos.Planificaciones
{
    public class TipoPeriodicidadInfoAttribute : Attribute
    {
        public TipoPeriodicidadInfoAttribute(string tcCodigoPeriodicidad = "", string tcNombrePeriodicidad = "")
        {
            SetProperties(tcCodigoPeriodicidad, tcNombrePeriodicidad);
        }

        void SetProperties(string tcCodigoPeriodicidad, string tcNombrePeriodicidad)
        {
            _cCodigoPeriodicidad = tcCodigoPeriodicidad;
            _cNombrePeriodicidad = tcNombrePeriodicidad;
        }

        #region Properties
        public string _cCodigoPeriodicidad { get; private set; }
        public string _cNombrePeriodicidad { get; private set; }
        #endregion
    }
}
