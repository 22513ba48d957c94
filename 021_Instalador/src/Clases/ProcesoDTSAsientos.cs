/*
 * Runs a post-install pass over the shared (comunes) and year databases, and only for the Comunes
 * action. First it copies predefined entries (asinom headers and asidefin details) that exist in
 * the shared database but not, by name, in a year database. Each copy gets a new numeric code
 * above every code already used there. Then it turns closing entries flagged cierre89 into type 8
 * in at most two year databases. Problems are reported through NotificarError and never stop the
 * process; _Execute returns true in every case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.Clases
{
    public class ProcesoDTSAsientos: ProcesoDTSPostBase
    {
        /// <summary>
        /// Set by _Execute; _cDataBaseComunes and the loops over _dicEjer read it.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseComunes
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }

        #region -- Get/Set --
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> laAccionProcesoAdicional = new List<AccionProcesoAdicional>();
                laAccionProcesoAdicional.Add(AccionProcesoAdicional.Comunes);
                return laAccionProcesoAdicional;
            }
        }

        public override string _Descripcion
        {
            get { return "Revisiones asientos y asientos predefinidos."; }
        }

        public override bool _EjecutarSiempre
        {
            get { return true; }
        }
        #endregion -- Get/Set --

        #region -- Métodos públicos --
        /// <summary>
        /// Any action other than Comunes is treated as done without touching data.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;

            if (toAction != AccionProcesoAdicional.Comunes)
            {
                return true;
            }

            RevisionAsientos();

            return true;
        }
        #endregion -- Métodos públicos --

        #region -- Métodos privados --

        /// <summary>
        /// Predefined entries are copied before the closing-entry update; the two steps touch
        /// different tables.
        /// </summary>
        private bool RevisionAsientos()
        {
            this.asientosPredefinidos();
            this.asientos();
            return true;
        }

        #region -- Asientos Predefinidos --
        private void asientosPredefinidos()
        {
            this.asiPredefComunes2Gestion();
        }

        /// <summary>
        /// Loads the shared headers and details once, and copies nothing if either table is empty.
        /// In each year database, a shared header is copied when no header with the same nombre
        /// exists there. After each copy, both year tables are reloaded so that the next computed
        /// code takes the inserted row into account.
        /// </summary>
        private void asiPredefComunes2Gestion()
        {
            string lcBdComun = string.Empty;
            string lcCodigo = string.Empty;
            string lcNombre = string.Empty;
            string lcCodigoNuevo = string.Empty;

            DataTable ldtAsiNomComunes = new DataTable();
            DataTable ldtAsiDefinComunes = new DataTable();
            DataTable ldtAsiNomGestion = new DataTable();
            DataTable ldtAsiDefinGestion = new DataTable();
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_cDataBaseComunes, "asinom") + " order by codigo", ref ldtAsiNomComunes);
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_cDataBaseComunes, "asidefin") + " order by codigo", ref ldtAsiDefinComunes);
            if (ldtAsiNomComunes.Rows.Count == 0 || ldtAsiDefinComunes.Rows.Count == 0)
            {
                Functions._DisposeDatatable(ldtAsiNomComunes);
                Functions._DisposeDatatable(ldtAsiDefinComunes);
                return;
            }

            foreach (KeyValuePair<string, InfoBd> item in this._oInfoGrupo._dicEjer)
            {
                lcBdComun = item.Value._bd.Trim();
                DB.SQLExec("select * from " + DB.SQLDatabaseReal(lcBdComun, "asinom") + " order by codigo", ref ldtAsiNomGestion);
                DB.SQLExec("select * from " + DB.SQLDatabaseReal(lcBdComun, "asidefin") + " order by codigo", ref ldtAsiDefinGestion);
                foreach (DataRow ldrAsiNomCom in ldtAsiNomComunes.Rows)
                {
                    lcCodigo = Convert.ToString(ldrAsiNomCom["codigo"]);
                    lcNombre = Convert.ToString(ldrAsiNomCom["nombre"]);
                    // Makes DataTable.Select compare names without regard to case, so 'Ventas' and
                    // 'VENTAS' count as the same name.
                    ldtAsiNomGestion.CaseSensitive = false;
                    if (ldtAsiNomGestion.Select("nombre=" + DB.SQLString(lcNombre)).Count() <= 0)
                    {
                        lcCodigoNuevo = this.obtenerNuevoCodigoAsiPredef(ldtAsiNomGestion, ldtAsiDefinGestion);
                        if (!string.IsNullOrWhiteSpace(lcCodigoNuevo))
                        {
                            this.insertarAsiPredef(lcCodigo, ldtAsiNomComunes, ldtAsiDefinComunes, lcCodigoNuevo, lcBdComun);
                            DB.SQLExec("select * from " + DB.SQLDatabaseReal(lcBdComun, "asinom") + " order by codigo", ref ldtAsiNomGestion);
                            DB.SQLExec("select * from " + DB.SQLDatabaseReal(lcBdComun, "asidefin") + " order by codigo", ref ldtAsiDefinGestion);
                        }
                    }
                }
            }

            Functions._DisposeDatatable(ldtAsiNomComunes);
            Functions._DisposeDatatable(ldtAsiDefinComunes);
            Functions._DisposeDatatable(ldtAsiNomGestion);
            Functions._DisposeDatatable(ldtAsiDefinGestion);
        }

        /// <param name="tdtAsiNomGestion"></param>
        /// <param name="ldtAsiDefinGestion"></param>
        /// <returns></returns>
        private string obtenerNuevoCodigoAsiPredef(DataTable tdtAsiNomGestion, DataTable ldtAsiDefinGestion)
        {
            // Takes the larger of the next free codes from headers and details, so the new code is
            // unused in both tables. Example: a highest header code of 7 and a highest detail code
            // of 12 give '0000000008' and '0000000013', and the result is '0000000013'.
            string lcCodigo = string.Empty;
            string lcCodigoNuevoAsiNom = string.Empty;
            string lcCodigoNuevoAsiDefin = string.Empty;

            lcCodigoNuevoAsiNom = this.getMaxCodigoDatatable(tdtAsiNomGestion);
            lcCodigoNuevoAsiDefin = this.getMaxCodigoDatatable(ldtAsiDefinGestion);

            if (Convert.ToInt64(lcCodigoNuevoAsiNom) > Convert.ToInt64(lcCodigoNuevoAsiDefin))
            {
                lcCodigo = lcCodigoNuevoAsiNom;
            }
            else
            {
                lcCodigo = lcCodigoNuevoAsiDefin;
            }
            return lcCodigo;
        }

        /// <param name="tdtDataTable"></param>
        /// <returns></returns>
        private string getMaxCodigoDatatable(DataTable tdtDataTable)
        {
            // Returns the highest numeric codigo plus one, left-padded with zeros to 10
            // characters. Codes that do not parse as long are ignored, as are values not above
            // zero. An empty table, or one with no positive numeric code, yields '0000000001'.
            // Example: codes '0000000041' and 'ABC' give '0000000042'.
            string lcCodigoRet = string.Empty;
            long lnValorNumCod = 0;
            long lnMaxValorNumeerico = 0;
            foreach (DataRow ldrRow in tdtDataTable.Rows)
            {
                if (long.TryParse(Convert.ToString(ldrRow["codigo"]), out lnValorNumCod) && lnValorNumCod > lnMaxValorNumeerico)
                {
                    lnMaxValorNumeerico = lnValorNumCod;
                }
            }
            if (lnMaxValorNumeerico == 0)
            {
                lcCodigoRet = "1".PadLeft(10, '0');
            }
            else
            {
                lcCodigoRet = Convert.ToString(lnMaxValorNumeerico + 1).Trim().PadLeft(10, '0');
            }
            return lcCodigoRet;
        }

        /// <param name="tcCodigoOrigen"></param>
        /// <param name="tdtAsiNomComunes"></param>
        /// <param name="tdtAsiDefinComunes"></param>
        /// <param name="tcCodigoDestino"></param>
        /// <param name="tcBdEjer"></param>
        private void insertarAsiPredef(string tcCodigoOrigen, DataTable tdtAsiNomComunes, DataTable tdtAsiDefinComunes, string tcCodigoDestino, string tcBdEjer)
        {
            // Copies one header and its detail rows under tcCodigoDestino, with fresh uppercase
            // GUIDs and current timestamps. The detail is written only if the header bulk copy
            // succeeded. CopyToDataTable throws when no row matches the source code; that lands in
            // the catch and is reported like any other error.
            try
            {
                DataTable ldtAsiNomInsertar = tdtAsiNomComunes.Select("codigo=" + DB.SQLString(tcCodigoOrigen)).CopyToDataTable();
                ldtAsiNomInsertar.AsEnumerable().ToList().ForEach(loRow =>
                {
                    loRow["codigo"] = tcCodigoDestino;
                    loRow["guid_id"] = Guid.NewGuid().ToString().ToUpper();
                    loRow["created"] = DateTime.Now;
                    loRow["modified"] = DateTime.Now;
                });
                ldtAsiNomInsertar.AcceptChanges();
                if (!DB._SQLVolcadoMasivo(ldtAsiNomInsertar, DB.SQLDatabaseReal(tcBdEjer, "asinom"), comandoTimeout: 2700))
                {
                    this.NotificarError("ERROR no se ha podido copiar la cabecera del asiento predefinido '" + tcCodigoOrigen + "' de COMUNES a GESTION (" + tcBdEjer + ")");
                }
                else
                {
                    DataTable lcAsiDefinInsertar = tdtAsiDefinComunes.Select("codigo=" + DB.SQLString(tcCodigoOrigen)).CopyToDataTable();
                    lcAsiDefinInsertar.AsEnumerable().ToList().ForEach(loRow =>
                    {
                        loRow["codigo"] = tcCodigoDestino;
                        loRow["guid_id"] = Guid.NewGuid().ToString().ToUpper();
                        loRow["created"] = DateTime.Now;
                        loRow["modified"] = DateTime.Now;
                    });
                    lcAsiDefinInsertar.AcceptChanges();
                    if (!DB._SQLVolcadoMasivo(lcAsiDefinInsertar, DB.SQLDatabaseReal(tcBdEjer, "asidefin"), comandoTimeout: 2700))
                    {
                        this.NotificarError("ERROR no se ha podido copiar el detalle del asiento predefinido '" + tcCodigoOrigen + "' de COMUNES a GESTION (" + tcBdEjer + ")");
                    }
                }
            }
            catch (Exception ex)
            {
                this.NotificarError("ERROR se ha producido un error al copiar asientos predefinidos inexistentes en GESTION a partir de COMUNES. Mensaje de error: " + ex.Message);
            }
        }
        #endregion -- Asientos Predefinidos --

        #region -- Asientos --
        private void asientos()
        {
            this.asientosCierre89();
        }

        /// <summary>
        /// Rows flagged cierre89 lose the flag and get tipo 8. Only the first two databases in the
        /// enumeration order of _dicEjer are processed. A failed update is reported and still
        /// counts toward those two.
        /// </summary>
        private void asientosCierre89()
        {
            string lcBdEjer = string.Empty;
            int lnContador = 0;
            foreach (KeyValuePair<string, InfoBd> item in this._oInfoGrupo._dicEjer)
            {
                lcBdEjer = item.Value._bd.Trim();
                if (!DB.SQLExec("update " + DB.SQLDatabaseReal(lcBdEjer, "asientos") + " set cierre89=" + DB.SQLFalse() + ", tipo=8 where cierre89=" + DB.SQLTrue()))
                {
                    this.NotificarError("ERROR se ha producido un error al actualizar los campos de CIERRE en la tabla ASIENTOS de la base de datos " + lcBdEjer);
                }
                lnContador++;
                if (lnContador == 2)
                {
                    return;
                }
            }
        }
        #endregion -- Asientos --

        #endregion -- Métodos privados --
    }
}
