/*
 * A shared base for RGPD listings, adding behaviour on top of Listados. _SetDefaultValues sets the
 * entity range filter and then links two option combo boxes: choosing an item in the first refills
 * the second from the precomputed _oOpcionesFiltro map. The current entity code comes from the
 * "entidad_cUnico" filter. _Navigate and RegistroActividad both use it to resolve an EntidadInfo.
 * The masks, captions and widths it adds are defaults that subclasses extend by passing their own
 * dictionaries to these base methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using Diccionariocontroles = System.Collections.Generic.Dictionary<string, object>;
using gardenix.rgpd.Negocio.Clases;
using gardenix.rgpd.Visual.UserControls;

namespace gardenix.rgpd.Negocio
{
    public class RGPDListadoBase: Listados 
    {
        /// <summary>
        /// Maps each index of the first combo to the items the second combo shows for it. For
        /// example, if the second combo holds A and B and the first holds three items, index 0 maps
        /// to {A, B}, index 1 to {A} and index 2 to {B}.
        /// </summary>
        private Dictionary<int, string[]> _oOpcionesFiltro = new Dictionary<int, string[]>();

        /// <summary>
        /// Subclasses override these two properties to name the first and second option controls.
        /// The combos are linked only when both names are keys of the options dictionary.
        /// </summary>
        protected virtual string _NombreOpcionFecha{ get { return ""; } }
        protected virtual string  _NombreOpcionFiltroFecha { get { return ""; } }

        private Dictionary<int, string[]> _OpcionesFiltro
        {
            get
            {
                return _oOpcionesFiltro;
            }
        }

		/// <summary>
		/// Gives the entity code chosen in the filters, or an empty string when that filter key is
		/// absent.
		/// </summary>
		public string _Entidad 
		{ 
			get
			{
				if (!_Filtros.ContainsKey("entidad_cUnico"))
				{
					return string.Empty;
				}
				return Convert.ToString(_Filtros["entidad_cUnico"]);
            } 
		}
        
        public override void _SetDefaultValues(Diccionariocontroles toControlsFiltros = null, Diccionariocontroles toControlsOpciones = null)
        {
            if (toControlsFiltros.ContainsKey("txtentidad_cDesdeHasta"))
            {
                txtentidad_cDesdeHasta _orel = (txtentidad_cDesdeHasta)toControlsFiltros["txtentidad_cDesdeHasta"];
                _orel._Desde = "00000001";
                if (toControlsFiltros.ContainsKey("txtEntidadValorDesdeHasta"))
                {
                    _orel._FiltroRelacionado = (txtFiltroBase)toControlsFiltros["txtEntidadValorDesdeHasta"];
                }
            }
            // The option arrays are built and the second combo is filled before the base defaults
            // run.
            _CreaArraysOpciones(toControlsOpciones);
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        protected virtual void _CreaArraysOpciones(Diccionariocontroles toControlsOpciones)
        {
            int lnPos = 0;
            // The map is cleared first because Add throws on a key that already exists, so calling
            // this method again would otherwise fail.
            this._oOpcionesFiltro.Clear();

            if (toControlsOpciones != null)
            {
                if (toControlsOpciones.ContainsKey(_NombreOpcionFecha) && toControlsOpciones.ContainsKey(_NombreOpcionFiltroFecha))
                {
                    List<string> _laItems;
                    
                    ewcombobox toCombo  = (ewcombobox)toControlsOpciones[_NombreOpcionFecha];
                    toCombo.SelectedIndexChanged += new EventHandler(ComboFecha_SelectedIndexChanged);

                    ewcombobox toCombo2 = (ewcombobox)toControlsOpciones[_NombreOpcionFiltroFecha];
                    // The first combo must have exactly one more item than the second. With any
                    // other count no map is built and the second combo keeps its own items.
                    if (toCombo.Items.Count == toCombo2.Items.Count + 1)
                    {
                        lnPos = 0;
                        List<string> _laOpt1 = new List<string>();

                        //Copiamos de las opciones del segundo combobox
                        // Necesitamos esto porque toCombo2.Items.CopyTo no está permitido
                        foreach (string item in toCombo2.Items) { if (!_laOpt1.Contains(item)) { _laOpt1.Add(item); } }

                        lnPos = 0;
                        //Obtenemos los arrays de opciones de cada una de las opciones del primer combobox
                        foreach (string lcOpcion in toCombo.Items)
                        {
                            // Position 0 gets every distinct item of the second combo. Each later
                            // position n gets only item n-1.
                            if (lnPos == 0)
                            {
                                _laItems = _laOpt1;
                            }
                            else
                            {
                                _laItems = new List<string>() { Convert.ToString(toCombo2.Items[lnPos - 1]) };
                            }
                            this._oOpcionesFiltro.Add(lnPos++, _laItems.ToArray());
                        }
                        // Shows the full list first and selects its first item, passing the combo
                        // directly rather than looking it up.
                        _CargaEstados(0, toCombo2);
                    }
                }
            }
        }

        private void ComboFecha_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewcombobox toComboFecha = (ewcombobox)sender;
            if (diccionarioControlesOpciones.ContainsKey(_NombreOpcionFiltroFecha))
            {
                // When the first combo has no selection, SelectedIndex is -1, which is never a map
                // key, so the second combo stays as it is.
                _CargaEstados(toComboFecha.SelectedIndex, null); 
            }
        }
        
        private void _CargaEstados(int lnIndex, ewcombobox toComboFiltro = null)
        {
            if (toComboFiltro == null) {  toComboFiltro = (ewcombobox)diccionarioControlesOpciones[_NombreOpcionFiltroFecha]; }
            // An index with no entry leaves the combo untouched. Otherwise its items are replaced
            // and the first one is selected.
            if (_oOpcionesFiltro.ContainsKey(lnIndex))
            {
                toComboFiltro.Items.Clear();
                foreach (string lcEstado in _oOpcionesFiltro[lnIndex])
                {
                    toComboFiltro.Items.Add(lcEstado);
                }
                toComboFiltro.SelectedIndex = 0;
            }
        }

        public override void _SetColumnMasks()
        {
            if (this._Resultados != null)
            {
                // The date mask is added only to those of the four date columns that exist in the
                // result.
                if (this._Resultados.Columns.Contains("fsolicit")) { this._Resultados.Columns["fsolicit"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy"); }
                if (this._Resultados.Columns.Contains("fconsent")) { this._Resultados.Columns["fconsent"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy"); }
                if (this._Resultados.Columns.Contains("fsolport")) { this._Resultados.Columns["fsolport"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy"); }
                if (this._Resultados.Columns.Contains("femiport")) { this._Resultados.Columns["femiport"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy"); }
            }
            base._SetColumnMasks();
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            if (tldTranslate != null)
            {
                // Defaults are added only for missing keys, so the caller's entries win and the
                // caller's dictionary is changed in place. For example, RegistroActividad passes
                // "titulo" as "Código", which is kept, and "codigo", "nombre" and "estado" are
                // added. A null dictionary is passed on unchanged.
                if (!tldTranslate.ContainsKey("titulo")) { tldTranslate.Add("titulo", "Estado"); }
                if (!tldTranslate.ContainsKey("codigo")) { tldTranslate.Add("codigo", "Código"); }
                if (!tldTranslate.ContainsKey("nombre")) { tldTranslate.Add("nombre", "Nombre"); }
                if (!tldTranslate.ContainsKey("estado")) { tldTranslate.Add("estado", "Estado"); }
            }
            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            if (tldTranslate != null)
            {
                // These work the same way as the captions. RegistroActividad's "nombre" width of
                // 210 stays, while "codigo" 150 and "estado" 200 are added.
                if (!tldTranslate.ContainsKey("titulo")) { tldTranslate.Add("titulo", 150); }
                if (!tldTranslate.ContainsKey("codigo")) { tldTranslate.Add("codigo", 150); }
                if (!tldTranslate.ContainsKey("nombre")) { tldTranslate.Add("nombre", 750); }
                if (!tldTranslate.ContainsKey("estado")) { tldTranslate.Add("estado", 200); }
            }
            base._SetColumnWidth(tldTranslate);
        }

		protected ewtxtcodlabel _GetTxtCodLabel(string tcCodigo)
		{
			// Returns null for a null or empty code. Otherwise it returns the filter control that
			// the entity registry builds for that code.
			if (!string.IsNullOrEmpty(tcCodigo))
			{
                return EntidadInfo.ObtenerEntidad(tcCodigo).InstanciarFiltro();
            }
			return null;
		}

        public override Dictionary<string, string> _NavigateButtons { get { return new Dictionary<string, string>() { { "Entidad", "Ver entidad" } }; } set => base._NavigateButtons = value; }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) { return; }
            // The "Entidad" key matches the single navigation button declared above.
            // Columns.Contains ignores case, so a "codigo" column also qualifies. The target
            // entity comes from the current filter, not from the row.
            if (tcKeyNavigate == "Entidad" && trRow.Table.Columns.Contains("CODIGO"))
            {
                string lcCodigo = Convert.ToString(trRow["CODIGO"]);
                if (!string.IsNullOrWhiteSpace(lcCodigo))
                {
                    EntidadInfo loEntidad = EntidadInfo.ObtenerEntidad(this._Entidad);
                    if (loEntidad != null)
                    {
                        this._Navegar(Listados.Pantalla.Manejador, new List<string>() { loEntidad.InstanciarFiltro()._Mante, lcCodigo });
                    }
                }
            }
        }
    }
}
