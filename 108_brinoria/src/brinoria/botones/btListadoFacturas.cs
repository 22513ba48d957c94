/*
 * A listing button for invoices that replaces the base click handling. For results 0 or 1 it opens
 * the VFP form FACT_LIS with the type as text. For result 2 it names the listing FACT_LIS and then
 * hands off to the base handler.
 */
#pragma warning disable CS1591

namespace brinoria.botones
{
    using System;
    using brinoria.botones.Clases;
    using brinoria.netvfp;

    public class btListadoFacturas : btListados
    {
        // Declaración de los enumerados
        public enum TipoListadoFacturas
        {
            V = 0,
            C = 1
        }

        public btListadoFacturas.TipoListadoFacturas _Tipo;

        public btListadoFacturas()
        {
            Text = "Listado de facturas";
        }

        public override void btListados_Click(object sender, EventArgs e)
        {
            switch (brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
            {
                case 0:
                case 1:
                    // For an enum, ToString gives the member name, so TipoListadoFacturas.C is
                    // sent as "C".
                    object[] _P = new object[] { _Tipo.ToString() };
                    NETVFP._Abrir_Formulario_VFP("FACT_LIS", _P, this.FindForm());
                    break;

                case 2:
                    // The name is set before the base handler is called, so that handler runs with
                    // FACT_LIS.
                    _NombreListado = "FACT_LIS";
                    base.btListados_Click(sender, e);
                    break;
            }
        }
    }
}
