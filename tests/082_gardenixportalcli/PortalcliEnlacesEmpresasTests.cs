using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using gardenix.portalcli.Negocio.Clases;
using Xunit;

namespace Tests.GardenixPortalcli
{
    /// <summary>
    /// EmpConnect, written since the first commit, against the company-links grid of the portal's
    /// configuration (UserEmpresas), which loads, saves and deletes a user's links.
    /// Statements are captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    public class PortalcliEnlacesEmpresasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly string _cComunesAnterior = DB.DbComunes;

        public PortalcliEnlacesEmpresasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "PORTALCLI", "[PORT0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasAnterior;
            DB.DbComunes = _cComunesAnterior;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        // The grid's delete button (UserEmpresas.BtBorrar_Click) removes the selected line: the
        // link of that company for the user the grid was loaded for, not the other users' links.
        [Fact]
        public void BorrarUnaLineaDelGrid_BorraElEnlaceDeSuUsuario()
        {
            // A line as the grid loads it (EmpConnect._Load: the company with the user's link).
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "codigo", "nombre", "cif", "usuario", "nombre_user", "emp_desp", "emp_nom", "cif_desp", "guid_id" })
                ldt.Columns.Add(lcColumna, typeof(string));
            ldt.Columns.Add("idempresa", typeof(int));
            ldt.Columns.Add("conexion", typeof(int));
            DataRow ldr = ldt.Rows.Add("01", "Empresa", "B12345678", "ANA", "Ana", "E1", "Empresa", "B12345678", Guid.NewGuid().ToString(), 5, 2);
            var loEmpConnect = new EmpConnect(new CfgPortalCli());
            var loLinea = new EmpConnectRelacion(loEmpConnect, ldr);

            loEmpConnect._Delete(loLinea);

            Assert.Contains(_lstSql, s => s.StartsWith("DELETE FROM [PORT0001].dbo.EMPCONNECT WHERE empresa = @Empresa AND usuario = @Usuario"));
        }
    }
}
