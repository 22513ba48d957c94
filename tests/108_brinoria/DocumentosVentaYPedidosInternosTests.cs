using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Sales documents (line numbering, refresh, locks, add-ons), self-invoice data and
    /// internal-order receptions. No SQL Server here: each statement is captured and
    /// cancelled at DB._SQLEXEC_Before, so every save and look-up fails.
    /// </summary>
    [Collection("Sesion108")]
    public class DocumentosVentaYPedidosInternosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly Divisa _oMoneda = EW_GLOBAL._Moneda;

        public DocumentosVentaYPedidosInternosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[2024AB].dbo." } };
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            Global("wo_lotesconfig", new LotesConfig());
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            EW_GLOBAL._Moneda = new Divisa();
            // No company object is loaded here (its till settings come from the database).
            EW_GLOBAL._Empresa = null;
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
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
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static FieldInfo Campo(Type toTipo, string tcNombre)
        {
            for (Type loTipo = toTipo; loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) return loCampo;
            }
            throw new MissingMemberException(toTipo.Name, tcNombre);
        }

        private static void Poner(object toObjeto, string tcNombre, object toValor)
        {
            Campo(toObjeto.GetType(), tcNombre).SetValue(toObjeto, toValor);
        }

        private static object Invocar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                MethodInfo loMetodo = loTipo.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == tcMetodo && m.GetParameters().Length == taArgs.Length);
                if (loMetodo != null) return loMetodo.Invoke(toObjeto, taArgs);
            }
            throw new MissingMethodException(toObjeto.GetType().Name, tcMetodo);
        }

        /// <summary>A new quotation, its header and foot made as its screen makes them.</summary>
        private static obveVanPRESUP Presupuesto()
        {
            var loPresupuesto = new obveVanPRESUP { _Empresa = "01", _Numero = "1" };
            Assert.NotNull(loPresupuesto._Cabecera);
            Assert.NotNull(loPresupuesto._Pie);
            return loPresupuesto;
        }

        /// <summary>A quotation with two lines that carry a VAT type, numbered 1 and 2.</summary>
        private static obveVanPRESUP PresupuestoConDosLineas()
        {
            var loPresupuesto = Presupuesto();
            loPresupuesto._AddLinea()._TipoIva = "01";
            loPresupuesto._AddLinea()._TipoIva = "01";
            return loPresupuesto;
        }

        #region Sales documents

        [Fact]
        public void LaLineaAnadidaEnLaPosicionDeLaUltimaTomaElNumeroSiguiente()
        {
            obveVanPRESUP loPresupuesto = PresupuestoConDosLineas();

            loPresupuesto._AddLinea(new obveVanLinPRESUP(loPresupuesto), 2);

            Assert.Equal(new[] { 1, 2, 3 }, loPresupuesto._Lineas.Select(l => l._Linea));
        }

        [Fact]
        public void ElRefrescoConGuardadoFallidoConservaLosCambios()
        {
            obveVanPRESUP loPresupuesto = PresupuestoConDosLineas();

            loPresupuesto._Refresh(true);

            Assert.Equal("1", loPresupuesto._Numero.Trim());
            Assert.Equal(new[] { 1, 2 }, loPresupuesto._Lineas.Select(l => l._Linea));
        }

        [Fact]
        public void UnaFacturaSinObjetoDeBloqueoSeCargaSinBloquear()
        {
            var loTicket = new obveVanTPV { _Empresa = "01", _Numero = "5" };
            loTicket._LoadFacturaVenta = true;
            Poner(loTicket, "_loEnUso", null);

            loTicket._Bloquear_Documento(true);

            Assert.DoesNotContain(_lstSql, s => s.Contains("keycopy"));
        }

        [Fact]
        public void ElTraspasoDeLineaFallaSiUnComplementoLoRechazaAunqueOtroLoAcepte()
        {
            var loOrigen = Presupuesto();
            var loDestino = new obveVanPED { _Empresa = "01", _Numero = "1" };
            Assert.NotNull(loDestino._Pie);
            loOrigen._Addons.Add("RECHAZA", new ComplementoTraspaso(false));
            loOrigen._Addons.Add("ACEPTA", new ComplementoTraspaso(true));
            loDestino._Addons.Add("RECHAZA", new ComplementoTraspaso(true));
            loDestino._Addons.Add("ACEPTA", new ComplementoTraspaso(true));

            object llResultado = Invocar(loOrigen, "_Addons_LineaToDocumento", loDestino, loOrigen._AddLinea(), loDestino._AddLinea(), false);

            Assert.False((bool)llResultado);
        }

        [Fact]
        public void LasPropiedadesDeLineaGuardanLasDelComplementoBajoAddons()
        {
            var loPresupuesto = Presupuesto();
            loPresupuesto._AddLinea();
            loPresupuesto._Addons.Add("EXT", new ComplementoConLinea());

            var loLineas = (List<Dictionary<string, object>>)Invocar(loPresupuesto, "GetPropiedadesLineas");

            Dictionary<string, object> loPropiedades = Assert.Single(loLineas);
            Assert.False(loPropiedades.ContainsKey("EXT"));
            Assert.True(((Dictionary<string, object>)loPropiedades["_Addons"]).ContainsKey("EXT"));
        }

        private class ComplementoTraspaso : _ExtensionDocVentaDocumento
        {
            private readonly bool _lAcepta;
            public ComplementoTraspaso(bool tlAcepta) { _lAcepta = tlAcepta; }
            public override bool _IsTraspasable() { return true; }
            public override bool _LineaToDocumento(IExtensionDocsDocumento toExtensionDestino, dynamic toLineaOrigen, dynamic toLineaDestino, bool tlVisualLayer = true) { return _lAcepta; }
        }

        private class ComplementoConLinea : _ExtensionDocVentaDocumento
        {
            public override IExtensionDocsDocumentoLinea _Get_Linea_Ext(IDocumentLinea toLiniaDoc) { return new _ExtensionDocVentaDocumentoLinea(); }
        }

        #endregion

        #region Self-invoice, internal orders

        [Fact]
        public void LosDatosAdicionalesDeUnaAutofacturaLeidosDevuelvenExito()
        {
            var loAutoFactura = new obveVanFraAutoFactura();
            Poner(loAutoFactura, "_lcDatosAdicionalesJson", new DatosAdicionalesFactura()._Serialize());

            Assert.True(new DatosAdicionalesAutoFactura()._Load(loAutoFactura));
        }

        [Fact]
        public void LaRecepcionGeneradaSeGuardaConLaClaveDeSuPedido()
        {
            // DocPedInt's constructor builds its screen, so the request is made bare, with no
            // finalizer left to run (it would unlock a request that was never locked).
            var loPedido = (DocPedInt)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(DocPedInt));
            GC.SuppressFinalize(loPedido);
            loPedido._Empresa = "01";
            loPedido._Numero = "7";
            var loLinea = new DocPedIntLinea(loPedido) { _Linea = 3 };
            var loRecepcion = new DocPedIntLinAlbReg();

            loRecepcion._Generar_Recepcion(loLinea, 2m);
            loRecepcion._Save();

            string lcInsert = Assert.Single(_lstSql, s => s.StartsWith("Insert into"));
            Assert.Contains("Values( '01', '         7', 3, 1,", lcInsert);
        }

        #endregion
    }
}
