/*
 * Queries the parent document's data table for a row keyed by the parent's company and number plus
 * this line's number, reading back only the NUMERO column.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using brinoria.db;
using brinoria.interficies;
using brinoria.images;
using Newtonsoft.Json;

namespace brinoria.docscompra
{
    using System.Data.SqlTypes;
    using Microsoft.Office.Interop.Word;
    using CallaBex.ERP.SignXAdES;

    public partial class DocsCompra
    {
        #region EWDocCompraLin
        public partial class ewDocCompraLin : IDocCompraLin
        {
            #region "'Membres"
            protected virtual bool _Existe_Linea_Documento()
            {
                // Column names and values are paired by position, so both arrays must keep the
                // same order and length.
                string[] campos = { "EMPRESA", "NUMERO", "LINIA" };
                string[] values = { Convert.ToString(_oDocumentoRef._Empresa), Convert.ToString(_oDocumentoRef._Numero), Convert.ToString(_Linea) };

                // Convert.ToString turns a null lookup result into an empty string, so a missing
                // row and an empty NUMERO give the same result.
                return string.IsNullOrEmpty(Convert.ToString(DB.SQLValor(_oDocumentoRef._cTablaDatos, campos, values, "NUMERO")));
            }
            #endregion
        }
        #endregion
    }
}
