/*
 * Adds offline control to the maintenance of an electronic-invoice template (PlantillasFactElec),
 * on top of ManteExtGenerico. After a successful load, it asks the inherited SoloLecturaOffline
 * whether the record is read-only. The check uses the record's empresa and codigo, control table
 * CTRL_PLEFA and relation id 365. On delete, in the Before phase and only when the
 * maintenance-control condition holds for that id, it records a net deletion if the control table
 * has the row, and then removes the control entry.
 */
using gardenix.offline.DataAccess;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtPlantillasFacturaElectronica : ManteExtGenerico
    {
        #region Variables

        /// <summary>
        /// The control table name and the relation id below are used as a pair by both _Load and
        /// _Delete.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_PLEFA";
        private readonly int idTabrel = 365;

        private PlantillasFactElec oPlantillaFacturaElectronica;

        #endregion Variables

        /// <summary>
        /// Chains to the one-argument constructor for the data-access object and then attaches the
        /// main maintenance object that every override casts.
        /// </summary>
        public ManteExtPlantillasFacturaElectronica(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        #region Constructors

        public ManteExtPlantillasFacturaElectronica(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA) { }

        #endregion


        #region Overrides

        public override bool _Load()
        {
            bool returnValue = base._Load();

            // The read-only check runs only in the After phase, and only when the base load
            // succeeded.
            if (returnValue && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "empresa", this._manteExtGenericoDA.SQLString(((PlantillasFactElec)this._Mante)._Empresa) },
                    { "codigo", this._manteExtGenericoDA.SQLString(((PlantillasFactElec)this._Mante)._Codigo) }
                };

                this.SoloLecturaOffline(new List<string> { this._manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, filtros);

            }


            return returnValue;
        }

        public override bool _Delete()
        {
            bool returnValue = true;


            // Records that are still being entered or are waiting for a code have nothing stored
            // offline, so they skip all work and return true.
            if (((PlantillasFactElec)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((PlantillasFactElec)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {

                // The template is cached on the first delete and reused on later calls.
                if (this.oPlantillaFacturaElectronica == null) { this.oPlantillaFacturaElectronica = (PlantillasFactElec)base._Mante; }
                returnValue = base._Delete();

                if (!string.IsNullOrEmpty(this.oPlantillaFacturaElectronica._Codigo))
                {
                    if (this._eBeforeAfter == TipoExecute.Before && this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (this._offlineConfig.RevisarTablaControlManten(this.tablaExtendida, this.oPlantillaFacturaElectronica._Codigo, "", "empresa", this.cEmpresa))
                        {
                            this._offlineConfig.InsertDeleteNet("CLIENTES", this.oPlantillaFacturaElectronica._DataBase, this.oPlantillaFacturaElectronica._Tabla, 1, this.cEjercicio,
                                                                " where empresa = " + this._manteExtGenericoDA.SQLString(this.oPlantillaFacturaElectronica._Empresa) +
                                                                " AND codigo = " + this._manteExtGenericoDA.SQLString(this.oPlantillaFacturaElectronica._Codigo));
                        }

                        // The control entry is removed whenever the condition holds, even when
                        // RevisarTablaControlManten found no row.
                        this._offlineConfig.DeleteTablaControlManten(this.tablaExtendida, this.oPlantillaFacturaElectronica._Codigo, "", "", "empresa", this.cEmpresa);
                    }

                    // Returns the base result; an empty code falls through to the final true.
                    return returnValue;
                }

            }


            return true;

        }

        #endregion Overrides
    }
}
