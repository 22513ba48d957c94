/*
 * Flat, borderless button with the close image and the counterpart of btFiltrosBrowser. Its click
 * sets _ShowPanelFilters to false on the browser assigned to _BrowserUI, which hides the side
 * filter panel. The Click handler is wired in the constructor, but _BrowserUI has to be assigned
 * by the owner after construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using brinoria.interficies;
using brinoria.images;
using brinoria;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton de cierre del panel lateral
	/// </summary>
    public class buttonPlegarBrowser : brinoria.objetos.ewbutton
    {

		//Objetos
		public IBrowserUIExtended _BrowserUI;

		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		public buttonPlegarBrowser()
		{
			//
			//FLAT APARENCIAS
			//----------------------------------------------------------------------------------
			this.FlatAppearance.BorderSize = 0;
			//---------------------------------------------------------------------------------- 

			//Imagen botonera
			//----------------------------------------------------------------------------------
			this.Image = brinoria.images.Properties.Resources.close;
			//----------------------------------------------------------------------------------

			//Eventos
			//----------------------------------------------------------------------------------
			this.Click += new EventHandler(ButtonPlegarBrowser_Click);
			//----------------------------------------------------------------------------------

		}
		#endregion


		#region buttonpliegue_Click
		/// <summary>
		/// cerrar panel lateral
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonPlegarBrowser_Click(object sender, EventArgs e)
		{
			// If _BrowserUI is unassigned, the click is ignored instead of raising an error.
			if (_BrowserUI != null)
			{
				_BrowserUI._ShowPanelFilters = false;
			}

		}
		#endregion




    }


}
