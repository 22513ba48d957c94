using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using brinoria.db;
using brinoria.docscompra;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Purchase documents' headers, invoices and carriage: the statements they send and the values
    /// they keep. No SQL Server here: each statement is captured and cancelled at
    /// DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class CabecerasYLineasCompraTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;

        public CabecerasYLineasCompraTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wo_lotesconfig", new LotesConfig());
            sage._50.main_s50.RegisterTypesDependencyInjector();
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_factcompra, 10);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_factcompra);
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._Empresa = _oEmpresa;
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static FieldInfo Campo(Type toTipo, string tcNombre)
        {
            for (Type loTipo = toTipo; loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) return loCampo;
            }
            throw new MissingMemberException(toTipo.Name, tcNombre);
        }

        private static void Poner(object toObjeto, string tcNombre, object toValor)
        {
            Campo(toObjeto.GetType(), tcNombre).SetValue(toObjeto, toValor);
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                MethodInfo loMetodo = loTipo.GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loMetodo != null)
                {
                    try { return loMetodo.Invoke(toObjeto, taArgs); }
                    catch (TargetInvocationException loEx) { throw loEx.InnerException; }
                }
            }
            throw new MissingMethodException(toObjeto.GetType().Name, tcMetodo);
        }

        // The invoice box of a delivery note looks the notes up by invoice alone: the query does
        // not ask for a blank supplier.
        [Fact]
        public void AlbaranesDeFactura_SinProveedorNoFiltraPorProveedorVacio()
        {
            var loAlbaran = new ewDocCompraALBARAN { _Empresa = "01" };
            _lstSql.Clear();

            loAlbaran._Albaranes_Factura("F-7");

            string lcSql = _lstSql.Single(s => s.IndexOf("factura = ", StringComparison.OrdinalIgnoreCase) >= 0);
            Assert.DoesNotContain("proveedor =", lcSql, StringComparison.OrdinalIgnoreCase);
        }

        // A delivery note dated past the two-digit-year window moves to the first day of the next
        // month of its own year.
        [Fact]
        public void AlbaranMesNoCerrado_AñoLejanoConservaSuSiglo()
        {
            Global("wl_albacom", false);
            Global("wl_albctan", true);
            var loAlbaran = new ewDocCompraALBARAN();
            DateTime ldFecha = new DateTime(2060, 3, 17);

            loAlbaran._Cabecera.Asignar_Mes_No_Cerrado(ref ldFecha, null);

            Assert.Equal(new DateTime(2060, 4, 1), ldFecha);
        }

        // An order whose delivery is later than its date keeps that delivery when the order date
        // moves to another day still before it.
        [Fact]
        public void Pedido_CambioDeFechaAntesDeLaEntregaLaConserva()
        {
            var loPedido = new ewDocCompraPEDIDO();
            loPedido._Cabecera._Fecha = new DateTime(2024, 3, 10);
            loPedido._Cabecera._Entrega = new DateTime(2024, 3, 25);

            loPedido._Cabecera._Fecha = new DateTime(2024, 3, 12);

            Assert.Equal(new DateTime(2024, 3, 25), loPedido._Cabecera._Entrega);
        }

        // Loading an invoice with no company given works on the session's company: the freight
        // is bound to it and the "does it exist" look-up asks for it.
        [Fact]
        public void FacturaSinEmpresa_PortesYConsultaUsanLaEmpresaActiva()
        {
            var loFactura = new ewDocCompraFACTURA();
            _lstSql.Clear();

            loFactura._Load("", "123", "40000001");

            Assert.Equal("01", loFactura._Pie._Portes._Empresa);
            string lcIvaSopor = _lstSql.Single(s => s.IndexOf("IVASOPOR", StringComparison.OrdinalIgnoreCase) >= 0);
            Assert.Contains("empresa = " + DB.SQLString("01"), lcIvaSopor, StringComparison.OrdinalIgnoreCase);
        }

        // The analytic plans of an invoice are read once; a second read of the same invoice keeps
        // them instead of loading them again.
        [Fact]
        public void FacturaPlanes_SegundaLecturaNoRecarga()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            var loFactura = new ewDocCompraFACTURA { _Empresa = "01" };
            loFactura._Numero = "5";
            loFactura._Cabecera._Factura = "F-7";
            dynamic loProveedor = Campo(loFactura._Cabecera.GetType(), "_ewCampoProveedor").GetValue(loFactura._Cabecera);
            loProveedor._NewVal = loProveedor._OldVal = "40000001";
            var loPlanes = loFactura._FacturaPlanes;
            _lstSql.Clear();

            Assert.Same(loPlanes, loFactura._FacturaPlanes);
            Assert.Empty(_lstSql);
        }

        // A proposal whose header could not be written reports the failure.
        [Fact]
        public void Propuesta_CabeceraNoGuardadaDevuelveFalse()
        {
            var loPropuesta = new ewDocCompraPROPUESTA { _Empresa = "01" };
            loPropuesta._Numero = "9";

            Assert.False((bool)Llamar(loPropuesta, "_Save_Capsalera", false));
        }

        // Carriage cloned for another document keeps both amounts of a foreign-currency charge.
        [Fact]
        public void PortesClonados_ConservanImporteEImporteDivisa()
        {
            var loPortes = new ewPortesCompra();
            Poner(loPortes, "_nImporte", 100m);
            Poner(loPortes, "_nImporteDivisa", 120m);

            var loClon = (ewPortesCompra)loPortes._Clonar(new ewDocCompraALBARAN { _Empresa = "01" });

            Assert.Equal(100m, loClon._Importe);
            Assert.Equal(120m, loClon._ImporteDivisa);
        }
    }
}
