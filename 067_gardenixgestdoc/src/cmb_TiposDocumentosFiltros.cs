/*
 * Supplies the drop-down values for the widget's default-page property: the Description text of
 * each enum member in declaration order, which gives "Documentos" and "Filtros". "Filtros" is the
 * exact text WidgetGestDoc maps to tab 1.
 */
using System.ComponentModel;
using System.Collections.Generic;
using brinoria.objetos.Widgets;
using brinoria.functions;
using System.Linq;

namespace gardenix.gestdoc
{
  public class cmb_TiposDocumentosFiltros : cmb_List
  {
    internal enum TiposDocumentosFiltos
    {
      /// <summary>
      /// Página de documentos
      /// </summary>
      [Description("Documentos")]
      Documentos,
      /// <summary>
      /// Página de filtros
      /// </summary>
      [Description("Filtros")]
      Filtros,
    } //TiposDocumentosFiltos

    public override List<string> _CargarDatos(ITypeDescriptorContext context)
    {
      // A designer context without an instance or a property descriptor falls back to the list
      // from the base class.
      if (context != null && context.Instance != null && context.PropertyDescriptor != null)
      {
        List<string> loList = new List<string>();

        // Enum.GetValues returns the members ordered by value, so the list order follows the enum:
        // Documentos first, then Filtros.
        foreach (TiposDocumentosFiltos toValorEnum in System.Enum.GetValues(typeof(TiposDocumentosFiltos)).Cast<TiposDocumentosFiltos>())
          loList.Add(toValorEnum._GetEnumDescription());

        return loList;
      }
      else
        return base._CargarDatos(context);
    } //_CargarDatos()
  } //cmb_TiposDocumentosFiltros
} //Namespace
