/*
 * Extends the base insertion of a component line from the _Escandal structure for deposit sale
 * lines. After the base call, a component with negative units whose _Escandal code ends in "LIN"
 * gets its served quantity set to those units and is recorded in the current deposit return's
 * LineasEscandallo. A component with a VAT type that uses lots then has lot assignment started,
 * and the assigned units are copied back.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

using 
 brinoria.lote.Clases;

using brinoria.interficies;
using CallaBex.ERP.SEPA;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;


namespace brinoria.docsven
{
    public partial class obveVanLinDEPOSITO : Docsven.obveVanLin, ILineaTraspasable
    {

        protected override void _Insertar_Articulo_Escandallo_Linea(DataRow tdrLinEsc, bool tlEsModelo, string tcAsiPpal, ref dynamic toLinEsc)
        {
            // The base call runs first, so the checks below read toLinEsc as the base leaves it.
            base._Insertar_Articulo_Escandallo_Linea(tdrLinEsc, tlEsModelo, tcAsiPpal, ref toLinEsc);
            if (toLinEsc._Unidades < 0 && !String.IsNullOrWhiteSpace(toLinEsc._Escandal))
            {
                // Trailing spaces are trimmed first, so a code such as "ABCLIN  " still counts as
                // ending in "LIN".
                if (!toLinEsc._Escandal.TrimEnd().EndsWith("LIN"))
                    toLinEsc._Unidades = toLinEsc._Unidades;
                else
                {
                    // The cast throws InvalidCastException unless the component line is an
                    // obveVanLinDEPOSITO.
                    obveVanLinDEPOSITO loLinEscDeposito = (obveVanLinDEPOSITO)toLinEsc;
                    // Served takes the negative units unchanged, so units of -3 give _Servidas of
                    // -3.
                    loLinEscDeposito._Servidas = toLinEsc._Unidades;
                    _currentDepositoEnDevolucion.LineasEscandallo.Add(toLinEsc);
                }
            }
            if (!String.IsNullOrWhiteSpace(toLinEsc._TipoIva))
            {
                // Lot assignment runs only when the line has a VAT type and uses lots.
                if (toLinEsc._UsaLotes)
                {
                    LoteDocVentaDeposito loteDocVentaDeposito = new LoteDocVentaDeposito();
                    loteDocVentaDeposito._ewUnidades = toLinEsc._nUnidades;
                    loteDocVentaDeposito._Iniciar_Asignacion_Lotes(toLinEsc, true);
                    // The lot object's resulting new value replaces the line's units.
                    toLinEsc._nUnidades._NewVal = loteDocVentaDeposito._ewUnidades._NewVal;
                }
            }

        }

    }

}
