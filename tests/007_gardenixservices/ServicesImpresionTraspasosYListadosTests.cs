using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using gardenix.services.Negocio.Documentos;
using Tests.Brinoria;
using Xunit;

namespace Tests.GardenixServices
{
    /// <summary>
    /// The services add-on's jobs that compile edits had turned, for the company open
    /// with the add-on's configuration and the program's own user; statements are captured and cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class ServicesImpresionTraspasosYListadosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly string _cComunesAnterior = DB.DbComunes;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_usuario", "wc_empresa", "wc_any", "wl_normal", "wa_consolid", "wo_lotesconfig" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));
        private readonly brinoria.usuario.Usuario _oSesionAnterior = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresaAnterior = EW_GLOBAL._Empresa;

        public ServicesImpresionTraspasosYListadosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "SERVICES", "[SERV0001].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            // The companies the queries consolidate (EW_GLOBAL._Consolida), as the program sets them on opening one.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", false);
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            EW_GLOBAL._Empresa._Addons["SERVICES"] = new gardenix.services.Negocio.Clases.ServicesConfig();
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasAnterior;
            DB.DbComunes = _cComunesAnterior;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            brinoria.usuario.Usuario._This = _oSesionAnterior;
            EW_GLOBAL._Empresa = _oEmpresaAnterior;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            // The purchase record of serial S1 (COMUNES.COMPRAS) and its columns, answered from the program's query cache.
            if (DB._UsamosCache() && (tcSql == "SELECT TOP 1 * FROM [COMU0001].dbo.COMPRAS WHERE SERIE = 'S1'" || tcSql.Contains("INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'COMPRAS'")))
            {
                var ldt = new System.Data.DataTable();
                if (tcSql.Contains("INFORMATION_SCHEMA"))
                {
                    foreach (string lcColumna in new[] { "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "NUMERIC_SCALE", "COLUMN_DEFAULT" })
                        ldt.Columns.Add(lcColumna);
                    ldt.Rows.Add("SERIE", "char", "50", null, null, null);
                    ldt.Rows.Add("COSTE", "numeric", null, "15", "6", null);
                }
                else
                {
                    ldt.Columns.Add("SERIE");
                    ldt.Columns.Add("COSTE", typeof(decimal));
                    ldt.Rows.Add("S1", 10m);
                }
                System.Runtime.Caching.MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            }
            tlOk = System.Runtime.Caching.MemoryCache.Default.Contains(tcSql);
        }

        // Item 10: a service sent to the printer (prn, the action the print dialog sets for paper) through its
        // print object, as the service screen prints it (frmServices' labels button), is marked printed.
        [Fact]
        public void UnServicioImpreso_SeMarcaImpreso()
        {
            var loServicio = new Services { _Empresa = "01", _Letra = "A", _Numero = "         1" };
            // The report the print object makes (DocPrintDocument._CrearReport) casts a Tabular report's path to a
            // module's one, which fails here: the print is given a report of the service's data.
            typeof(brinoria.ewbase.DocPrint).GetField("_oReport", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(loServicio._DocPrint, new brinoria.reports.Report("servicio.srptpl", new System.Data.DataTable()));
            Record.Exception(() => loServicio._DocPrint._Print());

            Assert.Contains(_lstSql, s => s.Contains("SET IMPRESO"));
        }

        // A stored service label (E1, add-on's ETIQUETAS) that the labels screen loads and saves as the
        // default one (frmEtiquetasPropiedadesBase's OK: ManagerLabels._Save) stays the default when it
        // is saved again.
        [Fact]
        public void UnaEtiquetaGuardadaComoPredeterminada_LoSigueAlGuardarlaDeNuevo()
        {
            object loServidor = EW_GLOBAL._GetVariable("wc_iniservidor");
            string lcServidor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            var ldtEtiquetas = new System.Data.DataTable();
            ldtEtiquetas.Columns.Add("nombre");
            ldtEtiquetas.Columns.Add("config");
            ldtEtiquetas.Rows.Add("E1", "<etiqueta><nombre>E1</nombre><tipo>SERVICIO</tipo><impresora></impresora><impresoraEtiqueta>False</impresoraEtiqueta><predeterminada>False</predeterminada></etiqueta>");
            DB._SQLEXEC_Before_Delegate loEtiquetas = (ref string tcSql, ref bool tlOk) =>
            {
                if (!tcSql.StartsWith("SELECT nombre, config FROM")) return;
                System.Runtime.Caching.MemoryCache.Default.Set(tcSql, ldtEtiquetas, DateTimeOffset.Now.AddMinutes(1));
                tlOk = true;
            };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", lcServidor);
            DB._SQLEXEC_Before += loEtiquetas;
            try
            {
                var loGestor = new gardenix.services.Negocio.Clases.ManagerLabels { _TypeLabel = "SERVICIO" };
                DB._SetTimeCacheTo(1);
                loGestor._Load();
                DB._SetTimeCacheTo(0);
                var loEtiqueta = loGestor._Labels.Single();
                loEtiqueta._Predeterminada = true;
                loGestor._Save(loEtiqueta);
                // Later its printer is changed and it is saved again.
                loEtiqueta._Impresora = "P2";
                loGestor._Save(loEtiqueta);
            }
            finally
            {
                DB._SetTimeCacheTo(0);
                DB._SQLEXEC_Before -= loEtiquetas;
                EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", loServidor);
                if (System.IO.Directory.Exists(lcServidor)) System.IO.Directory.Delete(lcServidor, true);
            }

            Assert.Contains("<predeterminada>True</predeterminada>", _lstSql.Last(s => s.Contains("ETIQUETAS") && s.Contains("'E1'")));
        }

        // Item 11: moving a service to another company (Services._ActualizarTraspaso, whose steps after
        // its header and lines, the models' and the serials', are run here as it runs them) notes the
        // model's move in the history (Traspaso_Empresa) and moves each serial's purchase record to the
        // new document (Cambiar_Documento); a material serial passed to a positive stock regularization
        // (SerieDocServices' step per serial) leaves stock (Baja).
        [Fact]
        public void TraspasoAOtraEmpresaYRegularizacion()
        {
            var loServicio = new Services { _Empresa = "01", _Letra = "A", _Numero = "         1", _Modelo = "M1" };
            var loLinea = new gardenix.services.Negocio.Clases.ServiceMateriales.Linia { _Empresa = "01", _Letra = "A", _Numero = "         1" };
            var loRegularizacion = new velnetor.StockAlbRegulari.ArticuloStockAlbRegulari(new velnetor.StockAlbRegulari()) { _Unidades = 1 };
            DB._SetTimeCacheTo(1);

            Record.Exception(() => new gardenix.services.Negocio.Clases.MontajeDocServices { _Serie = "M1", cliente = "43000001" }._Traspasar_AllModelos_Service_AEmpresa(loServicio, "02", "000123"));
            Record.Exception(() => new gardenix.services.Negocio.Clases.SerieServices("S1", loLinea)._Traspasar_Serie_AEmpresa("02", "000123"));
            Record.Exception(() => new gardenix.services.Negocio.Clases.SerieServices("S1", loRegularizacion)._Traspasar_Serie_AAlbarán(loLinea, loRegularizacion));
            DB._SetTimeCacheTo(0);

            Assert.Contains(_lstSql, s => s.Contains("Traspaso entre empresas"));
            Assert.Contains(_lstSql, s => s.Contains("SET ALB_VENTA = '    000123'") && s.Contains("CODEMP = '02' WHERE SERIE = 'S1'"));
            Assert.Contains(_lstSql, s => s.Contains("CLIENTE = 'ALBAREGU'") && s.Contains("BAJA = 'S'") && s.Contains("WHERE SERIE = 'S1'"));
        }

        // Opening exercise 2025 (the add-on's _Apertura) copies the point-of-sale header of every delivery note
        // carried over from 2024 into the new exercise, not just the first one found.
        [Fact]
        public void AperturaDeEjercicio_CopiaLaCabeceraDeCadaAlbaranTraspasado()
        {
            Assert.True(new gardenix.services.services()._Apertura("2024", "2025"));

            Assert.Contains(_lstSql, s => s.StartsWith("Insert Into") && s.Contains("SELECT '2025', USUARIO"));
            Assert.DoesNotContain(_lstSql, s => s.StartsWith("Insert Into") && s.Contains("SELECT TOP 1"));
        }

        // Item 13: the services listing filters by the article serial range its control fills
        // (SerieArticulo); the costs listing hands its grouping title to the report (Especial); the
        // service screen's technician hours take the "99:99" mask (TextoFormateado).
        [Fact]
        public void ListadosYHorasDeTecnicos()
        {
            var loServicios = new gardenix.services.Negocio.Listados.ListadoServicios();
            loServicios._Filtros["SerieArticuloDesde"] = "S1";
            loServicios._Filtros["SerieArticuloHasta"] = "S9";
            // The screen's document-type list, nothing ticked.
            loServicios._Opciones["ewchklistListaselecc_listindices"] = new List<int>();
            Record.Exception(() => loServicios._Execute());
            var loCostes = new gardenix.services.Negocio.Listados.ListadoCostes();
            Record.Exception(() => loCostes._Execute());
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loServicio = new Services();
                loServicio._Show();
                using ((Form)loServicio._FormMante)
                    return ((DataGridView)((dynamic)loServicio)._Detalle._Grid._Grid).Columns["_Hora_Ini"];
            });

            Assert.Contains(_lstSql, s => s.Contains("Serv.serie >= 'S1'"));
            Assert.Equal(brinoria.reports.FilterReportBase.TypeFilter.Especial, ((brinoria.reports.FilterReport)loCostes._FiltrosReport["NombreAgrup"])._TypeFilter);
            Assert.IsType<brinoria.objetos.UserControls.Mantegrid.ewDataGridViewMaskedTextColumn>(loResultado.Estado);
        }

        // A service's additional fields (Services' list of them) are the fields of its service type flagged for
        // clients (CLIENTE), the flag the service type's screen sets and the stored values are read by.
        [Fact]
        public void LosCamposAdicionalesDeUnServicio_SonLosMarcadosParaClientes()
        {
            new gardenix.services.Negocio.Clases.ListCamposAdicionalesServicio("01", "2024", "01", "A", "         1")._Load();

            Assert.Contains(_lstSql, s => s.Contains("FROM [SERV0001].dbo.MCAMPOS C LEFT JOIN") && s.Contains("WHERE C.CLIENTE = 1 AND C.FAMILIA = '01'"));
        }

        // The materials listing grouped by material (nMaterialNdeservic 0) gives one group per article, whatever
        // the order of the services its lines belong to: article B1 used in services 1 and 3, A1 in service 2.
        [Fact]
        public void ListadoDeMaterialesPorMaterial_UnGrupoPorArticulo()
        {
            var ldtLineas = new System.Data.DataTable();
            foreach (string lcColumna in new[] { "ejercicio", "empresa", "letra", "numero", "articulo", "nombre", "servicio" })
                ldtLineas.Columns.Add(lcColumna);
            ldtLineas.Columns.Add("importe", typeof(decimal));
            ldtLineas.Columns.Add("fechamat", typeof(DateTime));
            ldtLineas.Rows.Add("2024", "01", "A", "         1", "B1", "Tornillo", "A         1", 10m, new DateTime(2024, 1, 1));
            ldtLineas.Rows.Add("2024", "01", "A", "         2", "A1", "Arandela", "A         2", 5m, new DateTime(2024, 1, 2));
            ldtLineas.Rows.Add("2024", "01", "A", "         3", "B1", "Tornillo", "A         3", 20m, new DateTime(2024, 1, 3));
            DB._SQLEXEC_Before_Delegate loResponder = (ref string tcSql, ref bool tlOk) =>
            {
                // The listing's query of the services' material lines (SERV_MAT), answered from the query cache.
                if (DB._UsamosCache() && tcSql.Contains("serv_mat.articulo"))
                {
                    System.Runtime.Caching.MemoryCache.Default.Set(tcSql, ldtLineas, DateTimeOffset.Now.AddMinutes(1));
                    tlOk = true;
                }
            };
            var loListado = new gardenix.services.Negocio.Listados.ListadoMateriales();
            loListado._Opciones["nMaterialNdeservic"] = 0;
            DB._SQLEXEC_Before += loResponder;
            DB._SetTimeCacheTo(1);
            System.Data.DataTable ldtListado;
            try
            {
                ldtListado = loListado._DataTable();
            }
            finally
            {
                DB._SetTimeCacheTo(0);
                DB._SQLEXEC_Before -= loResponder;
            }

            Assert.Equal(1, ldtListado.Rows.Cast<System.Data.DataRow>().Count(r => r["titulo"].ToString().StartsWith("B1")));
        }
    }
}
