using CallaBex.S50.NuevoEjercicio;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Screens of each area of 108 whose designer code reads its resources (.resx beside the class:
    /// blank images, empty code lists and filters, empty texts) are built under Xvfb. Showing most of
    /// them reads the session's user or the company, which the login loads from SQL Server.
    /// </summary>
    public class PantallasRecursosTests
    {
        [Fact]
        public void SeConstruyenPantallasDeBase()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new brinoria.ewbase.Forms.frmUserFormConfig(),
                () => new brinoria.objetos.UserControls.btToolStripTiposGrafica(),
                () => new brinoria.epad.UserControls.epadsign(),
                () => new brinoria.objetos.UserControls.DivisaDocumentos(),
                () => new brinoria.ewbase.Forms.frmLeyAntifraude()));
        }

        [Fact]
        public void SeConstruyenPantallasDeContabilidad()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new brinoria.contabilidad.frmDisenoBalances(),
                () => new brinoria.contabilidad.UserControls.DatosFacturaRectificativa(),
                () => new brinoria.contabilidad.UserControls.DepositoCuentasServiciosTerceros(),
                () => new brinoria.contablidad.BusquedaAsientosFraEmitida()));
        }

        [Fact]
        public void SeConstruyenPantallasDeFormul()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new brinoria.formul.Forms.Browser(),
                () => new brinoria.formul.Forms.frmCobros(),
                () => new brinoria.formul.Forms.FormAsistente(),
                () => new brinoria.formul.Forms.frmObserv()));
        }

        [Fact]
        public void SeConstruyenPantallasDeCallaBex()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new CallaBex.S50.Modelos.Forms.FormLibrosSel(),
                () => new CallaBex.S50.Comunicados.Visual.Forms.frmSelectTipoEnvio(),
                () => new CallaBex.S50.NuevoEjercicio.frmPassword(),
                () => new CallaBex.S50.SageExpenses.Visual.UserControls.EmpresaPaginaSageExpensesUC()));
        }

        [Fact]
        public void SeConstruyenPantallasDeVentas()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new brinoria.docsven.InfDocsPaginaVentaCabecera(),
                () => new brinoria.docsven.UserControls.PortesDoc(),
                () => new brinoria.docsven.frmPlanificacionesPendientes(),
                () => new brinoria.tpv.UserControls.tabTerminal_TPV()));
        }

        [Fact]
        public void SeConstruyenPantallasDeCompras()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new brinoria.docscompra.Forms.frmFacturaCompraCalculoVencimientos(),
                () => new brinoria.docscompra.UserControls.ProveedorPaginaGeneralDatosContacto(),
                () => new brinoria.docscompra.Forms.frmTransitoDUAFechas(),
                () => new brinoria.docscompra.InfDocsPaginaCompraCabecera()));
        }

        [Fact]
        public void SeConstruyenPantallasDePerfiles()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new brinoria.usuario.Forms.frmLogin(),
                () => new brinoria.perfiles.Forms.frmPerfilOrden(),
                () => new brinoria.empresa.UserControls.EmpresaPaginaDocumentosGeneral(),
                () => new brinoria.usuario.UserControls.AsistenteUnificacionProceso()));
        }

        [Fact]
        public void SeConstruyenPantallasDeMaestros()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new brinoria.cliente.Forms.frmGeneradorMandatos(),
                () => new brinoria.cliente.UserControls.ClientesPaginaGeneralDatosContacto(),
                () => new brinoria.articulo.UserControls.ArticulosPaginaTarifasCostes(),
                () => new brinoria.cliente.UserControls.FacturaEAsistenteInicio()));
        }

        [Fact]
        public void SeConstruyenPantallasDelResto()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new brinoria.sepa.Forms.frmIncid(),
                () => new sage._50.Forms.frmDesktop(),
                () => new sage._50.UserControls.PanelAviso(),
                () => new brinoria.listados.Forms.frmImprimirEtiquetas()));
        }

        // The folders' own Properties/Resources: the new-year wizard's welcome page and its default
        // counters, the charts' filter panel, the report designer's information button.
        [Fact]
        public void SeLeenLosRecursosPropiosDeLasCarpetas()
        {
            Assert.Equal("", Pantallas.Construir(
                () => new CallaBex.S50.NuevoEjercicio.UserControls.AsistenteBienvenida(),
                () => new brinoria.graficas.Objetos.cntFiltros()));
            Assert.NotNull(new brinoria.reports.InfoMenuItem("info", null).Image);
            var loContadores = new GrupoEmpConfig.Contadores();
            Assert.True(loContadores._New());
            Assert.Empty(loContadores._Items);
        }

        // The VAT types screen's general page, for a company that keeps no pending-accrual
        // accounts (wc_pendedsop, wc_pendevrep, wc_recsopcdev, wc_recrepcdev blank), is built:
        // its browsers fall back to the supported and charged account prefixes.
        [Fact]
        public void LaPaginaDeTiposDeIva_SeConstruyeSinCuentasPendientesDeDevengo()
        {
            string[] laCuentas = { "wc_pendedsop", "wc_pendevrep", "wc_recsopcdev", "wc_recrepcdev" };
            foreach (string lcCuenta in laCuentas)
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob(lcCuenta, "");
            try
            {
                Assert.Equal("", Pantallas.Construir(() => new brinoria.formul.UserControls.TipoIvaPaginaGeneral()));
            }
            finally
            {
                foreach (string lcCuenta in laCuentas)
                    brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().Remove(lcCuenta);
            }
        }
    }
}
