using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The accounting controls: the exemption and cadastral-reference grids, the
    /// entry VAT grids and the corrective-invoice page, run on a UI thread under Xvfb. No SQL
    /// Server here: each statement is captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ControlesContabilidadTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly Dictionary<KeyDiccionarioLenCampos, int?> _dicLongitudes = new Dictionary<KeyDiccionarioLenCampos, int?>();

        public ControlesContabilidadTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Global("wc_moneda", "");
            EW_GLOBAL._Moneda = null;
            // The account and purchase invoice widths of the company (the VAT grids' columns).
            Longitud(KeyDiccionarioLenCampos.wn_digitos, 9);
            Longitud(KeyDiccionarioLenCampos.wn_factcompra, 10);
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
            foreach (KeyValuePair<KeyDiccionarioLenCampos, int?> loLongitud in _dicLongitudes)
                if (loLongitud.Value.HasValue)
                    DiccionarioFactory.GetDiccionarioLenCampos().SetValue(loLongitud.Key, loLongitud.Value.Value);
                else
                    DiccionarioFactory.GetDiccionarioLenCampos().Remove(loLongitud.Key);
        }

        private void Longitud(KeyDiccionarioLenCampos teCampo, int tnLongitud)
        {
            if (!_dicLongitudes.ContainsKey(teCampo))
                _dicLongitudes[teCampo] = DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(teCampo, out int lnLongitud) ? lnLongitud : null;
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(teCampo, tnLongitud);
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

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            return loResultado;
        }

        /// <summary>Runs one of the control's handlers, as its grid raises it.</summary>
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

        // The exemption breakdown with its VAT type column shown and no document whose VAT types
        // qualify: adding a row adds it with no proposed VAT type.
        [Fact]
        public void DesgloseExenciones_AnadirFilaSinTiposIvaDelDocumento()
        {
            var loDatos = new BindingList<IExencionesSII>();
            var loResultado = Abrir(() =>
            {
                using (var loControl = new MantegridDesgloseExenciones { _MostrarTipoIva = true })
                {
                    loControl._DatosExenta = loDatos;
                    Llamar(loControl, "mtgExenciones__DataSource_Row_New_Event", 0);
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Single(loDatos);
            Assert.True(string.IsNullOrEmpty(loDatos[0]._TipoIva));
        }

        // The cadastral references grid before any reference list is handed to it: adding a row
        // leaves the grid bound to an empty list.
        [Fact]
        public void ReferenciasCatastrales_AnadirFilaSinListaAsignada()
        {
            object loOrigen = null;
            var loResultado = Abrir(() =>
            {
                using (var loControl = new MantegridReferenciasCatastrales())
                {
                    Llamar(loControl, "mtgReferencias__DataSource_Row_New_Event", 0);
                    loOrigen = ((brinoria.objetos.UserControls.Mantegrid)VentanaPrograma.Campo(loControl, "mtgReferencias"))._Grid.DataSource;
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Empty((BindingList<IAsientosDatosReferenciaCatastral>)loOrigen);
        }

        // Enter in the entry's VAT grid while no line is bound (no current cell) is left to the grid.
        [Fact]
        public void IvaAsientos_IntroSinLineaNoFalla()
        {
            var loResultado = Abrir(() =>
            {
                using (var loGrid = new gridIvaAsientos())
                {
                    var loTecla = new KeyEventArgs(Keys.Return);
                    Llamar(loGrid, "ewgridIvaAsientos_KeyDown", loGrid._Grid, loTecla);
                    return loTecla.Handled;
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.False((bool)loResultado.Estado);
        }

        // The VAT dialogs forbid changing the VAT and surcharge amounts (frmAsientosIva and
        // frmAsientosIvaExento.ModificarIVARecargo); the grid shown again rebuilds its columns,
        // which stay read-only, in the VAT grid and in the exempt-VAT grid.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void IvaAsientos_NuevaLineaMantieneLaRestriccionDeModificar(bool tlExento)
        {
            bool llIvaSoloLectura = false, llRecargoSoloLectura = false;
            var loResultado = Abrir(() =>
            {
                using (gridIvaAsientos loGrid = tlExento ? new gridIvaExentoAsientos() : new gridIvaAsientos())
                {
                    loGrid._EntradaIva = true;
                    loGrid._ModificarIVA = false;
                    loGrid._ModificarRecargo = false;
                    loGrid.Visible = false;
                    loGrid.Visible = true;
                    llIvaSoloLectura = loGrid._Grid.Columns["_Iva"].ReadOnly;
                    llRecargoSoloLectura = loGrid._Grid.Columns["_Recargo"].ReadOnly;
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.True(llIvaSoloLectura);
            Assert.True(llRecargoSoloLectura);
        }

        // The corrective-invoice page of sales data, validated after its corrective data was
        // taken away (null assigned): it validates without an exception.
        [Fact]
        public void Rectificativa_ValidarVentaSinDatosRectificativa()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            var loDatos = new DatosAdicionalesFactura { _Cuenta = "4300001" };
            typeof(DatosAdicionalesFactura).GetField("_oAsiento", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(loDatos, new Asientos());
            loDatos._OrigenDatos = eOrigenDatosAdicionalesFactura.IvaReper;
            var loResultado = Abrir(() =>
            {
                using (var loPagina = new DatosFacturaRectificativa())
                {
                    loPagina._DatosRectificativa = loDatos._DatosRectificativa;
                    loPagina._DatosRectificativa = null;
                    string lcError = "";
                    return loPagina._Validar(ref lcError);
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.True((bool)loResultado.Estado);
        }
    }
}
