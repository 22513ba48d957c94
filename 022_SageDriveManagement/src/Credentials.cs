/*
 * Holds a name, client id and credential string behind ICredentials, and its constructor also
 * chooses which TLS versions the whole process allows. The properties store whatever they are
 * given without checks, so null or blank values are kept.
 */
using System;
using System.Runtime.InteropServices;
using Sage.DriveManagement.Interfaces;

namespace Sage.DriveManagement
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach the
    /// members only through the interfaces the class implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICredentials))]
    [ComVisible(true), ProgId("Sage_DriveManagement.Credentials"), Guid("724B5455-BCC1-4CFA-8167-6453AD7DCA2E")]
    public class Credentials : ICredentials
    {
        string _Name;
        string _ClientId;
        string _Credential;
        public Credentials()
        {
            // The three flags are OR-ed into one SecurityProtocolType and written to the static
            // ServicePointManager. Every construction therefore overwrites the protocol setting
            // for all later connections in the process.
            int tls = 192;
            int tls11 = 768;
            int tls12 = 3072;

            // Enable TLS 1.0, 1.1 and 1.2 by their numeric values
            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(tls | tls11 | tls12);
        }
        #region ICredentials Members

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ClientId
        {
            get { return _ClientId; }
            set { _ClientId = value; }
        }

        public string Credential
        {
            get { return _Credential; }
            set { _Credential = value; }
        }
        #endregion
        /// <summary>
        /// Override ToString() method
        /// for a string representation of <see cref="Credentials"/>
        /// </summary>
        /// <returns>Formatted string</returns> 
        public override string ToString()
        {
            string rClientId = "";
            // Example: Name "Main", ClientId "c1" and Credential null give "Main,[|c1]", because
            // null concatenates as empty; if both are blank the result is "Main,".
            if (!string.IsNullOrWhiteSpace(ClientId) || !string.IsNullOrWhiteSpace(Credential))
            {
                //that requires at least one of clientId or Credential to be given
                rClientId = "[" + Credential + "|" + ClientId + "]";
            }
            return Name + "," + rClientId;
        }
    }
}
