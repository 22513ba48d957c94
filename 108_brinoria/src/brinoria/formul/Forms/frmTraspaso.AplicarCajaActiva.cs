/*
 * Blanks the register on an existing destination ticket when the active-register option is
 * unchecked, loading and resaving it through one obveVanTPV.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.interficies;
using brinoria.reports;
using System.Linq.Expressions;
using System.Data.SqlClient;
using brinoria.formul.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
    {
        #region Metodos
        private void AplicarCajaActiva(string tcNumDocDestino)
        {
            // Si es un TPV y no tenemos la opción de caja activa check
            if (!string.IsNullOrWhiteSpace(tcNumDocDestino) && _TipoDocDestino == eTipoDocumento.Ticket && !chOpCajaActiva.Checked)
            {
                using (obveVanTPV loTPV = new obveVanTPV())
                {
                    // The lookup key is cut from the destination number: the first two characters,
                    // trimmed, and the ten starting at index 3, so a string shorter than 13
                    // characters throws here.
                    if (loTPV._Existe(_oDocumento._Empresa, tcNumDocDestino.Substring(3, 10), tcNumDocDestino.Substring(0, 2).Trim()))
                    {
                        loTPV._Load(_oDocumento._Empresa, tcNumDocDestino.Substring(3, 10), tcNumDocDestino.Substring(0, 2).Trim());
                        //Guardamos el documento de venta TPV con la caja vacía
                        loTPV._Cabecera._Caja = "";
                        // Saved only when the ticket exists; otherwise nothing changes.
                        loTPV._Save();
                    }
                }
            }
        }
        #endregion
    }
}
