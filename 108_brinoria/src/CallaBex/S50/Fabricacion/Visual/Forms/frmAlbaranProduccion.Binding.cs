/*
 * Connects the fields of the current production document to the form's controls whenever bindings
 * are rebuilt, after the base form has bound its own fields. Most controls are cleared and
 * re-bound, and the start date is re-read if it is already bound. bindingPie and
 * bindingRendimiento run last.
 */
#pragma warning disable
using brinoria.formul;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox;
using System.Resources;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms {
    public partial class frmAlbaranProduccion : FormBaseDocumento {
        #region DataBinding

        protected override void _Binding() {
            // Binding is skipped in the designer and when no document is loaded, so base._Binding
            // only runs against a real document.
            if (DesignMode)
                return;
            if (Documento == null)
                return;

            base._Binding();
            // Clearing first lets a rebind onto a new document replace the old binding, because
            // WinForms throws when a second binding is added for the same property.
            ewtextboxNumero.DataBindings.Clear();
            ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);

            // An existing Value binding is only refreshed from the document instead of being added
            // twice.
            if (txtFecha.DataBindings["Value"] != null)
                txtFecha.DataBindings[0].ReadValue();
            else
                txtFecha.DataBindings.Add("Value", Documento, "_Fecha", true);

            // Finish date, operator, project, item and reference go through
            // BindearControlPropiedad: a binding to the same document is refreshed with ReadValue
            // instead of being added again, and one to another document is replaced.
            BindearControlPropiedad(ewdatetimeF_Acabado, "Value", "_Fecha_Acabado");

            txtAlmacen.DataBindings.Clear();
            txtAlmacen.DataBindings.Add("_Codigo", Documento, "_Almacen", true);

            BindearControlPropiedad(txtOperario, "_Codigo", "_Operario");

            BindearControlPropiedad(txtObra, "_Codigo", "_Obra");

            BindearControlPropiedad(txtArticulo, "_Codigo", "_Articulo");

            ewnumericupdownEntrada.DataBindings.Clear();
            ewnumericupdownEntrada.DataBindings.Add("Value", Documento, "_Unidades", true);
            ewnumericupdownPeso.DataBindings.Clear();
            ewnumericupdownPeso.DataBindings.Add("Value", Documento, "_Peso", true);

            txtTalla.DataBindings.Clear();
            txtTalla.DataBindings.Add("_Codigo", Documento, "_Talla", true);

            txtColor.DataBindings.Clear();
            txtColor.DataBindings.Add("_Codigo", Documento, "_Color", true);

            BindearControlPropiedad(ewtextboxReferencia, "Text", "_Referencia");

            bindingPie(true);
            bindingRendimiento();
        }

        #endregion
    }
}
