/*
 * Captures the entry numbers (ASI) of a loaded document's lines and, once that document is
 * deleted, removes the matching HIST_ASI rows in the IMEXASI database. _Load fills the shared
 * list, _Delete reads it, and _DescargarDatos empties it, so a delete only acts on entries
 * captured by an earlier After-phase load.
 */
using brinoria.db;
using brinoria.interficies;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace gardenix.imexasi.Negocio
{

    public class ExtAsientos : brinoria.ewbase._ExtensionAsientos
    {

        /// <summary>
        /// Stays empty unless _Load ran in the After phase, in which case _Delete sends no SQL.
        /// </summary>
        private List<string> _oAsis = new List<string>();

        /// <summary>
        /// Fa les carregapersonalitzada despres.
        /// </summary>
        /// <returns></returns>
        public override bool _Load()
        {
            if (this._eBeforeAfter == TipoExecute.After)
            {
                if (_Documento != null && !string.IsNullOrEmpty(Convert.ToString(_Documento._Numero)))
                {
                    // Lines whose ASI is blank after trimming are skipped.
                    _oAsis = (from IAsientosLinea loLin in _Documento._Lineas where !string.IsNullOrEmpty(loLin._Asi.Trim()) select loLin._Asi).ToList();
                }
            }
            return true;
        }

        public override bool _Delete()
        {
            StringBuilder _loSql = new StringBuilder();

            if (this._eBeforeAfter == TipoExecute.After
                && _Documento != null 
                && !string.IsNullOrEmpty(Convert.ToString(_Documento._Numero))
                && _oAsis.Count > 0)
            {
                foreach (string lcAsi in _oAsis)
                {
                    // Two entries yield two DELETE statements joined by semicolons, sent as one
                    // batch.
                    _loSql.AppendFormat("DELETE FROM {0} WHERE ASI = {1};", DB.SQLDatabase("IMEXASI", "HIST_ASI"), DB.SQLString(lcAsi, 0, ' ', false));
                }
                // The delete succeeds or fails with this single execution.
                return DB.SQLExec(_loSql.ToString());
            }
            return true;
        }

        public override bool _DescargarDatos()
        {
            if (this._eBeforeAfter == TipoExecute.After)
            {
                _oAsis.Clear();
            }

            return true;
        }
    }
}
