// Written from their callers (the [Editor] attributes of the profile property sheets): the "..."
// buttons of the property grid that open the profile dialogs. The dialogs work on the PROFILES
// tables and keep what the user accepts there; the property's own value is left as it is.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace brinoria.perfiles
{
    /// <summary>Columns shown by the article grid (frmPerfilGrid).</summary>
    public class tipo_GridArtDocVenta : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (Forms.frmPerfilGrid loForm = new Forms.frmPerfilGrid())
                loForm.ShowDialog();
            return value;
        }
    }

    /// <summary>Order of the article grid's columns (frmPerfilGridOrden).</summary>
    public class tipo_Orden_GridArtDocVenta : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (Forms.frmPerfilGridOrden loForm = new Forms.frmPerfilGridOrden())
                loForm.ShowDialog();
            return value;
        }
    }

    /// <summary>Options of an options button (frmPerfilMenu).</summary>
    public class tipoMenus : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (Forms.frmPerfilMenu loForm = new Forms.frmPerfilMenu())
                loForm.ShowDialog();
            return value;
        }
    }
    /// <summary>
    /// Classifications of the till's articles: their maintenance (ClasificacionArticulos), which
    /// opens its screen frmClasificacionArticulos as a dialog.
    /// </summary>
    public class tipoClasificaciones : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            brinoria.tpv.ClasificacionArticulos loClasificaciones = new brinoria.tpv.ClasificacionArticulos();
            loClasificaciones._ForzarShowDialog = true;
            loClasificaciones._Show();
            return value;
        }
    }

    /// <summary>Article of the quick-sale button: the code typed is looked up among the articles.</summary>
    public class tipo_ArticuloIn : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string lcArticulo = new brinoria.articulo.Articulo()._Buscar_Articulo(Convert.ToString(value));
            return string.IsNullOrWhiteSpace(lcArticulo) ? value : lcArticulo;
        }
    }
}
