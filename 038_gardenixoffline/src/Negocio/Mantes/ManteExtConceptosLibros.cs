/*
 * Adds offline-mode handling to the IRPF book-concept maintenance, where a record is identified by
 * the pair of conirpf and congasing within an exercise rather than by a single code. After a load,
 * it runs a read-only check against CTRL_CIRPF with those three keys. In the Before phase of a
 * delete, it checks the control table by the same keys. If the check passes, it calls
 * InsertDeleteNet under the MANTENIMIENTOS group, filtered by both concept columns. It then
 * removes the control row.
 */
using gardenix.offline.DataAccess;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtConceptosLibros : ManteExtGenerico
    {
        /// <summary>
        /// Cast of _Mante made on the first delete and reused on this instance.
        /// </summary>
        private ConceptoIRPF oConceptoIRPF;

        #region PROPIEDADES
        private readonly string tablaExtendida = "CTRL_CIRPF";
        private readonly int idTabrel = 291;

        #endregion

        #region CONSTRUCTORES
        public ManteExtConceptosLibros(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtConceptosLibros(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        #endregion

        #region METODOS

        public override bool _Load()
        {
            bool bLoad = base._Load();
            if (bLoad && _eBeforeAfter == TipoExecute.After)
            {
                // The read-only check identifies the record by exercise, conirpf and congasing,
                // each formatted with SQLString.
                Dictionary<string, string> identificador = new Dictionary<string, string>() { { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio) }, { "conirpf",_manteExtGenericoDA.SQLString( ((ConceptoIRPF)_Mante)._ConIRPF)}, { "congasing", _manteExtGenericoDA.SQLString(((ConceptoIRPF)_Mante)._ConGasIng) } };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, identificador);
            }
            return bLoad;
        }
        public override bool _Delete()
        {
            bool bDelete = true;
            // New records and records waiting for a code return true without calling the base
            // delete.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oConceptoIRPF == null)
                {
                    oConceptoIRPF = (ConceptoIRPF)_Mante;
                }
                bDelete = base._Delete();
                // The offline work is still gated on _Codigo being non-empty, even though the keys
                // used below are the two concept columns.
                if (!string.IsNullOrEmpty(oConceptoIRPF._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The values are passed raw as objects rather than through SQLString,
                        // because this overload of the check and of the delete takes a dictionary.
                        Dictionary<string, object> identificador = new Dictionary<string, object>() { { "ejercicio", cEjercicio }, { "conirpf", ((ConceptoIRPF)_Mante)._ConIRPF }, { "congasing", ((ConceptoIRPF)_Mante)._ConGasIng } };
                        if (_offlineConfig.RevisarTablaControl(tablaExtendida, identificador))
                        {
                            // The filter must name both columns, since either one alone can match
                            // several concepts.
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oConceptoIRPF._DataBase, oConceptoIRPF._Tabla, 1, cEjercicio, " where conirpf = " + _manteExtGenericoDA.SQLString(oConceptoIRPF._ConIRPF) + " AND congasing = " + _manteExtGenericoDA.SQLString(oConceptoIRPF._ConGasIng));

                        }
                        // Called whether or not the check passed, with the same three-key
                        // dictionary.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, identificador);
                    }

                    return bDelete;
                }
            }
            return true;
        }
        #endregion

    }
}
