using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de forma general para representar un periodo extendido (ej: 1900 - 2000)
    /// </summary>
    public class txtPeriodoExtendido : ewtxtcodlabel
    {
        private IContainer components;

        /// <summary>
        /// Constructora
        /// </summary>
        public txtPeriodoExtendido()
        {            
        }

        /// <summary>
        /// Central de propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            #region Propiedades control

            // Funcionamiento en tactil
            _Tactil = false;

            // Código per defecte
            _Codigo = "";

            //Propiedad clave de la taula
            _Clave = "codigo";
            // A four-digit year, right-aligned, that accepts digits only.
            _Len = 4;
            _Expandir = false;
            _Database = "gestion";
            _Tabla = "lotes";
            _Nombre = "nombre";



            // missatge que apareix en el cas que aquest código no existeixi
            _Mensaje_No_Existe = "El código no existe";

            // el codigo si no existe no dispara mante. Forma parte de la pantalla de mante
            _Validar_Codigo = false;

            #endregion

            
            #region Propiedades browser

            // propietats del browser
            _Browser_Clave = "codigo";
            _Browser_Database = "gestion";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "lotes";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de periodos";

            #endregion

            ewtextbox.TextAlign = HorizontalAlignment.Right;
            ewtextbox._SoloNumeros = true;
            _Codigo_Cambiado += new Delegar_Codigo_Cambiado(TxtPeriodoExtendido__Codigo_Cambiado);
        }


        private void TxtPeriodoExtendido__Codigo_Cambiado()
        {
            // Short years are left-padded with zeros, so "95" becomes "0095". Four or more digits
            // are left unchanged.
            if (_Codigo.Length < 4)
                _Codigo = _Codigo.PadLeft(4, '0');
        }

        /// <summary>
        /// Central de calcelados del calculo del ancho del textbox
        /// </summary>
        protected override int _Ancho_TextBox()
        {
            // The width is that of _Len zeros in the control font, so "0000" fits a four-digit
            // year exactly.
            return Convert.ToInt32(TextRenderer.MeasureText("0".PadRight(_Len, '0'), _Font).Width);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            ewtextbox.Font = new Font("Segoe UI", 9.5F);
            ewtextbox.Location = new Point(0, 0);
            ewtextbox.MaxLength = 0;
            ewtextbox.Size = new Size(20, 24);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "txtPeriodoExtendido";
            this.Size = new Size(132, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }    
}
