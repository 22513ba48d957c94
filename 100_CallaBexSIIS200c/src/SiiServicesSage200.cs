/*
 * Declares the two COM-creatable classes that add no override of BindPlugin, so they run with
 * whatever binding SiiServicesXmlSoap and SiiServices implement themselves.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII;
using System.Runtime.InteropServices;

namespace CallaBex.SII.S200c
{
    [Guid("EEA0A88D-0A69-4079-8CCC-1A91CD16C83F"),
	ClassInterface(ClassInterfaceType.None),
	ComSourceInterfaces(typeof (ISiiServicesXmlSoap)),
	ProgId("CallaBex_SII_S200C.SiiServicesSoapSage200"),
	ComVisible(true)]
    public class SiiServicesSoapSage200 : SiiServicesXmlSoap
    {
        public SiiServicesSoapSage200() : base() { }
    }
    
    /// <summary>
    /// Registered as a separate COM class from the XML/SOAP one above; clients choose between them
    /// by ProgId.
    /// </summary>
    [Guid("39E9CB1E-6B1C-4EBB-A3B2-629195AFDEAC"),
    ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces(typeof(ISiiServices)),
    ProgId("CallaBex_SII_S200C.SiiServicesSage200"),
    ComVisible(true)]
    public class SiiServicesSage200 : SiiServices
    {
        public SiiServicesSage200() : base() { }
    }
}
