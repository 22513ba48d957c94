/*
 * Provides helpers for the Stock class: case-insensitive substitution of a header alias into
 * condition strings, a result tag built from the database year text, and a merge of externally
 * loaded rows into the shared _dtDetallStock table. Most of the remaining methods send one query
 * hook to every registered stock extension in _Addons. In the Before phase the shared value is a
 * string, and in any other phase it is a DataTable. Each extension gets the value the previous one
 * left in objectRef, so extensions act as a chain in the dictionary's enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using brinoria.db;
using brinoria.interficies;
using CallaBex.S50.Addons;

namespace velnetor
{
    public partial class Stock : IStock
    {
        private string SustituirAliasCabecera(string condicion, string alias)
        {
            // Reemplaza "alias_cabezera." por el valor de la variable "alias" en un string
            return System.Text.RegularExpressions.Regex.Replace(condicion, @"alias_cabezera.", alias + ".", RegexOptions.IgnoreCase);
        }

        private string CheckResultado(bool tlResultado)
        {
            // Trailing spaces are trimmed first, so the suffix "Correcto" or "Error" comes
            // straight after the text.
            return tlResultado ? DB.Ejercicio_EW.TrimEnd() + "Correcto" : DB.Ejercicio_EW.TrimEnd() + "Error";
        }

        private void AddWhere_AlmacenesDelegacion(string tcAlias, ref string tcWhere)
        {
        }

        /// <summary>
        /// Merges rows from tdtDatos into _dtDetallStock, and only the key columns, STOCKCERO (when
        /// tlStockCero is set) and the renamed columns reach it. For example, with tdicCampos
        /// {"STOCK":"ACTUAL"} the source column STOCK is written into ACTUAL, while any other
        /// column of either table is dropped before the merge.
        /// </summary>
        private void _Insertar_Registres(DataTable tdtDatos, Dictionary<string, string> tdicCampos, bool tlStockCero = false)
        {
            // An empty input table leaves _dtDetallStock untouched.
            if (tdtDatos.Rows.Count > 0)
            {
                // Columns are renamed on a copy, so the caller's table keeps its own column names.
                DataTable ldtDatosTables = tdtDatos.Copy();

                foreach (KeyValuePair<string, string> item in tdicCampos)
                {
                    // Keys with no matching column in the input are skipped.
                    if (ldtDatosTables.Columns.Contains(item.Key))
                        ldtDatosTables.Columns[item.Key].ColumnName = item.Value;
                }

                List<string> lstColIgnore = new List<string>();
                // These identifying columns are always kept, so merged rows can be matched or told
                // apart in the global table.
                List<string> tdicCamposValues = new List<string>() { "ALMACEN", "ARTICULO", "FECHA", "TALLA", "COLOR" };

                if (tlStockCero)
                    tdicCamposValues.Add("STOCKCERO");

                foreach (string item in tdicCampos.Values)
                {
                    tdicCamposValues.Add(item);
                }

                // Merge carries row states across, so accepting here makes the incoming rows
                // arrive as unchanged rather than added.
                ldtDatosTables.AcceptChanges();

                // Merge de el datatable de entrada con el global de artículos
                DataTable ldtArticulos = this._dtDetallStock.Clone();
                // Rows merged from an input without a STOCKCERO column take the flag value as
                // their default.
                ldtArticulos.Columns["STOCKCERO"].DefaultValue = tlStockCero;

                // The clone carries the global schema. Source columns the clone lacks are added by
                // the merge and later removed, because they are not in the keep list.
                ldtArticulos.Merge(ldtDatosTables);
                // The check runs over every column of the merged clone, global ones included, so
                // any global column outside the keep list is dropped too. Existing global rows
                // then keep their values in those columns.
                foreach (DataColumn ldtColumn in ldtArticulos.Columns)
                {
                    if (!tdicCamposValues.Contains(ldtColumn.ColumnName))
                        lstColIgnore.Add(ldtColumn.ColumnName);
                }

                // These five columns are reset to plain stored columns before any removal. A
                // column cannot be removed while another column's expression still uses it.
                ldtArticulos.Columns["COMPRA"].Expression = "";
                ldtArticulos.Columns["PMCOM"].Expression = "";
                ldtArticulos.Columns["VENTA"].Expression = "";
                ldtArticulos.Columns["DEPCOM"].Expression = "";
                ldtArticulos.Columns["DEPOSITO"].Expression = "";

                foreach (string lcColIgnore in lstColIgnore)
                {
                    ldtArticulos.Columns.Remove(lcColIgnore);
                }

                // If _dtDetallStock has a primary key, incoming rows with a matching key update
                // the existing row's kept columns. Otherwise the rows are appended.
                _dtDetallStock.Merge(ldtArticulos);

                // Commits the merged rows so the next call starts from a table with no pending
                // changes.
                _dtDetallStock.AcceptChanges();
            }
        }

        private void _Addons_Cargar()
        {
            // Extension loading is handed to the shared add-on controller together with this Stock
            // instance.
            AddonsController.Instance.Commands.CargarExtensionesStocks(this);
        }

        /// <summary>
        /// In the Before phase objectRef must hold a string (or null), and in every other phase a
        /// DataTable. Any other type makes the cast throw InvalidCastException.
        /// </summary>
        private void _Addons_ConsultarPedVenta(TipoExecute teBeforeAfter, ref object objectRef)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                if (teBeforeAfter == TipoExecute.Before)
                {
                    string lcResultArray = (string)objectRef;
                    loAddOn.Value._ConsultarPedVenta(teBeforeAfter, ref lcResultArray);
                    // The result is written back before the next extension runs, so each extension
                    // sees the previous one's changes.
                    objectRef = lcResultArray;
                }
                else
                {
                    DataTable ldtDataTable = (DataTable)objectRef;
                    loAddOn.Value._ConsultarPedVenta(teBeforeAfter, ref ldtDataTable);
                    objectRef = ldtDataTable;
                }
            }
        }

        /// <summary>
        /// Same chain as the sales order hook, but it calls each extension's purchase order hook.
        /// </summary>
        private void _Addons_ConsultarPedCompra(TipoExecute teBeforeAfter, ref object objectRef)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                if (teBeforeAfter == TipoExecute.Before)
                {
                    string lcResultArray = (string)objectRef;
                    loAddOn.Value._ConsultarPedCompra(teBeforeAfter, ref lcResultArray);
                    objectRef = lcResultArray;
                }
                else
                {
                    // After the query, the same DataTable reference, or a replacement set by an
                    // extension, passes down the chain.
                    DataTable ldtDataTable = (DataTable)objectRef;
                    loAddOn.Value._ConsultarPedCompra(teBeforeAfter, ref ldtDataTable);
                    objectRef = ldtDataTable;
                }
            }
        }

        /// <summary>
        /// Runs each extension's pending production hook, using the same string-then-table
        /// convention.
        /// </summary>
        private void _Addons_ConsultaPendentProduccio(TipoExecute teBeforeAfter, ref object objectRef)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                if (teBeforeAfter == TipoExecute.Before)
                {
                    string lcResultArray = (string)objectRef;
                    loAddOn.Value._ConsultaPendentProduccio(teBeforeAfter, ref lcResultArray);
                    objectRef = lcResultArray;
                }
                else
                {
                    DataTable ldtDataTable = (DataTable)objectRef;
                    loAddOn.Value._ConsultaPendentProduccio(teBeforeAfter, ref ldtDataTable);
                    objectRef = ldtDataTable;
                }
            }
        }

        /// <summary>
        /// Runs each extension's in-production hook. objectRef ends up holding whatever the last
        /// extension returned.
        /// </summary>
        private void _Addons_ConsultarEnProduccio(TipoExecute teBeforeAfter, ref object objectRef)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                if (teBeforeAfter == TipoExecute.Before)
                {
                    string lcResultArray = (string)objectRef;
                    loAddOn.Value._ConsultarEnProduccio(teBeforeAfter, ref lcResultArray);
                    objectRef = lcResultArray;
                }
                else
                {
                    DataTable ldtDataTable = (DataTable)objectRef;
                    loAddOn.Value._ConsultarEnProduccio(teBeforeAfter, ref ldtDataTable);
                    objectRef = ldtDataTable;
                }
            }
        }
        /// <summary>
        /// Runs the pending transformation hook on every extension in turn.
        /// </summary>
        private void _Addons_ConsultaPendentTransformacion(TipoExecute teBeforeAfter, ref object objectRef)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                if (teBeforeAfter == TipoExecute.Before)
                {
                    string lcResultArray = (string)objectRef;
                    loAddOn.Value._ConsultaPendentTransformacion(teBeforeAfter, ref lcResultArray);
                    objectRef = lcResultArray;
                }
                else
                {
                    DataTable ldtDataTable = (DataTable)objectRef;
                    loAddOn.Value._ConsultaPendentTransformacion(teBeforeAfter, ref ldtDataTable);
                    objectRef = ldtDataTable;
                }
            }
        }

        /// <summary>
        /// Runs the planned transformation hook on every extension in turn. Non-Before phases
        /// expect a DataTable in objectRef.
        /// </summary>
        private void _Addons_ConsultaPrevistoTransformacion(TipoExecute teBeforeAfter, ref object objectRef)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                if (teBeforeAfter == TipoExecute.Before)
                {
                    string lcResultArray = (string)objectRef;
                    loAddOn.Value._ConsultaPrevistoTransformacion(teBeforeAfter, ref lcResultArray);
                    objectRef = lcResultArray;
                }
                else
                {
                    DataTable ldtDataTable = (DataTable)objectRef;
                    loAddOn.Value._ConsultaPrevistoTransformacion(teBeforeAfter, ref ldtDataTable);
                    objectRef = ldtDataTable;
                }
            }
        }

        /// <summary>
        /// Runs the in-transformation hook on every extension, writing each result back into
        /// objectRef.
        /// </summary>
        private void _Addons_ConsultarEnTransformacion(TipoExecute teBeforeAfter, ref object objectRef)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                if (teBeforeAfter == TipoExecute.Before)
                {
                    string lcResultArray = (string)objectRef;
                    loAddOn.Value._ConsultarEnTransformacion(teBeforeAfter, ref lcResultArray);
                    objectRef = lcResultArray;
                }
                else
                {
                    DataTable ldtDataTable = (DataTable)objectRef;
                    loAddOn.Value._ConsultarEnTransformacion(teBeforeAfter, ref ldtDataTable);
                    objectRef = ldtDataTable;
                }
            }
        }

        /// <summary>
        /// Unlike the other hooks, this one passes the typed DataTable straight through in every
        /// phase, so no cast is needed. Extensions can still replace the table by reference.
        /// </summary>
        private void _Addons_Agrupar_Final(TipoExecute teBeforeAfter, ref DataTable dataTableStock)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                loAddOn.Value._Agrupar_Final(teBeforeAfter, ref dataTableStock);
            }
        }

        /// <summary>
        /// Runs each extension's stock query hook. In the Before phase extensions can rewrite the
        /// string that is passed in.
        /// </summary>
        private void _Addons_ConsultarStocks(TipoExecute teBeforeAfter, ref object objectRef)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                if (teBeforeAfter == TipoExecute.Before)
                {
                    string lcResultArray = (string)objectRef;
                    loAddOn.Value._ConsultarStocks(teBeforeAfter, ref lcResultArray);
                    objectRef = lcResultArray;
                }
                else
                {
                    DataTable ldtDataTable = (DataTable)objectRef;
                    loAddOn.Value._ConsultarStocks(teBeforeAfter, ref ldtDataTable);
                    objectRef = ldtDataTable;
                }
            }
        }

        /// <summary>
        /// Same chain for the second stock query hook. Its Before value is a string and its
        /// other-phase value is a DataTable.
        /// </summary>
        private void _Addons_ConsultarStocks2(TipoExecute teBeforeAfter, ref object objectRef)
        {
            foreach (KeyValuePair<string, IStockExtension> loAddOn in _Addons)
            {
                if (teBeforeAfter == TipoExecute.Before)
                {
                    string lcResultArray = (string)objectRef;
                    loAddOn.Value._ConsultarStocks2(teBeforeAfter, ref lcResultArray);
                    objectRef = lcResultArray;
                }
                else
                {
                    DataTable ldtDataTable = (DataTable)objectRef;
                    loAddOn.Value._ConsultarStocks2(teBeforeAfter, ref ldtDataTable);
                    objectRef = ldtDataTable;
                }
            }
        }
    }
}
