using System;
using System.Collections.Generic;
using System.Reflection;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using LibroOperacionesSeguros = CallaBex.S50.Modelos._240.LibroOperacionesSeguros;
using Xunit;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// The insurance-operations book (model 240) updates a reply's status in the received-VAT status
    /// table when the invoice is a received exempt one, _Tipo 1 as 108's invoice generator writes it.
    /// SQL is cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class OperacionesSegurosEstadoTests : IDisposable
    {
        private readonly brinoria.empresa.Empresa _oEmpresa = brinoria.@global.EW_GLOBAL._Empresa;

        public OperacionesSegurosEstadoTests()
        {
            brinoria.db.DB._SQLEXEC_Before += Cancelar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            // The company's certified-invoicing configuration, which the add-on's books read.
            brinoria.@global.EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            brinoria.@global.EW_GLOBAL._Empresa._Addons["FACTUCERT"] = new gardenix.factucert.Negocio.Clases.ConfigFactuCert();
        }

        public void Dispose()
        {
            brinoria.db.DB._SQLEXEC_Before -= Cancelar;
            brinoria.@global.EW_GLOBAL._Empresa = _oEmpresa;
        }

        private static void Cancelar(ref string tcSql, ref bool tlOk) { tlOk = false; }

        private static object Campo(Type ttTipo, object toObjeto, string tcNombre, object toValor = null)
        {
            FieldInfo loCampo = ttTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic);
            if (toValor != null) loCampo.SetValue(toObjeto, toValor);
            return loCampo.GetValue(toObjeto);
        }

        [Fact]
        public void LaRespuestaDeUnaFacturaRecibidaExentaVaALaTablaDeEstadoDeRecibidas()
        {
            var loLibro = new LibroOperacionesSeguros();
            Campo(typeof(LibroBase), loLibro, "_lstIVASoportado", new List<IDatosIVA>());
            Campo(typeof(LibroBase), loLibro, "_lstBajasIvaSoportado", new List<IDatosIVA>());
            Campo(typeof(LibroBase), loLibro, "_lstBajasIvaExento", new List<IDatosIVA>());
            var loExento = new DatosIVABase { _Factura = "F1", _Codigo = "40000001" };
            Campo(typeof(DatosIVABase), loExento, "_nTipo", 1);
            Campo(typeof(LibroBase), loLibro, "_lstIVAExento", new List<IDatosIVA> { loExento });

            loLibro._ActualizarEstado(new RespuestaFacturaBase { _Factura = "F1", _Cuenta = "40000001", _Libro = loLibro }); // the status rows are then looked up in the book, which has none here

            object loAyudante = typeof(LibroOperacionesSeguros).GetProperty("_oLibroFactuCert", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loLibro);
            Assert.Equal("ESTIVASOP", Campo(loAyudante.GetType(), loAyudante, "_TablaEstado"));
        }
    }
}
