/*
 * Gives Lote overridable hooks that do nothing or allow by default, and loads cost data only when
 * the lot configuration's cost flag is set.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.ERP.SEPA;
using CallaBex.Onboarding.Interfaces;

namespace brinoria.lote.Clases
{
    public partial class Lote : brinoria.ewbase.ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {

        /// <summary>
        /// Empty by default, so subclasses add checks only by overriding it.
        /// </summary>
        protected virtual void _ComprobarBloqueos()
        {
        }

        protected virtual bool SePermiteActualizarDocumentoOrigen()
        {
            // Overrides may return false to refuse the update.
            return true;
        }

        protected void _Costes_Especificos()
        {
            if (_oLotesConfig._Coste_Lote)
            {
                _Coste_Cargar_Datos();
            }
        }
    }
}
