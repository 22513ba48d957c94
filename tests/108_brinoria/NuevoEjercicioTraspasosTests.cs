using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using CallaBex.S50.NuevoEjercicio;
using CallaBex.S50.NuevoEjercicio.Clases;
using CallaBex.S50.NuevoEjercicio.Interficies;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The new-year wizard: its transfers from 2024 to 2025, its welcome page and the group's
    /// new-year settings. SQL Server is absent: the statements are
    /// captured and cancelled before it; the few look-ups a case needs are answered from the
    /// program's query cache (DB._SetTimeCacheTo), as SQL Server would answer them. Every table
    /// copy therefore fails, as a duplicate key or a lost connection makes it fail.
    /// </summary>
    [Collection("Sesion108")]
    public class NuevoEjercicioTraspasosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Config.eModo _eTipo = Config._Tipo;
        private readonly Config.eModoAsistente _eTipoAsistente = Config._TipoAsistente;
        private readonly _Ejercicio _oNuevo = Config._oNuevo;
        private readonly _Ejercicio _oTraspaso = Config._oTraspaso;
        private readonly _Ejercicio _oDatos = Config._oDatos;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();

        public NuevoEjercicioTraspasosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "2024", "[2024AB].dbo." }, { "2025", "[2025AB].dbo." } };
            DB.DbComunes = "COMU0001";
            Config._oNuevo = new _Ejercicio
            {
                _EjerOrigen = "2024", _BdOrigen = "2024AB", _EjerDestino = "2025", _BdDestino = "2025AB",
                _FechaIniOrigen = new DateTime(2024, 1, 1), _FechaFinOrigen = new DateTime(2024, 12, 31),
                _FechaIniDestino = new DateTime(2025, 1, 1), _FechaFinDestino = new DateTime(2025, 12, 31)
            };
            Config._Tipo = Config.eModo.Nuevo;
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            Config._oNuevo = _oNuevo;
            Config._oTraspaso = _oTraspaso;
            Config._Tipo = _eTipo;
            Config._oDatos = _oDatos;
            Config._TipoAsistente = _eTipoAsistente;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            _dicGlobales[tcNombre] = brinoria.@global.EW_GLOBAL._GetVariable(tcNombre);
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        /// <summary>A look-up whose text holds the key is answered with its table; the rest is cancelled.</summary>
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            KeyValuePair<string, DataTable> loRespuesta = _dicRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            if (loRespuesta.Value != null)
            {
                MemoryCache.Default.Set(lcSql, loRespuesta.Value, DateTimeOffset.Now.AddMinutes(1));
                tlOk = true;
                return;
            }
            tlOk = false;
        }

        private List<string> Sentencias(string tcInicio, string tcTabla)
        {
            lock (_lstSql)
                return _lstSql.Where(s => s.TrimStart().StartsWith(tcInicio, StringComparison.OrdinalIgnoreCase) && s.ToUpper().Contains(tcTabla)).ToList();
        }

        private static DataTable Pagares(string tcTercero)
        {
            var ldt = new DataTable();
            ldt.Columns.Add("empresa");
            ldt.Columns.Add(tcTercero);
            ldt.Columns.Add("pagare");
            ldt.Rows.Add("01", "000001", "PAG-1");
            return ldt;
        }

        private static void TraspasarPagares(object toRemesa, IDocDetalle toDetalle)
        {
            var loParams = new _Params { _BdOrigen = "2024" };
            toRemesa.GetType().GetMethod("TraspasarPagares", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(toRemesa, new object[] { toDetalle, loParams });
        }

        // A receivable note of a remittance whose copy to 2025 fails stays in 2024: it is not
        // deleted from the source (before, it was deleted and lost in both years).
        [Fact]
        public void RemesaCobro_UnPagareQueNoSeCopia_NoSeBorraDelOrigen()
        {
            _dicRespuestas["SELECT empresa, cliente, pagare"] = Pagares("cliente");

            TraspasarPagares(new TipoContaRemesaCobro(), new DocDetalle { _empresa = "01", _documento = "7" });

            Assert.Single(Sentencias("SELECT empresa, cliente, pagare", "PAGARE_C"));
            Assert.NotEmpty(Sentencias("SELECT TOP 0", "PAGARE_C"));
            Assert.Empty(Sentencias("DELETE", "PAGARE_C"));
        }

        // The same for a payable note of a payment remittance.
        [Fact]
        public void RemesaPago_UnPagareQueNoSeCopia_NoSeBorraDelOrigen()
        {
            _dicRespuestas["SELECT c.empresa, c.proveedor, c.pagare"] = Pagares("proveedor");

            TraspasarPagares(new TipoContaRemesaPago(), new DocDetalle { _empresa = "01", _documento = "7" });

            Assert.Single(Sentencias("SELECT c.empresa, c.proveedor, c.pagare", "PAGARE_P"));
            Assert.NotEmpty(Sentencias("SELECT TOP 0", "PAGARE_P"));
            Assert.Empty(Sentencias("DELETE", "PAGARE_P"));
        }

        // A quote whose tables cannot be copied is reported as not transferred and stays
        // pending in 2024 (before, it was flagged as transferred and hidden from later runs).
        [Fact]
        public void Presupuesto_QueNoSeCopia_NoSeMarcaComoTraspasado()
        {
            IDatos loPresupuestos = Config.GetClaseDatos(Config.eTipoDato.PresupuestoVenta);

            bool llTraspasado = loPresupuestos._TraspasarDato(new DocDetalle { _empresa = "01", _documento = "     12", _serie = "SA" });

            Assert.False(llTraspasado);
            Assert.NotEmpty(Sentencias("SELECT TOP 0", "C_PRESUV"));
            Assert.Empty(Sentencias("UPDATE", "C_PRESUV"));
        }

        // The sales invoices to carry over are listed: two delivery notes of one invoice give one
        // row with their total (before, grouping them threw for lack of a documento column).
        [Fact]
        public void FacturasDeVenta_DosAlbaranesDeUnaFactura_SeListanComoUna()
        {
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "empresa", "serie", "documento" })
                ldt.Columns.Add(lcColumna, typeof(string));
            ldt.Columns.Add("fecha", typeof(DateTime));
            ldt.Columns.Add("cliente", typeof(string));
            ldt.Columns.Add("nombre", typeof(string));
            ldt.Columns.Add("importe", typeof(decimal));
            ldt.Columns.Add("abdiv", typeof(string));
            ldt.Columns.Add("factura", typeof(string));
            ldt.Columns.Add("fecha_fac", typeof(DateTime));
            ldt.Columns.Add("facturable", typeof(bool));
            ldt.Columns.Add("enuso", typeof(bool));
            ldt.Columns.Add("certifica_num", typeof(int));
            ldt.Rows.Add("01", "SA", "     101", new DateTime(2025, 1, 10), "00000001", "Cliente uno", 100m, "EUR", "       F25", new DateTime(2025, 1, 20), false, false, 0);
            ldt.Rows.Add("01", "SA", "     102", new DateTime(2025, 1, 15), "00000001", "Cliente uno", 50m, "EUR", "       F25", new DateTime(2025, 1, 20), false, false, 0);
            _dicRespuestas["SELECT c.empresa, c.letra as serie, c.numero as documento"] = ldt;

            List<IDocDetalle> loLista = null;
            Assert.True(Config._CargarDocumentosClave(Config.eTipoDato.FacturaVenta, ref loLista));

            IDocDetalle loFactura = Assert.Single(loLista);
            Assert.Equal("       F25", loFactura._factura);
            Assert.Equal(150m, loFactura._importe);
            Assert.Equal("01|       F25", loFactura._clavedoc);
        }

        // In the group's new-year settings, moving a process date of 29 January to February keeps
        // the day the picker's year allows: 29 in a leap year, 28 in another (before, the days
        // were counted in the current year, so in a leap current year a non-leap date threw).
        [Fact]
        public void ConfiguracionDelGrupo_FechaDeProcesoAFebrero_TomaLosDiasDeSuAño()
        {
            Global("wo_lotesconfig", new brinoria.@global.LotesConfig());
            int lnAny = DateTime.IsLeapYear(DateTime.Now.Year) ? 2023 : 2024;
            var loGeneral = new GrupoEmpConfig.General { _Tipoproceso = (decimal)GrupoEmpConfig.General._TiposProceso.Automáticamente, _Diaproceso = new DateTime(lnAny, 1, 29, 10, 0, 0) };
            int lnDias = 0;
            Exception loError = null;

            var loHilo = new Thread(() =>
            {
                try
                {
                    using (var loForm = new Form())
                    {
                        var loPagina = new CallaBex.S50.NuevoEjercicio.UserControls.GupoEmpConfigNuevoEjer();
                        loPagina._General = loGeneral;
                        loForm.Controls.Add(loPagina);
                        loPagina.CreateControl();
                        loPagina._Binding();
                        var loMes = (ComboBox)Campo(loPagina, "ewcomboboxMes");
                        // The user enters the month box and picks February.
                        typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loMes, new object[] { EventArgs.Empty });
                        loMes.SelectedIndex = 1;
                        lnDias = ((ComboBox)Campo(loPagina, "ewcomboboxDia")).Items.Count;
                    }
                }
                catch (Exception ex) { loError = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex; }
            }) { IsBackground = true };
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(30000), "the settings page did not load");

            Assert.Null(loError);
            Assert.Equal(DateTime.DaysInMonth(lnAny, 2), lnDias);
            Assert.Equal(new DateTime(lnAny, 2, DateTime.DaysInMonth(lnAny, 2), 10, 0, 0), loGeneral._Diaproceso);
        }

        private static object Campo(object toObjeto, string tcNombre)
        {
            return toObjeto.GetType().GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(toObjeto);
        }

        // The welcome page opened in the transfer mode while there are no years to transfer
        // between hides that option, so the new-year option it shows is the one chosen.
        [Fact]
        public void Bienvenida_SinEjerciciosDeTraspaso_EligeElNuevoEjercicio()
        {
            Config._oTraspaso = new _Ejercicio();
            Config._Tipo = Config.eModo.Traspaso;
            Config._TipoAsistente = Config.eModoAsistente.Nada;
            Config.eModo? leTipo = null;
            Exception loError = null;

            var loHilo = new Thread(() =>
            {
                try
                {
                    using (var loPagina = new CallaBex.S50.NuevoEjercicio.UserControls.AsistenteBienvenida())
                    {
                        typeof(UserControl).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(loPagina, new object[] { EventArgs.Empty });
                        leTipo = loPagina._Tipo;
                    }
                }
                catch (Exception ex) { loError = ex; }
            }) { IsBackground = true };
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(30000), "the welcome page did not load");

            Assert.Null(loError);
            Assert.Equal(Config.eModo.Nuevo, leTipo);
        }
    }
}
