/*
 * Fails validation when two or more VAT/IGIC types in the management TIPO_IVA table share the same
 * non-blank account in any of eight account columns. Each column is checked in turn over one
 * loaded table. Every shared account adds one line to _MsgError naming the codes involved.
 * _Validate then reports all lines together as a single Error result.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.Clases
{
    public class ProcesoDTSTiposIva : ProcesoDTSValidacionBase
    {
        /// <summary>
        /// Accumulates lines across the eight per-column checks. It is reset at the start of each
        /// _Validate call.
        /// </summary>
        private string _MsgError = string.Empty;
        public override string _Proceso => "Validación de los tipos de IVA/IGIC";
        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.Compatibilidad;
        private DataTable _dtTiposIva;

        public ProcesoDTSTiposIva(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        {

        }
        public override bool _Validate()
        {
            _MsgError = string.Empty;

            CheckTiposIva();

            if (!string.IsNullOrWhiteSpace(_MsgError))
            {
                _MsgError = "Existen tipos de IVA/IGIC que comparten las mismas cuentas contables: " + Environment.NewLine + _MsgError;
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, _MsgError));
                return false;
            }
            return true;
        }
        private void CheckTiposIva()
        {
            GetTiposIva();
            // With no VAT types, nothing can be duplicated, so the column checks are skipped.
            if (_dtTiposIva == null || _dtTiposIva.Rows.Count == 0)
            {
                Functions._DisposeDatatable(_dtTiposIva);
                return;
            }
            GetTiposIva("cta_iv_sop", "cuenta de soportado");
            GetTiposIva("cta_re_sop", "cuenta de recargo soportado");
            GetTiposIva("cta_iv_rep", "cuenta de repercutido");
            GetTiposIva("cta_re_rep", "cuenta de recargo repercutido");

            GetTiposIva("pendedsop", "cuenta de soportado pendiente devengado");
            GetTiposIva("pendevrep", "cuenta de repercutido pendiente devengado");
            GetTiposIva("recsopcdev", "cuenta de recargo soportado devengado");
            GetTiposIva("recrepcdev", "cuenta de recargo repercutido devengado");

            Functions._DisposeDatatable(_dtTiposIva);
        }
        private void GetTiposIva()
        {
            // If SQLExec fails, the table is left as a fresh empty table, unless SQLExec itself
            // replaces it.
            _dtTiposIva = new DataTable();
            string lcSql = string.Empty;
            lcSql = "SELECT codigo, cta_iv_sop, cta_re_sop, cta_iv_rep, cta_re_rep " +
                       ", pendedsop, pendevrep, recsopcdev, recrepcdev " +
                       " FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " " +
                       "order by codigo";
            DB.SQLExec(lcSql, ref _dtTiposIva);
        }
        private void GetTiposIva(string tcCampo, string tcTivoIva)
        {

            // Blank accounts are excluded, so empty columns never count as shared. For example,
            // codes 01, 03 and 07 with cta_iv_sop 472000 give the single key 472000.
            List<string> lstCodigosRepetidos = _dtTiposIva.AsEnumerable()
                .Where(x => !string.IsNullOrWhiteSpace(x.Field<string>(tcCampo)))
                .GroupBy(y => y.Field<string>(tcCampo))
                .Where(g => g.Count() > 1)
                .Select(g => g.Key).ToList();

            if (lstCodigosRepetidos == null || lstCodigosRepetidos.Count == 0)
            {
                return;
            }
            int lnCont;
            string lcCodigos;
            foreach (string lcCuenta in lstCodigosRepetidos)
            {
                // Codes are listed in the query's order by codigo.
                List<string> lstCodigos = _dtTiposIva.AsEnumerable().Where(x => x.Field<string>(tcCampo) == lcCuenta).Select(y => y.Field<string>("codigo").Trim()).ToList();

                lnCont = 0;
                lcCodigos = string.Empty;
                foreach (string lcCodigo in lstCodigos)
                {
                    lnCont++;
                    // Joins the codes with commas and puts " y " before the last one. For example,
                    // three codes give "01, 03 y 07", and two codes give "01 y 03".
                    lcCodigos += (string.IsNullOrWhiteSpace(lcCodigos) ? "" : (lnCont == lstCodigos.Count ? " y " : ", ")) + lcCodigo.Trim();
                }
                if (!string.IsNullOrWhiteSpace(lcCodigos))
                {
                    _MsgError += "   - los códigos " + lcCodigos + " comparten la misma " + tcTivoIva + " (" + lcCuenta.Trim() + ")" + Environment.NewLine;
                }
            }
        }
    }
}
