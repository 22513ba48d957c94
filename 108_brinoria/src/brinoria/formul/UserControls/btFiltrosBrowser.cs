/*
 * Flat, borderless button with the filter image that opens the side filter panel of the browser
 * assigned to _BrowserUI. The constructor wires the Click handler, and clicking sets that
 * browser's _ShowPanelFilters to true. The owner must assign _BrowserUI after construction for the
 * click to have any effect.
 */
using brinoria.images;
using brinoria.interficies;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton para abrir el panel lateral de filtros
	/// </summary>
    public class btFiltrosBrowser : brinoria.objetos.ewbutton
    {

		//Objetos
		public IBrowserUIExtended _BrowserUI;

		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		public btFiltrosBrowser()
		{
			//
			//FLAT APARENCIAS
			//----------------------------------------------------------------------------------
			this.FlatAppearance.BorderSize = 0;
			//---------------------------------------------------------------------------------- 

			//Imagen botonera
			//----------------------------------------------------------------------------------
			this.Image = brinoria.images.Properties.Resources.filter;
			//----------------------------------------------------------------------------------

			//Eventos
			//----------------------------------------------------------------------------------
			this.Click += new EventHandler(BtFiltrosBrowser_Click);
			//----------------------------------------------------------------------------------

		}
		#endregion


		#region BtFiltrosBrowser_Click
		/// <summary>
		/// abrir panel lateral
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtFiltrosBrowser_Click(object sender, EventArgs e)
		{
			// If no browser has been assigned, the click does nothing and does not throw.
			if (_BrowserUI != null)
			{
				_BrowserUI._ShowPanelFilters = true;
			}            

		}
		#endregion




    }


}
