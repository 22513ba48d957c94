/*
 * Adds a dropdown of order-line actions to a sales order document. The actions deal with each
 * line's relation to purchase orders: checking its state, marking it PP, relating or unrelating
 * it, and opening the related purchase order. The constructor builds the menu from the `_Opciones`
 * list and stores each enum name in the item's Name. The shared click handler parses that name
 * back, runs `_ValidacionesGeneralesTipo` and dispatches to a worker. Most workers fetch each
 * line's `_Extension_Lin_PV` through the document's addon, filter the lines with
 * `_ObtenerLineasValidas`, act on the accepted ones and report rejections through `_ShowErrors`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.docsven;
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using System.ComponentModel;
using brinoria.db;
using gardenix.gaped.Visual.Forms;
using brinoria.docsven.Forms;
using gardenix.gaped.Negocio.Enums;
using brinoria.perfiles;
using brinoria.docscompra;
using brinoria.docscompra.Forms;

namespace gardenix.gaped.Visual.UserControls
{
	public partial class btOpcionesPedidoVenta : AddonBotonMenuDoc
	{
		/// <summary>
		/// Each member's Description becomes a menu caption, and its name becomes the item Name
		/// that the click handler parses back with Enum.TryParse. The numeric values don't follow
		/// menu order: the production-albarán undo option is 10 but sits beside 4.
		/// </summary>
		public enum Opcion
		{
			/// <summary>
			/// Never shown as a caption; `CreaMenu` turns this value into a ToolStripSeparator.
			/// </summary>
			[Description("---------")]
			LineaSeparacion = 0,
			[Description("Comprobar el estado de la línea")]
			ComprobarEstadoLinea = 1,
			[Description("Comprobar el estado de todas las líneas")]
			ComprobarEstadoTodasLineas = 2,
			[Description("Cambiar estado de la línea a PP (pedir proveedor)")]
			CambiarEstadoAPP = 3,
			[Description("Deshacer relación con pedido de compra")]
			DeshacerRelacionPedidoCompra = 4,
			[Description("Deshacer relación con pedido de compra o albarán de producción")]
			DeshacerRelacionPedidoCompraOAlbaranProd = 10,
			[Description("Eliminar unidades no servidas")]
			ElminimarUnidadesNoServidas = 5,
			[Description("Relacionar con pedido de compra")]
			RelacionarPedidoCompra = 6,
			[Description("Relacionar con pedido pendiente de entrega")]
			RelacionarPedidopendienteEntrega = 7,
			[Description("Ver pedido de compra")]
			VerPedidoCompra = 8,
			[Description("Modificar relación con pedido de compra")]
			ModificarRelacionPedidoCompra = 9,
			[Description("Desvincular componentes del escandallo")]
			DesvincularComponentesEscandallo = 11
		}
		/// <summary>
		/// Reaches the grid through the addon stored under `GAPED._NombreAddOn` in the document's
		/// `_Addons`. Returns null when there is no document, the addon isn't an
		/// `ExtPediven_GAPed`, its `_Mantegrid` is null or that object's `_Grid` isn't an ewgrid.
		/// </summary>
		private ewgrid _Grid
		{
			get
			{
				if (_Documento != null &&
					((dynamic)_Documento)._Addons[GAPED._NombreAddOn] is ExtPediven_GAPed &&
					((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Mantegrid != null &&
					((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Mantegrid._Grid is ewgrid)
				{
					return ((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Mantegrid._Grid;
				}
				return null;
			}
		}
		/// <summary>
		/// Builds a new list on every read. The order is three line actions, a separator, one
		/// undo-relation option, the relate action, a separator and the view action. Only values
		/// listed here get a menu item, so only they can reach the click handler.
		/// </summary>
		private List<Opcion> _Opciones
		{
			get
			{
				List<Opcion> loResult = new List<Opcion>();
				loResult.Add(Opcion.ComprobarEstadoLinea);
				loResult.Add(Opcion.ComprobarEstadoTodasLineas);
				loResult.Add(Opcion.CambiarEstadoAPP);
				loResult.Add(Opcion.LineaSeparacion);
				// Which undo option appears depends on the production-albarán config flag at the
				// moment `CreaMenu` runs. Both values then share one branch in the click handler
				// and differ only in caption.
				if (GAPED._GAPedConfig._CrearAlbaranesPedidosProduccion)
				{
					loResult.Add(Opcion.DeshacerRelacionPedidoCompraOAlbaranProd);
				}
				else
				{
					loResult.Add(Opcion.DeshacerRelacionPedidoCompra);
				}
                loResult.Add(Opcion.RelacionarPedidoCompra);
				loResult.Add(Opcion.LineaSeparacion);
				loResult.Add(Opcion.VerPedidoCompra);

				return loResult;
			}
		}

		/// <summary>
		/// Used only to decide whether `MostrarAvisoTrabajoEnModoAutomatico` shows its notice.
		/// </summary>
		private bool TrabajoEnAutomatico()
		{
			return GAPED._GAPedConfig._TipoRelacion == FormaRelacion.Automatica;
		}
		/// <summary>
		/// The menu is built once, here. Config read by `_Opciones` is not looked at again for this
		/// instance.
		/// </summary>
		public btOpcionesPedidoVenta()
		{
			InitializeComponent();
			_Menu = "ewBotonOpciones1";
			_TituloMenu = "Gestión avanzada de pedidos";
			Name = "btOpcionesPedidoCompra";
			CreaMenu();
		}

	

		/// <summary>
		/// `indice` is the position of the item just added, so it can be configured through
		/// `Items[indice]`. Items is cleared first, so the first added item is at 0. Separators
		/// also advance it. Example: with the separator at position 3, `indice` becomes 4, and the
		/// undo option added next is configured as `Items[4]`.
		/// </summary>
		private void CreaMenu()
		{

			int indice = 0;
			_OpcionesMenu.Items.Clear();

			foreach (Opcion opcion in _Opciones)
			{
				if (opcion == Opcion.LineaSeparacion)
				{
					_OpcionesMenu.Items.Add(new ToolStripSeparator());
					indice++;
					continue;
				}
				
				// Adding a string creates a ToolStripMenuItem with that caption. Its Name is set
				// to the enum name so the handler can recover the option, and every item gets the
				// same Click handler.
				_OpcionesMenu.Items.Add(opcion.__GetDescription());
				_OpcionesMenu.Items[indice].Name = opcion.ToString();
				_OpcionesMenu.Items[indice].BackColor = System.Drawing.SystemColors.Menu;
				_OpcionesMenu.Items[indice].Enabled = true;
				_OpcionesMenu.Items[indice].Click += new System.EventHandler(this.btContextMenuStrip1_Click);
				indice++;

			}
		}

        

        /// <summary>
        /// An item whose Name doesn't parse to an Opcion does nothing. When validation fails,
        /// `_ValidacionesGeneralesTipo` has already shown its message, so the handler simply
        /// returns.
        /// </summary>
        private void btContextMenuStrip1_Click(object sender, EventArgs e)
        {
            Opcion loOpcion;
            if (Enum.TryParse(((ToolStripMenuItem)sender).Name, out loOpcion) && _ValidacionesGeneralesTipo(loOpcion))
            {
                switch (loOpcion)
                {
                    case Opcion.ComprobarEstadoLinea:
                        // Single-line actions use the grid's current row and silently do nothing
                        // if it isn't bound to an IDocumentLinea.
                        if (_Grid.CurrentRow != null && _Grid.CurrentRow.DataBoundItem is IDocumentLinea)
                        {
                            IDocumentLinea toLin = (IDocumentLinea)_Grid.CurrentRow.DataBoundItem;
                            _ComprobarEstadoLinea(new List<IDocumentLinea>() { toLin });
                        }
                        break;
                    case Opcion.CambiarEstadoAPP:
                        if (_Grid.CurrentRow != null && _Grid.CurrentRow.DataBoundItem is IDocumentLinea)
                        {
                            // The automatic-mode notice is shown before validation of the line, so
                            // it appears even if the line is then rejected.
                            MostrarAvisoTrabajoEnModoAutomatico();
                            IDocumentLinea toLin = (IDocumentLinea)_Grid.CurrentRow.DataBoundItem;
                            _CambiarEstadoAPP(new List<IDocumentLinea>() { toLin });
                        }
                        break;
                    case Opcion.ComprobarEstadoTodasLineas:
                        // Uses every line in the document's `_Lineas`, not just the grid rows or
                        // ticked rows, copied into a new list.
                        _ComprobarEstadoLinea(new List<IDocumentLinea>(((dynamic)_Documento)._Lineas));

                        break;
                    case Opcion.DeshacerRelacionPedidoCompra:
                    case Opcion.DeshacerRelacionPedidoCompraOAlbaranProd:
                        if (_Grid.CurrentRow != null && _Grid.CurrentRow.DataBoundItem is IDocumentLinea)
                        {
                            IDocumentLinea toLin = (IDocumentLinea)_Grid.CurrentRow.DataBoundItem;
                            ExtPediven_GAPed toExt = GAPED._GetPedVentaExt((obveVanPED)_Documento);
                            List<IDocumentLinea> todLineas = new List<IDocumentLinea>() { toLin };
                            // A true return from the extension's before-hook cancels the action;
                            // the notice, the undo and the after-hook are then all skipped.
                            if (toExt._BotonOpcionesClickBefore(loOpcion, todLineas))
                                return;

                            MostrarAvisoTrabajoEnModoAutomatico();
                            _DeshacerRelacionPedidoCompra(toLin);
                            toExt._BotonOpcionesClickAfter(loOpcion, todLineas);
                        }
                        break;

                    // The document is saved first, so it is saved even when no line is ticked and
                    // only the warning follows. Lines come from the Sel column ticks, not from the
                    // current row.
                    case Opcion.RelacionarPedidoCompra:
                        ((dynamic)_Documento)._Save();

                        List<IDocumentLinea> tdListLineas = ObtenerLineasSeleccionadas();

                        if (tdListLineas.Any())
                        {
                            ExtPediven_GAPed toExt = GAPED._GetPedVentaExt((obveVanPED)_Documento);
                            if (toExt._BotonOpcionesClickBefore(loOpcion, tdListLineas))
                                return;

                            // Every selected line is cast to obveVanLinPED here, so each row's
                            // data item has to be of that type.
                            foreach (obveVanLinPED loLinea in tdListLineas)
                                RelacionarPedidoCompra_Linea(loLinea);

                            toExt._BotonOpcionesClickAfter(loOpcion, tdListLineas);
                            // Ticks are cleared only after every line was processed and the
                            // after-hook ran. If the before-hook cancels, the ticks stay.
                            DesmarcarLineasSeleccionadas();
                        }
                        else
                        {

                            FUNCTIONS._MessageBox("Para poder relacionar/crear un pedido de compra, es necesario seleccionar alguna línea utilizando columna Sel.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);

                        }
                        break;


                    case Opcion.VerPedidoCompra:

                        {
                            // The document is saved before the purchase order form opens. After
                            // `_Show` returns, the sales form is refreshed so it reflects any
                            // change made there.
                            if (_Grid.CurrentRow != null && _Grid.CurrentRow.DataBoundItem is IDocumentLinea)
                            {
                                ((dynamic)_Documento)._Save();
                                IDocumentLinea toLin = (IDocumentLinea)_Grid.CurrentRow.DataBoundItem;
                                _Extension_Lin_PV toLinExt = (_Extension_Lin_PV)((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Get_Linea_Ext(toLin);
                                // A non-empty `_Relacion_d_pedivees` is what marks the line as
                                // having a purchase order. The order is loaded by the line's
                                // company plus the `_Rel_Num_d_pedivees` and `_Pdc_Pro_d_pedivees`
                                // values.
                                if (!string.IsNullOrEmpty(toLinExt._Relacion_d_pedivees))
                                {
                                    frmDocCompraPedido toDocCompra = new frmDocCompraPedido();
                                    toDocCompra._Mantener_Ejecucion = true;
                                    toDocCompra._Documento._Load(toLinExt._LineaDocumento._Empresa, toLinExt._Rel_Num_d_pedivees, toLinExt._Pdc_Pro_d_pedivees);
                                    toDocCompra._Show();
                                    ((dynamic)_Documento)._Refrescar_Form();
                                }
                                else
                                    FUNCTIONS._MessageBox("La línea no tienen ningún pedido de compra relacionado", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                            }
                        }
                        break;
                    case Opcion.DesvincularComponentesEscandallo:
                        // Casts the current row's item straight to `obveVanLinPED`, with no
                        // IDocumentLinea check like the other branches.
                        obveVanLinPED toLinPed = (obveVanLinPED)_Grid.CurrentRow.DataBoundItem;
                        DesvincularComponentesEscandallo(toLinPed);
                        break;

                }
            }
        }



        /// <summary>
        /// Desvincula las líneas (componentes) de su línea padre en la relación de escandallo.
        /// </summary>
        private void DesvincularComponentesEscandallo(obveVanLinPED linPed)
        {
            string mensaje = ""; 

            // The line extension supplies the purchase-relation state checked below. The trimmed
            // `_Escandal` value is the escandallo key; blank means the line belongs to none.
            _Extension_Lin_PV loLinExt = (_Extension_Lin_PV)((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Get_Linea_Ext(linPed);

            string lcAsiescandal = linPed._Escandal.Trim();

            if (string.IsNullOrWhiteSpace(lcAsiescandal))
            {
                FUNCTIONS._MessageBox("La línea seleccionada no forma parte de un escandallo.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // Only lines with no state, DI or PP may be unlinked. Any other state code means the
            // line has moved on to a purchase order or albarán, so the action stops with a
            // warning.
            if (loLinExt._Estado_d_pedivees != "" &&
                loLinExt._Estado_d_pedivees != "DI" &&
                loLinExt._Estado_d_pedivees != "PP")
            {
                FUNCTIONS._MessageBox("Solo se permite desvincular los escandallos sin relación con pedidos de compra ni traspasados a albarán.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // Cleared before the loop, which is safe because the loop compares against the saved
            // `lcAsiescandal`, not the line's live value.
            linPed._Escandal = "";

            // A key without "LIN" is treated as the parent, and its components carry the same key
            // plus "LIN". Example: selecting parent "E12" clears "E12" and every line whose
            // trimmed key is "E12LIN". Selecting a component "E12LIN" clears only that line.
            if (!lcAsiescandal.Contains("LIN"))
            {
                foreach (obveVanLinPED loLinPed in ((dynamic)_Documento)._Lineas)
                {
                    if (loLinPed._Escandal.Trim() == lcAsiescandal + "LIN")
                    {
                        loLinPed._Escandal = "";
                    }
                }

                mensaje = "Se han desvinculado todas las líneas del escandallo.";
            }
            else
            {
                mensaje = "Se ha desvinculado el componente del escandallo.";
            }

            // The confirmation appears before the document is saved.
            FUNCTIONS._MessageBox(mensaje, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);

            ((dynamic)_Documento)._Save();
        }

        /// <summary>
        /// Obtiene la línea cuyo campo _ESCANDAL coincide con el valor proporcionado en el parámetro
        /// </summary>
        private IDocumentLinea GetLiniaByEscandall(dynamic documento, string asiescandal)
        {
            // Returns the first line whose trimmed `_Escandal` equals the trimmed argument, or
            // null when none matches.
            IDocumentLinea toLinPed = null;

            foreach (var loLinaRaiz in documento._Lineas)
            {
                if (loLinaRaiz._Escandal.Trim() == asiescandal.Trim())
                {
                    toLinPed = loLinaRaiz;
                    break;
                }
            }

            return toLinPed;
        }

        /// <summary>
        /// The notice appears only in automatic relation mode and only when the current grid row
        /// isn't an escandallo line.
        /// </summary>
        private void MostrarAvisoTrabajoEnModoAutomatico()
        {
            if (TrabajoEnAutomatico() && !EsArticuloEscandallo())
            {
                FUNCTIONS._MessageBox("Esta trabajando con relaciones automáticas con pedidos compras." + Environment.NewLine + Environment.NewLine + "El estado 'Pedir al proveedor (PP)' se convertirá de forma automática en 'Relacionado con pedido de compra (PC)'.", "Relaciones con pedido de compra automáticas", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
            }

        }

        /// <summary>
        /// Looks at the grid's current row, not at the lines an action received. A non-blank
        /// `_Escandal` counts as escandallo.
        /// </summary>
        private bool EsArticuloEscandallo()
        {
            bool esEsca = false;
            obveVanLinPED linPed = (obveVanLinPED)_Grid.CurrentRow.DataBoundItem;
            if (linPed != null && !string.IsNullOrWhiteSpace(linPed._Escandal))
            {
                esEsca = true;
            }

            return esEsca;
        }



        /// <summary>
        /// Scans the `_Sel_d_pedivees` column in grid row order. Null and DBNull cells count as
        /// unticked, and other values go through Convert.ToBoolean.
        /// </summary>
        private List<IDocumentLinea> ObtenerLineasSeleccionadas()
        {
            List<IDocumentLinea> tdListLineas = new List<IDocumentLinea>();
            int liIdxCol = _Grid.Columns["_Sel_d_pedivees"].Index;

            foreach (DataGridViewRow loRow in _Grid.Rows)
            {
                if (_Grid[liIdxCol, loRow.Index].Value != DBNull.Value &&
                    _Grid[liIdxCol, loRow.Index].Value != null &&
                    Convert.ToBoolean(_Grid[liIdxCol, loRow.Index].Value) == true)
                {
                    tdListLineas.Add((IDocumentLinea)_Grid.Rows[loRow.Index].DataBoundItem);
                }
            }

            return tdListLineas;
        }

        /// <summary>
        /// Collects the ticked row indexes first and only then sets each cell to false, so cells
        /// aren't changed while Rows is being enumerated.
        /// </summary>
        private void DesmarcarLineasSeleccionadas()
        {
            List<int> tlcListIdxRow = new List<int>();
            int liIdxCol = _Grid.Columns["_Sel_d_pedivees"].Index;

            foreach (DataGridViewRow loRow in _Grid.Rows)
            {
                if (_Grid[liIdxCol, loRow.Index].Value != DBNull.Value &&
                    _Grid[liIdxCol, loRow.Index].Value != null &&
                    Convert.ToBoolean(_Grid[liIdxCol, loRow.Index].Value) == true)
                {
                    tlcListIdxRow.Add(loRow.Index);
                }

            }

            tlcListIdxRow.ForEach((int idxRow) => _Grid[liIdxCol, idxRow].Value = false);
        }

        /// <summary>
        /// Delegates the transition to the line's state object. A failure is reported only when it
        /// carries a reason, one message box per line, so relating several lines can raise several
        /// boxes.
        /// </summary>
        private void RelacionarPedidoCompra_Linea(IDocumentLinea linea)
        {
            _Extension_Lin_PV loLinExt = (_Extension_Lin_PV)((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Get_Linea_Ext(linea);

            IResultadoCambioEstado loResultado = loLinExt._Estado._CambiarEstadoA_RelacionadoConPedidoDeCompra(loLinExt);
            if (!loResultado.Resultado && !string.IsNullOrWhiteSpace(loResultado.Motivo))
            {
                FUNCTIONS._MessageBox(loResultado.Motivo, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
            }

        }

        /// <summary>
        /// Accepts only PC, PE or PR lines that have a relation. `_ObtenerLineasValidas` returns
        /// one result per line, so the confirmation is asked even for a rejected line, and its
        /// reason then comes from `_ShowErrors`.
        /// </summary>
        private void _DeshacerRelacionPedidoCompra(IDocumentLinea toLin)
        {
            List<Resultado> loListResultado = new List<Resultado>();
            if (toLin != null)
            {
                string lcError = string.Format("Sólo es posible eliminar la relación si el estado de la línea si su estado es PC, PE o PR");
                loListResultado = _ObtenerLineasValidas(
                                                        new List<IDocumentLinea>() { toLin },
                                                        new List<Condicion>() {
                                                                                new Condicion("PC",Condicion.TipoRelacion.Relacionado),
                                                                                new Condicion("PE",Condicion.TipoRelacion.Relacionado),
                                                                                new Condicion("PR",Condicion.TipoRelacion.Relacionado)
                                                        },
                                                        lcError
                                                        );


                if (loListResultado.Count > 0)
                {
                    string lscMssRelPdc = "¿Está seguro de eliminar la relación con el pedido de compra o producción?";

                    if (DialogResult.Yes == FUNCTIONS._MessageBox(lscMssRelPdc, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, ""))
                    {
                        if (loListResultado[0]._Result)
                        {
                            _Extension_Lin_PV loLinExt = loListResultado[0]._LineaExt;

                            // The document-level unlink must succeed before the line is touched.
                            // On success the line is unlinked, its state reset and recalculated,
                            // and the line saved.
                            if (GAPED._GetPedVentaExt((obveVanPED)loLinExt._Documento)._DesenlazarLineaPedidoCompra(new List<_Extension_Lin_PV>() { loLinExt }))
                            {
                                loLinExt._DesenlazarLinea();

                                loLinExt._Estado._SetEstadoPorCodigo("");
                                // The state is cleared and then recalculated, so the stored code
                                // is whatever the line computes to now rather than staying empty.
                                loLinExt._Estado_d_pedivees = loLinExt._Estado._Calcular_Estado().Codigo;
                                ((obveVanLinPED)loLinExt._LineaDocumento)._Save();
                            }
                            else
                            {
                                // Turns a failed document-level unlink into an ordinary rejection,
                                // so `_ShowErrors` below reports it.
                                loListResultado[0]._Message = "No se puede eliminar relación con pedido de compra o producción";
                                loListResultado[0]._Result = false;
                            }
                        }

                        _ShowErrors("Eliminar relación con pedido de compra o producción ", loListResultado);
                    }
                }
            }

        }

        /// <summary>
        /// AN or DI lines with no relation become PP, and each accepted line is saved on its own.
        /// Rejections are reported together afterwards.
        /// </summary>
        private void _CambiarEstadoAPP(List<IDocumentLinea> toListLineas)
        {
            List<Resultado> loListResultado = new List<Resultado>();
            if (toListLineas.Count > 0)
            {
               
                string lcError = string.Format("Sólo es posible cambiar a estado PP (pedir a proveedor) líneas con estado DI (disponible)");
                loListResultado = _ObtenerLineasValidas(
                                                        toListLineas,
                                                        new List<Condicion>() {
                                                                                new Condicion("AN",Condicion.TipoRelacion.SinRelacionar),
                                                                                new Condicion("DI",Condicion.TipoRelacion.SinRelacionar)
                                                        },
                                                        lcError
                                                        );
                foreach (Resultado loResult in loListResultado)
                {
                    if (loResult._Result)
                    {
                        _Extension_Lin_PV loLinExt = loResult._LineaExt;
                        loLinExt._Estado._SetEstadoPorCodigo("PP");
                        // The stored code is taken back from the state object after
                        // `_SetEstadoPorCodigo`, so both hold the same value.
                        loLinExt._Estado_d_pedivees = loLinExt._Estado.CodigoEstado;
                        ((obveVanLinPED)loLinExt._LineaDocumento)._Save();
                    }
                }

                _ShowErrors("Cambiar estado a PP", loListResultado);

            }
        }

        /// <summary>
        /// Shows nothing when every result succeeded. A single failure shows its own message.
        /// Several failures show their distinct messages one per line, after an introductory
        /// sentence unless `usarTextoIntroductorio` is false. Example: two lines rejected with the
        /// same text and one with another give the intro plus two lines.
        /// </summary>
        private void _ShowErrors(string tcCaption, List<Resultado> loListResultado, bool usarTextoIntroductorio = true)
        {
            string lcError = "";
            if (loListResultado.Count > 0)
            {
                List<Resultado> loListErrores = loListResultado.Where((Resultado loResultado) => loResultado._Result == false).ToList();
                if (loListErrores.Count > 0)
                {
                    if (loListErrores.Count > 1)
                    {
                        List<string> loMsgError = loListResultado
								.Where((Resultado loResultado) => loResultado._Result == false)
								.Select((Resultado loResultado) => loResultado._Message).Distinct().ToList();

						if (loListErrores.Count > 1)
						{

							if (usarTextoIntroductorio)
							{
								lcError += string.Format("Se ha producido los siguientes errores: {0}", Environment.NewLine);
							}
							foreach (string lcMss in loMsgError)
							{
								lcError += string.Format("{0}{1}", lcMss, Environment.NewLine);
							}
						}
						else
						{
							lcError = loMsgError.First();
						}

					}
                    else
                    {
                        lcError = loListErrores.First()._Message;
                    }

                    FUNCTIONS._MessageBox(lcError, tcCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);

                }
            }
        }


        /// <summary>
        /// `GAPED.ComprobandoEstados` stays true only for the length of this check. Accepted lines
        /// are those with no state, PP (related or not), or DI without relation.
        /// </summary>
        private void _ComprobarEstadoLinea(List<IDocumentLinea> loListLineas)
        {
            List<Resultado> loListResultado = new List<Resultado>();
            if (loListLineas.Count > 0)
            {
                GAPED.ComprobandoEstados = true;
                // The `{0}` slot adds "s" when more than one line is checked, giving the plural
                // form.
                string lcError = string.Format("Sólo es posible comprobar el estado de la{0} línea{0} si su estado es PP (pedir a proveedor), DI (disponible) o sin estado ", loListLineas.Count > 1 ? "s" : "");
                loListResultado = _ObtenerLineasValidas(
                                                        loListLineas,
                                                        new List<Condicion>() {
                                                                                new Condicion(""),
                                                                                new Condicion("PP"),
                                                                                new Condicion("DI",Condicion.TipoRelacion.SinRelacionar)
                                                        },
                                                        lcError
                                                        );
                List<Resultado> loListLineasOK = loListResultado.Where((Resultado r) => r._Result == true).ToList();

                // All accepted lines are recalculated in one call. Rejections are shown only when
                // no line was accepted, so in a mixed batch the rejected lines pass silently.
                if (loListLineasOK.Any())
                {
                    _Extension_Lin_PV._RecalcularEstado(loListLineasOK.Select((Resultado r) => r._LineaExt).ToList());
                }
                else
                {
                    _ShowErrors("Comprobar estado de la línea", loListResultado, false);
                }

                GAPED.ComprobandoEstados = false;
            }
        }


        /// <summary>
        /// Returns one Resultado per input line, in input order. A line whose extension says its
        /// state can't be calculated is rejected with the extension's own text. Otherwise the
        /// trimmed state is matched against the conditions, and the first match decides.
        /// </summary>
        private List<Resultado> _ObtenerLineasValidas(List<IDocumentLinea> toListLineas, List<Condicion> toListEstados, string tcError)
        {
            string lcError;
            string lcValorDefecto = "";

            List<Resultado> loListResultado = new List<Resultado>();
            if (toListLineas.Count > 0)
            {

                foreach (IDocumentLinea loLinea in toListLineas)
                {
                    _Extension_Lin_PV loLinExt = (_Extension_Lin_PV)((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Get_Linea_Ext(loLinea);

                    lcError = lcValorDefecto = "";
                    if (loLinExt._PuedoCalcularEstado(ref lcError))
                    {
                        List<Condicion> loListCondiciones = toListEstados.Where((Condicion loCond) => loCond._Estado == loLinExt._Estado_d_pedivees.Trim()).ToList();

                        if (loListCondiciones.Count > 0)
                        {
                            Condicion loCondicionEncontrada = loListCondiciones.First();
                            // A condition with the enum's default relation type accepts the line
                            // whatever its relation. Relacionado needs a non-empty trimmed
                            // `_Relacion_d_pedivees`, and SinRelacionar needs an empty one.
                            if (loCondicionEncontrada._TipoRelacion == default(Condicion.TipoRelacion) ||
                                (loCondicionEncontrada._TipoRelacion == Condicion.TipoRelacion.Relacionado && !string.IsNullOrEmpty(loLinExt._Relacion_d_pedivees.Trim())) ||
                                (loCondicionEncontrada._TipoRelacion == Condicion.TipoRelacion.SinRelacionar && string.IsNullOrEmpty(loLinExt._Relacion_d_pedivees.Trim())))
                            {
                                loListResultado.Add(new Resultado(true, "", loLinExt, loLinea));
                                continue;
                            }
                            else
                            {

                                // Example: a PC line with an empty relation, checked against undo
                                // conditions, fails the Relacionado test and gets "no está
                                // relacionada". A DI line with a relation, checked against
                                // SinRelacionar, gets the other text.
                                if (loCondicionEncontrada._TipoRelacion == Condicion.TipoRelacion.Relacionado && string.IsNullOrEmpty(loLinExt._Relacion_d_pedivees.Trim()))
                                {
                                    lcValorDefecto = "La línea no está relacionada con ningún pedido de compra";
                                }
                                else
                                {
                                    lcValorDefecto = "La línea está relacionada con un pedido de compra";
                                }
                                loListResultado.Add(new Resultado(false, lcValorDefecto, loLinExt, loLinea));

                            }

                        }
                        else
                        {
                            // A state missing from the condition list gets the caller's generic
                            // message. For example, state AN in the undo check gets its PC/PE/PR
                            // text.
                            loListResultado.Add(new Resultado(false, tcError, loLinExt, loLinea));
                        }
                    }
                    else
                    {
                        lcValorDefecto = lcError;
                        loListResultado.Add(new Resultado(false, lcValorDefecto, loLinExt, loLinea));
                        continue;
                    }


                }
            }

            return loListResultado;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, whose message is shown. The order is:
        /// empty document, read-only, cancelled or traspasado, then a current row for the
        /// single-line options. VerPedidoCompra is exempt from the read-only and cancelled checks,
        /// so it works on documents that can't be modified.
        /// </summary>
        private bool _ValidacionesGeneralesTipo(Opcion loOpcion)
        {
            bool lbIsOk = true;
            string lcError = "";
            //Check si hay un documento cargado
            if (((dynamic)_Documento)._Documento_Vacio())
            {
                lcError = "No hay ningún documento cargado";
                lbIsOk = false;
            }
            else if (((dynamic)_Documento)._Solo_Lectura && loOpcion != Opcion.VerPedidoCompra)
            {
                lcError = "El documento no se puede modificar";
                lbIsOk = false;
            }
            else
            {

                if (
					(((dynamic)_Documento)._Cabecera._Cancelado || ((dynamic)_Documento)._Cabecera._Traspasado) &&
                    loOpcion != Opcion.VerPedidoCompra
                    )
                {
                    string lcMssTraspasados = "El documento está {0}, la opción no esta disponible";

                    // When a document is both cancelled and traspasado, the message names
                    // cancelled.
                    lcError = string.Format(lcMssTraspasados, ((dynamic)_Documento)._Cabecera._Cancelado ? "cancelado" : " traspasado");

                    lbIsOk = false;
                }
                else if (
                    (loOpcion == Opcion.ComprobarEstadoLinea ||
                    loOpcion == Opcion.CambiarEstadoAPP ||
                    loOpcion == Opcion.DeshacerRelacionPedidoCompra ||
                    loOpcion == Opcion.DeshacerRelacionPedidoCompraOAlbaranProd)
                )
                {
                    // Only these four options need a current row here. RelacionarPedidoCompra uses
                    // ticks, and the all-lines check uses the document's lines.
                    if (_Grid.CurrentRow == null)
                    {
                        lcError = "Seleccione una linea";
                        lbIsOk = false;
                    }
                }
            }

            if (!string.IsNullOrEmpty(lcError))
            {
				FUNCTIONS._MessageBox(lcError, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
            }
			return lbIsOk;
        }

       
    }
}
