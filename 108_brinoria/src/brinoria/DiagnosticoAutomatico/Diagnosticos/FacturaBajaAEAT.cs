/*
 * Diagnostic in the SII category that checks whether FacturaBajaAEATDA returns any invoices.
 * Ejecutar returns exactly one result: Error with BorrarFacturaBajaAEAT as the corrective action
 * when at least one invoice is found, Correcto otherwise.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.formul.Forms;
using brinoria.listados.Clases;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class FacturaBajaAEAT : PruebaDiagnostica
    {
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.SII;
        private static string nombre = "Eliminar facturas dadas de baja directamente en la web de la AEAT";
        private static string descripcion = "Elimina información relativa al SII de facturas que incorrectamente has dado de baja directamente en la web de la AEAT cuando deberías haberlo hecho enviando la baja desde Sage 50.";

        public FacturaBajaAEAT() : base(categoria, nombre, descripcion)
        {
            //Nada que inicializar
        }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            var db = new FacturaBajaAEATDA();
            // Grouping by Empresa, Factura and Cuenta leaves one entry per distinct invoice. Only
            // whether the resulting list is empty is used below.
            var facturasBajas = db.ObtenerDatosDeFacturaBajaAEAT().ToList().GroupBy(u => new { Empresa = u.Empresa, Factura = u.Factura, Cuenta = u.Cuenta }).Select(ug => new { u = new { Empresa = ug.Key.Empresa, Factura = ug.Key.Factura, Cuenta = ug.Key.Cuenta } });

            var baja = new List<FacturaBajaAEATDTO>();
            foreach (var u in facturasBajas)
            {
                var aux = new FacturaBajaAEATDTO();
                aux.Empresa = u.u.Empresa;
                aux.Factura = u.u.Factura;
                aux.Cuenta = u.u.Cuenta;
                baja.Add(aux);
            }

            // The error keeps its preconfigured description and does not list the invoices; the
            // user sees them later in the corrective action's dialog.
            if (baja.Count > 0)
            {
                var error = GetResultadoPreconfigurado();
                error.Resultado = TipoResultadoPruebaDiagnostica.Error;
                error.AccionCorrectora = new BorrarFacturaBajaAEAT();
                return new List<IResultadoPruebaDiagnostica>() { error };
            }
            else
            {
                var resultado = GetResultadoPreconfigurado();
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                return new List<IResultadoPruebaDiagnostica>() { resultado };
            }
        }
    }
}
