/*
 * Fills the operation-date picker on the print form from the first source that has a date: the
 * accounting invoice data, then the document's additional invoice data, then the obveVanFRA
 * document's own operation date, and finally the document date.
 */
using System;
using brinoria.formul.Forms;

namespace brinoria.docsven;

public partial class frmImpAlb : FormPrintDialog
{
    private void ConfigurarFormularioFechaOperacion()
    {
        if (datosFacturaContabilizacionImp != null && datosFacturaContabilizacionImp._DatosAdicionalesFactura != null && datosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._FechaOperacion.HasValue)
        {
            ewdateFechaOperacion.Value = Convert.ToDateTime(datosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._FechaOperacion);
        }
        else
        {
            // Reached only when the accounting data has no operation date; each level is
            // null-checked before it is read.
            if (_Documento != null && _Documento._DatosAdicionalesFactura != null && _Documento._DatosAdicionalesFactura._DatosGenerales != null && _Documento._DatosAdicionalesFactura._DatosGenerales._FechaOperacion != null)
            {
                ewdateFechaOperacion.Value = Convert.ToDateTime(_Documento._DatosAdicionalesFactura._DatosGenerales._FechaOperacion);
            }
            else if (_Documento is obveVanFRA)
            {
                ewdateFechaOperacion.Value = _Documento._Fecha_Operacion();
            }
            else
            {
                // The last fallback, so the picker still gets a value when no operation date
                // exists.
                ewdateFechaOperacion.Value = _Documento._Fecha;
            }
        }
    }
}
