/*
 * Code-and-name lookup control for TPV printers, built on ewtxtcodlabel. It sets its defaults in
 * _Cargar_Propiedades, binding the field to table "impresor" in database "tpv" with key "codigo"
 * and display field "nombre". The same table and key drive the browser list, and the maintenance
 * entry is "impresora".
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.objetos;


namespace brinoria.tpv.UserControls
{
    /// <summary>
    /// User control para consultar impresoras
    /// </summary>
    public class txtImpresora_TPV : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
         /// <summary>
        /// Construye el control
        /// </summary>
        public txtImpresora_TPV()
        {
        }  

         /// <summary>
        /// Realiza la carga de propiedades por defecto del control
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // The base defaults load first, and every assignment below overrides them for
            // printers.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            // Codes are 3 characters with '0' as the fill character, and the field is not
            // expanded.
            _Len = 3;
            _Expandir = false;
            _Database = "tpv";
            _Tabla = "impresor";
            _Nombre = "nombre";
            _Mante = "impresora";
            _Mensaje_No_Existe = "El código de la impresora no existe";
            // Allows an empty value, unlike frmActivarCaja, which sets _Valor_Vacio to false on
            // its register picker.
            _Valor_Vacio = true;

            //Propiedades del browser asociado
            _Browser_Clave = "codigo";
            // The browser points at the same database, table and key as the field, so a code
            // chosen in the list matches what the field looks up.
            _Browser_Database = "tpv";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo, nombre";
            // An empty condition applies no extra filter to the printer list.
            _Browser_Condicion = "";
            _Browser_Tabla = "impresor";
            _Browser_Titulos_Campos = "Código, Nombre";
            _Browser_Titulo = "Listado de impresoras";
            _TooltipBrowser = "Consultar impresoras";
            _TooltipMante = "Mantenimiento de impresoras";
        }

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        /// <param name="disposing">Parámetro</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base class releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Implementación de componentes

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Implementa el código generado por el diseñador
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // _TxtCodExpandido
            // 
            ewtextbox._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            ewtextbox._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox.Location = new System.Drawing.Point(0, 0);
            this.ewtextbox.MaxLength = 0;
            this.ewtextbox.Size = new System.Drawing.Size(20, 24);
            // 
            // cboCodExpandido
            // 
            this.ewcombobox._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox.Location = new System.Drawing.Point(0, 0);
            this.ewcombobox.Size = new System.Drawing.Size(197, 24);
            // 
            // txtImpresora_TPV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtImpresora_TPV";
            this.Size = new System.Drawing.Size(330, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }        

        #endregion

    }
}
