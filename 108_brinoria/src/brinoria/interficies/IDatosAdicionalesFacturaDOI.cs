/*
 * Declares DOI invoice fields, three integers and two strings. It has the same
 * load-from-DataRow-or-entry, _Clonar and _DescargarDatos members as the article 25 data.
 */
using System.Data;

namespace brinoria.interficies
{
    public interface IDatosAdicionalesFacturaDOI
    {
        int _SIIDOIOpe { get; set; }
        int _SIIDOIDec { get; set; }
        int _SIIDOIPla { get; set; }
        string _SIIDOIDes { get; set; }
        string _SIIDOIDoc { get; set; }
        bool _Load(DataRow toDatos);
        bool _Load(IAsientos toAsiento);
        void _Clonar(IDatosAdicionalesFacturaDOI toDatosDOI);
        void _DescargarDatos();
    }
}
