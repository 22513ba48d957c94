/*
 * Sends data: it lists groups by table type, collects the tables enabled in TABNETCONF, uploads
 * control files in mode 2 and uploads data files for each selected branch. In automatic mode, each
 * branch's start date comes from its last send date in the configuration's branch list, or from
 * the global period start when none is recorded. Before every upload it registers itself as
 * OfflineUpAndDown._offBase.
 */
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.@global.DependencyInjection;
using brinoria.db;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.offline.Negocio.Clases
{
    internal class AsistenteOffEnvioDatosBizRule : AsistenteOffBase
    {
        public DataTable PrioridadesEnvio;

        private DateTime _dtIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

        public Dictionary<int, string>  Selecteds = new Dictionary<int, string>();

        public Dictionary<int, string> SelectedsAddons = new Dictionary<int, string>();

        public Dictionary<int, bool> Prioridades = new Dictionary<int, bool>();

        /// <summary>
        /// Reads the last send date recorded for the current IdConf.
        /// </summary>
        internal DateTime GetDateIni()
        {
            return _asistenteOfflineDA.GetUltimaFechaEnvio(IdConf);
        }

        public System.Collections.Generic.IList<GrupoDto> GetGroups(int lcTabEnviar)
        {
            using (IOfflineUnitOfWork uow = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                return uow.GruposRepository.GetGrupos(lcTabEnviar);
            }
        }

        /// <summary>
        /// Sube los ficheros de control de versiones de las sucursales
        /// </summary>
        public bool Upload_Control_Files()
        {
            OfflineUpAndDown._offBase = this;

            return OfflineUploader.Upload_Control_Files(2, this.IsCentral, this.IdConf);

        }

        public void MostrarResultado(string mensaje, int nResult, string tcIdLog, int tnIdConf)
        {
            OfflineUpAndDown.MostrarResultado(mensaje, nResult, 2, this.IsCentral, tcIdLog, tnIdConf);
        }

        public bool Upload_Offline_Files(clsOfflineUtils.ReportProgress progressReporter, bool tlAnterior)
        {
            bool result = true;
            DataTable dtSucursalConf = new DataTable();

            // The per-branch configuration is loaded once, before the loop, and only in automatic
            // mode.
            if (this.IsAutomatica == true)
                dtSucursalConf = GetSucursalesConf();                
            
            foreach (string site in this.Sucursales)
            {
                if (this.IsAutomatica == true)
                {
                    // The code is quoted with SQLString so it can be used in the DataTable.Select
                    // filter.
                    DataRow[] sucursales = dtSucursalConf.Select("codigo = " + _asistenteOfflineDA.SQLString(site));

                    // If the branch has no configuration row, the dates from the previous site or
                    // from the caller stay in effect.
                    if (sucursales != null && sucursales.Count() > 0)
                    {
                        if (sucursales[0]["ultfecenv"] == null || sucursales[0]["ultfecenv"] == DBNull.Value)
                        {
                            // With no previous send, the load starts at the global period start
                            // and FechaConf is set to DateTime.MinValue.
                            this.FechaInicial = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                            this.FechaConf = DateTime.MinValue;
                        }
                        else
                        {
                            // Both dates take the last send date; FechaInicial still passes
                            // through its setter's validation against FechaFinal.
                            this.FechaInicial = Convert.ToDateTime(sucursales[0]["ultfecenv"]);
                            this.FechaConf = Convert.ToDateTime(sucursales[0]["ultfecenv"]);
                        }
                    }
                }

                OfflineUpAndDown._offBase = this;
                // Short-circuits like the initial load, so sites after the first failure are not
                // uploaded.
                result = result && OfflineUploader.Upload_Offline_Files(progressReporter, this.FechaConf, this.FechaInicial, this.FechaFinal,
                    site, (this.EnvioImagenes == 0), tlAnterior, this.IsCentral, this.IdConf, false, this.Prioridades);
            }
            return result;
        }

        /// <summary>
        /// Returns a copy of the branches that appear in the configuration's branch list.
        /// </summary>
        public DataTable GetSucursalesConf()
        {
            DataTable dt = dtSucursales.Clone();
            DataTable dtSucConf = _asistenteOfflineDA.GetSucurConf(this.CodigoConfiguracion);

            foreach (DataRow item in dtSucursales.Rows)
            {
                DataRow[] sucursales = dtSucConf.Select(string.Concat("codigo = ", _asistenteOfflineDA.SQLString(item["codigo"])));

                if (sucursales != null && sucursales.Count() > 0)
                {
                    // The flag is set on the row of dtSucursales itself, so those branches stay
                    // selected for the Sucursales property after this call.
                    item["sel"] = 1;
                    dt.ImportRow(item);
                }
            }
            return dt;
        }

        public Dictionary<int, string> CargarDatosEnvio(int ctipo)
        {
            Dictionary<int, string> dicRetorno = new Dictionary<int, string>();

            System.Collections.Generic.IList<GrupoDto> listado;

            using (IOfflineUnitOfWork uow = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                listado = uow.GruposRepository.GetGrupos(ctipo);
            }

            foreach (GrupoDto grupo in listado)
            {              
                foreach(tabrelnet item in grupo.Items)
                {
                    // Only tables enabled for the current configuration in TABNETCONF are kept.
                    if (Configuracion_TabConf(item.ID, "TABNETCONF"))
                    {
                        // An ID that appears in two groups makes Dictionary.Add throw
                        // ArgumentException.
                        dicRetorno.Add(item.ID, item.NOMBRE.TrimEnd());
                    }
                }
            }

            return dicRetorno;
        }

        public bool Configuracion_TabConf(int id, string lcTabla)
        {
            return _asistenteOfflineDA.Configuracion_TabConf(id, lcTabla, this.CodigoConfiguracion);
        }

        public decimal InicializarBarraProgreso(int nDivisor)
        {
            return OfflineUpAndDown.InicializarBarraProgreso(nDivisor);
        }

        public decimal IncrementarBarraProgreso()
        {
            return OfflineUpAndDown.IncrementarBarraProgreso();
        }        
    }
}
