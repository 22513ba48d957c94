/*
 * Builds SQL and in-memory lookups for extension rows that belong to purchase invoices, where each
 * row is keyed by company, number, supplier and line of a delivery note linked to the invoice.
 * _SqlConculta loads the rows whose delivery note in GESTION C_ALBCOM carries the given invoice
 * number. The line helpers then search the cached _dtResultadoConsulta or build WHERE clauses from
 * the same keys. Line deletes run direct SQL, while _Delete and the virtual accounting and
 * invoicing hooks return true without acting.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
namespace brinoria.ewbase
{
    public class _ExtensionDocCompraDocumentoFactura : _ExtensionDocCompraDocumento
    {
        public _ExtensionDocCompraDocumentoFactura()
            : base()
        {
        }

        /// <summary>
        /// Returns an empty string unless database, table, company field and number field are all
        /// set. tcNumero is the invoice number and is matched against C_ALBCOM.factura, not against
        /// the extension's own numero.
        /// </summary>
        public override string _SqlConculta(string tcEmpresa, string tcNumero, string tCampoClave3 = "")
        {
            string lcSqlSelect = "";
            string lcWhere = string.Empty;

            if (!string.IsNullOrWhiteSpace(_DataBase)
                && !string.IsNullOrWhiteSpace(_Tabla)
                && !string.IsNullOrWhiteSpace(_CampoEmpresa)
                && !string.IsNullOrWhiteSpace(_CampoNumero))
            {
                lcWhere = _Condicion;

                // This branch runs when the condition is blank, or when it starts with "ejercicio"
                // and is under 20 characters in total. Longer conditions go to the subquery form
                // below.
                if (string.IsNullOrWhiteSpace(_Condicion) || (_Condicion.ToLower().Trim().StartsWith("ejercicio") && _Condicion.Length < 20))
                {
                    // Lowercases the whole condition, literals included, and qualifies the column
                    // for the join. For example, "Ejercicio = 5" becomes "t1.ejercicio = 5".
                    lcWhere = _Condicion.ToLower().Replace("ejercicio", "t1.ejercicio");

                    // COMBINAMOS TABLA ALBARANES COMPRAS
                    lcSqlSelect = $@"
                                Select t1.*
                                from {DB.SQLDatabase(_DataBase, _Tabla)} t1
                                Inner join {DB.SQLDatabase("GESTION", "C_ALBCOM")} t2 ON t1.numero = t2.numero AND t1.proveedor = t2.proveedor
                                Where t1.Empresa = {DB.SQLString(tcEmpresa)} and t2.Empresa = {DB.SQLString(tcEmpresa)}
                                    and t2.factura = {DB.SQLString(tcNumero)}";

                }
                else
                {
                    // Delivery notes are matched through a subquery on the concatenated numero +
                    // proveedor, so the condition can be appended without an alias.
                    lcSqlSelect = $@"
                                Select * 
                                From {DB.SQLDatabase(_DataBase, _Tabla)}
                                 Where Empresa = {DB.SQLString(tcEmpresa)}
                                    And numero + proveedor in (Select numero + proveedor 
                                                        From {DB.SQLDatabase("GESTION", "C_ALBCOM")}
                                                            Where factura = {DB.SQLString(tcNumero)}
                                                             and Empresa = {DB.SQLString(tcEmpresa)}) ";

                }

                // The parentheses keep an OR inside the condition from escaping the company and
                // invoice filters.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcSqlSelect += " And (" + lcWhere + ")";
                }
            }

            return lcSqlSelect;
        }
        public override bool _Delete()
        {
            return true;
        }
        /// <summary>
        /// Deletes the single extension row with this row's number, supplier and line in the
        /// current company _cEmpresa, narrowed further by _Condicion. It returns true whatever the
        /// statement affects.
        /// </summary>
        protected internal override bool _Borrar_Registros_Tabla(DataRow toRow)
        {
            string lcSql = $@"Delete From {DB.SQLDatabase(_DataBase, _Tabla)}
                               Where {_GetCampoBase("Empresa")}   = {DB.SQLString(_cEmpresa)}
                                 And {_GetCampoBase("Numero")}    = {DB.SQLString(toRow[_GetCampoBase("Numero")])}
                                 And {_GetCampoBase("Proveedor")} = {DB.SQLString(toRow[_GetCampoBase("Proveedor")])}
                                 And {_GetCampoBase("Linea")}     = {DB.SQLString(toRow[_GetCampoBase("Linea")])}";


            if (!string.IsNullOrWhiteSpace(_Condicion))
            {
                lcSql += " And (" + _Condicion + ")";
            }

            DB.SQLExec(lcSql);
            return true;

        }
        /// <summary>
        /// The cast throws InvalidCastException if the line is not an
        /// _ExtensionDocVentaDocumentoFacturaLinea.
        /// </summary>
        protected internal override bool _Guardar_Registro_Tabla(_ExtensionDocumentoLinea toLinia)
        {
            return ((_ExtensionDocVentaDocumentoFacturaLinea)toLinia)._Guardar_Registro_Tabla();
        }
        protected internal override DataRow _ObtenerDatosLineaExtension(brinoria.interficies.IDocumentLinea loDocVentaLin, string tcClave3 = "")
        {
            DataRow lRow = null;

            // _Proveedor is read through dynamic, so a line without that member fails at run time.
            // The method returns the first matching cached row, or null if none matches.
            DataRow[] loRows = _dtResultadoConsulta.Select(_CampoEmpresa + "=" + DB.SQLString(loDocVentaLin._Empresa) + " And " + _CampoNumero + "=" + DB.SQLString(loDocVentaLin._Numero) + " And " + _CampoLinea + "=" + DB.SQLString(loDocVentaLin._LineaReal) + " And " + _GetCampoBase("Proveedor") + " = " + DB.SQLString(((dynamic)loDocVentaLin)._Proveedor));

            if (loRows.Count() > 0)
            {
                lRow = loRows[0];
            }

            return lRow;
        }

        protected internal override string _WhereLinea(brinoria.interficies.IExtensionDocsDocumentoLinea linea)
        {
            // Keys are added in the order company, number and supplier, then the optional
            // condition, and the line number last.
            string lcWhere = _GetCampoBase("Empresa") + " = " + DB.SQLString(linea._LineaDocumento._Empresa) + " And " + _GetCampoBase("Numero") + " = " + DB.SQLString(linea._LineaDocumento._Numero);
            lcWhere += string.Format(" And {0} = {1}", _GetCampoBase("Proveedor"), DB.SQLString(((dynamic)linea._LineaDocumento)._Proveedor));

            if (!string.IsNullOrWhiteSpace(_Condicion))
            {
                lcWhere += " And (" + _Condicion + ")";
            }
            lcWhere += " And " + _GetCampoBase("Linea") + " = " + DB.SQLString(linea._LineaDocumento._LineaReal);
            return lcWhere;
        }

        /// <summary>
        /// Values follow the column order of _GetLineaKeysNames. The company comes from _cEmpresa
        /// rather than from the line, and the line number is not part of these keys.
        /// </summary>
        protected internal override string _GetLineaKeysValues(brinoria.interficies.IExtensionDocsDocumentoLinea linea)
        {
            return DB.SQLString(this._cEmpresa) + ", " + DB.SQLString(linea._LineaDocumento._Numero) + ", " + DB.SQLString(((dynamic)linea._LineaDocumento)._Proveedor);
        }
        protected internal override string _GetLineaKeysNames(brinoria.interficies.IExtensionDocsDocumentoLinea linea)
        {
            return " Empresa, Numero, Proveedor ";
        }
        /// <summary>
        /// Unlike _ObtenerDatosLineaExtension, this lookup does not filter by company. The line
        /// number is written unquoted, so it is compared as a number.
        /// </summary>
        protected internal override DataRow _GetDataRowLinia(brinoria.interficies.IDocumentLinea toLiniaDoc)
        {
            DataRow lRow = null;

            DataRow[] loRows = _dtResultadoConsulta.Select(_CampoNumero + " = " + DB.SQLString(toLiniaDoc._Numero) + " And " + _CampoProveedor + " = " + DB.SQLString(((dynamic)toLiniaDoc)._Proveedor) + " And " + _CampoLinea + " = " + toLiniaDoc._LineaReal.ToString());

            if (loRows.Count() > 0)
            {
                lRow = loRows[0];
            }

            return lRow;
        }

        /// <summary>
        /// _Contabilizar, _Descontabilizar, _CrearAutoFactura and _Facturar report success without
        /// acting, and _FacturarError does nothing, unless a subclass overrides them.
        /// </summary>
        public virtual bool _Contabilizar()
        {
            return true;
        }
        public virtual bool _Descontabilizar()
        {
            return true;
        }
        public virtual bool _CrearAutoFactura()
        {
            return true;
        }
        public virtual bool _Facturar(bool tlRepeticion = false)
        {
            return true;
        }

        public virtual void _FacturarError()
        {

        }

        
    }//CLASE
}//NAMESPACE
