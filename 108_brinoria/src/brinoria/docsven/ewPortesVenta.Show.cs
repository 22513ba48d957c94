/*
 * Edits the portes values of a sales document through a modal Portes form and applies the result
 * to that document. On OK the values are saved, and the parent document's totals are recalculated
 * and its form refreshed only if a compared value changed; otherwise _Load is called. The snapshot
 * taken before the dialog is what makes that comparison possible.
 */
using brinoria.functions;
using System;
using brinoria.formul;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docsven.Forms;

namespace brinoria.docsven
{
    public partial class ewPortesVenta : IPortes
    {
        public virtual bool _Show()
        {
            // Both key values are required; if either is missing, the method sets the error state
            // and returns false without opening the form.
            if (String.IsNullOrWhiteSpace(_cEmpresa) || String.IsNullOrWhiteSpace(_cNumero))
            {
                _Error = true;
                _Mensaje_Error = "Valores clave de PORTES no instanciados (_Show)";
                return false;
            }
            try
            {
                // Values captured before the dialog opens, so changes can be detected after
                // saving.
                decimal nImporteDivisa = _nImporteDivisa;
                decimal nImporte = _nImporte;
                string cTipo_Iva = _cTipo_Iva;
                bool lIncluir_EnFactura = _lIncluir_EnFactura;
                bool lIncluir_ProntoPago = _lIncluir_ProntoPago;
                bool lIva_Incluido = _lIva_Incluido;
                bool lManual = _lManual;
                int nTipo_Portes = _nTipo_Portes;
                Portes oForm = new Portes(this, _oDocVentaRef);
                oForm._TipoFormulario = (_TiposFormulario)_oDocVentaRef._oForm._TipoFormulario;
                oForm._ShowDialog();
                if (oForm.DialogResult == DialogResult.OK)
                {
                    _Save();
                    // Totals are recalculated only when the parent document reference exists and
                    // has its own key values.
                    if (_oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocVentaRef._Numero))
                    {
                        if (nImporteDivisa != _nImporteDivisa || nImporte != _nImporte || cTipo_Iva != _cTipo_Iva || lIncluir_EnFactura != _lIncluir_EnFactura || lIncluir_ProntoPago != _lIncluir_ProntoPago || lIva_Incluido != _lIva_Incluido || lManual != _lManual || nTipo_Portes != _nTipo_Portes)
                        {
                            _oDocVentaRef._Pie._Calcular_Total();
                            _oDocVentaRef._Refrescar_Form();
                        }
                    }
                }
                else
                {
                    _Load();
                }
                oForm.Close();
            }
            catch (Exception ex)
            {
                // Exceptions are reported to the user and the method still returns true, so false
                // means only missing key values.
                FUNCTIONS._MessageBox(ex.Message, null);
            }
            return true;
        }
    }
}
