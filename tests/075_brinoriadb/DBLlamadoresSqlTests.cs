using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.brinoriadb
{
    /// <summary>
    /// What brinoria.db.DB sends and answers, run from its first-commit callers. Each
    /// statement is captured at DB._SQLEXEC_Before; those the test answers go on to the query cache
    /// (DB._SetTimeCacheTo), which holds the answer, and the rest are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class DBLlamadoresSqlTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<KeyValuePair<string, DataTable>> _lstRespuestas = new List<KeyValuePair<string, DataTable>>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB, _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly string _cEjercicio = DB.Ejercicio_EW;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly object _oLotesConfig = EW_GLOBAL._GetVariable("wo_lotesconfig");

        public DBLlamadoresSqlTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "ZALLAVIASYS", "[ZALLAVIASYS].dbo." }, { "IDATOS", "[IDAT01].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." }, { "2025", "[2025AB].dbo." } };
            DB.Ejercicio_EW = "2024";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            foreach (string lcAlias in new[] { "GESTION", "COMUNES", "ADDON1" })
                DB._RefreshShema(lcAlias);
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            DB.Ejercicio_EW = _cEjercicio;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", _oLotesConfig);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        /// <summary>A statement containing tcTexto gets these rows (columns typed as the first row's values).</summary>
        private void Responder(string tcTexto, string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            string[] laColumnas = tcColumnas.Split(',');
            for (int i = 0; i < laColumnas.Length; i++)
                ldt.Columns.Add(laColumnas[i], taFilas.Length == 0 || taFilas[0][i] is DBNull ? typeof(string) : taFilas[0][i].GetType());
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            _lstRespuestas.Add(new KeyValuePair<string, DataTable>(tcTexto, ldt));
        }

        /// <summary>INFORMATION_SCHEMA.COLUMNS of a table: name, type, length, precision, scale, default.</summary>
        private void Columnas(string tcTabla, params object[][] taFilas)
        {
            Responder("INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + tcTabla + "'",
                      "COLUMN_NAME,DATA_TYPE,CHARACTER_MAXIMUM_LENGTH,NUMERIC_PRECISION,NUMERIC_SCALE,COLUMN_DEFAULT,IS_NULLABLE", taFilas);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            string lcSql = tcSql;
            DataTable ldt = _lstRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key)).Value;
            if (ldt != null)
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            tlOk = ldt != null;
        }

        private static object Llamar(Type toTipo, object toObjeto, string tcMetodo, params object[] taArgumentos)
        {
            return toTipo.GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(toObjeto, taArgumentos);
        }

        [Fact]
        public void PrecioNuevoDeTarifa_GuardaSuFechaFinalVaciaComoLaDelPrograma()
        {
            Responder("From [2024AB].dbo.Tarifas Where Codigo='01'", "Nombre,Tipocalc,Moneda,Numdec", new object[] { "PVP", 0, "", 2 });
            Responder("From [2024AB].dbo.Pvp Pvp", "Articulo,Tarifa,Pvp,Pvpiva,Margen,Tcp,Fechaini,Fechafin,Guid,Importar");
            var loPrecios = new brinoria.articulo.Articulo.Precios();
            loPrecios._Load();
            loPrecios._NewItem()._Tarifa = "01";
            loPrecios._Save();

            Assert.Contains("'1900-01-01T00:00:00'", _lstSql.Single(s => s.StartsWith("Insert Into [2024AB].dbo.Pvp")));
        }

        [Fact]
        public void ColumnaDeListadoSobreCampoMemo_SeOrdenaPorSusPrimerosCaracteres()
        {
            Columnas("ARTICULO", new object[] { "OBSERVA", "text", 2147483647, DBNull.Value, DBNull.Value, DBNull.Value, "NO" });
            var loColumna = new brinoria.formul.Clases.ColumnDefinition { _DefEntidad = new brinoria.formul.Clases.ColumnDefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "OBSERVA" } };

            Assert.StartsWith("CAST(a.OBSERVA as varchar(254))", loColumna._ToSQLColumnName("a"));
        }

        [Fact]
        public void EjercicioNuevo_RenombraLasClavesDeSuBaseDeDatosConSuNombre()
        {
            // The new year's database is a copy of the old one: its keys (then its defaults) are renamed.
            Responder("FROM [2025AB].sys.indexes", "tabla,indice,indice_primario,indice_tipo_id,indice_orden,columna", new object[] { "ARTICULO", "PK__2024AB__ARTICULO", true, 1, 1, "CODIGO" });
            var loDatos = CallaBex.S50.NuevoEjercicio.Config._oDatos;
            CallaBex.S50.NuevoEjercicio.Config._oDatos = new CallaBex.S50.NuevoEjercicio._Ejercicio { _BdOrigen = "2024AB", _BdDestino = "2025AB" };
            try
            {
                Llamar(typeof(CallaBex.S50.NuevoEjercicio.Clases.NuevoEjercicio), new CallaBex.S50.NuevoEjercicio.Clases.NuevoEjercicio(null), "CrearEjercicio_RevisarBd");
            }
            finally
            {
                CallaBex.S50.NuevoEjercicio.Config._oDatos = loDatos;
            }

            Assert.Contains("use [2025ab];  exec sp_rename 'PK__2024AB__ARTICULO', 'PK__2025ab__ARTICULO', 'object'", _lstSql);
        }

        [Fact]
        public void GrupoNuevo_DevuelveLasClavesAmpliadasASuLongitudEstandar_YUnAddonNuevoTomaLaDelGrupo()
        {
            Responder("FROM [COMU0001].dbo.CONFIG", "CLAVE,DB,FICHERO,NOMBRE,MINLONG,MAXLONG,DEFECTO,IZQDER", new object[] { "CLIENTES", "GESTION", "CLIENTES", "CODIGO", 8, 15, "0", 1 });
            Responder("FROM [ADDON1].dbo.CONFIG", "CLAVE,DB,FICHERO,NOMBRE,MINLONG,MAXLONG,DEFECTO,IZQDER", new object[] { "CLIENTES", "ADDON1", "CLI_EXT", "CLIENTE", 8, 15, "0", 2 });
            Columnas("CLIENTES", new object[] { "CODIGO", "char", 10, DBNull.Value, DBNull.Value, DBNull.Value, "NO" });
            Columnas("CLI_EXT", new object[] { "CLIENTE", "char", 8, DBNull.Value, DBNull.Value, DBNull.Value, "NO" });
            Responder("[2024AB].INFORMATION_SCHEMA.TABLES", "TABLE_NAME,TABLE_TYPE", new object[] { "CLIENTES", "BASE TABLE" });
            Responder("[ADDON1].INFORMATION_SCHEMA.TABLES", "TABLE_NAME,TABLE_TYPE", new object[] { "CLI_EXT", "BASE TABLE" });
            Responder("From [2024AB].dbo.programs", "nombre,numero", new object[] { "ADDON1", 10 });

            // A new group goes back to the standard lengths (GrupoempTools); an add-on installed in
            // a group with widened keys gets the group's lengths (SetupInstalAddons).
            Llamar(typeof(GrupoempTools), null, "CrearGrupo_Longitudes_Grupo");
            var loInstalar = new sage._50.SetupInstalAddons((sage._50.SetupAddons)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(sage._50.SetupAddons)));
            foreach (var loCampo in new Dictionary<string, object> { { "AddonNombreVis", "ADDON1" }, { "AddonBaseDatos", "ADDON1" }, { "ExisteModulos", true } })
                typeof(sage._50.SetupInstalAddons).GetField(loCampo.Key, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loInstalar, loCampo.Value);
            Llamar(typeof(sage._50.SetupInstalAddons), loInstalar, "CrearBaseDatos");

            Assert.Contains("ALTER TABLE [2024AB].dbo.CLIENTES ALTER COLUMN [CODIGO] char(8) NOT NULL", _lstSql);
            Assert.Contains("ALTER TABLE [ADDON1].dbo.CLI_EXT ALTER COLUMN [CLIENTE] char(10) NOT NULL", _lstSql);
        }

        [Fact]
        public void ErrorDelPrograma_QuedaEnElRegistroDeIncidenciasDeLaConsola()
        {
            // The row is sent (here to no server, so it fails: that failure is not written again).
            Responder("[log_error]", "aplica");
            new brinoria.ewbase.Clases.EWException("Prueba de incidencia", brinoria.ewbase.NivelErrorEwException.Error);

            Assert.Equal("INSERT INTO [ZALLAVIASYS].dbo.[log_error] (aplica, tempshora, terminal, usuari, proces, missatge, pila) SELECT (SELECT TOP 1 codigo FROM [ZALLAVIASYS].dbo.ewaplica WHERE UPPER(comunes) = @comunes), GETDATE(), @terminal, @usuari, @proces, @missatge, @pila", Assert.Single(_lstSql));
        }

        [Fact]
        public void AlbaranTraspasadoAlEjercicioSiguiente_SeBuscaEnLaBaseDeDatosDeEseEjercicio()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            var loAlbaran = new brinoria.docscompra.ewDocCompraALBARAN(new object());
            loAlbaran._Cabecera._TraspasadoEjercicio = true;

            Llamar(loAlbaran.GetType(), loAlbaran, "_EsDocumentoEjercicioSiguiente", true);

            Assert.Contains(_lstSql, s => s.StartsWith("select * from [2025AB].dbo.C_ALBCOM where"));
        }

        [Fact]
        public void DiagnosticoDeComprasIncompletas_FiltraPorElCodigoDeLaEmpresa()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa { _Codigo = "01" };

            new brinoria.Diagnostico.EliminarDocumentosIncompletosCompras().Ejecutar().ToList();

            Assert.Contains(_lstSql, s => s.Contains("[2024AB].dbo.C_PEDICO c") && s.Contains("WHERE c.EMPRESA = '01' AND l.NUMERO is null"));
        }

        [Fact]
        public void TipoDeDatoDeUnCampoImportable_SeMuestraComoLosDeLaGuia()
        {
            Responder("dbo.CAMPOS_VIR", "idcampo,tipo_dato");
            Responder("dbo.CAMPOS a", "idcampo,campo,basedatos,tabla", new object[] { 5, "NOMBRE", "GESTION", "CLIENTES" });
            Columnas("CLIENTES", new object[] { "NOMBRE", "char", 54, DBNull.Value, DBNull.Value, DBNull.Value, "NO" });

            Assert.Equal("Carácter (54)", gardenix.idatos.Negocio.Clases.idatosConfig._ObtenerTipoDatoCampo(5));
        }

        [Fact]
        public void PrecioNuevoQueNoSeGraba_ElGuardadoDeLosPreciosDevuelveError()
        {
            Responder("From [2024AB].dbo.Tarifas Where Codigo='01'", "Nombre,Tipocalc,Moneda,Numdec", new object[] { "PVP", 0, "", 2 });
            Responder("From [2024AB].dbo.Pvp Pvp", "Articulo,Tarifa,Pvp,Pvpiva,Margen,Tcp,Fechaini,Fechafin,Guid,Importar");
            var loPrecios = new brinoria.articulo.Articulo.Precios();
            loPrecios._Load();
            loPrecios._NewItem()._Tarifa = "01";

            // The insert is not answered, so it fails: the save of the prices (Update, its mode) says so.
            Assert.False(loPrecios._Save());
            Assert.Contains(_lstSql, s => s.StartsWith("Insert Into [2024AB].dbo.Pvp"));
        }

        [Fact]
        public void PreciosRegrabadosSinInsertarse_ElGuardadoDevuelveError()
        {
            Responder("From [2024AB].dbo.Tarifas Where Codigo='01'", "Nombre,Tipocalc,Moneda,Numdec", new object[] { "PVP", 0, "", 2 });
            Responder("From [2024AB].dbo.Pvp Pvp", "Articulo,Tarifa,Pvp,Pvpiva,Margen,Tcp,Fechaini,Fechafin,Guid,Importar");
            var loPrecios = new brinoria.articulo.Articulo.Precios { _TipoUpdate = brinoria.interficies.TiposUpdate.DeleteInsert };
            loPrecios._Load();
            loPrecios._NewItem()._Tarifa = "01";

            // Written again from scratch (delete, then insert): the insert fails, so the save fails.
            Assert.False(loPrecios._Save());
            Assert.Contains(_lstSql, s => s.StartsWith("Insert Into [2024AB].dbo.Pvp"));
        }

        /// <summary>Runs taccion with the new group's fields as given, and puts them back after.</summary>
        private static void ConGrupoNuevo(Dictionary<string, object> tdicCampos, Action taccion)
        {
            var ldicAnteriores = tdicCampos.Keys.Concat(new[] { "_Log" }).ToDictionary(c => c, c => typeof(GrupoempTools).GetField(c).GetValue(null));
            try
            {
                typeof(GrupoempTools).GetField("_Log").SetValue(null, false);
                foreach (var loCampo in tdicCampos)
                    typeof(GrupoempTools).GetField(loCampo.Key).SetValue(null, loCampo.Value);
                taccion();
            }
            finally
            {
                foreach (var loCampo in ldicAnteriores)
                    typeof(GrupoempTools).GetField(loCampo.Key).SetValue(null, loCampo.Value);
            }
        }

        // A new group's CODIGOS row is inserted, or reset, on NAT1/NAT2 (the columns the
        // company screens write); keeping customers keeps the debtor (440) accounts as well, since
        // step 2 does not insert them again.
        [Fact]
        public void GrupoNuevo_CodigosEnNat1YNat2_YConservaLasCuentasDeDeudores()
        {
            ConGrupoNuevo(new Dictionary<string, object> { { "_EmpresaGrNuevo", "01" }, { "_LenVendedor", 4 }, { "_ConservarClientes", false }, { "_DbEjerGrNuevo", "2024NV" }, { "_PrefijoCli3", "430" }, { "_PrefijoDeudor3", "440" } }, () =>
            {
                Llamar(typeof(GrupoempTools), null, "CrearGrupoEjer_AjustarDatos_TablaGestion", "CODIGOS", "2024NV");
                Responder("select empresa from [2024NV].dbo.CODIGOS", "empresa", new object[] { "01" });
                Llamar(typeof(GrupoempTools), null, "CrearGrupoEjer_AjustarDatos_TablaGestion", "CODIGOS", "2024NV");
                GrupoempTools._ConservarClientes = true;
                Llamar(typeof(GrupoempTools), null, "AjustarTablaCuentas_Paso1");
            });

            Assert.Contains(_lstSql, s => s.StartsWith("INSERT INTO [2024NV].dbo.CODIGOS (EMPRESA,PAIS,VENDEDOR,MODOTRANS,NAT1,NAT2,REGESTAT,RUTAIDEP) VALUES ('01','034','0001', '3',9, 1, 1,"));
            Assert.Contains(_lstSql, s => s.StartsWith("UPDATE [2024NV].dbo.CODIGOS SET VENDEDOR='0001', MODOTRANS = '3', NAT1 = 9, NAT2 = 1, REGESTAT = 1,"));
            Assert.Contains("DELETE FROM [2024NV].dbo.CUENTAS WHERE LEFT(CODIGO,3) != '430' AND LEFT(CODIGO,3) != '440'", _lstSql);
        }

        // When a database's tabsys list cannot be read, the new group's tables are neither
        // copied without their rows nor emptied: both steps stop and say so.
        [Fact]
        public void TablasDeSistemaQueNoSeLeen_NiSeCopianSinDatosNiSeVacian()
        {
            Responder("[ORIGEN].INFORMATION_SCHEMA.TABLES", "tabla", new object[] { "CONFIG" });
            Responder("[2024NV].INFORMATION_SCHEMA.TABLES", "tabla", new object[] { "CONFIG" });
            Responder("[ORIGEN].sys.indexes", "tabla,indice,indice_primario,indice_tipo_id,indice_orden,columna,indice_id,indice_unico");
            Responder("[ORIGEN].sys.default_constraints", "tabla,campo,constr_nombre,constr_defin");
            object lbCopia = null, lbAjuste = null;

            ConGrupoNuevo(new Dictionary<string, object> { { "_Error_Message", "" } }, () =>
            {
                lbCopia = Llamar(typeof(GrupoempTools), null, "CrearGrupoEjer_CrearTablasBd", "ADDON", "MIADDON", "ORIGEN", "2024NV");
                lbAjuste = Llamar(typeof(GrupoempTools), null, "AjustarDatos_Bd", "2024NV", "ADDON", "MIADDON");
            });

            Assert.False((bool)lbCopia);
            Assert.False((bool)lbAjuste);
            Assert.DoesNotContain(_lstSql, s => s.Contains(" into [2024NV]") || s.StartsWith("TRUNCATE"));
        }

        /// <summary>A view of GESTION!PRUEBA (key CODIGO) holding rows A and B of company 01.</summary>
        private _Vista VistaDePrueba(string tcDefectoNombre = null)
        {
            Responder("INFORMATION_SCHEMA.COLUMNS Where TABLE_NAME = 'PRUEBA'", "COLUMN_NAME,DATA_TYPE,COLUMN_DEFAULT",
                new object[] { "CODIGO", "char", "('')" }, new object[] { "EMPRESA", "char", DBNull.Value },
                new object[] { "NOMBRE", "varchar", (object)tcDefectoNombre ?? DBNull.Value }, new object[] { "IMPORTE", "float", "((0))" });
            Responder("INFORMATION_SCHEMA.TABLE_CONSTRAINTS", "Column_Name", new object[] { "CODIGO" });
            Responder("From [2024AB].dbo.PRUEBA Where", "CODIGO,EMPRESA,NOMBRE,IMPORTE", new object[] { "A", "01", "Uno", 1.5 }, new object[] { "B", "01", "Dos", 2.5 });
            return new _Vista("GESTION", "PRUEBA", new Dictionary<string, object> { { "EMPRESA", "01" } });
        }

        // A row whose key was changed is updated by its old key; a value put back after a
        // save is sent again (the saved value, not the one read, is what it is compared with).
        [Fact]
        public void VistaModificada_SeActualizaPorSuClaveAnterior_YUnValorRepuestoSeEnvia()
        {
            var loVista = VistaDePrueba();
            loVista._Replace("CODIGO", "Z");
            loVista._TableUpdate();
            loVista = VistaDePrueba();
            loVista._GoRecno(1);
            loVista._Replace("NOMBRE", "Otro");
            loVista._DataTable.AcceptChanges();     // what a save that went through leaves
            loVista._Replace("NOMBRE", "Dos");
            loVista._TableUpdate();

            Assert.Equal(new[] { "Update [2024AB].dbo.PRUEBA Set CODIGO = 'Z' Where CODIGO = 'A'", "Update [2024AB].dbo.PRUEBA Set NOMBRE = 'Dos' Where CODIGO = 'B'" },
                _lstSql.Where(s => s.StartsWith("Update")));
        }

        // After a delete the current row is one that is not deleted (none when the deleted
        // row was the only one, just appended); a later delete of all rows keeps the earlier one.
        [Fact]
        public void VistaConUnBorrado_LaFilaActualSigueViva_YBorrarTodoLoConserva()
        {
            var loVista = VistaDePrueba();
            loVista._Delete();
            Assert.Equal("B", loVista._Value("CODIGO"));
            loVista._DeleteAll();
            Assert.Equal(2, loVista._DataTable.Rows.Cast<DataRow>().Count(r => r.RowState == DataRowState.Deleted));

            loVista._Clear();
            Assert.NotNull(loVista._AppendBlank());
            loVista._Delete();
            Assert.Null(loVista._CurrentRow);
        }

        // A blank row takes the defaults it can: none where the column has none, none where
        // the text default does not fit the column's type.
        [Fact]
        public void VistaFilaEnBlanco_ConColumnasSinDefectoOTipadas()
        {
            DataRow loFila = VistaDePrueba("('')")._AppendBlank();

            Assert.Equal(new object[] { "", DBNull.Value, "", DBNull.Value }, loFila.ItemArray);
        }

        // A query asked for at most N rows gives at most N rows.
        [Fact]
        public void ConsultaConNumeroDeRegistros_DevuelveComoMaximoEsos()
        {
            Responder("From [2024AB].dbo.PRUEBA", "CODIGO", new object[] { "A" }, new object[] { "B" }, new object[] { "C" });
            DataTable ldt = new DataTable();

            Assert.True(DB.SQLExec("Select CODIGO From [2024AB].dbo.PRUEBA", ref ldt, 2));
            Assert.Equal(2, ldt.Rows.Count);
        }

        // The activity log switches to the common connection to check its table, and
        // switches back when the table is already there.
        [Fact]
        public void LogDeActividadYaCreado_VuelveALaConexionDelLlamador()
        {
            var ldicConexiones = (Dictionary<string, KeyValuePair<string, string>>)typeof(DB).GetField("_dicConexiones", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var ldicAnteriores = new Dictionary<string, KeyValuePair<string, string>>(ldicConexiones);
            string lcConexion = DB.Conexion, lcAlias = DB.CurrentAlias, lcComunes = DB.DbComunes;
            try
            {
                ldicConexiones["zallavia"] = new KeyValuePair<string, string>("Data Source=COMUN", "");
                ldicConexiones["EMPRESA"] = new KeyValuePair<string, string>("Data Source=EMPRESA", "");
                DB.SQLChangeConnection("EMPRESA");
                DB.DbComunes = "COMU0001";
                DB._RefreshShema("ZALLAVIASYS");
                Responder("FROM [ZALLAVIASYS].dbo.ewaplica", "codigo", new object[] { 2 });
                Responder("FROM [ZALLAVIASYS].INFORMATION_SCHEMA.TABLES", "TABLE_NAME,TABLE_TYPE", new object[] { "LOG_PRUEBA", "BASE TABLE" });

                new EwLogs("PRUEBA", "ZALLAVIASYS", "LOG_PRUEBA");

                Assert.Equal("EMPRESA", DB.CurrentAlias);
                Assert.Equal("Data Source=EMPRESA", DB.Conexion);
            }
            finally
            {
                ldicConexiones.Clear();
                foreach (var loConexion in ldicAnteriores)
                    ldicConexiones.Add(loConexion.Key, loConexion.Value);
                DB.Conexion = lcConexion;
                DB.CurrentAlias = lcAlias;
                DB.DbComunes = lcComunes;
                DB._RefreshShema("ZALLAVIASYS");
            }
        }
    }
}
