/*
 * Edits the freight charges of a purchase document in a modal form, saving them on OK and
 * reloading the stored values otherwise. If any saved value that affects amounts or tax differs
 * from its value before the dialog, the parent document recalculates its totals and refreshes its
 * form.
 */
using brinoria.db;
using brinoria.docscompra.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Windows.Forms;

namespace brinoria.docscompra
{
  public partial class ewPortesCompra : IPortes
  {
    public virtual bool _Show()
    {
      {
        // Company, number and supplier code must all be set; otherwise the error flag and message
        // are set and false is returned without opening the form.
        if (string.IsNullOrWhiteSpace(this._cEmpresa) || string.IsNullOrWhiteSpace(this._cNumero) || string.IsNullOrWhiteSpace(this._oProveedor?._Codigo))
        {
          this._Error = true;
          this._Mensaje_Error = "Valores clave de PORTESC no instanciados (_Show)";
          return false;
        }
        try
        {
          // These values are captured before the dialog so that changes can be detected after
          // saving.
          decimal nImporteDivisa = this._nImporteDivisa;
          decimal nImporte = this._nImporte;
          string cTipoIva = this._cTipo_Iva;
          bool lIncluirEnFactura = this._lIncluir_EnFactura;
          bool lIncluirProntoPago = this._lIncluir_ProntoPago;
          bool lIvaIncluido = this._lIva_Incluido;
          frmPortesCompra frmPortesCompra = new frmPortesCompra(this, this._oDocCompraRef);
          frmPortesCompra._TipoFormulario = this._oDocCompraRef._oForm._TipoFormulario;
          frmPortesCompra._ShowDialog();
          if (frmPortesCompra.DialogResult == DialogResult.OK)
          {
            this._Save();
            if (this._oDocCompraRef != null && !string.IsNullOrWhiteSpace(this._oDocCompraRef._Empresa) && !string.IsNullOrWhiteSpace(this._oDocCompraRef._Numero) && !string.IsNullOrWhiteSpace(this._oDocCompraRef._Cabecera._Proveedor))
            {
              // For example, an amount changed from 10 to 12 triggers recalculation, while editing
              // only other fields does not.
              if (nImporteDivisa != this._nImporteDivisa || nImporte != this._nImporte || cTipoIva != this._cTipo_Iva || lIncluirEnFactura != this._lIncluir_EnFactura || lIncluirProntoPago != this._lIncluir_ProntoPago || lIvaIncluido != this._lIva_Incluido)
              {
                this._oDocCompraRef._Pie._Calcular_Total();
                this._oDocCompraRef._Refrescar_Form();
              }
            }
          }
          else
            this._Load();
        }
        catch (Exception ex)
        {
          // An exception is shown in a message box, and the method still returns true.
          FUNCTIONS._MessageBox(ex.Message, null);
        }
        return true;
      }
    }
  }
}
