#define psCs

using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.images;
using System.Windows.Forms;
using CallaBex.Onboarding.Interfaces;
using Sage.OneDriveManagement;
using CallaBex.FaceB2B;
using CallaBex.FaceB2B.Interfaces;
using System.Web.Script.Serialization;
using CallaBex.SII.Interfaces;

namespace brinoria.articulo
{
    /// <summary>
    /// Artículo de la base de datos.
    /// </summary>
    public partial class Articulo : ewMante, IArticulo
    {
    }
}
