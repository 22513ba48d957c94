using brinoria.formul;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        protected override void _Binding()
        {
            // Skipped in the designer, where Documento is not available to bind against.
            if (this.DesignMode) return;

            // The base class binds first; the fields below are specific to the transformation
            // note.
            base._Binding();

            // Clear before Add because _Binding can run more than once and adding a second binding
            // for the same property throws ArgumentException.
            ewtextboxNumero.DataBindings.Clear();
            ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);

            // When a "Value" binding already exists it is re-read from Documento rather than
            // replaced, so the existing Binding object is kept; this assumes it sits at index 0 of
            // the collection.
            if (txtFecha.DataBindings["Value"] != null)
                txtFecha.DataBindings[0].ReadValue();
            else
                txtFecha.DataBindings.Add("Value", Documento, "_Fecha", true);

            if (ewdatetimeF_Acabado.DataBindings["Value"] != null)
                ewdatetimeF_Acabado.DataBindings[0].ReadValue();
            else
                ewdatetimeF_Acabado.DataBindings.Add("Value", Documento, "_Fecha_Acabado", true);

            txtAlmacen.DataBindings.Clear();
            txtAlmacen.DataBindings.Add("_Codigo", Documento, "_Almacen", true);

            if (txtOperario.DataBindings["_Codigo"] != null)
                txtOperario.DataBindings[0].ReadValue();
            else
                txtOperario.DataBindings.Add("_Codigo", Documento, "_Operario", true);

            if (txtObra.DataBindings["_Codigo"] != null)
                txtObra.DataBindings[0].ReadValue();
            else
                txtObra.DataBindings.Add("_Codigo", Documento, "_Obra", true);

            BindearControlPropiedad(txtArticulo, "_Codigo", "_Articulo");
            ewnumericupdownEntrada.DataBindings.Clear();
            ewnumericupdownEntrada.DataBindings.Add("Value", Documento, "_Unidades", true);
            ewnumericupdownPeso.DataBindings.Clear();
            ewnumericupdownPeso.DataBindings.Add("Value", Documento, "_Peso", true);

            txtTalla.DataBindings.Clear();
            txtTalla.DataBindings.Add("_Codigo", Documento, "_Talla", true);
            txtColor.DataBindings.Clear();
            txtColor.DataBindings.Add("_Codigo", Documento, "_Color", true);

            if (ewtextboxReferencia.DataBindings["Text"] != null)
                ewtextboxReferencia.DataBindings[0].ReadValue();
            else
                ewtextboxReferencia.DataBindings.Add("Text", Documento, "_Referencia", true);

            ewnumericupdownCosteUnitario.DataBindings.Clear();
            ewnumericupdownCosteUnitario.DataBindings.Add("Value", Documento, "_Coste_Unitario", true);

            // Footer and yield bindings run last, after all header fields are bound.
            bindingPie(true);
            bindingRendimiento();
        }
    }
}
