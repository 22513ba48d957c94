using static brinoria.docsven.Docsven;
using System.Data.SqlClient;
using brinoria.interficies;

namespace brinoria.docventatpv
{
    /// <summary>
    /// Clase obveVanTPV----------> clase con los métodos,propiedades y eventos para utilizar un ticket de TPV dentro de la aplicación
    /// </summary>
    public partial class obveVanTPV : obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IMarcaImpreso, IDocumentoMarcas
    {        
       #region "Metodos públicos"


       /// <summary>
       /// Converts the ticket with both prompts controlled by the caller, then flags the header as
       /// reserved; the result is always true, even if the conversion did not go through.
       /// </summary>
       public bool _Tiquet_to_albaran_Reservado(int tnTipoDoc, bool tlNoAskChangeClient, bool tlNoAskDataOfCountedClient)
       {
           _Tiquet_to_albaran(tnTipoDoc, tlNoAskChangeClient, tlNoAskDataOfCountedClient, false, "");
           // Set only after the conversion, so the reserved flag lands on the header that results
           // from it.
           _Cabecera._Reservar = true;
           return true;
       }

       #endregion

    }
}
