/*
 * Ties a supplier code field to its owning document when the code changes. For AlbaranCompra
 * documents it finds the document number, from the header invoice or the current number, then
 * loads, creates or clears the document through _oDocumento; any failure clears _Codigo and
 * reports an error. For every other document type it only copies the trimmed code into the header
 * supplier and shows back whatever value the header keeps. The company comes from the global
 * variable wc_empresa and is passed to each lookup, load and create call.
 */
using brinoria;
using brinoria.docscompra;
using brinoria.docscompra.UserControls;
using brinoria.docsven;
using brinoria.interficies;
using System;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
     public partial class txtProveed : ewtxtcodlabel, IObjetoDocumento
     {
          #region Code Events
          private void txtProveedor__Codigo_Cambiado()
          {
               // Read before the null checks, so it is fetched even when the method returns at
               // once.
               string sEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

               // Only null stops here; an empty code still reaches the non-AlbaranCompra branch,
               // where it is trimmed and assigned.
               if (_oDocumento == null || _Codigo == null)
                    return;

               if (_oDocumento._TipoDocumento == eTipoDocumento.AlbaranCompra)
               {
                    if (string.IsNullOrWhiteSpace(_Codigo))
                         return;

                    // Runs only when there is no number yet but the header already names an
                    // invoice.
                    if (string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
                    {
                         if (_oDocumento._Documento_Vacio())
                         {
                              // An empty result means the invoice was not found for this supplier,
                              // so the supplier is rejected below.
                              string sNumFacturaSugerido = Obtener_NumAlbFacturaCompra(sEmpresa, _Codigo, _oDocumento._Cabecera._Factura);
                              if (string.IsNullOrWhiteSpace(sNumFacturaSugerido))
                              {
                                   _oDocumento._MessageBox("Este número de factura '" + _oDocumento._Cabecera._Factura.Trim() + "' no existe para el proveedor '" + _Codigo + "'.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                   _Codigo = string.Empty;
                                   return;
                              }

                              Form f = this.FindForm();
                              if (f != null)
                              {
                                   // The search is recursive, so it also finds the box inside
                                   // nested containers; locking it keeps the number taken from the
                                   // invoice from being edited.
                                   Control[] txt = f.Controls.Find("txtNumFacCompra", true);
                                   if (txt.Length > 0)
                                   {
                                        (txt[0] as txtNumFacCompra)._ReadOnly = true;
                                   }
                              }
                              _oDocumento._Numero = sNumFacturaSugerido;
                         }
                    }

                    if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
                    {
                         // With no number, a new document is started with an empty number for this
                         // supplier.
                         _oDocumento._New(sEmpresa, "", _Codigo);
                    }
                    else
                    {
                         if (_oDocumento._Documento_Vacio() && !string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(_Codigo))
                         {
                              string sNumero = _oDocumento._Numero;
                              string sProveedor = _Codigo;
                              // The same supplier as the header means the document is already in
                              // place, so nothing is reloaded.
                              if (sProveedor == _oDocumento._Cabecera._Proveedor)
                                   return;

                              // This check compares the header supplier with the raw text box
                              // text, not with _Codigo.
                              if (!string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Proveedor) && _oDocumento._Documento_Vacio() && _oDocumento._Cabecera._Proveedor != _GetTextBox().Text)
                              {
                                   _oDocumento._Delete();
                              }

                              // Loads first, then creates with the same number; if both fail, the
                              // number is blanked so the check below reports it.
                              if (!_oDocumento._Load(sEmpresa, sNumero, sProveedor))
                              {
                                   if (!_oDocumento._New(sEmpresa, sNumero, sProveedor))
                                   {
                                        _oDocumento._Numero = "";
                                   }
                              }
                         }
                    }

                    // A code with no number at this point means every path above failed.
                    if (string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(_Codigo))
                    {
                         if (!string.IsNullOrWhiteSpace(_oDocumento._Mensaje_Error))
                         {
                              _oDocumento._MessageBox(_oDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                         }
                         _Codigo = string.Empty;
                         _oDocumento._Refrescar_Form();
                         return;
                    }
               }
               else
               {
                    string sCod = _Codigo.ToString().Trim();
                    if (sCod != _oDocumento._Cabecera._Proveedor)
                    {
                         _oDocumento._Cabecera._Proveedor = sCod;
                         if (sCod != _oDocumento._Cabecera._Proveedor)
                         {
                              // Shows the header's supplier in the field again, so the field and
                              // the header agree.
                              _Codigo = _oDocumento._Cabecera._Proveedor;
                         }
                    }
               }
         }
         #endregion
    }
}
