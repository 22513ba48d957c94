using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using gardenix.factucert.Helpers;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Constants;
using gardenix.factucert.Negocio.Exceptions;
using gardenix.factucert.Negocio.Processors.D400;
using gardenix.factucert.Negocio.Processors.Facturae;
using brinoria.empresa;
using brinoria.ewbase;
using VersionInfoAttribute = brinoria.ewbase.VersionInfoAttribute;
namespace gardenix.factucert.Visual.UserControls
{
    public partial class FactuCerUserControlConfig : UserControlConfig
    {
    }
}
