using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Additional invoice data (exempt breakdown, cash collections) and the collection forecast
    /// listings and groupings. No SQL Server here: each statement is captured
    /// at DB._SQLEXEC_Before; those a test answers are served from the program's query cache, the
    /// rest cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class DatosFacturaYPrevisionesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<string, DataTable>> _lstRespuestas = new List<Tuple<string, DataTable>>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;

        public DatosFacturaYPrevisionesTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_moneda", "000");
            Global("wa_consolid", new[] { "01", "02" });
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            EW_GLOBAL._ConsolidaEmp.Clear();
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            if (_lstRespuestas.Count > 0)
                DB._SetTimeCacheTo(0);
            _lstRespondidas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
            EW_GLOBAL._ConsolidaEmp.Clear();
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => lcSql.Contains(r.Item1)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstRespondidas) _lstRespondidas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        /// <summary>
        /// What SQL Server would answer to every statement that holds tcClave: columns "name:type"
        /// (s string, i int, d decimal), then the rows' values one after another.
        /// </summary>
        private void Responder(string tcClave, string tcColumnas, params object[] taValores)
        {
            var ldt = new DataTable();
            foreach (string[] laColumna in tcColumnas.Split(' ').Select(c => c.Split(':')))
                ldt.Columns.Add(laColumna[0], laColumna[1] == "i" ? typeof(int) : laColumna[1] == "d" ? typeof(decimal) : laColumna[1] == "f" ? typeof(DateTime) : typeof(string));
            for (int i = 0; i < taValores.Length; i += ldt.Columns.Count)
                ldt.Rows.Add(taValores.Skip(i).Take(ldt.Columns.Count).ToArray());
            _lstRespuestas.Add(Tuple.Create(tcClave, ldt));
            DB._SetTimeCacheTo(1);
        }

        // The exempt breakdown of an invoice's extra data: a clone has its own list, so clearing
        // it leaves the source's breakdown; and a clone of a source with no breakdown keeps none
        // of its own old exemptions, which a later save would write back.
        [Fact]
        public void Exenta_ElClonTieneSuPropioDesglose()
        {
            var loOrigen = new DatosAdicionalesFacturaExenta();
            loOrigen._SIIDesgloseExenciones.Add(new ExencionesSII { _Causa = 1, _Base = 100m });
            var loClon = new DatosAdicionalesFacturaExenta();
            loClon._Clonar(loOrigen);

            loClon._DescargarDatos();

            Assert.Single(loOrigen._SIIDesgloseExenciones);

            loClon._SIIDesgloseExenciones.Add(new ExencionesSII { _Causa = 2, _Base = 50m });
            loClon._Clonar(new DatosAdicionalesFacturaExenta());
            loClon._Save();

            Assert.Empty(loClon._SIIDesgloseExenciones);
            Assert.Equal("", loClon._SIIExenta);
        }

        // A cash collection's customer name, as the tax return writes it: accented vowels become
        // plain ones and punctuation is dropped.
        [Fact]
        public void CobroEnMetalico_NombreSinAcentosNiSignos()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "empresa", "ejercicio", "nif", "nombre", "factura" })
                ldt.Columns.Add(lcColumna);
            ldt.Rows.Add("01", "2024", "12345678Z", "Camión (Acme), S.L.", "F1");

            var loCobro = new DatosCobroEnMetalico(ldt.Rows[0]);

            Assert.Equal("CAMION ACME SL", loCobro._Nombre);
        }

        // Daily collections with subtotals by salesperson: the forecasts with no salesperson
        // (sorted first) close their own group, and the next salesperson's subtotal holds only
        // its own amounts.
        [Fact]
        public void CobrosDiarios_SinVendedorTieneSuSubtotal()
        {
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            Responder("COALESCE(v.nombre, 'SIN VENDEDOR ASIGNADO') as nom_ven",
                "empresa:s vencim:f cliente:s nombre:s importe:d factura:s orden:i divisa:s divisa_importe:d fpag:s periodo:s vendedor:s nom_ven:s sinremesa:d preremesa:d asiremesa:d conpagare:d",
                "01", new DateTime(2024, 3, 1), "4300001", "Cliente 1", 10m, "F1", 1, "000", 10m, "01", "2024", "", "SIN VENDEDOR ASIGNADO", 0m, 0m, 0m, 0m,
                "01", new DateTime(2024, 3, 2), "4300001", "Cliente 1", 20m, "F2", 1, "000", 20m, "01", "2024", "V1", "Ana", 0m, 0m, 0m, 0m);
            var loListado = new PrevisionesCobroCobrosDiarios();
            loListado._Opciones["lConsubtotales"] = true;
            loListado._Opciones["nClienteVencimient"] = 3;
            loListado._Filtros["FechaUnico"] = new DateTime(2024, 3, 2);
            loListado._DivisaConfig._DivisaTodas = true;

            DataTable ldtListado = loListado._DataTable();

            List<string> llTotales = ldtListado.AsEnumerable().Where(r => r.Field<bool?>("bold") == true).Select(r => Convert.ToString(r["nombre"])).ToList();
            Assert.Equal(new[] { "TOTAL SIN VENDEDOR ASIGNADO", "TOTAL V1 - Ana", "TOTAL FINAL" }, llTotales.Take(3));
            Assert.Equal(20m, Convert.ToDecimal(ldtListado.AsEnumerable().Single(r => Convert.ToString(r["nombre"]) == "TOTAL V1 - Ana")["importe"]));
        }

        // Forecasts by salesperson, all currencies: entries before the twelve-month window are
        // kept per currency ("anterior" of each currency's row), and an agent with only older
        // entries gets a navigable row (bold false).
        [Fact]
        public void CobroVendedor_AnteriorPorDivisaYFilaNavegable()
        {
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            Responder("as divisa_total",
                "codigo:s nombre:s mes:i divisa:s total:d divisa_total:d anyo:i",
                "V1", "Ana", 3, "000", 100m, 0m, 2024,
                "V1", "Ana", 2, "000", 10m, 0m, 2023,
                "V1", "Ana", 1, "001", 5m, 6m, 2023,
                "V2", "Luis", 1, "000", 7m, 0m, 2023);
            var loListado = new PrevisionesCobroVendedor();
            loListado._Filtros["FechaUnico"] = new DateTime(2024, 3, 31);
            loListado._DivisaConfig._DivisaTodas = true;

            DataTable ldtListado = loListado._DataTable();

            Assert.Equal(new[] { 6m, 10m }, ldtListado.AsEnumerable().Where(r => Convert.ToString(r["vendedor"]) == "V1")
                .Select(r => r.Field<decimal?>("anterior") ?? 0m).OrderBy(n => n));
            DataRow ldrV2 = ldtListado.AsEnumerable().Single(r => Convert.ToString(r["vendedor"]) == "V2");
            Assert.Equal(7m, ldrV2["anterior"]);
            Assert.False(Convert.ToBoolean(ldrV2["bold"]));
        }

        // Promissory notes consolidated over two companies, with breakdown: a note's instalments
        // are those of its own company, even when the other company has the same customer code
        // and note number.
        [Fact]
        public void Pagares_DesgloseSoloDeSuEmpresa()
        {
            Responder("A.PAGARE     as pagare",
                "empresa:s pagare:s cliente:s nombre_cliente:s f_recep:f f_vto:f f_ingreso:f importe:d banco:s nombre_banco:s dades:s",
                "01", "P1", "4300001", "Cliente", new DateTime(2024, 3, 1), new DateTime(2024, 4, 1), new DateTime(2024, 3, 2), 100m, "", "", "",
                "02", "P1", "4300001", "Cliente", new DateTime(2024, 3, 1), new DateTime(2024, 4, 1), new DateTime(2024, 3, 2), 70m, "", "", "");
            Responder("P.BANCO_PREV as banco",
                "empresa:s factura:s cliente:s vencim:f importe:d banco:s orden:i pagare:s nombre_banco:s",
                "01", "F1", "4300001", new DateTime(2024, 4, 1), 100m, "", 1, "P1", "",
                "02", "F9", "4300001", new DateTime(2024, 4, 1), 70m, "", 1, "P1", "");
            var loListado = new PagaresCobro();
            loListado._Opciones["lDesglosado"] = true;
            loListado._Opciones["nRecepcionVencimie"] = 1;

            DataTable ldtListado = loListado._DataTable();

            Assert.Equal(new[] { "F1/1" }, ldtListado.AsEnumerable().Where(r => Convert.ToString(r["pagare"]).Contains("/")
                && Convert.ToDecimal(r["importe"]) == 100m).Select(r => Convert.ToString(r["pagare"])));
            Assert.Single(ldtListado.AsEnumerable(), r => Convert.ToString(r["pagare"]) == "F9/1");
        }

        // Grouping of collection forecasts with a maximum amount, for customers in the company
        // currency and in another one: each customer's forecasts are limited on the amount of
        // their own currency, not on the first customer's.
        [Fact]
        public void AgrupaPrevisiones_ImporteMaximoEnLaDivisaDeCadaPrevision()
        {
            // The wizard's date and payment method filters are boxes that read the batch settings.
            Global("wo_lotesconfig", new LotesConfig());
            var loDatos = new DatosAgrupaPrevisiones { _FiltroImporteMaximo = 500m };
            loDatos._listaClientes = new List<FiltroAgrupaClientes>
            {
                new FiltroAgrupaClientes { _sel = true, _codigo = "4300001", _nombre = "Uno", _divisa = "000", _simbolo = "EUR" },
                new FiltroAgrupaClientes { _sel = true, _codigo = "4300002", _nombre = "Dos", _divisa = "001", _simbolo = "USD" },
            };

            loDatos._CrearAgrupaciones();

            string lcSqlDivisa = _lstSql.Single(s => s.Contains("previ_cl previ") && s.Contains("previ.cliente = '4300002'"));
            Assert.DoesNotContain("previ.importe <= ", lcSqlDivisa);
            Assert.Contains("previ.importediv end) <= ", lcSqlDivisa);
        }

        // A new sales invoice with series numbering, blank series and no number yet: its corrective
        // data are refused with the warning, as without series numbering.
        [Fact]
        public void Rectificativa_FacturaSinSerieNiNumeroNoEsRectificativa()
        {
            Global("wo_lotesconfig", new LotesConfig());
            Global("Wl_SerFact", true);
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            EW_GLOBAL._Empresa = null;
            bool llRectificativa = true;
            string lcMensaje = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loFactura = new brinoria.docsven.obveVanFRA { _Empresa = "01", _Letra = "", _Numero = "" };
                llRectificativa = new DatosRectificativa()._EsRectificativa(out lcMensaje, loFactura);
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.False(llRectificativa);
            Assert.Contains("serie en blanco", lcMensaje);
        }

        // The bank and date dialog of posting an invoice's collection, in a company with no default
        // bank (wc_banco) nor entity account (wc_CtaEnt): it loads to its end.
        [Fact]
        public void FechaBanco_SinBancoNiCuentaDeEntidadSeAbre()
        {
            Global("wc_banco", "");
            Global("wc_CtaEnt", null);
            // The amount box takes the separators from the session.
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.contabilidad.Form.frmAsientosFacturaFechaBanco { _Factura = "F1", _Nombre = "Cliente", _Banco = "57200001", _Titulo = "Contabilizar cobro", _Divisa = "000" })
                {
                    loForm._ShowDialog();
                    // The caller's title is the last thing the load sets.
                    return loForm.Text;
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal("Contabilizar cobro", loResultado.Estado);
        }
    }
}
