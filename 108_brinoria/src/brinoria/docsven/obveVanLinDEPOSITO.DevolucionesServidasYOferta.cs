/*
 * Handles deposit sales lines: one method takes returned units and boxes back off the source
 * deposit delivery line, the other assigns lots to offer items.
 */
using System;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.articulo;
using System.Windows.Forms;
using brinoria.serie;
using brinoria.lote.Clases;
using brinoria.lote;

namespace brinoria.docsven
{
    public partial class obveVanLinDEPOSITO : Docsven.obveVanLin, ILineaTraspasable
    {

        /// <summary>
        /// Subtracts by adding negated amounts, so returning 5 units gives servidas = servidas +
        /// -5; rows match the company of _oDocVentaRef plus number, letter and line, and MODIFIED
        /// gets the current time.
        /// </summary>
        private Boolean AcutalizarDevolucionesServidasEnDocumentoOrigen(String numero, String letra, Int32 linea, Decimal unidades, Decimal cajas)
        {
            return DB.SQLExec("Update " + DB.SQLDatabase("gestion", "d_albdep") + " set servidas = servidas + " + DB.SQLString(unidades * -1) + ", cajaserv = cajaserv + " + DB.SQLString(cajas * -1) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + "  where empresa=" + DB.SQLString(_oDocVentaRef._Empresa) + " and numero= " + DB.SQLString(numero) + " and letra = " + DB.SQLString(letra) + " and linia= " + DB.SQLString(linea));
        }
        protected override void _Insertar_Articulos_Oferta_Extendido(dynamic loLinOfer)
        {
            if (loLinOfer._UsaLotes)
            {
                LoteDocVentaDeposito loLote = new LoteDocVentaDeposito();
                loLote._ewUnidades = loLinOfer._nUnidades;
                // Lot assignment starts from the offer line's units, and the units it ends with
                // are written back as the line's new value.
                loLote._Iniciar_Asignacion_Lotes(loLinOfer, true);
                loLinOfer._nUnidades._NewVal = loLote._ewUnidades._NewVal;
            }
        }
    }
}
