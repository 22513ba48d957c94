/*
 * Binds the transformation document's header controls (number, dates, warehouse, operator,
 * article, quantities, size, colour, reference, unit cost) to properties of Documento, then hands
 * off to the footer and yield bindings. Base bindings are set first. Each field is then bound in
 * one of three ways: clearing and re-adding, re-reading an existing binding, or going through
 * BindearControlPropiedad.
 */
using brinoria.formul;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        protected override void _Binding()
        {
            // Returns before any binding when the form is hosted by the designer.
            if (this.DesignMode) return;

            base._Binding();

            // Clearing first matters because WinForms throws when a control property that is
            // already bound gets a second binding, which would happen whenever _Binding runs
            // again.
            ewtextboxNumero.DataBindings.Clear();
            ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);

            // An existing Value binding is only re-read, so it keeps whatever data source it was
            // created with.
            if (txtFecha.DataBindings["Value"] != null)
                txtFecha.DataBindings[0].ReadValue();
            else
                txtFecha.DataBindings.Add("Value", Documento, "_Fecha", true);

            // The other header fields go through BindearControlPropiedad: a binding to the same
            // Documento is re-read, one to another document is replaced.
            BindearControlPropiedad(ewdatetimeF_Acabado, "Value", "_Fecha_Acabado");

            txtAlmacen.DataBindings.Clear();
            // Lookup controls bind their custom _Codigo property rather than Text.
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

            ewnumericupdownCosteUnitario.DataBindings.Clear();
            ewnumericupdownCosteUnitario.DataBindings.Add("Value", Documento, "_Coste_Unitario", true);

            // The footer and yield bindings run last, after every header field is bound.
            bindingPie(true);
            bindingRendimiento();
        }
    }
}
