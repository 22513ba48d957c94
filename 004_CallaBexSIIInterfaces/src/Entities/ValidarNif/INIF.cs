/*
 * Describes one NIF entry as plain Nif and Nombre text, exposed to COM as a dual interface.
 */
namespace CallaBex.SII.Interfaces.Entities.ValidarNif
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
     [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INIF
    {
        string Nif { get; set; }
        string Nombre { get; set; }
        
    }

}
