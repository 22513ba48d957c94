/*
 * Saves, deletes and refreshes the freight (portes) record that belongs to a sales document,
 * working against the freight table selected by the current fiscal-year database. _Save checks the
 * key fields and calls InsertUpdateLinea. For invoices it then hands off to SavePortesFactura. For
 * other documents it first runs ExisteRegistroPortes to choose between insert and update, and then
 * calls SavePortesAlbaran. _Delete removes the row matching company, number and letter. Failures
 * set _Error and _Mensaje_Error for the caller to read.
 */
using System;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using log4net;


namespace brinoria.docsven
{
#pragma warning disable IL2046, IL2111, IL2032, IL2026
    /// <summary>
    /// Entidad que representa los PORTES para una FACTURA o ALBARAN de venta.
    /// Cada documento de VENTA, de haga como de regularice, tendrá sus correspondientes portes.
    /// En ningún caso partiremos de 0 para la creación de esta entidad, sino desde la 1a instancia de DOCVENDET.
    /// El registro de portes se crea automáticamente a la vez que se está cumplimentando el detalle del documento.
    /// </summary>
    public partial class ewPortesVenta : brinoria.interficies.IPortes
    {
        private void RefrescarPortesFactura()
        {
            // Reloads only when _lSaveRecalcularPortes is set; otherwise _dtPortes keeps whatever
            // it held before.
            if (_lSaveRecalcularPortes)
            {
                DataTable dtPortes = new DataTable();

                ConsultarPortes(ref dtPortes);
                _dtPortes = dtPortes;
            }
        }

        /// <summary>
        /// The return value says whether the query ran, and tlUpdate says whether a matching row
        /// exists. A failed query therefore also leaves tlUpdate false.
        /// </summary>
        private bool ExisteRegistroPortes(string tcLetra, string tcNumero, ref bool tlUpdate)
        {
            bool tlRes;

            DataTable dtTable = new DataTable();

            tlRes = DB.SQLExec("select empresa," + _cTablaCampoNumero + ",letra from " + DB.SQLDatabase(this.EjercicioDB, _cTablaPortes) + " where empresa=" + DB.SQLString(_cEmpresa) + " and " + _cTablaCampoNumero + "=" + DB.SQLString(tcNumero) + " and letra=" + DB.SQLString(tcLetra), ref dtTable);
            tlUpdate = tlRes && dtTable.Rows.Count > 0;

            // The table is disposed only when the query succeeded.
            if (tlRes)
                DisposeDatatable(dtTable);

            return tlRes;
        }

        public bool _Save() // incluye Insert/Update
        {
            string Mensaje = string.Empty;
            bool tlUpdate = false;
            bool tlRes = true;

            DataTable dtPortes = new DataTable();

            // Without company and number the row key cannot be built, so nothing is written.
            if (string.IsNullOrWhiteSpace(_cEmpresa) || string.IsNullOrWhiteSpace(_cNumero))
            {
                _Error = true;
                _Mensaje_Error = "Valores clave de PORTES no instanciados (_Save)";
                return (false);
            }

            InsertUpdateLinea();

            // With an update type of Nothing, no save is attempted and true is returned.
            if (_eInsertUpdate != brinoria.enumerations.eTipoActualizacionDocumento.Nothing)
            {
                if (_oDocVentaRef._TipoDocumento == eTipoDocumento.FacturaVenta)
                    SavePortesFactura();
                else
                {
                    // Whether a row already exists decides whether SavePortesAlbaran updates it or
                    // inserts a new one.
                    tlRes = ExisteRegistroPortes(_cLetra, _cNumero, ref tlUpdate);

                    if (tlRes)
                    {
                        // tlRes is passed by reference, so a failed write inside SavePortesAlbaran
                        // reaches the return value.
                        bool tlBorradoPortes = SavePortesAlbaran(tlUpdate, ref tlRes, _cLetra, _cNumero, _nImporte, _nImporteDivisa);

                        // A true result stamps the header as modified and retotals the document,
                        // so its totals reflect the freight change.
                        if (_oDocVentaRef != null && tlBorradoPortes)
                        {
                            _oDocVentaRef._Cabecera._Modified = DateTime.Now;
                            _oDocVentaRef._Totalizar(false);
                        }
                    }
                    else
                    {
                        _Error = true;
                        _Mensaje_Error = "Error en la consulta SELECT para comprobar la existencia registro PORTES (_Save)";
                    }
                }
            }

            return (tlRes);
        }

        public bool _Delete()
        {
            // Unlike _Save, this returns false without setting _Error.
            if (string.IsNullOrWhiteSpace(_cEmpresa) || string.IsNullOrWhiteSpace(_cNumero))
                return (false);

            // For invoices no row is deleted here, and success is reported.
            if (_oDocVentaRef._TipoDocumento == eTipoDocumento.FacturaVenta)
                return (true);

            bool tlRes = DB.SQLExec("delete from " + DB.SQLDatabase(this.EjercicioDB, _cTablaPortes) + " where empresa=" + DB.SQLString(_cEmpresa) + " and " + _cTablaCampoNumero + "=" + DB.SQLString(_cNumero) + " and letra=" + DB.SQLString(_cLetra));

            // Loaded data is discarded only after the delete succeeds.
            if (tlRes)
                _DescargarDatos();
            else
            {
                _Error = true;
                _Mensaje_Error = "Error al ejecutar consulta de eliminación de PORTES (_Delete)";
            }

            return (tlRes);
        }

        public void _Recalcular_Portes()
        {
            // Delegates to the overload, passing true.
            _Recalcular_Portes(true);
        }
    }
}
