/*
 * Holds an XML payload string and a host name, exposed to COM as CallaBex_Verifactu.SendFact and
 * referenced from Config.SendFact.
 */
using CallaBex.Verifactu.Interfaces.Entities;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConfig))]
    [Guid("288A4DCF-1654-4E04-80F1-D87178138E61")]
    [ComVisible(true)]
    [ProgId("CallaBex_Verifactu.SendFact")]
    public class SendFact : ISendFact
    {
        public string XmlFact { get; set ; }
        public string Host { get; set; }
    }
}
