/*
 * Declares general SII invoice data: text and boolean flags, an integer operation code and a
 * nullable operation date. It has the same load, clone and _DescargarDatos members as the other
 * invoice data parts.
 */
using System;
using System.Data;

namespace brinoria.interficies
{
    public interface IDatosAdicionalesFacturaGenerales
    {
        string _SIIFraMod { get; set; }
        string _DescFac { get; set; }
        int _Operacion { get; set; } // 1 ViaEmail - 2ViaPapel - 3CanalesOnline
        DateTime? _FechaOperacion { get; set; }
        bool _SIITercero { get; set; }
        int _TBTercero { get; set; }
        bool _SIIGas { get; set; }
        bool _SIIF1NoId { get; set; }
        bool _SIIRECM { get; set; }
        string _SIINifSuc { get; set; }
        string _SIIRazSuc { get; set; }
        bool _SIIEnCaDep { get; set; }
        bool _Load(DataRow toDatos);
        bool _Load(IAsientos toAsiento);
        void _Clonar(IDatosAdicionalesFacturaGenerales toDatosGenerales);
        void _DescargarDatos();
    }
}
