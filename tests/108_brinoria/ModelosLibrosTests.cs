using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The tax books (received invoices, cash-basis payments, intra-community
    /// operations), their model's data release and the book's grid, run from their callers on
    /// the rows the model's queries give. Statements are captured at DB._SQLEXEC_Before and
    /// cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ModelosLibrosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wa_consolid", "wc_usuario" }
            .ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));
        private readonly bool _lLenFacturaCompra;
        private readonly int _nLenFacturaCompra;

        public ModelosLibrosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "2024", "[2024AB].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            // The length of a purchase invoice number, which the books' invoice column is sized to.
            _lLenFacturaCompra = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra, out _nLenFacturaCompra);
            brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().SetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra, 12);
            // The company's 303 configuration: VAT type 08 is excluded from the books.
            var loTipos = new TiposModelo303("01");
            loTipos._TiposModelo.Add(new TipoModelo("01", "303", "EXCLUI", "08", brinoria.enumerations.TipoImpuestoModelos.IVA, loTipos));
            typeof(brinoria.empresa.Empresa).GetField("_oTiposModelo303", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(EW_GLOBAL._Empresa, loTipos);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oSesion;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            EW_GLOBAL._ConsolidaEmp.Clear();
            if (_lLenFacturaCompra)
                brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().SetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra, _nLenFacturaCompra);
            else
                brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().Remove(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            string[] laColumnas = tcColumnas.Split(',');
            for (int i = 0; i < laColumnas.Length; i++)
                ldt.Columns.Add(laColumnas[i], taFilas.Length == 0 ? typeof(string) : taFilas[0][i].GetType());
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        /// <summary>
        /// The first quarter's model, whose input VAT query gave these rows and whose other
        /// queries of the received-invoices book gave none.
        /// </summary>
        private static ModeloFiscalLibrosBase Modelo(DataTable tdtIvaSoportado)
        {
            var loModelo = new ModeloFiscalLibrosBase(new ConfiguracionFiltros { _FechaMin = new DateTime(2024, 1, 1), _FechaMax = new DateTime(2024, 3, 31) });
            Tabla(loModelo, "_dtIVASopor", tdtIvaSoportado);
            foreach (string lcTabla in new[] { "_dtIVAReper", "_dtIVAExen", "_dtBajasIVASopor", "_dtBajasIVAExen" })
                Tabla(loModelo, lcTabla, new DataTable());
            return loModelo;
        }

        private static void Tabla(ModeloFiscalLibrosBase toModelo, string tcCampo, DataTable tdt)
        {
            typeof(ModeloFiscalLibrosBase).GetField(tcCampo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(toModelo, tdt);
        }

        private const string COLUMNAS_SOPORTADO = "empresa,factura,cuenta,tipo_iva,siitransf,comunitario,comunitario_pro,nombre,guid_id";

        // 1. The received-invoices book of a quarter whose only input VAT is of an excluded type
        // (LibroRecibidas._AddIVASoportado): the book loads, with no row.
        [Fact]
        public void LibroRecibidas_ConTodoElSoportadoExcluido_SeCargaSinFilas()
        {
            var loLibro = new LibroRecibidas(Modelo(Tabla(COLUMNAS_SOPORTADO, new object[] { "01", "F1", "4000001", "08", 0, 0, 1, "Suministros SL", "G1" })));

            Assert.True(loLibro._Load());
            Assert.Empty(loLibro._Filas);
        }

        // 2. A received invoice of a domestic supplier marked as a community operation (reverse
        // charge): the book gives it operation key I.
        [Fact]
        public void LibroRecibidas_FacturaComunitariaDeProveedorNacional_LlevaLaClaveI()
        {
            var loLibro = new LibroRecibidas(Modelo(Tabla(COLUMNAS_SOPORTADO, new object[] { "01", "F1", "4000001", "03", 0, 1, 1, "Obras SL", "G1" })));

            loLibro._Load();

            Assert.Equal("I", ((DatosIVABase)loLibro._Filas.Single())._ClaveOperacion);
        }

        // 3. A received invoice of a supplier whose name holds accents: the book's name has them
        // replaced by plain vowels (LibroBase._FormatoString).
        [Fact]
        public void LibroRecibidas_NombreConAcentos_SeGuardaSinAcentos()
        {
            var loLibro = new LibroRecibidas(Modelo(Tabla(COLUMNAS_SOPORTADO, new object[] { "01", "F1", "4000001", "03", 0, 0, 1, "Construcción Pérez", "G1" })));

            loLibro._Load();

            Assert.Equal("CONSTRUCCION PEREZ", ((DatosIVABase)loLibro._Filas.Single())._NombreRazonSocial.Trim());
        }

        // 4. A model with no book released (Dispose, as the form does) and its intra-community
        // operations read again: they are worked out afresh from the input VAT read then.
        [Fact]
        public void Modelo_AlLiberarlo_VuelveALeerLasOperacionesIntracomunitarias()
        {
            var loModelo = Modelo(Tabla("factura,cuenta,comunitario", new object[] { "F1", "4000001", 1 }));
            Assert.Equal(1, loModelo._DatosDetOperIntracomunitarias.Rows.Count);

            loModelo.Dispose();
            Tabla(loModelo, "_dtIVASopor", Tabla("factura,cuenta,comunitario", new object[] { "F1", "4000001", 0 }));
            Tabla(loModelo, "_dtIVAReper", new DataTable());

            Assert.Equal(0, loModelo._DatosDetOperIntracomunitarias.Rows.Count);
        }

        // 5. The operation type edited on a row of the intra-community operations book whose
        // invoice number is padded: the invoice's other row takes it too.
        [Fact]
        public void LibroDetOperIntracomunitarias_TipoEditado_PasaALasOtrasFilasDeLaFactura()
        {
            var loLibro = new LibroDetOperIntracomunitarias(Modelo(new DataTable()));
            var ldt = Tabla("factura,cuenta,ejercicio,guid_id", new object[] { "F1   ", "4000001", 2024, "G1" }, new object[] { "F1", "4000001", 2024, "G2" });
            var loEditada = (ILibroFila)loLibro._AddDatosIVABase(InformacionModelos.IVASoportado, ldt.Rows[0]);
            var loOtra = (ILibroFila)loLibro._AddDatosIVABase(InformacionModelos.IVASoportado, ldt.Rows[1]);
            loLibro._Filas.Add(loEditada);
            loLibro._Filas.Add(loOtra);
            ILibroColumnaDef loColumna = loLibro._Columnas.First(c => c._PropiedadNombrePersonalizado == "_TipoOperacionIntra");

            loEditada._TipoOperacionIntra = 2;
            loLibro._OnChange(loColumna, loEditada);

            Assert.Equal(2, loOtra._TipoOperacionIntra);
        }

        // 6. The state of a cash-basis payment deleted (LibroBase._BorrarEstado): the payments of
        // the same invoice, account, date and key are reset in the payments table.
        [Fact]
        public void LibroPagosRECC_BorrarEstado_ReiniciaLosPagosDeLaMismaFactura()
        {
            var loLibro = new LibroPagosRECC(Modelo(new DataTable()));
            var ldt = Tabla("factura,cuenta,guid_id", new object[] { "F1", "4000001", "G1" });
            loLibro._Filas.Add(loLibro._AddDatosIVABase(InformacionModelos.PagosRECC, ldt.Rows[0]));

            loLibro._BorrarEstado(new CallaBex.S50.Modelos.ModelosFiscalLibros.RespuestaFacturaBase { _Libro = loLibro, _IdentificacionFactura = "G1" });

            string lcReset = _lstSql.Single(s => s.Contains("SET siiestado = 0"));
            Assert.DoesNotContain("IVACJREPER", lcReset);
            Assert.Contains("i.fechapago = f.fechapago", lcReset);
        }

        // 7. The book's grid given a book without a message, then one with a message (the form's
        // tabs reuse the control): the message shows in its row.
        [Fact]
        public void UserGridLibro_LibroConMensajeTrasOtroSinMensaje_MuestraElMensaje()
        {
            float lnAlto = -1;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new Form())
                using (var loGrid = new CallaBex.S50.Modelos.UserControls.UserGridLibro())
                {
                    loForm.Controls.Add(loGrid);
                    loGrid._Libro = new LibroRecibidas(Modelo(new DataTable()));
                    var loConMensaje = new LibroRecibidas(Modelo(new DataTable()));
                    loConMensaje._Mensaje = new brinoria.ewbase.Mensaje { _Descripcion = "Revise las facturas rechazadas.", _Tipo = brinoria.enumerations.TipoMensaje.Warning };
                    loGrid._Libro = loConMensaje;
                    lnAlto = ((TableLayoutPanel)VentanaPrograma.Campo(loGrid, "ewtLibro")).RowStyles[1].Height;
                    loForm.Close();
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.True(lnAlto > 0, "message row height " + lnAlto);
        }

        // 8. Fields, joins and conditions given to the model's input VAT query as prepared lists
        // (the setters of IDatosAddCampos): the query that loads the quarter's input VAT carries them.
        [Fact]
        public void Modelo_PersonalizacionAsignadaComoListas_EntraEnLaConsultaDelSoportado()
        {
            // The program's years (COMUNES.EJERCICI), answered through the query cache, and the
            // 2024 database they name.
            var ldtEjercicios = new DataTable();
            ldtEjercicios.Columns.Add("ejer", typeof(string));
            ldtEjercicios.Columns.Add("periodoini", typeof(DateTime));
            ldtEjercicios.Columns.Add("periodofin", typeof(DateTime));
            ldtEjercicios.Columns.Add("anterior", typeof(string));
            ldtEjercicios.Rows.Add("2024", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), "2023");
            var lstCacheadas = new List<string>();
            DB._SQLEXEC_Before_Delegate loEjercicios = (ref string tcSql, ref bool tlOk) =>
            {
                if (!tcSql.Contains("FROM [COMU0001].dbo.EJERCICI"))
                    return;
                System.Runtime.Caching.MemoryCache.Default.Set(tcSql, ldtEjercicios.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lstCacheadas.Add(tcSql);
                tlOk = true;
            };
            Dictionary<string, string> loAliasEjer = DB._oAliasDBEjer;
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += loEjercicios;
            brinoria.ewbase.Periodos._Refresh();
            try
            {
                var loModelo = new ModeloFiscalLibrosBase(new ConfiguracionFiltros { _FechaMin = new DateTime(2024, 1, 1), _FechaMax = new DateTime(2024, 3, 31) });
                loModelo._PersonalizacionDatos[InformacionModelos.IVASoportado] = new CallaBex.S50.Modelos.ModelosFiscalLibros.DatosAddCamposBase
                {
                    _Campos = new List<string> { "max(ext.marca) AS marca_ext" },
                    _TablaJoins = new List<string> { "LEFT JOIN [2024AB].dbo.ivaext ext ON ext.numfra = iva.numfra" },
                    _Where = new List<string> { "AND ext.marca = 1" }
                };

                _ = loModelo._DatosIVASopor;
            }
            finally
            {
                DB._SQLEXEC_Before -= loEjercicios;
                DB._SetTimeCacheTo(0);
                lstCacheadas.ForEach(q => System.Runtime.Caching.MemoryCache.Default.Remove(q));
                brinoria.ewbase.Periodos._Refresh();
                DB._oAliasDBEjer = loAliasEjer;
            }

            string lcSql = _lstSql.Single(s => s.Contains("AS fact_iva"));
            Assert.Contains("max(ext.marca) AS marca_ext", lcSql);
            Assert.Contains("LEFT JOIN [2024AB].dbo.ivaext ext", lcSql);
            Assert.Contains("AND ext.marca = 1", lcSql);
        }
    }
}
