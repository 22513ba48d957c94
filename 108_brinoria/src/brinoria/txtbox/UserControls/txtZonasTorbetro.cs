using brinoria.@global;
using System;
using System.ComponentModel;
using System.Drawing;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Zone picker over all of COMUNES.ZONAS. No route condition is set here, unlike txtZonaObra.
    /// </summary>
    public class txtZonasTorbetro : ewtxtcodlabel
    {
        private IContainer components;

        #region METODES
        //constructor
        public txtZonasTorbetro() : base()
        {
        }

        /// <summary>
        /// Same table and fields as txtZonaObra. The differences are the '0' fill character, no
        /// browse condition and an empty _Mante.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Clave = "ZONA";
            // The code length comes from the global field length dictionary for wn_zona, the same
            // source txtZonaObra uses.
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_zona));
            _Expandir = false;                                  // El texto puede expandirse con más de una linea ?
            _Database = "COMUNES";                              // Database de la tabla Principal
            _Tabla = "ZONAS";                                   // Tabla Principal
            _Nombre = "DESCRIPCIO";                             // Nombre de la Tabla principal para visualizarlo
            _Mante = "";                                        // Para poder llamar a mante y asi consultar o dar de alta un nuevo registro
            _Mensaje_No_Existe = "La zona no existe";
            _Relleno = '0';
            _Concepto = "DESCRIPCIO";
            //ewBrowseForm
            _Browser_Titulos_Campos = "Código, Nombre";         // Titulos de Columna separados por "," en el browse
            _Browser_Clave = "ZONA";                            // Clave a buscar
            _Browser_Campos = "ZONA, DESCRIPCIO";               // Campos a mostrar separados por "," en el browse
            _Browser_Database = "COMUNES";                      // Database de la tabla 
            _Browser_Campo_Predet = "ZONA";                     // A que Clave voy a pasar en campo
            _Browser_Tabla = "ZONAS";                           // Tabla 
            _Browser_Titulo = "Listado de zonas ";
            _TooltipBrowser = "Consultar zonas";
        }

        #region Dispose Cleanup
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
        #endregion
        #endregion
    }
}
