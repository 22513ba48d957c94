/*
 * Sets up the purchase-side cleanup check. It supplies the five purchase document types whose
 * incomplete headers and lines are searched for, and turns their rows into a selectable table. The
 * type list is built on first access and then reused, so each TipoDocumento instance and the _Data
 * it holds last as long as this object. CreateDataTable reads each type's _Data and writes a fresh
 * Guid into both the source row and the matching display row.
 */
using brinoria.DiagnosticoAutomatico;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.Diagnostico
{
    public class EliminarDocumentosIncompletosCompras : EliminarDocumentosIncompletos
    {
        List<TipoDocumento> _oDocumentos;
        protected override List<TipoDocumento> _Documentos
        {
            get
            {
                if (_oDocumentos == null)
                {
                    // Built only on the first get; later reads return this same list and the same
                    // instances.
                    _oDocumentos = new List<TipoDocumento>()
                    {
                        new TipoDocumentoPropuestaCompra(),
                        new TipoDocumentoDepositoCompra(),
                        new TipoDocumentoPedidoCompra(),
                        new TipoDocumentoAlbaranCompra(),
                        new TipoDocumentoFacturaCompra(),
                    };
                }
                return _oDocumentos;
            }
        }

        protected override DataTable CreateDataTable(List<TipoDocumento> toDocumentos)
        {
            string lcTipo;
            DataRow loRow;
            DataTable loDt = new DataTable();

            loDt.Columns.Add("sel", typeof(bool));
            loDt.Columns.Add("tipo", typeof(string)).Caption = "Tipo documento";
            loDt.Columns.Add("tabla", typeof(string));
            loDt.Columns.Add("documento", typeof(string));
            loDt.Columns.Add("proveedor", typeof(string));
            loDt.Columns.Add("key", typeof(string)).ExtendedProperties.Add("NoVisible", true);

            toDocumentos.ForEach(f =>
            {
                // Upper-cases only the first character, so "pedido" becomes "Pedido". The string
                // must not be empty, or Substring(0, 1) throws.
                lcTipo = f.ToString().Substring(0, 1).ToUpper() + f.ToString().Substring(1);
                f._Data.AsEnumerable().ToList().ForEach(z =>
                {
                    loRow = loDt.NewRow();
                    // Every listed row starts out selected.
                    loRow["sel"] = true;
                    loRow["tipo"] = lcTipo;
                    loRow["tabla"] = z["TABLA"];
                    loRow["documento"] = z["NUMERO"];
                    loRow["proveedor"] = z["PROVEEDOR"];
                    // The same new Guid goes into the source row's KEY and the hidden key column,
                    // so both rows carry matching values.
                    loRow["key"] = z["KEY"] = Guid.NewGuid();
                    loDt.Rows.Add(loRow);
                });
            });
            return loDt;
        }

        public EliminarDocumentosIncompletosCompras() : base(TipoCategoriaPruebaDiagnostica.Compras, "Eliminar cabeceras sin líneas y líneas sin cabeceras a nivel de documentos de compras (pedidos, presupuestos, albarán, depósitos y facturas).") 
        {
        }
    }
}
