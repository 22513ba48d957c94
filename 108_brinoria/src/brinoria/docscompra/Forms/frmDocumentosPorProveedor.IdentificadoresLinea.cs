/*
 * Two nested identifier types turn rows of a supplier document table into sortable keys. One type
 * covers a document header (empresa, proveedor, documento), and the other a detail line that adds
 * the linia number and an optional amount. Each instance reads the current empresa from the global
 * variable "wc_empresa" when it is constructed. The static key builders read that variable again
 * at call time, so the two forms give equal keys only while it is unchanged. Instance and
 * DataRowView keys share one "--||…||--" layout, so a grid row can be matched against a stored id
 * by string equality.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor : brinoria.formul.Forms.FormSalirProveedorArticulo
    {
        private class LineaCabeceraId : IComparable<LineaCabeceraId>
        {
            /// <summary>
            /// Captured once per instance, so an id keeps the empresa that was active when it was
            /// built.
            /// </summary>
            private readonly string _empresa = Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

            private string _documento = string.Empty;

            private string _proveedor = string.Empty;

            public LineaCabeceraId(DataRow row)
            {
                _documento = row.Field<string>("documento");
                _proveedor = row.Field<string>("proveedor");
            }

            /// <summary>
            /// Orders by empresa, then proveedor, then documento, using the culture-sensitive
            /// string CompareTo. A null other returns 1, so null sorts before any id.
            /// </summary>
            public int CompareTo(LineaCabeceraId other)
            {
                if (other == null)
                {
                    return 1;
                }

                int empresa = _empresa.CompareTo(other._empresa);
                if (empresa != 0)
                {
                    return empresa;
                }

                int proveedor = _proveedor.CompareTo(other._proveedor);
                if (proveedor != 0)
                {
                    return proveedor;
                }

                return _documento.CompareTo(other._documento);
            }

            public string GetKeyDocumento()
            {
                // Example: with empresa "01", proveedor "P7" and documento "F12", this gives
                // "--||01||P7||F12||--".
                return "--||" + _empresa + "||" + _proveedor + "||" + _documento + "||--";
            }

            /// <summary>
            /// Builds the same key as the instance method, but straight from a view row. It does
            /// not create an id, and it takes the empresa at call time.
            /// </summary>
            public static string GetKeyDocumento(DataRowView rowView)
            {
                string empresa = Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
                string proveedor = rowView.Row.Field<string>("proveedor");
                string documento = rowView.Row.Field<string>("documento");
                return "--||" + empresa + "||" + proveedor + "||" + documento + "||--";
            }

            public string GetEmpresa()
            {
                return _empresa;
            }

            public string GetProveedor()
            {
                return _proveedor;
            }

            public string GetDocumento()
            {
                return _documento;
            }
        }

        private class LineaDetalleId : IComparable<LineaDetalleId>
        {
            private int _linia;

            private readonly string _empresa = Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

            private string _documento = string.Empty;

            private string _proveedor = string.Empty;

            /// <summary>
            /// Stays 0 unless a column name is passed to the constructor.
            /// </summary>
            public decimal Importe;

            /// <summary>
            /// An empty or whitespace campoImporte skips the amount read. Otherwise the named
            /// column is read through Field&lt;decimal&gt;, so it must hold a decimal value.
            /// </summary>
            public LineaDetalleId(DataRow row, string campoImporte = "")
            {
                _documento = row.Field<string>("documento");
                _proveedor = row.Field<string>("proveedor");
                _linia = row.Field<int>("linia");
                if (!string.IsNullOrWhiteSpace(campoImporte))
                {
                    Importe = row.Field<decimal>(campoImporte);
                }
            }

            public int CompareTo(LineaDetalleId other)
            {
                if (other == null)
                {
                    return 1;
                }

                int empresa = _empresa.CompareTo(other._empresa);
                if (empresa != 0)
                {
                    return empresa;
                }

                int proveedor = _proveedor.CompareTo(other._proveedor);
                if (proveedor != 0)
                {
                    return proveedor;
                }

                int documento = _documento.CompareTo(other._documento);
                if (documento != 0)
                {
                    return documento;
                }

                return _linia.CompareTo(other._linia);
            }

            /// <summary>
            /// Drops the line number, giving the same key that LineaCabeceraId builds for the
            /// parent document.
            /// </summary>
            public string GetKeyDocumento()
            {
                return "--||" + _empresa + "||" + _proveedor + "||" + _documento + "||--";
            }

            public string GetKeyLinea()
            {
                // Example: empresa "01", proveedor "P7", documento "F12" and linia 3 give
                // "--||01||P7||F12||3||--".
                return "--||" + _empresa + "||" + _proveedor + "||" + _documento + "||" + _linia.ToString() + "||--";
            }

            public static string GetKeyDocumento(DataRowView rowView)
            {
                string empresa = Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
                string proveedor = rowView.Row.Field<string>("proveedor");
                string documento = rowView.Row.Field<string>("documento");
                return "--||" + empresa + "||" + proveedor + "||" + documento + "||--";
            }

            /// <summary>
            /// Reads linia as an int before turning it into text, so the segment matches the
            /// instance GetKeyLinea for the same row.
            /// </summary>
            public static string GetKeyLinea(DataRowView rowView)
            {
                string empresa = Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
                string proveedor = rowView.Row.Field<string>("proveedor");
                string documento = rowView.Row.Field<string>("documento");
                string linea = rowView.Row.Field<int>("linia").ToString();
                return "--||" + empresa + "||" + proveedor + "||" + documento + "||" + linea + "||--";
            }

            public string GetEmpresa()
            {
                return _empresa;
            }

            public string GetProveedor()
            {
                return _proveedor;
            }

            public string GetDocumento()
            {
                return _documento;
            }

            public int GetLinia()
            {
                return _linia;
            }
        }
    }
}
