/*
 * Text box for sales document templates in GESTION table C_PLANT. When the box is validated it
 * normalises the typed code, and when auto-numbering is on it fills an empty box with a new code
 * from PlantillasVenta. Both constructors attach the Validating handler, which also sets
 * _Validar_Codigo, so existence checks against the table are off whenever auto-numbering is on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;
using brinoria.docsven;

namespace brinoria.txtbox.UserControls
{
	public class txtPlantillasDocumentos : ewtxtcodlabel
	{
		#region Variables locales

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True by default and in the parameterless constructor; when true, an empty code gets a
		/// generated number and code validation is switched off.
		/// </summary>
		private bool _autoGenerateNumber = true;

        #endregion

        public txtPlantillasDocumentos()
        {
            this.ewtextbox.Validating += Ewtextbox_Validating;
        }

        public txtPlantillasDocumentos(bool autoGenerateNumberParam)
        {
            this.ewtextbox.Validating += Ewtextbox_Validating;
            _autoGenerateNumber = autoGenerateNumberParam;
        }

        private void Ewtextbox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string ls_nuevoValor = this.ewtextbox.Text;

            if (!string.IsNullOrWhiteSpace(ls_nuevoValor))
            {
                // Right-aligns the trimmed code to _Len with spaces: with _Len 6, " 42 " becomes "
                // 42". PadLeft leaves a code already longer than _Len unchanged. Text is written
                // back only when the result differs.
                ls_nuevoValor = ls_nuevoValor.Trim().PadLeft(this._Len, ' ');

                if (ls_nuevoValor != this.ewtextbox.Text)
                {
                    this.ewtextbox.Text = ls_nuevoValor;
                }
            }
            else if (_autoGenerateNumber)
            {
                PlantillasVenta lPlantillasVenta = new PlantillasVenta();
                this.ewtextbox.Text = lPlantillasVenta.GetNewCode();
            }

            // Reapplied on every validation, so it follows the current flag even when properties
            // were loaded before the second constructor stored it.
            this._Validar_Codigo = !_autoGenerateNumber;
        }

        protected override void _Cargar_Propiedades()
		{
			base._Cargar_Propiedades();

			#region Propiedades generales
			_Tactil = false;
			_Codigo = "";
			_Relleno = ' ';
			_Clave = "CODIGO";
			_Expandir = false;
			// The width is read from the CODIGO column of GESTION.C_PLANT, and the Validating
			// handler pads to this same value.
			_Len = DB.SQLAnchuraCampo("GESTION", "C_PLANT", "CODIGO");
			#endregion

			#region Propiedades de la tabla de datos
			_Database = "GESTION";
			_Tabla = "C_PLANT";
			_Nombre = "NOMBRE";
			#endregion

			#region Propiedades del mantenimiento
			_Mante = "PLAVENTA";
			_Mensaje_No_Existe = "El código de la plantilla no existe";
			#endregion

			#region Tool Tips
			_TooltipBrowser = "Consultar plantillas de documentos de venta";
			_TooltipMante = "Mantenimiento plantillas de documentos de venta";
			#endregion

			#region Propiedades del browser
			_Trim_Codigo_Seleccionado = false;
			_Validar_Codigo = !_autoGenerateNumber;
			_Browser_Clave = "CODIGO";
			_Browser_Database = "GESTION";
			_Browser_Campo_Predet = "CODIGO";
			_Browser_Campos = "CODIGO,NOMBRE";
			_Browser_Condicion = "";
			_Browser_Tabla = "C_PLANT";
			_Browser_Titulos_Campos = "Código,Nombre";
			_Browser_Titulo = "Listado de plantillas de documentos de venta";
			#endregion
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
