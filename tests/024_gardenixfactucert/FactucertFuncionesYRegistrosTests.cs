using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// The certified-invoicing add-on's functions and records: a failed modification of a
    /// certified invoice puts its data back, the certificate check, the exempt base shown for a
    /// modification and the list of documents not certified since a date. Statements are
    /// captured and cancelled at DB._SQLEXEC_Before; the rows a step reads are answered from the
    /// program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class FactucertFuncionesYRegistrosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly Dictionary<string, DataTable> _dicFilas = new Dictionary<string, DataTable>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB, _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly string _cComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wd_periodoini", "wl_sii", "wl_serFact", "wc_usuario", "wl_normal", "wo_lotesconfig", "wc_point", "wc_separator", "wc_terminal" }.ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly CultureInfo _oCultura = Thread.CurrentThread.CurrentCulture;
        private readonly List<KeyDiccionarioLenCampos> _lstLongitudes = new List<KeyDiccionarioLenCampos>();

        /// <summary>
        /// The add-on's data access with the two calls these steps make to SQL Server answered
        /// here: the NIF written to a cash invoice and the data of a modified document.
        /// </summary>
        private sealed class DatosCertificacion : CertificationDA, ICertificationDA
        {
            public readonly List<string> _lstNifEscritos = new List<string>();
            public DataTable _dtModificacion;

            public new bool ModifDocuCertifVerifactuUpdateNifNombrePaisContado(string tcFactura, bool tlActualizarNif, string tcNif, bool tlActualizarNombre, string tcNombre, bool tlActualizarPais, string tcPais)
            {
                if (tlActualizarNif)
                    _lstNifEscritos.Add(tcNif);
                return true;
            }

            public new DataTable ObtenerModifDocuCertifVerifactu(TipoDocumentoCertificar teTipoDocumento, List<IQueryParams> toParams, string tcWhere)
            {
                return _dtModificacion;
            }
        }

        public FactucertFuncionesYRegistrosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "FACTUCERT", "[FACT01].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_terminal", "T1");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_serFact", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            EW_GLOBAL._lMostrarMensajes = false;
            EW_GLOBAL._Empresa = null;
            var loLongitudes = DiccionarioFactory.GetDiccionarioLenCampos();
            foreach (KeyDiccionarioLenCampos leCampo in Enum.GetValues(typeof(KeyDiccionarioLenCampos)))
                if (!loLongitudes.TryGetValue(leCampo, out int lnLongitud))
                {
                    loLongitudes.SetValue(leCampo, 10);
                    _lstLongitudes.Add(leCampo);
                }
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => System.Runtime.Caching.MemoryCache.Default.Remove(s));
            Thread.CurrentThread.CurrentCulture = _oCultura;
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            DB.DbComunes = _cComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            _lstLongitudes.ForEach(l => DiccionarioFactory.GetDiccionarioLenCampos().Remove(l));
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        // A statement that starts as one of _dicFilas' keys is answered with its rows.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldtFilas = _dicFilas.Where(f => lcSql.StartsWith(f.Key)).Select(f => f.Value).FirstOrDefault();
            tlOk = ldtFilas != null && DB._UsamosCache();
            if (tlOk)
            {
                System.Runtime.Caching.MemoryCache.Default.Set(lcSql, ldtFilas, DateTimeOffset.Now.AddMinutes(1));
                _lstEnCache.Add(lcSql);
            }
        }

        private static DataTable Tabla(string tcColumnas, params object[] taFila)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna);
            if (taFila.Length > 0)
                ldt.Rows.Add(taFila);
            return ldt;
        }

        /// <summary>The company with certified invoicing active in the given system.</summary>
        private static void EmpresaCertificada(int tnSistema)
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = new ConfigFactuCert { _Activar = true, _Sistema = tnSistema, _Territorio = tnSistema == 1 ? 3 : 4, _Fec_Alta = DateTime.MinValue };
            EW_GLOBAL.ValorEnClave_VarGlob("wl_sii", false);
        }

        // A cash invoice whose customer NIF the user cleared (frmModifDocuCertifVerifactu): the
        // modification fails here (no signing certificate), and the invoice gets its NIF back.
        [Fact]
        public void ModificacionFallida_DevuelveElNifBorradoALaFactura()
        {
            var loFactura = new brinoria.docsven.obveVanFRA { _Empresa = "01", _Numero = "       1", _Letra = "A " };
            var loExtension = new ExtensionFacturaVenta { _Documento = loFactura };
            loFactura._Addons["FACTUCERT"] = loExtension;
            EmpresaCertificada(1);
            var loDatos = new DatosCertificacion();
            var loRegistro = new RegistroModFactura(loDatos);
            typeof(RegistroModFactura).GetField("_ModifDocuCertifVerifactuDatosIniciales", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(loRegistro, new ModifDocuCertifVerifactu { Documento = "A        1", Contado = true, NIF_Cliente = "B12345678" });
            typeof(RegistroModFactura).GetField("_ModifDocuCertifVerifactu", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(loRegistro, new ModifDocuCertifVerifactu { Documento = "A        1", Contado = true, NIF_Cliente = "" });

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() => loExtension._CertificarModificacionFactura(loRegistro, false));
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Equal(false, loResultado.Estado);
            Assert.Equal(new[] { "", "B12345678" }, loDatos._lstNifEscritos);
        }

        // Certificate per company on the terminal, no general certificate and no row for the
        // company: the certificate check asks for one to be configured.
        [Fact]
        public void SinCertificadoDeLaEmpresaNiGeneral_SePideConfigurarlo()
        {
            EmpresaCertificada(2);
            _dicFilas[" SELECT CERTXEMPV,CRTF_NOMVE,CRTF_FACVE"] = Tabla("CERTXEMPV,CRTF_NOMVE,CRTF_FACVE", true, "", "");
            _dicFilas[" SELECT CRTF_NOMVE,CRTF_FACVE"] = Tabla("CRTF_NOMVE,CRTF_FACVE");

            List<gardenix.factucert.Negocio.Interficies.IValidacionFacturaCertificada> loValidaciones = FunctionsFactuCert._ValidarConfiguracionCertificacion();

            var loCertificado = loValidaciones.OfType<gardenix.factucert.Procesos.ValidacionFacturaCertificadaCertificado>().Single();
            Assert.Equal(brinoria.enumerations.TipoMensaje.Warning, loCertificado._Result._Tipo);
            Assert.Contains("Es necesario configurar el certificado del dispositivo", loCertificado._Result._Descripcion);
        }

        // The exempt base of a modified invoice (frmModifDocuCertifVerifactu's box) is the sum of
        // its breakdown, on a machine whose decimal separator is a point.
        [Fact]
        public void ModificacionDeFactura_BaseExentaEnCulturaConPuntoDecimal()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            var loExenta = new DatosExenta();
            loExenta._DesgloseExenciones.Add(new brinoria.contabilidad.ExencionesSII { _TipoIva = "00", _Causa = 1, _Base = 100.50m });
            loExenta._DesgloseExenciones.Add(new brinoria.contabilidad.ExencionesSII { _TipoIva = "03", _Causa = 7, _Base = 20m });
            loExenta._Save();
            var loDatos = new DatosCertificacion
            {
                _dtModificacion = Tabla("tiporeg,numero,sistema,guid_id,hora,husohora,cliente,estado,razon_social,nombre_empresa,cif_emp,siidescope,modautoriz,modautorif,contado,nombre_contado,cif_contado,pais_contado,m_nombre2,nombre,nombre2,cif,id_fiscal,pais,siiorimot,siicanosu,siiexenta",
                    true, "A        1", 2, "G", new DateTime(2024, 3, 15, 10, 0, 0), "+01:00", "43000001", 2, "Empresa", "Empresa", "B00000000", "", "", "", false, "", "", "", false, "Cliente", "", "B11111111", 1, "ES", "", "", loExenta._Exenta)
            };

            ModifDocuCertifVerifactu loModificacion = new RegistroModFactura(loDatos)._GetModifDocuCertifVerifactu(TipoDocumentoCertificar.Factura, "2024", "01", "A        1");

            Assert.Equal(120.50m, loModificacion.Importe_Operacion_Exenta);
        }

        // The documents not certified since the activation date (the activation's check), asked
        // from a machine with a day-first date: the date reaches SQL Server in a form it reads
        // whatever its date order.
        [Fact]
        public void DocumentosNoCertificadosDesdeUnaFecha_LaFechaNoDependeDelOrdenDeFechas()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");

            FunctionsFactuCert.RegistrosDeFacturasTicketsNoCertificadosDespuesDeFecha(new DateTime(2024, 3, 15), "01");

            lock (_lstSql) Assert.Contains(_lstSql, s => s.Contains("noCert.FECHA_FAC >= CAST('20240315' AS date)"));
        }
    }
}
