/*
 * A hidden launcher form that opens a .NET form or button named by its public fields on behalf of
 * a calling VFP window. The constructor records both window handles, calls the profile lookup and
 * tells VFP through frm_net to integrate. On Shown the target goes to one of four loaders, and
 * every path ends in Salir, which tells VFP to close. The caller sets _Form and _Libreria, and
 * optionally _Opcion, _Propiedad and _InitParams, before the form is shown.
 */
using Microsoft.VisualBasic;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.txtbox;
using brinoria.netvfp;
using brinoria.tpv;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
	public class frmInd : System.Windows.Forms.Form
	{
		/// <summary>
		/// _Form names the type and _Libreria its assembly file without ".dll".
		/// </summary>
		public string _Form = "";
		public string _Libreria = "";
		public string _Opcion = "";
		public string _Propiedad = "";
		public object[] _InitParams;
		private System.ComponentModel.IContainer components;

		public frmInd()
		{
			InitializeComponent();

			//Identificar handle del formulario VFP que llama
			this.Text = brinoria.@global.EW_GLOBAL._nHandleVfp.ToString();
			// Reading Handle forces the window handle to be created; it is stored as a long.
			brinoria.@global.EW_GLOBAL._nHandleNet = (long)this.Handle;

			//Seguridades
			brinoria.perfiles.ewGestion_Perfiles._Buscar_Perfil_Usuario();

			//Parametros de la ventana
			this.Visible = false;
			// Manual position at -1000,-1000 with a 1 by 1 size keeps the launcher off screen.
			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point(-1000, -1000);
			this.Size = new System.Drawing.Size(1, 1);
			this.ResumeLayout(false);
			brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("frm_net", new object[] { "integrar" }, false);
		}
		private void frmInd_Shown(object sender, System.EventArgs e)
		{


			System.Type tType;
			string strForm;

			//Obtener el nombre del Form .ToString()
			strForm = _Form.Trim() + "," + _Libreria.Trim();
			// Both names blank leaves just ",", so there is nothing to load.
			if (strForm == ",")
			{
				MessageBox.Show("No se ha encontrado el formulario a ejecutar.", "Comprobaciones NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Salir();
				return;
			}

			// Type.GetType takes "Type,Assembly" and returns null when it cannot resolve it, which
			// sends a plain request to the external loader.
			tType = System.Type.GetType(strForm);

			//Si se está llamando desde listado o mante, se cargará de manera diferente
			if (!string.IsNullOrWhiteSpace(_Opcion) && !string.IsNullOrWhiteSpace(_Propiedad))
			{
				// Needing both _Opcion and _Propiedad, this path takes priority over FormBoton and
				// normal forms.
				this._Cargar_Mante_Listado(tType);
				Salir();
				return;
			}

			//Botones
			if (_Opcion == "FormBoton")
			{
				this._Cargar_Form_Boton();
				Salir();
				return;
			}

			//Cargar el Form correspondiente
			if (tType != null)
			{
				_Cargar_Form_Interno(tType);
			}
			else
			{
				//Cargar Form externo
				_Cargar_Form_Externo();
			}

			//Salir del proceso
			Salir();
		}

		private bool _Cargar_Mante_Listado(System.Type ttType)
		{
			bool lRetorno = false;
			object oForm = null;
			System.Reflection.PropertyInfo prInfo;

			//Crear la instancia del Form y dejarlo en la propiedad DialogResult que indica la pulsación del botón
			try
			{
				// A null type from GetType makes CreateInstance throw, so an unresolved name is
				// reported here.
				oForm = Activator.CreateInstance(ttType);
			}
			catch (Exception oEx)
			{
				MessageBox.Show("Error en la ejecución de: " + _Form + System.Environment.NewLine + oEx.Message, "Comprobaciones NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				DB.Registrar_Error(oEx);
				return false;
			}

			//Asignar el valor de la propiedad
			prInfo = ttType.GetProperty(_Propiedad);
			if (oForm != null & prInfo != null)
			{
				// The named property receives _Opcion upper-cased, e.g. "alta" becomes "ALTA"; if
				// the property isn't found nothing is clicked and false is returned.
				prInfo.SetValue(oForm, _Opcion.ToUpper(), null);

				if (oForm is System.Windows.Forms.Button)
				{
					if (oForm is brinoria.botones.Clases.btMantes)
					{
						// A single init parameter becomes the button's code unless its text is
						// "False", e.g. {"123"} sets "123" while {false} is skipped since
						// Convert.ToString(false) is "False".
						brinoria.botones.Clases.btMantes b = (brinoria.botones.Clases.btMantes)oForm;

						// ajustes para que no haya más cambios en VFP
						if (_InitParams != null && _InitParams.Count() == 1 && Convert.ToString(_InitParams[0]) != "False")
						{ b._Codigo = Convert.ToString(_InitParams[0]); }

						//Click
						b.PerformClick();
						lRetorno = true;
					}
					else if (oForm is brinoria.botones.Clases.btListados)
					{
						brinoria.botones.Clases.btListados b = (brinoria.botones.Clases.btListados)oForm;

						//Cambiar ShowDialog a mostrar el parámetro
						b._ShowDialog = true;

						//Click
						b.PerformClick();
						lRetorno = true;
					}
					else
					{
						((System.Windows.Forms.Button)oForm).PerformClick();
						lRetorno = true;
					}
				}
			}
			// True only when a button click was performed.
			return lRetorno;
		}

		/// <summary>
		/// Recognises only three full type names, each mapped to its TPV button and clicked; any
		/// other name returns false without action.
		/// </summary>
		private bool _Cargar_Form_Boton()
		{
			bool lRetorno = false;

			//Arqueo
			if (_Form == "brinoria.tpv.Clases.btTPV_Arqueo")
			{
				btTPV_Arqueo oBoton = new btTPV_Arqueo();
				oBoton.PerformClick();
				lRetorno = true;
			}

			//Consolidar Arqueos
			if (!lRetorno && _Form == "brinoria.tpv.Clases.btTPV_ConsolidaArqueos")
			{
				btTPV_ConsolidaArqueos oBoton = new btTPV_ConsolidaArqueos();
				oBoton.PerformClick();
				lRetorno = true;
			}

			//Configuracion Cash
			if (!lRetorno && _Form == "brinoria.tpv.Clases.btCashConfig")
			{
				btCashConfig oBoton = new btCashConfig();
				oBoton.PerformClick();
				lRetorno = true;
			}

			return lRetorno;
		}

		private bool _Cargar_Form_Interno(System.Type ttType)
		{
			FormBase lfrmForm = null;

			//Crear la instancia del Form
			try
			{
				// A failed creation or a type that isn't a FormBase falls back to the external
				// loader.
				lfrmForm = (FormBase)Activator.CreateInstance(ttType);
			}
			catch (Exception)
			{
				return _Cargar_Form_Externo();
			}

			// With init parameters, _Init returning false cancels showing the form.
			if (_InitParams != null && !lfrmForm._Init(_InitParams))
			{
				return false;
			}

			//Mostrar la instancia
			try
			{
				lfrmForm._ShowDialog();
			}
			catch (Exception oEx)
			{
				MessageBox.Show("Error en la ejecución del formulario: " + _Form + System.Environment.NewLine + oEx.Message, "Comprobaciones NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		private bool _Cargar_Form_Externo()
		{
			System.Windows.Forms.Form lfrmForm = null;

			//Busca la dll del Form que se debe cargar
			string lcDirectorio = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			// Only the folder of the running assembly is searched for exactly that file; the first
			// match is loaded and _Form resolved in it by full name, and a null type ends in the
			// creation error below.
			string[] laDLL = Directory.GetFiles(lcDirectorio, _Libreria.Trim() + ".dll");
			if (laDLL.Length == 0)
			{
				MessageBox.Show("No se ha encontrado la libreria " + _Libreria + " en la carpeta " + lcDirectorio + ".", "Comprobaciones NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			//Extraer el tipo desde la libreria encontrada usando reflexion
			System.Type type_apis = System.Reflection.Assembly.LoadFrom(laDLL[0]).GetType(_Form);

			//Crear la instancia del Form
			try
			{
				lfrmForm = (System.Windows.Forms.Form)Activator.CreateInstance(type_apis);
			}
			catch (Exception oEx)
			{
				MessageBox.Show("No ha sido posible crear la instancia del formulario: " + _Form + "." + System.Environment.NewLine + oEx.Message, "Comprobaciones NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			//Mostrar la instancia
			try
			{
				lfrmForm.ShowDialog();
			}
			catch (Exception oEx)
			{
				MessageBox.Show("Error en la ejecución del formulario: " + _Form + System.Environment.NewLine + oEx.Message, "Comprobaciones NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Tells VFP through frm_net that the launch is finished.
		/// </summary>
		private void Salir()
		{
			//Finalizado
			brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("frm_net", new object[] { "Cerrar" }, false);
		}

		private void frmInd_Load(object sender, EventArgs e)
		{
		}

		protected override void WndProc(ref System.Windows.Forms.Message msgEW)
		{
			base.WndProc(ref msgEW);
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Código generado por el Diseñador de Windows Forms

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// frmInd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(161, 85);
			this.Name = "frmInd";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Independent";
			this.Load += new System.EventHandler(this.frmInd_Load);
			this.Shown += new System.EventHandler(this.frmInd_Shown);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
