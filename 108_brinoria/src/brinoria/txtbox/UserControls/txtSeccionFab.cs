/*
 * Code-and-label lookup field for sections, built on ewtxtcodlabel. The constructor only runs the
 * designer set-up. The _Cargar_Propiedades override applies the base defaults first. It then
 * points both the field and its browser at the SECCIONES table of the GESTION database, keyed by
 * CODIGO and showing NOMBRE.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public partial class txtSeccionFab : ewtxtcodlabel
    {
        // ----------------------------------------------------------------------------

        public txtSeccionFab()
        {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            // The base call must stay first: if it moved after these assignments, any of these
            // properties it also sets would replace the values given here.
            base._Cargar_Propiedades();
            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "CODIGO";
            this._Len = 3;
            this._Expandir = false;
            this._Database = "GESTION";
            this._Tabla = "SECCIONES";
            this._Nombre = "NOMBRE";
            this._Mante = "SECCIONES";
            this._Mensaje_No_Existe = "La sección no existe";
            this._Relleno = ' ';

            // Capa Datos
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Campos = "CODIGO, NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "SECCIONES";
            this._Browser_Titulos_Campos = "Código, Nombre ";

            // Capa presentación
            this._Browser_Titulo = "Listado de secciones";
            this._TooltipBrowser = "Consultar secciones";
            this._TooltipMante = "Mantenimiento de secciones";
        }
    }
}
