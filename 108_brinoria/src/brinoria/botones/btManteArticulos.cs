using System;
using System.Windows.Forms;

using brinoria.netvfp;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
namespace brinoria.botones
{
    /// <summary>
    ///     Botones diversos.
    /// </summary>
    public class btManteArticulos : btMante
    {
        /// <summary>
        /// In the accounting-advisor edition, billable concepts are maintained instead of items.
        /// </summary>
        public btManteArticulos()
        {
            _Codigo = "";

            if (EW_GLOBAL._SaborCallevan == brinoria.@global.EW_GLOBAL.SaboresCallevan.AsesorContable)
            {
                _Form = "ConceptosFacturables";
                _NombreManteNet = "CONCEPTOSFACTURABLES";
            }
            else
            {
                _Form = "Articulo";
                _NombreManteNet = "ARTICULO";
            }

            // The handler is hooked only at runtime, so the designer never queries the database.
            if (!DesignMode)
                _Click_BeforeExtended += btManteArticulos__Click_BeforeExtended;
        }

        /// <summary>
        /// Picks the .Net screen from the item TIPO: 2 opens billable concepts and anything else
        /// opens items. With no code, the global flag decides.
        /// </summary>
        private void btManteArticulos__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOk)
        {
            var liTipo = 1;

            // Convert.ToInt16 throws if the value cannot be converted to a number.
            if (!string.IsNullOrWhiteSpace(_Codigo))
                liTipo = Convert.ToInt16(DB.SQLValor("ARTICULO", "CODIGO", _Codigo, "TIPO", "GESTION"));
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"))) liTipo = 2;
            _NombreManteNet = liTipo == 2 ? "CONCEPTOSFACTURABLES" : "ARTICULO";
        }
    }
}
