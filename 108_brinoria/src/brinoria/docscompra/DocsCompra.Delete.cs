using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {

        /// <summary>
        /// <para>
        /// ES:Clase para manejar las líneas de documentos de compra
        /// </para>
        /// <para>
        /// EN:Class for managing purchase document lines
        /// </para>
        /// </summary>
        /// <remarks>
        /// <revision>
        /// <para>
        /// <list type="bullet">
        /// <item>N: Creación: 16/09/2019</item>
        /// </list>
        /// </para>
        /// </revision>
        /// </remarks>
        public partial class ewDocCompraLin : interficies.IDocCompraLin, interficies.IDocumentLinea, interficies.IDocumentoLineaExtensiones, interficies.ILineaOrdenable
        {
            #region Métodos

            /// <summary>
            /// ES:Eliminar la línea del documento
            /// </summary>
            /// <param name="tlCapsalera">True si desde línea se debe borrar cabecera</param>
            /// <remarks>
            /// <revision>
            /// <para>
            /// <ul><li>Creación el 15/09/2010</li></ul>
            /// </para>
            /// </revision>
            /// </remarks>
            public virtual bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
            {
                bool llOk = false;
                bool llVacio = false;
                string lcError;


                // Without a query condition the delete statement below would have no document
                // filter, so the method stops here, as it also does for read-only documents that
                // forbid deletion.
                if (string.IsNullOrWhiteSpace(_oDocumentoRef._cCondicionConsulta) || _oDocumentoRef.SoloLecturaSinOpcionDeBorrado())
                {
                    return false;
                }

                lcError = "";

                // Comprobaciones de borrado extendido
                if (!ExtensionesComprasExt.__Comprobaciones_Borrado_Extendido(this, out lcError))
                {
                    _oDocumentoRef._MessageBox(lcError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    return false;
                }

                // A line with no item, description or tax type counts as empty and is removed
                // without asking the user.
                llVacio = string.IsNullOrWhiteSpace(_Articulo) && string.IsNullOrWhiteSpace(_Definicion) && string.IsNullOrWhiteSpace(_TipoIva);

                if (tlUltimo == false)
                {
                    // When the caller does not flag the line as the last one, it is treated as
                    // last if it is the only line in the list; this changes the confirmation text
                    // and whether a new line is added afterwards.
                    tlUltimo = _oDocumentoRef._Lineas != null && _oDocumentoRef._Lineas.Count == 1;
                }

                if (tlCapsalera && !llVacio)
                {
                    string cCodigoFormAutomatico = _oDocumentoRef._FormDocumento?._Pantalla;
                    var cKeyGUID = tlUltimo ? "C4DEEAFA-388E-4894-A832-C1F0AB30B567" : "6457E75A-E7BB-4833-B05B-B83FEB3E8625";
                    // The answer defaults to No, and a different key is passed for the last line
                    // than for any other, so an automatic answer can be set separately for each
                    // case.
                    if (_oDocumentoRef._MessageBox($"¿Quiere borrar el {(tlUltimo ? "último registro?" : "registro actual?")}", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No, functions.FUNCTIONS._MessageBoxAutomatico(cCodigoFormAutomatico, cKeyGUID)) == System.Windows.Forms.DialogResult.No) return false;
                }

                // Add-ons may veto the deletion here, before any value or stock is touched.
                if (!_oDocumentoRef._Addons_DeleteLinea(TipoExecute.Before, this)) return false;

                // V7.0.6.5.6 N: 2024-03-28. Antes de llamar a la función de Recalcular_Stock, tenemos que mirar si la línea en cuestión tenía unidades.
                bool llTieneUnidades = _Unidades < 0.0M;
                // Values are read before they are zeroed: whether the line had negative units is
                // captured first, because the zeroing below would otherwise hide it from the
                // extended delete step.
                _nUnidades._NewVal = 0;
                _nCajas._NewVal = 0;
                _nPeso._NewVal = 0;
                _nImporte._NewVal = 0;
                _nPrecio._NewVal = 0;
                _nImporteDivisa._NewVal = 0;
                _nPrecioDivisa._NewVal = 0;
                _nDto1._NewVal = 0;
                _nDto2._NewVal = 0;
                _nDto4._NewVal = 0;
                _nDto3._NewVal = 0;
                _nDto5._NewVal = 0;
                _nDto6._NewVal = 0;
                _nCoste._NewVal = 0;
                // Quantities, amounts, prices, discounts and cost are all set to zero before the
                // stock recalculation, so stock is corrected as if the line no longer moved
                // anything; this must run before the row is deleted.
                _Recalcular_Stock();

                // V7.0.6.5.6 N: 2024-03-28. Finalmente borramos la línea en cuestión
                llOk = brinoria.db.DB.SQLExec("Delete from " + brinoria.db.DB.SQLDatabase("GESTION", _oDocumentoRef._cTablaDatos) + " Where " + _oDocumentoRef._cCondicionConsulta + " and  linia = " + brinoria.db.DB.SQLString(_Linea) + " ");

                if (llOk)
                {
                    _oDocumentoRef._Cabecera._Modified = DateTime.Now;
                    ExtensionesComprasExt.__Delete_Extendido(this, llTieneUnidades);
                    _Delete_After(tlCapsalera);
                    // The line leaves the in-memory list only after the database delete succeeds,
                    // so a failed delete keeps memory and database in step.
                    _oDocumentoRef._Lineas.Remove(this);
                    //   V7.0.6.1.0 N:10/06/2024 Ampliaciones de comprobaciones de borrados de líneas de documento para obligar a refrescar los botones CRUD de la pantalla
                    if (_oDocumentoRef._LinkForm)
                    {

                        // V7.0.6.4.4 N: 2024-05-09. Corregida manera de eliminar los controles para refrescar los botones de línea de documento
                        System.Windows.Forms.Control[] Controles = _oDocumentoRef._oForm.Controls.Find("gridArtDocCompra", true);

                        if (Controles.Length != 0)
                        {
                            brinoria.docscompra.UserControls.gridArtDocCompra Control = (brinoria.docscompra.UserControls.gridArtDocCompra)Controles[0];

                            // The grid's binding manager for the line list is refreshed so the
                            // grid and its line buttons reflect the removed row.
                            CurrencyManager objCurrency = (CurrencyManager)Control.BindingContext[_oDocumentoRef._Lineas];

                            if (objCurrency != null)
                            {
                                objCurrency.Refresh();

                                if (tlCapsalera)
                                {
                                    _oDocumentoRef._Addons_ReloadLineas();
                                }
                            }
                        }
                    }
                }

                // Para actualizar los totales
                if (tlCapsalera && tlUltimo && llOk)
                {
                    // After removing the last line through a header-level delete, a new line is
                    // added so the document keeps at least one line for totals.
                    _oDocumentoRef._AddLinea();
                }

                // While the whole document is being deleted, totals and the form are not
                // recalculated for each line.
                if (llOk && (!_oDocumentoRef._BorrandoDocumento))
                {
                    _oDocumentoRef._Totalizar();

                    _oDocumentoRef._Refrescar_Form();
                }

                // The after-hook runs even when the delete failed.
                _oDocumentoRef._Addons_DeleteLinea(TipoExecute.After, this);

                // Nos salimos del evento
                return llOk;
            }

            #endregion
        }
    }
}
