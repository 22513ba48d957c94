/*
 * Extra listing data under _Key that writes to an XElement list and reads back from one element.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace brinoria.interficies
{
    public interface IInfoAdicionalListados
    {
        List<XElement> _ToXElement();
        bool _FromXElement(XElement toElement);
        string _Key { get; }
    }
}
