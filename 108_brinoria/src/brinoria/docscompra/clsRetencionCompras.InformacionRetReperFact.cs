using System;
using System.Collections.Generic;
using brinoria.db;
using System.Data;

namespace brinoria.docscompra
{
    /// <summary>
    /// Summary description for clsRetencionCompras.
    /// </summary>
    public partial class clsRetencionCompras : IDisposable
    {
        private dynamic _oDocRef;

        /// <summary>
        /// Obtiene un datatable con el listado de las retenciones que ha sufrido el repercutido de una factura
        /// </summary>
        /// <param name="toDocumento">documento para obtener la empresa</param>
        /// <param name="tcProveedor">codigo del proveedor</param>
        /// <param name="tcFactura">numero factura</param>
        /// <returns>datatable con las retenciones sufridas por el repercutido de una factura</returns>
        /// <history>
        /// Tipo   Fecha        Modificación
        /// Added  28/08/2023   Creada
        /// </history>
        private DataTable _Informacion_RetReperFact(dynamic toDocumento, string tcProveedor, string tcFactura)
        {
            DataTable loDataTable = new DataTable();
            // Posted accounting data wins; the withholding table is read only when this call
            // returns false, and then the table filled here is discarded.
            if (_Informacion_RetReperFactContabilizada(toDocumento, ref loDataTable))
                return loDataTable;
            else
                return (DataTable)_Informacion_RetReperFactTabla(toDocumento._Empresa, tcProveedor, tcFactura);
        }

        /// <summary>
        /// Obtiene un datatable con la informacion de las retenciones sufridas por el repercutido de una factura (En tabla RetReper)
        /// </summary>
        /// <param name="tcEmpresa">código de la empresa de la factura</param>
        /// <param name="tcProveedor">codigo del proveedor</param>
        /// <param name="tcFactura">numero factura</param>
        /// <returns>datatable con las retenciones sufridas por el repercutido de una factura</returns>
        /// <history>
        /// Tipo   Fecha        Modificación
        /// Added  28/08/2023   Creada
        /// </history>
        private DataTable _Informacion_RetReperFactTabla(string tcEmpresa, string tcProveedor, string tcFactura)
        {
            DataTable loDataTable = new DataTable();
            // A blank company, supplier or invoice returns an empty table without querying or
            // caching anything.
            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcProveedor) || string.IsNullOrWhiteSpace(tcFactura))
                return loDataTable;

            // The cache key joins company, supplier and invoice with "/", so each invoice is
            // queried once per instance and later calls return the same DataTable object.
            if (!_DicRetReperFact.ContainsKey(tcEmpresa + "/" + tcProveedor + "/" + tcFactura))
            {
                string lcEjercicioDB = "GESTION";
                // Stays on GESTION when the document's fiscal-year database is blank, is GESTION
                // itself, or equals _cAny; only another year's database is queried by name.
                if (!string.IsNullOrWhiteSpace(_oDocRef._EjercicioDB) && _oDocRef._EjercicioDB.Trim() != "GESTION" && _oDocRef._EjercicioDB.Trim() != _cAny.Trim())
                    lcEjercicioDB = _oDocRef._EjercicioDB.Trim();
                // The inner join keeps only withholding rows whose CODIGO_RET exists in TIPO_RET
                // for the same database.
                DB.SQLExec("SELECT a.* FROM " + DB.SQLDatabase(lcEjercicioDB, "RETREPER") + " a INNER JOIN " + DB.SQLDatabase(lcEjercicioDB, "TIPO_RET") + " b ON a.CODIGO_RET=b.CODIGO WHERE a.empresa = " + DB.SQLString(tcEmpresa) + " and a.cuenta = " + DB.SQLString(tcProveedor) + " and a.numfra = " + DB.SQLString(tcFactura), ref loDataTable);
                // An empty result is cached too, so an invoice with no withholdings is not queried
                // again.
                _DicRetReperFact.Add(tcEmpresa + "/" + tcProveedor + "/" + tcFactura, loDataTable);
            }
            return _DicRetReperFact[tcEmpresa + "/" + tcProveedor + "/" + tcFactura];
        }
    }
}
