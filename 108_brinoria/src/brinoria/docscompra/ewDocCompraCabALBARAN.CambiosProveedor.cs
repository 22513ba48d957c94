/*
 * Checks whether a purchase delivery note's supplier may change, and saves the header after it has
 * changed. Puedo_Continuar refuses the change if the note's number already exists for the new
 * supplier in the same company, or if any line comes from a deposit. _Cambios_Proveedor saves and
 * refreshes only when a number is set and a non-blank earlier supplier was replaced.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using Microsoft.VisualBasic;

using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class ewDocCompraCabALBARAN : DocsCompra.ewDocCompraCab, brinoria.interficies.IMarcaFacturable
    {
        protected override bool Puedo_Continuar(string tcProveedor)
        {
            // Both checks always run, so the user can see two error messages before false is
            // returned.
            bool _rtn = true;
            if( _oDocumentoRef._Comprovar_Existeix_Numero(_oDocumentoRef._Empresa, _oDocumentoRef._Numero, tcProveedor) )
            {
                _oDocumentoRef._MessageBox("No se puede modificar el proveedor, el número de albarán ya existe.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _rtn = false;
            }

            if (!(_oDocumentoRef._Documento_Vacio()))
            {
                // The cast lets LINQ Any scan the lines; it stops at the first line from a
                // deposit.
                if (((IEnumerable<IDocCompraLin>)_oDocumentoRef._Lineas).Any(loLinea => loLinea.ProvieneDeUnDeposito()))
                {
                    _oDocumentoRef._MessageBox("Hay líneas que provienen de depósito.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    _rtn = false;
                }
            }

            return _rtn;
        }

        protected override void _Cambios_Proveedor()
        {
            // Cuando un campo de la cabecera llama al cambio de número también es necesario un "save"
            if (!String.IsNullOrWhiteSpace(_oDocumentoRef._Numero) && _ewCampoProveedor._Changed() && !String.IsNullOrWhiteSpace(_ewCampoProveedor._OldVal.ToString()))
            {
                // The form is refreshed after saving so it shows the stored header.
                _oDocumentoRef._Save_Capsalera(true);
                _oDocumentoRef._Refrescar_Form();
            }
        }
    }
}
