/*
 * Extends the maintenance of a ConceptoCuota record, which _Mante must hold, with offline control.
 * After a successful base load in the After phase it calls SoloLecturaOffline with control table
 * ctrl_conc, id 100 and the record code as filter. Deleting a stored record runs the base delete
 * first. Then, in the After phase and when the control condition for id 100 holds, it may call
 * InsertDeleteNet for the CLIENTES group and clears the ctrl_conc row for that code.
 */
using gardenix.offline.DataAccess;
using brinoria.interficies;
using brinoria.cliente;
using System.Collections.Generic;
using static brinoria.ewbase.ewMante;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtConCuo: ManteExtGenerico
    {
        private readonly string tablaExtendida = "ctrl_conc";
        private readonly int idTabrel = 100;
        /// <summary>
        /// Set from _Mante on the first delete that passes the state check and reused by later
        /// deletes.
        /// </summary>
        private ConceptoCuota oConceptoCuota;

        public ManteExtConCuo(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtConCuo(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }
        public override bool _Load()
        {
            bool cargar = base._Load();
            //soloLectura
            if (cargar && this._eBeforeAfter == TipoExecute.After)
            {
                // The code goes through SQLString before it is used as the value for the codigo
                // column.
                Dictionary<string, string> wheres = new Dictionary<string, string>() { { "codigo", _manteExtGenericoDA.SQLString(((ConceptoCuota)this._Mante)._Codigo, 0, ' ', false) } };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel, 0, ' ', false) }, tablaExtendida, wheres);
            }
            return cargar;
        }

        public override bool _Delete()
        {
            bool borrar = true;
            // Records still being entered or waiting for a code are not stored yet, so true is
            // returned without calling the base delete.
            if (((ConceptoCuota)this._Mante)._Estado != _EstadosMantenimiento.EntrandoNuevo && ((ConceptoCuota)this._Mante)._Estado != _EstadosMantenimiento.EsperandoCodigo)
            {
                if (oConceptoCuota == null)
                {
                    oConceptoCuota = (ConceptoCuota)this._Mante;
                }

                borrar = base._Delete();

                // With an empty code the base result is dropped and the method falls through to
                // return true.
                if (!string.IsNullOrEmpty(oConceptoCuota._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.After && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oConceptoCuota._Codigo, "", "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("CLIENTES", oConceptoCuota._DataBase, oConceptoCuota._Tabla, 1, this.cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oConceptoCuota._Codigo, 0, ' ', false));
                        }

                        // The ctrl_conc row is removed whether or not InsertDeleteNet was called.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oConceptoCuota._Codigo, "codigo", "", "", "");
                    }
                    return borrar;
                }
            }
            return true;
        }
    }
}
