/*
 * Builds a Windows Forms screen for grouping supplier payment forecasts, where a grouping is
 * identified by its number together with a supplier code. It derives from the shared
 * forecast-grouping form, which it specialises. Each constructor lays out the controls, binds the
 * form to an AgrupacionPrevisionesPago document and gives that document the detail grid. A
 * supplier change goes through txtProveedor's before and after events into cambioProveedor. That
 * method reloads the bank combo and account box and decides whether the grids can be edited. F4 on
 * the grid opens a forecast browser, drops forecasts in another currency and adds the rest to the
 * document, while F5 passes a pipe-separated key for the current line. The base-form hooks that
 * are overridden here (binding, locking, loading, deleting, printing, Escape) treat a grouping as
 * identified only when both number and supplier are filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.botones;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;

using static brinoria.@global.EW_GLOBAL;
using static brinoria.functions.FUNCTIONS;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.reports;
using brinoria.docscompra;
using brinoria.global.Diccionarios;

namespace brinoria.contabilidad.Form
{
	/// <summary>
	/// Payment variant of the grouping form: the inherited account label reads Proveedor, and a
	/// supplier code box and a bank-account box are added to the header and footer panels.
	/// </summary>
	public class frmAgrupacionPrevisionesPago : brinoria.contabilidad.Form.frmAgrupacionPrevisiones
	{
		#region SETTINGS

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then lets the base form
		/// release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Supplier code box, bound to the document's _Proveedor in _Binding; its value and the
		/// number box together form the grouping key.
		/// </summary>
		private brinoria.txtbox.UserControls.txtProveed txtProveedor;
		/// <summary>
		/// Bank-account box in the footer. Whenever the document's _Num_Banco is above 0 and not
		/// 99, the box gets that bank; otherwise it is reset to an empty IBAN account.
		/// </summary>
		private brinoria.txtbox.UserControls.txtCuentaBancariaCuentaContable txtCuentaBancaria;
		// The designer below styles these navigation buttons, which no base form of this version
		// declares; they are created here so the styling finds them, and are not shown.
		private brinoria.objetos.ewbutton btPrimero, btSiguiente, btSelepan, btDuplicar;
		/// <summary>
		/// Layout for the inherited controls plus the two added boxes. Layout is suspended on every
		/// panel it touches so the changes apply in one pass at the end. Each SetChildIndex(..., 0)
		/// brings that control to the front, so within a panel the last one set ends on top.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgrupacionPrevisionesPago));
			this.txtProveedor = new brinoria.txtbox.UserControls.txtProveed();
			this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancariaCuentaContable();
			this.btPrimero = new brinoria.objetos.ewbutton();
			this.btSiguiente = new brinoria.objetos.ewbutton();
			this.btSelepan = new brinoria.objetos.ewbutton();
			this.btDuplicar = new brinoria.objetos.ewbutton();
			this.ewPanelTituloPrevisionesAgrupacion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewnumPeriodo)).BeginInit();
			this.ewpanelPie.SuspendLayout();
			this.ewPanelBorderCabecera._Panel.SuspendLayout();
			this.ewPanelContenido.SuspendLayout();
			this.ewpanelLineas.SuspendLayout();
			this.ewpanelLineasInterior.SuspendLayout();
			this.ewpanelCabecera.SuspendLayout();
			this.ewtabcontrolLineas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// ewlblNumero
			// 
			this.ewlblNumero.Location = new System.Drawing.Point(10, 19);
			// 
			// ewtextboxNumero
			// 
			this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtextboxNumero.Location = new System.Drawing.Point(72, 15);
			this.ewtextboxNumero.Size = new System.Drawing.Size(152, 24);
			// 
			// ewlblCuenta
			// 
			this.ewlblCuenta.Location = new System.Drawing.Point(228, 19);
			this.ewlblCuenta.Size = new System.Drawing.Size(72, 17);
			this.ewlblCuenta.Text = "Proveedor:";
			// 
			// ewLblImpAgrup
			// 
			this.ewLblImpAgrup.Location = new System.Drawing.Point(782, 6);
			// 
			// ewlblNumElementosAgrup
			// 
			this.ewlblNumElementosAgrup.Location = new System.Drawing.Point(994, 86);
			// 
			// ewLblImporteTotalAgrup
			// 
			this.ewLblImporteTotalAgrup.Location = new System.Drawing.Point(899, 6);
			this.ewLblImporteTotalAgrup.Size = new System.Drawing.Size(193, 37);
			// 
			// ewlblFechaOperacion
			// 
			this.ewlblFechaOperacion.Location = new System.Drawing.Point(228, 57);
			// 
			// ewlblCambio
			// 
			this.ewlblCambio._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
			this.ewlblCambio.Location = new System.Drawing.Point(783, 52);
			// 
			// ewlblDivisa
			// 
			this.ewlblDivisa.Location = new System.Drawing.Point(537, 56);
			// 
			// ewlblCambio2
			// 
			this.ewlblCambio2._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
			this.ewlblCambio2.Location = new System.Drawing.Point(971, 54);
			// 
			// ewlblAnyo
			// 
			this.ewlblAnyo.Location = new System.Drawing.Point(425, 56);
			// 
			// ewlblTitPrevisiones
			// 
			this.ewlblTitPrevisiones._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
			// 
			// ewlblTitDatosBancariosVencim
			// 
			this.ewlblTitDatosBancariosVencim._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
			this.ewlblTitDatosBancariosVencim.Location = new System.Drawing.Point(18, 412);
			this.txtFormaPago._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
			this.txtFormaPago.Size = new System.Drawing.Size(445, 25);
			this.ewchVencimFormaPago._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchVencimFormaPago._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchVencimFormaPago.Location = new System.Drawing.Point(14, 125);
			// 
			// ewcmbCalcVencim
			// 
			this.ewcmbCalcVencim._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcmbCalcVencim._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcmbCalcVencim.Size = new System.Drawing.Size(121, 24);
			// 
			// mtgPrevisionesGenerar
			// 
			this.mtgPrevisionesGenerar.Location = new System.Drawing.Point(812, 30);
			this.mtgPrevisionesGenerar.Size = new System.Drawing.Size(277, 162);
			// ewPanelTituloPrevisionesAgrupacion
			// 
			this.ewPanelTituloPrevisionesAgrupacion.Location = new System.Drawing.Point(811, 6);
			// txtFechaOperacion
			// 
			this.txtFechaOperacion.Location = new System.Drawing.Point(303, 53);
			// 
			// ewchRecc
			// 
			this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchRecc.Location = new System.Drawing.Point(651, 17);
			// 
			// ewnumPeriodo
			// 
			this.ewnumPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewnumPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewnumPeriodo.Location = new System.Drawing.Point(461, 53);
			// 
			// ewpanelPie
			// 
			this.ewpanelPie.Controls.Add(this.txtCuentaBancaria);
			this.ewpanelPie.Location = new System.Drawing.Point(9, 419);
			this.ewpanelPie.Size = new System.Drawing.Size(1097, 199);
			this.ewpanelPie.Controls.SetChildIndex(this.ewchGirosMesesCompletos, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.mtgPrevisionesGenerar, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.ewPanelTituloPrevisionesAgrupacion, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.ewcmbCalcVencim, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.ewlblCalcVencim, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.ewchVencimFormaPago, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.txtFormaPago, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.ewlblFormaPago, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.txtCuentaBancaria, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.ewlblCuentaBancaria, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.cmbBancos, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.ewlblEntidad, 0);
			this.ewpanelPie.Controls.SetChildIndex(this.ewbtRepartirImporte, 0);
			// 
			// ewlblEntidad
			// 
			this.ewlblEntidad.Location = new System.Drawing.Point(14, 20);
			// 
			// cmbBancos
			// 
			this.cmbBancos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.cmbBancos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.cmbBancos.Size = new System.Drawing.Size(442, 24);
			// 
			// ewlblNumPrev
			// 
			this.ewlblNumPrev.Location = new System.Drawing.Point(782, 85);
			// 
			// ewbtRepartirImporte
			// 
			this.ewbtRepartirImporte._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtRepartirImporte._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtRepartirImporte.Location = new System.Drawing.Point(966, 34);
			this.divisa._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
			// 
			// divisa
			// 
			this.divisa.Location = new System.Drawing.Point(583, 53);
			this.divisa.Size = new System.Drawing.Size(124, 25);
			// 
			// ewchGirosMesesCompletos
			// 
			this.ewchGirosMesesCompletos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchGirosMesesCompletos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchGirosMesesCompletos.Location = new System.Drawing.Point(723, 124);
			// 
			// btNuevo
			// 
			this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
			this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
			this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
			this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
			this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btNuevo.FlatAppearance.BorderSize = 0;
			// 
			// btBorrar
			// 
			this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btBorrar.FlatAppearance.BorderSize = 0;
			// 
			// btImprimir
			// 
			this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btImprimir.FlatAppearance.BorderSize = 0;
			// 
			// btSalir
			// 
			this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir.FlatAppearance.BorderSize = 0;
			this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(1095, 128);
			this.ewPanelBorderCabecera.Size = new System.Drawing.Size(1097, 130);
			this.ewPanelContenido.Controls.Add(this.txtProveedor);
			this.ewPanelContenido.Size = new System.Drawing.Size(1095, 128);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCuenta, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumero, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewLblImpAgrup, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumElementosAgrup, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewLblImporteTotalAgrup, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlblFechaOperacion, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.txtFechaOperacion, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewchRecc, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlblDivisa, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCambio, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlblAnyo, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewnumPeriodo, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCambio2, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.divisa, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumPrev, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
			this.ewPanelContenido.Controls.SetChildIndex(this.txtProveedor, 0);
			// 
			// txtFecha
			// 
			this.txtFecha.Location = new System.Drawing.Point(72, 53);
			this.txtFecha.Size = new System.Drawing.Size(152, 24);
			// 
			// ewlabelFecha
			// 
			this.ewlabelFecha.Location = new System.Drawing.Point(10, 57);
			// 
			// mantegridLinies
			// 
			this.mantegridLinies.Size = new System.Drawing.Size(1083, 176);
			// 
			// ewpanelLineas
			// 
			this.ewpanelLineas.Size = new System.Drawing.Size(1098, 190);
			// 
			// ewpanelLineasInterior
			// 
			this.ewpanelLineasInterior.Size = new System.Drawing.Size(1090, 182);
			// 
			// ewtabcontrolLineas
			// 
			this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			// 
			// txtProveedor
			// 
			this.txtProveedor._Alto_Despleg_Combo = 106;
			this.txtProveedor._Ancho_Despleg_Combo = 197;
			this.txtProveedor._AnchoCombo = 0;
			this.txtProveedor._Autoload_Mante_FirstValue = false;
			this.txtProveedor._CaracterAncho = ' ';
			this.txtProveedor._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtProveedor._CrearManteSiCodigoNoExiste = true;
			this.txtProveedor._DescripcionError = "";
			this.txtProveedor._DescripcionOpcional = null;
			this.txtProveedor._Documento = null;
			this.txtProveedor._EditMode = false;
			this.txtProveedor._EsOpcionalConfigUser = false;
			this.txtProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.txtProveedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedor._ListaTodosCodigos")));
			this.txtProveedor._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtProveedor._Mostrar_Mensaje = true;
			this.txtProveedor._MostrarCuentasNivel3Proveedor = true;
			this.txtProveedor._PermitirConfigUser = true;
			this.txtProveedor._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtProveedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtProveedor._UsuarioPermiteConfigUser = false;
			this.txtProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.txtProveedor.Location = new System.Drawing.Point(303, 15);
			this.txtProveedor.Margin = new System.Windows.Forms.Padding(2);
			this.txtProveedor.Name = "txtProveedor";
			this.txtProveedor.Size = new System.Drawing.Size(344, 25);
			this.txtProveedor.TabIndex = 1;
			// 
			// txtCuentaBancaria
			// 
			this.txtCuentaBancaria._Banco = null;
			this.txtCuentaBancaria._Cuenta = "                                                              ";
			this.txtCuentaBancaria._CuentaContable = null;
			this.txtCuentaBancaria._CuentaIban = null;
			this.txtCuentaBancaria._Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.txtCuentaBancaria._Iban = "";
			this.txtCuentaBancaria._Nom_Banco = null;
			this.txtCuentaBancaria._OfuscarCuenta = false;
			this.txtCuentaBancaria._PermitirEdicion = false;
			this.txtCuentaBancaria._Swift = null;
			this.txtCuentaBancaria._TipoCta = null;
			this.txtCuentaBancaria.Location = new System.Drawing.Point(124, 55);
			this.txtCuentaBancaria.Name = "txtCuentaBancaria";
			this.txtCuentaBancaria.Size = new System.Drawing.Size(442, 27);
			this.txtCuentaBancaria.TabIndex = 116;
			this.btOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btOpciones.FlatAppearance.BorderSize = 0;
			this.btPrimero._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btPrimero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btPrimero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btPrimero.FlatAppearance.BorderSize = 0;
			this.btSiguiente._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btSiguiente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSiguiente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSiguiente.FlatAppearance.BorderSize = 0;
			this.btSelepan._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btSelepan._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSelepan._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSelepan.FlatAppearance.BorderSize = 0;
			this.btDuplicar._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btDuplicar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDuplicar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDuplicar.FlatAppearance.BorderSize = 0;
			// 
			// frmAgrupacionPrevisionesPago
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1115, 626);
			this.Name = "frmAgrupacionPrevisionesPago";
			this.Text = "Agrupación manual de previsiones de pago";
			this.Controls.SetChildIndex(this.ewSelloCerrada, 0);
			this.Controls.SetChildIndex(this.ewpanelPie, 0);
			this.Controls.SetChildIndex(this.ewpanelLineas, 0);
			this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
			this.Controls.SetChildIndex(this.ewlblTitDatosBancariosVencim, 0);
			this.Controls.SetChildIndex(this.ewlblTitPrevisiones, 0);
			this.ewPanelTituloPrevisionesAgrupacion.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewnumPeriodo)).EndInit();
			this.ewpanelPie.ResumeLayout(false);
			this.ewpanelPie.PerformLayout();
			this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
			this.ewPanelContenido.ResumeLayout(false);
			this.ewPanelContenido.PerformLayout();
			this.ewpanelLineas.ResumeLayout(false);
			this.ewpanelLineasInterior.ResumeLayout(false);
			this.ewpanelCabecera.ResumeLayout(false);
			this.ewtabcontrolLineas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Typed view of the base Documento. It requires the bound document to be an
		/// AgrupacionPrevisionesPago, because the cast throws for any other type.
		/// </summary>
		private AgrupacionPrevisionesPago _oAgrupacion { get => (AgrupacionPrevisionesPago)Documento; }

		/// <summary>
		/// True only when the parameterless constructor created the document. A document handed in
		/// by a caller therefore keeps its pending forecast list when the finalizer runs.
		/// </summary>
		private bool _lDocumentoPropio;



		/// <summary>
		/// Order matters here. The controls must exist before anything touches them, and
		/// _nLenNumfactura must be set before ajustesVisualesFormulario uses it as the number box's
		/// MaxLength.
		/// </summary>
		public frmAgrupacionPrevisionesPago()
		{
			InitializeComponent();

			_Pantalla = "AGRUPREP";
			// Length of the purchase invoice number field. The grouping number is padded to this
			// width, and it is also the split point between number and supplier in combined keys.
			_nLenNumfactura = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
			ajustesVisualesFormulario();

			// Creating the document and binding it are skipped in the designer and when the form
			// is not running as an executable, so the designer only builds the layout.
			if (!DesignMode && _EsEjecutable)
			{
				_Constructor_Base(new AgrupacionPrevisionesPago());
				_lDocumentoPropio = true;
				_oDocumento._Set_GridDetalleAgrupacionPrevisiones(mantegridLinies);

				_Binding();
			}
		}

		/// <summary>
		/// Does the same setup as the parameterless constructor but binds to a document supplied by
		/// the caller. _lDocumentoPropio stays false.
		/// </summary>
		public frmAgrupacionPrevisionesPago(IAgrupacionPrevisiones documento)
		{

			InitializeComponent();

			_Pantalla = "AGRUPREP";
			_nLenNumfactura = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
			ajustesVisualesFormulario();

			if (!DesignMode && _EsEjecutable)
			{
				_Constructor_Base(documento);
				_oDocumento._Set_GridDetalleAgrupacionPrevisiones(mantegridLinies);

				_Binding();
			}
		}

		/// <summary>
		/// The finalizer releases the pending forecast list, only when the document was created
		/// by this form.
		/// </summary>
		~frmAgrupacionPrevisionesPago()
		{
			if (_lDocumentoPropio && _oAgrupacion != null && _oAgrupacion._PrevisionesGenerar != null)
			{
				_oAgrupacion._PrevisionesGenerar.Clear();
				_oAgrupacion._PrevisionesGenerar = null;
			}
		}




		#region EVENTOS

		/// <summary>
		/// Stores the newly chosen currency in the document and refreshes the amount label. The F4
		/// browser handler later compares forecast currencies against this value.
		/// </summary>
		private void divisa_cambio_moneda()
		{
			_oAgrupacion._Divisa = divisa._Codigo;

			setLabelImporte();
		}

		/// <summary>
		/// Steers focus on entering the period box, using the tab order set in
		/// ajustarOrdenTabulacion. With no grouping yet (waiting for a code, no lines, no
		/// supplier), Shift+Tab goes back one stop, to txtFechaOperacion. When a new grouping with
		/// a supplier but no lines is being entered, it goes back two stops, to txtFecha.
		/// </summary>
		private void ewnumPeriodo_Enter(object sender, EventArgs e)
		{
			if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EsperandoCodigo && _oAgrupacion._NumeroLinias == 0 && string.IsNullOrWhiteSpace(txtProveedor._Codigo))
			{
				SendKeys.Send("+{TAB}");
			}
			else if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo && _oAgrupacion._NumeroLinias == 0 && !string.IsNullOrWhiteSpace(txtProveedor._Codigo) && ewnumPeriodo.Tag == null)
			{
				// Nothing here clears this Tag, so the two-step jump back happens only on the
				// first such entry in the form's life.
				ewnumPeriodo.Tag = true;
				SendKeys.Send("+{TAB 2}");
			}
		}



		/// <summary>
		/// Ignored while cambioProveedor is rebinding the combo. Assigning a DataSource raises this
		/// event with intermediate selections, which would otherwise overwrite _Num_Banco.
		/// </summary>
		private void cmbBancos_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_lRecargaBancos)
			{
				_oAgrupacion._Num_Banco = Convert.ToInt32(cmbBancos.SelectedValue);

				// Both 0, the blank row added by bancosProveedor, and 99 reset the account box to
				// an empty IBAN account instead of selecting a bank.
				if (_oAgrupacion._Num_Banco > 0 && _oAgrupacion._Num_Banco != 99)
				{
					txtCuentaBancaria._Banco = Convert.ToString(_oAgrupacion._Num_Banco);
				}
				else
				{
					txtCuentaBancaria._Cargar_Nueva_Cuenta("", "", "", "IBAN");
				}
			}
		}

		/// <summary>
		/// Stores the code as it was before the change in Tag, so the after-change handler can
		/// compare old and new. The change is always allowed.
		/// </summary>
		private void txtProveedor__Codigo_Cambiado_Before(ref bool tlOk)
		{
			txtProveedor.Tag = txtProveedor._Codigo;
			tlOk = true;
		}

		/// <summary>
		/// While waiting for a code, a supplier entered after a manually typed number triggers a
		/// lookup of that grouping, except during automatic numbering, navigation or search. While
		/// a new grouping is being entered, a switch between two non-blank suppliers is passed to
		/// _ActualizarProveedor. In every state cambioProveedor then runs.
		/// </summary>
		private void txtProveedor__Codigo_Cambiado()
		{
			if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EsperandoCodigo)
			{
				if (!_lNumeroAutomatico && !_lNavegando && !_lBuscando && !string.IsNullOrWhiteSpace(ewtextboxNumero.Text) && !string.IsNullOrWhiteSpace(txtProveedor._Codigo))
				{
					declaracionNumeroManual();
				}
			}
			else if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo)
			{
				// With no stored old code, a string of _nDigitos spaces is used instead. Being
				// whitespace, it makes the check below skip _ActualizarProveedor.
				string lcCodigoOld = txtProveedor.Tag != null ? Convert.ToString(txtProveedor.Tag) : new string(' ', _nDigitos);
				string lcCodigoNew = txtProveedor._Codigo;

				if (!string.IsNullOrWhiteSpace(lcCodigoOld) && !string.IsNullOrWhiteSpace(lcCodigoNew))
				{
					_oAgrupacion._ActualizarProveedor(lcCodigoOld, lcCodigoNew);
				}
			}

			cambioProveedor(txtProveedor._Codigo);

			txtProveedor.Tag = txtProveedor._Codigo;
		}

		/// <summary>
		/// Blanking the code first makes the second assignment a real change of value, even when
		/// the maintenance screen returned the same code.
		/// </summary>
		private void txtProveedor__Mante_Click_After()
		{
			_oAgrupacion._oProveedor._Codigo = String.Empty;
			_oAgrupacion._oProveedor._Codigo = txtProveedor._Codigo;
		}


		#endregion

		#region METODOS Y FUNCIONES

		/// <summary>
		/// Returns the supplier's bank table with one extra row whose codigo is 0, re-sorted
		/// ascending through a DataView. For example, codes 2 and 1 become 0, 1, 2, so the blank
		/// row leads whenever the real codes are positive.
		/// </summary>
		private DataTable bancosProveedor()
		{
			DataTable ldt = _oAgrupacion._oProveedor._Bancos();

			DataRow ldrNuevo = ldt.NewRow();
			ldrNuevo["codigo"] = 0;
			ldt.Rows.Add(ldrNuevo);

			DataView ldv = new DataView(ldt) { Sort = "codigo ASC" };
			ldt = ldv.ToTable();

			return ldt;
		}

		/// <summary>
		/// Reacts to every supplier change. It stores the code, rebinds the bank combo and points
		/// the account box at the supplier's ledger account. It then selects the document's bank or
		/// the blank row. For a new grouping, both grids become read-only when the document is
		/// read-only or the supplier is blank.
		/// </summary>
		private void cambioProveedor(string tcProveedor)
		{
			_oAgrupacion._Proveedor = tcProveedor;

			// Set before the DataSource changes and cleared at the end, so
			// cmbBancos_SelectedIndexChanged leaves _Num_Banco alone during the rebind.
			_lRecargaBancos = true;
			cmbBancos.ValueMember = "CODIGO";
			cmbBancos.DisplayMember = "BANCO";
			cmbBancos.DataSource = this.bancosProveedor();


			Cuenta oCuenta = new Cuenta(tcProveedor);
			txtCuentaBancaria._CuentaContable = oCuenta;

			if (_oAgrupacion._Num_Banco > 0 && _oAgrupacion._Num_Banco != 99)
			{
				txtCuentaBancaria._Banco = Convert.ToString(_oAgrupacion._Num_Banco);
				cmbBancos.SelectedValue = txtCuentaBancaria._Banco;
			}
			else
			{
				txtCuentaBancaria._Banco = "0";
				txtCuentaBancaria._Cargar_Nueva_Cuenta("", "", "", "IBAN");
				cmbBancos.SelectedValue = "0";
			}

			if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo)
			{
				mantegridLinies._ReadOnly = _oDocumento._Solo_Lectura || string.IsNullOrWhiteSpace(tcProveedor);

				mtgPrevisionesGenerar._ReadOnly = _oDocumento._Solo_Lectura || string.IsNullOrWhiteSpace(tcProveedor);
				if (!mtgPrevisionesGenerar._ReadOnly)
				{
					ajustarGridPrevGen();
				}
			}

			_lRecargaBancos = false;
		}

		/// <summary>
		/// Prints straight through the document, without the checks that _Imprimir applies.
		/// </summary>
		private void opcImpresion_CartaAviso(object sender, EventArgs e)
		{
			_oDocumento._Print();
		}



		/// <summary>
		/// Shows the forecasts the document refused to add, in a read-only multi-select list. It
		/// then loops: each OK with a row selected opens that forecast and shows the list again.
		/// Cancel, labelled Salir, or OK with no row ends the loop.
		/// </summary>
		private void mostrarPrevPagoNoAnadidas(List<PrevisionPago> tlstPrevPagoNoAnadidas)
		{
			DataTable ldt = tlstPrevPagoNoAnadidas.AsEnumerable().Select(x => new
			{
				proveedor = x._Proveedor,
				emision = x._Fecha_Emision,
				factura = x._Factura,
				orden = x._Numereb,
				vencimiento = x._Fecha_Vencim,
				importe = x._Importe,
				periodo = x._Ejercicio,
				pendiente = x._Pendiente,
				empresa = x._Empresa,
			}).__CopyToDataTable();
			// The hidden columns still travel with each row, because presentarPrevisionPago needs
			// the company and pending values to rebuild the forecast key.
			ldt.Columns["pendiente"].ExtendedProperties.Add("NoVisible", true);    //  No lo mostramos en el datagrid.
			ldt.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);  //  No lo mostramos en el datagrid.


			Seleccionar loFormSeleccionarPP = new Seleccionar();
			loFormSeleccionarPP._Boto_Aceptar = true;
			loFormSeleccionarPP.MinimumSize = new Size(400, 250);
			// Height is capped 100 pixels below the primary screen's height, so the list sized to
			// its rows stays on screen.
			loFormSeleccionarPP.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
			loFormSeleccionarPP._Ajustar_Alto_A_Registros = true;
			loFormSeleccionarPP._HeightMin = 250;
			loFormSeleccionarPP._Texto_Cancelar = "Salir";
			loFormSeleccionarPP._ReadOnly = true;
			loFormSeleccionarPP._Solo_lectura = true;
			loFormSeleccionarPP._Redimensionable = false;
			loFormSeleccionarPP._MultipleSeleccion = true;
			loFormSeleccionarPP._Titulo = "Previsiones de pago no añadidas a la agrupación.";
			loFormSeleccionarPP._Texto_Aceptar = "Ver previsión";
			loFormSeleccionarPP._DataTable = ldt;

			bool llExit = false;
			do
			{
				loFormSeleccionarPP._ShowDialog();
				if (DialogResult.OK == loFormSeleccionarPP.DialogResult && loFormSeleccionarPP._DataRowSelect != null)
				{
					string lcEmpresa = Convert.ToString(loFormSeleccionarPP._DataRowSelect["empresa"]);
					int lnEjercicio = Convert.ToInt32(loFormSeleccionarPP._DataRowSelect["periodo"]);
					string lcProveedor = Convert.ToString(loFormSeleccionarPP._DataRowSelect["proveedor"]);
					string lcFactura = Convert.ToString(loFormSeleccionarPP._DataRowSelect["factura"]);
					int lnOrden = Convert.ToInt32(loFormSeleccionarPP._DataRowSelect["orden"]);
					int lnPendiente = Convert.ToInt32(loFormSeleccionarPP._DataRowSelect["pendiente"]);

					// A row without an invoice, or with period 0, opens nothing but keeps the
					// dialog loop running.
					if (!string.IsNullOrWhiteSpace(lcFactura) && lnEjercicio != 0)
					{
						presentarPrevisionPago(lcEmpresa, lnEjercicio, lcProveedor, lcFactura, lnOrden, lnPendiente);
					}
				}
				else
				{
					llExit = true;
				}
			}
			while (!llExit);
		}

		/// <summary>
		/// Rebuilds a forecast from its key fields, loads it and shows it with _ForzarShowDialog
		/// set. A blank invoice or supplier returns without showing anything.
		/// </summary>
		private void presentarPrevisionPago(string tcEmpresa, int tnEjercicio, string tcProveedor, string tcFactura, int tnOrden, int tnPendiente)
		{
			if (string.IsNullOrWhiteSpace(tcFactura) || string.IsNullOrWhiteSpace(tcProveedor))
				return;

			PrevisionPago loPrevPago = new PrevisionPago
			{
				_Empresa = tcEmpresa,
				_Ejercicio = tnEjercicio,
				_Proveedor = tcProveedor,
				_Factura = tcFactura,
				_Numereb = tnOrden,
				_Pendiente = tnPendiente
			};
			loPrevPago._Load();
			loPrevPago._ForzarShowDialog = true;
			loPrevPago._Show();
		}

		#endregion

		#region EVENTOS MANTE_GRID

		/// <summary>
		/// Acts on F4 only in the Factura and Orden columns. It opens the forecast browser filtered
		/// by this supplier, the grouping's currency and the Recc box, then adds whatever the user
		/// picked. On these columns every path ends with toBrowser set to null.
		/// </summary>
		private void mantegrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
		{
			if (sender != null && sender is Mantegrid)
			{
				Mantegrid loMantegrid = (Mantegrid)sender;

				int lnCurrentCol = ((Mantegrid)sender)._CurrentCel.ColumnIndex;
				// IndexOf gives -1 for a missing column, and no current cell has that index.
				int lnColFactura = loMantegrid._Grid.Columns.IndexOf(loMantegrid._Grid.Columns["_Factura"]);
				int lnColOrden = loMantegrid._Grid.Columns.IndexOf(loMantegrid._Grid.Columns["_Orden"]);

				//	Solo actuar en las columnas Factura y Orden
				if (lnCurrentCol != lnColFactura && lnCurrentCol != lnColOrden)
					return;


				frmPrevisionPago loFormBrowser = new frmPrevisionPago();
				loFormBrowser._TipoFormBusqueda = TipoBusquedaPrevisiones.Agrupaciones;
				loFormBrowser._Proveedor=_oAgrupacion._Proveedor;
				loFormBrowser._TipoEsquemaSepaDefecto = TipoEsquemaRemesaSepaPagos.Todos;
				loFormBrowser._EstableceDivisa(divisa._Codigo, true);
				loFormBrowser._Recc = ewchRecc.Checked;
				loFormBrowser._ShowDialog();

				if (loFormBrowser.lstSeleccionadas == null)
				{
					toBrowser = null;
					return;
				}


				List<PrevisionPago> llstPrevPago = loFormBrowser.lstSeleccionadas;

				//	Control divisa agrupación vs previsiones pago.
				List<PrevisionPago> llstPrevPagoDivIncorrecta = llstPrevPago.Where(x => !string.IsNullOrWhiteSpace(x._Factura) && x._Numereb != 0 && !string.IsNullOrWhiteSpace(x._Proveedor) && !string.IsNullOrWhiteSpace(x._Divisa) && x._Divisa != _oAgrupacion._Divisa).ToList();
				if (llstPrevPagoDivIncorrecta != null && llstPrevPagoDivIncorrecta.Count > 0)
				{
					_MessageBox("Existen previsiones de pago seleccionadas con divisa diferente a la moneda de la agrupación." + Environment.NewLine + Environment.NewLine + "No se incluirán en la agrupación.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					llstPrevPago = llstPrevPago.Where(x => !string.IsNullOrWhiteSpace(x._Factura) && x._Numereb != 0 && !string.IsNullOrWhiteSpace(x._Proveedor) && !string.IsNullOrWhiteSpace(x._Divisa) && x._Divisa == _oAgrupacion._Divisa).ToList();
				}

				if (llstPrevPago.Count == 0)
				{
					_MessageBox("No hay previsiones para añadir a la agrupación.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					
					toBrowser = null;
					return;
				}


				// _AddPrevisiones reports failure through its return value and _Error_Message. The
				// out list of skipped forecasts is read only when it succeeds.
				List<PrevisionPago> llstPrevPagoNoAnadidas = null;
				if (!_oAgrupacion._AddPrevisiones(llstPrevPago, out llstPrevPagoNoAnadidas, false))
				{
					string lcMensajeError = "";
					if (!string.IsNullOrWhiteSpace(_oAgrupacion._Error_Message))
						lcMensajeError = _oAgrupacion._Error_Message;
					else
						lcMensajeError = "No se han podido añadir correctamente las previsiones de pago a la agrupación.";
					
					_MessageBox(lcMensajeError, "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
				else
				{
					if (llstPrevPagoNoAnadidas.Count > 0)
					{
						_MessageBox("Algunas de las previsiones de pago seleccionadas no se han añadido a la agrupación.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

						mostrarPrevPagoNoAnadidas(llstPrevPagoNoAnadidas);
					}


					// Warns when the lines carry different banks and the grouping's bank equals
					// the account's default bank.
					if (_oAgrupacion._VariosBancosEnDetalle && _oAgrupacion._Num_Banco == _oAgrupacion._Num_BancoPredetCuenta)
					{
						_MessageBox("Atención, las previsiones añadidas a la agrupación tienen diferentes cuentas bancarias." + Environment.NewLine + Environment.NewLine + "Se ha informado la cuenta bancaria por defecto del proveedor como cuenta bancaria de la agrupación.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}

					//	Necesario para que refresque el código formateado del browser en pantalla.
					SendKeys.Send("{ENTER}");
				}
				toBrowser = null;
			}
		}

		/// <summary>
		/// Acts on F5 in the Factura and Orden columns. The line's key goes to the maintenance
		/// button as company|period|account|invoice|order|pending, with _F5NoCaptarCodigo set.
		/// Example: company 01, period 7, account 400001, invoice F12, order 1, pending 0 gives
		/// "01|7|400001|F12|1|0". Other columns clear both code and flag.
		/// </summary>
		private void mantegrid__F5_BeforeClick(object sender, ref btMante toMante)
		{
			if (sender != null && sender is Mantegrid)
			{
				Mantegrid loMantegrid = (Mantegrid)sender;

				int lnCurrentCol = ((Mantegrid)sender)._CurrentCel.ColumnIndex;
				int lnColFactura = loMantegrid._Grid.Columns.IndexOf(loMantegrid._Grid.Columns["_Factura"]);
				int lnColOrden = loMantegrid._Grid.Columns.IndexOf(loMantegrid._Grid.Columns["_Orden"]);

				//	Solo actuar en las columnas Factura y Orden
				if (lnCurrentCol != lnColFactura && lnCurrentCol != lnColOrden)
				{
					toMante._Codigo = null;
					toMante._F5NoCaptarCodigo = false;
					return;
				}

				// Requires a current row bound to a Linea; any other bound type makes the cast
				// throw.
				AgrupacionPrevisionesPago.AgrupacionPrevisionesPagoDetalle.Linea loLinea = (AgrupacionPrevisionesPago.AgrupacionPrevisionesPagoDetalle.Linea)loMantegrid._Grid.CurrentRow.DataBoundItem;

				toMante._Codigo = loLinea._Empresa + "|" + loLinea._Periodo.ToString() + "|" + loLinea._Cuenta + "|" + loLinea._Factura + "|" + loLinea._Orden.ToString() + "|" + loLinea._Pendiente.ToString();
				toMante._F5NoCaptarCodigo = true;
			}
		}

		#endregion

		/// <summary>
		/// Swallows Escape and handles it here. With a document on screen: if both number and
		/// supplier are empty the form closes through btSalir, otherwise a new blank document
		/// starts. In any other state a new document starts, and Tab moves focus on unless a stored
		/// grouping was being shown.
		/// </summary>
		protected override void FormDocument_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == ((char)Keys.Escape))
			{
				e.Handled = true;
				e.KeyChar = (char)0;

				if (_EstadoDocumento == EstadosDocumento.HayDocumento)
				{
					if (string.IsNullOrWhiteSpace(_oAgrupacion._Numero) && string.IsNullOrWhiteSpace(_oAgrupacion._Proveedor))
					{
						this.btSalir.PerformClick();
					}
					else
					{
						_Nuevo_Documento();
					}
				}
				else
				{
					bool llMostrandoRegistro = _oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.MostrandoRegistro;
					_Nuevo_Documento();
					if (!llMostrandoRegistro)
					{
						SendKeys.Send("{TAB}");
					}
				}
			}
		}

		#region SUPERFORM OVERRIDES
		/// <summary>
		/// Adds the supplier binding only once. On later calls the binding already exists, so it
		/// just re-reads the value from the document; WinForms rejects a second binding to the same
		/// property.
		/// </summary>
		protected override void _Binding()
		{
			if (DesignMode || !_EsEjecutable)
				return;

			base._Binding();
			if (txtProveedor.DataBindings["_Codigo"] != null)
				((BindingsCollection)txtProveedor.DataBindings)[0].ReadValue();
			else
				txtProveedor.DataBindings.Add("_Codigo", Documento, "_Proveedor", true);
		}

		/// <summary>
		/// Locks the number once both number and supplier are filled, and the supplier once the
		/// grouping has any line. The account box is enabled only while it holds an IBAN account.
		/// Base locking runs afterwards.
		/// </summary>
		protected override void _Bloquear_Controles()
		{
			ewtextboxNumero.ReadOnly = !string.IsNullOrWhiteSpace(ewtextboxNumero.Text) && !string.IsNullOrWhiteSpace(txtProveedor._Codigo);
			txtProveedor._ReadOnly = _oAgrupacion._NumeroLinias > 0;
			txtCuentaBancaria.Enabled= !string.IsNullOrWhiteSpace(txtCuentaBancaria._CuentaIban);

			base._Bloquear_Controles();
		}

		/// <summary>
		/// Paired with _CancelarSubscripcionEventos. Removing with a new delegate instance works
		/// because delegates compare equal by target and method.
		/// </summary>
		protected override void _SubscripcionEventos()
		{
			base._SubscripcionEventos();
			this.cmbBancos.SelectedIndexChanged += new System.EventHandler(this.cmbBancos_SelectedIndexChanged);
			this.txtProveedor._Codigo_Cambiado_Before += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(this.txtProveedor__Codigo_Cambiado_Before);
			this.txtProveedor._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtProveedor__Codigo_Cambiado);
			this.txtProveedor._Mante_Click_After += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Mante_After(this.txtProveedor__Mante_Click_After);
			this.ewnumPeriodo.Enter += new EventHandler(this.ewnumPeriodo_Enter);
			this.divisa._Codigo_Cambiado += divisa_cambio_moneda;
		}
		protected override void _CancelarSubscripcionEventos()
		{
			base._CancelarSubscripcionEventos();
			this.cmbBancos.SelectedIndexChanged -= new System.EventHandler(this.cmbBancos_SelectedIndexChanged);
			this.txtProveedor._Codigo_Cambiado_Before -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(this.txtProveedor__Codigo_Cambiado_Before);
			this.txtProveedor._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtProveedor__Codigo_Cambiado);
			this.txtProveedor._Mante_Click_After -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Mante_After(this.txtProveedor__Mante_Click_After);
			this.ewnumPeriodo.Enter -= new EventHandler(this.ewnumPeriodo_Enter);
			this.divisa._Codigo_Cambiado -= divisa_cambio_moneda;
		}



		/// <summary>
		/// Grid F4 and F5 hooks are attached only at run time, matching the guard in the cancel
		/// method below.
		/// </summary>
		protected override void _SubscripcionEventosMantegrid()
		{
			if (DesignMode || !_EsEjecutable)
				return;

			base._SubscripcionEventosMantegrid();
			mantegridLinies._F4_BeforeClick += mantegrid__F4_BeforeClick;
			mantegridLinies._F5_BeforeClick += mantegrid__F5_BeforeClick;
		}

		protected override void _CancelarSubscripcionEventosMantegrid()
		{
			if (DesignMode || !_EsEjecutable)
				return;

			base._CancelarSubscripcionEventosMantegrid();
			mantegridLinies._F4_BeforeClick -= mantegrid__F4_BeforeClick;
			mantegridLinies._F5_BeforeClick -= mantegrid__F5_BeforeClick;
		}

		/// <summary>
		/// Number and supplier are read before anything else. For a load that is not navigation,
		/// they are written back after _New, so _Load runs with that key. If the state is not
		/// HayDocumento and the current document cannot be abandoned, nothing loads.
		/// </summary>
		protected override void _Cargar_Documento(bool tlNavegacion = false)
		{
			string lcNumero = _oAgrupacion._Numero;
			string lcProveedor = _oAgrupacion._Proveedor;

			if (_EstadoDocumento != EstadosDocumento.HayDocumento && !_oDocumento._Abandonar_Documento())
				return;

			_CargandoDocumento = true;

			_EstadoDocumento = EstadosDocumento.HayDocumento;
			if (!tlNavegacion)
			{
				_oDocumento._New();
				_oDocumento._Fecha = txtFecha.Value;
				_oAgrupacion._Proveedor = lcProveedor;
				_oAgrupacion._Numero = lcNumero;
			}

			_oDocumento._Load();

			_Binding();
			_Bloquear_Controles();
			_Refrescar_Observaciones();

			_CargandoDocumento = false;
		}

		/// <summary>
		/// Copies number and supplier straight from the boxes into the document after the base
		/// properties. _Init relies on this before calling _Cargar_Documento.
		/// </summary>
		protected override void _Cargar_Propiedades_Documento()
		{
			base._Cargar_Propiedades_Documento();

			_oAgrupacion._Proveedor = txtProveedor._Codigo;
			_oAgrupacion._Numero = ewtextboxNumero.Text;
		}
		#endregion

		#region Virtual Functions to Override

		/// <summary>
		/// Applies the same bank rule as cmbBancos_SelectedIndexChanged after the base adjustments.
		/// </summary>
		protected override void ajustesVisualesNumBanco()
		{
			base.ajustesVisualesNumBanco();
			if (_oAgrupacion._Num_Banco > 0 && _oAgrupacion._Num_Banco != 99)
			{
				txtCuentaBancaria._Banco = Convert.ToString(_oAgrupacion._Num_Banco);
			}
			else
			{
				txtCuentaBancaria._Cargar_Nueva_Cuenta("", "", "", "IBAN");
			}
		}
		/// <summary>
		/// Opens an existing grouping from a typed number. The key is the number, trimmed and
		/// left-padded to _nLenNumfactura, followed by the supplier. Example: with length 8, number
		/// " 123 " and supplier 400001 the key is five spaces, 123, then 400001. If no such
		/// grouping exists, both boxes and the document key are cleared and focus returns to the
		/// number.
		/// </summary>
		protected override bool declaracionNumeroManual()
		{
			if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text) || string.IsNullOrWhiteSpace(txtProveedor._Codigo))
				return false;

			bool llReturn = false;
			string lcNumero = ewtextboxNumero.Text.Trim().PadLeft(_nLenNumfactura);
			string lcProveedor = txtProveedor._Codigo;
			string lcClave = lcNumero + lcProveedor;

			if (_oAgrupacion._ExisteAgrupacion(lcClave))
			{
				// The form stays blocked while the document key is replaced and the controls
				// relocked.
				_BloquearFormulario(this, true);

				Documento._Proveedor = lcProveedor;
				Documento._Numero = lcNumero;

				_Bloquear_Controles();

				_BloquearFormulario(this, false);

				llReturn = true;
			}
			else
			{
				_MessageBox("El nº de agrupación introducido no existe.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

				_oAgrupacion._Proveedor = "";
				_oAgrupacion._Numero = "";
				txtProveedor._Codigo = "";
				ewtextboxNumero.Text = "";
				ewtextboxNumero.Focus();

				llReturn = false;
			}


			return llReturn;
		}


		/// <summary>
		/// Deletion needs both number and supplier plus full screen access. Read-only users get a
		/// message and the base deletion is never reached.
		/// </summary>
		protected override void _Borrar_Documento(bool llPreguntar = true)
		{
			if (!string.IsNullOrWhiteSpace(_oAgrupacion._Numero) && !string.IsNullOrWhiteSpace(_oAgrupacion._Proveedor))
			{
				if (_NivelAcceso != _TiposAccesosPantalla.Completo)
				{
					_MessageBox("No es posible borrar la agrupación de previsiones debido a que el usuario activo tiene acceso a esta pantalla sólamente en modo 'Sólo lectura'.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return;
				}


				base._Borrar_Documento(llPreguntar);
			}
			else
			{
				_MessageBox("No tiene cargada ninguna agrupación de previsiones en pantalla.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}


		/// <summary>
		/// A half-entered key, with number or supplier blank, is abandoned without the base checks.
		/// A typed number is passed to _Resta_Numero, the filled fields are blanked and written
		/// through their bindings, and true is returned.
		/// </summary>
		protected override bool comprobacionesAbandonarDocumento()
		{
			if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text) || string.IsNullOrWhiteSpace(txtProveedor._Codigo))
			{
				if (!string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
				{
					_oAgrupacion._Resta_Numero(ewtextboxNumero.Text);
					ewtextboxNumero.Text = "";
					if (ewtextboxNumero.DataBindings.Count > 0)
						((BindingsCollection)ewtextboxNumero.DataBindings)[0].WriteValue();
				}

				if (!string.IsNullOrWhiteSpace(txtProveedor._Codigo))
				{
					txtProveedor._Codigo = "";
					if (txtProveedor.DataBindings.Count > 0)
						((BindingsCollection)txtProveedor.DataBindings)[0].WriteValue();
				}

				return true;
			}

			return base.comprobacionesAbandonarDocumento(); ;
		}


		/// <summary>
		/// Splits the chosen key the way _Init does: the first _nLenNumfactura characters are the
		/// number, padding kept, and the trimmed rest is the supplier. The key is applied only if
		/// the fresh document has no number yet.
		/// </summary>
		protected override void buscarAgrupacion()
		{
			string lcClaveAgrupacion = seleccionarAgrupacion();
			if (!string.IsNullOrWhiteSpace(lcClaveAgrupacion))
			{
				this._Nuevo_Documento();

				if (string.IsNullOrWhiteSpace(Documento._Numero))
				{
					string lcNumero = lcClaveAgrupacion.Substring(0, _nLenNumfactura);
					string lcProveedor = lcClaveAgrupacion.Substring(_nLenNumfactura).Trim();

					_oAgrupacion._Proveedor = lcProveedor;
					_oAgrupacion._Numero = lcNumero;

					_Bloquear_Controles();
				}
			}
		}


		/// <summary>
		/// Takes the Recc box and the currency out of the tab order. The rest run number, supplier,
		/// two dates, period, then the footer fields, and the Shift+Tab jumps in ewnumPeriodo_Enter
		/// depend on this order.
		/// </summary>
		protected override void ajustarOrdenTabulacion()
		{
			this.ewchRecc.TabStop = false;
			this.divisa.TabStop = false;

			this.ewtextboxNumero.TabIndex = 0;
			this.txtProveedor.TabIndex = 1;
			this.txtFecha.TabIndex = 2;
			this.txtFechaOperacion.TabIndex = 3;
			this.ewnumPeriodo.TabIndex = 4;
			this.cmbBancos.TabIndex = 5;
			this.txtCuentaBancaria.TabIndex = 6;
			this.txtFormaPago.TabIndex = 7;
			this.ewcmbCalcVencim.TabIndex = 8;
			this.ewchVencimFormaPago.TabIndex = 9;
			this.ewchGirosMesesCompletos.TabIndex = 10;
		}

		/// <summary>
		/// Printing needs, checked in this order: a loaded key, the grouping not in use on another
		/// terminal, at least one forecast, and the MostrandoRegistro state. Each failure shows its
		/// own message and stops.
		/// </summary>
		protected override void _Imprimir()
		{
			if (string.IsNullOrWhiteSpace(_oAgrupacion._Numero) || string.IsNullOrWhiteSpace(_oAgrupacion._Proveedor))
			{
				_MessageBox("No tiene cargada ninguna agrupación de previsiones en pantalla.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			if (_oAgrupacion._EnUso)
			{
				_MessageBox("No puede realizar impresión de la agrupación debido a que está siendo utilizada en estos momentos desde otro terminal.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			else if (_Documento._Documento_Vacio())
			{
				_MessageBox("No hay previsiones declaradas en la agrupación.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			

			if (_oAgrupacion._EstadoAgrupacion != AgrupacionPrevisiones.EstadoAgrupacion.MostrandoRegistro)
			{
				_MessageBox("No se puede imprimir una agrupación que no está cerrada.", "Agrupación de previsiones", global::System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}


			base._Imprimir();
		}

		/// <summary>
		/// Hides the options button, shows the Recc box and caps the number length. On forms wider
		/// than 1024 pixels it also spreads the header controls out.
		/// </summary>
		protected override void ajustesVisualesFormulario()
		{
			base.ajustesVisualesFormulario();

			btOpciones.Visible = false;
			ewchRecc.Visible = true;

			ewtextboxNumero.MaxLength = _nLenNumfactura;

			this.Text = "Agrupación de previsiones de pago";
			ewlblCuenta.Text = "Proveedor:";

			if (this.Size.Width > 1024)
			{
				this.ewlblCuenta.Left += 30;
				this.txtProveedor.Left += 30;
				this.txtProveedor.Width += 40;
				this.ewchRecc.Left += 40;
				// lbEnUso is placed from ewchRecc after its first 40-pixel shift. ewchRecc later
				// moves a further 70, 110 pixels in all.
				this.lbEnUso.Left = ewchRecc.Left + ewchRecc.Width + 85;
				this.lbEnUso.Top = ewchRecc.Top - 3;

				this.ewlblFechaOperacion.Left += 30;
				this.txtFechaOperacion.Left += 30;

				this.ewlblAnyo.Left += 50;
				this.ewnumPeriodo.Left += 50;

				this.ewlblDivisa.Left += 70;
				this.divisa.Left += 70;
				this.ewchRecc.Left += 70;

				// Widens the generation grid to 390 pixels while keeping its right edge. From the
				// designer width of 277, lnResto is 113, so its Left goes from 812 to 699; the
				// title panel and the share button move left by the same amount.
				int lnResto = 390 - mtgPrevisionesGenerar.Width;
				mtgPrevisionesGenerar.Left -= lnResto;
				mtgPrevisionesGenerar.Width = 390;
				ewPanelTituloPrevisionesAgrupacion.Left -= lnResto;
				ewPanelTituloPrevisionesAgrupacion.Width += lnResto;
				ewbtRepartirImporte.Left -= lnResto;
			}
		}

		/// <summary>
		/// Left empty, so this form adds no entries to the print menu.
		/// </summary>
		protected override void prepararMenuImpresion(ewcontextmenustrip menuImpRecibos)
		{
		}

		/// <summary>
		/// Opens a grouping from a combined key parameter. It fills both boxes, copies them into
		/// the document and loads it. A parameter missing, empty, or with an all-space number loads
		/// nothing, and the method always returns true.
		/// </summary>
		public override bool _Init(object[] taParams)
		{
			if (taParams != null && taParams.Length != 0)
			{
				// The number is the first _nLenNumfactura characters of the parameter, already padded
				// on the left, while the supplier is taken from position _nLenNumfactura onward, so the
				// parameter is expected to hold the number and the supplier together in one string.
				string lcNumero = taParams[0].ToString().Substring(0, _nLenNumfactura);
				// Substring throws when the parameter is shorter than _nLenNumfactura.
				string lcProveedor = taParams[0].ToString().Substring(_nLenNumfactura).Trim();

				if (!string.IsNullOrWhiteSpace(lcNumero))
				{
					ewtextboxNumero.Text = lcNumero;
					txtProveedor._Codigo = lcProveedor;
					_Cargar_Propiedades_Documento();
					_Cargar_Documento();
				}
			}

			return true;
		}

		#endregion
	}
}
