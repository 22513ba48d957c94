/*
 * Runs the initial load: it lists the groups visible for loading, uploads control files in mode 1
 * and uploads data files for each selected branch. Before each upload it registers itself as
 * OfflineUpAndDown._offBase, and it passes true where the send assistant passes false.
 */
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.@global.DependencyInjection;
using System.Collections.Generic;
using System.Data;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// Clase para la transferencia de datos de central a sucursal y viceversa
    /// </summary>
    internal class AsistenteOffCargaInicialBizRule : AsistenteOffBase
    {
        public System.Collections.Generic.IList<GrupoDto> GetGroups()
        {
            // The unit of work is disposed when the using block ends, after the groups are read.
            using (IOfflineUnitOfWork uow = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                return uow.GruposRepository.GetGruposVisiCarga();
            }
        }

        public DataTable PrioridadesEnvio;

        public Dictionary<int, string> Selecteds = new Dictionary<int, string>();

        public Dictionary<int, bool> Prioridades = new Dictionary<int, bool>();

        public bool Upload_Control_Files()
        {
            OfflineUpAndDown._offBase = this;

            return OfflineUploader.Upload_Control_Files(1, this.IsCentral, this.IdConf);
        }

        public bool Upload_Offline_Files(clsOfflineUtils.ReportProgress progressReporter, bool tlAnterior)
        {
            bool retorno = true;

            // Because of &&, once one site fails the remaining sites are skipped: if the second of
            // three sites fails, the third is never uploaded and false is returned.
            foreach (string site in this.Sucursales)
            {
                OfflineUpAndDown._offBase = this;

                retorno = retorno && OfflineUploader.Upload_Offline_Files(
                    progressReporter,
                    this.FechaConf,
                    this.FechaInicial,
                    this.FechaFinal,
                    site,
                    (this.EnvioImagenes == 0 ),
                    tlAnterior,
                    this.IsCentral,
                    this.IdConf,
                    true,
                    this.Prioridades);
            }
            return retorno;
        }

        public void MostrarResultado(string mensaje, int nResult, string tcIdLog, int tnIdConf)
        {
            OfflineUpAndDown.MostrarResultado(mensaje, nResult, 1, this.IsCentral, tcIdLog, tnIdConf);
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
