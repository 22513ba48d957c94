using gardenix.factucert.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;

namespace gardenix.factucert.DataAccess.Clases
{

    public partial class CertificationDA : BaseDA, ICertificationDA
    {
    }
}
