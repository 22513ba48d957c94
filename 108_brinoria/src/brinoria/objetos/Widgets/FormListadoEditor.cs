/*
 * Provides a modal property-grid editor that opens FormListado, seeded from the edited object's
 * _Pantalla, _Filtros and _Opciones. Those members are read through dynamic binding at runtime, so
 * a missing member throws a RuntimeBinderException.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.objetos.Widgets
{
    public class FormListadoEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // Without a context, an instance or a provider, the base UITypeEditor handles the call
            // and hands back the value unchanged.
            if(context == null || context.Instance == null || provider == null) {
                return base.EditValue(context, provider, value);
            }

            return _OpenEditor(context);
        }

        public virtual object _OpenEditor(System.ComponentModel.ITypeDescriptorContext context) {
            string _Pantalla = ((dynamic)context.Instance)._Pantalla;
            string _Filtros = ((dynamic)context.Instance)._Filtros;
            string _Opciones = ((dynamic)context.Instance)._Opciones;

            using(FormListado _formListado = new FormListado(_Pantalla, _Filtros, _Opciones)) {
                _formListado.btDocAceptar1.Text = "&Ver resultados";
                _formListado.btDocCancelar1.Text = "&Aceptar y cerrar";

                // The dialog result Cancel comes from the button relabelled "Aceptar y cerrar". It
                // copies the form's filters and options onto the instance's _FormListado and
                // returns "Personalizados"; any other result returns an empty string.
                if(_formListado.ShowDialog() == DialogResult.Cancel) {
                    ((dynamic)context.Instance)._FormListado._Filtros = _formListado._Filtros;
                    ((dynamic)context.Instance)._FormListado._Opciones = _formListado._Opciones;
                    return "Personalizados";
                }
            }

            return "";
        }
    }
}
