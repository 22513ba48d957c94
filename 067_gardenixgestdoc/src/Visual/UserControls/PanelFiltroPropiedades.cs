/*
 * A document filter panel that first registers an extra filter keyed "Propiedad" and titled for
 * additional properties, and then lets the base class add its own filters. The extra filter loads
 * its elements from the PROPIEDAD table of the GESTDOC database, showing Nombre and using Codigo
 * as the value.
 */
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace gardenix.gestdoc.Visual.UserControls
{
  public class PanelFiltroPropiedades : FiltroDocumentosPanel
  {
    private System.ComponentModel.IContainer components;

    public override void _AddFiltros()
    {
      FiltroDocumentos loFiltro = new FiltroDocumentos("Propiedad");
      loFiltro._OcultarTodos = true;
      loFiltro._Titulo = "Propiedades adicionales";
      loFiltro._LoadElementsFrom("GESTDOC", "PROPIEDAD", "Nombre", false, "", "Codigo");
      _AddFiltro(loFiltro);
      base._AddFiltros();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
  }
}
