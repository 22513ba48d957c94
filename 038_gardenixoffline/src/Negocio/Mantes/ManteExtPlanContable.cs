/*
 * Extends the generic maintenance extension for a PlanContable record so that, when bEsCentral is
 * false, the record is read-only and cannot be created, and so that removed data is queued as
 * delete entries. In its After phase, _Load checks read-only status against the CTRL_PLAN control
 * table. When deletion control applies to a record being edited, it also keeps a snapshot of the
 * record's secondary pairs. In its After phase, _Save compares the current pairs with that
 * snapshot and queues one delete for each pair that is gone. In its Before phase, _Delete queues a
 * delete of the record itself and removes its control-table entry, so _Load must run before _Save
 * for removed pairs to be found.
 */
using gardenix.offline.DataAccess;
using static gardenix.offline.Negocio.Clases.OfflineConfig;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtPlanContable : ManteExtGenerico
    {
        /// <summary>
        /// Set from the main record on the first _Delete call and never reassigned, so later
        /// deletes on this instance reuse that same object.
        /// </summary>
        private PlanContable oPlanAnalitico;
        private readonly string tablaExtendida = "CTRL_PLAN";
        private readonly int idTabrel = 269;
        private readonly string claveTab = "MANTENIMIENTOS";
        /// <summary>
        /// Snapshot of the secondary pairs taken in _Load. It stays empty until then, and
        /// GestionarSecundariasBorradas compares against it.
        /// </summary>
        private List<CamposFiltroExtendido> listaSecundarias = new List<CamposFiltroExtendido>();

        /// <summary>
        /// Runs the data-access constructor first, then attaches the main maintenance object that
        /// every override casts to PlanContable.
        /// </summary>
        public ManteExtPlanContable(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtPlanContable(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        { }

        public override bool _Validar_Solo_Lectura()
        {
            bSoloLectura = base._Validar_Solo_Lectura();
            // Whatever the base result, a non-central installation is always read-only.
            if (!bEsCentral)  {
                bSoloLectura = true;
            }
            return bSoloLectura;
        }

        public override bool _New(string tcCodigo = "")
        {
            var res = base._New(tcCodigo);
            if (!bEsCentral)
            {
                bSoloLectura = true;
                // Returning false blocks creating a record when bEsCentral is false, even if the
                // base call succeeded.
                res = false;
            }
            return res;
        }

        public override bool _Load()
        {
            var res = base._Load();
            // Runs only after a successful base load and only in the After phase, when the
            // record's code is available.
            if (res && _eBeforeAfter == TipoExecute.After)
            {
                // Column-to-quoted-value filter identifying this record by exercise and code; the
                // same filter is reused for the read-only check and the deletion-control check.
                var condicionCampos = new Dictionary<string, string>
                    {
                        { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio) },
                        { "codigo", _manteExtGenericoDA.SQLString(((PlanContable)_Mante)._Codigo) }
                    };

                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, condicionCampos);

                // Even if the control table leaves the record writable, a non-central installation
                // is forced back to read-only.
                if (!bSoloLectura && !bEsCentral)
                {
                    this.bSoloLectura = true;
                }

                if (((PlanContable)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    if (!bSoloLectura && this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        ControlBorradosOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, condicionCampos);
                        if (bControlBorrados)
                        {
                            // Cleared first so that a record without secondaries does not keep the
                            // pairs of a previously loaded record.
                            this.listaSecundarias.Clear();
                            if (((PlanContable)_Mante)._SecundariasPlan != null && ((PlanContable)_Mante)._SecundariasPlan._Items != null)
                            {
                                // Each secondary item becomes one pair of secnivel1/secnivel2
                                // column values, the same shape GestionarSecundariasBorradas
                                // builds for comparison.
                                this.listaSecundarias = ((PlanContable)_Mante)._SecundariasPlan._Items.Select(t =>
                                 new CamposFiltroExtendido
                                 {
                                     campo1 = "secnivel1",
                                     valor1 = t._Secundaria1,
                                     campo2 = "secnivel2",
                                     valor2 = t._Secundaria2
                                 }).ToList();
                            }
                        }
                    }
                }
            }
            return res;
        }

        public override bool _Save()
        {
            var res = base._Save();

            // The Before phase always reports success, whatever the base result; removed pairs are
            // only processed after the save.
            if (_eBeforeAfter == TipoExecute.Before)
                return true;

            if (!string.IsNullOrEmpty(((PlanContable)_Mante)._Codigo))
            {
                GestionarSecundariasBorradas();
            }
            return res;

        }

        public override bool _Delete()
        {
            var res = true;
            // A record still being entered or waiting for a code has nothing stored yet, so the
            // method returns true without calling the base delete.
            if (((PlanContable)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((PlanContable)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oPlanAnalitico == null)
                {
                    this.oPlanAnalitico = (PlanContable)_Mante;
                }
                res = base._Delete();

                if (!string.IsNullOrEmpty(oPlanAnalitico._Codigo))
                {
                    // The record delete is queued only in the Before phase, while the record still
                    // exists, and only if the configuration enables control for id 269.
                    if (_eBeforeAfter == TipoExecute.Before && this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (this._offlineConfig.RevisarTablaControlManten(tablaExtendida, oPlanAnalitico._Codigo, cEjercicio, "", ""))
                        {
                            this._offlineConfig.InsertDeleteNet(claveTab, oPlanAnalitico._DataBase, oPlanAnalitico._Tabla,
                               1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oPlanAnalitico._Codigo));
                        }

                        // The control entry is removed whether or not a delete was queued above.
                        this._offlineConfig.DeleteTablaControlManten(tablaExtendida, oPlanAnalitico._Codigo, "", cEjercicio, "", "");
                    }
                    // Returns the base result; when the code is empty, execution falls through to
                    // return true.
                    return res;
                }
            }
            return true;
        }

        private void GestionarSecundariasBorradas()
        {
            var secundariasNuevas = new List<CamposFiltroExtendido>();
            // With no secondary list, nothing is queued, even if the snapshot held pairs.
            if (((PlanContable)_Mante)._SecundariasPlan != null && ((PlanContable)_Mante)._SecundariasPlan._Items != null)
            {
                secundariasNuevas = ((PlanContable)_Mante)._SecundariasPlan._Items.Select(t =>
                                     new CamposFiltroExtendido
                                     {
                                         campo1 = "secnivel1",
                                         valor1 = t._Secundaria1,
                                         campo2 = "secnivel2",
                                         valor2 = t._Secundaria2
                                     }).ToList();
                if (bControlBorrados)
                {
                    // One id groups all deletes from this save. orden rises once per queued
                    // delete, so a starting value of 5 with two removed pairs gives 5 and 6.
                    string idControlDeleteNet = this._offlineConfig.GenerarRandomId();
                    int orden = _offlineConfig.GetNewOrdenDeleteNet(claveTab);
                    foreach (var secOriginal in this.listaSecundarias)
                    {
                        // A snapshot pair missing from the current list was removed during
                        // editing.
                        if (!secundariasNuevas.Contains(secOriginal))
                        {
                            // Targets the single removed pair by both secondary levels, limited to
                            // the current plan's code.
                            string condicionDelete = " WHERE secnivel1 = " + _manteExtGenericoDA.SQLString(secOriginal.valor1) +
                                                     " AND secnivel2 = " + _manteExtGenericoDA.SQLString(secOriginal.valor2) +
                                                     " AND plancont = " + _manteExtGenericoDA.SQLString(((PlanContable)_Mante)._Codigo);

                            this._offlineConfig.InsertDeleteNet(idControlDeleteNet, claveTab, "GESTION",
                                      "PLAN_D", 0, orden, cEjercicio, condicionDelete);
                            orden++;
                        }
                    }
                }
            }
        }
    }
}
