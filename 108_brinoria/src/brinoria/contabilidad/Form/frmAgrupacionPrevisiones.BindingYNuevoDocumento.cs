/*
 * Ties the form's controls to the fields of Documento and handles starting a new document.
 * _Binding either refreshes each control's existing binding or creates it, then rebuilds the
 * forecast grid, totals and stamps. _Nuevo_Documento locks the form while the base class and New()
 * reset the document, then unlocks it.
 */
using System.Windows.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;

namespace brinoria.contabilidad.Form
{
    public partial class frmAgrupacionPrevisiones : FormBaseDocumento
    {
        protected override void _Binding()
        {
            // Skips all binding in the designer and whenever the global flag is off, so nothing
            // below touches Documento in those cases.
            if (DesignMode || !brinoria.@global.EW_GLOBAL._EsEjecutable) return;
            base._Binding();

            // Repeated calls do not add duplicate bindings: an existing one only rereads its
            // source value. ReadValue goes to index 0, so this relies on the checked property's
            // binding being the control's first. A new binding passes true to enable formatting.
            if (ewtextboxNumero.DataBindings["Text"] != null) ewtextboxNumero.DataBindings[0].ReadValue();
            else ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);

            if (txtFecha.DataBindings["Value"] != null) txtFecha.DataBindings[0].ReadValue();
            else txtFecha.DataBindings.Add("Value", Documento, "_Fecha", true);


            if (txtFechaOperacion.DataBindings["Value"] != null) txtFechaOperacion.DataBindings[0].ReadValue();
            else txtFechaOperacion.DataBindings.Add("Value", Documento, "_Fecha_Operacion", true);

            if (ewnumPeriodo.DataBindings["Value"] != null) ewnumPeriodo.DataBindings[0].ReadValue();
            else ewnumPeriodo.DataBindings.Add("Value", Documento, "_Periodo", true);

            if (ewchRecc.DataBindings["Checked"] != null) ewchRecc.DataBindings[0].ReadValue();
            else ewchRecc.DataBindings.Add("Checked", Documento, "_Recc", true);

            if (divisa.DataBindings["_Codigo"] != null) divisa.DataBindings[0].ReadValue();
            else divisa.DataBindings.Add("_Codigo", Documento, "_Divisa", true);

            if (txtFormaPago.DataBindings["_Codigo"] != null) txtFormaPago.DataBindings[0].ReadValue();
            else txtFormaPago.DataBindings.Add("_Codigo", Documento, "_Fpag", true);

            if (ewchVencimFormaPago.DataBindings["Checked"] != null) ewchVencimFormaPago.DataBindings[0].ReadValue();
            else ewchVencimFormaPago.DataBindings.Add("Checked", Documento, "_VencimFormaPago", true);

            if (ewcmbCalcVencim.DataBindings["SelectedValue"] != null) ewcmbCalcVencim.DataBindings[0].ReadValue();
            else ewcmbCalcVencim.DataBindings.Add("SelectedValue", Documento, "_FechaGenVencim", true);

            if (ewchGirosMesesCompletos.DataBindings["Checked"] != null) ewchGirosMesesCompletos.DataBindings[0].ReadValue();
            else ewchGirosMesesCompletos.DataBindings.Add("Checked", Documento, "_VencimMesesCompletos", true);

            // Runs only after every binding is in place, so the grid, totals and stamps are built
            // from the bound values.
            configurarGridPrevisionesGenerar();
            refrescarTotales();
            refrescarSellos();

        }

        protected override void _Nuevo_Documento()
        {
            // If the abandon checks return false, the current document is left unchanged and the
            // form is never locked.
            if (comprobacionesAbandonarDocumento())
            {
                // Keeps the form locked while base._Nuevo_Documento and New() run; it is unlocked
                // again afterwards.
                FUNCTIONS._BloquearFormulario(this, true);
                
                base._Nuevo_Documento();
                
                New();

                FUNCTIONS._BloquearFormulario(this, false);
                ewtextboxNumero.Focus();
            }
        }
    }
}
