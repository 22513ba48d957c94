/*
 * Sets up an ewtxtcodlabel code box for balance design codes, choosing the table, maintenance form
 * and lookup filter from a one-letter type. The type stays empty until RecargarPropiedades sets it
 * and reruns _Cargar_Propiedades. With an empty type, the switch falls to its default case.
 */
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public partial class txtDisenoBalances : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        /// <summary>
        /// Type letter: B, P, N, T or F. Any other value, including empty, gets the same settings
        /// as B.
        /// </summary>
        private string _Pb=string.Empty;

        public txtDisenoBalances()
        {
            InitializeComponent();
        }

        public void RecargarPropiedades(string tcPb)
        {
            // Must be set before _Cargar_Propiedades, because the switch inside reads it.
            _Pb = tcPb;
            _Cargar_Propiedades();
        }
        
        protected override void _Cargar_Propiedades()
        {
            // Base settings are applied first so the values below override them.
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "GESTION";
            _Nombre = "NOMBRE";

            // N, T and F share table ECPN and differ only in the maintenance name and the TIPO
            // filter on the lookup list. B and P each use their own table.
            switch (_Pb)
            {
                case "B":
                    _Tabla = "CTAANUAL";
                    _Mante = "CTAANUAL";
                    _Browser_Tabla = "CTAANUAL";
                    _Browser_Clave = "CODIGO";
                    break;
                case "P":
                    _Tabla = "PERANUAL";
                    _Mante = "GANANUAL";
                    _Browser_Tabla = "PERANUAL";
                    _Browser_Clave = "CODIGO";
                    break;
                case "N":
                    _Tabla = "ECPN";
                    _Mante = "ECPNA";
                    _Browser_Tabla = "ECPN";
                    _Browser_Clave = "CODIGO";
                    _Browser_Condicion = " TIPO = 'N' ";
                    break;
                case "T":
                    _Tabla = "ECPN";
                    _Mante = "ECPNB";
                    _Browser_Tabla = "ECPN";
                    _Browser_Clave = "CODIGO";
                    _Browser_Condicion = " TIPO = 'T' ";
                    break;
                case "F":
                    _Tabla = "ECPN";
                    _Mante = "EFE";
                    _Browser_Tabla = "ECPN";
                    _Browser_Clave = "CODIGO";
                    _Browser_Condicion = " TIPO = 'F' ";
                    break;
                default:
                    _Tabla = "CTAANUAL";
                    _Mante = "CTAANUAL";
                    _Browser_Tabla = "CTAANUAL";
                    _Browser_Clave = "CODIGO";
                    break;
            }            

            _Mensaje_No_Existe = "El código de diseño de balance no existe";

            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Titulos_Campos = "Código,Nombre";

            _Browser_Titulo = "Listado de diseño de balance";
            _TooltipBrowser = "Consultar diseño de balance";
            _TooltipMante = "Mantenimiento de diseño de balance";
        }
    }
}
