/*
 * Validates a line's Talla value through the ExtensionesVentasExt check, showing the message it
 * returns by reference when the check fails and a form is linked, and adds an empty overridable
 * step.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.sepa;
using brinoria.tpv;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin
        {
            private bool _ValorCorrectoTalla(string value)
            {
                string lsMsg = "";
                bool llOk = ExtensionesVentasExt.__Gestion_Delegada_Ext_Talla_Before_Check(this, CampsDocVentaLin.Talla, value, ref lsMsg);
                // Without a linked form, a failed check just returns false.
                if (!llOk && _oDocVentaRef._LinkForm == true)
                    _oDocVentaRef._MessageBox(lsMsg, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return llOk;
            }

            protected virtual void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
            {
                // The base version does nothing, so derived classes may override it.
                return;
            }


        }
    }
}
