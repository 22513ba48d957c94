using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using brinoria.db;
using brinoria.@global;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Negocio.Interficies;
using Xunit;

namespace Tests.GardenixImexasi
{
    /// <summary>
    /// What the import makes of the journal besides its entries: the VAT types it creates, the
    /// accounts it maps or takes from the lines, the files it archives, and the add-on's move of the
    /// old equivalences. Statements are captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ImportacionTiposYCuentasTests : IDisposable
    {
        private const BindingFlags Privado = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAlias = DB._oAliasDB;
        private readonly object _oIniServidor = EW_GLOBAL._GetVariable("wc_iniservidor");
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "t074_" + Guid.NewGuid().ToString("N"));

        public ImportacionTiposYCuentasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "IMEXASI", "[IMEXASI].dbo." } };
            DB._SQLEXEC_Before += Cancelar;
            Directory.CreateDirectory(_cCarpeta);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB._oAliasDB = _oAlias;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _oIniServidor);
            try { Directory.Delete(_cCarpeta, true); } catch (IOException) { }
        }

        private void Cancelar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static ImportacionXDiario Importacion(params LineaAsiento[] taLineas)
        {
            var loImportacion = (ImportacionXDiario)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ImportacionXDiario));
            loImportacion._Asientos.AddRange(taLineas);
            return loImportacion;
        }

        // A VAT type the file brings takes the first code no type uses yet: with "01" taken, "02".
        [Fact]
        public void UnTipoDeIvaNuevo_TomaElPrimerCodigoLibre()
        {
            var loTratamiento = new TratamientoTipoIVA(Importacion());
            ((List<IGestionTipoIVA>)typeof(TratamientoTipoIVA).GetField("_lstTiposIVA", Privado).GetValue(loTratamiento)).Add(new GestionTipoIVABase { _Codigo = "01" });

            Assert.Equal("02", typeof(TratamientoTipoBase).GetMethod("_TipoObtenerSiguienteCodigo", Privado).Invoke(loTratamiento, null));
        }

        // An entry's surcharge line (4750...) is told by the surcharge rate of the entry's VAT line
        // on its base: 5.2 % of 200 is the line's 10.40, so the line takes the account's equivalence.
        [Fact]
        public void LaLineaDeRecargo_SeReconocePorElPorcentajeDeSuBase()
        {
            var loRecargo = new LineaAsiento { _Asiento = 1, _Cuenta = "4750001", _Haber = 10.4m };
            ImportacionXDiario loImportacion = Importacion(
                new LineaAsiento { _Asiento = 1, _Cuenta = "4300001", _Debe = 252.4m },
                new LineaAsiento { _Asiento = 1, _Cuenta = "7000001", _Haber = 200m },
                new LineaAsiento { _Asiento = 1, _Cuenta = "4770001", _Haber = 42m, _BaseImporte = 200m, _PorcenIVA = 21m, _PorcenRec = 5.2m, _ContraPartidaIVA = "4300001" },
                loRecargo);
            var loTratamiento = new TratamientoTipoIVA(loImportacion);
            var loEquivalencias = (EquivalenciaCuentas)typeof(TratamientoTipoBase).GetField("_oEquivalenciaCuentas", Privado).GetValue(loTratamiento);
            ((Dictionary<string, string>)typeof(EquivalenciaCuentas).GetField("_dictCuentasEquivalentesImportacion", Privado).GetValue(loEquivalencias)).Add("4750001", "4770009");

            typeof(TratamientoTipoIVA).GetMethod("_RevisarCuentasEquivalentes", Privado).Invoke(loTratamiento, null);

            var loDatos = (DatosAsiento)typeof(LineaAsiento).GetField("_oDatosAsiento", Privado).GetValue(loRecargo);
            Assert.Equal("4770009", loDatos._CtaEquivalente);
        }

        // An account that only the entries name takes the tax id of the third party its lines carry.
        [Fact]
        public void LaCuentaSacadaDeLosAsientos_TomaElNifDeSuTercero()
        {
            ImportacionXDiario loImportacion = Importacion(
                new LineaAsiento { _Asiento = 1, _Cuenta = "4300001", _Debe = 121m, _TerNifUnif = "B12345678", _TerNomUnif = "CLIENTE UNO SL" });

            new TratamientoTipoIVA(loImportacion)._CuentasAsientos();

            ILineaCuenta loCuenta = Assert.Single(loImportacion._Cuentas);
            Assert.Equal("4300001", loCuenta._Codigo);
            Assert.Equal("B12345678", loCuenta._CIF);
        }

        // An import's files are archived in "procesados" under the date prefix, and the history keeps
        // that archived name; when the history grows a year old, the purge finds and deletes them.
        [Fact]
        public void ElPurgadoDelHistorial_BorraLosFicherosArchivados()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _cCarpeta);
            string lcFichero = Path.Combine(_cCarpeta, "XDiario.txt");
            File.WriteAllText(lcFichero, "");
            var loImportacion = Importacion();
            const string lcFecha = "20240305_140709";

            string lcArchivado = (string)typeof(ImportacionXDiario).GetMethod("RenameFile", Privado).Invoke(loImportacion, new object[] { lcFichero, lcFecha });
            Assert.True(File.Exists(lcArchivado));
            string lcNombreGuardado = (string)typeof(ImportacionXDiario).GetMethod("_GetFileName", Privado).Invoke(loImportacion, new object[] { lcArchivado });
            typeof(ImportacionXDiario).GetMethod("_RemoveFile", Privado).Invoke(loImportacion, new object[] { Path.GetDirectoryName(lcArchivado), lcFecha, lcNombreGuardado });

            Assert.False(File.Exists(lcArchivado));
        }

        // On install the add-on moves the old equivalences: an account mapped under two file types
        // has two rows, and each is looked for and removed by account and type, so the second is
        // not lost with the first.
        [Fact]
        public void ElTraspasoDeEquivalencias_DistingueCadaTipoDeLaCuenta()
        {
            DataTable ldtOrigen = new DataTable();
            foreach (string lcColumna in new[] { "cuenta", "cta_equi", "guid_exp" })
                ldtOrigen.Columns.Add(lcColumna, typeof(string));
            ldtOrigen.Columns.Add("tipo", typeof(short));
            ldtOrigen.Rows.Add("4300001", "4300009", "", (short)3);
            var loAddon = new gardenix.imexasi.imexasi();

            typeof(gardenix.imexasi.imexasi).GetMethod("ExisteRegistroAddonISV_Equiv", Privado).Invoke(loAddon, new object[] { ldtOrigen.Rows[0] });
            typeof(gardenix.imexasi.imexasi).GetMethod("DeleteISV_Equiv", Privado).Invoke(loAddon, new object[] { ldtOrigen.Rows[0] });

            Assert.Equal(2, _lstSql.Count);
            Assert.All(_lstSql, s => Assert.Contains("cuenta = '4300001' AND tipo = 3", s));
        }
    }
}
