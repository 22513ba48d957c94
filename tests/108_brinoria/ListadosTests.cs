using System;
using System.Collections.Generic;
using System.Reflection;
using brinoria.db;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// A listing from its screen's controls to its query and report. Statements that would reach
    /// SQL Server are captured and cancelled through DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ListadosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();

        public ListadosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            // The number separators the program reads from the system on start; the numeric boxes take them.
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        // The screen hands the listing its option controls; the listing reads each option by the
        // name it keeps it under ("chMostrardatosbancar" is read as "lMostrardatosbancar").
        [Fact]
        public void LasOpcionesDeLaPantalla_LleganAlaConsultaDelListado()
        {
            var loListado = new brinoria.listados.Listados.Clientes();
            loListado._ConvertVisualFiltersOptionsToObjects(new Dictionary<string, object>(), new Dictionary<string, object>
            {
                { "chMostrardatosbancar", new brinoria.objetos.ewcheckbox { Name = "chMostrardatosbancar", Checked = true } },
            });

            loListado._DataTable();

            // With the bank details the query takes the bank accounts, each client's main one first.
            Assert.Contains(_lstSql, s => s.Contains("coalesce(b.iban,'') as iban") && s.EndsWith("ORDER BY cl.codigo , b_orden DESC"));
        }

        // The results screen prints and exports through its panel with the listing's own report
        // file (FormListadoResultados sets it from the listing, e.g. list_LibroMayor.report). The
        // screen reads its designer resources (issue 73) and is built for the session's user; the
        // program's own SAGESYSTEM user needs no row.
        [Fact]
        public void ElPanelDeImprimir_CargaElFicheroDeReportDelListado()
        {
            object loUsuario = brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario");
            brinoria.usuario.Usuario loSesion = brinoria.usuario.Usuario._This;
            VentanaPrograma.Resultado loResultado;
            try
            {
                sage._50.main_s50.RegisterTypesDependencyInjector();
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
                brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loForm = new brinoria.formul.Forms.FormListadoResultados())
                    {
                        var loPanel = loForm._ImprimirExportar;
                        loPanel._ReportTitle = "Libro mayor";
                        loPanel._ReportFile = "list_LibroMayor.report";
                        object[] laArgs = { null };
                        typeof(brinoria.formul.UserControls.ImprimirExportar).GetMethod("_LoadReport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loPanel, laArgs);
                        return laArgs[0];
                    }
                });
            }
            finally
            {
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", loUsuario);
                brinoria.usuario.Usuario._This = loSesion;
            }

            var loReport = Assert.IsType<brinoria.ewbase.Clases.ReportTPV>(loResultado.Estado);
            Assert.IsType<brinoria.reports.ReportPath>(loReport._Path);
            Assert.Equal("list_LibroMayor.report", loReport._ReportFile);
        }

        // At start the program registers the report engine's data provider (main_s50 runs
        // _RegistrerSageReport on a background task); preview and export create the provider
        // from that registration.
        [Fact]
        public void ElInicioRegistraElProveedorDeDatosDeLosReports()
        {
            brinoria.reports.Report._UnRegisterReportsDataSource();
            typeof(sage._50.main_s50).GetMethod("_RegistrerSageReport", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            Sage.Reporting.Services.RegisteredDataSource loRegistro = null;
            for (int i = 0; i < 100 && (loRegistro = Sage.Reporting.Services.DataSourceRegistry.Current["Sage Zallavia Provider"]) == null; i++)
                System.Threading.Thread.Sleep(100);

            Assert.NotNull(loRegistro);
            Assert.IsType<brinoria.reports.ReportDataProvider>(Assembly.LoadFrom(loRegistro.Filename).CreateInstance(loRegistro.TypeName));
        }

        // The screen that adds columns to a listing (FormListadoAddColumns through FormBaseColumns)
        // asks for the fields of all the listing's entities in one query: every entity stays
        // under the LISTADOS and named-field conditions.
        [Fact]
        public void LasColumnasDeVariasEntidades_CumplenTodasLasCondicionesDelListado()
        {
            var loEntidades = new List<brinoria.interficies.IDefEntidad>
            {
                new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false },
                new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false },
            };

            brinoria.formul.Clases.ColumnDefinitionBase._GetColumns(loEntidades);

            Assert.Contains(_lstSql, s => s.Contains("WHERE ca.LISTADOS = 1 AND ca.NOMBRE <> '' AND ((ta.TABLA = 'CLIENTES' AND ta.BASEDATOS = 'GESTION' AND ca.CAMPO = 'CODIGO') OR (ta.TABLA = 'ARTICULO' AND ta.BASEDATOS = 'GESTION' AND ca.CAMPO = 'CODIGO'))"));
        }

        // In the mass printing of sales invoices the user ticks "Crea factura electrónica" on a row
        // of the results. The grid shows a copy of the listing's results that sorting reorders
        // (gridViewList: DefaultView.ToTable), and the tick is copied into the original results,
        // which the printing signs, on the same invoice: the row with the same _ids50.
        [Fact]
        public void LaFacturaElectronicaMarcada_LlegaAlaMismaFacturaConLaRejillaOrdenada()
        {
            var loOriginal = new System.Data.DataTable();
            loOriginal.Columns.Add("_ids50", typeof(int));
            loOriginal.Columns.Add("FACTURA", typeof(string));
            loOriginal.Columns.Add("FRAESI", typeof(bool));
            loOriginal.Rows.Add(0, "A-1", false);
            loOriginal.Rows.Add(1, "A-2", false);
            var loListado = new brinoria.listados.Listados.ImpresionMasivaVenta { _ResultadoOriginal = loOriginal };
            loOriginal.DefaultView.Sort = "FACTURA DESC";
            loListado._Resultados = loOriginal.DefaultView.ToTable();

            object loUsuario = brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario");
            brinoria.usuario.Usuario loSesion = brinoria.usuario.Usuario._This;
            VentanaPrograma.Resultado loResultado;
            try
            {
                sage._50.main_s50.RegisterTypesDependencyInjector();
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
                brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loForm = new brinoria.formul.Forms.FormListadoResultados { _Listado = loListado })
                    {
                        var loGrid = (brinoria.objetos.gridViewList)VentanaPrograma.Campo(loForm, "gridViewList1");
                        loGrid.AutoGenerateColumns = true;
                        loGrid.DataSource = loListado._Resultados;
                        // The first grid row is A-2.
                        loGrid["FRAESI", 0].Value = true;
                        typeof(brinoria.formul.Forms.FormListadoResultados).GetMethod("GridViewList1_CellValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(loForm, new object[] { loGrid, new System.Windows.Forms.DataGridViewCellEventArgs(loGrid.Columns["FRAESI"].Index, 0) });
                        return null;
                    }
                });
            }
            finally
            {
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", loUsuario);
                brinoria.usuario.Usuario._This = loSesion;
            }

            Assert.Empty(loResultado.Errores);
            Assert.True((bool)loOriginal.Select("FACTURA = 'A-2'")[0]["FRAESI"]);
            Assert.False((bool)loOriginal.Select("FACTURA = 'A-1'")[0]["FRAESI"]);
        }
    }
}
