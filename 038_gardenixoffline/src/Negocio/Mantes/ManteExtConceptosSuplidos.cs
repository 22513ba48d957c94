/*
 * Extends the maintenance of a ConceptoSuplido record, which _Mante must hold, with offline
 * control over table CTRL_SUPLI and id 281. After a successful base load in the After phase it
 * calls SoloLecturaOffline filtered by the record code. Deleting a stored record runs the base
 * delete first. Then, in the After phase and when the control condition for id 281 holds, it may
 * call InsertDeleteNet for the MANTENIMIENTOS group and clears the control row for that code.
 */
using gardenix.offline.DataAccess;
using brinoria.interficies;
using brinoria.articulo;
using System.Collections.Generic;
using static brinoria.ewbase.ewMante;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtConceptosSuplidos: ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_SUPLI";
        private readonly int idTabrel = 281;
        /// <summary>
        /// Set from _Mante on the first delete past the state check and reused by later deletes.
        /// </summary>
        private ConceptoSuplido oConceptoSuplido;

        public ManteExtConceptosSuplidos(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtConceptosSuplidos(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }
        public override bool _Load()
        {
            bool cargar = base._Load();
            //soloLectura
            if (cargar && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> wheres = new Dictionary<string, string>() { { "codigo", _manteExtGenericoDA.SQLString(((ConceptoSuplido)this._Mante)._Codigo, 0, ' ', false) } };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel, 0, ' ', false) }, tablaExtendida, wheres);
            }
            return cargar;
        }

        public override bool _Delete()
        {
            bool borrar = true;
            // New records or ones waiting for a code skip the base delete, and true is returned.
            if (((ConceptoSuplido)this._Mante)._Estado != _EstadosMantenimiento.EntrandoNuevo && ((ConceptoSuplido)this._Mante)._Estado != _EstadosMantenimiento.EsperandoCodigo)
            {
                if (oConceptoSuplido == null)
                {
                    oConceptoSuplido = (ConceptoSuplido)this._Mante;
                }

                borrar = base._Delete();

                if (!string.IsNullOrEmpty(oConceptoSuplido._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.After && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // InsertDeleteNet runs only when this check returns true; the group here
                        // is MANTENIMIENTOS and the filter matches the code.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oConceptoSuplido._Codigo, "", "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oConceptoSuplido._DataBase, oConceptoSuplido._Tabla, 1, this.cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oConceptoSuplido._Codigo, 0, ' ', false));
                        }

                        // Removed whether or not InsertDeleteNet was called.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oConceptoSuplido._Codigo, "codigo", "", "", "");
                    }
                    // The base result is returned only for a non-empty code; otherwise the method
                    // returns true.
                    return borrar;
                }
            }
            return true;
        }
    }
}
