using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The users' jobs (brinoria.usuario), each from its caller: statements are captured and
    /// cancelled at DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class UsuariosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;

        public UsuariosTests()
        {
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "ZALLAVIASYS", "[ZALLAVIASYS].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_empresa", "01");
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            brinoria.usuario.Usuario._This = _oUsuario;
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        // Under the strong password policy (WL_STRONGPWD, visible user) the maintenance's new
        // password goes through _Establecer_Password: a weak one is refused before anything changes.
        [Fact]
        public void PasswordDebil_ConPoliticaFuerte_SeRechaza()
        {
            Global("WL_STRONGPWD", true);
            var loUsuario = new brinoria.usuario.Usuario();
            loUsuario._Campo("CODIGO", "PEPE");
            loUsuario._Campo("VISIBLE", true);
            loUsuario._Campo("CLAVE", "");
            loUsuario._Campo("FECHAPWD", DateTime.Today);

            Assert.False((bool)typeof(brinoria.usuario.Usuario).GetMethod("_Establecer_Password", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loUsuario, new object[] { "a", "", "", false }));
            Assert.Contains("requisitos mínimos de seguridad", loUsuario._Error_Message);
            Assert.Equal("", loUsuario._Password);
        }

        // Under the strong password policy, setting again the password the user already has is
        // refused as one used before: the stored form of the new one is what the check compares.
        [Fact]
        public void PasswordActual_ConPoliticaFuerte_SeRechazaComoRepetido()
        {
            Global("WL_STRONGPWD", true);
            var loUsuario = new brinoria.usuario.Usuario();
            loUsuario._Campo("CODIGO", "PEPE");
            loUsuario._Campo("VISIBLE", true);
            loUsuario._Campo("FECHAPWD", DateTime.Today);
            loUsuario._Campo("CLAVE", loUsuario.TrataPassword("Verano2024!"));

            Assert.True(loUsuario._Valida_Password_Repetido("Verano2024!"));
        }

        // The user centre's "deny entry" on a user updates that user's row, found by its code.
        [Fact]
        public void DenegarEntrada_ActualizaLaFilaDelUsuarioPorSuCodigo()
        {
            Assert.True(new brinoria.usuario.CentroUsuarios().DenegarEntradaUsuario(new brinoria.usuario.Clases.NodoArbolAccesosInfo { CodigoUsuario = "SAGESYSTEM" }));

            string lcSql = Assert.Single(_lstSql, s => s.Contains("SET ENTRADA"));
            Assert.Matches(@"WHERE CODIGO = 'SAGESYSTEM\s*'", lcSql);
        }

        // A session the connections list could not close is reported, not taken as closed.
        [Fact]
        public void DesconectarUnUsuario_QueNoSePuedeBorrar_SeInformaComoFallo()
        {
            var loControl = new brinoria.usuario.ControlUsers();

            Assert.False(loControl._Delete(new brinoria.usuario.ControlUserList { Linea = 3, Usuario = "ANA", Terminal = "PC1" }));
            Assert.False(string.IsNullOrEmpty(loControl._MsgError));
            Assert.Contains(_lstSql, s => s.StartsWith("DELETE FROM") && s.Contains("CONNECT"));
        }

        // The company browser's years of a company whose group cannot be read: false, no crash.
        [Fact]
        public void EjerciciosDeUnGrupoQueNoSeLee_DevuelveFalso()
        {
            Assert.False(new brinoria.usuario.GrupoEmpresaSel().ObtenerEjerciciosDelGrupo("0001", "01"));
        }

        // A screen's permission grid (frmAccesosPantalla) lists with level 0 the users without a
        // row for the screen in the current company, as its first branch reads that company only.
        [Fact]
        public void UsuariosDeUnaPantalla_SinFilaEnLaEmpresaActual_SeListan()
        {
            brinoria.usuario.Usuario._This._GetUsuariosByPantallas("FACTURAS");

            string lcSql = Assert.Single(_lstSql, s => s.Contains("NOT IN"));
            string lcExcluidos = lcSql.Substring(lcSql.IndexOf("NOT IN", StringComparison.Ordinal));
            Assert.Contains("c.EMPRESA = '01'", lcExcluidos.Substring(0, lcExcluidos.IndexOf(')')));
        }

        // Accepting the widget access screen opened without a widget saves nothing and does not crash.
        [Fact]
        public void AccesoWidget_SinWidget_AceptarNoRompe()
        {
            using (var loForm = new brinoria.usuario.Forms.frmAccesoWidget("SAGESYSTEM", null, 1))
                typeof(brinoria.usuario.Forms.frmAccesoWidget).GetMethod("btDocAceptar1_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(loForm, new object[] { loForm, EventArgs.Empty });
        }

        // A scheduled task made as the system user (the default of _CrearTareaAutomatica, as the
        // predefined entries' task uses it) runs as SYSTEM. Windows' task scheduler is not here:
        // a schtasks.exe on the PATH writes down its arguments, one per line.
        [Fact]
        public void TareaAutomatica_ComoUsuarioDelSistema_SeCreaParaSystem()
        {
            string lcCarpeta = Path.Combine(Path.GetTempPath(), "t108tar_" + Guid.NewGuid().ToString("N"));
            string lcLlamadas = Path.Combine(lcCarpeta, "llamadas.txt");
            Directory.CreateDirectory(lcCarpeta);
            File.WriteAllText(Path.Combine(lcCarpeta, "sage50.exe"), "");
            File.WriteAllText(Path.Combine(lcCarpeta, "schtasks.exe"),
                "#!/bin/sh\nprintf '%s\\n' \"$@\" \"\" >> '" + lcLlamadas + "'\n[ \"$1\" = /Create ] && touch '" + lcCarpeta + "/creada'\n[ \"$1\" != /Query ] || [ -f '" + lcCarpeta + "/creada' ]\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(lcCarpeta, "schtasks.exe")).WaitForExit();
            string lcPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", lcCarpeta + ":" + lcPath);
            Global("wc_pathinicio", lcCarpeta);
            try
            {
                brinoria.usuario.Usuario._This._CrearTareaAutomatica("AsientosPredefinidos", "Generación automática de asientos predefinidos", "ASIPREDEF", null, "", null, true);

                string lcCrear = Assert.Single(File.ReadAllText(lcLlamadas).Split(new[] { "\n\n" }, StringSplitOptions.None), l => l.StartsWith("/Create\n"));
                Assert.Contains("\n/RU\nSYSTEM\n", lcCrear);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", lcPath);
                Directory.Delete(lcCarpeta, true);
            }
        }
    }
}
