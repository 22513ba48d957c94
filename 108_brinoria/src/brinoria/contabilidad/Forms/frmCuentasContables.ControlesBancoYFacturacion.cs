/*
 * Sets up the accounts form's bank, postal, classification and payment-condition controls and
 * attaches their change handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.contabilidad.Forms
{
	public partial class frmCuentasContables : brinoria.formul.Forms.FormMante
	{
		/// <summary>
		/// The resource manager supplies the stored dictionaries and code lists assigned to the
		/// lookup fields below.
		/// </summary>
		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCuentasContables));
            this.txtCuentaBancariaBanco._PermitirEdicion = false;
            this.txtCuentaBancariaBanco._Swift = null;
            this.txtCuentaBancariaBanco._TipoCta = null;
            this.txtCuentaBancariaBanco.Location = new System.Drawing.Point(89, 7);
            this.txtCuentaBancariaBanco.Name = "txtCuentaBancariaBanco";
            this.txtCuentaBancariaBanco.Size = new System.Drawing.Size(362, 25);
            this.txtCuentaBancariaBanco.TabIndex = 13;
            this.txtCuentaBancariaBanco._btIban_Click_After += new brinoria.txtbox.UserControls.txtCuentaBancaria_Base.Delegar_btIban_After(this.TxtCuentaBancaria__btIban_Click_After);
            // 
            // txtCuentaBancariaProveedor
            // 
            this.txtCuentaBancariaProveedor._Banco = null;
            this.txtCuentaBancariaProveedor._Cuenta = "                                                              ";
            this.txtCuentaBancariaProveedor._CuentaIban = null;
            this.txtCuentaBancariaProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancariaProveedor._Iban = "";
            this.txtCuentaBancariaProveedor._Nom_Banco = null;
            this.txtCuentaBancariaProveedor._OfuscarCuenta = false;
            this.txtCuentaBancariaProveedor._PermitirEdicion = true;
            this.txtCuentaBancariaProveedor._Proveedor = null;
            this.txtCuentaBancariaProveedor._Swift = null;
            this.txtCuentaBancariaProveedor._TipoCta = null;
            this.txtCuentaBancariaProveedor.Location = new System.Drawing.Point(89, 7);
            this.txtCuentaBancariaProveedor.Name = "txtCuentaBancariaProveedor";
            this.txtCuentaBancariaProveedor.Size = new System.Drawing.Size(327, 27);
            this.txtCuentaBancariaProveedor.TabIndex = 12;
            this.txtCuentaBancariaProveedor._btIban_Click_After += new brinoria.txtbox.UserControls.txtCuentaBancaria_Base.Delegar_btIban_After(this.TxtCuentaBancaria__btIban_Click_After);
            // 
            // ewlblCuenta
            // 
            this.ewlblCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCuenta.AutoSize = true;
            this.ewlblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCuenta.Location = new System.Drawing.Point(15, 10);
            this.ewlblCuenta.Name = "ewlblCuenta";
            this.ewlblCuenta.Size = new System.Drawing.Size(51, 17);
            this.ewlblCuenta.TabIndex = 0;
            this.ewlblCuenta.Text = "Cuenta:";
            // 
            // txtCuentaBancariaCliente
            // 
            this.txtCuentaBancariaCliente._Banco = null;
            this.txtCuentaBancariaCliente._Cliente = null;
            this.txtCuentaBancariaCliente._Cuenta = "                                                              ";
            this.txtCuentaBancariaCliente._CuentaIban = null;
            this.txtCuentaBancariaCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancariaCliente._Iban = "";
            this.txtCuentaBancariaCliente._Nom_Banco = null;
            this.txtCuentaBancariaCliente._OfuscarCuenta = false;
            this.txtCuentaBancariaCliente._PermitirEdicion = true;
            this.txtCuentaBancariaCliente._Swift = null;
            this.txtCuentaBancariaCliente._TipoCta = null;
            this.txtCuentaBancariaCliente.Location = new System.Drawing.Point(89, 7);
            this.txtCuentaBancariaCliente.Name = "txtCuentaBancariaCliente";
            this.txtCuentaBancariaCliente.Size = new System.Drawing.Size(327, 27);
            this.txtCuentaBancariaCliente.TabIndex = 1;
            this.txtCuentaBancariaCliente._btIban_Click_After += new brinoria.txtbox.UserControls.txtCuentaBancaria_Base.Delegar_btIban_After(this.TxtCuentaBancaria__btIban_Click_After);
            //
            // panelDatosBanco
            //
            this.panelDatosBanco.Controls.Add(this.ewtxtBancoNombre);
            this.panelDatosBanco.Controls.Add(this.ewlblBanco);
            this.panelDatosBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelDatosBanco.Location = new System.Drawing.Point(3, 38);
            this.panelDatosBanco.Name = "panelDatosBanco";
            this.panelDatosBanco.Size = new System.Drawing.Size(697, 32);
            this.panelDatosBanco.TabIndex = 2;
            this.panelDatosBanco.Visible = false;
            // 
            // ewtxtBancoNombre
            // 
            this.ewtxtBancoNombre._CanChangeStyle = false;
            this.ewtxtBancoNombre._DescripcionError = "";
            this.ewtxtBancoNombre._DescripcionOpcional = null;
            this.ewtxtBancoNombre._EditMode = false;
            this.ewtxtBancoNombre._ErrorValidation = false;
            this.ewtxtBancoNombre._EsOpcionalConfigUser = false;
            this.ewtxtBancoNombre._NoMostrarTecladoTactil = false;
            this.ewtxtBancoNombre._PasswordChar = '\0';
            this.ewtxtBancoNombre._PermitirConfigUser = true;
            this.ewtxtBancoNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtBancoNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBancoNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBancoNombre._SoloNumeros = false;
            this.ewtxtBancoNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtBancoNombre._Tooltip = "";
            this.ewtxtBancoNombre._UsuarioPermiteConfigUser = false;
            this.ewtxtBancoNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBancoNombre.Location = new System.Drawing.Point(86, 4);
            this.ewtxtBancoNombre.Name = "ewtxtBancoNombre";
            this.ewtxtBancoNombre.Size = new System.Drawing.Size(362, 24);
            this.ewtxtBancoNombre.TabIndex = 7;
            // 
            // ewlblBanco
            // 
            this.ewlblBanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBanco.AutoSize = true;
            this.ewlblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBanco.Location = new System.Drawing.Point(14, 7);
            this.ewlblBanco.Name = "ewlblBanco";
            this.ewlblBanco.Size = new System.Drawing.Size(46, 17);
            this.ewlblBanco.TabIndex = 1;
            this.ewlblBanco.Text = "Banco:";
            //
            // panelDatosDireccion
            //
            this.panelDatosDireccion.Controls.Add(this.ewtxtBancoDireccion);
            this.panelDatosDireccion.Controls.Add(this.ewlblBancoDireccion);
            this.panelDatosDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelDatosDireccion.Location = new System.Drawing.Point(3, 76);
            this.panelDatosDireccion.Name = "panelDatosDireccion";
            this.panelDatosDireccion.Size = new System.Drawing.Size(697, 33);
            this.panelDatosDireccion.TabIndex = 3;
            this.panelDatosDireccion.Visible = false;
            // 
            // ewtxtBancoDireccion
            // 
            this.ewtxtBancoDireccion._CanChangeStyle = false;
            this.ewtxtBancoDireccion._DescripcionError = "";
            this.ewtxtBancoDireccion._DescripcionOpcional = null;
            this.ewtxtBancoDireccion._EditMode = false;
            this.ewtxtBancoDireccion._ErrorValidation = false;
            this.ewtxtBancoDireccion._EsOpcionalConfigUser = false;
            this.ewtxtBancoDireccion._NoMostrarTecladoTactil = false;
            this.ewtxtBancoDireccion._PasswordChar = '\0';
            this.ewtxtBancoDireccion._PermitirConfigUser = true;
            this.ewtxtBancoDireccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtBancoDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBancoDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBancoDireccion._SoloNumeros = false;
            this.ewtxtBancoDireccion._Tactil_Teclat_Numeric = false;
            this.ewtxtBancoDireccion._Tooltip = "";
            this.ewtxtBancoDireccion._UsuarioPermiteConfigUser = false;
            this.ewtxtBancoDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBancoDireccion.Location = new System.Drawing.Point(86, 4);
            this.ewtxtBancoDireccion.Name = "ewtxtBancoDireccion";
            this.ewtxtBancoDireccion.Size = new System.Drawing.Size(362, 24);
            this.ewtxtBancoDireccion.TabIndex = 7;
            // 
            // ewlblBancoDireccion
            // 
            this.ewlblBancoDireccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoDireccion.AutoSize = true;
            this.ewlblBancoDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoDireccion.Location = new System.Drawing.Point(14, 7);
            this.ewlblBancoDireccion.Name = "ewlblBancoDireccion";
            this.ewlblBancoDireccion.Size = new System.Drawing.Size(65, 17);
            this.ewlblBancoDireccion.TabIndex = 1;
            this.ewlblBancoDireccion.Text = "Dirección:";
            //
            // panelDatosPostal
            //
            this.panelDatosPostal.Controls.Add(this.ewlblBancoPoblacion);
            this.panelDatosPostal.Controls.Add(this.ewtxtBancoPoblacion);
            this.panelDatosPostal.Controls.Add(this.txtCodPosBanco);
            this.panelDatosPostal.Controls.Add(this.ewlblBancoCodPos);
            this.panelDatosPostal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelDatosPostal.Location = new System.Drawing.Point(3, 115);
            this.panelDatosPostal.Name = "panelDatosPostal";
            this.panelDatosPostal.Size = new System.Drawing.Size(697, 29);
            this.panelDatosPostal.TabIndex = 4;
            this.panelDatosPostal.Visible = false;
            // 
            // ewlblBancoPoblacion
            // 
            this.ewlblBancoPoblacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoPoblacion.AutoSize = true;
            this.ewlblBancoPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoPoblacion.Location = new System.Drawing.Point(248, 6);
            this.ewlblBancoPoblacion.Name = "ewlblBancoPoblacion";
            this.ewlblBancoPoblacion.Size = new System.Drawing.Size(68, 17);
            this.ewlblBancoPoblacion.TabIndex = 4;
            this.ewlblBancoPoblacion.Text = "Población:";
            // 
            // ewtxtBancoPoblacion
            // 
            this.ewtxtBancoPoblacion._CanChangeStyle = false;
            this.ewtxtBancoPoblacion._DescripcionError = "";
            this.ewtxtBancoPoblacion._DescripcionOpcional = null;
            this.ewtxtBancoPoblacion._EditMode = false;
            this.ewtxtBancoPoblacion._ErrorValidation = false;
            this.ewtxtBancoPoblacion._EsOpcionalConfigUser = false;
            this.ewtxtBancoPoblacion._NoMostrarTecladoTactil = false;
            this.ewtxtBancoPoblacion._PasswordChar = '\0';
            this.ewtxtBancoPoblacion._PermitirConfigUser = true;
            this.ewtxtBancoPoblacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtBancoPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBancoPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBancoPoblacion._SoloNumeros = false;
            this.ewtxtBancoPoblacion._Tactil_Teclat_Numeric = false;
            this.ewtxtBancoPoblacion._Tooltip = "";
            this.ewtxtBancoPoblacion._UsuarioPermiteConfigUser = false;
            this.ewtxtBancoPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBancoPoblacion.Location = new System.Drawing.Point(320, 2);
            this.ewtxtBancoPoblacion.Name = "ewtxtBancoPoblacion";
            this.ewtxtBancoPoblacion.Size = new System.Drawing.Size(128, 24);
            this.ewtxtBancoPoblacion.TabIndex = 5;
            // 
            // txtCodPosBanco
            // 
            this.txtCodPosBanco._Alto_Despleg_Combo = 106;
            this.txtCodPosBanco._Ancho_Despleg_Combo = 197;
            this.txtCodPosBanco._AnchoCombo = 0;
            this.txtCodPosBanco._Autoload_Mante_FirstValue = false;
            this.txtCodPosBanco._Browser_Campo_Predet = "poblacion";
            this.txtCodPosBanco._Browser_Campos = "codigo,linea,poblacion,provincia";
            this.txtCodPosBanco._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            this.txtCodPosBanco._Browser_Tabla = "codpos";
            this.txtCodPosBanco._Browser_Titulo = "Listado de códigos postales";
            this.txtCodPosBanco._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            this.txtCodPosBanco._CaracterAncho = ' ';
            this.txtCodPosBanco._Clave = "codigo";
            this.txtCodPosBanco._CodigosDiccionarioBrowser = false;
            this.txtCodPosBanco._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodPosBanco._ColumnasMultiLine")));
            this.txtCodPosBanco._Concepto = "poblacion";
            this.txtCodPosBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPosBanco._CrearManteSiCodigoNoExiste = true;
            this.txtCodPosBanco._Database = "gestion";
            this.txtCodPosBanco._DesactivarRespuestasAutomaticas = false;
            this.txtCodPosBanco._DescripcionError = "";
            this.txtCodPosBanco._DescripcionOpcional = null;
            this.txtCodPosBanco._EditMode = false;
            this.txtCodPosBanco._Esconder_Label = true;
            this.txtCodPosBanco._EsOpcionalConfigUser = false;
            this.txtCodPosBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPosBanco._Len = 5;
            this.txtCodPosBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPosBanco._ListaTodosCodigos")));
            this.txtCodPosBanco._Mante = "codpos";
            this.txtCodPosBanco._Mensaje_No_Existe = "El código postal no existe";
            this.txtCodPosBanco._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPosBanco._Mostrar_Mensaje = true;
            this.txtCodPosBanco._PermitirConfigUser = true;
            this.txtCodPosBanco._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPosBanco._Tabla = "codpos";
            this.txtCodPosBanco._TextBoxFixedWidth = 0;
            this.txtCodPosBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPosBanco._UsuarioPermiteConfigUser = false;
            this.txtCodPosBanco._Valor_Vacio = true;
            this.txtCodPosBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPosBanco.Location = new System.Drawing.Point(86, 3);
            this.txtCodPosBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPosBanco.Name = "txtCodPosBanco";
            this.txtCodPosBanco.Size = new System.Drawing.Size(129, 25);
            this.txtCodPosBanco.TabIndex = 2;
            // 
            // ewlblBancoCodPos
            // 
            this.ewlblBancoCodPos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoCodPos.AutoSize = true;
            this.ewlblBancoCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoCodPos.Location = new System.Drawing.Point(15, 6);
            this.ewlblBancoCodPos.Name = "ewlblBancoCodPos";
            this.ewlblBancoCodPos.Size = new System.Drawing.Size(61, 17);
            this.ewlblBancoCodPos.TabIndex = 1;
            this.ewlblBancoCodPos.Text = "C. Postal:";
            //
            // ewTabGeneralClasificacion
            //
            this.ewTabGeneralClasificacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabGeneralClasificacion.Controls.Add(this.ewtablelayoutpanel6);
            this.ewTabGeneralClasificacion.Location = new System.Drawing.Point(4, 25);
            this.ewTabGeneralClasificacion.Name = "ewTabGeneralClasificacion";
            this.ewTabGeneralClasificacion.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabGeneralClasificacion.Size = new System.Drawing.Size(615, 162);
            this.ewTabGeneralClasificacion.TabIndex = 3;
            this.ewTabGeneralClasificacion.Text = "Clasificación";
            // 
            // ewtablelayoutpanel6
            // 
            this.ewtablelayoutpanel6.ColumnCount = 1;
            this.ewtablelayoutpanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel6.Controls.Add(this.ewPanelTitulo7, 0, 0);
            this.ewtablelayoutpanel6.Controls.Add(this.ewpanel13, 0, 1);
            this.ewtablelayoutpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel6.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel6.Name = "ewtablelayoutpanel6";
            this.ewtablelayoutpanel6.RowCount = 2;
            this.ewtablelayoutpanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel6.Size = new System.Drawing.Size(609, 156);
            this.ewtablelayoutpanel6.TabIndex = 1;
            // 
            // ewPanelTitulo7._Panel
            // 
            this.ewPanelTitulo7._Panel.AllowDrop = true;
            this.ewPanelTitulo7._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo7._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo7._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo7._Panel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelTitulo7._Panel.Name = "_Panel";
            this.ewPanelTitulo7._Panel.Size = new System.Drawing.Size(609, 28);
            this.ewPanelTitulo7._Panel.TabIndex = 1;
            this.ewPanelTitulo7._Titulo = "Clasificación ";
            this.ewPanelTitulo7.AllowDrop = true;
            this.ewPanelTitulo7.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo7.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo7.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo7.Name = "ewPanelTitulo7";
            this.ewPanelTitulo7.Size = new System.Drawing.Size(609, 28);
            this.ewPanelTitulo7.TabIndex = 0;
            this.ewPanelTitulo7.TabStop = false;
            // 
            // ewpanel13
            // 
            this.ewpanel13.Controls.Add(this.txtConceptoIRPF);
            this.ewpanel13.Controls.Add(this.lblConceptoIRPF);
            this.ewpanel13.Controls.Add(this.ewpanelCliContado);
            this.ewpanel13.Controls.Add(this.lblConcepto);
            this.ewpanel13.Controls.Add(this.txtConcepto);
            this.ewpanel13.Controls.Add(this.ewComboClasificacion);
            this.ewpanel13.Controls.Add(this.lblTipoClienteProveedor);
            this.ewpanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel13.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel13.Location = new System.Drawing.Point(0, 28);
            this.ewpanel13.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel13.Name = "ewpanel13";
            this.ewpanel13.Size = new System.Drawing.Size(609, 128);
            this.ewpanel13.TabIndex = 1;
            // 
            // txtConceptoIRPF
            // 
            this.txtConceptoIRPF._Alto_Despleg_Combo = 106;
            this.txtConceptoIRPF._Ancho_Despleg_Combo = 197;
            this.txtConceptoIRPF._AnchoCombo = 0;
            this.txtConceptoIRPF._Autoload_Mante_FirstValue = false;
            this.txtConceptoIRPF._CaracterAncho = ' ';
            this.txtConceptoIRPF._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtConceptoIRPF._ColumnasMultiLine")));
            this.txtConceptoIRPF._ConceptoEOS = "";
            this.txtConceptoIRPF._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConceptoIRPF._CrearManteSiCodigoNoExiste = true;
            this.txtConceptoIRPF._DesactivarRespuestasAutomaticas = false;
            this.txtConceptoIRPF._DescripcionError = "";
            this.txtConceptoIRPF._DescripcionOpcional = null;
            this.txtConceptoIRPF._EditMode = false;
            this.txtConceptoIRPF._EsOpcionalConfigUser = false;
            this.txtConceptoIRPF._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConceptoIRPF._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtConceptoIRPF._ListaTodosCodigos")));
            this.txtConceptoIRPF._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConceptoIRPF._Mostrar_Mensaje = true;
            this.txtConceptoIRPF._PermitirConfigUser = true;
            this.txtConceptoIRPF._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConceptoIRPF._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConceptoIRPF._TipoConceptosIRPFMostrar = brinoria.txtbox.UserControls.txtConceptoIRPF.TipoConceptosIRPFMostrar.Todo;
            this.txtConceptoIRPF._UsuarioPermiteConfigUser = false;
            this.txtConceptoIRPF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConceptoIRPF.Location = new System.Drawing.Point(192, 93);
            this.txtConceptoIRPF.Margin = new System.Windows.Forms.Padding(2);
            this.txtConceptoIRPF.Name = "txtConceptoIRPF";
            this.txtConceptoIRPF.Size = new System.Drawing.Size(486, 25);
            this.txtConceptoIRPF.TabIndex = 5;
            // 
            // lblConceptoIRPF
            // 
            this.lblConceptoIRPF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConceptoIRPF.AutoSize = true;
            this.lblConceptoIRPF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblConceptoIRPF.Location = new System.Drawing.Point(27, 95);
            this.lblConceptoIRPF.Name = "lblConceptoIRPF";
            this.lblConceptoIRPF.Size = new System.Drawing.Size(155, 17);
            this.lblConceptoIRPF.TabIndex = 4;
            this.lblConceptoIRPF.Text = "Concepto libros IVA/IRPF:";
            // 
            // ewpanelCliContado
            // 
            this.ewpanelCliContado.AutoSize = true;
            this.ewpanelCliContado.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCliContado.Controls.Add(this.ewchContado);
            this.ewpanelCliContado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCliContado.Location = new System.Drawing.Point(20, 132);
            this.ewpanelCliContado.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelCliContado.Name = "ewpanelCliContado";
            this.ewpanelCliContado.Size = new System.Drawing.Size(272, 28);
            this.ewpanelCliContado.TabIndex = 12;
            this.ewpanelCliContado.Visible = false;
            // 
            // ewchContado
            // 
            this.ewchContado._DescripcionError = "";
            this.ewchContado._DescripcionOpcional = null;
            this.ewchContado._EditMode = false;
            this.ewchContado._EsOpcionalConfigUser = false;
            this.ewchContado._GuardarEnSettings = false;
            this.ewchContado._OpcionConfiguracion = "";
            this.ewchContado._PermitirConfigUser = true;
            this.ewchContado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchContado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchContado._UsuarioPermiteConfigUser = false;
            this.ewchContado.AutoSize = true;
            this.ewchContado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchContado.Location = new System.Drawing.Point(10, 4);
            this.ewchContado.Name = "ewchContado";
            this.ewchContado.Size = new System.Drawing.Size(259, 21);
            this.ewchContado.TabIndex = 0;
            this.ewchContado.Text = "Cliente de solicitud de datos al contado";
            this.ewchContado.UseVisualStyleBackColor = true;
            // 
            // lblConcepto
            // 
            this.lblConcepto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConcepto.AutoSize = true;
            this.lblConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblConcepto.Location = new System.Drawing.Point(25, 59);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.Size = new System.Drawing.Size(134, 17);
            this.lblConcepto.TabIndex = 2;
            this.lblConcepto.Text = "Concepto de ingreso:";
            // 
            // txtConcepto
            // 
            this.txtConcepto._Alto_Despleg_Combo = 106;
            this.txtConcepto._Ancho_Despleg_Combo = 197;
            this.txtConcepto._AnchoCombo = 0;
            this.txtConcepto._Autoload_Mante_FirstValue = false;
            this.txtConcepto._Browser_Titulo = "Listado de conceptos de gastos e ingresos";
            this.txtConcepto._CaracterAncho = ' ';
            this.txtConcepto._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtConcepto._ColumnasMultiLine")));
            this.txtConcepto._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConcepto._CrearManteSiCodigoNoExiste = true;
            this.txtConcepto._DesactivarRespuestasAutomaticas = false;
            this.txtConcepto._DescripcionError = "";
            this.txtConcepto._DescripcionOpcional = null;
            this.txtConcepto._EditMode = false;
            this.txtConcepto._EsOpcionalConfigUser = false;
            this.txtConcepto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtConcepto._ListaTodosCodigos")));
            this.txtConcepto._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConcepto._Mostrar_Mensaje = true;
            this.txtConcepto._PermitirConfigUser = true;
            this.txtConcepto._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConcepto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConcepto._TipoConceptosMostrar = brinoria.txtbox.UserControls.txtConceptoGastoIngreso.TipoConceptosMostrar.Todo;
            this.txtConcepto._UsuarioPermiteConfigUser = false;
            this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto.Location = new System.Drawing.Point(192, 56);
            this.txtConcepto.Margin = new System.Windows.Forms.Padding(2);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(484, 25);
            this.txtConcepto.TabIndex = 3;
            // 
            // ewComboClasificacion
            // 
            this.ewComboClasificacion._DescripcionError = "";
            this.ewComboClasificacion._DescripcionOpcional = null;
            this.ewComboClasificacion._EditMode = false;
            this.ewComboClasificacion._ErrorValidation = false;
            this.ewComboClasificacion._EsOpcionalConfigUser = false;
            this.ewComboClasificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboClasificacion._PermitirConfigUser = true;
            this.ewComboClasificacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboClasificacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboClasificacion._UsuarioPermiteConfigUser = false;
            this.ewComboClasificacion.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboClasificacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboClasificacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboClasificacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboClasificacion.FormattingEnabled = true;
            this.ewComboClasificacion.Location = new System.Drawing.Point(193, 18);
            this.ewComboClasificacion.Name = "ewComboClasificacion";
            this.ewComboClasificacion.Size = new System.Drawing.Size(216, 24);
            this.ewComboClasificacion.TabIndex = 1;
            this.ewComboClasificacion.SelectedIndexChanged += new System.EventHandler(this.EwComboClasificacion_SelectedIndexChanged);
            // 
            // lblTipoClienteProveedor
            // 
            this.lblTipoClienteProveedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoClienteProveedor.AutoSize = true;
            this.lblTipoClienteProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoClienteProveedor.Location = new System.Drawing.Point(25, 22);
            this.lblTipoClienteProveedor.Name = "lblTipoClienteProveedor";
            this.lblTipoClienteProveedor.Size = new System.Drawing.Size(38, 17);
            this.lblTipoClienteProveedor.TabIndex = 0;
            this.lblTipoClienteProveedor.Text = "Tipo ";
            //
            // ewTabGeneralVariacionExistencias
            //
            this.ewTabGeneralVariacionExistencias.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabGeneralVariacionExistencias.Controls.Add(this.ewtablelayoutpanel2);
            this.ewTabGeneralVariacionExistencias.Location = new System.Drawing.Point(4, 25);
            this.ewTabGeneralVariacionExistencias.Name = "ewTabGeneralVariacionExistencias";
            this.ewTabGeneralVariacionExistencias.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabGeneralVariacionExistencias.Size = new System.Drawing.Size(615, 162);
            this.ewTabGeneralVariacionExistencias.TabIndex = 0;
            this.ewTabGeneralVariacionExistencias.Text = "Variación existencias";
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo3, 0, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(609, 156);
            this.ewtablelayoutpanel2.TabIndex = 11;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewlabelCtaVaria);
            this.ewpanel2.Controls.Add(this.txtCuentaVaria);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 28);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(609, 128);
            this.ewpanel2.TabIndex = 11;
            // 
            // ewPanelTitulo3._Panel
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(609, 28);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Cta. variación";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo3.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new System.Drawing.Size(609, 28);
            this.ewPanelTitulo3.TabIndex = 0;
            this.ewPanelTitulo3.TabStop = false;
            //
            // tpCondiciones
            //
            this.tpCondiciones.BackColor = System.Drawing.SystemColors.Control;
            this.tpCondiciones.Controls.Add(this.ewTabCondiciones);
            this.tpCondiciones.Location = new System.Drawing.Point(4, 28);
            this.tpCondiciones.Name = "tpCondiciones";
            this.tpCondiciones.Size = new System.Drawing.Size(629, 197);
            this.tpCondiciones.TabIndex = 4;
            this.tpCondiciones.Text = "Condiciones pago";
            //
            // ewTabCondiciones
            //
            this.ewTabCondiciones._NavegacionTeclasEspeciales = false;
            this.ewTabCondiciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabCondiciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabCondiciones.Controls.Add(this.ewTabCondicionesFacturacion);
            this.ewTabCondiciones.Controls.Add(this.ewTabCondicionesFormasPago);
            this.ewTabCondiciones.Controls.Add(this.ewTabCondicionesCaracteristicas);
            this.ewTabCondiciones.Controls.Add(this.ewTabCondicionesOrdenante);
            this.ewTabCondiciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabCondiciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabCondiciones.Location = new System.Drawing.Point(0, 0);
            this.ewTabCondiciones.Name = "ewTabCondiciones";
            this.ewTabCondiciones.SelectedIndex = 0;
            this.ewTabCondiciones.Size = new System.Drawing.Size(629, 197);
            this.ewTabCondiciones.TabIndex = 0;
            this.ewTabCondiciones.TabStop = false;
            //
            // ewTabCondicionesFacturacion
            //
            this.ewTabCondicionesFacturacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabCondicionesFacturacion.Controls.Add(this.ewtablelayoutpanel7);
            this.ewTabCondicionesFacturacion.Location = new System.Drawing.Point(4, 25);
            this.ewTabCondicionesFacturacion.Name = "ewTabCondicionesFacturacion";
            this.ewTabCondicionesFacturacion.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabCondicionesFacturacion.Size = new System.Drawing.Size(621, 168);
            this.ewTabCondicionesFacturacion.TabIndex = 0;
            this.ewTabCondicionesFacturacion.Text = "Facturación";
            // 
            // ewtablelayoutpanel7
            // 
            this.ewtablelayoutpanel7.ColumnCount = 1;
            this.ewtablelayoutpanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel7.Controls.Add(this.ewpanel14, 0, 0);
            this.ewtablelayoutpanel7.Controls.Add(this.ewPanelTitulo9, 0, 1);
            this.ewtablelayoutpanel7.Controls.Add(this.ewpanel15, 0, 2);
            this.ewtablelayoutpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel7.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel7.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel7.Name = "ewtablelayoutpanel7";
            this.ewtablelayoutpanel7.RowCount = 3;
            this.ewtablelayoutpanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.ewtablelayoutpanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52F));
            this.ewtablelayoutpanel7.Size = new System.Drawing.Size(615, 162);
            this.ewtablelayoutpanel7.TabIndex = 2;
            // 
            // ewpanel14
            // 
            this.ewpanel14.Controls.Add(this.ewtablelayoutpanel8);
            this.ewpanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel14.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel14.Location = new System.Drawing.Point(0, 0);
            this.ewpanel14.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel14.Name = "ewpanel14";
            this.ewpanel14.Size = new System.Drawing.Size(615, 53);
            this.ewpanel14.TabIndex = 1;
            // 
            // ewtablelayoutpanel8
            // 
            this.ewtablelayoutpanel8.ColumnCount = 1;
            this.ewtablelayoutpanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.ewtablelayoutpanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.ewtablelayoutpanel8.Controls.Add(this.ewtablelayoutpanel10, 0, 0);
            this.ewtablelayoutpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel8.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel8.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel8.Name = "ewtablelayoutpanel8";
            this.ewtablelayoutpanel8.RowCount = 1;
            this.ewtablelayoutpanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel8.Size = new System.Drawing.Size(615, 53);
            this.ewtablelayoutpanel8.TabIndex = 37;
            // 
            // ewtablelayoutpanel10
            // 
            this.ewtablelayoutpanel10.ColumnCount = 1;
            this.ewtablelayoutpanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel10.Controls.Add(this.ewPanelTitulo10, 0, 0);
            this.ewtablelayoutpanel10.Controls.Add(this.ewpanel16, 0, 1);
            this.ewtablelayoutpanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel10.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel10.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel10.Name = "ewtablelayoutpanel10";
            this.ewtablelayoutpanel10.RowCount = 2;
            this.ewtablelayoutpanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel10.Size = new System.Drawing.Size(609, 47);
            this.ewtablelayoutpanel10.TabIndex = 38;
            // 
            // ewPanelTitulo10._Panel
            // 
            this.ewPanelTitulo10._Panel.AllowDrop = true;
            this.ewPanelTitulo10._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo10._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo10._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo10._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo10._Panel.Name = "_Panel";
            this.ewPanelTitulo10._Panel.Size = new System.Drawing.Size(609, 28);
            this.ewPanelTitulo10._Panel.TabIndex = 1;
            this.ewPanelTitulo10._Titulo = "Características ";
            this.ewPanelTitulo10.AllowDrop = true;
            this.ewPanelTitulo10.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo10.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo10.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo10.Name = "ewPanelTitulo10";
            this.ewPanelTitulo10.Size = new System.Drawing.Size(609, 28);
            this.ewPanelTitulo10.TabIndex = 0;
            this.ewPanelTitulo10.TabStop = false;
            // 
            // ewpanel16
            // 
            this.ewpanel16.Controls.Add(this.ewFlowLayoutPanel3);
            this.ewpanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel16.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel16.Location = new System.Drawing.Point(3, 31);
            this.ewpanel16.Name = "ewpanel16";
            this.ewpanel16.Size = new System.Drawing.Size(603, 13);
            this.ewpanel16.TabIndex = 0;
            // 
            // ewFlowLayoutPanel3
            // 
            this.ewFlowLayoutPanel3.Controls.Add(this.ewpanelContrapar);
            this.ewFlowLayoutPanel3.Controls.Add(this.ewpanelEmailFactura);
            this.ewFlowLayoutPanel3.Controls.Add(this.ewPanelDivisaClienteProv);
            this.ewFlowLayoutPanel3.Controls.Add(this.ewpanelCambio);
            this.ewFlowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel3.Name = "ewFlowLayoutPanel3";
            this.ewFlowLayoutPanel3.Size = new System.Drawing.Size(603, 13);
            this.ewFlowLayoutPanel3.TabIndex = 2;
            // 
            // ewpanelContrapar
            // 
            this.ewpanelContrapar.Controls.Add(this.txtContrapartida);
            this.ewpanelContrapar.Controls.Add(this.ewlblContrapartida);
            this.ewpanelContrapar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContrapar.Location = new System.Drawing.Point(0, 0);
            this.ewpanelContrapar.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelContrapar.Name = "ewpanelContrapar";
            this.ewpanelContrapar.Size = new System.Drawing.Size(801, 40);
            this.ewpanelContrapar.TabIndex = 0;
            // 
            // txtContrapartida
            // 
            this.txtContrapartida._Alto_Despleg_Combo = 106;
            this.txtContrapartida._Ancho_Despleg_Combo = 197;
            this.txtContrapartida._AnchoCombo = 0;
            this.txtContrapartida._Autoload_Mante_FirstValue = false;
            this.txtContrapartida._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtContrapartida._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtContrapartida._CaracterAncho = ' ';
            this.txtContrapartida._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtContrapartida._ColumnasMultiLine")));
            this.txtContrapartida._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtContrapartida._CrearManteSiCodigoNoExiste = true;
            this.txtContrapartida._DesactivarRespuestasAutomaticas = false;
            this.txtContrapartida._DescripcionError = "";
            this.txtContrapartida._DescripcionOpcional = null;
            this.txtContrapartida._EditMode = false;
            this.txtContrapartida._EsOpcionalConfigUser = false;
            this.txtContrapartida._Expandir = true;
            this.txtContrapartida._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartida._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtContrapartida._ListaTodosCodigos")));
            this.txtContrapartida._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtContrapartida._Mostrar_Mensaje = true;
            this.txtContrapartida._MostrarCif = false;
            this.txtContrapartida._PermitirConfigUser = true;
            this.txtContrapartida._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtContrapartida._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtContrapartida._UsuarioPermiteConfigUser = false;
            this.txtContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartida.Location = new System.Drawing.Point(113, 8);
            this.txtContrapartida.Margin = new System.Windows.Forms.Padding(2);
            this.txtContrapartida.Name = "txtContrapartida";
            this.txtContrapartida.Size = new System.Drawing.Size(371, 25);
            this.txtContrapartida.TabIndex = 1;
            // 
            // ewlblContrapartida
            // 
            this.ewlblContrapartida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblContrapartida.AutoSize = true;
            this.ewlblContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblContrapartida.Location = new System.Drawing.Point(9, 12);
            this.ewlblContrapartida.Name = "ewlblContrapartida";
            this.ewlblContrapartida.Size = new System.Drawing.Size(92, 17);
            this.ewlblContrapartida.TabIndex = 0;
            this.ewlblContrapartida.Text = "Contrapartida:";
            // 
            // ewpanelEmailFactura
            // 
            this.ewpanelEmailFactura.Controls.Add(this.txtEmailF);
            this.ewpanelEmailFactura.Controls.Add(this.ewlblEmailF);
            this.ewpanelEmailFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEmailFactura.Location = new System.Drawing.Point(0, 43);
            this.ewpanelEmailFactura.Margin = new System.Windows.Forms.Padding(0, 3, 3, 2);
            this.ewpanelEmailFactura.Name = "ewpanelEmailFactura";
            this.ewpanelEmailFactura.Size = new System.Drawing.Size(801, 29);
            this.ewpanelEmailFactura.TabIndex = 1;
            this.ewpanelEmailFactura.TabStop = true;
            // 
            // txtEmailF
            // 
            this.txtEmailF._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmailF._ForzarEnviarActivado = false;
            this.txtEmailF._MaxLength = 32767;
            this.txtEmailF._Web = "";
            this.txtEmailF.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtEmailF.Location = new System.Drawing.Point(113, 2);
            this.txtEmailF.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtEmailF.Name = "txtEmailF";
            this.txtEmailF.Size = new System.Drawing.Size(516, 25);
            this.txtEmailF.TabIndex = 1;
            // 
            // ewlblEmailF
            // 
            this.ewlblEmailF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEmailF.AutoSize = true;
            this.ewlblEmailF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEmailF.Location = new System.Drawing.Point(10, 5);
            this.ewlblEmailF.Name = "ewlblEmailF";
            this.ewlblEmailF.Size = new System.Drawing.Size(72, 17);
            this.ewlblEmailF.TabIndex = 0;
            this.ewlblEmailF.Text = "Email Fact.:";
            // 
            // ewPanelDivisaClienteProv
            // 
            this.ewPanelDivisaClienteProv.Controls.Add(this.ewlblMoneda);
            this.ewPanelDivisaClienteProv.Controls.Add(this.cmbDivisa2);
            this.ewPanelDivisaClienteProv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelDivisaClienteProv.Location = new System.Drawing.Point(0, 74);
            this.ewPanelDivisaClienteProv.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDivisaClienteProv.Name = "ewPanelDivisaClienteProv";
            this.ewPanelDivisaClienteProv.Size = new System.Drawing.Size(801, 40);
            this.ewPanelDivisaClienteProv.TabIndex = 2;
            // 
            // ewlblMoneda
            // 
            this.ewlblMoneda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblMoneda.AutoSize = true;
            this.ewlblMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMoneda.Location = new System.Drawing.Point(9, 12);
            this.ewlblMoneda.Name = "ewlblMoneda";
            this.ewlblMoneda.Size = new System.Drawing.Size(45, 17);
            this.ewlblMoneda.TabIndex = 0;
            this.ewlblMoneda.Text = "Divisa:";
            // 
            // cmbDivisa2
            // 
            this.cmbDivisa2._Alto_Despleg_Combo = 106;
            this.cmbDivisa2._Ancho_Despleg_Combo = 302;
            this.cmbDivisa2._AnchoCombo = 0;
            this.cmbDivisa2._Autoload_Mante_FirstValue = false;
            this.cmbDivisa2._CaracterAncho = ' ';
            this.cmbDivisa2._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbDivisa2._ColumnasMultiLine")));
            this.cmbDivisa2._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa2._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisa2._DesactivarRespuestasAutomaticas = false;
            this.cmbDivisa2._DescripcionError = "";
            this.cmbDivisa2._DescripcionOpcional = null;
            this.cmbDivisa2._EditMode = false;
            this.cmbDivisa2._EsOpcionalConfigUser = false;
            this.cmbDivisa2._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa2._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa2._ListaTodosCodigos")));
            this.cmbDivisa2._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisa2._Mostrar_Info = true;
            this.cmbDivisa2._Mostrar_Mensaje = true;
            this.cmbDivisa2._PermitirConfigUser = true;
            this.cmbDivisa2._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisa2._Relleno = '0';
            this.cmbDivisa2._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.cmbDivisa2._UsuarioPermiteConfigUser = false;
            this.cmbDivisa2._Valor_Vacio = true;
            this.cmbDivisa2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa2.Location = new System.Drawing.Point(113, 8);
            this.cmbDivisa2.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa2.Name = "cmbDivisa2";
            this.cmbDivisa2.Size = new System.Drawing.Size(471, 25);
            this.cmbDivisa2.TabIndex = 1;
            this.cmbDivisa2._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.CmbDivisa2__Codigo_Cambiado);
            this.cmbDivisa2._Codigo_Cambiado_Before += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(this.CmbDivisa2__Codigo_Cambiado_Before);
            this.cmbDivisa2._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.CmbDivisa2__Codigo_Cambiado_Before_Extended);
            // 
            // ewpanelCambio
            // 
            this.ewpanelCambio.Controls.Add(this.ewlabel1);
            this.ewpanelCambio.Controls.Add(this.ewFechaLimiteCambio);
            this.ewpanelCambio.Controls.Add(this.ewlabel7);
            this.ewpanelCambio.Controls.Add(this.ewnuCambio);
            this.ewpanelCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCambio.Location = new System.Drawing.Point(0, 114);
            this.ewpanelCambio.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCambio.Name = "ewpanelCambio";
            this.ewpanelCambio.Size = new System.Drawing.Size(801, 40);
            this.ewpanelCambio.TabIndex = 5;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(379, 11);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(126, 17);
            this.ewlabel1.TabIndex = 30;
            this.ewlabel1.Text = "Fecha límite cambio:";
            // 
            // ewFechaLimiteCambio
            // 
            this.ewFechaLimiteCambio._ErrorValidation = false;
            this.ewFechaLimiteCambio._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaLimiteCambio._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaLimiteCambio._Intervalo_Ejercicio = false;
            this.ewFechaLimiteCambio.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaLimiteCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaLimiteCambio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaLimiteCambio.Location = new System.Drawing.Point(511, 7);
            this.ewFechaLimiteCambio.Name = "ewFechaLimiteCambio";
            this.ewFechaLimiteCambio.Size = new System.Drawing.Size(111, 24);
            this.ewFechaLimiteCambio.TabIndex = 2;
            this.ewFechaLimiteCambio.Validated += new System.EventHandler(this.EwFechaLimiteCambio_Validated);
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(9, 11);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(78, 17);
            this.ewlabel7.TabIndex = 0;
            this.ewlabel7.Text = "Cambio fijo:";
            // 
            // ewnuCambio
            // 
            this.ewnuCambio._DescripcionError = "";
            this.ewnuCambio._DescripcionOpcional = null;
            this.ewnuCambio._EditMode = false;
            this.ewnuCambio._ErrorValidation = false;
            this.ewnuCambio._EsOpcionalConfigUser = false;
            this.ewnuCambio._PermitirConfigUser = true;
            this.ewnuCambio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuCambio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuCambio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuCambio._ReadOnly = false;
            this.ewnuCambio._SelectOnEntry = true;
            this.ewnuCambio._Tooltip = "";
            this.ewnuCambio._UsuarioPermiteConfigUser = false;
            this.ewnuCambio.DecimalPlaces = 6;
            this.ewnuCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuCambio.Location = new System.Drawing.Point(113, 7);
            this.ewnuCambio.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.ewnuCambio.Name = "ewnuCambio";
            this.ewnuCambio.Size = new System.Drawing.Size(130, 24);
            this.ewnuCambio.TabIndex = 1;
            this.ewnuCambio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuCambio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewnuCambio.ValueChanged += new System.EventHandler(this.EwnuCambio_ValueChanged);
            //
            // ewPanelTitulo9
            //
            this.ewPanelTitulo9._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo9._Panel.Name = "_Panel";
            this.ewPanelTitulo9._Panel.Size = new System.Drawing.Size(200, 65535);
            this.ewPanelTitulo9._Panel.TabIndex = 1;
            this.ewPanelTitulo9._Titulo = "IVA";
            this.ewPanelTitulo9.AllowDrop = true;
            this.ewPanelTitulo9.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo9.Location = new System.Drawing.Point(0, 53);
            this.ewPanelTitulo9.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo9.Name = "ewPanelTitulo9";
            this.ewPanelTitulo9.Size = new System.Drawing.Size(615, 28);
            this.ewPanelTitulo9.TabIndex = 0;
            this.ewPanelTitulo9.TabStop = false;
            // 
            // ewpanel15
            // 
            this.ewpanel15.Controls.Add(this.ewFlowLayoutPanelFacturacionIVA);
            this.ewpanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel15.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel15.Location = new System.Drawing.Point(0, 81);
            this.ewpanel15.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel15.Name = "ewpanel15";
            this.ewpanel15.Size = new System.Drawing.Size(615, 81);
            this.ewpanel15.TabIndex = 37;
            // 
            // ewFlowLayoutPanelFacturacionIVA
            // 
            this.ewFlowLayoutPanelFacturacionIVA.Controls.Add(this.ewpanelTipoIVA);
            this.ewFlowLayoutPanelFacturacionIVA.Controls.Add(this.ewpanelRetFiscal);
            this.ewFlowLayoutPanelFacturacionIVA.Controls.Add(this.ewpanelRetNofiscal);
            this.ewFlowLayoutPanelFacturacionIVA.Controls.Add(this.ewpanelRetencionTrabajador);
            this.ewFlowLayoutPanelFacturacionIVA.Controls.Add(this.ewpanelRecc);
            this.ewFlowLayoutPanelFacturacionIVA.Location = new System.Drawing.Point(10, 10);
            this.ewFlowLayoutPanelFacturacionIVA.Name = "ewFlowLayoutPanelFacturacionIVA";
            this.ewFlowLayoutPanelFacturacionIVA.Size = new System.Drawing.Size(887, 183);
            this.ewFlowLayoutPanelFacturacionIVA.TabIndex = 0;
            // 
            // ewpanelTipoIVA
            // 
            this.ewpanelTipoIVA.Controls.Add(this.ewFlowPanelTipoIva);
            this.ewpanelTipoIVA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTipoIVA.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTipoIVA.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipoIVA.Name = "ewpanelTipoIVA";
            this.ewpanelTipoIVA.Size = new System.Drawing.Size(884, 40);
            this.ewpanelTipoIVA.TabIndex = 0;
            // 
            // ewFlowPanelTipoIva
            // 
            this.ewFlowPanelTipoIva.AutoSize = true;
            this.ewFlowPanelTipoIva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTipoIva.Controls.Add(this.ewlblTipoIva);
            this.ewFlowPanelTipoIva.Controls.Add(this.txtTipoIva);
            this.ewFlowPanelTipoIva.Location = new System.Drawing.Point(7, 6);
            this.ewFlowPanelTipoIva.Name = "ewFlowPanelTipoIva";
            this.ewFlowPanelTipoIva.Size = new System.Drawing.Size(329, 29);
            this.ewFlowPanelTipoIva.TabIndex = 6;
            // 
            // ewlblTipoIva
            // 
            this.ewlblTipoIva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoIva.AutoSize = true;
            this.ewlblTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoIva.Location = new System.Drawing.Point(0, 7);
            this.ewlblTipoIva.Margin = new System.Windows.Forms.Padding(0, 7, 3, 3);
            this.ewlblTipoIva.Name = "ewlblTipoIva";
            this.ewlblTipoIva.Size = new System.Drawing.Size(59, 17);
            this.ewlblTipoIva.TabIndex = 0;
            this.ewlblTipoIva.Text = "Tipo IVA:";
            // 
            // txtTipoIva
            // 
            this.txtTipoIva._Alto_Despleg_Combo = 106;
            this.txtTipoIva._Ancho_Despleg_Combo = 197;
            this.txtTipoIva._AnchoCombo = 0;
            this.txtTipoIva._Autoload_Mante_FirstValue = false;
            this.txtTipoIva._CaracterAncho = ' ';
            this.txtTipoIva._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoIva._ColumnasMultiLine")));
            this.txtTipoIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIva._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIva._DesactivarRespuestasAutomaticas = false;
            this.txtTipoIva._DescripcionError = "";
            this.txtTipoIva._DescripcionOpcional = null;
            this.txtTipoIva._EditMode = false;
            this.txtTipoIva._EsOpcionalConfigUser = false;
            this.txtTipoIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIva._ListaTodosCodigos")));
            this.txtTipoIva._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIva._Mostrar_Mensaje = true;
            this.txtTipoIva._MostrarBotonesAdicionales = true;
            this.txtTipoIva._PermitirConfigUser = true;
            this.txtTipoIva._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIva._TooltipParaTextBox = null;
            this.txtTipoIva._UsuarioPermiteConfigUser = false;
            this.txtTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIva.Location = new System.Drawing.Point(64, 2);
            this.txtTipoIva.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoIva.Name = "txtTipoIva";
            this.txtTipoIva.Size = new System.Drawing.Size(263, 25);
            this.txtTipoIva.TabIndex = 1;
            this.txtTipoIva._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtTipoIva__Codigo_Cambiado);
            // 
            // ewpanelRetFiscal
            // 
            this.ewpanelRetFiscal.Controls.Add(this.ewchRetencionFiscal);
            this.ewpanelRetFiscal.Controls.Add(this.ewcomboRetFiscalBaseFactura);
            this.ewpanelRetFiscal.Controls.Add(this.ewlblTipoRetFiscal);
            this.ewpanelRetFiscal.Controls.Add(this.txtTipoRetFiscal);
            this.ewpanelRetFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRetFiscal.Location = new System.Drawing.Point(0, 40);
            this.ewpanelRetFiscal.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRetFiscal.Name = "ewpanelRetFiscal";
            this.ewpanelRetFiscal.Size = new System.Drawing.Size(884, 38);
            this.ewpanelRetFiscal.TabIndex = 1;
            // 
            // ewchRetencionFiscal
            // 
            this.ewchRetencionFiscal._DescripcionError = "";
            this.ewchRetencionFiscal._DescripcionOpcional = null;
            this.ewchRetencionFiscal._EditMode = false;
        }
	}
}
