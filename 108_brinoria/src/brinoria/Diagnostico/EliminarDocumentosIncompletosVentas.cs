/*
 * Sales counterpart of the purchase cleanup check, covering six sales document types including
 * tickets. Its table has no supplier column and shows each document as its series letter followed
 * by its number. Ejecutar adds a guard before the inherited run. When the FACTUCERT module is
 * active and any group company has it enabled, it returns a single Error result and the inherited
 * check never runs.
 */
namespace brinoria.Diagnostico
{
    using brinoria.DiagnosticoAutomatico;
    using brinoria.db;
    using brinoria.ewbase.Clases;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class EliminarDocumentosIncompletosVentas : EliminarDocumentosIncompletos
    {
        List<TipoDocumento> _oDocumentos;
        protected override List<TipoDocumento> _Documentos
        {
            get
            {
                if (_oDocumentos == null)
                {
                    // Created once on first access and reused on every later read.
                    _oDocumentos = new List<TipoDocumento>()
                    {
                         new TipoDocumentoPresupuestoVenta(),
                         new TipoDocumentoDepositoVenta(),
                         new TipoDocumentoPedidoVenta(),
                         new TipoDocumentoAlbaranVenta(),
                         new TipoDocumentoFacturaVenta(),
                         new TipoDocumentoTicketVenta(),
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
            loDt.Columns.Add("key", typeof(string)).ExtendedProperties.Add("NoVisible", true);

            toDocumentos.ForEach(f =>
            {
                // Upper-cases the first letter and keeps the rest, so "ticket" becomes "Ticket".
                // The string must not be empty.
                lcTipo = f.ToString().Substring(0, 1).ToUpper() + f.ToString().Substring(1);
                f._Data.AsEnumerable().ToList().ForEach(z =>
                {
                    loRow = loDt.NewRow();
                    loRow["tipo"] = lcTipo;
                    loRow["tabla"] = z["TABLA"];
                    // Joins series and number with no separator: LETRA "A" and NUMERO "125" give
                    // "A125".
                    loRow["documento"] = string.Format("{0}{1}", z["LETRA"], z["NUMERO"]);
                    // The hidden key column and the source row's KEY receive the same new Guid.
                    loRow["key"] = z["KEY"] = Guid.NewGuid();
                    loDt.Rows.Add(loRow);
                });
            });
            return loDt;
        }

        public EliminarDocumentosIncompletosVentas() : base(TipoCategoriaPruebaDiagnostica.Ventas, "Eliminar cabeceras sin líneas y líneas sin cabeceras a nivel de documentos de ventas (pedidos, presupuestos, albarán, depósitos y facturas).") 
        {
        }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            if (@global.EW_GLOBAL._ModuloActivo("FACTUCERT"))
            {
                DataTable lodt = new DataTable();
                // The run is blocked only when this query succeeds and returns at least one
                // CFG_ADDON row with ACTIVAR = 1. A failed query or an empty result falls through
                // to base.Ejecutar.
                if (DB.SQLExec(" SELECT EMPRESA FROM " + DB.SQLDatabase("FACTUCERT", "CFG_ADDON") + " WHERE ACTIVAR = 1 ", ref lodt) && lodt.Rows.Count > 0)
                {
                    // The preconfigured result is marked as Error, given the reason, and returned
                    // as the only item.
                    var loRes = GetResultadoPreconfigurado();
                    List<IResultadoPruebaDiagnostica> loReturn = new List<IResultadoPruebaDiagnostica>();
                    loRes.Resultado = TipoResultadoPruebaDiagnostica.Error;
                    loRes.Descripcion = "Imposible ejecutar prueba diagnóstica 'Eliminación de cabeceras y líneas incompletas' para documentos de venta porque tiene activa la facturación certificada en alguna empresa del grupo.";
                    loReturn.Add(loRes);
                    return loReturn;
                }
            }
            return base.Ejecutar();
        }
    }
}
