#pragma warning disable

using brinoria;
using brinoria.functions;
using brinoria.objetos.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.@global.DependencyInjection;
using System;
using System.Windows.Forms;
using brinoria.articulo.Clases;
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Negocio.Clases;
using brinoria.articulo.Forms;

namespace gardenix.offline.Visual.Forms
{
  public partial class ExtensionFrmFactorPuntos : IDisposable
  {
  }
}
