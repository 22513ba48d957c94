// Written from its callers (frmDisenoBalances, frmDisenoBalancesColumnas: _CargarDatos(pb, report
// type), _Codigo, _CodigosDiccionario["CODIGODC"] and ["CODIGOIS"]) and DisenoBalances.GetCodigoIS,
// which reads the same codes: no file of the first commit held this control.
using brinoria.db;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Code box for the deposit-of-accounts code (CODIGODC) of a line of an annual accounts design.
    /// The valid codes are those of the system template designs (regbase50 = 1) of the same
    /// statement (pb) and report type, in GESTION.ANUALES.
    /// </summary>
    public class txtCodigoDC : ewtxtcodlabel
    {
        public txtCodigoDC()
        {
        }

        /// <summary>
        /// Column of ANUALES that holds this box's code.
        /// </summary>
        protected virtual string _CampoCodigo { get { return "CODIGODC"; } }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;

            _Codigo = "";
            _Relleno = ' ';
            _Clave = _CampoCodigo;
            _Len = DB.SQLAnchuraCampo("GESTION", "ANUALES", _CampoCodigo);
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "ANUALES";
            _Nombre = "DEFINICIO";
            _Concepto = "DEFINICIO";
            _Mostrar_Mante = false;

            _Mensaje_No_Existe = "El código no existe";

            // The deposit code is keyed with its corporate tax code, which the balance designs
            // read from _CodigosDiccionario["CODIGOIS"] after a pick.
            _Browser_Clave = _CampoCodigo == "CODIGODC" ? "CODIGODC,DEFINICIO,CODIGOIS" : _CampoCodigo;
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = _CampoCodigo;
            _Browser_Distinct = "DISTINCT ";
            _Browser_Campos = _CampoCodigo == "CODIGODC" ? _Browser_Clave : _CampoCodigo + ",DEFINICIO";
            _Browser_Condicion = "";
            _Browser_Tabla = "ANUALES";
            _Browser_Titulos_Campos = _CampoCodigo == "CODIGODC" ? "Código,Definición,Código IS" : "Código,Definición";
            _Browser_Titulo = "Listado de códigos";

            _TooltipBrowser = "Consultar códigos";
        }

        /// <summary>
        /// Limits the codes to the system template designs of the statement tcPb (B balance, P
        /// profit and loss, N/T/F equity statements) and report type tnTipoInforme.
        /// </summary>
        public void _CargarDatos(string tcPb, int tnTipoInforme)
        {
            string lcTablaDiseno;
            string lcFiltroTipo = "";
            switch (tcPb)
            {
                case "B":
                    lcTablaDiseno = "CTAANUAL";
                    break;
                case "P":
                    lcTablaDiseno = "PERANUAL";
                    break;
                default:
                    lcTablaDiseno = "ECPN";
                    lcFiltroTipo = " AND tipo = " + DB.SQLString(tcPb);
                    break;
            }

            _Browser_Condicion = "pb = " + DB.SQLString(tcPb) + " AND " + _CampoCodigo + " <> ''" +
                " AND fitxer IN (SELECT codigo FROM " + DB.SQLDatabase("GESTION", lcTablaDiseno) +
                " WHERE regbase50 = 1 AND t_informe = " + DB.SQLString(tnTipoInforme) + lcFiltroTipo + ")";
        }
    }
}
