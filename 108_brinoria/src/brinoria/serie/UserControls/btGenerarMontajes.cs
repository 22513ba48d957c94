/*
 * A form button that checks the bound document and the selected grid line, asks the document to
 * assign assemblies for that line, and opens a dialog if the assignment succeeds. The constructor
 * decides visibility once, from a global setting and the profile flags. Problems are written to
 * the document's error field, shown, then cleared. The host assigns _Documento and _GridArt before
 * any click.
 */
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.serie.UserControls
{
	public class btGenerarMontajes : ewbutton, IObjetoDocumento
	{
		private object _oDocumento;

		public Mantegrid _GridArt;

		/// <summary>
		/// Field initialisers run before the constructor body, so this value is ready for the
		/// visibility check.
		/// </summary>
		private readonly bool InstalacionConSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
		public dynamic _Documento
		{
			get
			{
				return _oDocumento;
			}
			set
			{
				_oDocumento = value;
			}
		}

		public btGenerarMontajes()
		{
			Text = "Generar / Ver montajes";
			if (!base.DesignMode)
			{
				if (InstalacionConSeries || EW_GLOBAL._EdicionPerfiles)
				{
					Click += BtGenerarMontajes_Click;
					// The handler stays attached even when the button is hidden for accounting
					// advisers.
					if (!EW_GLOBAL._EdicionPerfiles && EW_GLOBAL._EsAsesorContable)
					{
						Visible = false;
					}
				}
				else
				{
					Visible = false;
				}
			}
		}

		private void BtGenerarMontajes_Click(object sender, EventArgs e)
		{
			if (_Documento == null)
			{
				return;
			}
			_Documento._Mensaje_Error = "";
			if (string.IsNullOrWhiteSpace(_Documento._Numero))
			{
				_Documento._Mensaje_Error = "No se pueden generar los montajes puesto que el documento está vacio.";
			}
			// This overwrites the empty-document message, so "in use" is shown when both apply.
			if (_Documento._EnUso)
			{
				_Documento._Mensaje_Error = "No se pueden generar / consultar los montajes puesto que el documento está en uso.";
			}
			// With no current row and no error, the click does nothing.
			if (string.IsNullOrWhiteSpace(_Documento._Mensaje_Error) && _GridArt._Grid.CurrentRow != null)
			{
				// Grid row index is taken as the index into the document's lines.
				dynamic obj = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index];
				if (!obj._oArticulo._EsMontaje)
				{
					_Documento._Mensaje_Error = "No se pueden generar los montajes puesto que el artículo de la linea seleccionada no es un modelo/montaje.";
				}
				if (string.IsNullOrWhiteSpace(_Documento._Mensaje_Error) && _Documento._AsignarMontajes(obj))
				{
					new docsven.frmMonPresu(_Documento as docsven.obveVanPRESUP)._ShowDialog();
				}
			}
			if (!string.IsNullOrWhiteSpace(_Documento._Mensaje_Error))
			{
				_Documento._MessageBox(_Documento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				_Documento._Mensaje_Error = "";
			}
		}
	}
}
