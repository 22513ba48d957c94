/*
 * Declares article 25 invoice fields, three integers and two strings. They can be loaded from a
 * DataRow or an accounting entry, copied with _Clonar and handled by _DescargarDatos.
 */
using System.Data;

namespace brinoria.interficies
{
    public interface IDatosAdicionalesFacturaArt25
    {
        int _SII25Pago { get; set; }
        int _SII25TBien { get; set; }
        int _SII25TDoc { get; set; }
        string _SII25Prot { get; set; }
        string _SII25Nota { get; set; }
        bool _Load(DataRow toDatos);
        bool _Load(IAsientos toAsiento);
        void _Clonar(IDatosAdicionalesFacturaArt25 toDatosArt25);
        void _DescargarDatos();
    }
}
