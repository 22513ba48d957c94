/*
 * Handles the receive step of the offline assistant. It decides whether step one may go on, builds
 * the branch list, and downloads control and data files through the static OfflineDownloader and
 * OfflineUpAndDown helpers. Each download first stores this instance in OfflineUpAndDown._offBase
 * so the helpers act on the current assistant. Progress and result calls are passed straight to
 * OfflineUpAndDown.
 */
using System;
using System.Data;

namespace gardenix.offline.Negocio.Clases
{
	class AsistenteOffRecepcionBizRule : AsistenteOffBase
	{

		public override bool AlmenosUnoMarcadaActivaPaso1()
		{
			// With receive type 1, step one always counts as having a selection; other types use
			// the base rule.
			if (TipoRecepcion == 1)
			{
				return true;
			}
			else
			{
				return base.AlmenosUnoMarcadaActivaPaso1();
			}

		}

		public DataTable GetSucursalesTodas()
		{
			// Clone copies only the schema, so the result starts with no rows.
			DataTable dtSucursalesLocal = this.dtSucursales.Clone();

			foreach (DataRow rw in this.dtSucursales.Rows)
			{
				//Se añaden todas las sucursales activas
				if (Convert.ToInt32(rw["activa"])!=0)
				{
					// This marks the row in the shared source table as well, not only in the
					// returned copy.
					rw["sel"] = 1;
					dtSucursalesLocal.ImportRow(rw);
				}
				
			}

			return dtSucursalesLocal;
		}

		public bool Download_Control_Files()
		{
			OfflineUpAndDown._offBase = this;
			return  OfflineDownloader.Download_Control_Files(IdConf, CodigoSucursal);
		}


		public bool Download_Offline_Files(clsOfflineUtils.ReportProgress progressReporter, bool  tlAnterior)
		{
			bool lbResult = true;

			// Resets the static flags before downloading, so values left from an earlier run are
			// not kept; the downloader sets them again.
			OfflineDownloader.conCargaInicial = false;
			OfflineDownloader.conDatosStock = false;

			//Si es central debe bajarse los datos de todas las sucursales
			if (this.IsCentral)
			{
				foreach (string tcCodigoSucLocal in this.Sucursales)
				{
					OfflineUpAndDown._offBase = this;
					// The && short-circuits: after one branch fails, the later branches are not
					// downloaded at all.
					lbResult = lbResult && OfflineDownloader.Download_Offline_Files(progressReporter, DateTime.MinValue,DateTime.MaxValue, tcCodigoSucLocal, this.EnviarImagenes, tlAnterior, this.IsCentral , this.IdConf);
				}

                // Stock is recalculated once, after all branches, and only if some download
                // reported stock data.
                if (!this.NoRecalculoStockTrasRecibir && OfflineDownloader.conDatosStock)
                {
                    //Recalcula el stock para todos los grupos de empresa
                    this._TextStepDetalle = "Recalculando stocks";
                    velnetor.Recalculo_Stocks loRecalculo = new velnetor.Recalculo_Stocks();
                    loRecalculo._Recalcular_Stocks("", "");
                }



            }
			else //Si es sucursal deben bajarse solo los datos de la sucursal
			{
				OfflineUpAndDown._offBase = this;
				lbResult =  OfflineDownloader.Download_Offline_Files(progressReporter, DateTime.MinValue, DateTime.MaxValue, this.CodigoSucursal, this.EnviarImagenes, tlAnterior, this.IsCentral, this.IdConf);
			}



			// Copies the flag only after every download has had a chance to set it.
			this.ConCargaInicial = OfflineDownloader.conCargaInicial;

			return lbResult;
		}

        public decimal InicializarBarraProgreso(int nDivisor)
        {
            return OfflineUpAndDown.InicializarBarraProgreso(nDivisor);
        }

        public decimal IncrementarBarraProgreso()
        {
            return OfflineUpAndDown.IncrementarBarraProgreso();
        }

        /// <summary>
        /// Always reports with the receive type (3), whatever kind of receive actually ran.
        /// </summary>
        public void MostrarResultado(string mensaje, int nResult, string tcIdlog, int tnIdConf)
        {
            OfflineUpAndDown.MostrarResultado(mensaje, nResult, 3, this.IsCentral, tcIdlog, tnIdConf);
        }

    }
}
