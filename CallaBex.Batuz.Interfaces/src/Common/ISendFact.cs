using CallaBex.Batuz.Interfaces.Entities;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of SendFact (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces.Entities
{
    [ComVisible(true)]
    public interface ISendFact
    {
        string XmlFact { get; set; }
        string Host { get; set; }
        string MsgAnswerRequest { get; set; }
        string JsonRequest { get; set; }
    }
}
