using System;

using brinoria.ewbase;           // Campo, ewUsuario....
using brinoria.cliente;
using brinoria.interficies;

using System.Windows.Forms;
using System.Collections.Generic;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase responsable de gestionar pies de movimiento de cliente.
    /// </summary>
    public partial class Docsven
    {
        /// <summary>
        /// Clase responsable de gestionar pie de movimiento de cliente.
        /// </summary>
        public partial class obveVanPie : IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades
        {
            #region retenciones

            // Comprueba si puede (o debe) modificarse la
            //  retención (% y modo) en la ficha.
            private bool PuedoModificarRetencion()
            {
                // The information is looked up by the withholding type of the document's customer,
                // not by the mode stored in this footer.
                Dictionary<string, object> dInfo = _oDocVentaRef._InformacionRetencion(_oDocVentaRef._Cabecera._oCliente._RetencionTipo);

                // Si no se ha encontrado info del tipo de retención (o no está
                //  activo porcentaje), no permite modificar.
                if (dInfo == null || (dInfo != null && dInfo.Count > 0 && !Convert.ToBoolean(dInfo["apliporcen"])))
                {
                    // A null dictionary blocks the change. An empty dictionary lets it through,
                    // because "apliporcen" is read only when there is at least one entry.
                    _oDocVentaRef._MessageBox("Para poder modificar el % de retención debe activar la opción de 'Aplicar % en documentos' que encontrará en Contabilidad/Archivos/Tipos de retención.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // The form is refreshed before returning false, so the screen is redrawn after
                    // the message is dismissed.
                    _oDocVentaRef._Refrescar_Form();

                    return false;
                }

                return true;
            }

            // Aplica el nuevo porcentaje de retención, lo guarda
            //  y, si cambió respecto al inicial, recalcula los totales.
            protected internal void _AplicarRetencionFiscal(decimal tnRetencion)
            {
                // The comparison must run before the assignment; once the field is overwritten the
                // change could no longer be detected.
                bool lbModifico = (_nRetencionPorcen != tnRetencion);

                _nRetencionPorcen = tnRetencion;

                // The value is stored even when equal, but totals are recalculated only on a real
                // change.
                if (lbModifico)
                    _Calcular_Total();
            }

            // Aplica el nuevo modo/tipo de retención, lo guarda
            //  y, si cambió respecto al inicial, recalcula los totales.
            protected internal void _AplicarRetencionFiscal(Cliente.TipoRetencion tnModoRet)
            {
                bool lbModifico = (_nRetencionModo != tnModoRet);

                _nRetencionModo = tnModoRet;

                if (lbModifico)
                    _Calcular_Total();
            }

            // Aplica el nuevo porcentaje y nuevo modo/tipo de retención,
            //  los guarda y, si cambió respecto al inicial, recalcula los totales.
            protected internal void _AplicarRetencionFiscal(decimal tnRetencion, Cliente.TipoRetencion tnModoRet)
            {
                // A change in either value triggers a single recalculation.
                bool lbModifico = (_nRetencionPorcen != tnRetencion || _nRetencionModo != tnModoRet);

                // Both fields are assigned before _Calcular_Total runs, so the totals see the new
                // percentage and mode together.
                _nRetencionPorcen = tnRetencion;
                _nRetencionModo = tnModoRet;

                if (lbModifico)
                    _Calcular_Total();
            }

            #endregion retenciones
        }
    }
}
