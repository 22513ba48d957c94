/*
 * Sets up the base code-and-label control to look up bank entities. It uses a four-character
 * CODIGO key in the ENTIDAD table of the GESTION database, opens the ENTIDAD maintenance form, and
 * lists code and name in the browse window.
 */
#define TRACE

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.db;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// txtcodigo.
    /// </summary>
    public class txtEntidadBancaria : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components = null;

        public txtEntidadBancaria()
        {

        }

        /// <summary>
        /// The base settings are loaded first so that the entity-specific values assigned below
        /// override them.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Tactil = false;
            _Codigo = "";
            _Clave = "CODIGO";
            _Len = 4;
            _Expandir = false; // Se expanden los controles?
            _Database = "GESTION";
            _Tabla = "Entidad";
            _Mante = "ENTIDAD";
            _Mensaje_No_Existe = "La entidad bancaria no existe.";
            _Browser_Titulos_Campos = "Código, Nombre";
            _Browser_Clave = "CODIGO";
            _Browser_Campos = "CODIGO, NOMBRE";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Tabla = "ENTIDAD";
            _Browser_Titulo = "Listado de entidades bancarias";
        }

        protected override void Dispose(bool disposing)
        {
            // The container is created only in InitializeComponent, so it is disposed only when
            // that has run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
