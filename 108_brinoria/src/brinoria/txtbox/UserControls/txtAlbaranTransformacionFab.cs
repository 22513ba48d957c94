/*
 * Looks up records by NUMERO in table C_TRANS of database GESTION. The constructor hooks the text
 * box's Validating event, so a typed number is trimmed and left-padded to the 10-character key.
 * _Cargar_Propiedades supplies the lookup and browse settings, including a browse filter on
 * EMPRESA.
 */
using brinoria.@global;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtAlbaranTransformacionFab : ewtxtcodlabel
    {
        public txtAlbaranTransformacionFab():base()
        {
            InitializeComponent();
            this.ewtextbox.Validating += Ewtextbox_Validating;
        }

        private void Ewtextbox_Validating(object sender, CancelEventArgs e)
        {
            string lcCode = this.ewtextbox.Text;
            if (!string.IsNullOrWhiteSpace(lcCode))
            {
                // Example: "45" pads to eight spaces plus "45". PadLeft never shortens, so an
                // entry longer than 10 characters stays as typed.
                lcCode = lcCode.Trim().PadLeft(this._Len, this._Relleno);
                // Writing back only on a change leaves Text untouched when it is already padded.
                if (lcCode != this.ewtextbox.Text)
                    this.ewtextbox.Text = lcCode;
            }

            // Set on every validation, blank input included.
            _Validar_Codigo = true;
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();


            _Tactil = false;
            _Codigo = "";
            _Clave = "NUMERO";
            _Len = 10;
            _Relleno = ' ';

            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "C_TRANS";
            _Validar_Codigo = true;
            _Nombre = "";
            _Concepto = "referencia";
            _Mensaje_No_Existe = "El albarán de transformación no existe";
            _Mostrar_Mante = false;
            _Trim_Codigo_Seleccionado = false;           

            _Browser_Clave = "NUMERO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NUMERO";
            _Browser_Campos = "NUMERO, FECHA, F_ACABADO, ARTICULO, SALIDA, COSTEUNIT";
            // The wc_empresa value is read once, when this method runs, and embedded in the
            // condition text.
            _Browser_Condicion = string.Format("EMPRESA = '{0}' ", brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            _Browser_Tabla = "C_TRANS";
            _Browser_Titulos_Campos = "Documento, Fecha, Fecha acabado, Artículo, Unidades, Coste unitario";            
            _Browser_Titulo = "Listado de albaranes de transformación";
        }


    }
}
