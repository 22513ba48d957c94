using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using gardenix.idatos.Negocio.Clases;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixIdatos
{
    /// <summary>
    /// The import's reading of a file row through its guide (ImportManager) and the import's rules
    /// run through ImportacionBase's own entry points (ImportarTest, CuentaBancariaIBANTest,
    /// ValidarReglaExt). Statements are captured at DB._SQLEXEC_Before; those SQL Server would
    /// answer (the guide, the fields' catalogue) are answered from the program's query cache
    /// (DB._SetTimeCacheTo), the rest cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class IdatosImportacionTests : IDisposable
    {
        private const string GUIA = "00000000G1";
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly List<KeyValuePair<Func<string, bool>, DataTable>> _lstResponder = new List<KeyValuePair<Func<string, bool>, DataTable>>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly string _cInicio = Path.Combine(Path.GetTempPath(), "t033i_" + Guid.NewGuid().ToString("N"));

        public IdatosImportacionTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.idatos.RegisterTypesAddon().RegisterTypes();
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "IDATOS", "[IDAT0001].dbo." }, { "AMORTIZA", "[AMOR0001].dbo." } };
            Directory.CreateDirectory(_cInicio);
            Global("wc_pathinicio", _cInicio);
            Global("wc_empresa", "01");
            Global("wc_nameproducto", "el programa");
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._DeleteSchema("GESTION", "VENDEDOR");
            DB._DeleteSchema("GESTION", "TIPO_RET");
            lock (_lstRespuestas) _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            try { Directory.Delete(_cInicio, true); } catch (IOException) { }
            try { File.Delete(_cInicio + "\\log.txt"); } catch (IOException) { }
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            KeyValuePair<Func<string, bool>, DataTable> loRespuesta = _lstResponder.FirstOrDefault(r => r.Key(lcSql));
            if (loRespuesta.Value != null)
            {
                lock (_lstRespuestas) _lstRespuestas.Add(lcSql);
                MemoryCache.Default.Set(lcSql, loRespuesta.Value, DateTimeOffset.Now.AddMinutes(1));
            }
            tlOk = MemoryCache.Default.Contains(lcSql);
        }

        // What SQL Server would answer to every statement that names the table (followed by a
        // space) and holds the condition given.
        private void Responder(string tcTabla, string tcCondicion, DataTable tdtRespuesta)
        {
            _lstResponder.Add(new KeyValuePair<Func<string, bool>, DataTable>(
                s => s.IndexOf(tcTabla + " ", StringComparison.OrdinalIgnoreCase) >= 0 && s.IndexOf(tcCondicion, StringComparison.OrdinalIgnoreCase) >= 0,
                tdtRespuesta));
        }

        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna);
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        // The guide's columns (PLINTER_D): field id and the file column it reads.
        private void Guia(params object[][] taCampos)
        {
            Responder("dbo.PLINTER_D", "CODIGO = '" + GUIA + "'", Tabla("IDCAMPO,IDTABLA,VAL_DEF,COLUMNA,ID_RELA,LINEA,INF_ADI",
                taCampos.Select((c, i) => new object[] { c[0], c[1], "", c[2], "", i + 1, "0" }).ToArray()));
        }

        // The catalogue's fields of a table (TABLAS, CAMPOS) as ImportManager.LoadFields reads them.
        private void Campos(string tcTabla, int tnIdTabla, params object[][] taCampos)
        {
            Responder("dbo.TABLAS", "TABLA = '" + tcTabla + "'", Tabla("ID", new object[] { tnIdTabla }));
            Responder("dbo.CAMPOS", "IDTABLA = " + tnIdTabla, Tabla("IDTABLA,IDCAMPO,CAMPO,REGLAS,VAL_DEF",
                taCampos.Select(c => new object[] { tnIdTabla, c[0], c[1], "", "" }).ToArray()));
        }

        // A table's columns (INFORMATION_SCHEMA.COLUMNS), which its records are saved with:
        // "NAME" is a char(40), "NAME:type" a numeric(5,2) or a bit.
        private void Columnas(string tcTabla, params string[] taColumnas)
        {
            Responder("INFORMATION_SCHEMA.COLUMNS", "TABLE_NAME = '" + tcTabla + "'", Tabla("COLUMN_NAME,DATA_TYPE,CHARACTER_MAXIMUM_LENGTH,NUMERIC_PRECISION,NUMERIC_SCALE,COLUMN_DEFAULT,IS_NULLABLE",
                taColumnas.Select(c => c.Split(':')).Select(c => c.Length == 1
                    ? new object[] { c[0], "char", 40, DBNull.Value, DBNull.Value, DBNull.Value, "NO" }
                    : new object[] { c[0], c[1], DBNull.Value, c[1] == "numeric" ? 5 : DBNull.Value, c[1] == "numeric" ? 2 : DBNull.Value, DBNull.Value, "NO" }).ToArray()));
        }

        // A file of one row read through CargarDatos's layout: its cells, then the row number.
        private static DataTable Fichero(params string[] taCeldas)
        {
            var ldt = new DataTable();
            for (int i = 0; i < taCeldas.Length; i++)
                ldt.Columns.Add("C" + i);
            ldt.Columns.Add("filafichero", typeof(int));
            ldt.Rows.Add(taCeldas.Cast<object>().Concat(new object[] { 1 }).ToArray());
            return ldt;
        }

        private ImportacionBase Importacion(int tnTipoGuia, DataTable tdtFichero)
        {
            Responder("dbo.PLINTER_C", "codigo = '" + GUIA + "'", Tabla("CODIGO,TIPO", new object[] { GUIA, tnTipoGuia }));
            var loImportacion = new ImportacionBase();
            var ldtLineas = Tabla("LINE", new object[] { string.Join(";", tdtFichero.Rows[0].ItemArray) });
            loImportacion.ImportarTest(tdtFichero, ldtLineas, new List<CargarDatos.stInfoFields>(), GUIA);
            return loImportacion;
        }

        private string Incidencias()
        {
            foreach (string lcLog in new[] { Path.Combine(_cInicio, "log.txt"), _cInicio + "\\log.txt" })
                if (File.Exists(lcLog))
                    return File.ReadAllText(lcLog);
            return "";
        }

        // A guide column after the single letters and "1A".."1Z" ("2A" is the 53rd column of the
        // file) is read from that cell.
        [Fact]
        public void UnaColumnaDeLaGuia_2A_SeLeeDeLaCelda53()
        {
            Guia(new object[] { 18, 107, "2A" });
            Campos("CLIENTES", 107, new object[] { 18, "CODIGO" });
            var ldtFichero = Fichero(Enumerable.Range(0, 60).Select(i => "v" + i).ToArray());

            var loCampos = new ImportManager(null, GUIA, "CLIENTES");
            loCampos.SetDataRow(ldtFichero.Rows[0]);

            Assert.Equal("v52", loCampos.getValue("CODIGO", ""));
        }

        // A field no guide column is linked to has no defaults, and no statement with an empty IN
        // list goes to SQL Server.
        [Fact]
        public void ValoresVirtualesDeUnCampoSinEnlaces_NingunaConsultaConUnInVacio()
        {
            var loCampos = new ImportManager(null, GUIA, "PARTINVE");
            _lstSql.Clear();

            Dictionary<string, string> ldicValores = loCampos.VirtualValDef(50032, 50033);

            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            Assert.Empty(ldicValores);
            Assert.DoesNotContain(_lstSql, s => s.Contains("ID_D IN  ORDER BY"));
        }

        // A customer's IBAN of two letters, which ValidarIBAN lets through, is logged as badly
        // formatted instead of aborting the bank data's import.
        [Fact]
        public void UnIbanDeDosLetras_SeAnotaComoIncidencia()
        {
            Guia(new object[] { 18, 107, "A" }, new object[] { 50006, 64, "B" });
            Campos("CLIENTES", 107, new object[] { 18, "CODIGO" }, new object[] { 76, "NOMBRE" });
            // The customer has no contact phones nor bank lines yet.
            Responder("dbo.Contlf_cli", "Cliente = '430000001'", Tabla("Cliente,Tipo,Predet,Persona,Cargo,Telefono,Observa,Email,Facebook,Twitter,Skype,Linea,Lincontcli,Lintelfcli"));
            Responder("dbo.Banc_cli", "Cliente = '430000001'", Tabla("Cliente,Orden,Banco,TipoCta,Iban,CuentaIban,CtaBanco,CtaSucur,DigCon,CtaCuenta,Swift,Direccion,Codpos,Poblacion,Provincia,Codigo"));
            ImportacionBase loImportacion = Importacion(1, Fichero("430000001", "FR"));

            loImportacion.CuentaBancariaIBANTest();

            Assert.Contains("La cuenta bancaria IBAN FR indicada para el cliente 430000001 no tiene el formato correcto", Incidencias());
        }

        // An agent whose country is not in the program is not transferred, as its incidence says:
        // nothing is written to VENDEDOR.
        [Fact]
        public void UnVendedorConUnPaisDesconocido_NoSeGuarda()
        {
            string[] laCampos = { "CODIGO", "NOMBRE", "CODPOST", "COM_DTO", "COMISION", "DIRECCION", "DNI", "EMAIL", "EMPRESA", "FAX",
                "MATRICULA", "MENOSCOMI", "MOBIL", "OBSERVACIO", "PAIS", "POBLACION", "PROVINCIA", "TELEFON" };
            Guia(new object[] { 9001, 4, "A" }, new object[] { 9002, 4, "B" }, new object[] { 9015, 4, "C" });
            Campos("VENDEDOR", 4, laCampos.Select((c, i) => new object[] { 9001 + i, c }).ToArray());
            Columnas("VENDEDOR", "CODIGO", "NOMBRE", "CODPOST", "DIRECCION", "DNI", "EMAIL", "EMPRESA", "FAX", "TELEFON", "PROVINCIA", "POBLACION",
                "PAIS", "OBSERVACIO", "MOBIL", "MATRICULA", "COMISION:numeric", "MENOSCOMI:bit", "COM_DTO:bit");
            ImportacionBase loImportacion = Importacion(1, Fichero("V1", "JUAN", "ZZ"));
            _lstSql.Clear();

            loImportacion.ValidarReglaExt("Vendedor");

            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            Assert.Contains("El vendedor V1 no ha sido traspasado porque el país informado ZZ", Incidencias());
            Assert.DoesNotContain(_lstSql, s => s.IndexOf("VENDEDOR", StringComparison.OrdinalIgnoreCase) >= 0
                && (s.IndexOf("INSERT", StringComparison.OrdinalIgnoreCase) >= 0 || s.IndexOf("UPDATE", StringComparison.OrdinalIgnoreCase) >= 0));
        }

        // A customer's retention percentage that one of the user's own retention types already has
        // is given that type, whose name stays the user's.
        [Fact]
        public void UnaRetencionDeUnTipoDelUsuario_NoLeCambiaElNombre()
        {
            Guia(new object[] { 50060, 107, "A" });
            Responder("dbo.TIPO_RET", "RETENCION = '15'", Tabla("CODIGO", new object[] { "01" }));
            Responder("dbo.TIPO_RET", "CODIGO = '01'", Tabla("CODIGO,NOMBRE,RETENCION,CTA_RE_REP,CTA_RE_SOP", new object[] { "01", "PROFESIONALES", "15", "4751", "473" }));
            Columnas("TIPO_RET", "CODIGO", "NOMBRE", "RETENCION:numeric", "CTA_RE_REP", "CTA_RE_SOP");
            ImportacionBase loImportacion = Importacion(1, Fichero("15"));
            _lstSql.Clear();

            Assert.Equal("01", loImportacion.ValidarReglaExt("CrearRetencion"));

            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            Assert.DoesNotContain(_lstSql, s => s.Contains("TIPO DE RETENCIÓN IMPORTADA"));
        }

        // The stock-warning check box of a field whose guide line has no sub-entries yet is
        // ticked without the panel failing.
        [Fact]
        public void ElAvisoDeStockSinLineasCargadas_SeMarcaSinError()
        {
            foreach (gardenix.idatos.Visual.UserControls.inforadiBase loPanel in new gardenix.idatos.Visual.UserControls.inforadiBase[] {
                new gardenix.idatos.Visual.UserControls.inforadiStockMaximo(), new gardenix.idatos.Visual.UserControls.inforadiStockMinimo() })
            {
                using (loPanel)
                {
                    ((System.Windows.Forms.CheckBox)loPanel.Controls.Find("ewchkAviso", true)[0]).Checked = true;
                    Assert.Empty(loPanel._Plinter_d2);
                }
            }
        }
    }
}
