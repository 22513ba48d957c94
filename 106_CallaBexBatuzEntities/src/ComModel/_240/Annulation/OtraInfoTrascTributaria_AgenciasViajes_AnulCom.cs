using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// Información ANULAR específica de la plataforma tributaria del SII (utilizable sólo a través de la plataforma) cuando el objeto del registro es una OTRA INFORMACIÓN TRASCENDENTE EFECTOS TRIBUTARIOS.
    /// [B][R] [N]Agencias de Viajes
    /// ID: 9969 - Elemento no monitorizado.
    /// </summary>
    [Guid("E9ADE317-57C2-4234-BBE7-CCEB5EC2A124"), ProgId("CallaBex_Batuz_240_Annulation.OtraInfoTrascTributaria_AgenciasViajes_AnulCom"), ComSourceInterfaces(typeof(IOtraInfoTrascTributaria_AgenciasViajes_AnulCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class OtraInfoTrascTributaria_AgenciasViajes_AnulCom : IOtraInfoTrascTributaria_AgenciasViajes_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        private List<IAnulacionAgenciaViajeCom> _AgenciasViajesList;
        private IAnulacionAgenciaViajeCom[] _AgenciasViajesField;
        /// <summary>
        /// [X+][C]Detalle Agencias de viajes
        /// ID: 7231 - Elemento no monitorizado.
        /// </summary>
        public IAnulacionAgenciaViajeCom[] AgenciasViajes
        {
            get
            {
                // An array assigned through the setter overrides entries added with the Add
                // method.
                if (_AgenciasViajesField != null) return _AgenciasViajesField;
                // Each read copies the list into a new array.
                if (_AgenciasViajesList != null && _AgenciasViajesList.Count > 0) return _AgenciasViajesList.ToArray();
                // Null is returned when nothing was set and nothing was added.
                return _AgenciasViajesField;
            }
            set
            {
                // Setting null restores visibility of the added entries.
                _AgenciasViajesField = value;
            }
        }

        public void AddAgenciasViajes(IAnulacionAgenciaViajeCom AgenciasViajesCom)
        {
            try
            {
                // The list is created lazily on the first add.
                if (_AgenciasViajesList == null) _AgenciasViajesList = new List<IAnulacionAgenciaViajeCom>();
                if (_AgenciasViajesList != null)
                {
                    _AgenciasViajesList.Add(AgenciasViajesCom);
                }
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is carried into the new one.
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// The header is disposed; the agency entries are not disposed, only dereferenced.
        /// </summary>
        public void Dispose()
        {
            if (Cabecera != null)
            {
                Cabecera.Dispose();
                Cabecera = null;
            }

            if (_AgenciasViajesList != null)
            {
                _AgenciasViajesList.Clear();
                _AgenciasViajesList = null;
            }
            if (_AgenciasViajesField != null)
            {
                _AgenciasViajesField = null;
            }
        }
    }

    /// <summary>
    /// ID Agencia de Viajes
    /// NOTA. Smilat a esquema 500
    /// ID: 7247 - Elemento no monitorizado.
    /// </summary>
    [Guid("15D75B4E-0B0A-4952-9A37-A5C11A3F86FB"), ProgId("CallaBex_Batuz_240_Annulation.AnulacionAgenciaViajeCom"), ComSourceInterfaces(typeof(IAnulacionAgenciaViajeCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionAgenciaViajeCom : IAnulacionAgenciaViajeCom
    {
        /// <summary>
        /// ID Agencia de Viajes
        /// ID: 7240 - Elemento no monitorizado.
        /// </summary>
        public IIDAgenciaViajeCom IDAgenciaViaje { get; set; }

        /// <summary>
        /// Drops the agency identifier reference without disposing it.
        /// </summary>
        public void Dispose()
        {
            if (IDAgenciaViaje != null)
            {
                IDAgenciaViaje = null;
            }
        }
    }

    /// <summary>
    /// ID Agencia de Viajes
    /// ID: 7274 - Elemento no monitorizado.
    /// </summary>
    [Guid("A2FF0370-689E-4D64-A152-FC83A2E64C17"), ProgId("CallaBex_Batuz_240_Annulation.IDAgenciaViajeCom"), ComSourceInterfaces(typeof(IIDAgenciaViajeCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class IDAgenciaViajeCom : IIDAgenciaViajeCom
    {
        /// <summary>
        /// [N]DocumentoTypeType
        /// ID: 7241 - Elemento no monitorizado.
        /// </summary>
        public IDocumentoTypeCom Declarado { get; set; }

        /// <summary>
        /// Drops the declared-document reference without disposing it.
        /// </summary>
        public void Dispose()
        {
            if (Declarado != null)
            {
                Declarado = null;
            }
        }
    }
}
