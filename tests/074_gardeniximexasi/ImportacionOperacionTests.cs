using System;
using System.Reflection;
using brinoria.contabilidad;
using brinoria.@global;
using gardenix.imexasi.Negocio.Clases;
using Xunit;

namespace Tests.GardenixImexasi
{
    /// <summary>The operation an imported journal line gives its entry (the file's operation type).</summary>
    [Collection("Sesion108")]
    public class ImportacionOperacionTests : IDisposable
    {
        private readonly object _oAny = EW_GLOBAL._GetVariable("wc_any");
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly object _oCodMoneda = EW_GLOBAL._GetVariable("wc_moneda");
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;

        public ImportacionOperacionTests()
        {
            // The session's year and company, which an entry takes when it is made (the company's
            // row is in the database).
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            // No currency of the company is read yet: the entry reads none of its fields (they
            // are in SQL Server).
            EW_GLOBAL.ValorEnClave_VarGlob("wc_moneda", "");
            EW_GLOBAL._Moneda = null;
        }

        public void Dispose()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", _oAny);
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_moneda", _oCodMoneda);
            EW_GLOBAL._Moneda = _oMoneda;
        }

        // A rectifying invoice (R ... W) and the other operations of the file keep codes of their
        // own, not those of the VAT books' operations (45 is the insurance cancellation that the
        // LROE 240 book reads).
        [Fact]
        public void LaFacturaRectificativaImportada_NoTomaUnaOperacionDeLosLibrosDeIva()
        {
            // The import as it stands when it reaches the lines (its settings play no part here).
            var loImportacion = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ImportacionXDiario));
            var loAsiento = new Asientos();
            foreach (string lcTipo in new[] { "R", "S", "T", "U", "V", "W", "Q", "51" })
            {
                typeof(ImportacionXDiario).GetMethod("TipoOperacionLinea", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(loImportacion, new object[] { loAsiento, new LineaAsiento { _TipoOperacion = lcTipo } });
                Assert.False(Enum.IsDefined(typeof(eOperacionesAsientos), loAsiento._Operacion), lcTipo + ": " + (eOperacionesAsientos)loAsiento._Operacion);
            }
        }

        // A Canary Islands sale (told by its IGIC tax) of services at 0.1 is not subject: its
        // cause is article 7 or not, by the file's TAI mark, whatever the customer's type.
        [Fact]
        public void LaVentaDeServiciosConIgic_TomaLaCausaDeNoSujecion()
        {
            var loImportacion = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ImportacionXDiario));
            var loAsiento = new Asientos();
            var loLinea = new AsientosLinea { _DatosIva = new AsientosDatosIva() };
            // The IGIC services type, as its row loads it (TIPO 1).
            var loTipoIva = new brinoria.articulo.TipoIVA();
            var loCampos = (System.Collections.Generic.Dictionary<string, brinoria.ewbase.ewCampo>)typeof(brinoria.ewbase.ewEntidad)
                .GetField("_lisCampos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loTipoIva);
            loCampos["TIPO"] = new brinoria.ewbase.ewCampo { _NewVal = 1 };
            loCampos["INMOVIL"] = new brinoria.ewbase.ewCampo { _NewVal = true };
            loCampos["IVA"] = new brinoria.ewbase.ewCampo { _NewVal = 0.1m };
            ((AsientosDatosIva)loLinea._DatosIva)._oTipoIva = loTipoIva;
            typeof(ImportacionXDiario).GetMethod("AsignarTAISII", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loImportacion, new object[] { new LineaAsiento { _SIITAI = false }, loLinea, loAsiento });

            Assert.Equal(1, loAsiento._DatosSII._SIICausaNoSujeta);
        }
    }
}
