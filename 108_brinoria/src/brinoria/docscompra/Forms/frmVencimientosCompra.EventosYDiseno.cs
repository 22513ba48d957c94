/*
 * Drives a dialog for editing the payment forecast records (PrevisionPago) of one purchase
 * invoice, held in _Vencimientos. The user can split the invoice amount evenly across the records,
 * with the rounding remainder put on the last record. On accept, the bank code is stamped on every
 * record and the records are renumbered; on cancel, the records are replaced with the initial
 * snapshot. _llDivisaCompras and _lMonedaPrevDifMonedaEmp decide which amount field is split and
 * balanced: _Importe, unless both are true, in which case _ImporteDiv.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;

namespace brinoria.docscompra.Forms
{
	public partial class frmVencimientosCompra : brinoria.formul.Forms.FormDialog
	{
		#region EVENTOS

		/// <summary>
		/// Any cell edit re-runs Totalizar, so the totals follow the grid as it changes.
		/// </summary>
		private void Evento_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			Totalizar();
		}

		/// <summary>
		/// Renumbers only records whose _Numereb is not zero, as 1, 2, 3 in list order, and saves
		/// each one. Records with 0 keep 0 and take no number, so 5, 0, 9 becomes 1, 0, 2.
		/// </summary>
		private void Recalcular_Orden_Vencimientos()
		{
			if (_Vencimientos.Count > 0)
			{
				int _Secuencial = 1;
				foreach (PrevisionPago _LinPrevisionPago in _Vencimientos)
				{
					if (_LinPrevisionPago._Numereb != 0)
					{
						_LinPrevisionPago._Numereb = _Secuencial;
						_LinPrevisionPago._Save();
						_Secuencial++;
					}
				}
			}
			Refresh();
		}
    
		/// <summary>
		/// Divides _nImporteTotalVencimEntrada evenly and rounds with the currency mask. The
		/// difference between the total and the sum goes to the last record. With 100 over 3
		/// records and two decimals, each gets 33.33, the sum is 99.99 and the last gets 0.01 more,
		/// making 33.34. If tlNoRecalcular is true, existing amounts are kept and only the
		/// difference is applied.
		/// </summary>
		public void Recalcular_Importe_Vencimientos(bool tlNoRecalcular = false)
		{
			int lnNumRegistros = _Vencimientos.Count;

			if (lnNumRegistros > 0)
			{
				//Repartimos el importe total de la previsión entre el numero de registros

				decimal lnImporteCalculado = _loDivMonedaPrevisiones._MascaraImporte.Redondeo(_nImporteTotalVencimEntrada / lnNumRegistros);

				if (!tlNoRecalcular) 
				{
					foreach (PrevisionPago _LinPrevisionPago in _Vencimientos)
					{
						if ((!_llDivisaCompras) || (!_lMonedaPrevDifMonedaEmp))
						{
							_LinPrevisionPago._Importe = lnImporteCalculado;
						}
						else
						{
							_LinPrevisionPago._ImporteDiv = lnImporteCalculado;
						}

						_LinPrevisionPago._Save();
						_lPrevisionesModificadas = true;
					}
				}

				Boolean lRecalcular = false;
				// Sums the same field the split wrote, so the difference below is measured in that
				// currency.
				decimal lnSumaImportes = _Vencimientos.Sum(prev => (!_llDivisaCompras || ! _lMonedaPrevDifMonedaEmp ? prev._Importe : prev._ImporteDiv));

				// Si el importe de los vencimientos no llega al valor del campo cajetín, ajustamos la diferencia
				// en el último documento.
				decimal lnImporteARestar = 0;
				if (_nImporteTotalVencimEntrada != lnSumaImportes)
				{
					lnImporteARestar = _nImporteTotalVencimEntrada - lnSumaImportes;
					
					if ((!_llDivisaCompras) || (!_lMonedaPrevDifMonedaEmp))
					{
						_Vencimientos[lnNumRegistros - 1]._Importe += lnImporteARestar;
					}
					else
					{
						_Vencimientos[lnNumRegistros - 1]._ImporteDiv += lnImporteARestar;
					}

					lRecalcular = true;
				}

				// In double currency, _ImporteDiv has been balanced above. The company-currency
				// _Importe column must also add up to the converted invoice total, so the last
				// record takes that difference too.
				if (_llDivisaCompras && _lMonedaPrevDifMonedaEmp)
				{
					// En caso de doble divisa, el importe de los vencimientos convertidos a moneda de empresa
					// debe coincidir con con el importe del campo cajetín de la factura convertido a moneda de empresa

					decimal lnImporteCajetin = Divisa._Convertir_Importe_Moneda(_nImporteTotalVencimEntrada, _lcMonedaPrevisiones, _lcMonedaEmpresa, _lnCambioMonedaPrevisiones, _lnDecimales);

					lnSumaImportes = _Vencimientos.Sum(prev => prev._Importe);

					if (lnImporteCajetin != lnSumaImportes)
					{
						lnImporteARestar = lnImporteCajetin - lnSumaImportes;
						_Vencimientos[lnNumRegistros - 1]._Importe += lnImporteARestar;
						lRecalcular = true;
					}
				}

				// Only the last record can have changed after the loop's saves, so it alone is
				// saved here.
				if (lRecalcular)
				{
					_Vencimientos[lnNumRegistros - 1]._Save();
				}
			}
      
			// Runs even with no records, so the totals are refreshed for an empty list as well.
			Totalizar();

			Refresh();
		}


		/// <summary>
		/// Setting DialogResult to None keeps the dialog open. An empty list needs confirmation,
		/// and an unbalanced total blocks closing except in consultation mode, where it only warns.
		/// </summary>
		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
			if ( !_lModoConsulta && _Vencimientos.Count == 0 && _MessageBox("No se generaran previsiones para esta factura." + Environment.NewLine + Environment.NewLine + "¿ Desea continuar ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No )
			{
				DialogResult = DialogResult.None;
				return;
			}

			if (  _Vencimientos.Count != 0 && _nImporteDescuadre != decimal.Zero )
			{
				_MessageBox("El total de la factura está descuadrada.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
	
				// Si está en modo Consulta se permite darle al botón aceptar
				if (!_lModoConsulta)
				{
					DialogResult = DialogResult.None;
					return;
				}
			}

			// Si está en modo Consulta no se modifica nada
			if (!_lModoConsulta)
			{
				// No se puede validar hasta este punto
				foreach ( PrevisionPago _LinPrevisionPago in _Vencimientos )
				{
					// Únicamente guardamos el banco en la previsión para visualizarlo en la pestaña FACTURA
					_LinPrevisionPago._Banco = txtBanco1._Codigo;
            
					// Si la compra no es de doble divisa, o la previsión no tiene divisa, o tiene la moneda de empresa y el importe en divisa = 0, el importe en divisa es igual al importe
					if ( !_llDivisaCompras || string.IsNullOrWhiteSpace(_LinPrevisionPago._Divisa) || (_LinPrevisionPago._Divisa == _lcMonedaEmpresa && _LinPrevisionPago._ImporteDiv == decimal.Zero) )
					{
						// In these cases the currency amount mirrors the company amount, so the
						// currency column is never left at zero.
						_LinPrevisionPago._ImporteDiv = _LinPrevisionPago._Importe;
					}
					_LinPrevisionPago._Save();
				}
			}
			// Renumbering only runs outside consultation mode.
			if (!_lModoConsulta)
			{
				// Runs after the saves above, so the renumbering acts on the records as just
				// stored.
				Recalcular_Orden_Vencimientos();
			}
		}


		private void ewbRepartirImporte_Click(object sender, EventArgs e)
		{
			Recalcular_Importe_Vencimientos();
		}

		private void ewbVerPrevision_Click(object sender, EventArgs e)
		{
			if ( _Vencimientos.Count > 0 )
			{
				if ( mantegridVencimientos._Grid.CurrentRow != null )
				{
					// The grid row index is used directly as the list index, so grid rows must
					// stay in the same order as _Vencimientos.
					int lnfilaActiva	= mantegridVencimientos._Grid.CurrentCell.RowIndex;
					PrevisionPago lLinPrevisionPago = _Vencimientos[ lnfilaActiva ];
					new PrevisionPago(lLinPrevisionPago._Empresa, lLinPrevisionPago._Proveedor, lLinPrevisionPago._Factura, lLinPrevisionPago._Numereb, lLinPrevisionPago._Pendiente, lLinPrevisionPago._Ejercicio)._Show();
				}
				else
				{
					this._MessageBox("No está situado sobre ningún registro de previsión de pago.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None );
				}
			}
		}

		/// <summary>
		/// Si se ha cancelado el formulario, se deshacen todos los cambios.
		/// </summary>
		private void btDocCancelar1_Click(object sender, EventArgs e)
		{
			// Deletes the current records and re-saves the _lstVencimInicial snapshot. This is
			// gated on _lPrevisionesModificadas, which only the even split sets.
			if (!_ModoConsulta && _lPrevisionesModificadas)
			{
				foreach (PrevisionPago lLinPrevisionPago in _Vencimientos)
				{
					lLinPrevisionPago._Delete();
				}

				foreach (PrevisionPago lLinPrevisionPago in _lstVencimInicial)
				{
					lLinPrevisionPago._Save();
				}
			}
		}

		/// <summary>
		/// Locks the amount column of the last row that the split uses to absorb the remainder:
		/// Importe in single currency, ImporteDiv in double currency.
		/// </summary>
		private void Evento_BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref Boolean tlOk)
		{
			if (tdgvCurrentCol == null)
			{
				return;
			}

			// Si el registro es el último y la columna es la de "Importe" y el documento de compra no es dos divisas, que no se pueda modificar el campo
			if (mantegridVencimientos._CurrentCel.RowIndex == mantegridVencimientos._Grid.RowCount-1)
			{
				if ((!_llDivisaCompras || !_lMonedaPrevDifMonedaEmp)
					&& tdgvCurrentCol.Name == "Importe")
				{
					tlOk = false;
				}
				// Si el registro es el último y la columna es la de "ImporteDiv" y el documento de compra es dos divisas, que no se pueda modificar el campo
				else if (_llDivisaCompras && _lMonedaPrevDifMonedaEmp
					     && tdgvCurrentCol.Name == "ImporteDiv")
				{
					tlOk = false;
				}
			}
		}
		#endregion

		#region Codigo generado por el Diseñador de Windows Forms

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires the Click and Load handlers. It loads the bank code list from resources and sets
		/// the tab order to bank, accept, cancel, grid.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVencimientosCompra));
			this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewtxtOrden = new brinoria.objetos.ewtextbox();
			this.ewlblOrden = new brinoria.objetos.ewlabel();
			this.txtBanco1 = new brinoria.txtbox.UserControls.txtBanco();
			this.ewlblBanco = new brinoria.objetos.ewlabel();
			this.ewtxtNumFact = new brinoria.objetos.ewtextbox();
			this.ewlblProveedor = new brinoria.objetos.ewlabel();
			this.ewtxtProveedor = new brinoria.objetos.ewtextbox();
			this.ewtxtFecha = new brinoria.objetos.ewtextbox();
			this.ewlblNumFact = new brinoria.objetos.ewlabel();
			this.ewlblFecha = new brinoria.objetos.ewlabel();
			this.ewbVerPrevision = new brinoria.objetos.ewbutton();
			this.ewbRepartirImporte = new brinoria.objetos.ewbutton();
			this.mantegridVencimientos = new brinoria.objetos.UserControls.Mantegrid();
			this.ewlblTotal = new brinoria.objetos.ewlabel();
			this.ewtxtTotal = new brinoria.objetos.ewtextbox();
			this.ewlblDescuadre = new brinoria.objetos.ewlabel();
			this.ewtxtDescuadre = new brinoria.objetos.ewtextbox();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewPanelTitulo1.SuspendLayout();
			this.ewPanelTitulo2.SuspendLayout();
			this.ewPanelTitulo3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1.Location = new System.Drawing.Point(308, 500);
			this.btDocCancelar1.TabIndex = 2;
			this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
			// 
			// btSalir1
			// 
			this.btSalir1.Location = new System.Drawing.Point(178, 292);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1.Location = new System.Drawing.Point(181, 500);
			this.btDocAceptar1.TabIndex = 1;
			this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
			// 
			// ewPanelTitulo1
			// 
			this.ewPanelTitulo1._Panel.AllowDrop = true;
			this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTitulo1._Panel.Name = "_Panel";
			this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(420, 24);
			this.ewPanelTitulo1._Panel.TabIndex = 1;
			this.ewPanelTitulo1._Titulo = "Datos de la factura";
			this.ewPanelTitulo1.AllowDrop = true;
			this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo1.Location = new System.Drawing.Point(12, 9);
			this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTitulo1.Name = "ewPanelTitulo1";
			this.ewPanelTitulo1.Size = new System.Drawing.Size(420, 24);
			this.ewPanelTitulo1.TabIndex = 29;
			this.ewPanelTitulo1.TabStop = false;
			// 
			// ewPanelTitulo2
			// 
			this.ewPanelTitulo2._Panel.AllowDrop = true;
			this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTitulo2._Panel.Name = "_Panel";
			this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(420, 25);
			this.ewPanelTitulo2._Panel.TabIndex = 1;
			this.ewPanelTitulo2._Titulo = "Previsiones de pago";
			this.ewPanelTitulo2.AllowDrop = true;
			this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo2.Location = new System.Drawing.Point(12, 173);
			this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTitulo2.Name = "ewPanelTitulo2";
			this.ewPanelTitulo2.Size = new System.Drawing.Size(420, 25);
			this.ewPanelTitulo2.TabIndex = 30;
			this.ewPanelTitulo2.TabStop = false;
			// 
			// ewPanelTitulo3
			// 
			this.ewPanelTitulo3._Panel.AllowDrop = true;
			this.ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTitulo3._Panel.Name = "_Panel";
			this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(420, 25);
			this.ewPanelTitulo3._Panel.TabIndex = 1;
			this.ewPanelTitulo3._Titulo = "Total factura";
			this.ewPanelTitulo3.AllowDrop = true;
			this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo3.Location = new System.Drawing.Point(12, 427);
			this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTitulo3.Name = "ewPanelTitulo3";
			this.ewPanelTitulo3.Size = new System.Drawing.Size(420, 25);
			this.ewPanelTitulo3.TabIndex = 31;
			this.ewPanelTitulo3.TabStop = false;
			// 
			// ewtxtOrden
			// 
			this.ewtxtOrden._CanChangeStyle = false;
			this.ewtxtOrden._NoMostrarTecladoTactil = false;
			this.ewtxtOrden._PasswordChar = '\0';
			this.ewtxtOrden._SoloNumeros = false;
			this.ewtxtOrden._Tactil_Teclat_Numeric = false;
			this.ewtxtOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtxtOrden.Location = new System.Drawing.Point(97, 74);
			this.ewtxtOrden.Name = "ewtxtOrden";
			this.ewtxtOrden.ReadOnly = true;
			this.ewtxtOrden.Size = new System.Drawing.Size(123, 24);
			this.ewtxtOrden.TabIndex = 41;
			this.ewtxtOrden.TabStop = false;
			this.ewtxtOrden.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ewlblOrden
			// 
			this.ewlblOrden.AutoSize = true;
			this.ewlblOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblOrden.Location = new System.Drawing.Point(22, 77);
			this.ewlblOrden.Name = "ewlblOrden";
			this.ewlblOrden.Size = new System.Drawing.Size(48, 17);
			this.ewlblOrden.TabIndex = 40;
			this.ewlblOrden.Text = "Orden:";
			// 
			// txtBanco1
			// 
			this.txtBanco1._Alto_Despleg_Combo = 106;
			this.txtBanco1._Ancho_Despleg_Combo = 197;
			this.txtBanco1._Autoload_Mante_FirstValue = false;
			this.txtBanco1._CaracterAncho = ' ';
			this.txtBanco1._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtBanco1._Expandir = true;
			this.txtBanco1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtBanco1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBanco1._ListaTodosCodigos")));
			this.txtBanco1._Mostrar_Mensaje = true;
			this.txtBanco1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtBanco1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtBanco1.Location = new System.Drawing.Point(97, 138);
			this.txtBanco1.Margin = new System.Windows.Forms.Padding(2);
			this.txtBanco1.Name = "txtBanco1";
			this.txtBanco1.Size = new System.Drawing.Size(310, 25);
			this.txtBanco1.TabIndex = 0;
			// 
			// ewlblBanco
			// 
			this.ewlblBanco.AutoSize = true;
			this.ewlblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblBanco.Location = new System.Drawing.Point(22, 142);
			this.ewlblBanco.Name = "ewlblBanco";
			this.ewlblBanco.Size = new System.Drawing.Size(46, 17);
			this.ewlblBanco.TabIndex = 38;
			this.ewlblBanco.Text = "Banco:";
			// 
			// ewtxtNumFact
			// 
			this.ewtxtNumFact.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ewtxtNumFact._CanChangeStyle = false;
			this.ewtxtNumFact._NoMostrarTecladoTactil = false;
			this.ewtxtNumFact._PasswordChar = '\0';
			this.ewtxtNumFact._SoloNumeros = false;
			this.ewtxtNumFact._Tactil_Teclat_Numeric = false;
			this.ewtxtNumFact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtxtNumFact.Location = new System.Drawing.Point(97, 43);
			this.ewtxtNumFact.Name = "ewtxtNumFact";
			this.ewtxtNumFact.ReadOnly = true;
			this.ewtxtNumFact.Size = new System.Drawing.Size(171, 24);
			this.ewtxtNumFact.TabIndex = 37;
			this.ewtxtNumFact.TabStop = false;
			// 
			// ewlblProveedor
			// 
			this.ewlblProveedor.AutoSize = true;
			this.ewlblProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblProveedor.Location = new System.Drawing.Point(22, 110);
			this.ewlblProveedor.Name = "ewlblProveedor";
			this.ewlblProveedor.Size = new System.Drawing.Size(72, 17);
			this.ewlblProveedor.TabIndex = 36;
			this.ewlblProveedor.Text = "Proveedor:";
			// 
			// ewtxtProveedor
			// 
			this.ewtxtProveedor._CanChangeStyle = false;
			this.ewtxtProveedor._NoMostrarTecladoTactil = false;
			this.ewtxtProveedor._PasswordChar = '\0';
			this.ewtxtProveedor._SoloNumeros = false;
			this.ewtxtProveedor._Tactil_Teclat_Numeric = false;
			this.ewtxtProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtxtProveedor.Location = new System.Drawing.Point(97, 105);
			this.ewtxtProveedor.Name = "ewtxtProveedor";
			this.ewtxtProveedor.ReadOnly = true;
			this.ewtxtProveedor.Size = new System.Drawing.Size(317, 24);
			this.ewtxtProveedor.TabIndex = 35;
			this.ewtxtProveedor.TabStop = false;
			// 
			// ewtxtFecha
			// 
			this.ewtxtFecha._CanChangeStyle = false;
			this.ewtxtFecha._NoMostrarTecladoTactil = false;
			this.ewtxtFecha._PasswordChar = '\0';
			this.ewtxtFecha._SoloNumeros = false;
			this.ewtxtFecha._Tactil_Teclat_Numeric = false;
			this.ewtxtFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtxtFecha.Location = new System.Drawing.Point(332, 44);
			this.ewtxtFecha.Name = "ewtxtFecha";
			this.ewtxtFecha.ReadOnly = true;
			this.ewtxtFecha.Size = new System.Drawing.Size(82, 24);
			this.ewtxtFecha.TabIndex = 34;
			this.ewtxtFecha.TabStop = false;
			// 
			// ewlblNumFact
			// 
			this.ewlblNumFact.AutoSize = true;
			this.ewlblNumFact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblNumFact.Location = new System.Drawing.Point(22, 46);
			this.ewlblNumFact.Name = "ewlblNumFact";
			this.ewlblNumFact.Size = new System.Drawing.Size(59, 17);
			this.ewlblNumFact.TabIndex = 33;
			this.ewlblNumFact.Text = "Número:";
			// 
			// ewlblFecha
			// 
			this.ewlblFecha.AutoSize = true;
			this.ewlblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblFecha.Location = new System.Drawing.Point(278, 46);
			this.ewlblFecha.Name = "ewlblFecha";
			this.ewlblFecha.Size = new System.Drawing.Size(44, 17);
			this.ewlblFecha.TabIndex = 32;
			this.ewlblFecha.Text = "Fecha:";
			// 
			// ewbVerPrevision
			// 
			this.ewbVerPrevision._Tooltip = "";
			this.ewbVerPrevision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewbVerPrevision.Location = new System.Drawing.Point(293, 204);
			this.ewbVerPrevision.Name = "ewbVerPrevision";
			this.ewbVerPrevision.Size = new System.Drawing.Size(100, 25);
			this.ewbVerPrevision.TabIndex = 44;
			this.ewbVerPrevision.Text = "Ver previsión";
			this.ewbVerPrevision.UseVisualStyleBackColor = true;
			this.ewbVerPrevision.Visible = false;
			this.ewbVerPrevision.Click += new System.EventHandler(this.ewbVerPrevision_Click);
			// 
			// ewbRepartirImporte
			// 
			this.ewbRepartirImporte._Tooltip = "";
			this.ewbRepartirImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewbRepartirImporte.Location = new System.Drawing.Point(179, 204);
			this.ewbRepartirImporte.Name = "ewbRepartirImporte";
			this.ewbRepartirImporte.Size = new System.Drawing.Size(114, 25);
			this.ewbRepartirImporte.TabIndex = 43;
			this.ewbRepartirImporte.Text = "Repartir importe";
			this.ewbRepartirImporte.UseVisualStyleBackColor = true;
			this.ewbRepartirImporte.Click += new System.EventHandler(this.ewbRepartirImporte_Click);
			// 
			// mantegridVencimientos
			// 
			this.mantegridVencimientos._Anadir_Location = new System.Drawing.Point(1, 221);
			this.mantegridVencimientos._Anadir_Text = "&Añadir";
			this.mantegridVencimientos._Anadir_Tooltip = "";
			this.mantegridVencimientos._Anadir_Visible = true;
			this.mantegridVencimientos._Borrar_Location = new System.Drawing.Point(82, 221);
			this.mantegridVencimientos._Borrar_Text = "&Borrar";
			this.mantegridVencimientos._Borrar_Tooltip = "";
			this.mantegridVencimientos._Borrar_Visible = true;
			this.mantegridVencimientos._CurrentCel = null;
			this.mantegridVencimientos._Insertar_Text = "Insertar";
			this.mantegridVencimientos._Insertar_Tooltip = "";
			this.mantegridVencimientos._Insertar_Visible = false;
			this.mantegridVencimientos._InsertarConIntro = true;
			this.mantegridVencimientos._ManteTRel = null;
			this.mantegridVencimientos._MostrarBrowMante = false;
			this.mantegridVencimientos._ReadOnly = false;
			this.mantegridVencimientos._RecuadroVisible = false;
			this.mantegridVencimientos._Tactil = false;
			this.mantegridVencimientos._Texto_Borrar_Registro = "";
			this.mantegridVencimientos.Location = new System.Drawing.Point(25, 200);
			this.mantegridVencimientos.Name = "mantegridVencimientos";
			this.mantegridVencimientos.Size = new System.Drawing.Size(390, 224);
			this.mantegridVencimientos.TabIndex = 3;
			// 
			// ewlblTotal
			// 
			this.ewlblTotal.AutoSize = true;
			this.ewlblTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblTotal.Location = new System.Drawing.Point(29, 461);
			this.ewlblTotal.Name = "ewlblTotal";
			this.ewlblTotal.Size = new System.Drawing.Size(40, 17);
			this.ewlblTotal.TabIndex = 45;
			this.ewlblTotal.Text = "Total:";
			// 
			// ewtxtTotal
			// 
			this.ewtxtTotal._CanChangeStyle = false;
			this.ewtxtTotal._NoMostrarTecladoTactil = false;
			this.ewtxtTotal._PasswordChar = '\0';
			this.ewtxtTotal._SoloNumeros = false;
			this.ewtxtTotal._Tactil_Teclat_Numeric = false;
			this.ewtxtTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtxtTotal.Location = new System.Drawing.Point(70, 457);
			this.ewtxtTotal.Name = "ewtxtTotal";
			this.ewtxtTotal.ReadOnly = true;
			this.ewtxtTotal.Size = new System.Drawing.Size(125, 24);
			this.ewtxtTotal.TabIndex = 46;
			this.ewtxtTotal.TabStop = false;
			this.ewtxtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ewlblDescuadre
			// 
			this.ewlblDescuadre.AutoSize = true;
			this.ewlblDescuadre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblDescuadre.Location = new System.Drawing.Point(207, 460);
			this.ewlblDescuadre.Name = "ewlblDescuadre";
			this.ewlblDescuadre.Size = new System.Drawing.Size(73, 17);
			this.ewlblDescuadre.TabIndex = 47;
			this.ewlblDescuadre.Text = "Descuadre:";
			// 
			// ewtxtDescuadre
			// 
			this.ewtxtDescuadre._CanChangeStyle = false;
			this.ewtxtDescuadre._NoMostrarTecladoTactil = false;
			this.ewtxtDescuadre._PasswordChar = '\0';
			this.ewtxtDescuadre._SoloNumeros = false;
			this.ewtxtDescuadre._Tactil_Teclat_Numeric = false;
			this.ewtxtDescuadre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtxtDescuadre.Location = new System.Drawing.Point(283, 457);
			this.ewtxtDescuadre.Name = "ewtxtDescuadre";
			this.ewtxtDescuadre.ReadOnly = true;
			this.ewtxtDescuadre.Size = new System.Drawing.Size(132, 24);
			this.ewtxtDescuadre.TabIndex = 48;
			this.ewtxtDescuadre.TabStop = false;
			this.ewtxtDescuadre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// frmVencimientosCompra
			// 
			this._MostrarAccesoFavoritos = false;
			this._MostrarCrearAccesoDirecto = false;
			this.AcceptButton = null;
			this.ClientSize = new System.Drawing.Size(443, 554);
			this.Controls.Add(this.ewlblTotal);
			this.Controls.Add(this.ewtxtTotal);
			this.Controls.Add(this.ewlblDescuadre);
			this.Controls.Add(this.ewtxtDescuadre);
			this.Controls.Add(this.ewbVerPrevision);
			this.Controls.Add(this.ewbRepartirImporte);
			this.Controls.Add(this.mantegridVencimientos);
			this.Controls.Add(this.ewtxtOrden);
			this.Controls.Add(this.ewlblOrden);
			this.Controls.Add(this.txtBanco1);
			this.Controls.Add(this.ewlblBanco);
			this.Controls.Add(this.ewtxtNumFact);
			this.Controls.Add(this.ewlblProveedor);
			this.Controls.Add(this.ewtxtProveedor);
			this.Controls.Add(this.ewtxtFecha);
			this.Controls.Add(this.ewlblNumFact);
			this.Controls.Add(this.ewlblFecha);
			this.Controls.Add(this.ewPanelTitulo3);
			this.Controls.Add(this.ewPanelTitulo2);
			this.Controls.Add(this.ewPanelTitulo1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmVencimientosCompra";
			this.Text = "Vencimientos de la factura de compra";
			this.Load += new System.EventHandler(this.frmVencimientos_Load);
			this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
			this.Controls.SetChildIndex(this.ewPanelTitulo2, 0);
			this.Controls.SetChildIndex(this.ewPanelTitulo3, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.ewlblFecha, 0);
			this.Controls.SetChildIndex(this.ewlblNumFact, 0);
			this.Controls.SetChildIndex(this.ewtxtFecha, 0);
			this.Controls.SetChildIndex(this.ewtxtProveedor, 0);
			this.Controls.SetChildIndex(this.ewlblProveedor, 0);
			this.Controls.SetChildIndex(this.ewtxtNumFact, 0);
			this.Controls.SetChildIndex(this.ewlblBanco, 0);
			this.Controls.SetChildIndex(this.txtBanco1, 0);
			this.Controls.SetChildIndex(this.ewlblOrden, 0);
			this.Controls.SetChildIndex(this.ewtxtOrden, 0);
			this.Controls.SetChildIndex(this.mantegridVencimientos, 0);
			this.Controls.SetChildIndex(this.ewbRepartirImporte, 0);
			this.Controls.SetChildIndex(this.ewbVerPrevision, 0);
			this.Controls.SetChildIndex(this.ewtxtDescuadre, 0);
			this.Controls.SetChildIndex(this.ewlblDescuadre, 0);
			this.Controls.SetChildIndex(this.ewtxtTotal, 0);
			this.Controls.SetChildIndex(this.ewlblTotal, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewPanelTitulo1.ResumeLayout(false);
			this.ewPanelTitulo2.ResumeLayout(false);
			this.ewPanelTitulo3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
