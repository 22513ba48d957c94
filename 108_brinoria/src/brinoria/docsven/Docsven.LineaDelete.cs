/*
 * Deletes one sales-document line. It first runs a chain of guards: read-only state, invoiced
 * document, extended checks, operator permission and down payments. It may then ask the user to
 * confirm and runs the addon before-hooks. Next it zeroes the line's quantity and amount values so
 * the stock update sees them and deletes the database row by company, number, letter and line. On
 * success it stamps the header, runs the after-delete steps, removes the line from the parent
 * list, fires the after-hooks, refreshes the bound grid, may add a new line, and re-totals the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;

using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.db;

namespace brinoria.docsven
{
    public partial class Docsven
    {

        #region "declaración de métodos"
        public partial class obveVanLin : IDocVentaLin
        {
            /// <summary>
            /// tlCapsalera enables the confirmation prompt, the addon line reload and the re-adding
            /// of a line. tlUltimo marks the line as the last one, and tlForzar skips the operator
            /// permission check. The method returns true only when the SQL delete succeeded.
            /// </summary>
            public virtual bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
            {
                bool tbReturn = false;
                bool tlVacia = false;

                if (_oDocVentaRef.SoloLecturaSinOpcionDeBorrado())
                {
                    // 09/02/2018 + Solo los albaranes de traspaso de Distribución no se pueden borrar 
                    return false;
                }
                if (_DocumentoFacturado())
                {
                    return false;
                }

                // se añade para ampliación
                string lsError = "";
                if (!this.__Comprobaciones_Borrado_Extendido(out lsError))
                {
                    _oDocVentaRef._Mensaje_Error = lsError;
                    return false;
                }

                
                // The third argument tells the permission check whether the line has content,
                // meaning an article or a description.
                if (!tlForzar && !_oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para borrar líneas.", !String.IsNullOrEmpty(_Articulo.Trim()) || !String.IsNullOrEmpty(_Definicion.Trim()), _Linea))
                {
                    return false;
                }

                // A line with no article, description or VAT type counts as empty, and empty lines
                // are deleted without any confirmation prompt.
                tlVacia = (String.IsNullOrWhiteSpace(_Articulo) && String.IsNullOrWhiteSpace(_Definicion) && String.IsNullOrWhiteSpace(_TipoIva));

                // When the caller did not set the flag, a line is still treated as the last one if
                // it is the only line in the list. For example, a Count of 1 makes tlUltimo true,
                // which later causes a new line to be added.
                if (!tlUltimo)
                {
                    //se borra la última (obligatoriamente)
                    tlUltimo = (_oDocVentaRef._Lineas != null) && (_oDocVentaRef._Lineas.Count == 1);
                }

                // **************************************** Antes de borrar **************************************** 
                if (!_oDocVentaRef._Puedo_Borrar_Documento_Con_Entregas(this))
                {
                    _oDocVentaRef._Mensaje_Error = "Este documento tiene entregas a cuenta." + Environment.NewLine +
                                                    "Antes de borrar el documento deberá borrar las entregas.";
                    return false;
                }

                _oDocVentaRef._Mensaje_Error = ""; //limpiamos propiedad error ampliaciones

                if (tlCapsalera && !tlVacia)
                {

                    string lsTag = null;

                    if (_oDocVentaRef._FormDocumento != null)
                    {
                        lsTag = _oDocVentaRef._FormDocumento._Pantalla;
                    }

                    //peticion de confirmacion como en el resto de submantenimientos
                    string lsControlId = tlUltimo ? "C4DEEAFA-388E-4894-A832-C1F0AB30B567" : "6457E75A-E7BB-4833-B05B-B83FEB3E8625";

                    // Only an explicit No cancels the delete, and No is also the default button.
                    if (_oDocVentaRef._MessageBox("¿Quiere borrar el " + ((tlUltimo) ? "último registro?" : "registro actual?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, FUNCTIONS._MessageBoxAutomatico(lsTag, lsControlId)) == DialogResult.No)
                    {
                        return false;
                    }
                }

                //*************** Comprobación de los addons ****************
                if (!_oDocVentaRef._Addons_DeleteLinea(TipoExecute.Before, this))
                {
                    return (false);
                }

                // The sign is captured before the units are zeroed, because afterwards _Unidades
                // would no longer show whether the line was negative. The value is passed to
                // __Delete_Extendido.
                bool tlNegativa = _Unidades < 0.0M;

                // These new values are zeroed before the stock update, so the update works from a
                // line with no units, amount, weight or price.
                _nUnidades._NewVal = 0;
                _nImporte._NewVal = 0;
                _nCosteExtendido._NewVal = 0;
                _nCajas._NewVal = 0;
                _nPeso._NewVal = 0;
                _nPVerde._NewVal = 0;
                _nPrecio._NewVal = 0;
                _nDto1._NewVal = 0;
                _nDto2._NewVal = 0;

                if (_oDocVentaRef._lActualizaStock)
                {
                    // Stock is only updated for lines that have both an article and a VAT type.
                    if (!string.IsNullOrWhiteSpace(_Articulo) && !string.IsNullOrWhiteSpace(_TipoIva))
                    {
                        _oUpdatestock._Update();
                    }
                }
              

                // llamamos directamente al borrado del sql
                // Verificar comillas simples calculados
                string lsSql = "Delete from " + DB.SQLDatabase("GESTION", _oDocVentaRef._cTablaDatos) + " Where empresa = " + DB.SQLString(_oDocVentaRef._Empresa) + " and  " +
                    " numero = " + DB.SQLString(_oDocVentaRef._Numero, 10, tlIzquierda: true) + " " + "and letra = " + DB.SQLString(_oDocVentaRef._Letra, 2)
                    + " and  " + " linia = " + DB.SQLString(_Linea) + " ";
                //*************** Borramos  ****************
                tbReturn = (DB.SQLExec(lsSql));

                // Every post-delete step depends on the SQL succeeding. On failure the line stays
                // in _Lineas and false is returned.
                if (tbReturn)
                {
                    _oDocVentaRef._Cabecera._Modified = System.DateTime.Now;
                    _Delete_After(tlCapsalera);

                    this.__Delete_Extendido(tlNegativa);

                    // The line is removed from the list after the extended delete step and before
                    // the after-hooks run.
                    _oDocVentaRef._Lineas.Remove(this);

                    _oDocVentaRef._Addons_DeleteLinea(TipoExecute.After, this);

                    //***************** Refresco pantalla ******************
                    if (_oDocVentaRef._LinkForm)
                    {
                        System.Windows.Forms.Control[] llamparea = _oDocVentaRef._oForm.Controls.Find("gridArtDocVenta", true);

                        if (llamparea.Length > 0)
                        {
                            gridArtDocVenta oddvgDocVentaMantenimiento = (gridArtDocVenta)llamparea[0];
                            // Refreshing the CurrencyManager bound to _Lineas makes the grid drop
                            // the removed row.
                            CurrencyManager lmDocVenta = ((CurrencyManager)(oddvgDocVentaMantenimiento.BindingContext[_oDocVentaRef._Lineas]));

                            if (lmDocVenta != null)
                            {
                                lmDocVenta.Refresh();
                                if (tlCapsalera)
                                    _oDocVentaRef._Addons_ReloadLineas();
                            }
                        }
                    }

                    // Deleting the last line interactively leaves the document with a new line
                    // added through _AddLinea.
                    if (tlCapsalera && tlUltimo && tbReturn) { _oDocVentaRef._AddLinea(); }

                    // Totals and the form refresh are skipped while the whole document is being
                    // deleted.
                    if (tbReturn && !_oDocVentaRef._BorrandoDocumento) { _oDocVentaRef._Totalizar(); _oDocVentaRef._Refrescar_Form(); }
                }

                return tbReturn;
            }
        }

        #endregion

    }

}
