/*
 * COM-visible holder for one submission. XmlFact is the file path Process sends (and switches to
 * its "_Send" copy), Host is the destination, and Send fills in JsonRequest and, when non-empty,
 * MsgAnswerRequest.
 */
using CallaBex.Batuz.Interfaces.Entities;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities
{
    [ComVisible(true)]
    [Guid("586EFCB8-B504-41BC-B4E4-BCB9F28503F7")]
    [ProgId("CallaBex_Batuz.SendFact")]
    [ComSourceInterfaces(typeof(IConfig))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SendFact : ISendFact
    {
        public string XmlFact { get; set; }
        public string Host { get; set; }
        public string MsgAnswerRequest { get; set; }
        public string JsonRequest { get; set; }
    }
}
