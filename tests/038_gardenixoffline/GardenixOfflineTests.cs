using System;
using System.IO;
using System.Reflection;
using System.Threading;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Xunit;

namespace Tests.GardenixOffline
{
    /// <summary>
    /// The offline add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.offline.dll and creates gardenix.offline.offline.
    /// </summary>
    public class GardenixOfflineLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t038_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixOfflineLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.offline.offline).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.offline.dll"));
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private static IModulo CargarNuevoAddon(AddonsManager toManager, string tcPathLibrerias, string tcLibreria, string tcClase, out string tcError)
        {
            Assembly loCore = typeof(AddonsManager).Assembly;
            Type ltData = loCore.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, tcPathLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, tcLibreria);
            ltData.GetProperty("LibreriaModulo").SetValue(loData, tcLibreria);
            ltData.GetProperty("Clase").SetValue(loData, tcClase);
            ltData.GetProperty("Nombre").SetValue(loData, "OFFLINE");
            ltData.GetProperty("Nombre2").SetValue(loData, "Comunicaciones offline");
            ltData.GetProperty("NombreConex").SetValue(loData, "OFFLINE");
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
        public void ElGestorDeAddons_CreaLaClaseOfflineDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, "gardenix.offline", "offline", out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.offline.offline", loModulo.GetType().FullName);
            Assert.Equal("OFFLINE", loModulo._Nombre);
            Assert.Same(loModulo, loManager.GetAddons()["OFFLINE"]);
        }

        [Fact]
        public void SinLaLibreriaEnLaCarpeta_ElAddonNoSeCargaYLoDice()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, Path.GetDirectoryName(_cLibrerias), "gardenix.offline", "offline", out string lcError);

            Assert.Null(loModulo);
            Assert.Contains("Librería no encontrada", lcError);
            Assert.Empty(loManager.GetAddons());
        }
    }

    /// <summary>The add-on's entry class hands each screen and document of the core its offline extension.</summary>
    public class GardenixOfflineExtensionesTests
    {
        public GardenixOfflineExtensionesTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.offline.RegisterTypesAddon().RegisterTypes();
        }

        [Fact]
        public void CadaDocumentoRecibeSuExtension()
        {
            var loOffline = new gardenix.offline.offline();

            Assert.IsType<gardenix.offline.Negocio.Documentos.ExtensionDocPresuVenta>(loOffline._Extension(" PresupuestoVenta "));
            Assert.Null(loOffline._Extension("clientes"));
        }

        [Fact]
        public void LaFichaDeGruposDeEmpresaRecibeLaPestanaOffline()
        {
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_Grupo", "G1");
            var loOffline = new gardenix.offline.offline();

            Assert.IsType<gardenix.offline.Negocio.Mantes.ManteExtGruposEmpoffline>(loOffline._ExtensionManteTRel("GrupoEmp", null, 0));
            Assert.Null(loOffline._ExtensionManteTRel("clientes", null, 0));
        }

        [Fact]
        public void UnMantenimientoRecibeSuExtension()
        {
            var loOffline = new gardenix.offline.offline();

            Assert.IsType<gardenix.offline.Negocio.Mantes.ManteExtCaracteristicas>(loOffline._Extension("CARAC", null));
        }
    }

    /// <summary>
    /// A maintenance screen's offline extension: after the record loads it asks the control table
    /// whether the record belongs to the other site and keeps the screen read-only if so.
    /// </summary>
    public class GardenixOfflineSoloLecturaTests
    {
        /// <summary>The control-table queries of the extension, answered here instead of by SQL Server.</summary>
        private class ControlDePrueba : brinoria.ewbase.DataAccess.BaseDA, gardenix.offline.DataAccess.IManteExtGenericoDA
        {
            public bool SoloLectura;
            public string Tabla;
            public System.Collections.Generic.List<string> IdTabrel;
            public System.Collections.Generic.Dictionary<string, string> Claves;
            public bool? EsCentral;

            public bool IsSoloLectura(System.Collections.Generic.List<string> toIdTabrel, string tcTablaCtrl, System.Collections.Generic.Dictionary<string, string> toDiccionarioClaves, bool bEsCentral)
            {
                IdTabrel = toIdTabrel; Tabla = tcTablaCtrl; Claves = toDiccionarioClaves; EsCentral = bEsCentral;
                return SoloLectura;
            }

            public bool IsControlBorrado(System.Collections.Generic.List<string> toIdTabrel, string tcTablaCtrl, System.Collections.Generic.Dictionary<string, string> toDiccionarioClaves, bool bEsCentral) => false;
            public bool DeleteFromSucurArt(string codigo) => throw new NotSupportedException();
            public bool DeleteFromSucurAlm(string codigo) => throw new NotSupportedException();
            public bool DeleteFromSucurLet(string codigo) => throw new NotSupportedException();
            public bool DeleteFromSucurCaja(string codigo) => throw new NotSupportedException();
            public bool ExisteEnSucurAlm(string codigo) => throw new NotSupportedException();
            public bool ExisteEnSucurLet(string codigo) => throw new NotSupportedException();
            public bool ExisteEnSucurCaja(string codigo) => throw new NotSupportedException();
        }

        public GardenixOfflineSoloLecturaTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.offline.RegisterTypesAddon().RegisterTypes();
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
        }

        private static gardenix.offline.Negocio.Mantes.ManteExtCaracteristicas Extension(ControlDePrueba toControl, TipoExecute teCuando)
        {
            var loCaracteristica = new brinoria.articulo.Caracteristica("C1");
            return new gardenix.offline.Negocio.Mantes.ManteExtCaracteristicas(loCaracteristica, toControl) { _eBeforeAfter = teCuando };
        }

        [Fact]
        public void TrasCargar_UnRegistroDeLaOtraSedeQuedaDeSoloLectura()
        {
            var loControl = new ControlDePrueba { SoloLectura = true };
            var loExtension = Extension(loControl, TipoExecute.After);

            Assert.True(loExtension._Load());

            Assert.True(loExtension._Validar_Solo_Lectura());
            Assert.Equal("CTRL_CARAC", loControl.Tabla);
            Assert.Equal(new[] { "12" }, loControl.IdTabrel);
            Assert.Equal("'C1'", loControl.Claves["codigo"].Trim());
            // Without SQL Server the OFFLINE variables read empty: the site counts as a branch.
            Assert.False(loControl.EsCentral);
        }

        [Fact]
        public void CadaCargaVuelveAPreguntar_YAntesDeCargarNoSeConsulta()
        {
            var loControl = new ControlDePrueba { SoloLectura = true };
            var loExtension = Extension(loControl, TipoExecute.After);
            loExtension._Load();

            loControl.SoloLectura = false;
            loExtension._Load();
            Assert.False(loExtension._Validar_Solo_Lectura());

            var loAntes = new ControlDePrueba { SoloLectura = true };
            var loExtensionAntes = Extension(loAntes, TipoExecute.Before);
            loExtensionAntes._Load();
            Assert.False(loExtensionAntes._Validar_Solo_Lectura());
            Assert.Null(loAntes.Tabla);
        }
    }

    /// <summary>The send and receive schedule panel of the communications configuration, under Xvfb.</summary>
    public class GardenixOfflinePantallasTests
    {
        private static Exception EnHiloUI(Action toAccion)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toAccion(); }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            return loError;
        }

        [Fact]
        public void EnUnaSucursal_ElPanelDePeriodicidadOcultaLoQueSoloConfiguraLaCentral()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.offline.RegisterTypesAddon().RegisterTypes();
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new System.Windows.Forms.Form())
                using (var loPanel = new gardenix.offline.Visual.UserControls.ConfiguracionPeriodicidadEnvioRecepcionUC())
                {
                    loForm.Controls.Add(loPanel);
                    loForm.Show();
                    System.Windows.Forms.Application.DoEvents();
                    // Without SQL Server TIPOOFFLINE reads empty, which is not "CENTRAL": branch mode.
                    Assert.True(loPanel.Visible);
                    Assert.False(loPanel.Controls.Find("gridSucursales", true)[0].Visible);
                    Assert.False(loPanel.Controls.Find("chkRecalculoStock", true)[0].Visible);
                    loForm.Close();
                }
            });
            Assert.Null(loError);
        }
    
        [Fact]
        public void LaConexion_ConOneDriveSeBloqueanLosDatosDelFtpYConFtpSeDesbloquean()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new System.Windows.Forms.Form())
                using (var loConexion = new gardenix.offline.Visual.UserControls.FtpConfigUC())
                {
                    loForm.Controls.Add(loConexion);
                    loForm.Show();
                    System.Windows.Forms.Application.DoEvents();
                    var loFtp = (System.Windows.Forms.RadioButton)loConexion.Controls.Find("ewradiobutton1", true)[0];
                    var loOneDrive = (System.Windows.Forms.RadioButton)loConexion.Controls.Find("ewradiobutton2", true)[0];
                    var loServidor = (System.Windows.Forms.TextBoxBase)loConexion.Controls.Find("txtServidor", true)[0];

                    loOneDrive.Checked = true;
                    Assert.True(loServidor.ReadOnly);

                    loFtp.Checked = true;
                    Assert.False(loServidor.ReadOnly);
                    loForm.Close();
                }
            });
            Assert.Null(loError);
        }
    }

    /// <summary>
    /// Deleting a record on a maintenance screen: the offline extension queues the deletion in
    /// OFFLINE!DELETENET for the other sites when the record has a control row, and removes the
    /// control row.
    /// </summary>
    public class GardenixOfflineBorradosTests : IDisposable
    {
        /// <summary>The OFFLINE database of the configuration, answered here instead of by SQL Server.</summary>
        private class ConfiguracionDePrueba : brinoria.ewbase.DataAccess.BaseDA, gardenix.offline.DataAccess.IOfflineConfigDA
        {
            public bool HayFilaDeControl;
            public System.Collections.Generic.Dictionary<string, string> ClavesRevisadas;
            public System.Collections.Generic.List<string> Borrados = new System.Collections.Generic.List<string>();
            public System.Collections.Generic.List<string> ControlesQuitados = new System.Collections.Generic.List<string>();

            public string GetValorVariable(gardenix.offline.DataAccess.Repository.EnumVariables variable, int idConf = 0) => "";
            public bool CondicionControlMantenimiento(int idTabRel) => idTabRel == 12;
            public bool RevisarTablaControl(string tcTablaCtrl, System.Collections.Generic.Dictionary<string, string> toDiccionarioClaves)
            {
                ClavesRevisadas = toDiccionarioClaves;
                return HayFilaDeControl && tcTablaCtrl == "CTRL_CARAC";
            }
            public int GetNewOrdenDeleteNet(string claveTab) => 7;
            public gardenix.offline.DataAccess.Model.deletenet InsertDeleteNet(string id, string claveTab, string baseDatos, string tabla, int tipo, int orden, string ejercicio, string where, string checksun)
            {
                Borrados.Add(claveTab + "|" + baseDatos + "!" + tabla + "|" + tipo + "|" + orden + "|" + ejercicio + "|" + where.Trim());
                return new gardenix.offline.DataAccess.Model.deletenet();
            }
            public bool DeleteTablaControlManten(string tabla, string valorCodigo, string campoCodigo = "codigo", string ejercicio = "", string campo3 = "", string valor3 = "")
            {
                ControlesQuitados.Add(tabla + "|" + campoCodigo + "=" + valorCodigo + "|" + ejercicio);
                return true;
            }

            public void InsertOrUpdateVariable(gardenix.offline.DataAccess.Repository.EnumVariables variable, string valor, string tipo, int idconf = 0) => throw new NotSupportedException();
            public bool ComprobarConfigCentralSucursal() => throw new NotSupportedException();
            public bool ComprobarSiCentralSucursal(string lcCentralSucursal) => throw new NotSupportedException();
            public System.Data.DataTable GetVariablesPorCodigoONombre() => throw new NotSupportedException();
            public bool CondicionControlDocumentos(System.Collections.Generic.List<string> lisTabrels) => throw new NotSupportedException();
            public bool CondicionPrioridadDocumentos(System.Collections.Generic.List<string> lisTabrels) => throw new NotSupportedException();
            public System.Data.DataTable GetRegistrosTablaControl(string tcTabla, string tcEmpresa, string tcNumero, string tcCampo3, string tcValor3, bool seleccionarIdTabrel = false) => throw new NotSupportedException();
            public System.Data.DataTable GetRegistrosTablaControl(string tcTabla, System.Collections.Generic.Dictionary<string, string> toDiccionarioClaves, bool seleccionarIdTabrel = false) => throw new NotSupportedException();
            public bool RevisarTablaControl(string tcTablaCtrl, System.Collections.Generic.Dictionary<string, object> toDiccionarioClaves) => HayFilaDeControl;
            public System.Data.DataTable Find(string tcTablaCtrl, System.Collections.Generic.Dictionary<string, object> toDiccionarioClaves) => throw new NotSupportedException();
            public bool InsertTablaControl(string tcTablaCtrl, System.Collections.Generic.Dictionary<string, object> toDiccionarioDatos) => throw new NotSupportedException();
            public bool DeleteTablaControlManten(string tabla, System.Collections.Generic.List<gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro> listaCamposFiltro)
            {
                ControlesQuitados.Add(tabla + "|" + listaCamposFiltro.Count);
                return true;
            }
            public bool DeleteTablaControlManten(string tabla, System.Collections.Generic.Dictionary<string, object> toDiccionarioClaves) => throw new NotSupportedException();
            public System.Data.DataTable GetOriginals(string bd, string table, string keys, string cWhere) => throw new NotSupportedException();
            public System.Collections.Generic.List<string> ObtenerAlmacenesSucursal(string tcSucursal) => throw new NotSupportedException();
            public System.Collections.Generic.List<string> ObtenerSeriesSucursal(string tcSucursal) => throw new NotSupportedException();
            public System.Collections.Generic.List<string> ObtenerCajasSucursal(string tcSucursal) => throw new NotSupportedException();
            public string ConstruirFiltroAlmacen(string tcFiltrePrincipal, string lcSucursal, System.Collections.Generic.List<string> listAlmacenesSucursal, string lcTabla) => throw new NotSupportedException();
            public string ConstruirFiltroLetra(string tcFiltrePrincipal, string lcSucursal, System.Collections.Generic.List<string> listLetrasSucursal) => throw new NotSupportedException();
            public string ConstruirFiltroCaja(string tcFiltrePrincipal, string lcSucursal, System.Collections.Generic.List<string> listCajasSucursal) => throw new NotSupportedException();
            public void ActualizarTablaActRiesgo(string tcEmpresa, string tcCliente) => throw new NotSupportedException();
            public void GuardarConfigSMTP(string tcConfig) => throw new NotSupportedException();
            public string ObtenerConfigSMTP() => throw new NotSupportedException();
            public void GuardarTipoConexion(string tipoConexion) => throw new NotSupportedException();
            public string ObtenerTipoConexion() => throw new NotSupportedException();
            public void Dispose() { }
        }

        private readonly ConfiguracionDePrueba _oConfiguracion = new ConfiguracionDePrueba();

        public GardenixOfflineBorradosTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.offline.RegisterTypesAddon().RegisterTypes();
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            brinoria.global.DependencyInjection.DependencyInjector.Instance.InjectStub(new gardenix.offline.Negocio.Clases.OfflineConfig(_oConfiguracion));
        }

        public void Dispose()
        {
            // Back to the configuration the add-on builds over the OFFLINE database.
            brinoria.global.DependencyInjection.DependencyInjector.Instance.Register<gardenix.offline.Negocio.Clases.OfflineConfig>(
                new Unity.Injection.InjectionConstructor());
        }

        private static gardenix.offline.Negocio.Mantes.ManteExtCaracteristicas Extension(brinoria.ewbase.ewMante._EstadosMantenimiento teEstado)
        {
            var loCaracteristica = new brinoria.articulo.Caracteristica("C1") { _Estado = teEstado };
            return new gardenix.offline.Negocio.Mantes.ManteExtCaracteristicas(loCaracteristica, new gardenix.offline.DataAccess.ManteExtGenericoDA()) { _eBeforeAfter = TipoExecute.Before };
        }

        [Fact]
        public void AlBorrarUnRegistroConFilaDeControl_SeEncolaSuBorradoYSeQuitaLaFila()
        {
            _oConfiguracion.HayFilaDeControl = true;
            var loExtension = Extension(brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro);

            Assert.True(loExtension._Delete());

            Assert.Equal("C1", _oConfiguracion.ClavesRevisadas["codigo"]);
            Assert.Equal("2024", _oConfiguracion.ClavesRevisadas["ejercicio"]);
            var loBorrado = Assert.Single(_oConfiguracion.Borrados);
            Assert.StartsWith("ARTICULO|", loBorrado);
            Assert.EndsWith("|1|7|2024|where codigo = 'C1'", loBorrado);
            Assert.Equal(new[] { "CTRL_CARAC|codigo=C1|2024" }, _oConfiguracion.ControlesQuitados);
        }

        [Fact]
        public void SinFilaDeControl_NoSeEncolaNada_YUnRegistroNuevoNiSeMira()
        {
            var loExtension = Extension(brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro);
            Assert.True(loExtension._Delete());
            Assert.Empty(_oConfiguracion.Borrados);
            Assert.Single(_oConfiguracion.ControlesQuitados);

            _oConfiguracion.ControlesQuitados.Clear();
            _oConfiguracion.ClavesRevisadas = null;
            var loNuevo = Extension(brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo);
            Assert.True(loNuevo._Delete());
            Assert.Null(_oConfiguracion.ClavesRevisadas);
            Assert.Empty(_oConfiguracion.ControlesQuitados);
        }

        [Fact]
        public void UnaReposicionOUnRetiroSinCamposDeCondicion_NoBorraTodasLasFilas()
        {
            _oConfiguracion.HayFilaDeControl = true;
            var loRegistro = new System.Collections.Generic.Dictionary<string, object> { ["importe"] = 12.5m };

            Assert.True(new gardenix.offline.Negocio.Mantes.ManteExtReposiciones()._Delete(new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> { loRegistro }));
            Assert.True(new gardenix.offline.Negocio.Mantes.ManteExtRetiros()._Delete(new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> { loRegistro }));

            Assert.Empty(_oConfiguracion.Borrados);
            Assert.Empty(_oConfiguracion.ControlesQuitados);
        }

        /// <summary>The lots and serial numbers stored for a line, answered here instead of by SQL Server.</summary>
        private class LotesYSeriesDePrueba : brinoria.ewbase.DataAccess.BaseDA, gardenix.offline.DataAccess.IExtensionDocLineaDA
        {
            public string[] Lotes = { }, Series = { };

            private static System.Data.DataTable Tabla(string tcColumna, string[] taValores)
            {
                var loTabla = new System.Data.DataTable();
                loTabla.Columns.Add(tcColumna);
                foreach (string lcValor in taValores) loTabla.Rows.Add(lcValor);
                return loTabla;
            }

            public System.Data.DataTable GetLotes(string ejercicio, string empresa, string numero, string codigo, int lineaReal, gardenix.offline.DataAccess.Documento documento) => Tabla("lote", Lotes);
            public System.Data.DataTable GetSeries(string ejercicio, string empresa, string numero, string codigo, int lineaReal, gardenix.offline.DataAccess.Documento documento) => Tabla("serie", Series);
            public System.Data.DataTable GetLotesCabecera(string ejercicio, string empresa, string numero, gardenix.offline.DataAccess.Documento documento) => throw new NotSupportedException();
            public System.Data.DataTable GetSeriesCabecera(string empresa, string numero, gardenix.offline.DataAccess.Documento documento) => throw new NotSupportedException();
        }

        /// <summary>A delivery note line of an article that uses both lots and serial numbers.</summary>
        private class LineaConLotesYSeries : brinoria.docventatpv.obveVanLinTPV
        {
            public override bool _UsaLotes => true;
            public override bool _UsaSeries => true;
        }

        [Fact]
        public void AlGuardarDosVecesUnaLineaConLotesYSeries_SeEncolaSoloElLoteQuitado()
        {
            var loLotesYSeries = new LotesYSeriesDePrueba { Lotes = new[] { "L1" }, Series = new[] { "S1" } };
            brinoria.global.DependencyInjection.DependencyInjector.Instance.InjectStub<gardenix.offline.DataAccess.IExtensionDocLineaDA>(loLotesYSeries);
            try
            {
                var loAlbaran = new gardenix.offline.Negocio.Documentos.ExtensionDocAlbVenta(null);
                typeof(gardenix.offline.Negocio.Documentos.ExtensionDocAlbVenta).GetField("_ControlBorrados", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(loAlbaran, true);
                var loLinea = new gardenix.offline.Negocio.Documentos.ExtensionDocAlbVentaLinea { _Parent = loAlbaran, _LineaDocumento = new LineaConLotesYSeries(), _eBeforeAfter = TipoExecute.After };
                loLinea._Save();

                // The user takes lot L1 off the line and keeps serial S1; the next save compares.
                loLotesYSeries.Lotes = new string[0];
                loLinea._eBeforeAfter = TipoExecute.Before;
                loLinea._Save();

                var loBorrado = Assert.Single(_oConfiguracion.Borrados);
                Assert.StartsWith("C_ALBVEN|LOTES!LTALBVE|", loBorrado);
                Assert.EndsWith("and lote = 'L1'", loBorrado);
            }
            finally
            {
                brinoria.global.DependencyInjection.DependencyInjector.Instance.Register<gardenix.offline.DataAccess.IExtensionDocLineaDA, gardenix.offline.DataAccess.ExtensionDocLineaDA>();
            }
        }

        // Two offers taken off an article: each offer's CTRL_OFER row is removed by its own key
        // columns and year alone (three columns and the year).
        [Fact]
        public void AlQuitarDosOfertasDeUnArticulo_CadaFilaDeControlSeQuitaConSuFiltro()
        {
            object loLotesConfig = brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig");
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new brinoria.global.LotesConfig());
            try
            {
                var loOfertas = new System.Data.DataTable();
                loOfertas.Columns.Add("articulo");
                loOfertas.Columns.Add("cliente");
                loOfertas.Columns.Add("linea", typeof(int));
                loOfertas.Rows.Add("ART1", "CLI1", 1);
                loOfertas.Rows.Add("ART1", "CLI2", 2);
                var loArticulo = new brinoria.articulo.Articulo { _Codigo = "ART1" };
                var loCampos = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                // The article's offers as the user left them: none.
                typeof(brinoria.articulo.Articulo).GetField("_oOfertas", loCampos).SetValue(loArticulo, new brinoria.articulo.Articulo.Ofertas(loArticulo));
                var loConf = new gardenix.offline.Negocio.Clases.ConfManteArticulos(loArticulo);
                ((System.Collections.Generic.Dictionary<string, System.Data.DataTable>)typeof(gardenix.offline.Negocio.Clases.ConfManteArticulos)
                    .GetField("originales", loCampos).GetValue(loConf)).Add("OFERTAS", loOfertas);
                typeof(gardenix.offline.Negocio.Clases.ConfManteArticulos).GetField("_ControlBorrados", loCampos).SetValue(loConf, true);

                loConf.ComprobacionesEliminacionDetalles();

                Assert.Equal(new[] { "CTRL_OFER|4", "CTRL_OFER|4" }, _oConfiguracion.ControlesQuitados);
            }
            finally
            {
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", loLotesConfig);
            }
        }
    }
}
