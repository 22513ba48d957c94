#region Usings

using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.db;
using brinoria.ewbase;

#endregion

namespace brinoria.contabilidad.Form
{
    /// <summary> Generador de asientos para facturas </summary>
    public partial class frmAsientosFacturasGenerador : brinoria.formul.Forms.FormDialog
    {
        #region Variables globales de formulario

        #region Valores Asociados al Formulario

        /// <summary>
        /// Enum de estados editables que soporta el formulario
        /// </summary>
        protected enum EstadosEdicion
        {
            Inicial,
            InicialFactura,
            /// <summary>
            /// These two stages differ only in whether counter-entries are included, as their names
            /// state.
            /// </summary>
            TodoSinContraPartidas,
            TodoConContraPartidas,
            Todo,
            // Written from their callers: nothing being edited, only the invoice date editable,
            // delivery notes (invoice balancing) and the customer/supplier step.
            Nada,
            SoloFechaFactura,
            Albaranes,
            InicialCliPro,
            // Written from their callers: the purchase screen's state in which the invoice and ISP
            // stay locked, and the sales screen's modification of an accounted invoice.
            Siempre,
            Modificacion
        }

        #endregion

        #endregion
    }
}
