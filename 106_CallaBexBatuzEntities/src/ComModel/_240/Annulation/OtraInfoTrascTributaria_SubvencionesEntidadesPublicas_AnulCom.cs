/*
 * Gathers annulation entries for public-entity subsidies under one header for COM clients. A
 * client either assigns the whole SubvencionesEntidadesPublicas array or calls
 * AddSubvencionesEntidadesPublicas repeatedly, which builds a private list. The getter prefers the
 * assigned array and otherwise returns a copy of the list. Dispose releases the header and both
 * sources.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [Guid("C8C7FAFA-9924-42C6-8A86-915B4C54BAA5")]
    [ComSourceInterfaces(typeof(IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_240_Annulation.OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom")]
    public class OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom :  IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom
    {
        /// <summary>
        /// Private backing list for added subsidies; the getter exposes only copies made by
        /// ToArray.
        /// </summary>
        private List<IAnulacionSubvencionEntidadPublicaCom> _SubvencionesList;

        /// <summary>
        /// Header object; its Dispose is called when this container is disposed.
        /// </summary>
        public ICabeceraCom Cabecera { get; set; }

        private IAnulacionSubvencionEntidadPublicaCom[] _SubvencionesField;
        public IAnulacionSubvencionEntidadPublicaCom[] SubvencionesEntidadesPublicas
        {
            
            get
            {
                // A non-null assigned array wins, even if entries were also added.
                if (_SubvencionesField != null)
                {
                    return _SubvencionesField;
                }

                // Requires at least one added entry; an empty list falls through to null.
                if (_SubvencionesList != null && _SubvencionesList.Count > 0)
                {
                    return _SubvencionesList.ToArray();
                }

                // Example: after Dispose, or with nothing set or added, this returns null.
                return _SubvencionesField;                
            }

            set
            {
                // Replaces only the array, leaving previously added list entries in place.
                _SubvencionesField = value;
            }
        }

        /// <summary>
        /// Accepts null and duplicates without checks and keeps insertion order.
        /// </summary>
        public void AddSubvencionesEntidadesPublicas(IAnulacionSubvencionEntidadPublicaCom subvencion)
        {
            try
            {
                if (_SubvencionesList == null)
                {
                    // The list is created on first use, so the getter must handle it being null.
                    _SubvencionesList = new List<IAnulacionSubvencionEntidadPublicaCom>();
                }
                _SubvencionesList.Add(subvencion);
            }
            catch (Exception ex)
            {
                // Only the message text of the caught exception is carried into the new one.
                throw new Exception("Error al añadir una subvención a la lista. " + ex.Message);
            }

        }

        public void Dispose()
        {
            if (Cabecera != null)
            {
                // The header is disposed and released first.
                Cabecera.Dispose();
                Cabecera = null;
            }
            if (_SubvencionesList != null)
            {
                // Empties and drops the list without disposing its subsidy entries.
                _SubvencionesList.Clear();
                _SubvencionesList = null;
            }
            if (_SubvencionesField != null)
            {
                _SubvencionesField = null;
            }

        }
    }
}
