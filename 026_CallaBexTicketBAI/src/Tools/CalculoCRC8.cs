using System;
using System.Text;

namespace CallaBex.TicketBAI.Tools
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The control character of the TicketBAI identifier and of the QR URL: a CRC-8 of the text
    /// (polynomial x^8 + x^2 + x + 1, initial value 0), given as three digits "000" to "255".
    /// On failure it returns null and leaves the error in MsgError, like the other tools.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class CalculoCRC8
    {
        private static string _msgError;
        public static string MsgError => _msgError;

        public static string Calculate(string input)
        {
            _msgError = null;
            try
            {
                byte crc = 0;
                foreach (byte b in Encoding.UTF8.GetBytes(input))
                {
                    crc ^= b;
                    for (int i = 0; i < 8; i++)
                        crc = (crc & 0x80) != 0 ? (byte)((crc << 1) ^ 0x07) : (byte)(crc << 1);
                }
                return crc.ToString("000");
            }
            catch (Exception ex)
            {
                _msgError = "6003 | Exception: " + ex.Message;
                return null;
            }
        }
    }
}
