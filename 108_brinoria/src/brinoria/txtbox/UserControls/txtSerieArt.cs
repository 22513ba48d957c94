using brinoria.@global;
using brinoria.db;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Este control hereda de ewtxtcodlabel, y gestiona el código de serie de artículo con la tabla compras
    /// </summary>
    public class txtSerieArt : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public txtSerieArt()
        {
        }

        #region Carga de propiedades

        /// <summary>
        /// _Cargar_Propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // Base defaults load first, and every assignment below overrides them, so this call
            // stays at the top.
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "serie";
            // The length comes from the global field-length dictionary entry for series, so it
            // follows the configured field size instead of a fixed number.
            this._Len = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);
            this._Expandir = false;
            this._Database = "comunes";
            // Article series are read from compras in the comunes database, keyed by serie. The
            // browser lists serie, articulo and nombre.
            this._Tabla = "compras";
            this._Nombre = "nombre";
            this._Mensaje_No_Existe = "El código de la serie no existe";
            this._Browser_Clave = "serie";
            this._Browser_Database = "comunes";
            this._Browser_Campo_Predet = "nombre";
            this._Browser_Campos = "serie, articulo, nombre";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "compras";
            this._Browser_Titulos_Campos = "Serie, Artículo, Nombre";
            this._Browser_Titulo = "Listado de series de articulos";


        }
        #endregion Carga de propiedades

        /// <summary>
        /// Calcula el ancho del TextBox del control de forma dinámica en función del número
        /// máximo de dígitos del campo definido en la pestaña SERIE de la lista de valores.
        /// </summary>
        /// <returns>El ancho a aplicar al TextBox</returns>
        protected override int _Ancho_TextBox()
        {
            // Grid and Combo layouts keep the base width. Only the other visual types are sized
            // from COMUNES.CONFIG.
            if (this._Tipo_Visual != _Tipos_Visuales.Grid && this._Tipo_Visual != _Tipos_Visuales.Combo)
            {
                Int32 maxlong = 0;
                DataTable ldtAux = new DataTable();

                /// Consultamos en la tabla COMUNES.CONFIG la longitud máxima asociada a SERIE.
                DB.SQLExec("select maxlong from " + DB.SQLDatabase("COMUNES", "CONFIG") +
                           " where clave = " + DB.SQLString("SERIE") +
                           " and principal = " + DB.SQLTrue(), ref ldtAux);

                // With no matching CONFIG row, maxlong stays 0.
                if (ldtAux != null && ldtAux.Rows.Count > 0)
                {
                    maxlong = Convert.ToInt32(ldtAux.Rows[0]["maxlong"]);
                }

                // The box is narrowed only when the field is longer than the configured digits.
                // Example: with _Len 4 and maxlong 2, the string "00" is measured in _Font; with
                // _Len 2 and maxlong 4, the base width is kept.
                if (this._Len > maxlong)
                {
                    /// Selección del ancho del TextBox. Calculamos el número de píxeles que supone la renderización del
                    /// número máximo de caracteres sobre el campo serie en función de su formato.
                    return Convert.ToInt32(((SizeF)TextRenderer.MeasureText("0".PadRight(maxlong, '0'), _Font)).Width);
                }

                return base._Ancho_TextBox();
            }

            return base._Ancho_TextBox();
        }

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
    }
}
