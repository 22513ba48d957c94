/*
 * ListBase of CobroMetalico entries. Both AltaCobrosMetalicos and BajaCobrosMetalicos hold their
 * records in this type.
 */
using System.Collections.Generic;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta
{
    public class CobrosMetalicoList :
                                            ListBase<ICobroMetalico, CobroMetalico>,
                                            ICobrosMetalicoList
    {
        public CobrosMetalicoList()
        {
        }

        public CobrosMetalicoList(List<ICobroMetalico> list)
            : base(list)
        {
        }

        /// <summary>
        /// These explicit interface members forward to the inherited ToList, ToArray and ToObject,
        /// so a caller holding ICobrosMetalicoList gets the ListBase behaviour.
        /// </summary>
        IList<ICobroMetalico> ICobrosMetalicoList.ToList()
        {
            return ToList();
        }

        ICobroMetalico[] ICobrosMetalicoList.ToArray()
        {
            return ToArray();
        }
        
        void ICobrosMetalicoList.ToObject(IList<ICobroMetalico> list)
        {
            ToObject(list);
        }
    }
}
