using System;
using System.Data;
using System.IO;
using System.Reflection;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Xunit;

namespace Tests.GardenixPortalcli
{
    /// <summary>
    /// The customer portal add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.portalcli.dll and creates gardenix.portalcli.portalcli.
    /// </summary>
    public class GardenixPortalcliLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t082_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixPortalcliLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.portalcli.portalcli).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.portalcli.dll"));
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private static IModulo CargarNuevoAddon(AddonsManager toManager, string tcPathLibrerias, out string tcError)
        {
            Assembly loCore = typeof(AddonsManager).Assembly;
            Type ltData = loCore.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, tcPathLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, "gardenix.portalcli");
            ltData.GetProperty("LibreriaModulo").SetValue(loData, "gardenix.portalcli");
            ltData.GetProperty("Clase").SetValue(loData, "portalcli");
            ltData.GetProperty("Nombre").SetValue(loData, "PORTALCLI");
            ltData.GetProperty("Nombre2").SetValue(loData, "Mi Asesoría");
            ltData.GetProperty("NombreConex").SetValue(loData, "PORTALCLI");
            ltData.GetProperty("Tipo").SetValue(loData, 1);
            ltData.GetProperty("Checksum").SetValue(loData, "");

            MethodInfo loCargar = typeof(AddonsManager).GetMethod("_CargarNuevoAddon", BindingFlags.Instance | BindingFlags.NonPublic);
            object[] laArgs = { loData, "", false, true, false };
            try
            {
                object loModulo = loCargar.Invoke(toManager, laArgs);
                tcError = (string)laArgs[1];
                return (IModulo)loModulo;
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        [Fact]
        public void ElGestorDeAddons_CreaLaClasePortalcliDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.portalcli.portalcli", loModulo.GetType().FullName);
            Assert.Same(loModulo, loManager.GetAddons()["PORTALCLI"]);
            // The desktop's portal page reaches the add-on's settings through IAddonConfig.
            Assert.IsAssignableFrom<IAddonConfig>(loModulo);
        }
    }

    /// <summary>The text clean-up the export files' names and descriptions go through.</summary>
    public class GardenixPortalcliFormatoTests
    {
        [Fact]
        public void ElFormatoQuitaAcentosYSignosYRellenaSinCortar()
        {
            Assert.Equal("CAMION ACME SL  ", gardenix.portalcli.PORTALCLI._FormatoString("Camión (Acme), S.L.", 16));
            Assert.Equal("OFICINA ", gardenix.portalcli.PORTALCLI._FormatoString("Oficina 12", 0, true));
            // Longer than the length: padded only, never cut.
            Assert.Equal("LARGO", gardenix.portalcli.PORTALCLI._FormatoString("largo", 3));
        }
    }

    /// <summary>
    /// A company's link to the firm's company on the portal, as its row is read: the portal grants
    /// the export when the connection value is 2.
    /// </summary>
    public class GardenixPortalcliRelacionTests
    {
        private static DataRow Fila(int tnConexion, string tcGuid)
        {
            var loTabla = new DataTable();
            foreach (string lcColumna in new[] { "codigo", "nombre", "cif", "usuario", "nombre_user", "emp_desp", "emp_nom", "cif_desp", "guid_id" })
                loTabla.Columns.Add(lcColumna, typeof(string));
            loTabla.Columns.Add("idempresa", typeof(int));
            loTabla.Columns.Add("conexion", typeof(int));
            loTabla.Columns.Add("sel", typeof(bool));
            return loTabla.Rows.Add("01", "Acme", "B12345678", "SUPERVISOR", "Supervisor", "D01", "Acme despacho", "B12345678", tcGuid, 7, tnConexion, true);
        }

        [Fact]
        public void LaExportacionSePermiteSoloConLaConexion2YLaRelacionPideEmpresaYGuid()
        {
            var loEmpConnect = new gardenix.portalcli.Negocio.Clases.EmpConnect(new gardenix.portalcli.Negocio.Clases.CfgPortalCli());

            var loConPermiso = new gardenix.portalcli.Negocio.Clases.EmpConnectRelacion(loEmpConnect, Fila(2, "g-1"));
            var loSinPermiso = new gardenix.portalcli.Negocio.Clases.EmpConnectRelacion(loEmpConnect, Fila(1, ""));

            Assert.True(loConPermiso._PermisosExportacion);
            Assert.True(loConPermiso._Relacionada);
            Assert.Equal("B12345678 - D01 - Acme despacho", loConPermiso._Emp_Nom_Desp);
            Assert.False(loSinPermiso._PermisosExportacion);
            Assert.False(loSinPermiso._Relacionada);
            Assert.True(loSinPermiso._Sel);
        }

        // A linked company whose firm CIF two of the firm's portal companies share (a third came
        // without a VAT number): the link is marked as one of several and its firm company stays
        // editable, so the user can pick the right one.
        [Fact]
        public void ConVariasEmpresasDelPortalConElCifDelDespacho_LaRelacionLoIndicaYSePuedeCambiar()
        {
            var loEmpConnect = new gardenix.portalcli.Negocio.Clases.EmpConnect(new gardenix.portalcli.Negocio.Clases.CfgPortalCli());
            typeof(gardenix.portalcli.Negocio.Clases.EmpConnect).GetField("_lstEmpresasAlvilia", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loEmpConnect,
                new System.Collections.Generic.List<gardenix.portalcli.Negocio.Clases.API.AlviliaEmpresa>
                {
                    new gardenix.portalcli.Negocio.Clases.API.AlviliaEmpresa { _Id = 7, _CIF = "B12345678", _PermisosExportacion = true },
                    new gardenix.portalcli.Negocio.Clases.API.AlviliaEmpresa { _Id = 8, _CIF = "B12345678", _PermisosExportacion = true },
                    new gardenix.portalcli.Negocio.Clases.API.AlviliaEmpresa { _Id = 9 }
                });
            var loRelacion = new gardenix.portalcli.Negocio.Clases.EmpConnectRelacion(loEmpConnect, Fila(2, "g-1"));

            typeof(gardenix.portalcli.Negocio.Clases.EmpConnectRelacion).GetMethod("_RevisarTipoRelacion", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loRelacion, new object[] { true });

            Assert.Equal(2, loRelacion._EmpresasNIF);
            Assert.Equal(gardenix.portalcli.Negocio.Enums.TipoRelacionEmpresas.VariasEmpresasConPermisos, loRelacion._TipoRelacionEmpresa);
            Assert.False(loRelacion._EmpDespReadOnly);
        }
    }

    /// <summary>The stamp an exported entry shows on its screen, with its image, under Xvfb.</summary>
    public class GardenixPortalcliSellosTests
    {
        [Fact]
        public void ElSelloDeAsientoExportadoSeCreaConSuImagen()
        {
            Exception loError = null;
            var loHilo = new System.Threading.Thread(() =>
            {
                try
                {
                    using (var loSello = new gardenix.portalcli.Visual.UserControls.SelloAsientoExportado())
                    {
                        Assert.NotNull(loSello._Imagen);
                        Assert.False(loSello.Visible);
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(System.Threading.ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            Assert.Null(loError);
        }
    }

    /// <summary>
    /// The window of exported entries modified afterwards (on 108's FormSalir), built under Xvfb
    /// with the list the export hands it: one grid row per entry.
    /// </summary>
    public class GardenixPortalcliAsientosModificadosTests
    {
        [Fact]
        public void LaVentanaMuestraUnaFilaPorAsientoModificado()
        {
            var loTabla = new DataTable();
            loTabla.Columns.Add("asiento", typeof(int));
            loTabla.Columns.Add("referencia", typeof(string));
            loTabla.Columns.Add("concepto", typeof(string));
            loTabla.Columns.Add("fecha", typeof(DateTime));
            var loAsientos = new System.Collections.Generic.List<gardenix.portalcli.Negocio.Clases.AsientoModificado>
            {
                new gardenix.portalcli.Negocio.Clases.AsientoModificado(loTabla.Rows.Add(12, "F-1", "Factura 1", new DateTime(2024, 3, 1))),
                new gardenix.portalcli.Negocio.Clases.AsientoModificado(loTabla.Rows.Add(15, "F-2", "Factura 2", new DateTime(2024, 3, 2)))
            };

            Exception loError = null;
            int lnFilas = -1;
            var loHilo = new System.Threading.Thread(() =>
            {
                try
                {
                    using (var loForm = new gardenix.portalcli.Visual.Forms.FormAsientosModificados(loAsientos, "Asientos modificados"))
                    {
                        loForm.CreateControl();
                        var loGrid = FindGrid(loForm);
                        lnFilas = loGrid.Rows.Count;
                        Assert.Equal("Asientos modificados", loForm.Text);
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(System.Threading.ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            Assert.Null(loError);
            Assert.Equal(2, lnFilas);
        }

        private static System.Windows.Forms.DataGridView FindGrid(System.Windows.Forms.Control toControl)
        {
            foreach (System.Windows.Forms.Control loHijo in toControl.Controls)
            {
                if (loHijo is System.Windows.Forms.DataGridView loGrid)
                    return loGrid;
                var loEncontrado = FindGrid(loHijo);
                if (loEncontrado != null)
                    return loEncontrado;
            }
            return null;
        }
    }

    /// <summary>
    /// The screens that read their own designer resources, built under Xvfb: the credentials and
    /// export windows (their buttons' images) and the set-up wizard's pages (their texts and the
    /// user box's code list). Loading them reads the portal settings, the logged-in user and SQL Server.
    /// </summary>
    public class GardenixPortalcliPantallasTests
    {
        [Fact]
        public void LasVentanasYPaginasDelAsistenteSeConstruyenConSusRecursos()
        {
            Exception loError = null;
            var loHilo = new System.Threading.Thread(() =>
            {
                try
                {
                    using (var loCredenciales = new gardenix.portalcli.Visual.Forms.FormCredencialesS50(null, false))
                    using (var loExportacion = new gardenix.portalcli.Visual.Forms.FormExportacion(null))
                    using (var loPagCredenciales = new gardenix.portalcli.Visual.UserControls.AsistenteConfigCredenciales())
                    using (new gardenix.portalcli.Visual.UserControls.AsistenteConfigIdDespacho())
                    using (new gardenix.portalcli.Visual.UserControls.AsistenteConfigInicio())
                    {
                        Assert.NotNull(loCredenciales._Aceptar.Image);
                        Assert.NotNull(loExportacion._Cancelar.Image);
                        var loUsuario = (brinoria.txtbox.UserControls.ewtxtcodlabel)typeof(gardenix.portalcli.Visual.UserControls.AsistenteConfigCredenciales)
                            .GetField("txtUsuarioSage50", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loPagCredenciales);
                        Assert.Empty(loUsuario._ListaTodosCodigos);
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(System.Threading.ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            Assert.Null(loError);
        }

        /// <summary>
        /// The entries window bound by the add-on (portalcli._BindForm "frmasientos"), whose entry
        /// carries no extension of the add-on: its options menu opens without the advisory-firm
        /// submenu instead of failing. The window is taken unbuilt (its grid lays out its totals
        /// before their columns exist under Mono), holding the entry it is given.
        /// </summary>
        [Fact]
        public void ElMenuDeOpcionesDeUnAsientoSinExtensionDelAddonSeAbreSinMiAsesoria()
        {
            var loEmpresa = brinoria.@global.EW_GLOBAL._Empresa;
            object lcAny = brinoria.@global.EW_GLOBAL._GetVariable("wc_any");
            brinoria.@global.EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            try
            {
                var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
                {
                    var loForm = (brinoria.contabilidad.frmAsientos)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(brinoria.contabilidad.frmAsientos));
                    GC.SuppressFinalize(loForm);
                    typeof(brinoria.formul.FormBase).GetField("_dictBindForm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, new System.Collections.Generic.Dictionary<string, IDisposable>());
                    typeof(brinoria.formul.FormBaseDocumento).GetField("_oDocumento", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, new brinoria.contabilidad.Asientos());
                    using (var loMenu = new brinoria.objetos.ewcontextmenustrip())
                    {
                        new gardenix.portalcli.portalcli()._BindForm("frmasientos", (IFormBase)loForm);
                        // As the options button asks for the menu (frmAsientos.PresentarOpciones).
                        typeof(brinoria.contabilidad.frmAsientos).GetMethod("GetOpcionesInvoke", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { loMenu });
                        return loMenu.Items.Count;
                    }
                });

                Assert.Empty(loResultado.Errores);
                Assert.Equal(0, loResultado.Estado);
            }
            finally
            {
                brinoria.@global.EW_GLOBAL._Empresa = loEmpresa;
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", lcAny);
            }
        }
    }
}
