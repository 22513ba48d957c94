using System;
using brinoria.db;

namespace brinoria.docscompra
{
    /// <summary>
    /// Porte de compra
    /// </summary>
    public partial class ewPortesCompra : brinoria.interficies.IPortes
    {
        // --------------- INTERFÍCIE ----------------
        public bool _Save()
        {
            bool llOk = false;
            bool llExists = false;

            // Comprobamos que se han instanciado los valores de clave.
            if (string.IsNullOrWhiteSpace(_cEmpresa) || string.IsNullOrWhiteSpace(_cNumero) || string.IsNullOrWhiteSpace(_oProveedor?._Codigo))
            {
                _Error = true;
                _Mensaje_Error = $"Valores clave de PORTESC no instanciados (_Save)";
                return false;
            }

            // This runs before the check below, which only writes when _eInsertUpdate is not
            // Nothing.
            InsertUpdateLinea();

            if (_eInsertUpdate != brinoria.enumerations.eTipoActualizacionDocumento.Nothing)
            {
                if (_oDocCompraRef._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
                {
                    // Freight on purchase invoices is saved by SavePortesFactura, and _Save
                    // reports true no matter what that step does.
                    SavePortesFactura();

                    return true;
                }

                // Es un albarán de compra
                if (!_llTorbetro)
                {
                    // Forzar que se aplique el régimen fiscal del proveedor (en caso de ser IGIC INS o de CEUTA o MELILLA, hay que ajustar el TIVA)
                    Revisar_Campo_TipoIva();
                }

                // llExists is set by reference, so SavePortesAlbaran can choose between insert and
                // update.
                llOk = ExisteRegistroPortes(_cNumero, ref llExists);

                if (llOk)
                {
                    bool llSaved = SavePortesAlbaran(llExists, ref llOk, _cNumero, _nImporte, _nImporteDivisa);

                    // Si todo ha ido bien, actualizamos la fecha de modificación PORTESC de la cabecera Documento
                    if (_oDocCompraRef != null && llSaved)
                    {
                        // The header modification date is stamped only when the freight row was
                        // saved.
                        _oDocCompraRef._Cabecera._Modified = DateTime.Now;
                    }
                }
                else
                {
                    _Error = true;
                    _Mensaje_Error = $"Error en la consulta SELECT para comprobar la existencia registro PORTESC (_Save)";
                }
            }

            // Returns false when the existence check fails, and on the no-change path returns
            // false because llOk keeps its initial value; a successful save returns the result
            // SavePortesAlbaran left in llOk.
            return llOk;
        }

        public bool _Delete()
        {
            // Comprobamos que se han instanciado los valores de clave.
            if (string.IsNullOrWhiteSpace(_cEmpresa) || string.IsNullOrWhiteSpace(_cNumero) || string.IsNullOrWhiteSpace(_oProveedor?._Codigo))
            {
                return false;
            }

            // Invoice freight is never deleted from portesc here, and the call counts as a
            // success.
            if (_oDocCompraRef._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
            {
                return true;
            }

            // The row is keyed by company, supplier and delivery-note number, the same three
            // values checked above.
            bool llOk = DB.SQLExec($"delete from {DB.SQLDatabase(EjercicioDB, "portesc")} " +
                                   $"where empresa={DB.SQLString(_cEmpresa)} " +
                                   $"and proveedor={DB.SQLString(_oProveedor?._Codigo)} " +
                                   $"and albaran={DB.SQLString(_cNumero)}");
            if (llOk)
            {
                // Cached data is cleared only after the delete succeeds, so a failed delete leaves
                // the object's values in place.
                _DescargarDatos();
            }
            else
            {
                _Error = true;
                _Mensaje_Error = $"Error al ejecutar consulta de eliminación de PORTESC (_Delete)";
            }

            return llOk;
        }
        // --------------- FIN INTERFÍCIE ------------
    }
}
