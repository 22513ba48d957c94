using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using gardenix.factucert.Negocio.Clases;
using brinoria.empresa;
using brinoria.ewbase;
namespace gardenix.factucert.Visual.UserControls
{
    public partial class FactuCerUserControlConfig : UserControlConfig
    {
    }
}
