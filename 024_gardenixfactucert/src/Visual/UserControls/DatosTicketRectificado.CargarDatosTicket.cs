/*
 * Loads a referenced TPV ticket by exercise, number and letter, and copies its dates, identifier
 * and totals into the rectification data of _DatosTicket. The operation date comes from the
 * ticket's accounting entry when it has one, and otherwise from the ticket date.
 */
using brinoria.docventatpv;
using System;

using System.Linq;
using System.Windows.Forms;
using System.Data;

using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Clases;
using brinoria.interficies;


namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosTicketRectificado : UserControl, IUserControlCobroTicket, ICustomObjectTab
    {
        private void CargarDatosTicket(string tcEjercicio, string tcNumero, string tcLetra)
        {
            // Pads the number to a fixed width of 8, so "12" becomes six spaces then "12"; both
            // the lookup and the stored identifier use this form.
            tcNumero = tcNumero.Trim().PadLeft(8, ' ');

            var loTicket = new obveVanTPV();
            // When the ticket fails to load, the rectification data keeps its earlier values.
            if (loTicket._Load(((dynamic)_oDocumento)._Empresa, tcNumero, tcLetra, tcEjercicio))
            {
                _DatosTicket._DatosRectificativa._EjercicioRecti = tcEjercicio;
                _DatosTicket._DatosRectificativa._FechaRecti = loTicket._Fecha;
                _DatosTicket._DatosRectificativa._FechaOperRecti = ObtenerFechaOperacion(loTicket);
                _DatosTicket._DatosRectificativa._TicketRecti = tcLetra + tcNumero;
                _DatosTicket._DatosRectificativa._BaseRecti = loTicket._Pie._TotalBase;
                // Sums "impiva" over every row of the footer's VAT table; an empty table gives 0.
                _DatosTicket._DatosRectificativa._IVARecti = loTicket._Pie._Iva.AsEnumerable().Sum(lin => lin.Field<decimal>("impiva"));
                _DatosTicket._DatosRectificativa._RecargoRecti = loTicket._Pie._TotalRecFinan;
            }
        }

        private DateTime? ObtenerFechaOperacion(obveVanTPV toTicket)
        {
            // A blank entry reference falls back to the ticket's own date.
            if (String.IsNullOrWhiteSpace(toTicket._Asi))
            {
                return (DateTime?)toTicket._Fecha;
            }

            IAsientos loAsientos = new brinoria.contabilidad.Asientos(toTicket._Asi, brinoria.contabilidad.eTipoOrigenAsiento.TPV);
            return loAsientos._FechaFactura(toTicket._Cabecera._Factura, true, 0);
        }


        bool IAddOnsUserControl.Load()
        {
            // With no _DatosTicket, this reports success without loading anything.
            var llRes = true;

            if (_DatosTicket != null)
            {
                llRes = _DatosTicket._Load(_oDocumento);
            }

            return llRes;
        }
    }
}
