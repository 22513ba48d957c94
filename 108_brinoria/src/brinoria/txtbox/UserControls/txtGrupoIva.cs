/*
 * Code-and-label lookup for VAT groups, bound to table GRUPIVAERP in the TPV database with
 * GRUPOIVA as key and NOMBRE as label. The browse and maintenance buttons are hidden, and no
 * maintenance table is set. Outside design mode, the messages and tooltips take the tax name from
 * the global variable wc_iva in place of "IVA".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    public class txtGrupoIva : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Unlike most sibling lookups, the constructor calls InitializeComponent, which creates
        /// the components container that Dispose releases.
        /// </summary>
        public txtGrupoIva()
        {
            //IMPORTANTE
            this.InitializeComponent();
        }

        /// <summary>
        ///     Asignar propiedades iniciales
        /// </summary>
        /// <remarks></remarks>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            //Propiedades de txtcontrol
            this._Valor_Vacio = true;
            this._Tactil = false;
            this._Codigo = "";
            // The key column is GRUPOIVA, not CODIGO, both for the lookup and for the browse list.
            this._Clave = "GRUPOIVA";
            // Group codes are one character long.
            this._Len = 1;
            this._Expandir = false;
            //Hardcodeado
            this._Database = "TPV";
            this._Tabla = "GRUPIVAERP";
            this._Nombre = "NOMBRE";
            this._Mensaje_No_Existe = "El código de grupo de IVA no existe";
            this._Browser_Clave = "GRUPOIVA";
            //Hardcodeado

            this._Browser_Database = "TPV";
            this._Browser_Campo_Predet = "NOMBRE";
            this._Browser_Campos = "GRUPOIVA,NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "GRUPIVAERP";
            this._Browser_Titulos_Campos = "Código,Nombre";
            this._Browser_Titulo = "Listado de grupos de IVA";
            this._TooltipBrowser = "Consultar grupos de IVA";
            this._TooltipMante = "Mantenimiento de grupos de IVA";

            // En agilidad no se encuentra esta tabla
            this._Mostrar_Browser = false;
            this._Mostrar_Mante = false;
            // In the designer the global variable is not read, and the default IVA texts stay.
            if (!this.DesignMode)
            {
                string nombreIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                // Convert.ToString turns a null value into an empty string, so an empty or blank
                // name keeps the default texts.
                if (!string.IsNullOrWhiteSpace(nombreIva))
                {
                    // For example, with wc_iva set to "TAX" this message becomes "El código de
                    // grupo de TAX no existe".
                    _Mensaje_No_Existe = "El código de grupo de " + nombreIva + " no existe";
                    _Browser_Titulo = "Listado de grupos de " + nombreIva;
                    _TooltipBrowser = "Consultar grupos de " + nombreIva;
                    _TooltipMante = "Mantenimiento de grupos de " + nombreIva;
                }
            }
        }

        /// <summary>
        ///     Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
