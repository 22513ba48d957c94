using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using brinoria.db;
using brinoria.@global;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.BrinoriaFunctions
{
    /// <summary>
    /// Members of FUNCTIONS.Aplicacion/Empresa read where the program keeps their data:
    /// the statements are captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    public class RevisionAplicacionEmpresaTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();

        public RevisionAplicacionEmpresaTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "TPV", "[TPV0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            Global("wc_empresa", "01");
            Global("wc_cajatpv", "C1");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // The controls are made on the program's UI thread, as its screens make them (a control
        // made on a test's thread would bind the process's Windows Forms context to that thread).
        private static object EnVentana(Func<object> toPaso)
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(toPaso);
            Assert.Empty(loResultado.Errores);
            return loResultado.Estado;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            _oSalida.WriteLine("SQL: " + tcSql);
            tlOk = false;
        }

        [Fact]
        public void CajaActiva_SuNombreYSuDelegacionSeLeenEnLaBaseDelTPV()
        {
            // The desktop's configurable text shows the active till's name (TPV!CAJAS).
            EnVentana(() => { new brinoria.objetos.TextoConfigurable { _Tipo = "Variable", _Variable = "Nombre de la caja activa" }.Dispose(); return null; });
            Assert.Contains("SELECT nombre FROM [TPV0001].dbo.CAJAS WHERE codigo = @caja", _lstSql);

            // A customer created from the till gets the till's ERP branch (CajaVenta._DelegacionERP: DELEG_CAJA).
            _lstSql.Clear();
            new brinoria.cliente.Cliente { _Codigo = "000001" }._New("B00000000", "Cliente");
            Assert.Contains(_lstSql, s => s.StartsWith("SELECT TOP 1 DELEGACION FROM [TPV0001].dbo.DELEG_CAJA WHERE EMPRESA = "));
            Assert.DoesNotContain(_lstSql, s => s.Contains("[2024AB].dbo.CAJAS"));
        }

        [Fact]
        public void CriterioDeCaja_EsElRECCDeLaEmpresaYDeSusProveedores()
        {
            // The VAT type's cash-basis panel follows the company's RECC (wl_recc).
            Global("wl_recc", true);
            Assert.True((bool)EnVentana(() =>
            {
                using (var loPagina = new brinoria.formul.UserControls.TipoIvaPaginaProrrata())
                    return typeof(brinoria.formul.UserControls.TipoIvaPaginaProrrata).GetField("_bCriterioCaja", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loPagina);
            }));

            // Suppliers under the cash criterion are flagged in PROVEED.RECC/RECC2 (Proveedor._RECC);
            // its caller, TiposModelo._Obtener_Datos_SageReports, needs a whole tax model.
            brinoria.functions.FUNCTIONS._ProveedoresCriterioCaja();
            Assert.Contains("SELECT COUNT(*) FROM [2024AB].dbo.PROVEED WHERE recc = 1 OR recc2 = 1", _lstSql);
        }

        [Fact]
        public void SeriesYDatosDelCliente_SeLeenEnSusColumnas()
        {
            // The series box lists the series that are not corrective (LETRAS.FACT_RECT).
            EnVentana(() =>
            {
                using (var loSerie = new brinoria.txtbox.UserControls.txtSerieNormal())
                    loSerie._MostrarCodigoNombreEnDescripcion();
                return null;
            });
            Assert.Contains(_lstSql, s => s.StartsWith("SELECT codigo, nombre FROM [COMU0001].dbo.LETRAS WHERE ISNULL(fact_rect, 0) = 0"));

            // A listing's customer link opens the potential customer's screen (AGENDA) for a code of
            // FuturoCliente's table, PRCLIENT.
            EnVentana(() =>
            {
                using (var loBoton = new brinoria.botones.btNavigateMante(null, null, "CLIENTES", "codigo"))
                    return typeof(brinoria.botones.btNavigateMante).GetMethod("NombreMante", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loBoton, new object[] { loBoton, "0001" });
            });
            Assert.Contains("SELECT COUNT(*) FROM [2024AB].dbo.PRCLIENT WHERE codigo = @codigo", _lstSql);

            // The members' callers need a whole document or communication: the customer's default
            // series (LETDEFVEN/LETDEFRECT, "" without one: callers fall back themselves), the
            // drop date (FECHA_BAJ) and the company's register data (MODCONFI).
            Assert.Equal("", brinoria.functions.FUNCTIONS._GetSerieCliente("0001", true));
            DateTime? ldBaja;
            brinoria.functions.FUNCTIONS._BajaCliente("0001", out ldBaja);
            Assert.Equal("", brinoria.functions.FUNCTIONS._ObtenerRegistroMercantil("01"));
            Assert.Equal(new[]
            {
                "SELECT letdefrect FROM [2024AB].dbo.CLIENTES WHERE codigo = @cliente",
                "SELECT fecha_baj FROM [2024AB].dbo.CLIENTES WHERE codigo = @cliente",
                "SELECT codadmin, tomo, libro, seccion, folio, hoja FROM [2024AB].dbo.MODCONFI WHERE empresa = @empresa"
            }, _lstSql.Skip(_lstSql.Count - 3));
        }

        [Fact]
        public void EtiquetaDeDiasDeCobro_MideLasPrevisionesDeCobroEntreSusFechas()
        {
            // Mode 3 is due date to collection, over every customer's forecasts (COMUNES!PREVI_CL).
            Assert.Equal("0 días", EnVentana(() =>
            {
                using (var loEtiqueta = new brinoria.objetos.EtiquetaDiasCobro { _TipoCobro = "Diferencia Vencimiento - Cobro" })
                    return loEtiqueta._Obtener_Resultado(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), out System.Drawing.Color loColor, out string lcComentario);
            }));
            Assert.Equal("SELECT AVG(CAST(DATEDIFF(day, vencim, cobro) AS decimal(18,2))) FROM [COMU0001].dbo.PREVI_CL WHERE empresa = @empresa AND emision BETWEEN @desde AND @hasta AND cobro IS NOT NULL", _lstSql.Last());
        }

        [Fact]
        public void BotonDeProcesos_CargaLasFilasDeListadosDeSuTipo()
        {
            // The desktop button's "1"/"2"/"3" pick listings, processes and charts (LISTADOS.TIPO).
            EnVentana(() =>
            {
                using (var loBoton = new brinoria.objetos.ButtonMenu { _TipoNavegacion = "Procesos" })
                    return typeof(brinoria.objetos.ButtonMenu).GetMethod("_CargarDatos", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(loBoton, null);
            });
            Assert.Contains("SELECT * FROM [COMU0001].dbo.LISTADOS WHERE tipo = @tipo ORDER BY nombre", _lstSql);
        }
    }
}
