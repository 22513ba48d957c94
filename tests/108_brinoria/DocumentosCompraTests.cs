using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using brinoria.articulo;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docscompra.Forms;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Purchase documents: the add-ons' verdicts on their lines and saves, placing lines, the
    /// additional expenses and the line's article. No SQL Server here: each statement is captured
    /// and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class DocumentosCompraTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly string _cComunes = DB.DbComunes;

        public DocumentosCompraTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wo_lotesconfig", new LotesConfig());
            DB.DbComunes = "COMU0001";
            // A company left by an earlier class may have no TPV settings, which the sales
            // document's constructor reads; Dispose puts it back.
            EW_GLOBAL._Empresa = null;
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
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
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                MethodInfo loMetodo = loTipo.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == tcMetodo && m.GetParameters().Length == taArgs.Length);
                if (loMetodo != null)
                {
                    try { return loMetodo.Invoke(toObjeto, taArgs); }
                    catch (TargetInvocationException loEx) { throw loEx.InnerException; }
                }
            }
            throw new MissingMethodException(toObjeto.GetType().Name, tcMetodo);
        }

        private static object Leer(object toObjeto, string tcCampo)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcCampo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) return loCampo.GetValue(toObjeto);
            }
            throw new MissingMemberException(toObjeto.GetType().Name, tcCampo);
        }

        private static void Poner(object toObjeto, string tcCampo, object toValor)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcCampo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) { loCampo.SetValue(toObjeto, toValor); return; }
            }
            throw new MissingMemberException(toObjeto.GetType().Name, tcCampo);
        }

        #region Add-ons that answer with a fixed verdict

        /// <summary>An add-on of a purchase document whose line extension answers <c>_lVeredicto</c>.</summary>
        private class AddonCompra : _ExtensionDocCompraDocumento
        {
            public bool _lVeredicto = true;
            public bool _lSoloLecturaAntes;

            public override IExtensionDocsDocumentoLinea _Get_Linea_Ext(IDocumentLinea toLiniaDoc)
            {
                return new LineaAddonCompra { _lVeredicto = _lVeredicto };
            }

            public override bool _Save(bool tbForzarGuardarLineas = false) { return _lVeredicto; }

            public override bool _Validar_Solo_Lectura() { return _lSoloLecturaAntes && _eBeforeAfter == TipoExecute.Before; }

            public override bool _IsTraspasable() { return true; }

            public override bool _LineaToDocumento(IExtensionDocsDocumento toExtensionDestino, dynamic toLineaOrigen, dynamic toLineaDestino, bool tlVisualLayer = true) { return _lVeredicto; }
        }

        private class LineaAddonCompra : _ExtensionDocCompraDocumentoLinea
        {
            public bool _lVeredicto = true;

            public override bool _Validar_Articulo(Articulo toArticulo, ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcAgrupacion, ref decimal tnUnidAgrup) { return _lVeredicto; }

            public override bool _Save() { return _lVeredicto; }
        }

        private class AddonVenta : _ExtensionDocVentaDocumento
        {
            public bool _lVeredicto = true;

            public override IExtensionDocsDocumentoLinea _Get_Linea_Ext(IDocumentLinea toLiniaDoc)
            {
                return new LineaAddonVenta { _lVeredicto = _lVeredicto };
            }
        }

        private class LineaAddonVenta : _ExtensionDocVentaDocumentoLinea
        {
            public bool _lVeredicto = true;

            public override bool _Validar_Articulo(Articulo toArticulo, ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcAgrupacion, ref decimal tnUnidAgrup) { return _lVeredicto; }
        }

        /// <summary>A purchase deposit numbered 7 whose first add-on rejects and second accepts.</summary>
        private static ewDocCompraDEPOSITO DepositoConAddons(bool tlPrimero, bool tlSegundo)
        {
            var loDocumento = new ewDocCompraDEPOSITO();
            loDocumento._Numero = "7";
            loDocumento._Addons.Add("A", new AddonCompra { _lVeredicto = tlPrimero });
            loDocumento._Addons.Add("B", new AddonCompra { _lVeredicto = tlSegundo });
            return loDocumento;
        }

        #endregion

        // Two add-ons on a purchase line, the first rejecting the article and the second accepting
        // it: the article is rejected, on a purchase line and on a sales line alike.
        [Fact]
        public void Addons_UnaNegativaAlArticuloSeMantiene()
        {
            var loLinea = new DocsCompra.ewDocCompraLin(DepositoConAddons(false, true));
            object[] laArgs = { TipoExecute.Before, null, 1m, 0m, 0m, false };
            Assert.False((bool)Llamar(loLinea, "_Addons_Validar_Articulo", laArgs));

            var loPresupuesto = new obveVanPRESUP { _Empresa = "01", _Numero = "1" };
            loPresupuesto._Addons.Add("A", new AddonVenta { _lVeredicto = false });
            loPresupuesto._Addons.Add("B", new AddonVenta { _lVeredicto = true });
            var loLineaVenta = new obveVanLinPRESUP(loPresupuesto);
            object[] laArgsVenta = { TipoExecute.Before, null, 1m, 0m, 0m, false, "", 0m };
            Assert.False((bool)Llamar(loLineaVenta, "_Addons_Validar_Articulo", laArgsVenta));
        }

        // Two add-ons, the first refusing to save and the second accepting: a purchase line is not
        // written, and the document's own add-on check refuses the save as well.
        [Fact]
        public void Addons_UnaNegativaAGuardarSeMantiene()
        {
            var loDocumento = DepositoConAddons(false, true);

            Assert.False(new DocsCompra.ewDocCompraLin(loDocumento)._Save(true));
            Assert.DoesNotContain(_lstSql, s => s.StartsWith("INSERT INTO [2024AB].dbo.D_DEPCOM"));
            Assert.False((bool)Llamar(loDocumento, "_Addons_Save", TipoExecute.Before));
        }

        // Moving a line to another document where the first add-on fails and the second succeeds:
        // the transfer reports the failure.
        [Fact]
        public void Addons_TraspasoDeLineaConUnFalloLoDevuelve()
        {
            var loOrigen = DepositoConAddons(false, true);
            var loDestino = DepositoConAddons(true, true);

            bool llRes = (bool)Llamar(loOrigen, "_Addons_LineaToDocumento", loDestino, new DocsCompra.ewDocCompraLin(loOrigen), new DocsCompra.ewDocCompraLin(loDestino));

            Assert.False(llRes);
        }

        // An add-on that declares the document read-only in its Before phase makes it read-only.
        [Fact]
        public void Addons_SoloLecturaEnBeforeDejaElDocumentoDeSoloLectura()
        {
            var loDocumento = new ewDocCompraDEPOSITO();
            loDocumento._Numero = "7";
            loDocumento._Addons.Add("A", new AddonCompra { _lSoloLecturaAntes = true });

            Assert.True(loDocumento._Solo_Lectura);
        }

        // Adding the first line at a given position to an empty document puts it in the document,
        // in a purchase and in a sales document alike.
        [Fact]
        public void Lineas_PrimeraLineaEnPosicionDadaDeUnDocumentoVacio()
        {
            var loDocumento = new ewDocCompraDEPOSITO();
            loDocumento._Numero = "7";
            var loLinea = new ewDocCompraLinDEPOSITO(loDocumento);

            Llamar(loDocumento, "_Insertar_Linea_Posicion", 3, loLinea, true, false);

            Assert.Same(loLinea, loDocumento._Lineas.Single());
            Assert.Equal(3, loLinea._Linea);

            var loPresupuesto = new obveVanPRESUP { _Empresa = "01", _Numero = "1" };
            var loLineaVenta = new obveVanLinPRESUP(loPresupuesto);

            Llamar(loPresupuesto, "_Insertar_Linea_Posicion", 3, loLineaVenta, true, false);

            Assert.Same(loLineaVenta, loPresupuesto._Lineas.Cast<object>().Single());
        }

        // The article given to a purchase line is the one its stock updater works with.
        [Fact]
        public void Linea_ElArticuloAsignadoLlegaAlActualizadorDeStock()
        {
            var loDocumento = new ewDocCompraDEPOSITO();
            loDocumento._Numero = "7";
            var loLinea = new DocsCompra.ewDocCompraLin(loDocumento);
            Articulo loPrevio = loLinea._oArticulo;
            var loArticulo = new Articulo();

            loLinea._oArticulo = loArticulo;

            Assert.NotSame(loPrevio, loArticulo);
            Assert.Same(loArticulo, ((dynamic)Leer(loLinea, "_oUpdatestock"))._oArticulo);
        }

        /// <summary>The expenses of a document: one row per expense, as the form binds them.</summary>
        private static GastosAdicionales Gastos(params object[][] taFilas)
        {
            var loGastos = new GastosAdicionales();
            var ldt = new DataTable();
            ldt.Columns.Add("gasto", typeof(string));
            ldt.Columns.Add("gastocs", typeof(string));
            foreach (string lcColumna in new[] { "importe", "importecs", "importediv", "importedivcs" })
                ldt.Columns.Add(lcColumna, typeof(decimal));
            ldt.Columns.Add("incrementar", typeof(bool));
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            loGastos._Gastos = ldt;
            return loGastos;
        }

        // An expense whose insert fails keeps its pending change, so the next save writes it again.
        [Fact]
        public void Gastos_UnGastoQueNoSeGuardaSeReintenta()
        {
            var loGastos = Gastos(new object[] { "PORTES", "", 10m, 0m, 10m, 0m, false });

            Assert.False(loGastos._Save());
            _lstSql.Clear();
            loGastos._Save();

            Assert.Contains(_lstSql, s => s.StartsWith("Insert Into [2024AB].dbo.GAS_ALB"));
            Assert.Equal(0m, loGastos._Gastos.Rows[0]["importecs"]);
        }

        // Saving with delete on, with two new rows that have no expense: both go, and the save
        // does not read past the end of the rows.
        [Fact]
        public void Gastos_FilasNuevasSinGastoSeQuitanTodas()
        {
            var loGastos = Gastos(new object[] { "", "", 0m, 0m, 0m, 0m, false }, new object[] { "", "", 0m, 0m, 0m, 0m, false });

            Assert.True(loGastos._Save(true));

            Assert.Equal(0, loGastos._Gastos.Rows.Count);
        }

        // Deleting an expense code that no delivery note uses, where the delete itself fails:
        // the deletion is reported as failed.
        [Fact]
        public void GastoAdicional_BorradoFallidoNoSeDaPorHecho()
        {
            var loGasto = new GastoAdicional { _Codigo = "PORTES" };

            Assert.False(loGasto._Delete());
            Assert.Contains(_lstSql, s => s.Contains("Delete  From [2024AB].dbo.GTOS_COM"));
        }

        // The expenses screen closed without an expenses object closes without an error.
        [Fact]
        public void FormGastos_SeCierraSinObjetoDeGastos()
        {
            brinoria.usuario.Usuario loUsuario = brinoria.usuario.Usuario._This;
            try
            {
                sage._50.main_s50.RegisterTypesDependencyInjector();
                // The session's user as the start builds it (SAGESYSTEM is taken without reading its row).
                Global("wc_usuario", "SAGESYSTEM");
                brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
                using (var loForm = new frmGastosAdicionales())
                {
                    Llamar(loForm, "FrmGastosAdicionales_FormClosing", loForm, new System.Windows.Forms.FormClosingEventArgs(System.Windows.Forms.CloseReason.UserClosing, false));
                }
            }
            finally
            {
                brinoria.usuario.Usuario._This = loUsuario;
            }
        }

        // Reloading a document that was loaded from an earlier fiscal year reads that year.
        [Fact]
        public void Documento_RecargaDeEjercicioAnteriorLeeEseEjercicio()
        {
            DB._oAliasDB["2023"] = "[2023AB].dbo.";
            var loDocumento = new ewDocCompraPEDIDO();
            loDocumento._Numero = "7";
            Poner(loDocumento, "_llDocumentoEjercicioAnterior", true);
            Poner(loDocumento, "_cEjercicioDB", "2023");

            // The reload finds nothing here and then clears the header, whose stamps need a screen;
            // only the statement it read with matters.
            Record.Exception(() => loDocumento._Load());

            Assert.Contains(_lstSql, s => s.Contains("[2023AB]"));
        }
    }
}
