/*
 * SQL Server CLR scalar functions. They return today's date, parse numbers leniently, give an MD5
 * hex digest, test whether a value of several SQL types is empty, read a file as Base64
 * (optionally as an image data URI) and give one SHA-1 digest per network adapter of a license
 * string plus that adapter's physical address. The functions share no state. _FileToBase64 only
 * forwards to _FileToBase64WithOptionalContentType with the prefix turned on.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

public class torvitix
{

    /// <summary>
    /// Marked non-deterministic because the result changes from day to day. DateAndTime.Today
    /// carries a midnight time part.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None, IsDeterministic = false)]
    public static SqlDateTime _Date()
    {
        // Final del procedimiento
        return DateAndTime.Today;
    }


    /// <summary>
    /// Commas become dots because Val only reads a period as the decimal separator, so "3,5" yields
    /// 3.5. Val stops at the first character it cannot parse, so "12abc" yields 12.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None, IsDeterministic = true)]
    public static SqlDouble _Val(object Valor)
    {
        // Final del procedimiento
        return Conversion.Val(Valor.ToString().Replace(",", "."));
    }


    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None, IsDeterministic = true)]
    public static string _MD5(string Valor)
    {
        long octetIdx = 0;
        System.Security.Cryptography.MD5 md5;
        System.Text.StringBuilder sc = new System.Text.StringBuilder();
        byte[] byteHash;
        string ret;

        md5 = System.Security.Cryptography.MD5.Create();
        // Encoding.Default is the host's default code page, so the digest of non-ASCII text
        // depends on the server's settings.
        byteHash = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(Valor));
        sc = new System.Text.StringBuilder();

        for (octetIdx = 0; octetIdx <= byteHash.Length - 1; octetIdx++)
        {
            // "x2" writes two lowercase hex digits per byte, so the 16-byte MD5 becomes a
            // 32-character string.
            sc.Append(byteHash[(int)octetIdx].ToString("x2"));
        }

        ret = sc.ToString();

        // Final del procedimiento
        return ret;
    }


    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None, IsDeterministic = true)]
    public static SqlBoolean _Empty(object Valor)
    {
        // A default SqlBoolean is Null. It stays Null when no branch matches, for example for a
        // SqlDateTime, or when an exception occurs. The check below then turns it into false.
        SqlBoolean ret = default(SqlBoolean);

        try
        {
            // Validaciones
            if (Valor == null || Valor.GetType() == typeof(DBNull))
            {
                ret = true;
            }
            else if (Valor.GetType() == typeof(SqlBoolean))
            {
                ret = ((SqlBoolean)Valor).IsFalse;
            }
            else if (Valor.GetType() == typeof(SqlChars) | Valor.GetType() == typeof(SqlString))
            {
                // Text counts as empty when nothing is left after trimming.
                if (Strings.Trim(Valor.ToString()) == "")
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            else if (Valor.GetType() == typeof(SqlByte) | Valor.GetType() == typeof(SqlDouble) | Valor.GetType() == typeof(SqlInt16) | Valor.GetType() == typeof(SqlInt32) | Valor.GetType() == typeof(SqlInt64) | Valor.GetType() == typeof(SqlSingle) | Valor.GetType() == typeof(SqlMoney) | Valor.GetType() == typeof(SqlDecimal))
            {
                // Any numeric type equal to zero counts as empty. The comma-to-dot swap lets
                // "0,00" parse as 0.
                if (Conversion.Val(Valor.ToString().Replace(",", ".")) == 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are swallowed, and the result then falls back to false below.
            ProjectData.SetProjectError(ex);
            ProjectData.ClearProjectError();
        }



        if (ret.IsNull)
        {
            ret = false;
        }

        // Final del procedimiento
        return ret;
    }


    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None, IsDeterministic = true)]
    public static string _FileToBase64(string filePath)
    {

        // Final del procedimiento
        return _FileToBase64WithOptionalContentType(filePath, true);
    }


    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None, IsDeterministic = true)]
    public static string _FileToBase64WithOptionalContentType(string filePath, bool includeContentType)
    {
        System.IO.FileStream fileOnDisk;

        //Validaciones
        //Aunque el ensamblado se establezca la "WITH PERMISSION_SET = SAFE" el 
        //acceso a archivos internos está permitido, por la tanto es necesaria una validación.

        if (filePath.Replace('/', '\\').StartsWith("\\\\"))
        {
            throw new System.Security.SecurityException("Esta función no permite procesar rutas de red.");
        }


        // FileShare.ReadWrite lets the file open even while another process has it open for
        // writing.
        fileOnDisk = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
        System.IO.BinaryReader br = new System.IO.BinaryReader(fileOnDisk);
        // The whole file is read in one call, with its length cast to int.
        byte[] bytes = br.ReadBytes((int)fileOnDisk.Length);
        string base64String = Convert.ToBase64String(bytes, 0, bytes.Length);
        br.Close();
        fileOnDisk.Close();

        string ret;

        if (includeContentType)
        {
            // The extension is taken without its leading dot and becomes the image subtype. For
            // example, "a.png" gives "data:image/png;base64,...". The "jpg" check is
            // case-sensitive, so "JPG" passes through unchanged.
            string ext = System.IO.Path.GetExtension(filePath).Remove(0, 1);

            if (ext == "jpg")
            {
                ext = "jpeg";
            }

            ret = "data:image/" + ext + ";base64," + base64String;
        }
        else
        {
            ret = base64String;
        }

        // Final del procedimiento
        return ret;
    }


    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None, IsDeterministic = true)]
    public static string _GetHashMacAddresses(string Licencia)
    {
        System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
        byte[] hash;
        string macWithHash = "";
        string Digest = "";

        foreach (System.Net.NetworkInformation.NetworkInterface macAddress in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
        {
            // Adapters without a physical address are skipped. Each remaining adapter adds a
            // 40-character SHA-1 hex digest of the license plus its address, followed by ";".
            if (macAddress.GetPhysicalAddress().ToString().Trim() != "")
            {
                hash = System.Text.Encoding.ASCII.GetBytes(Licencia + macAddress.GetPhysicalAddress().ToString().Trim());
                hash = sha1.ComputeHash(hash);
                Digest = "";

                foreach (var b in hash)
                {
                    Digest += b.ToString("x2");
                }

                macWithHash = macWithHash + Digest + ";";
            }
        }

        if (macWithHash.Length > 0)
        {
            // This strips the trailing separator, so two adapters give "digest1;digest2". With no
            // adapters the result is an empty string.
            macWithHash = macWithHash.Remove(macWithHash.LastIndexOf(";"));
        }

        return macWithHash;
    }

}
