/*
 * Windows Forms dialog that assigns assembly codes ("montajes") to a sales line, one code per unit
 * required, and saves them. PrepararFormulario must run first: it works out how many codes are
 * needed, wires every event handler, builds the browser filters and binds the grid to the line's
 * code list. The user fills that list by typing codes into the grid, by giving an initial and
 * final code that GeneradorMontajes expands into a range, or with the automatic button. Edits
 * reject codes already used in another row, and the shared _nUnidadesDeseadas count decides when
 * the form closes itself, warns on accept or disables deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.docventatpv;
using brinoria.articulo;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul;
using brinoria.interficies;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.serie.Forms
{
	public class frmVentaSeriesMontajes : frmVentaSeriesBase
	{
		/// <summary>
		/// Detail object holding the sales line (_Lineas) and the editable code list (_lisCodigos)
		/// that the grid is bound to; the form does nothing until it is set.
		/// </summary>
		private LinVenDet<LinVenDetSeriesMontajes> _oLinVenDetSeries;
		public LinVenDet<LinVenDetSeriesMontajes> _LinVenDetSeries
		{
			get
			{
				return _oLinVenDetSeries;
			}
			set
			{
				_oLinVenDetSeries = value;
			}
		}
		/// <summary>
		/// Number of codes the line needs, computed in PrepararFormulario; every completeness check
		/// compares it with the count of list entries whose code is not empty.
		/// </summary>
		private int _nUnidadesDeseadas;
		private System.ComponentModel.IContainer components;

		public frmVentaSeriesMontajes()
		{
			InitializeComponent();
		}

        private void ewtxtserieini__Codigo_Cambiado()
        {
            if (!String.IsNullOrEmpty(ewtxtserieini._Codigo.ToString().Trim()))
            {
                // With one unit the range is a single code, so the final code is copied from the
                // initial one and the fill can run at once.
                if (_nUnidadesDeseadas == 1)
                {
                    ewtxtseriefin._Codigo = ewtxtserieini._Codigo;
                    _lSerieFin = true;
                }

                _lSerieIni = true;
                // The range is only filled once both ends are set, and not when every required
                // code is already entered.
                if (_lSerieFin)
                {
                    if (!_Montajes_Introducidos())
                    {
                        _RellenarMontajes();
                    }
                }
            }
            else
            {
                _lSerieIni = false;
            }
        }

        private void ewtxtseriefin__Codigo_Cambiado()
        {
            // Mirror of the initial-code handler: whichever end is set last triggers the range
            // fill.
            if (!String.IsNullOrEmpty(ewtxtseriefin._Codigo.ToString().Trim()))
            {
                _lSerieFin = true;
                if (_lSerieIni)
                {
                    if (!_Montajes_Introducidos())
                    {
                        _RellenarMontajes();
                    }
                }
            }
            else
            {
                _lSerieFin = false;
            }

        }

        /// <summary>
        /// Rejects a typed code that is already used elsewhere and puts back the value saved in
        /// _Grid_CellBeginEdit. Only the column whose header text is "Montaje" is checked, so
        /// changing that header text disables this check.
        /// </summary>
        private void _Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!mantegrid1._Grid.Columns[e.ColumnIndex].HeaderText.Equals("Montaje"))
            {
                return;
            }

            // Read as (A && B) || (C && D): the code is already in the list at a different row
            // (positions are 1-based, hence the -1), or the value is not blank and appears more
            // than once. Example: typing "X" in row 2 while row 0 holds "X" at position 1 gives
            // 1-1 = 0 != 2, so the edit is cancelled.
            if (_oLinVenDetSeries._lisCodigos.FirstOrDefault(loEle => loEle._Codigo == e.FormattedValue.ToString()) != null &&
                _oLinVenDetSeries._lisCodigos.FirstOrDefault(loEle => loEle._Codigo == e.FormattedValue.ToString())._Posicion - 1 != e.RowIndex ||
                (!string.IsNullOrWhiteSpace(e.FormattedValue.ToString())) && _oLinVenDetSeries._lisCodigos.Where(loEle => loEle._Codigo == e.FormattedValue.ToString()).Count() > 1)
            {
                mantegrid1._Grid[e.ColumnIndex, e.RowIndex].Value = _CellOldVal;
                e.Cancel = true;
            }
        }

        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!mantegrid1._Grid.Columns[e.ColumnIndex].HeaderText.Equals("Montaje"))
            {
                return;
            }
            
            // Saves the value before editing so that a rejected edit can be undone.
            _CellOldVal = Convert.ToString(mantegrid1._Grid[e.ColumnIndex, e.RowIndex].Value);
        }

        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
			// A value change may complete the set (auto-close), must remove the new code from the
			// browsers' choices and repaint the current row.
			Comprobar_Montajes_Completos();
			_Ajustar_Filtro();
            _Pintar_Series(mantegrid1._Grid.CurrentCell.RowIndex);
            mantegrid1._Grid.RefreshEdit();
        }

		private void ewbtautomaticas_Click(object sender, EventArgs e)
		{
			// Automatic fill: the generator works directly on the bound list, with no initial or
			// final code and with _MontajeMinimoAutomatico set.
			var oGeneradorMontajes = new GeneradorMontajes(_LinVenDetSeries._Lineas);
			oGeneradorMontajes._Lista = _LinVenDetSeries._lisCodigos;
			oGeneradorMontajes._MontajeMinimoAutomatico = true;
			oGeneradorMontajes._Montajes_Automaticos();
			mantegrid1._Grid.Refresh();

			// With the close option checked the form accepts right away; otherwise the filters and
			// all rows (-1) are refreshed.
			if (ewchkCerrar.Checked)
			{
				btDocAceptar1.PerformClick();
			}
			else
			{
				_Ajustar_Filtro();
				_Pintar_Series(-1);
			}
		}

        private void ewborrar_Click(object sender, EventArgs e)
        {
			// _Delete is called on the entry before it is removed from the list, while the row
			// index still points at it.
			_LinVenDetSeries._lisCodigos[mantegrid1._Grid.CurrentCell.RowIndex]._Delete();
            _LinVenDetSeries._lisCodigos.RemoveAt(mantegrid1._Grid.CurrentCell.RowIndex);
			mantegrid1._Grid.Refresh();
			Comprobar_Montajes_Completos();
			Evaluar_Boton_Borrado_Activo();
		}

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {			
            // Saves only when the number of entered codes equals the number required; a failed
            // save sets DialogResult to None so the dialog stays open.
            if (_nUnidadesDeseadas == (from LinVenDetSeriesMontajes ele in _LinVenDetSeries._lisCodigos where !string.IsNullOrEmpty(ele._Codigo) select ele).Count())
            {
                if (!_GrabarSeries())
                {
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                DialogResult msgboxRetVal = DialogResult.None;
                
                // Too few codes and too many codes get different warnings; both let the user go on
                // and save with OK.
                if (_nUnidadesDeseadas > (from LinVenDetSeriesMontajes ele in _LinVenDetSeries._lisCodigos where !string.IsNullOrEmpty(ele._Codigo) select ele).Count())
                {
                    msgboxRetVal = _MessageBox("No se han introducido todos los montajes. \n¿Desea continuar de todos modos?", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, DialogResult.OK);
                }
                else
                {
                    msgboxRetVal = _MessageBox("No se han borrado todos las montajes sobrantes. \n¿Desea continuar de todos modos?", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, DialogResult.OK);
                }

                if (msgboxRetVal == DialogResult.OK)
                {
                    if (!_GrabarSeries())
                    {
                        DialogResult = DialogResult.None;
                    }
                }
                else
                {
                    DialogResult = DialogResult.None;
                    return;
                }
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {            
            DialogResult msgboxRetVal = DialogResult.None;
            // The default is Yes, so the prompt appears only when some code has been entered. With
            // no code entered nothing is lost and the changes are discarded without asking.
            msgboxRetVal = DialogResult.Yes;

            if ((from LinVenDetSeriesMontajes ele in _LinVenDetSeries._lisCodigos where !string.IsNullOrEmpty(ele._Codigo) select ele).Count() > 0)
            {
                msgboxRetVal = _MessageBox("Se perderán todos los cambios.\n ¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
            }

            if (msgboxRetVal == DialogResult.Yes)
            {
                // Discards in-memory edits by emptying the list and reloading it through _Load.
                _LinVenDetSeries._lisCodigos.Clear();
                _LinVenDetSeries._Load();
            }
            else
            {
                DialogResult = DialogResult.None;
                return;
            }
        }

        private bool _Montajes_Introducidos()
        {
            //Si en todos los montajes tenemos con código no continuamos y lanzamos aviso.
            var lTodosIntroducidos = _nUnidadesDeseadas == (from LinVenDetSeriesMontajes ele in _LinVenDetSeries._lisCodigos where !string.IsNullOrEmpty(ele._Codigo) select ele).Count();
            if (lTodosIntroducidos)
            {
                _MessageBox("No se pueden asignar nuevos montajes puesto que ya los tiene todos asignados, borre los montajes que desea reasignar.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            // True when every required code is entered; callers then skip the range fill, after
            // the user has been told to delete codes first.
            return lTodosIntroducidos;
        }

        /// <summary>
        /// Rellenamos la tabla de montjaes con los rangos(montaje incial - montaje final) seleccionados de cada montaje.
        /// </summary>
        private void _RellenarMontajes()
        {
            // An initial code that sorts after the final one is treated as an invalid range: both
            // fields are cleared, their flags reset and focus goes back to the grid.
            if (ewtxtserieini._Codigo.CompareTo(ewtxtseriefin._Codigo) > 0)
            {
                ewtxtserieini._Codigo = String.Empty;
                _lSerieIni = false;
                ewtxtseriefin._Codigo = String.Empty;
                _lSerieFin = false;
                this.ActiveControl = mantegrid1._Grid;
                return;
            }

            // Same generator as the automatic button, but restricted to the chosen range and with
            // the minimum-automatic option off.
            var oGeneradorMontajes = new GeneradorMontajes(_LinVenDetSeries._Lineas);
            oGeneradorMontajes._Lista = _LinVenDetSeries._lisCodigos;
            oGeneradorMontajes._MontajeMinimoAutomatico = false;
            oGeneradorMontajes._Inicial = ewtxtserieini._Codigo;
            oGeneradorMontajes._Final = ewtxtseriefin._Codigo;
            oGeneradorMontajes._Montajes_Automaticos();
            this.Refresh();
            Comprobar_Montajes_Completos();
        }

		/// <summary>
		/// Comprobamos si todos los montajes estan completos y lanzamos el click si esta en el caso (según chk automatico).
		/// </summary>
		protected void Comprobar_Montajes_Completos()
        {
            if (ewchkCerrar.Checked)
            {
				// Clicking accept here runs the full save path in btDocAceptar1_Click.
				if (_nUnidadesDeseadas == (from LinVenDetSeriesMontajes ele in _LinVenDetSeries._lisCodigos where !string.IsNullOrEmpty(ele._Codigo) select ele).Count())
				{
					btDocAceptar1.PerformClick();
				}
            }
        }

		protected override void PrepararFormulario()
		{
			// Without a detail object the form is left unprepared, with no handlers wired.
			if (_oLinVenDetSeries == null) return;
			base.PrepararFormulario();
			ewtxtserieini._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(ewtxtserieini__Codigo_Cambiado);
			ewtxtseriefin._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(ewtxtseriefin__Codigo_Cambiado);
			mantegrid1._Grid.CellValidating += new DataGridViewCellValidatingEventHandler(_Grid_CellValidating);
			mantegrid1._Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(_Grid_CellBeginEdit);
			mantegrid1._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
			ewbtautomaticas.Click += new EventHandler(ewbtautomaticas_Click);
			ewbtborrar.Click += new EventHandler(ewborrar_Click);
			btDocAceptar1.Click += new EventHandler(btDocAceptar1_Click);
			btDocCancelar1.Click += new EventHandler(btDocCancelar1_Click);
			Articulo oArticuloSerie = new Articulo(_LinVenDetSeries._Lineas._Articulo);
			_ShowImagenArticulo(oArticuloSerie);
			ewtxtboxArticulo.DataBindings.Clear();
			ewtxtboxArticulo.DataBindings.Add("Text", _LinVenDetSeries._Lineas, "_Articulo", true);

			// Checked by reflection: line types that expose _Definicion are bound to it; otherwise
			// the article is loaded and its name is shown.
			if(null != _LinVenDetSeries._Lineas.GetType().GetProperty("_Definicion"))
			{
				ewtxtboxDefinicion.DataBindings.Clear();
				ewtxtboxDefinicion.DataBindings.Add("Text", _LinVenDetSeries._Lineas, "_Definicion", true);
			}
			else
			{
				oArticuloSerie._Load();
				ewtxtboxDefinicion.Text = oArticuloSerie._Nombre;
			}

			// Negative units mark a return, which changes the browser filter to codes that are
			// already sold or assigned.
			if (_LinVenDetSeries._Lineas._Unidades < 0) _lEsUnAbono = true;

			// Example: -4 units gives a return needing 4 codes.
			_nUnidadesDeseadas = Math.Abs(Convert.ToInt32(_LinVenDetSeries._Lineas._Unidades));
			int laux = 0;

			// For transferable lines that are not obveVanLinDEPOSITO, units already served are
			// subtracted and the result is capped at the transfer quantity when that is not zero.
			// Example: 10 units, 3 served, transfer 5 gives 7, capped to 5.
			if (Es_Una_Linea_Traspasable_NoSeriada())
			{
				laux = Math.Abs(Convert.ToInt32(((ILineaTraspasable)_LinVenDetSeries._Lineas)._Traspaso));
				_nUnidadesDeseadas = _nUnidadesDeseadas - Math.Abs(Convert.ToInt32(((ILineaTraspasable)_LinVenDetSeries._Lineas)._Servidas));

				if (_nUnidadesDeseadas > laux && laux != 0) _nUnidadesDeseadas = laux;
			}
			Evaluar_Boton_Borrado_Activo();
			ewTxtUnidades1.Text = _nUnidadesDeseadas.ToString();

			// The same condition is shared by the initial-code, final-code and F4 grid browsers,
			// all pointing at the MODELO table in COMUNES.
			string lsCondicion = _Establecer_Condiciones_Browsers();


			ewtxtserieini._Clave = "CODIGO";
			ewtxtserieini._Browser_Clave = "CODIGO";
			ewtxtserieini._Browser_Tabla = "MODELO";
			ewtxtserieini._Browser_Database = "COMUNES";
			ewtxtserieini._Browser_Condicion = lsCondicion;
			ewtxtserieini._Browser_Titulo = "Elige el montaje inicial";
			ewtxtserieini._Browser_Titulos_Campos = "Montajes disponibles";
			ewtxtserieini._Browser_Campo_Predet = "CODIGO";
			ewtxtserieini._Browser_Campos = "CODIGO";
			ewtxtserieini._Tabla = "MODELO";
			ewtxtserieini._Database = "COMUNES";
			ewtxtserieini._Concepto = "DEFINICION";
			ewtxtserieini._Refresh();

			ewtxtseriefin._Clave = "CODIGO";
			ewtxtseriefin._Browser_Clave = "CODIGO";
			ewtxtseriefin._Browser_Tabla = "MODELO";
			ewtxtseriefin._Browser_Database = "COMUNES";
			ewtxtseriefin._Browser_Condicion = lsCondicion;
			ewtxtseriefin._Browser_Titulo = "Elige el montaje final";
			ewtxtseriefin._Browser_Titulos_Campos = "Montajes disponibles";
			ewtxtseriefin._Browser_Campo_Predet = "CODIGO";
			ewtxtseriefin._Browser_Campos = "CODIGO";
			ewtxtseriefin._Tabla = "MODELO";
			ewtxtseriefin._Database = "COMUNES";
			ewtxtseriefin._Concepto = "DEFINICION";
			ewtxtseriefin._Refresh();

			_btBrowSeries._Clave = "CODIGO";
			_btBrowSeries._Tabla = "MODELO";
			_btBrowSeries._DataBase = "COMUNES";
			_btBrowSeries._Condicion = lsCondicion;
			_btBrowSeries._Titulo = "Elige el montaje inicial";
			_btBrowSeries._Titulos_Campos = "Montajes disponibles";
			_btBrowSeries._Campo_Predet = "CODIGO";
			_btBrowSeries._Campos = "CODIGO";
			// Links the grid column named by NomColsSeries._Codigo to the _btBrowSeries browser.
			mantegrid1._TeclaF4(NomColsSeries._Codigo.ToString(), _btBrowSeries);

			mantegrid1._Grid.AutoGenerateColumns = false;
			mantegrid1._RecuadroVisible = false;

			ewDataGridViewTextBoxColumn nuevaColumna;
			nuevaColumna = new ewDataGridViewTextBoxColumn();
			nuevaColumna.Name = "_Posicion";
			nuevaColumna.HeaderText = "Número";
			nuevaColumna.ValueType = typeof(int);
			nuevaColumna.Visible = true;
			nuevaColumna._NoParar = true;
			nuevaColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			nuevaColumna.ToolTipText = "Número de montajes requeridos.";
			nuevaColumna.ReadOnly = true;
			mantegrid1._Grid.Columns.Add(nuevaColumna);

			nuevaColumna = new ewDataGridViewTextBoxColumn();
			nuevaColumna.Name = "_Codigo";
			nuevaColumna.HeaderText = "Montaje";
			nuevaColumna.ValueType = typeof(string);
			nuevaColumna.Visible = true;
			nuevaColumna._NoParar = false;
			nuevaColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			nuevaColumna.ToolTipText = "Código del montaje.";
			nuevaColumna.MaxInputLength = 15;
			mantegrid1._Grid.Columns.Add(nuevaColumna);
			mantegrid1._Grid.DataSource = _LinVenDetSeries._lisCodigos;
			// Setting DataPropertyName to the column name binds each column to the _Posicion and
			// _Codigo properties of the list items.
			foreach (DataGridViewColumn col in mantegrid1._Grid.Columns)
			{
				col.DataPropertyName = col.Name;
			}

			if (_TipoFormulario == _TiposFormulario.Tactil)
			{
				ewtxtserieini._Tactil = true;
				ewtxtseriefin._Tactil = true;
				mantegrid1._Tactil = true;
			}
			else
			{
				ewtxtserieini._Tactil = false;
				ewtxtseriefin._Tactil = false;
				mantegrid1._Tactil = false;
			}

			// When the list already has one entry per required unit, pending means entries with no
			// code; otherwise it is the shortfall in entries. Example: 5 needed and 3 entries
			// gives 2.
			if (_nUnidadesDeseadas - _LinVenDetSeries._lisCodigos.Count == 0)
			{
				ewTxtPendientes.Value = _LinVenDetSeries._lisCodigos.Where(loEle => String.IsNullOrEmpty(loEle._Codigo)).Count();
			}
			else
			{
				ewTxtPendientes.Value = (decimal)(_nUnidadesDeseadas - _LinVenDetSeries._lisCodigos.Count());
			}

			this.ActiveControl = mantegrid1._Grid;
			_Pintar_Series(-1);
            // Purchase returns hide the automatic fill button.
            if (_lEsUnAbonoDeCompra)
            {
                ewbtautomaticas.Visible = false;
            }
            toolTip1.SetToolTip(ewbtborrar, "Elimina la línea seleccionada. Solo en caso de excedente de montajes");
			lblSerieIni.Text = "Montaje &Inicial";
			lblSerieFin.Text = "Montaje Fi&nal";
			ewchkCerrar.Text = "Cerrar el formulario al completar los montajes";
			toolTip1.SetToolTip(ewbtautomaticas, "Rellena de forma automática los montajes. \r\n\r\n\r\n\r\n");
			this.Text = "Selección de montajes";
		}

        protected override string _Establecer_Condiciones_Browsers()
        {
            var lsCondicion = string.Empty;
            string sArticulo = _LinVenDetSeries._Lineas._Articulo.ToString();
            // A non-blank operations warehouse overrides the line's own warehouse.
            string sAlmacen = !string.IsNullOrWhiteSpace(_LinVenDetSeries._AlmacenOperaciones) ? _LinVenDetSeries._AlmacenOperaciones : _LinVenDetSeries._Lineas._Almacen;

            // Normal sales may only pick codes not yet tied to a sale, a deposit or a client;
            // returns pick only codes that are tied to one of these.
            if (!_lEsUnAbono)
            {
                lsCondicion = "ARTICULO = " + DB.SQLString(sArticulo) + " AND ALMACEN = " + DB.SQLString(sAlmacen) + " AND (NUM_VENT = '' AND NUM_DEPO = '' AND CLIENTE = '')";
            }
            else
            {
                lsCondicion = "ARTICULO = " + DB.SQLString(sArticulo) + " AND ALMACEN = " + DB.SQLString(sAlmacen) + " AND (NUM_VENT <> '' OR NUM_DEPO <> '' OR CLIENTE <> '')";
            }

            // Appends the optional CODIGO IN restriction built from the first list entry.
            lsCondicion += _Establecer_Condiciones_Adicionales();

            return lsCondicion;
        }

		/// <summary>
		/// Recuperamos las condicionesadicionales establecidas por cada línea que implementara su método correspondiente.
		/// </summary>
		private string _Establecer_Condiciones_Adicionales()
		{
			var lsCondicion = "";

			// Only the first entry of the list is consulted for the allowed documents. An empty
			// list adds no extra condition.
			LinVenDetSeriesMontajes oMontaje = _LinVenDetSeries._lisCodigos.FirstOrDefault();

			List<string> loListaDocumentosPermitidos = new List<string>();
			if(oMontaje != null && oMontaje._ObtenerListaPermitidos(ref loListaDocumentosPermitidos))
			{
				string lsLista = string.Empty;

				// Builds a comma-separated list of values quoted through DB.SQLString for the IN
				// clause.
				foreach(string lsNumeroDocumento in loListaDocumentosPermitidos)
				{
					if(!string.IsNullOrEmpty(lsLista)) lsLista += ",";
					lsLista += brinoria.db.DB.SQLString(lsNumeroDocumento);
				}
				lsCondicion += " AND CODIGO IN (" + lsLista + ")";
			}

			return lsCondicion;
		}

		private void _Ajustar_Filtro()
		{
			string lsCondicion = _Establecer_Condiciones_Browsers();
			string lsMontajesEscogidos = string.Empty;
			// Codes already chosen in the list are excluded from all three browsers so that the
			// same code cannot be picked twice.
			var oMontajesSeleccionados = _LinVenDetSeries._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
			foreach (var oMontajeEscogido in oMontajesSeleccionados)
			{
				if (!string.IsNullOrEmpty(lsMontajesEscogidos))
				{
					lsMontajesEscogidos += ",";
				}
				lsMontajesEscogidos += DB.SQLString(oMontajeEscogido._Codigo.Trim());
			}
			// When no code is chosen, the browsers keep the condition they already had.
			if (!string.IsNullOrEmpty(lsMontajesEscogidos))
			{
				_btBrowSeries._Condicion = ewtxtserieini._Browser_Condicion = ewtxtseriefin._Browser_Condicion = lsCondicion + " AND CODIGO NOT IN (" + lsMontajesEscogidos + ")";
			}
		}

		private bool _GrabarSeries()
		{
            var laMontajesIntroducidos = (from LinVenDetSeriesMontajes loSerie in _LinVenDetSeries._lisCodigos where !string.IsNullOrEmpty(loSerie._Codigo) select loSerie).ToList();
			int liCont = 1;
			// Entered codes are renumbered 1, 2, 3... in code order before saving. Example: "B"
			// then "A" become A=1, B=2. Entries without a code keep their position.
			foreach (LinVenDetSeriesMontajes nLinVenDetSeries in laMontajesIntroducidos.OrderBy(loEle => loEle._Codigo).ToList())
			{
				_LinVenDetSeries._lisCodigos[_LinVenDetSeries._lisCodigos.IndexOf(nLinVenDetSeries)]._Posicion = liCont;
				liCont++;
			}
			return _LinVenDetSeries._Save();
		}

		private void Evaluar_Boton_Borrado_Activo()
		{
			// Deletion is disabled when the entered codes do not exceed the number required; this
			// method never enables the button.
			if(_nUnidadesDeseadas >= (from LinVenDetSeriesMontajes ele in _LinVenDetSeries._lisCodigos where !string.IsNullOrEmpty(ele._Codigo) select ele).Count())
				ewbtborrar.Enabled = false;
		}

		private bool Es_Una_Linea_Traspasable_NoSeriada()
		{
			// Transferable lines get the served and transfer adjustment in PrepararFormulario,
			// except deposit lines of type obveVanLinDEPOSITO.
			return _LinVenDetSeries._Lineas is ILineaTraspasable && !(_LinVenDetSeries._Lineas is obveVanLinDEPOSITO);
		}

		/// <summary>
		/// Liberamos los recursos de todos los controles del form
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Designer

		/// <summary>
		/// Only creates the components container that Dispose releases; all controls and layout
		/// come from the base form.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        }
}
