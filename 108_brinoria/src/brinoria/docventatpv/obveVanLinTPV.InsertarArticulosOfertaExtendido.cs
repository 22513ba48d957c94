#region Using directives

using System;
using System.Data.Odbc;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;

using brinoria.docsven;
using brinoria.lote.Clases;


using brinoria.lote;


#endregion

namespace brinoria.docventatpv
{
    #region obveVanLinTPV
    public partial class obveVanLinTPV : brinoria.docsven.Docsven.obveVanLin
    {
        #region Redefiniciones

        /// <summary>
        /// Runs for each gift or offer line added to the sale. The serial and batch checks only act
        /// when the line's units changed, so re-saving a line with the same quantity leaves
        /// invoiceability and batches alone.
        /// </summary>
        protected override void _Insertar_Articulos_Oferta_Extendido(dynamic loLinOfer)
        {
            // Invoiceability is only cleared here, never restored. When the "wl_facturaser" global
            // is true, a mismatch between offer units and serial units still leaves the document
            // invoiceable.
            if (loLinOfer._UsaSeries && (loLinOfer._nUnidades._NewVal != loLinOfer._nUnidades._OldVal))
            {
                // Si las unidades de la oferta no coinciden con las unidades con serie, el documento deja de ser facturable.
                if (loLinOfer._Unidades != _UnidadesConSerie && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facturaser")))
                    DocVenta._Cabecera._Facturable = false;
            }

            // Si el articulo tiene control de lotes, hay que generar los lotes de la linea.
            if (loLinOfer._UsaLotes && (loLinOfer._nUnidades._NewVal != loLinOfer._nUnidades._OldVal))
            {
                LoteDocVenta _lOfer = new LoteDocVenta();
                // The batch assigner shares the line's units object, so the assigned quantity can
                // come back lower than requested. The line then takes the assigned units, not the
                // units the user entered.
                _lOfer._ewUnidades = loLinOfer._nUnidades;
                _lOfer._Iniciar_Asignacion_Lotes(loLinOfer, true);

                //--Actualizar unidades de la linea
                loLinOfer._nUnidades._NewVal = _lOfer._ewUnidades._NewVal;
            }
        }

        #endregion
    }

    #endregion
}
