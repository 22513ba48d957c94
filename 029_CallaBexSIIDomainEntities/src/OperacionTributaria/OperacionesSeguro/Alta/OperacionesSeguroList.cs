/*
 * ListBase of OperacionesSeguro entries. Both AltaOperacionesSeguros and BajaOperacionesSeguros
 * hold their records in this type.
 */
using System.Collections.Generic;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta
{
    public class OperacionesSeguroList :
                                            ListBase<IOperacionesSeguro, OperacionesSeguro>,
                                            IOperacionesSeguroList
    {
        public OperacionesSeguroList()
        {
        }

        /// <summary>
        /// Forwards the given list to the ListBase constructor.
        /// </summary>
        public OperacionesSeguroList(List<IOperacionesSeguro> list)
            : base(list)
        {
        }

        /// <summary>
        /// The explicit interface members forward to the inherited ToList, ToArray and ToObject, so
        /// calls through IOperacionesSeguroList reach the ListBase behaviour.
        /// </summary>
        IList<IOperacionesSeguro> IOperacionesSeguroList.ToList()
        {
            return ToList();
        }

        IOperacionesSeguro[] IOperacionesSeguroList.ToArray()
        {
            return ToArray();
        }
        
        void IOperacionesSeguroList.ToObject(IList<IOperacionesSeguro> list)
        {
            ToObject(list);
        }
    }
}
