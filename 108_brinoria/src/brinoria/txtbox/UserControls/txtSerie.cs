/*
 * Text box with a code and description for a series, backed by the "letras" table of the "comunes"
 * database. Its browser lists only rows whose AUTOFACCOM is 0. At run time, creating a code is
 * refused when a Letras record for it already exists. A pre-change check rejects any candidate
 * code that still contains a space after its trailing spaces are trimmed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using brinoria.@global;
using brinoria.docsven;

namespace brinoria.txtbox.UserControls
{
	public class txtSerie : ewtxtcodlabel
	{
		/// <summary>
		/// Replaced with a new Letras for the candidate code each time a creation is validated.
		/// </summary>
		Letras Letra = new Letras();

		public txtSerie()
		{
			this._Codigo_Cambiado_Before_Extended += txtSerie__Codigo_Cambiado_Before_Extended;

			if (EW_GLOBAL._EsEjecutable)
				this._ValidacionCrearCodigo += TxtSerie__ValidacionCrearCodigo;
		}

		private bool TxtSerie__ValidacionCrearCodigo(string tcCodigo)
		{
			bool lcCrear = true;

            //se obtiene la serie para la autofact 
            //si existe tendremos que mostar un mensajito de que no podemos crear ese serie
			Letra = new Letras(tcCodigo);
			// An existing record blocks creation and sets the message shown to the user.
			if (this.Letra._Existe_Registro())
			{
				this._MensajeNoSePuedeCrear = "Valor no válido. La serie indicada esta configurada para las Autofacturas desde facturas de compra.";
				lcCrear = false;	
			}
			return lcCrear;
		}

		public virtual void _MostrarCodigoNombreEnDescripcion()
		{
			//se muestra nombre y código en la descripción del txt
			var data = brinoria.functions.FUNCTIONS._ObtenerSeriesCodigoNombre(false);
			// Swapping the DataTable and setting _PrimeraVez before _Refresh makes the control
			// reload its description from the new code-and-name data.
			this._DataTable = data;
			this._PrimeraVez = true;
			this._Refresh();
		}

		protected override void _Cargar_Propiedades()
		{
			// Base
			base._Cargar_Propiedades();
			// Nuevo
			_Tactil = false;
			_Codigo = "";
			_Clave = "codigo";
			_Len = 2;
			_Expandir = false;

			_Database = "comunes";
			_Tabla = "letras";
			_Nombre = "nombre";
			_Mante = "letras";
			_Mensaje_No_Existe = "El código de la serie no existe";

			_Browser_Clave = "codigo";
			_Browser_Database = "comunes";
			_Browser_Campo_Predet = "nombre";
			_Browser_Campos = "codigo,nombre";
			_Browser_Tabla = "letras";
			_Browser_Titulos_Campos = "Código,Nombre";
			_Browser_Titulo = "Listado de series";
			_Browser_Condicion = "AUTOFACCOM = 0";
			_TooltipBrowser = "Consultar series";
			_TooltipMante = "Mantenimiento de series";
		}

		/// <summary>
		/// Trailing spaces are ignored, but any other space vetoes the change. For example, "A  "
		/// passes, while " A" is rejected and the code is reset to "A" with its leading space
		/// removed.
		/// </summary>
		void txtSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
		{
			if (!String.IsNullOrWhiteSpace(tcValorCandidato) && tcValorCandidato.TrimEnd().Contains(' '))
			{
				tlOk = false;
				this._Codigo = tcValorCandidato.TrimStart();
			}
		}

		private IContainer components = null;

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
			components = new Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		}
	}
}
