/*
 * Plain COM-visible container held by Config.SendFact for a manual deferred invoice send: the
 * invoice XML, Territorio, Host and MsgAnswerRequest, all strings with no logic.
 */
using CallaBex.TicketBAI.Interfaces.Entities;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_TicketBAI.SendFact")]
    [Guid("F11C0D97-04D5-4F8D-B2ED-BF2EE632CF34")]
    [ComSourceInterfaces(typeof(IConfig))]
    public class SendFact : ISendFact
    {

        public string XmlFact { get; set; }
        public string Territorio { get; set; }
        public string Host { get; set; }
        public string MsgAnswerRequest { get; set; }
       
    }
}
