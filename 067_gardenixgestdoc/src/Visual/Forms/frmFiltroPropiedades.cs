/*
 * Dialog that asks for one value of an additional property and hands it back through _Valores. The
 * two-argument constructor stores the property code and the caller's value list, hooks the accept
 * button, then loads the property with MantePropiedad and shows only the input control that fits
 * its type. On accept, the value is read from the control chosen by the type code. A blank value
 * keeps the dialog open; otherwise the value replaces the list contents. The accept handler reads
 * _oMantePropiedad, which only the two-argument constructor sets.
 */
using gardenix.gestdoc.Negocio.Mantes;
using TipoDatoPropiedad = gardenix.gestdoc.Negocio.Clases.eTipoPropiedad;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.gestdoc.Visual.Forms
{
	public partial class frmFiltroPropiedades : FormDialog
	{
		/// <summary>
		/// Returns the same list instance passed to the constructor, so the caller's own list is
		/// cleared and refilled on accept.
		/// </summary>
		public List<string> _Valores { get { return _lstValores; } }

		MantePropiedad _oMantePropiedad;
		string _cPropiedad = string.Empty;
		List<string> _lstValores = new List<string>();

		public frmFiltroPropiedades()
		{
			InitializeComponent();

			if (!DesignMode)
				SubscripcionEventos();
		}

		public frmFiltroPropiedades(string tcPropiedad, List<string> tstValores)
		{
			InitializeComponent();

			if (!DesignMode)
			{
				_cPropiedad = tcPropiedad;
				_lstValores = tstValores;

				SubscripcionEventos();
				ConfigurarFormulario();
			}
		}

		void SubscripcionEventos()
		{
			btDocAceptar1.Click += new EventHandler(btDocAceptar1_Click);
		}

		void btDocAceptar1_Click(object sender, EventArgs e)
		{
			string lcValor = string.Empty;

			// Reads from the control matching the raw type code. A code outside 1 to 5 leaves
			// lcValor empty, so the blank-value message is shown.
			switch (_oMantePropiedad._Tipo)
			{
				case 1:
					lcValor = ewtextbox.Text.Trim();
					break;

				case 2:
					lcValor = Convert.ToString(ewNumericUpDown.Text);
					break;

				case 3:
					lcValor = ewdate.Value.ToString(EW_GLOBAL._CustomFormatDate);
					break;

				case 4:
					// Gives "True" or "False", the form ConfigurarPropiedad compares against; an
					// unchecked box yields "False" and so passes the blank check.
					lcValor = Convert.ToString(ewcheckboxPropiedad.Checked);
					break;

				case 5:
					if (ewcomboboxPropiedad.SelectedItem != null)
						lcValor = ewcomboboxPropiedad.SelectedItem.ToString().Trim();
					break;
			}

			if (string.IsNullOrWhiteSpace(lcValor))
			{
				FUNCTIONS._MessageBox("No se puede dejar en blanco el valor de la propiedad.", "Gestión documental",
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				// Resetting DialogResult stops the dialog from closing, so the user can correct
				// the value.
				DialogResult = DialogResult.None;
				return;
			}

			// The list always ends with exactly one value after a successful accept.
			_lstValores.Clear();
			_lstValores.Add(lcValor);
		}

		private void ConfigurarPropiedad()
		{
			_oMantePropiedad = new MantePropiedad(_cPropiedad);

			// Cambiar la informacion del formulario.
			string lcInformacion = "Especifique el valor para la propiedad adicional";
			// For a checkbox the property name is already the checkbox caption, so the label only
			// gets a period; otherwise a name " Color " gives "...adicional Color.".
			if (_oMantePropiedad._Tipo != ((int)TipoDatoPropiedad.Checkbox))
				lcInformacion += " " + _oMantePropiedad._Nombre.Trim() + ".";
			else
				lcInformacion += ".";
			ewlabelInformacion.Text = lcInformacion;

			// Distribucion de controles.
			switch (_oMantePropiedad._Tipo)
			{
				case ((int)TipoDatoPropiedad.Numerico):
					ewNumericUpDown.Visible = true;

					string lcDecimales = "";
					string tcMascara = _oMantePropiedad._Mascara;
					// Decimal places are the characters after the last '.' in the mask: "#,##0.00"
					// gives "00", so 2 places; no dot, or a dot at index 0, gives 0.
					int indexa = tcMascara.LastIndexOf('.');
					if (indexa > 0)
						lcDecimales = tcMascara.Substring((indexa + 1));

					ewNumericUpDown.Minimum = decimal.MinValue;
					ewNumericUpDown.Maximum = decimal.MaxValue;
					ewNumericUpDown.DecimalPlaces = lcDecimales.Length;
					break;

				case ((int)TipoDatoPropiedad.Fecha):
					ewdate.Visible = true;
					break;

				case ((int)TipoDatoPropiedad.Checkbox):
					ewcheckboxPropiedad.Visible = true;
					ewcheckboxPropiedad.Text = _oMantePropiedad._Nombre.Trim();

					// Only a first value exactly equal to "True" pre-checks the box; no other type
					// preloads an existing value.
					if (_lstValores.Count > 0)
					{
						if (_lstValores[0] == "True")
							ewcheckboxPropiedad.Checked = true;
					}
					break;

				case ((int)TipoDatoPropiedad.Lista):
					ewcomboboxPropiedad.Visible = true;
					// DropDownList allows only listed items, so SelectedItem is null only when
					// nothing was chosen.
					ewcomboboxPropiedad.DropDownStyle = ComboBoxStyle.DropDownList;
					if (_oMantePropiedad._Lineas.Count() > 0)
					{
						foreach (MantePropiedad.LineasPropiedadLista.LineaPropiedadLista loLinea in _oMantePropiedad._Lineas._Items)
							ewcomboboxPropiedad.Items.Add(loLinea._Texto.Trim());
					}
					break;

				default:
					ewtextbox.Visible = true;
					// Text values are capped at 100 characters.
					ewtextbox.MaxLength = 100;
					break;
			}
		}

		void ConfigurarFormulario()
		{
			// Hides the extra form options and fixes the border before the controls are laid out
			// for the property.
			_MostrarCrearAccesoDirecto = false;
			_MostrarAccesoFavoritos = false;
			_MostrarCrearTareaProgramada = false;
			_MostrarGestionAccesos = false;
			FormBorderStyle = FormBorderStyle.FixedSingle;

			ConfigurarPropiedad();
		}
	}
}
