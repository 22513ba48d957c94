// Written from its callers: the withholding data of a journal entry line (frmAsientosRetencion,
// AsientosDatosRetencion), the purchase invoice entry generator and the predefined entry
// generator, which read a withholding type of TIPO_RET (CODIGO, RETENCION, APLIPORCEN and the
// accounts CTA_RE_REP and CTA_RE_SOP of withholdings charged and borne) by its code or by its
// account; its maintenance screen, formul's frmTiposRetencion, binds its members.
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Tipo de retención (TIPO_RET), con clave CODIGO.
    /// </summary>
    public class TipoRetencion : ewMante
    {
        public TipoRetencion()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "TIPO_RET";
            _TituloMantenimiento = "Mantenimiento de tipos de retención";
            _TituloCabecera = "Tipos de retención";
            _TituloMenu = "Tipos de retención";
            _Pantalla = "TIPO_RET";
            _FormManteBaseType = typeof(brinoria.formul.Forms.frmTiposRetencion);
        }

        public TipoRetencion(string tcCodigo) : this()
        {
            _Codigo = tcCodigo;
        }

        /// <summary>Porcentaje de retención.</summary>
        public decimal _Retencion
        {
            get { object loValor = _Campo("RETENCION"); return loValor == null || loValor == DBNull.Value ? 0 : Convert.ToDecimal(loValor); }
            set { _Campo("RETENCION", value); }
        }

        /// <summary>El importe de la retención se calcula aplicando el porcentaje a la base.</summary>
        public bool _AplicarPorcentaje
        {
            get { object loValor = _Campo("APLIPORCEN"); return loValor != null && loValor != DBNull.Value && Convert.ToBoolean(loValor); }
            set { _Campo("APLIPORCEN", value); }
        }

        /// <summary>Cuenta de retenciones repercutidas.</summary>
        public string _CTA_RE_REP
        {
            get { return Convert.ToString(_Campo("CTA_RE_REP")); }
            set { _Campo("CTA_RE_REP", value); }
        }

        /// <summary>Cuenta de retenciones soportadas.</summary>
        public string _CTA_RE_SOP
        {
            get { return Convert.ToString(_Campo("CTA_RE_SOP")); }
            set { _Campo("CTA_RE_SOP", value); }
        }

        // Written from their caller in 074 (TratamientoTipoRetencion, which creates the withholding
        // types an import needs): the taxpayer group (G_CONTRI) and the GUID, as TipoIVA keeps it.
        public string _G_Contri
        {
            get { return Convert.ToString(_Campo("G_CONTRI")); }
            set { _Campo("G_CONTRI", value); }
        }

        public string _Guid
        {
            get { return Convert.ToString(_Campo("GUID")); }
            set { _Campo("GUID", value); }
        }

        /// <summary>
        /// Tipos de retención que tienen la cuenta como cuenta de retenciones repercutidas o soportadas.
        /// </summary>
        public static IEnumerable<TipoRetencion> BuscarPorCuenta(string tcCuenta)
        {
            List<TipoRetencion> llTipos = new List<TipoRetencion>();
            DataTable ldtTipos = new DataTable();
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@cuenta", tcCuenta, SqlDbType.VarChar)
            };
            DB.SQLExecParams("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "TIPO_RET") +
                             " WHERE cta_re_rep = @cuenta OR cta_re_sop = @cuenta ORDER BY codigo", ref ldtTipos, llParametros);
            if (ldtTipos != null)
            {
                foreach (DataRow loFila in ldtTipos.Rows)
                {
                    TipoRetencion loTipo = new TipoRetencion(Convert.ToString(loFila["codigo"]));
                    loTipo._Load();
                    llTipos.Add(loTipo);
                }
            }
            return llTipos;
        }
    }
}
