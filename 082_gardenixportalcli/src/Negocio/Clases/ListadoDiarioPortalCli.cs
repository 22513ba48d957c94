/*
 * Bundles a screen name, a title, a grid column sizing mode and a Listados object, and owns that
 * Listados: Dispose releases it and clears the reference.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.listados.Clases;

namespace gardenix.portalcli.Negocio.Clases
{
	public class ListadoDiarioPortalCli : IDisposable
	{
		private string _cTitulo = string.Empty;
		private string _cPantalla = string.Empty;
		private DataGridViewAutoSizeColumnsMode _oDataGridViewAutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

		/// <summary>
		/// Hidden from designer serialization, so a form designer does not write these values into
		/// generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string _Pantalla { get => _cPantalla; set => _cPantalla = value; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string _Titulo { get => _cTitulo; set => _cTitulo = value; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataGridViewAutoSizeColumnsMode _DataGridViewAutoSizeColumnsMode { get => _oDataGridViewAutoSizeColumnsMode; set => _oDataGridViewAutoSizeColumnsMode = value; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public brinoria.listados.Clases.Listados _Listado { get => _oListado; set => _oListado = value; }

		private brinoria.listados.Clases.Listados _oListado;

		public ListadoDiarioPortalCli()
		{
		}

		/// <summary>
		/// The sizing mode defaults to None, which matches the field's starting value when the
		/// parameterless constructor is used.
		/// </summary>
		public ListadoDiarioPortalCli( 
			string tcPantalla, 
			string tcTitulo, 
			brinoria.listados.Clases.Listados toListado, 
			DataGridViewAutoSizeColumnsMode toDataGridViewAutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None)
		{
			_cPantalla = tcPantalla;
			_cTitulo = tcTitulo;
			_oListado = toListado;
			_oDataGridViewAutoSizeColumnsMode = toDataGridViewAutoSizeColumnsMode;
		}

		public void Dispose()
		{
			// The null check and the reset make a second Dispose call do nothing, and they leave
			// _Listado null afterwards.
			if (_oListado != null)
			{
				_oListado.Dispose();
				_oListado = null;
			}
		}
	}
}
