// Written from its callers: no file of the first commit held this control.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Complete analytic code box: level 1 and level 2 of a plan line (PLAN_D) joined with a dot,
    /// or level 1 alone when the line has no level 2, as FacturaPlanes builds the code. The
    /// browser lists the codes of the plan lines with the names of their levels.
    /// </summary>
    public class txtCodAnalitico : ewtxtcodlabel
    {
        public txtCodAnalitico()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = ' ';
            _Clave = "codigo";
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_analiticocompleto));
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "PLAN_D";
            _Nombre = "nombre";
            _Mante = "";
            _Mensaje_No_Existe = "El código analítico no existe.";

            _Browser_Clave = "codigo";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "PLAN_D";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de códigos analíticos";

            _TooltipBrowser = "Consultar códigos analíticos";
        }

        protected override void OnCreateControl()
        {
            if (!this.DesignMode && EW_GLOBAL._EsEjecutable)
            {
                _Mostrar_Mante = false;
                _Browser_Datatable_Personalizado = CodigosAnaliticos();
            }
            base.OnCreateControl();
        }

        // A condition on the plan lines (d), their plan (p = PLANS) or levels (s1, s2), such as the
        // chosen plan's, lists and accepts only the codes of the lines it keeps.
        internal override void OnBrowserCondicionChanged()
        {
            if (_Browser_Datatable_Personalizado != null)
                _Browser_Datatable_Personalizado = CodigosAnaliticos();
        }

        /// <summary>
        /// The code must be one of the plan lines' codes.
        /// </summary>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            if (string.IsNullOrWhiteSpace(tcCodigo) || _Browser_Datatable_Personalizado == null)
                return base._Existe_Codigo(ref tcCodigo, tlValidar);

            string lcCodigo = tcCodigo.Trim();
            bool llExiste = _Browser_Datatable_Personalizado.AsEnumerable().Any(loRow => Convert.ToString(loRow["codigo"]).Trim() == lcCodigo);
            if (!llExiste && _Mostrar_Mensaje)
                FUNCTIONS._MessageBox(_Mensaje_No_Existe, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
            return llExiste;
        }

        private DataTable CodigosAnaliticos()
        {
            DataTable ldtCodigos = new DataTable();
            DB.SQLExec("SELECT DISTINCT RTRIM(d.secnivel1) + CASE WHEN RTRIM(d.secnivel2) = '' THEN '' ELSE '.' + d.secnivel2 END AS codigo, " +
                       " RTRIM(COALESCE(s1.nombre, '')) + CASE WHEN RTRIM(d.secnivel2) = '' THEN '' ELSE ' - ' + RTRIM(COALESCE(s2.nombre, '')) END AS nombre " +
                       " FROM " + DB.SQLDatabase("GESTION", "PLAN_D") + " d " +
                       " LEFT JOIN " + DB.SQLDatabase("GESTION", "SECUNDAR") + " s1 ON s1.codigo = d.secnivel1 AND s1.nivel = 1 " +
                       " LEFT JOIN " + DB.SQLDatabase("GESTION", "SECUNDAR") + " s2 ON s2.codigo = d.secnivel2 AND s2.nivel = 2 " +
                       " LEFT JOIN " + DB.SQLDatabase("GESTION", "PLANS") + " p ON p.codigo = d.plancont " +
                       (string.IsNullOrWhiteSpace(_Browser_Condicion) ? "" : " WHERE " + _Browser_Condicion), ref ldtCodigos);
            return ldtCodigos;
        }
    }
}
