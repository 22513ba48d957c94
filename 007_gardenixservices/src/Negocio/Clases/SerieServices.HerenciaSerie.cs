using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.serie;
using brinoria.db;
using brinoria.ewbase.Clases;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : Serie
    {
    }
}
