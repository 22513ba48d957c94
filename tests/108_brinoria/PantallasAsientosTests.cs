using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.interficies;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The accounting entry screens: the collections and payments generators, the duplicate-entry
    /// dialog and the renumbering dialogs, driven as their buttons and events drive them. No SQL
    /// Server here: each statement is captured and cancelled at DB._SQLEXEC_Before. Every screen
    /// is created on its own UI thread, never shown, and disposed.
    /// </summary>
    [Collection("Sesion108")]
    public class PantallasAsientosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, string> _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly string _cDbComunes = DB.DbComunes;
        // Read before wc_usuario is set: the first read of Usuario makes the session's user.
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public PantallasAsientosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            Global("wc_Iva", "IVA");
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // The company's currency is not read yet (its fields would be read from SQL Server).
            Global("wc_moneda", "000");
            EW_GLOBAL._Moneda = null;
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static object Campo(object toObjeto, string tcNombre)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) return loCampo.GetValue(toObjeto);
            }
            throw new MissingMemberException(toObjeto.GetType().Name, tcNombre);
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                MethodInfo loMetodo = loTipo.GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loMetodo != null)
                {
                    try { return loMetodo.Invoke(toObjeto, taArgs); }
                    catch (TargetInvocationException loEx) { throw loEx.InnerException; }
                }
            }
            throw new MissingMethodException(toObjeto.GetType().Name, tcMetodo);
        }

        /// <summary>A line of the account as its search fills it (the account is checked against the database there).</summary>
        private static AsientosPrevisionesGeneradorLinea Linea(AsientosPrevisionesGeneradorLinea toLinea, string tcCuenta)
        {
            for (Type loTipo = toLinea.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField("_cCuenta", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) loCampo.SetValue(toLinea, tcCuenta);
            }
            toLinea._Entrega = 0m;
            return toLinea;
        }

        // Generate on the payments or collections screen whose only line is a forecast with an
        // account and a zero amount: the blank line is taken out before generating, the first one
        // too (frmAsientosPagos/frmAsientosCobros btDocAceptar1_Click).
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Generar_QuitaLaPrimeraLineaSinImporte(bool tlCobros)
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                AsientosPrevisionesGenerador loGenerador;
                using (var loForm = tlCobros ? (brinoria.formul.FormBase)new frmAsientosCobros() : new frmAsientosPagos())
                {
                    if (tlCobros)
                    {
                        loGenerador = new AsientosCobrosGenerador();
                        ((frmAsientosCobros)loForm)._GeneradorCobros = (AsientosCobrosGenerador)loGenerador;
                        loGenerador._Detalle.Add(Linea(new AsientosCobrosGeneradorLinea(loGenerador), "43000001"));
                    }
                    else
                    {
                        loGenerador = new AsientosPagosGenerador();
                        ((frmAsientosPagos)loForm)._GeneradorPagos = (AsientosPagosGenerador)loGenerador;
                        loGenerador._Detalle.Add(Linea(new AsientosPagosGeneradorLinea(loGenerador), "40000001"));
                    }
                    Llamar(loForm, "btDocAceptar1_Click", loForm, EventArgs.Empty);
                }
                return loGenerador._Detalle.Count;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(0, loResultado.Estado);
        }

        // The collections screen handed one generator and then another, then none: nothing
        // throws, and the generators it let go no longer send their messages to it
        // (frmAsientosCobros._GeneradorCobros).
        [Fact]
        public void Cobros_GeneradorSustituido_YaNoAvisaALaPantalla()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loPrimero = new AsientosCobrosGenerador();
                var loSegundo = new AsientosCobrosGenerador();
                using (var loForm = new frmAsientosCobros())
                {
                    loForm._GeneradorCobros = loPrimero;
                    loForm._GeneradorCobros = loSegundo;
                    loForm._GeneradorCobros = null;
                }
                int lnManejadores = 0;
                foreach (var loGenerador in new[] { loPrimero, loSegundo })
                {
                    var loEvento = (PropertyChangedEventHandler)Campo(loGenerador, "PropertyChanged");
                    lnManejadores += loEvento == null ? 0 : loEvento.GetInvocationList().Length;
                }
                return lnManejadores;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(0, loResultado.Estado);
        }

        // The duplicate-entry dialog: the entry browser opened twice keeps one set of column
        // titles; a source number typed as text is left like an empty field; and the date checked
        // on Accept is the one the copy takes (frmAsientosDuplicar).
        [Fact]
        public void Duplicar_BuscadorDosVeces_MismosTitulos()
        {
            // No currency of the company: the entry to copy takes none (Asientos._Divisa).
            Global("wc_moneda", "");
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                using (var loForm = new frmAsientosDuplicar())
                {
                    loForm._AsientoDuplicar = new AsientosDuplicar();
                    var loTexto = (brinoria.txtbox.UserControls.txtAsiento)Campo(loForm, "txtAsientoOrigen");
                    // The field's own titles, as it hands them to its browser once created (ewtxtcodlabel._Definir_Browser).
                    loTexto._btBrowser._Titulos_Campos = loTexto._Browser_Titulos_Campos;
                    object[] laArgs = { true };
                    Llamar(loForm, "_btBrowser__Click_Before", laArgs);
                    string lcPrimera = loTexto._btBrowser._Titulos_Campos;
                    Llamar(loForm, "_btBrowser__Click_Before", laArgs);
                    return Tuple.Create(lcPrimera, loTexto._btBrowser._Titulos_Campos);
                }
            });

            Assert.Empty(loResultado.Errores);
            var loTitulos = (Tuple<string, string>)loResultado.Estado;
            Assert.Equal(loTitulos.Item1, loTitulos.Item2);
        }

        [Fact]
        public void Duplicar_AsientoOrigenNoNumerico_NoRompeLaPantalla()
        {
            // No currency of the company: the entry to copy takes none (Asientos._Divisa).
            Global("wc_moneda", "");
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                using (var loForm = new frmAsientosDuplicar())
                {
                    loForm._AsientoDuplicar = new AsientosDuplicar();
                    var loTexto = (brinoria.txtbox.UserControls.txtAsiento)Campo(loForm, "txtAsientoOrigen");
                    loTexto._GetTextBox().Text = "12a";
                    Llamar(loForm, "txtAsientoOrigen_Leave", loTexto, EventArgs.Empty);
                    return ((IAsientos)Campo(loForm._AsientoDuplicar, "_oAsiento"))._Numero;
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(0, loResultado.Estado);
        }

        [Fact]
        public void Duplicar_AceptarConLaFechaEnElCampo_LaCopiaTomaEsaFecha()
        {
            // No currency of the company: the entry to copy takes none (Asientos._Divisa).
            Global("wc_moneda", "");
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                using (var loForm = new frmAsientosDuplicar())
                {
                    loForm._AsientoDuplicar = new AsientosDuplicar { _Fecha = new DateTime(2024, 1, 10) };
                    ((IAsientos)Campo(loForm._AsientoDuplicar, "_oAsiento"))._Numero = 5;
                    ((brinoria.objetos.ewdate)Campo(loForm, "ewFechaDestino")).Value = new DateTime(2024, 3, 15, 9, 30, 0);
                    Llamar(loForm, "btDocAceptar1_Click", loForm, EventArgs.Empty);
                    return loForm._AsientoDuplicar._Fecha;
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new DateTime(2024, 3, 15), loResultado.Estado);
        }

        // The withholding dialog with the base still at zero and the link ticked: a withholding
        // of 150 at 15% typed in gives its base, 1000 (frmAsientosRetencion.CalcularBase).
        [Fact]
        public void Retencion_ImporteConLaBaseACero_CalculaLaBase()
        {
            // No currency of the company: the entry takes none (Asientos._Divisa).
            Global("wc_moneda", "");
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
                var loLinea = new LineaRetencionSoportada(loAsiento);
                loLinea._DatosRetencion._PorcenRetencion = 15m;
                using (var loForm = new frmAsientosRetencionSoportada())
                {
                    loForm._AsientoLineaBind = loLinea;
                    loForm.ewchkRelacion.Checked = true;
                    ((System.Windows.Forms.NumericUpDown)Campo(loForm, "ewnumericupdownBase")).Value = 0m;
                    ((System.Windows.Forms.NumericUpDown)Campo(loForm, "ewnumericupdownRetencion")).Value = 150m;
                    Llamar(loForm, "ewnumericupdownRetencion_Leave", loForm, EventArgs.Empty);
                }
                return loLinea._DatosRetencion._Base;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(1000m, loResultado.Estado);
        }

        /// <summary>An input withholding line of the entry.</summary>
        private class LineaRetencionSoportada : AsientosLinea
        {
            public LineaRetencionSoportada(Asientos toAsiento) : base(toAsiento)
            {
                _eTipoLinea = eTipoCuenta.RetencionSoportada;
                _Linea = 1;
                _llEsRetencion = true;
            }
        }

        // A renumbering whose process throws in the background work: the screen reports that it
        // could not renumber and closes with OK instead of rethrowing on the UI thread
        // (frmRenumeracionAsientos, frmRenumeracionIvaSoportado _RunWorkerCompleted).
        [Theory]
        [InlineData(typeof(frmRenumeracionAsientos))]
        [InlineData(typeof(frmRenumeracionIvaSoportado))]
        public void Renumeracion_ProcesoQueFalla_NoRompeLaPantalla(Type toPantalla)
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                using (var loForm = (System.Windows.Forms.Form)Activator.CreateInstance(toPantalla))
                {
                    Llamar(loForm, "_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("caída del proceso"), false));
                    return loForm.DialogResult;
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(System.Windows.Forms.DialogResult.OK, loResultado.Estado);
        }
    }
}
