using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using gardenix.idatos.Negocio.Mantes;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixIdatos
{
    /// <summary>
    /// The data guides' screen options (export, import, duplicate) and the import of a guide's
    /// rows, under Xvfb; statements are captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixIdatosGuiasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly object _oInicio = EW_GLOBAL._GetVariable("wc_pathinicio");
        private readonly object _oCodUsuario = EW_GLOBAL._GetVariable("wc_usuario");
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly string _cInicio = Path.Combine(Path.GetTempPath(), "t033g_" + Guid.NewGuid().ToString("N"));

        public GardenixIdatosGuiasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.idatos.RegisterTypesAddon().RegisterTypes();
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "IDATOS", "[IDAT0001].dbo." }, { "TPV", "[2024AB].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            Directory.CreateDirectory(_cInicio);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_pathinicio", _cInicio);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_pathinicio", _oInicio);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oCodUsuario);
            brinoria.usuario.Usuario._This = _oUsuario;
            try { Directory.Delete(_cInicio, true); } catch (IOException) { }
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        /// <summary>A stored guide of the kind (PLINTER_C.TIPO) given, as its row loads it.</summary>
        private static plinter_c Guia(int tnTipo)
        {
            var loGuia = new plinter_c { _Codigo = "G1", _Lineas = new System.ComponentModel.BindingList<gardenix.idatos.Negocio.Interficies.ILineaPlinterD>() };
            var loCampos = (Dictionary<string, brinoria.ewbase.ewCampo>)typeof(brinoria.ewbase.ewEntidad)
                .GetField("_lisCampos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loGuia);
            loCampos["TIPO"] = new brinoria.ewbase.ewCampo { _NewVal = tnTipo };
            loCampos["MODO"] = new brinoria.ewbase.ewCampo { _NewVal = 0 };
            return loGuia;
        }

        // The guide screen's options export the guide to <code>_<date>.guide in the start folder,
        // open the guide copy dialog and ask for a guide file to import.
        [Fact]
        public void LaPantallaDeGuias_ExportaImportaYDuplica()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loForm = new gardenix.idatos.Visual.Forms.frmplinter_c { _ewMante = Guia(1) };
                foreach (string lcOpcion in new[] { "exportar", "duplicar", "importar" })
                    loForm._MenuContext_OpcProc.Items[lcOpcion].PerformClick();
                loForm.Dispose();
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.True(File.Exists(Path.Combine(_cInicio, string.Format("00000000G1_{0:yyyyMMdd}.guide", DateTime.Now))));
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Duplicar guía de datos:"));
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Open:") && m.Contains("(*.guide)"));
        }

        // Accepting the guide's rows runs the import class of its kind: a customers' guide
        // (TIPO 1) reads the customers, agencies, ... the import looks codes up in, then the guide.
        [Fact]
        public void AlAceptar_SeImportaConLaClaseDelTipoDeLaGuia()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loForm = new gardenix.idatos.Visual.Forms.frmImportacionDatos(Guia(1), true);
                loForm.Show();
                _lstSql.Clear();
                loForm._Aceptar.PerformClick();
                loForm.Dispose();
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));

            Assert.Equal("SELECT CODIGO, NOMBRE FROM [2024AB].dbo.CLIENTES", _lstSql.First());
            Assert.Contains(_lstSql, s => s.Contains("FROM [IDAT0001].dbo.PLINTER_C") && s.Contains("'00000000G1'"));
        }
    }
}
