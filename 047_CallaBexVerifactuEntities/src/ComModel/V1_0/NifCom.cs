/*
 * Wraps a single NIF string for COM clients. The class is registered under the ProgId spelled
 * NIFCom and stores the value without validation.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("5B91C7BE-6CA1-48BD-8C95-A55DB65DC729")]
    [ProgId("CallaBex_Verifactu_V1_0.NIFCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(INIFCom))]
    [ComVisible(true)]
    public class NIFCom: INIFCom
    {
        public string NIF { get; set; }
    }
}
