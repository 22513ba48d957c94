/*
 * Adds offline-mode handling to the additional-fields maintenance. After a successful load, it
 * runs read-only checks against the control tables. Before deleting a stored record, it updates
 * those control tables. Both paths cast _Mante to CamposAdicionales, so _Mante must be set, by the
 * two-argument constructor or by the caller, before _Load or _Delete runs. A record counts as a
 * lot field only when the global lots module is on and its own _Lotes flag is set. That choice
 * switches the control table, the relation id and whether the exercise takes part in the key.
 */
using gardenix.offline.DataAccess;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.global;
using brinoria.interficies;
using System.Collections.Generic;
using System.Windows.Forms;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtCamposAdicionales : ManteExtGenerico
    {
        /// <summary>
        /// Cast of _Mante made on the first delete and reused by later deletes on the same
        /// instance.
        /// </summary>
        private CamposAdicionales oCampoAdicional;

        #region PROPIEDADES

        /// <summary>
        /// Read once per instance from the global lots configuration; the load and delete paths
        /// each combine it with the record's own _Lotes flag.
        /// </summary>
        private readonly bool _lLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        #endregion

        #region CONSTRUCTORES

        public ManteExtCamposAdicionales(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtCamposAdicionales(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }
        #endregion

        #region METODOS


        public override bool _Load()
        {
            bool bLoad = base._Load();
            // Runs only when the base load succeeded and only in the After phase; the Before phase
            // just passes the base result through.
            if (bLoad && _eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> identificadorNew = new Dictionary<string, string>() { { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio) }, { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) } };
                SoloLecturaOffline(new List<string>() { "17" }, "CTRL_MCAM", identificadorNew);
                // Lot fields get a second read-only check against the lot control table, keyed by
                // code alone, without the exercise.
                if (_lLotes && ((CamposAdicionales)_Mante)._Lotes)
                {
                    identificadorNew = new Dictionary<string, string>() { { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) } };
                    SoloLecturaOffline(new List<string>() { "199" }, "CTRL_MCAML", identificadorNew);
                }

            }
            return bLoad;
        }

        public override bool _Delete()
        {
            bool bDelete = true;
            // Records still being entered or waiting for a code return true straight away, without
            // calling the base delete.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oCampoAdicional == null)
                {
                    oCampoAdicional = (CamposAdicionales)_Mante;
                }
                bDelete = base._Delete();

                // With an empty code the base result is dropped and control falls through to the
                // final return true.
                if (!string.IsNullOrEmpty(oCampoAdicional._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before)
                    {
                        // Example: with the lots module on and the record flagged as a lot, this
                        // gives table ctrl_mcaml, relation id 199 and an empty exercise; every
                        // other case gives ctrl_mcam, 17 and the current exercise.
                        string tablaControlManten = _lLotes && ((CamposAdicionales)_Mante)._Lotes ? "ctrl_mcaml" : "ctrl_mcam";
                        int idTabrel = _lLotes && ((CamposAdicionales)_Mante)._Lotes ? 199 : 17;
                        string ejercicio = _lLotes && ((CamposAdicionales)_Mante)._Lotes ? string.Empty : cEjercicio;
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            if (_offlineConfig.RevisarTablaControlManten(tablaControlManten, oCampoAdicional._Codigo, ejercicio, "", ""))
                            {
                                _offlineConfig.InsertDeleteNet("ARTICULO", oCampoAdicional._DataBase, oCampoAdicional._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oCampoAdicional._Codigo));
                            }
                            // Called whether or not the check above passed, with the same table
                            // and exercise chosen earlier.
                            _offlineConfig.DeleteTablaControlManten(tablaControlManten, oCampoAdicional._Codigo, "codigo", ejercicio);
                        }
                        

                    }

                    return bDelete;
                }
            }
            return true;
        }
        #endregion
    }
}
