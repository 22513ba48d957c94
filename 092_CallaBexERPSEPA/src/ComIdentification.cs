/*
 * Exposes identifier generation to COM clients by delegating to GenericValues. One method builds
 * the full identifier with country code and control digit. The other first switches the passed
 * object to transfer mode. Exceptions are rethrown to the caller.
 */
using System;
using System.Runtime.InteropServices;
namespace CallaBex.ERP.SEPA
{
    [ComVisible(true)]
    [Guid("82497FDE-2014-4ED2-94BC-D2F59D6F9BA1")]
    [ProgId("CallaBex_ERP_SEPA.ComIdentification")]
    public class ComIdentification
    {
        public ComIdentification()
        {
        }

        public string GenerateIdentification(IIdentification _Identification)
        {
            try
            {
                return GenericValues.GenerateIdentification(_Identification);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GenerateIdentificationTransfer(IIdentification _Identification)
        {
            try
            {
                // A null object skips the flag and reaches GenericValues, which returns null for
                // it; otherwise the flag stays set on the caller's object.
                if (_Identification != null)
                {
                    _Identification.IsTransfer = true;
                }
                return GenericValues.GenerateIdentificationTransfer(_Identification);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
