/*
 * Picks a document date that falls in an open month, and warns through the linked sales document
 * when the profile uses a display that lacks configuration.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Wordprocessing;
using Microsoft.CSharp.RuntimeBinder;
using sage;
using brinoria.db;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.tpv;
using System;
using System.Windows.Forms;

namespace brinoria.docventatpv
{
    public partial class obveVanCabTPV : brinoria.docsven.Docsven.obveVanCab, IMarcaFacturable
    {
        public void Asignar_Mes_No_Cerrado(ref DateTime tdtFecha, DateTime? tdFechaAnterior)
        {
            DateTime fecha = Convert.ToDateTime(tdFechaAnterior);
            // A previous date is reused as is when its month is still open; a null previous date
            // skips this branch.
            if ((tdFechaAnterior.HasValue && !this._Control_Mes_Cerrado(fecha, false)))
            {
                tdtFecha = fecha;
                return;
            }

            // When the wl_albaven global is false, the date moves to day 1 of the month after
            // tdtFecha's and advances monthly while closed, so the 15th of month 3 becomes day 1
            // of month 4, or of month 5 if month 4 is closed; otherwise tdtFecha stays unchanged.
            if (!(Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_albaven"))))
            {
                fecha = DateTime.ParseExact(tdtFecha.Year.ToString().Substring(2, 2) + "/" + tdtFecha.Month.ToString().PadLeft(2, '0') + "/" + "01", "yy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
                fecha = fecha.AddMonths(1);
                while (this._Control_Mes_Cerrado(fecha, false))
                {
                    fecha = fecha.AddMonths(1);
                }

                tdtFecha = fecha;
            }
        }

        private void _Notificar_falta_de_display()
        {
            // The warning appears only when the sales document reference has _LinkForm set;
            // otherwise the call does nothing.
            if (_oDocVentaRef._LinkForm)
            {
                _oDocVentaRef._MessageBox("Este perfil tiene activado el uso de display. " + Environment.NewLine + "Se requiere información al respecto en el apartado 'Configuración del terminal'", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

    }
}
