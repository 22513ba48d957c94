using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using brinoria.db;
using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Negocio.Interficies;
using gardenix.idatos.Negocio.Mantes;
using Xunit;

namespace Tests.GardenixIdatos
{
    /// <summary>
    /// Guide import, sample-file read, guide save and VAT check of the data-exchange add-on.
    /// Statements are captured at DB._SQLEXEC_Before; those a test answers are served
    /// from the program's query cache, the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class IdatosCreacionYValidacionTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cGuiaValidaciones = Validaciones.codigoGuia;
        private readonly DataRow _oFilaValidaciones = Validaciones.dataRowEnImportacion;
        private readonly List<CargarDatos.stInfoFields> _lstCamposValidaciones = Validaciones.InfoFields;
        private readonly DataTable _dtFicheroValidaciones = Validaciones.dtCSV;
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "t033_" + Guid.NewGuid().ToString("N"));

        public IdatosCreacionYValidacionTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.idatos.RegisterTypesAddon().RegisterTypes();
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "IDATOS", "[IDAT0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            Directory.CreateDirectory(_cCarpeta);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => MemoryCache.Default.Remove(s));
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            new ValidarIVA(_cGuiaValidaciones);
            Validaciones.dataRowEnImportacion = _oFilaValidaciones;
            Validaciones.InfoFields = _lstCamposValidaciones;
            Validaciones.dtCSV = _dtFicheroValidaciones;
            try { Directory.Delete(_cCarpeta, true); } catch (IOException) { }
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstEnCache) _lstEnCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        /// <summary>The stored guide G141's kind, which a guide loaded by its code reads first.</summary>
        private void ResponderTipoDeGuia()
        {
            var ldt = new DataTable();
            ldt.Columns.Add("TIPO", typeof(int));
            ldt.Rows.Add(2);
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s.StartsWith("SELECT TOP 1 TIPO FROM [IDAT0001].dbo.PLINTER_C WHERE CODIGO = ") && s.Contains("G141"), ldt));
        }

        // A guide file's detail rows get new relation ids: a PLINTER_D1 or PLINTER_D2 row whose
        // parent id is not among the rows read before is stored with none, not with the previous
        // row's (Guia.ImportarGuiaProcesoPlinter_d1 and _d2).
        [Fact]
        public void AlImportarUnaGuia_LaFilaSinPadreNoTomaElDeLaAnterior()
        {
            string lcPadre = Guid.NewGuid().ToString("N"), lcD1 = Guid.NewGuid().ToString("N");
            var loGuia = new Guia();
            loGuia.ImportarGuiaProcesoPlinter_d(Lector(idatosConfig._SerializePlinter_d(new List<Plinter_d_Config>
                { new Plinter_d_Config { _Linea = 1, _Columna = "A", _IdTabla = 68, _IdCampo = 809, _Id_rela = lcPadre } })), "G141");
            loGuia.ImportarGuiaProcesoPlinter_d1(Lector(idatosConfig._SerializePlinter_d1(new List<Plinter_d1_Config>
            {
                new Plinter_d1_Config { _IdTabla = 19, _IdCampo = 956, _Id_d = lcPadre, _Id_rela = lcD1 },
                new Plinter_d1_Config { _IdTabla = 19, _IdCampo = 957, _Id_d = Guid.NewGuid().ToString("N") }
            })), "G141");
            loGuia.ImportarGuiaProcesoPlinter_d2(Lector(idatosConfig._SerializePlinter_d2(new List<Plinter_d2_Config>
            {
                new Plinter_d2_Config { _IdTabla = 136, _IdCampo = 579, _Id_d = lcPadre, _Id_d1 = lcD1, _Val_Def = "NUEVA" },
                new Plinter_d2_Config { _IdTabla = 136, _IdCampo = 591, _Id_d = Guid.NewGuid().ToString("N"), _Id_d1 = Guid.NewGuid().ToString("N") }
            })), "G141");

            string lcD1Segunda = _lstSql.Where(s => s.Contains("INSERT INTO [IDAT0001].dbo.PLINTER_D1")).ElementAt(1);
            string lcD2Segunda = _lstSql.Where(s => s.Contains("INSERT INTO [IDAT0001].dbo.PLINTER_D2")).ElementAt(1);
            Assert.StartsWith("'G141', '', ", lcD1Segunda.Substring(lcD1Segunda.IndexOf("VALUES (") + 8));
            Assert.StartsWith("'G141', '', '', ", lcD2Segunda.Substring(lcD2Segunda.IndexOf("VALUES (") + 8));
        }

        private static StreamReader Lector(string tcTexto)
        {
            return new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(tcTexto)));
        }

        // An empty sample file reads as no rows through both readers (MapeoGuia's, with the guide's
        // code or with the loaded guide), instead of a NullReferenceException.
        [Fact]
        public void UnFicheroVacio_SeLeeSinFilas()
        {
            string lcFichero = Path.Combine(_cCarpeta, "vacio.csv");
            File.WriteAllText(lcFichero, "");
            ResponderTipoDeGuia();
            var ldtLineas = new DataTable();

            DataTable ldtConGuia = new CargarDatos().leerFichero(lcFichero, new DataTable(), "G141", new List<CargarDatos.stInfoFields>(), ref ldtLineas);
            DataTable ldtConPlantilla = new CargarDatos().leerFichero(lcFichero, new DataTable(), ref ldtLineas, new plinter_c());

            Assert.Equal(0, ldtConGuia.Rows.Count);
            Assert.Equal(0, ldtConPlantilla.Rows.Count);
            Assert.Equal(0, ldtLineas.Rows.Count);
        }

        // A guide whose additional information lacks a value is not saved, and the reason stays
        // for the screen to show, also when the line may repeat (plinter_c._Save).
        [Fact]
        public void UnaGuiaSinValorAdicional_NoSeGuardaYDiceElMotivo()
        {
            var loLinea = new plinter_d { _Importable = true };
            loLinea._IdCampo = 50002;
            loLinea._Auto = false;
            loLinea._Detalle = false;
            loLinea._ValorDefecto = false;
            loLinea._InfAdi = true;
            loLinea._Repetir = true;
            loLinea._Plinter_d2 = new BindingList<ILineaPlinterD2> { new plinter_d2 { _IdCampo = 579 } };
            var loGuia = new plinter_c { _Codigo = "G141", _Lineas = new BindingList<ILineaPlinterD> { loLinea } };

            Assert.False(loGuia._Save());
            Assert.Equal("Existen registros importables sin valores asociados en la información adicional.", loGuia._Error_Message);
            Assert.DoesNotContain(_lstSql, s => s.Contains("INSERT INTO") || s.Contains("UPDATE"));
        }

        // Two rows with the same VAT percentage are checked each with its own surcharge flag, and a
        // percentage that is not a number is reported as not valid (ValidarIVA.Validar).
        [Fact]
        public void ElIva_SeValidaConElRecargoDeCadaFilaYUnTextoNoEsValido()
        {
            ResponderTipoDeGuia();
            var ldtGuia = new DataTable();
            ldtGuia.Columns.Add("IDCAMPO", typeof(int));
            ldtGuia.Columns.Add("COLUMNA");
            ldtGuia.Columns.Add("VAL_DEF");
            ldtGuia.Rows.Add(50029, "B", "");
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s.Contains(".PLINTER_D WHERE CODIGO = 'G141'"), ldtGuia));
            var ldtTipoIva = new DataTable();
            ldtTipoIva.Columns.Add("CODIGO");
            ldtTipoIva.Rows.Add("03");
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s.Contains(".TIPO_IVA WHERE IVA = '21' AND RECARG <> 0"), ldtTipoIva));
            var ldtFichero = new DataTable();
            ldtFichero.Columns.Add("A");
            ldtFichero.Columns.Add("B");
            var loValidar = new ValidarIVA("G141");

            ValidationResult loConRecargo = loValidar.Validar("21", ldtFichero.Rows.Add("21", "True"));
            ValidationResult loSinRecargo = loValidar.Validar("21", ldtFichero.Rows.Add("21", "False"));
            ValidationResult loTexto = loValidar.Validar("veintiuno", ldtFichero.Rows.Add("veintiuno", "True"));

            Assert.True(loConRecargo.result);
            Assert.False(loSinRecargo.result);
            Assert.Contains(_lstSql, s => s.Contains(".TIPO_IVA WHERE IVA = '21' AND RECARG = 0"));
            Assert.False(loTexto.result);
        }

        // A four-digit account of the file, shorter than the field, gets its zeros after the
        // three-digit prefix, as the method's example says: 4301 becomes 43000001
        // (ValidarCuentaContable.Normalizar).
        [Fact]
        public void UnaCuentaDeCuatroDigitos_SeRellenaTrasElPrefijo()
        {
            var ldtFichero = new DataTable();
            ldtFichero.Columns.Add("A");
            ldtFichero.Rows.Add("4301");
            var loValidar = new ValidarCuentaContable("G141", new List<CargarDatos.stInfoFields> { new CargarDatos.stInfoFields(287, 0, "char", 8, false, "", "") }, ldtFichero);

            Assert.Equal("43000001", loValidar.Normalizar("4301", 0));
        }
    }
}
