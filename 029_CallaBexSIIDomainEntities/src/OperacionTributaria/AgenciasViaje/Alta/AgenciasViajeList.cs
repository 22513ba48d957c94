/*
 * Typed list of travel agency operations built on ListBase. It exposes ToList, ToArray and
 * ToObject through IAgenciasViajeList by forwarding to the inherited members.
 */
namespace CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Alta
{
    using System.Collections.Generic;

    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;

    public class AgenciasViajeList : COM.ListBase<IAgenciasViaje, AgenciasViaje>, IAgenciasViajeList
    {
        public AgenciasViajeList()
        {
        }
        /// <summary>
        /// Passes the supplied list to ListBase's constructor.
        /// </summary>
        public AgenciasViajeList(List<IAgenciasViaje> list)
            : base(list)
        {
        }

        IList<IAgenciasViaje> IAgenciasViajeList.ToList()
        {
            return ToList();
        }

        IAgenciasViaje[] IAgenciasViajeList.ToArray()
        {
            return ToArray();
        }

        /// <summary>
        /// Forwards to the inherited ToObject with the same list argument.
        /// </summary>
        void IAgenciasViajeList.ToObject(IList<IAgenciasViaje> list)
        {
            ToObject(list);
        }
    }
}
