/*
 * Shows or hides a form's fiscal retention label and its grid by searching controls by name, and
 * empties the per-document query caches by disposing their cached tables before clearing the
 * dictionaries.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.functions;

namespace brinoria.docscompra
{
    /// <summary>
    /// Clase que controla las colisiones entre entidades de otros modulos y compras
    /// con respecto a las retenciones fiscales.
    /// </summary>
    public partial class clsRetencionCompras : IDisposable
    {
        public virtual void _Control_Label_Retencion(object toFormPare, bool tlHayRetencion, decimal tnTpc = 0)
        {
            // Passing null for the base flag makes the label text carry no Sb/St suffix.
            _Control_Label_Retencion(toFormPare, tlHayRetencion, null, tnTpc);
        }

        public virtual void _Control_Label_Retencion(object toFormPare, bool tlHayRetencion, bool? tlSobreBase, decimal tnTpc = 0)
        {
            string lcTxtRetencionFiscal = "";
            // The search is recursive through nested containers; only the first match is updated.
            Control[] loControles = ((dynamic)toFormPare).Controls.Find("lblRetencion", true);
            // Example: tnTpc 1.5 with tlSobreBase true gives " (Ret.Fiscal 1.5% Sb)"; with null, "
            // (Ret.Fiscal 1.5%)".
            if (loControles.Length > 0)
            {
                // Label Ret Fiscal
                lcTxtRetencionFiscal = " (Ret.Fiscal " + tnTpc.ToString().Trim() + "%" + (tlSobreBase.HasValue ? (tlSobreBase.Value ? " Sb" : " St") : "") + ")";

                loControles[0].Visible = tlHayRetencion;
                loControles[0].Text = lcTxtRetencionFiscal;
            }
            loControles = null;
            // Control grid
            loControles = ((dynamic)toFormPare).Controls.Find("ewRetenDoc", true);
            if (loControles.Length > 0)
            {
                // The grid follows the same visibility as the label, even if the label is absent.
                loControles[0].Visible = tlHayRetencion;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void _ReleaseQueryCaches()
        {
            foreach (var item in _DicRetEmpPro)
            {
                // Tables are disposed while still reachable through the dictionary, which is only
                // cleared afterwards.
                FUNCTIONS._DisposeDatatable(item.Value);
            }
            foreach (var item in _DicRetReperFact)
            {
                FUNCTIONS._DisposeDatatable(item.Value);
            }
            foreach (var item in _DicIvasoporFact)
            {
                item.Value.Clear();
            }

            // Clearing happens after the loops, since changing a dictionary during foreach throws.
            _DicRetEmpPro.Clear();
            _DicRetReperFact.Clear();
            _DicIvasoporFact.Clear();
        }

    }
}
