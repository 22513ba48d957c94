/*
 * Lays out the form: supplier and invoice header, transit and DUA tabs with grids and totals, and
 * posting and navigation buttons wired to handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Script.Serialization;

namespace brinoria.docscompra.Forms
{
    public partial class frmTransitoDUA : brinoria.formul.FormBaseDocumento
    {

        #region Windows Form Designer generated code
        /// <summary>
        /// Container layout is suspended before properties are set and resumed at the end, so
        /// layout runs once on the final settings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransitoDUA));
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
            this.ewlabelProveedor = new brinoria.objetos.ewlabel();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ewPanelTituloDatosTransito = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mantegridTransitario = new brinoria.objetos.UserControls.Mantegrid();
            this.txtContrapartida = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewtextboxNumFacTransitario = new brinoria.objetos.ewtextbox();
            this.ewtextboxTotalTransitario = new brinoria.objetos.ewtextbox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ewPanelTituloDatosDua = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mantegridDUA = new brinoria.objetos.UserControls.Mantegrid();
            this.ewcheckboxExenta = new brinoria.objetos.ewcheckbox();
            this.ewtextboxNumeroDUA = new brinoria.objetos.ewtextbox();
            this.ewtextboxTotalDUA = new brinoria.objetos.ewtextbox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.txtCuenta = new brinoria.txtbox.UserControls.txtProveed();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewSelloContabilizada1 = new brinoria.objetos.UserControls.ewSelloContabilizada();
            this.ewtextboxTotalTransitarioCap = new brinoria.objetos.ewtextbox();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewtextboxTotalDUACap = new brinoria.objetos.ewtextbox();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.btContabilizar = new brinoria.objetos.ewbutton();
            this.btNavegarAsientoTrnasitario = new brinoria.botones.btVerAsiento();
            this.btNavegarAsientoDUA = new brinoria.botones.btVerAsiento();
            this.txtProveedor = new brinoria.txtbox.UserControls.txtProveed();
            this.btNavegarFactura1 = new brinoria.botones.Clases.btNavegarFactura();
            this.ewchProrrataAplicar = new brinoria.objetos.ewcheckbox();
            this.ewchProrrataOperNoDeduc = new brinoria.objetos.ewcheckbox();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewPanelTituloDatosTransito._Panel.SuspendLayout();
            this.ewPanelTituloDatosTransito.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.ewPanelTituloDatosDua._Panel.SuspendLayout();
            this.ewPanelTituloDatosDua.SuspendLayout();
            this.SuspendLayout();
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
            this.btBorrar.Click += new System.EventHandler(this.btBorrar_Click);
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir.FlatAppearance.BorderSize = 0;
            this.btImprimir.Location = new System.Drawing.Point(570, 2);
            this.btImprimir.Visible = false;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(994, 85);
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(996, 87);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.ewtextboxTotalDUACap);
            this.ewPanelContenido.Controls.Add(this.ewlabel10);
            this.ewPanelContenido.Controls.Add(this.ewtextboxTotalTransitarioCap);
            this.ewPanelContenido.Controls.Add(this.ewlabel9);
            this.ewPanelContenido.Controls.Add(this.ewlabelNumero);
            this.ewPanelContenido.Controls.Add(this.ewtextboxNumero);
            this.ewPanelContenido.Controls.Add(this.ewlabelProveedor);
            this.ewPanelContenido.Controls.Add(this.txtProveedor);
            this.ewPanelContenido.Size = new System.Drawing.Size(994, 85);
            this.ewPanelContenido.TabIndex = 0;
            this.ewPanelContenido.Controls.SetChildIndex(this.txtProveedor, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelProveedor, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel9, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxTotalTransitarioCap, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel10, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxTotalDUACap, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            // 
            // lbEnUso
            // 
            this.lbEnUso.Location = new System.Drawing.Point(865, 9);
            this.lbEnUso.Size = new System.Drawing.Size(117, 27);
            this.lbEnUso.TabIndex = 8;
            // 
            // txtFecha
            // 
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecha.Location = new System.Drawing.Point(750, 6);
            this.txtFecha.TabIndex = 10;
            this.txtFecha.Visible = false;
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point(700, 9);
            this.ewlabelFecha.TabIndex = 9;
            this.ewlabelFecha.Visible = false;
            // 
            // mantegridLinies
            // 
            this.mantegridLinies.Location = new System.Drawing.Point(802, -1);
            this.mantegridLinies.Size = new System.Drawing.Size(187, 54);
            this.mantegridLinies.Visible = false;
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLineas.Location = new System.Drawing.Point(8, 183);
            this.ewpanelLineas.Size = new System.Drawing.Size(996, 434);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Controls.Add(this.ewchProrrataOperNoDeduc);
            this.ewpanelLineasInterior.Controls.Add(this.ewchProrrataAplicar);
            this.ewpanelLineasInterior.Controls.Add(this.ewtabcontrol1);
            this.ewpanelLineasInterior.Controls.Add(this.txtCuenta);
            this.ewpanelLineasInterior.Controls.Add(this.ewlabel1);
            this.ewpanelLineasInterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(994, 433);
            this.ewpanelLineasInterior.TabIndex = 0;
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewlabel1, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.mantegridLinies, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.txtCuenta, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewtabcontrol1, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewchProrrataAplicar, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewchProrrataOperNoDeduc, 0);
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.btNavegarFactura1);
            this.ewpanelCabecera.Controls.Add(this.btNavegarAsientoDUA);
            this.ewpanelCabecera.Controls.Add(this.btNavegarAsientoTrnasitario);
            this.ewpanelCabecera.Controls.Add(this.btContabilizar);
            this.ewpanelCabecera.Controls.Add(this.btOpciones);
            this.ewpanelCabecera.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewpanelCabecera.Location = new System.Drawing.Point(11, 8);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNuevo, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btBorrar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btImprimir, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btOpciones, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btContabilizar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNavegarAsientoTrnasitario, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNavegarAsientoDUA, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNavegarFactura1, 0);
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(9, 49);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size(53, 17);
            this.ewlabelNumero.TabIndex = 6;
            this.ewlabelNumero.Text = "Factura:";
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._CanChangeStyle = false;
            this.ewtextboxNumero._ErrorValidation = false;
            this.ewtextboxNumero._NoMostrarTecladoTactil = false;
            this.ewtextboxNumero._PasswordChar = '\0';
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNumero._SoloNumeros = false;
            this.ewtextboxNumero._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumero._Tooltip = "";
            this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumero.Location = new System.Drawing.Point(125, 46);
            this.ewtextboxNumero.MaxLength = 0;
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.Size = new System.Drawing.Size(100, 24);
            this.ewtextboxNumero.TabIndex = 7;
            this.ewtextboxNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextboxNumero.Enter += new System.EventHandler(this.ewtextboxNumero_Enter);
            // 
            // ewlabelProveedor
            // 
            this.ewlabelProveedor.AutoSize = true;
            this.ewlabelProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelProveedor.Location = new System.Drawing.Point(9, 19);
            this.ewlabelProveedor.Name = "ewlabelProveedor";
            this.ewlabelProveedor.Size = new System.Drawing.Size(72, 17);
            this.ewlabelProveedor.TabIndex = 4;
            this.ewlabelProveedor.Text = "Proveedor:";
            // 
            // btOpciones
            // 
            this.btOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btOpciones._Tooltip = "";
            this.btOpciones.BackColor = System.Drawing.Color.White;
            this.btOpciones.FlatAppearance.BorderSize = 0;
            this.btOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOpciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btOpciones.Image = ((System.Drawing.Image)(resources.GetObject("btOpciones.Image")));
            this.btOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btOpciones.Location = new System.Drawing.Point(643, 2);
            this.btOpciones.Name = "btOpciones";
            this.btOpciones.Size = new System.Drawing.Size(70, 55);
            this.btOpciones.TabIndex = 4;
            this.btOpciones.Text = "Opciones";
            this.btOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btOpciones.UseVisualStyleBackColor = true;
            this.btOpciones.Visible = false;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrol1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Controls.Add(this.tabPage2);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(3, 38);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(989, 392);
            this.ewtabcontrol1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.ewPanelTituloDatosTransito);
            this.tabPage1.Controls.Add(this.txtContrapartida);
            this.tabPage1.Controls.Add(this.ewtextboxNumFacTransitario);
            this.tabPage1.Controls.Add(this.ewtextboxTotalTransitario);
            this.tabPage1.Controls.Add(this.ewlabel5);
            this.tabPage1.Controls.Add(this.ewlabel3);
            this.tabPage1.Controls.Add(this.ewlabel2);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(981, 363);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Datos transitario";
            // 
            // ewPanelTituloDatosTransito
            // 
            this.ewPanelTituloDatosTransito._Panel.AllowDrop = true;
            this.ewPanelTituloDatosTransito._Panel.Controls.Add(this.mantegridTransitario);
            this.ewPanelTituloDatosTransito._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosTransito._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosTransito._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosTransito._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDatosTransito._Panel.Name = "_Panel";
            this.ewPanelTituloDatosTransito._Panel.Size = new System.Drawing.Size(968, 251);
            this.ewPanelTituloDatosTransito._Panel.TabIndex = 1;
            this.ewPanelTituloDatosTransito._Titulo = "Datos IGIC";
            this.ewPanelTituloDatosTransito.AllowDrop = true;
            this.ewPanelTituloDatosTransito.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosTransito.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloDatosTransito.Location = new System.Drawing.Point(7, 77);
            this.ewPanelTituloDatosTransito.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosTransito.Name = "ewPanelTituloDatosTransito";
            this.ewPanelTituloDatosTransito.Size = new System.Drawing.Size(968, 251);
            this.ewPanelTituloDatosTransito.TabIndex = 10;
            // 
            // mantegridTransitario
            // 
            this.mantegridTransitario._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridTransitario._Anadir_Text = "Añadir";
            this.mantegridTransitario._Anadir_Tooltip = "";
            this.mantegridTransitario._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridTransitario._Borrar_Text = "Borrar";
            this.mantegridTransitario._Borrar_Tooltip = "";
            this.mantegridTransitario._CurrentCel = null;
            this.mantegridTransitario._Insertar_Text = "Insertar";
            this.mantegridTransitario._Insertar_Tooltip = "";
            this.mantegridTransitario._InsertarConIntro = true;
            this.mantegridTransitario._ManteTRel = null;
            this.mantegridTransitario._MostrarBrowMante = false;
            this.mantegridTransitario._ReadOnly = false;
            this.mantegridTransitario._RecuadroVisible = true;
            this.mantegridTransitario._Tactil = false;
            this.mantegridTransitario._Texto_Borrar_Registro = "";
            this.mantegridTransitario.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegridTransitario.Location = new System.Drawing.Point(0, 35);
            this.mantegridTransitario.Name = "mantegridTransitario";
            this.mantegridTransitario.Size = new System.Drawing.Size(968, 234);
            this.mantegridTransitario.TabIndex = 5;
            // 
            // txtContrapartida
            // 
            this.txtContrapartida._Alto_Despleg_Combo = 106;
            this.txtContrapartida._Ancho_Despleg_Combo = 197;
            this.txtContrapartida._AnchoCombo = 0;
            this.txtContrapartida._Autoload_Mante_FirstValue = false;
            this.txtContrapartida._CaracterAncho = ' ';
            this.txtContrapartida._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtContrapartida._CrearManteSiCodigoNoExiste = true;
            this.txtContrapartida._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartida._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtContrapartida._ListaTodosCodigos")));
            this.txtContrapartida._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtContrapartida._Mostrar_Mensaje = true;
            this.txtContrapartida._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtContrapartida._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartida.Location = new System.Drawing.Point(140, 14);
            this.txtContrapartida.Margin = new System.Windows.Forms.Padding(2);
            this.txtContrapartida.Name = "txtContrapartida";
            this.txtContrapartida.Size = new System.Drawing.Size(364, 25);
            this.txtContrapartida.TabIndex = 1;
            // 
            // ewtextboxNumFacTransitario
            // 
            this.ewtextboxNumFacTransitario._CanChangeStyle = false;
            this.ewtextboxNumFacTransitario._ErrorValidation = false;
            this.ewtextboxNumFacTransitario._NoMostrarTecladoTactil = false;
            this.ewtextboxNumFacTransitario._PasswordChar = '\0';
            this.ewtextboxNumFacTransitario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumFacTransitario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNumFacTransitario._SoloNumeros = false;
            this.ewtextboxNumFacTransitario._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumFacTransitario._Tooltip = "";
            this.ewtextboxNumFacTransitario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumFacTransitario.Location = new System.Drawing.Point(140, 44);
            this.ewtextboxNumFacTransitario.MaxLength = 0;
            this.ewtextboxNumFacTransitario.Name = "ewtextboxNumFacTransitario";
            this.ewtextboxNumFacTransitario.Size = new System.Drawing.Size(196, 24);
            this.ewtextboxNumFacTransitario.TabIndex = 3;
            this.ewtextboxNumFacTransitario.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextboxNumFacTransitario.Enter += new System.EventHandler(this.ewtextboxNumFacTransitario_Enter);
            this.ewtextboxNumFacTransitario.Leave += new System.EventHandler(this.ewtextboxNumFacTransitario_Leave);
            // 
            // ewtextboxTotalTransitario
            // 
            this.ewtextboxTotalTransitario._CanChangeStyle = false;
            this.ewtextboxTotalTransitario._ErrorValidation = false;
            this.ewtextboxTotalTransitario._NoMostrarTecladoTactil = false;
            this.ewtextboxTotalTransitario._PasswordChar = '\0';
            this.ewtextboxTotalTransitario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTotalTransitario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxTotalTransitario._SoloNumeros = true;
            this.ewtextboxTotalTransitario._Tactil_Teclat_Numeric = false;
            this.ewtextboxTotalTransitario._Tooltip = "";
            this.ewtextboxTotalTransitario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxTotalTransitario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxTotalTransitario.Location = new System.Drawing.Point(858, 333);
            this.ewtextboxTotalTransitario.Name = "ewtextboxTotalTransitario";
            this.ewtextboxTotalTransitario.ReadOnly = true;
            this.ewtextboxTotalTransitario.Size = new System.Drawing.Size(117, 24);
            this.ewtextboxTotalTransitario.TabIndex = 9;
            this.ewtextboxTotalTransitario.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel5
            // 
            this.ewlabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(699, 336);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(152, 17);
            this.ewlabel5.TabIndex = 8;
            this.ewlabel5.Text = "Total importe transitario:";
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(12, 47);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(122, 17);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Número de factura:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(12, 18);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(92, 17);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "Contrapartida:";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.ewPanelTituloDatosDua);
            this.tabPage2.Controls.Add(this.ewcheckboxExenta);
            this.tabPage2.Controls.Add(this.ewtextboxNumeroDUA);
            this.tabPage2.Controls.Add(this.ewtextboxTotalDUA);
            this.tabPage2.Controls.Add(this.ewlabel6);
            this.tabPage2.Controls.Add(this.ewlabel8);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(981, 363);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Datos DUA";
            // 
            // ewPanelTituloDatosDua
            // 
            this.ewPanelTituloDatosDua._Panel.AllowDrop = true;
            this.ewPanelTituloDatosDua._Panel.Controls.Add(this.mantegridDUA);
            this.ewPanelTituloDatosDua._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosDua._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosDua._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosDua._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDatosDua._Panel.Name = "_Panel";
            this.ewPanelTituloDatosDua._Panel.Size = new System.Drawing.Size(968, 251);
            this.ewPanelTituloDatosDua._Panel.TabIndex = 1;
            this.ewPanelTituloDatosDua._Titulo = "Datos IGIC DUA";
            this.ewPanelTituloDatosDua.AllowDrop = true;
            this.ewPanelTituloDatosDua.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosDua.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloDatosDua.Location = new System.Drawing.Point(7, 77);
            this.ewPanelTituloDatosDua.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosDua.Name = "ewPanelTituloDatosDua";
            this.ewPanelTituloDatosDua.Size = new System.Drawing.Size(968, 251);
            this.ewPanelTituloDatosDua.TabIndex = 11;
            // 
            // mantegridDUA
            // 
            this.mantegridDUA._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridDUA._Anadir_Text = "Añadir";
            this.mantegridDUA._Anadir_Tooltip = "";
            this.mantegridDUA._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridDUA._Borrar_Text = "Borrar";
            this.mantegridDUA._Borrar_Tooltip = "";
            this.mantegridDUA._CurrentCel = null;
            this.mantegridDUA._Insertar_Text = "Insertar";
            this.mantegridDUA._Insertar_Tooltip = "";
            this.mantegridDUA._InsertarConIntro = true;
            this.mantegridDUA._ManteTRel = null;
            this.mantegridDUA._MostrarBrowMante = false;
            this.mantegridDUA._ReadOnly = false;
            this.mantegridDUA._RecuadroVisible = true;
            this.mantegridDUA._Tactil = false;
            this.mantegridDUA._Texto_Borrar_Registro = "";
            this.mantegridDUA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegridDUA.Location = new System.Drawing.Point(0, 35);
            this.mantegridDUA.Name = "mantegridDUA";
            this.mantegridDUA.Size = new System.Drawing.Size(968, 234);
            this.mantegridDUA.TabIndex = 4;
            // 
            // ewcheckboxExenta
            // 
            this.ewcheckboxExenta._GuardarEnSettings = false;
            this.ewcheckboxExenta._OpcionConfiguracion = "";
            this.ewcheckboxExenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxExenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxExenta.AutoSize = true;
            this.ewcheckboxExenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxExenta.Location = new System.Drawing.Point(15, 46);
            this.ewcheckboxExenta.Name = "ewcheckboxExenta";
            this.ewcheckboxExenta.Size = new System.Drawing.Size(187, 21);
            this.ewcheckboxExenta.TabIndex = 2;
            this.ewcheckboxExenta.Text = "Exenta por art.25 Ley 19/94";
            this.ewcheckboxExenta.UseVisualStyleBackColor = true;
            this.ewcheckboxExenta.CheckedChanged += new System.EventHandler(this.ewcheckboxExenta_CheckedChanged);
            // 
            // ewtextboxNumeroDUA
            // 
            this.ewtextboxNumeroDUA._CanChangeStyle = false;
            this.ewtextboxNumeroDUA._ErrorValidation = false;
            this.ewtextboxNumeroDUA._NoMostrarTecladoTactil = false;
            this.ewtextboxNumeroDUA._PasswordChar = '\0';
            this.ewtextboxNumeroDUA._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumeroDUA._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNumeroDUA._SoloNumeros = false;
            this.ewtextboxNumeroDUA._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumeroDUA._Tooltip = "";
            this.ewtextboxNumeroDUA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumeroDUA.Location = new System.Drawing.Point(126, 14);
            this.ewtextboxNumeroDUA.MaxLength = 0;
            this.ewtextboxNumeroDUA.Name = "ewtextboxNumeroDUA";
            this.ewtextboxNumeroDUA.Size = new System.Drawing.Size(196, 24);
            this.ewtextboxNumeroDUA.TabIndex = 1;
            this.ewtextboxNumeroDUA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextboxNumeroDUA.Enter += new System.EventHandler(this.ewtextboxNumeroDUA_Enter);
            this.ewtextboxNumeroDUA.Leave += new System.EventHandler(this.ewtextboxNumeroDUA_Leave);
            // 
            // ewtextboxTotalDUA
            // 
            this.ewtextboxTotalDUA._CanChangeStyle = false;
            this.ewtextboxTotalDUA._ErrorValidation = false;
            this.ewtextboxTotalDUA._NoMostrarTecladoTactil = false;
            this.ewtextboxTotalDUA._PasswordChar = '\0';
            this.ewtextboxTotalDUA._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTotalDUA._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxTotalDUA._SoloNumeros = false;
            this.ewtextboxTotalDUA._Tactil_Teclat_Numeric = false;
            this.ewtextboxTotalDUA._Tooltip = "";
            this.ewtextboxTotalDUA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxTotalDUA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxTotalDUA.Location = new System.Drawing.Point(858, 333);
            this.ewtextboxTotalDUA.Name = "ewtextboxTotalDUA";
            this.ewtextboxTotalDUA.ReadOnly = true;
            this.ewtextboxTotalDUA.Size = new System.Drawing.Size(117, 24);
            this.ewtextboxTotalDUA.TabIndex = 5;
            this.ewtextboxTotalDUA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel6
            // 
            this.ewlabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(732, 336);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(119, 17);
            this.ewlabel6.TabIndex = 4;
            this.ewlabel6.Text = "Total importe DUA:";
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(12, 17);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(108, 17);
            this.ewlabel8.TabIndex = 0;
            this.ewlabel8.Text = "Número de DUA:";
            // 
            // txtCuenta
            // 
            this.txtCuenta._Alto_Despleg_Combo = 106;
            this.txtCuenta._Ancho_Despleg_Combo = 197;
            this.txtCuenta._AnchoCombo = 0;
            this.txtCuenta._Autoload_Mante_FirstValue = false;
            this.txtCuenta._CaracterAncho = ' ';
            this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta._CrearManteSiCodigoNoExiste = true;
            this.txtCuenta._Documento = null;
            this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
            this.txtCuenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuenta._Mostrar_Mensaje = true;
            this.txtCuenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(125, 7);
            this.txtCuenta.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(364, 25);
            this.txtCuenta.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(9, 11);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(114, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Cuenta transitario:";
            // 
            // ewSelloContabilizada1
            // 
            this.ewSelloContabilizada1._ColorMarcoSelloTexto = System.Drawing.Color.Transparent;
            this.ewSelloContabilizada1._Documento = null;
            this.ewSelloContabilizada1._Font = new System.Drawing.Font("Arial", 20F);
            this.ewSelloContabilizada1._Imagen = ((System.Drawing.Image)(resources.GetObject("ewSelloContabilizada1._Imagen")));
            this.ewSelloContabilizada1._MarcoSelloTextoAncho = 0;
            this.ewSelloContabilizada1._MarcoSelloTextoMostrar = false;
            this.ewSelloContabilizada1._Modo_Diseño = false;
            this.ewSelloContabilizada1._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
            this.ewSelloContabilizada1.BackColor = System.Drawing.Color.Transparent;
            this.ewSelloContabilizada1.GlassColor = System.Drawing.Color.Transparent;
            this.ewSelloContabilizada1.Location = new System.Drawing.Point(406, 213);
            this.ewSelloContabilizada1.Name = "ewSelloContabilizada1";
            this.ewSelloContabilizada1.Opacity = 100;
            this.ewSelloContabilizada1.Size = new System.Drawing.Size(200, 200);
            this.ewSelloContabilizada1.TabIndex = 87;
            this.ewSelloContabilizada1.TranspKey = System.Drawing.Color.White;
            this.ewSelloContabilizada1.Visible = false;
            this.ewSelloContabilizada1.DoubleClick += new System.EventHandler(this.ewSelloContabilizada1_DoubleClick);
            // 
            // ewtextboxTotalTransitarioCap
            // 
            this.ewtextboxTotalTransitarioCap._CanChangeStyle = false;
            this.ewtextboxTotalTransitarioCap._ErrorValidation = false;
            this.ewtextboxTotalTransitarioCap._NoMostrarTecladoTactil = false;
            this.ewtextboxTotalTransitarioCap._PasswordChar = '\0';
            this.ewtextboxTotalTransitarioCap._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTotalTransitarioCap._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxTotalTransitarioCap._SoloNumeros = true;
            this.ewtextboxTotalTransitarioCap._Tactil_Teclat_Numeric = false;
            this.ewtextboxTotalTransitarioCap._Tooltip = "";
            this.ewtextboxTotalTransitarioCap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxTotalTransitarioCap.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxTotalTransitarioCap.Location = new System.Drawing.Point(865, 16);
            this.ewtextboxTotalTransitarioCap.Name = "ewtextboxTotalTransitarioCap";
            this.ewtextboxTotalTransitarioCap.ReadOnly = true;
            this.ewtextboxTotalTransitarioCap.Size = new System.Drawing.Size(117, 24);
            this.ewtextboxTotalTransitarioCap.TabIndex = 1;
            this.ewtextboxTotalTransitarioCap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextboxTotalTransitarioCap.Visible = false;
            // 
            // ewlabel9
            // 
            this.ewlabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(706, 19);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(152, 17);
            this.ewlabel9.TabIndex = 0;
            this.ewlabel9.Text = "Total importe transitario:";
            this.ewlabel9.Visible = false;
            // 
            // ewtextboxTotalDUACap
            // 
            this.ewtextboxTotalDUACap._CanChangeStyle = false;
            this.ewtextboxTotalDUACap._ErrorValidation = false;
            this.ewtextboxTotalDUACap._NoMostrarTecladoTactil = false;
            this.ewtextboxTotalDUACap._PasswordChar = '\0';
            this.ewtextboxTotalDUACap._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTotalDUACap._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxTotalDUACap._SoloNumeros = false;
            this.ewtextboxTotalDUACap._Tactil_Teclat_Numeric = false;
            this.ewtextboxTotalDUACap._Tooltip = "";
            this.ewtextboxTotalDUACap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxTotalDUACap.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxTotalDUACap.Location = new System.Drawing.Point(865, 46);
            this.ewtextboxTotalDUACap.Name = "ewtextboxTotalDUACap";
            this.ewtextboxTotalDUACap.ReadOnly = true;
            this.ewtextboxTotalDUACap.Size = new System.Drawing.Size(117, 24);
            this.ewtextboxTotalDUACap.TabIndex = 3;
            this.ewtextboxTotalDUACap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel10
            // 
            this.ewlabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new System.Drawing.Point(763, 49);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(95, 17);
            this.ewlabel10.TabIndex = 2;
            this.ewlabel10.Text = "Total importes:";
            // 
            // btContabilizar
            // 
            this.btContabilizar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btContabilizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btContabilizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btContabilizar._Tooltip = "Contabilizar factura";
            this.btContabilizar.BackColor = System.Drawing.Color.White;
            this.btContabilizar.FlatAppearance.BorderSize = 0;
            this.btContabilizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btContabilizar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btContabilizar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btContabilizar.Location = new System.Drawing.Point(149, 2);
            this.btContabilizar.Name = "btContabilizar";
            this.btContabilizar.Size = new System.Drawing.Size(77, 55);
            this.btContabilizar.TabIndex = 2;
            this.btContabilizar.Text = "Contabilizar";
            this.btContabilizar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btContabilizar.UseVisualStyleBackColor = true;
            this.btContabilizar.Click += new System.EventHandler(this.btContabilizar_Click);
            // 
            // btNavegarAsientoTrnasitario
            // 
            this.btNavegarAsientoTrnasitario._Documento = null;
            this.btNavegarAsientoTrnasitario._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNavegarAsientoTrnasitario._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNavegarAsientoTrnasitario._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNavegarAsientoTrnasitario._Tooltip = "Navegar al asiento transitario";
            this.btNavegarAsientoTrnasitario.BackColor = System.Drawing.Color.White;
            this.btNavegarAsientoTrnasitario.FlatAppearance.BorderSize = 0;
            this.btNavegarAsientoTrnasitario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btNavegarAsientoTrnasitario.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btNavegarAsientoTrnasitario.Image = ((System.Drawing.Image)(resources.GetObject("btNavegarAsientoTrnasitario.Image")));
            this.btNavegarAsientoTrnasitario.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btNavegarAsientoTrnasitario.Location = new System.Drawing.Point(309, 2);
            this.btNavegarAsientoTrnasitario.Name = "btNavegarAsientoTrnasitario";
            this.btNavegarAsientoTrnasitario.Size = new System.Drawing.Size(77, 55);
            this.btNavegarAsientoTrnasitario.TabIndex = 4;
            this.btNavegarAsientoTrnasitario.Text = "Transitario";
            this.btNavegarAsientoTrnasitario.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btNavegarAsientoTrnasitario.UseVisualStyleBackColor = true;
            this.btNavegarAsientoTrnasitario._Click_Before += new brinoria.botones.btVerAsiento._Click_Before_Handler(this.btNavegarAsientoTrnasitario__Click_Before);
            // 
            // btNavegarAsientoDUA
            // 
            this.btNavegarAsientoDUA._Documento = null;
            this.btNavegarAsientoDUA._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNavegarAsientoDUA._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNavegarAsientoDUA._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNavegarAsientoDUA._Tooltip = "Navegar al asiento DUA";
            this.btNavegarAsientoDUA.BackColor = System.Drawing.Color.White;
            this.btNavegarAsientoDUA.FlatAppearance.BorderSize = 0;
            this.btNavegarAsientoDUA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btNavegarAsientoDUA.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btNavegarAsientoDUA.Image = ((System.Drawing.Image)(resources.GetObject("btNavegarAsientoDUA.Image")));
            this.btNavegarAsientoDUA.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btNavegarAsientoDUA.Location = new System.Drawing.Point(389, 2);
            this.btNavegarAsientoDUA.Name = "btNavegarAsientoDUA";
            this.btNavegarAsientoDUA.Size = new System.Drawing.Size(77, 55);
            this.btNavegarAsientoDUA.TabIndex = 5;
            this.btNavegarAsientoDUA.Text = "DUA";
            this.btNavegarAsientoDUA.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btNavegarAsientoDUA.UseVisualStyleBackColor = true;
            this.btNavegarAsientoDUA._Click_Before += new brinoria.botones.btVerAsiento._Click_Before_Handler(this.btNavegarAsientoDUA__Click_Before);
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
            this.txtProveedor._Documento = null;
            this.txtProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedor._ListaTodosCodigos")));
            this.txtProveedor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtProveedor._Mostrar_Mensaje = true;
            this.txtProveedor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtProveedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor.Location = new System.Drawing.Point(125, 16);
            this.txtProveedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new System.Drawing.Size(392, 25);
            this.txtProveedor.TabIndex = 5;
            this.txtProveedor._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtProveedor__Codigo_Cambiado);
            // 
            // btNavegarFactura1
            // 
            this.btNavegarFactura1._Letra = "  ";
            this.btNavegarFactura1._LongFactura = 0;
            this.btNavegarFactura1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNavegarFactura1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNavegarFactura1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNavegarFactura1._TipoDocumentoGeneral = brinoria.@global.eTipoDocumentoGeneral.Compras;
            this.btNavegarFactura1._Tooltip = "Navegar a la factura";
            this.btNavegarFactura1.FlatAppearance.BorderSize = 0;
            this.btNavegarFactura1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btNavegarFactura1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btNavegarFactura1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btNavegarFactura1.Location = new System.Drawing.Point(229, 2);
            this.btNavegarFactura1.Name = "btNavegarFactura1";
            this.btNavegarFactura1.Size = new System.Drawing.Size(77, 55);
            this.btNavegarFactura1.TabIndex = 6;
            this.btNavegarFactura1.Text = "Ver factura";
            this.btNavegarFactura1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btNavegarFactura1.UseVisualStyleBackColor = true;
            this.btNavegarFactura1._Click_Before += new brinoria.botones.Clases.btNavegarFactura._Click_Before_Handler(this.btNavegarFactura1__Click_Before);
            this.btNavegarFactura1.Click += new System.EventHandler(this.btNavegarFactura1_Click);
            // 
            // ewchProrrataAplicar
            // 
            this.ewchProrrataAplicar._GuardarEnSettings = false;
            this.ewchProrrataAplicar._OpcionConfiguracion = "";
            this.ewchProrrataAplicar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchProrrataAplicar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchProrrataAplicar.AutoSize = true;
            this.ewchProrrataAplicar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchProrrataAplicar.Location = new System.Drawing.Point(648, 7);
            this.ewchProrrataAplicar.Name = "ewchProrrataAplicar";
            this.ewchProrrataAplicar.Size = new System.Drawing.Size(173, 21);
            this.ewchProrrataAplicar.TabIndex = 88;
            this.ewchProrrataAplicar.Text = "Aplicar regla de prorrata";
            this.ewchProrrataAplicar.UseVisualStyleBackColor = true;
            // 
            // ewchProrrataOperNoDeduc
            // 
            this.ewchProrrataOperNoDeduc._GuardarEnSettings = false;
            this.ewchProrrataOperNoDeduc._OpcionConfiguracion = "";
            this.ewchProrrataOperNoDeduc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchProrrataOperNoDeduc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchProrrataOperNoDeduc.AutoSize = true;
            this.ewchProrrataOperNoDeduc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchProrrataOperNoDeduc.Location = new System.Drawing.Point(827, 7);
            this.ewchProrrataOperNoDeduc.Name = "ewchProrrataOperNoDeduc";
            this.ewchProrrataOperNoDeduc.Size = new System.Drawing.Size(168, 21);
            this.ewchProrrataOperNoDeduc.TabIndex = 89;
            this.ewchProrrataOperNoDeduc.Text = "Operación no deducible";
            this.ewchProrrataOperNoDeduc.UseVisualStyleBackColor = true;
            // 
            // frmTransitoDUA
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1013, 626);
            this.Controls.Add(this.ewSelloContabilizada1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmTransitoDUA";
            this.ShowIcon = false;
            this.Text = "Transitario - DUA";
            this.Shown += new System.EventHandler(this.frmServeis_Shown);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.ewSelloContabilizada1, 0);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelLineasInterior.PerformLayout();
            this.ewpanelCabecera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ewPanelTituloDatosTransito._Panel.ResumeLayout(false);
            this.ewPanelTituloDatosTransito.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ewPanelTituloDatosDua._Panel.ResumeLayout(false);
            this.ewPanelTituloDatosDua.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
