using System;
using System.Data;
using System.Windows.Forms;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.@global;

namespace brinoria.docventatpv {
    public class obveVanPieTPV : obveVanPie {
        #region constructors
        public obveVanPieTPV() { }

        public obveVanPieTPV(object toParent) {
            _oDocVentaRef = toParent;
        }
        #endregion

        #region properties        
        public override decimal _DtoPP {
            get { return base._DtoPP; }
            set {
                // A rejected value is stored as zero rather than raising an error, so tickets
                // silently keep no early-payment discount.
                if (!ValidarValorTicket(value))
                    value = default(decimal);

                base._DtoPP = value;
            }
        }

        public override decimal _RecFinan {
            get { return base._RecFinan; }
            set {
                if(!ValidarValorTicket(value))
                    value = default(decimal);

                base._RecFinan = value;
            }
        }
        #endregion

        #region functions
        /// <summary>
        /// Allows any value when no parent document is set or the global "wl_torbetro" flag is on.
        /// Otherwise a nonzero value is rejected only when the parent is a ticket, so zero always
        /// passes.
        /// </summary>
        private bool ValidarValorTicket(decimal tnValue) {
            // Document Ticket with wl_torbetro
            if ((dynamic)_oDocVentaRef == null || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                return true;

            if (tnValue != default(decimal) && (((dynamic)_oDocVentaRef)._TipoDocumento == eTipoDocumento.Ticket))
                return false;

            return true;
        }

        public override void _Load(DataRow tdrPie) {
            // The retention mode is set from "modo_ret" before the base load runs, and
            // Convert.ToInt32 throws if the column holds DBNull.
            _nRetencionModo = (cliente.Cliente.TipoRetencion)Convert.ToInt32(tdrPie["modo_ret"]);
            base._Load(tdrPie);
        }
        #endregion
    }
}
