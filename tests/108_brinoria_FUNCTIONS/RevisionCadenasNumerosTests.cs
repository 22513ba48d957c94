using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using Xunit;

namespace Tests.BrinoriaFunctions
{
    /// <summary>
    /// FUNCTIONS' string members against the data their first-commit callers hand them. Statements
    /// that would reach SQL Server are captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class RevisionCadenasNumerosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, string> _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();

        public RevisionCadenasNumerosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        /// <summary>Gives a session global a value for the test (Dispose puts back the one it had).</summary>
        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        // PagarePago prints the amount in words with the company currency's code (MONEDA, "000");
        // the words name the currency from that table, never the code. The member alone: its caller
        // builds the print data from a promissory note, supplier and bank loaded from the database.
        [Fact]
        public void ImporteEnLetras_NombraLaMonedaPorSuCodigo()
        {
            string lcLetras = FUNCTIONS._Importe_To_Letras(123.45m.ToString(), "000");

            Assert.DoesNotContain("000", lcLetras);
            Assert.StartsWith("CIENTO VEINTITRÉS", lcLetras);
            Assert.Contains("SELECT nom_mon, nom_frac FROM [2024AB].dbo.MONEDA WHERE codigo = @moneda", _lstSql);
        }

        // Under the ERP link (wl_torbetro) the invoice listing's customers are ERP codes; they are
        // turned into the customer's code by CLIENTES.CLIENTEERP, as Cliente._Codigo_Equivalente_EW
        // does, and the account column is compared with that code.
        [Fact]
        public void ListadoFacturas_ConvierteElClienteDelErpPorClienteErp()
        {
            Global("wl_torbetro", true);
            Global("wa_consolid", new[] { "01" });
            Global("wa_empstock", new string[0]);
            var loListado = new brinoria.listados.Listados.Facturas(new brinoria.listados.DataAccess.FacturasVentaDA());
            loListado._Filtros = new Dictionary<string, object> { { "ClienteLista", "C7" }, { "ClienteUnico", "C8" } };
            loListado._Ejercicios = new[] { "2024" };

            loListado._ObtenerDatos();

            // The list and the single customer are looked up (no row here, so no code).
            Assert.Contains("SELECT codigo FROM [2024AB].dbo.CLIENTES WHERE clienteerp = @cliente", _lstSql);
            Assert.Contains(_lstSql, s => s.Contains("iva.cuenta IN ('') AND iva.cuenta = ''"));
        }
    }
}
