// Written from its callers (frmGestionPerfil): one element of a profile (a control placed on the
// form) with the properties a profile row stores for it, as Cargar_Perfil_Nuevo_Elemento fills it
// from the row and Nuevo_Control_Actualizar_Datatable_Perfil writes it back.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles
{
    public class clsElementos
    {
        public string _Clase = string.Empty;
        public string _Nombre = string.Empty;
        public string _Nombre_Objeto = string.Empty;
        public string _Nombre_Objeto_Predefinido = string.Empty;
        public string _Carpeta = string.Empty;
        public string _Libreria = string.Empty;
        public string _Libreria_y_Nombre_Clase = string.Empty;
        public string _Padre = string.Empty;
        public string _Menu = string.Empty;
        public int _Orden_Menu;
        public string _Texto = string.Empty;
        public string _Tooltip = string.Empty;
        public string _Fuente = string.Empty;
        public string _BackColor = string.Empty;
        public string _ForeColor = string.Empty;
        public string _Borde = string.Empty;
        public string _Alineacion = string.Empty;
        public string _Alineacion_Texto = string.Empty;
        public string _Estilo_Paginas = string.Empty;
        public string _Columnas = string.Empty;
        public string _Visibilidad = string.Empty;
        public string _Imagen = string.Empty;
        public Image _Imagen_Defecto;
        public bool _Imagen_y_Texto;
        public bool _Zoom;
        public bool _Galeria;
        public string _Opcaviso = string.Empty;
        public string _Defecto = string.Empty;
        public string _Articulo = string.Empty;
        public string _NombreListado = string.Empty;
        public string _NombreMante = string.Empty;
        public bool _InformacionContextual;
        public int _Left;
        public int _Top;
        public int _Ancho;
        public int _Alto;
        public int _TabIndex;
        public int _OrdenZ;
        public int _Paginas;
        public int _Grid_Columnas;
        public int _Alto_Filas = 80;
        public int _Separacion;
        public int _Id_Perfil;
        public int _Tipodoc_Perfil;
        public bool _Tabulacion;
        public bool _Tabulable;
        public bool _Obligatorio;
        public _Tipos_Si_No _Filtrar = _Tipos_Si_No.No;
        public _Tipos_Si_No _AplicarEstilos = _Tipos_Si_No.Si;
        public _Tipos_Si_No _Contorno = _Tipos_Si_No.No;
        public _Tipos_Calculo _Tipo_Calculo;
        public brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales _Tipo_Visual;
        public brinoria.formul.TeclasRapidas _TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
        public brinoria.formul.UserControls.Ubicacion _PosicionUnidades;
        public brinoria.objetos.ewgrid.ewGridScrollBars _TipoScrollBars = brinoria.objetos.ewgrid.ewGridScrollBars.Normal;
        public Orientation _Orientacion = Orientation.Horizontal;

        /// <summary>Puts every property back to its value for a new element.</summary>
        public void _Inicializar_Propiedades()
        {
            clsElementos loNuevo = new clsElementos();
            foreach (System.Reflection.FieldInfo loCampo in typeof(clsElementos).GetFields())
                loCampo.SetValue(this, loCampo.GetValue(loNuevo));
        }

        /// <summary>
        /// Library and class of the element, written "library|class". A class handed as the tree
        /// and the required controls name it, "library|class[|folder]", is split into its parts.
        /// </summary>
        public void _Actualizar_Libreria()
        {
            string[] laPartes = _Clase.Split('|');
            if (laPartes.Length > 1)
            {
                _Libreria = laPartes[0];
                _Clase = laPartes[1];
                if (laPartes.Length > 2)
                    _Carpeta = laPartes[2];
            }
            _Libreria_y_Nombre_Clase = _Libreria + "|" + _Clase;
        }
    }
}
