/*
 * Wraps a MailAddressCollection for COM callers, exposing add, clear, count and the live
 * collection itself.
 */
using System.Net.Mail;
using System.Runtime.InteropServices;

namespace Sage.Core.Email
{
    [ClassInterface(ClassInterfaceType.None)]
    public class MailAddressList : IMailAddressList
    {
        MailAddressCollection addresses;

        public MailAddressList()
        {
            addresses = new MailAddressCollection();
        }

        public void Clear()
        {
            addresses.Clear();
        }

        public void Add(string address)
        {
            // MailAddressCollection parses the string, which may hold comma-separated addresses,
            // and throws FormatException on a malformed one.
            addresses.Add(address);
        }

        public int Count
        {
            get { return addresses.Count; }
        }

        public MailAddressCollection Addresses
        {
            get { return addresses; }
        }
    }
}
