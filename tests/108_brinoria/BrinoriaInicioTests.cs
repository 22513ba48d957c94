using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using sage._50;
using sage._50.Forms;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The program's start as Program.Main runs it: the splash loads the application
    /// (main_s50._main_Sage_50) from the folder that holds config.ini, whose server folder holds
    /// cfgclisrv.xml. The checks before the licence pass; the start stops at the connection to SQL
    /// Server, which this machine lacks, so the licence check (main_s50._Cargar_Licencia) is not reached.
    /// </summary>
    public class BrinoriaInicioTests : IDisposable
    {
        private readonly string _cInicio = Path.Combine(Path.GetTempPath(), "t108ini_" + Guid.NewGuid().ToString("N"));
        private readonly object _oSage50 = brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50");

        public void Dispose()
        {
            Directory.Delete(_cInicio, true);
            // The start marks the program's shell and turns on the query cache (no test leaves it on).
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", _oSage50);
            brinoria.db.DB._SetTimeCacheTo(0);
        }

        [Fact]
        public void Inicio_PasaLasComprobacionesYSeParaEnLaConexionConSqlServer()
        {
            string lcServidor = Path.Combine(_cInicio, "Servidor") + "/";
            Directory.CreateDirectory(lcServidor);
            File.WriteAllLines(Path.Combine(_cInicio, "config.ini"), new[] { "[SERVIDOR]", lcServidor, "[COMUNES]", "COMU0001" });
            File.WriteAllText(Path.Combine(lcServidor, "cfgclisrv.xml"),
                "<VFPData><cfgclisrv><comunes>COMU0001</comunes><user>sa</user><password></password><ip>127.0.0.1</ip></cfgclisrv></VFPData>");

            var laAvisos = new List<string>();
            bool? lbResultado = null;
            var loHilo = new Thread(() =>
            {
                // The date format must be day/month/year (main_s50's environment check).
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                // Answers the message boxes the load opens (under Mono, the operating system check's).
                var loTimer = new System.Windows.Forms.Timer { Interval = 200 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loAviso in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        laAvisos.Add(loAviso.Text);
                        loAviso.Close();
                    }
                };
                loTimer.Start();

                main_s50._cPathInicio = _cInicio;
                main_s50._lEsEjecutable = true;
                using (var loSplash = new frmSplash())
                {
                    main_s50._frmSplash = loSplash;
                    loSplash.Show();
                    DateTime ldLimite = DateTime.Now.AddSeconds(90);
                    while (loSplash._IsBusy && DateTime.Now < ldLimite)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    if (!loSplash._IsBusy)
                        lbResultado = loSplash._Result;
                    loSplash.Close();
                }
                loTimer.Dispose();
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();

            Assert.Equal(false, lbResultado);
            Assert.StartsWith("No ha sido posible realizar la conexión con el servidor de datos.", main_s50._ErrorString);
        }
    }
}
