/*
 * Builds a WinForms search panel for accounting entries (asientos), with "Desde"/"Hasta" pairs for
 * entry number, entry date, account, contra-account, debit amount and credit amount. It also has
 * single fields for concept, currency, reference and notes. Every control sits inside one panel,
 * ewpanelGeneral. The class reads none of the entered values itself; callers reach it only through
 * _Enabled, _Binding, _Validar and the two public fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contablidad {
  public class BusquedaAsientosGeneral : UserControl {
    private IContainer components;
    private brinoria.objetos.ewpanel ewpanelGeneral;
    private brinoria.objetos.ewlabel lblCuenta;
    private brinoria.objetos.ewlabel lblFecAsiento;
    private brinoria.objetos.ewlabel lblAsiento;
    private brinoria.objetos.ewlabel lblAsientoIni;
    private brinoria.objetos.ewlabel lblAsientoFin;
    private brinoria.botones.btBrowAsientos btBrowAsientos2;
    private brinoria.contabilidad.txtNumAsiento txtNumAsientoFin;
    private brinoria.botones.btBrowAsientos btBrowAsientos1;
    private brinoria.contabilidad.txtNumAsiento txtNumAsientoIni;
    private brinoria.objetos.ewlabel lblFAsientoIni;
    private brinoria.objetos.ewdatetime txtFecAsientoIni;
    private brinoria.objetos.ewlabel lblFAsientoFin;
    private brinoria.objetos.ewdatetime txtFecAsientoFin;
    private brinoria.txtbox.UserControls.txtCuenta txtCuentaIni;
    private brinoria.objetos.ewlabel ewlabel2;
    private brinoria.txtbox.UserControls.txtCuenta txtCuentaFin;
    private brinoria.objetos.ewlabel ewlabel1;
    private brinoria.objetos.ewlabel ewlabel3;
    private brinoria.txtbox.UserControls.txtCuenta txtContrapartidaFin;
    private brinoria.objetos.ewlabel ewlabel6;
    private brinoria.txtbox.UserControls.txtCuenta txtContrapartidaIni;
    private brinoria.objetos.ewlabel lblContrapartida;
    private brinoria.objetos.ewlabel lblConcepto;
    private brinoria.objetos.ewtextbox txtConcepto;
    private brinoria.objetos.ewlabel lblImporteDebeFin;
    private brinoria.objetos.txtImporte txtImporteDebeFin;
    private brinoria.objetos.ewlabel lblImporteDebeIni;
    private brinoria.objetos.txtImporte txtImporteDebeIni;
    private brinoria.objetos.ewlabel lblImporteDebe;
    private brinoria.objetos.ewlabel lblImporteHaberFin;
    private brinoria.objetos.txtImporte txtImporteHaberFin;
    private brinoria.objetos.ewlabel lblImporteHaberIni;
    private brinoria.objetos.txtImporte txtImporteHaberIni;
    private brinoria.objetos.ewlabel lblImporteHaber;
    private brinoria.objetos.ewlabel lblDivisa;
    private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa1;
    private brinoria.objetos.ewtextbox txtObservaciones;
    private brinoria.objetos.ewlabel lblObservaciones;
    private brinoria.objetos.ewtextbox txtReferencia;
    private brinoria.objetos.ewlabel lblReferencia;

    /// <summary>
    /// These initializers run before the constructor body, so both global values are read before
    /// InitializeComponent creates any control.
    /// </summary>
    private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
    private string _lcMonedaEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));
    public string _Error_Message = string.Empty;
    public bool _formul = true;



    public BusquedaAsientosGeneral() {
      InitializeComponent();
    }
    /// <summary>
    /// Forwards to Control.Enabled, so disabling this control also disables every child control in
    /// the panel.
    /// </summary>
    public bool _Enabled { get { return this.Enabled; } set { this.Enabled = value; } }

    public void _Binding() {}
    
    /// <summary>
    /// Returns true unconditionally, so a caller never gets a validation failure from this control.
    /// </summary>
    public bool _Validar() {
      return true;
    }
    /// <summary>
    /// Child controls are disposed by the base class through the Controls collection; components
    /// only holds non-visual parts.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended and the four amount fields are put in BeginInit before their properties
    /// are set, and everything is resumed at the end. In each row the "Desde" control sits at x≈199
    /// and the "Hasta" control at x=575.
    /// </summary>
    private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BusquedaAsientosGeneral));
            this.ewpanelGeneral = new brinoria.objetos.ewpanel();
            this.txtObservaciones = new brinoria.objetos.ewtextbox();
            this.lblObservaciones = new brinoria.objetos.ewlabel();
            this.txtReferencia = new brinoria.objetos.ewtextbox();
            this.lblReferencia = new brinoria.objetos.ewlabel();
            this.lblDivisa = new brinoria.objetos.ewlabel();
            this.cmbDivisa1 = new brinoria.txtbox.UserControls.cmbDivisa();
            this.lblImporteHaberFin = new brinoria.objetos.ewlabel();
            this.txtImporteHaberFin = new brinoria.objetos.txtImporte();
            this.lblImporteHaberIni = new brinoria.objetos.ewlabel();
            this.txtImporteHaberIni = new brinoria.objetos.txtImporte();
            this.lblImporteHaber = new brinoria.objetos.ewlabel();
            this.lblImporteDebeFin = new brinoria.objetos.ewlabel();
            this.txtImporteDebeFin = new brinoria.objetos.txtImporte();
            this.lblImporteDebeIni = new brinoria.objetos.ewlabel();
            this.txtImporteDebeIni = new brinoria.objetos.txtImporte();
            this.lblImporteDebe = new brinoria.objetos.ewlabel();
            this.txtConcepto = new brinoria.objetos.ewtextbox();
            this.lblConcepto = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtContrapartidaFin = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.txtContrapartidaIni = new brinoria.txtbox.UserControls.txtCuenta();
            this.lblContrapartida = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtCuentaFin = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtCuentaIni = new brinoria.txtbox.UserControls.txtCuenta();
            this.lblFAsientoIni = new brinoria.objetos.ewlabel();
            this.txtFecAsientoIni = new brinoria.objetos.ewdatetime();
            this.lblFAsientoFin = new brinoria.objetos.ewlabel();
            this.txtFecAsientoFin = new brinoria.objetos.ewdatetime();
            this.btBrowAsientos2 = new brinoria.botones.btBrowAsientos();
            this.txtNumAsientoFin = new brinoria.contabilidad.txtNumAsiento();
            this.btBrowAsientos1 = new brinoria.botones.btBrowAsientos();
            this.txtNumAsientoIni = new brinoria.contabilidad.txtNumAsiento();
            this.lblAsientoIni = new brinoria.objetos.ewlabel();
            this.lblAsientoFin = new brinoria.objetos.ewlabel();
            this.lblAsiento = new brinoria.objetos.ewlabel();
            this.lblFecAsiento = new brinoria.objetos.ewlabel();
            this.lblCuenta = new brinoria.objetos.ewlabel();
            this.ewpanelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteHaberFin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteHaberIni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteDebeFin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteDebeIni)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelGeneral
            // 
            this.ewpanelGeneral.Controls.Add(this.txtObservaciones);
            this.ewpanelGeneral.Controls.Add(this.lblObservaciones);
            this.ewpanelGeneral.Controls.Add(this.txtReferencia);
            this.ewpanelGeneral.Controls.Add(this.lblReferencia);
            this.ewpanelGeneral.Controls.Add(this.lblDivisa);
            this.ewpanelGeneral.Controls.Add(this.cmbDivisa1);
            this.ewpanelGeneral.Controls.Add(this.lblImporteHaberFin);
            this.ewpanelGeneral.Controls.Add(this.txtImporteHaberFin);
            this.ewpanelGeneral.Controls.Add(this.lblImporteHaberIni);
            this.ewpanelGeneral.Controls.Add(this.txtImporteHaberIni);
            this.ewpanelGeneral.Controls.Add(this.lblImporteHaber);
            this.ewpanelGeneral.Controls.Add(this.lblImporteDebeFin);
            this.ewpanelGeneral.Controls.Add(this.txtImporteDebeFin);
            this.ewpanelGeneral.Controls.Add(this.lblImporteDebeIni);
            this.ewpanelGeneral.Controls.Add(this.txtImporteDebeIni);
            this.ewpanelGeneral.Controls.Add(this.lblImporteDebe);
            this.ewpanelGeneral.Controls.Add(this.txtConcepto);
            this.ewpanelGeneral.Controls.Add(this.lblConcepto);
            this.ewpanelGeneral.Controls.Add(this.ewlabel3);
            this.ewpanelGeneral.Controls.Add(this.txtContrapartidaFin);
            this.ewpanelGeneral.Controls.Add(this.ewlabel6);
            this.ewpanelGeneral.Controls.Add(this.txtContrapartidaIni);
            this.ewpanelGeneral.Controls.Add(this.lblContrapartida);
            this.ewpanelGeneral.Controls.Add(this.ewlabel2);
            this.ewpanelGeneral.Controls.Add(this.txtCuentaFin);
            this.ewpanelGeneral.Controls.Add(this.ewlabel1);
            this.ewpanelGeneral.Controls.Add(this.txtCuentaIni);
            this.ewpanelGeneral.Controls.Add(this.lblFAsientoIni);
            this.ewpanelGeneral.Controls.Add(this.txtFecAsientoIni);
            this.ewpanelGeneral.Controls.Add(this.lblFAsientoFin);
            this.ewpanelGeneral.Controls.Add(this.txtFecAsientoFin);
            this.ewpanelGeneral.Controls.Add(this.btBrowAsientos2);
            this.ewpanelGeneral.Controls.Add(this.txtNumAsientoFin);
            this.ewpanelGeneral.Controls.Add(this.btBrowAsientos1);
            this.ewpanelGeneral.Controls.Add(this.txtNumAsientoIni);
            this.ewpanelGeneral.Controls.Add(this.lblAsientoIni);
            this.ewpanelGeneral.Controls.Add(this.lblAsientoFin);
            this.ewpanelGeneral.Controls.Add(this.lblAsiento);
            this.ewpanelGeneral.Controls.Add(this.lblFecAsiento);
            this.ewpanelGeneral.Controls.Add(this.lblCuenta);
            this.ewpanelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewpanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelGeneral.Name = "ewpanelGeneral";
            this.ewpanelGeneral.Size = new System.Drawing.Size(1144, 338);
            this.ewpanelGeneral.TabIndex = 0;
            // 
            // txtObservaciones
            // 
            this.txtObservaciones._CanChangeStyle = false;
            this.txtObservaciones._DescripcionError = "";
            this.txtObservaciones._DescripcionOpcional = null;
            this.txtObservaciones._EditMode = false;
            this.txtObservaciones._ErrorValidation = false;
            this.txtObservaciones._EsOpcionalConfigUser = false;
            this.txtObservaciones._NoMostrarTecladoTactil = false;
            this.txtObservaciones._PasswordChar = '\0';
            this.txtObservaciones._PermitirConfigUser = true;
            this.txtObservaciones._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtObservaciones._SoloNumeros = false;
            this.txtObservaciones._Tactil_Teclat_Numeric = false;
            this.txtObservaciones._Tooltip = "";
            this.txtObservaciones._UsuarioPermiteConfigUser = false;
            this.txtObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObservaciones.Location = new System.Drawing.Point(616, 256);
            this.txtObservaciones.MaxLength = 10;
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Size = new System.Drawing.Size(356, 24);
            this.txtObservaciones.TabIndex = 39;
            // 
            // lblObservaciones
            // 
            this.lblObservaciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblObservaciones.AutoSize = true;
            this.lblObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblObservaciones.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblObservaciones.Location = new System.Drawing.Point(517, 259);
            this.lblObservaciones.Name = "lblObservaciones";
            this.lblObservaciones.Size = new System.Drawing.Size(97, 17);
            this.lblObservaciones.TabIndex = 38;
            this.lblObservaciones.Text = "Observaciones:";
            // 
            // txtReferencia
            // 
            this.txtReferencia._CanChangeStyle = false;
            this.txtReferencia._DescripcionError = "";
            this.txtReferencia._DescripcionOpcional = null;
            this.txtReferencia._EditMode = false;
            this.txtReferencia._ErrorValidation = false;
            this.txtReferencia._EsOpcionalConfigUser = false;
            this.txtReferencia._NoMostrarTecladoTactil = false;
            this.txtReferencia._PasswordChar = '\0';
            this.txtReferencia._PermitirConfigUser = true;
            this.txtReferencia._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReferencia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtReferencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtReferencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtReferencia._SoloNumeros = false;
            this.txtReferencia._Tactil_Teclat_Numeric = false;
            this.txtReferencia._Tooltip = "";
            this.txtReferencia._UsuarioPermiteConfigUser = false;
            this.txtReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferencia.Location = new System.Drawing.Point(141, 256);
            this.txtReferencia.MaxLength = 10;
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(356, 24);
            this.txtReferencia.TabIndex = 37;
            // 
            // lblReferencia
            // 
            this.lblReferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblReferencia.AutoSize = true;
            this.lblReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblReferencia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblReferencia.Location = new System.Drawing.Point(24, 259);
            this.lblReferencia.Name = "lblReferencia";
            this.lblReferencia.Size = new System.Drawing.Size(72, 17);
            this.lblReferencia.TabIndex = 36;
            this.lblReferencia.Text = "Referencia:";
            // 
            // lblDivisa
            // 
            this.lblDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDivisa.Location = new System.Drawing.Point(24, 228);
            this.lblDivisa.Name = "lblDivisa";
            this.lblDivisa.Size = new System.Drawing.Size(45, 19);
            this.lblDivisa.TabIndex = 34;
            this.lblDivisa.Text = "Divisa:";
            // 
            // cmbDivisa1
            // 
            this.cmbDivisa1._Alto_Despleg_Combo = ((short)(106));
            this.cmbDivisa1._Ancho_Despleg_Combo = ((short)(94));
            this.cmbDivisa1._AnchoCombo = ((short)(0));
            this.cmbDivisa1._Autoload_Mante_FirstValue = false;
            this.cmbDivisa1._CaracterAncho = ' ';
            this.cmbDivisa1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbDivisa1._ColumnasMultiLine")));
            this.cmbDivisa1._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa1._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisa1._DesactivarRespuestasAutomaticas = false;
            this.cmbDivisa1._DescripcionError = "";
            this.cmbDivisa1._DescripcionOpcional = null;
            this.cmbDivisa1._EditMode = false;
            this.cmbDivisa1._EsOpcionalConfigUser = false;
            this.cmbDivisa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa1._ListaTodosCodigos")));
            this.cmbDivisa1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisa1._Mostrar_Mensaje = true;
            this.cmbDivisa1._PermitirConfigUser = true;
            this.cmbDivisa1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa1._UsuarioPermiteConfigUser = false;
            this.cmbDivisa1._Valor_Vacio = true;
            this.cmbDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1.Location = new System.Drawing.Point(141, 226);
            this.cmbDivisa1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmbDivisa1.Name = "cmbDivisa1";
            this.cmbDivisa1.Size = new System.Drawing.Size(122, 25);
            this.cmbDivisa1.TabIndex = 35;
            // 
            // lblImporteHaberFin
            // 
            this.lblImporteHaberFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteHaberFin.AutoSize = true;
            this.lblImporteHaberFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblImporteHaberFin.Location = new System.Drawing.Point(518, 201);
            this.lblImporteHaberFin.Name = "lblImporteHaberFin";
            this.lblImporteHaberFin.Size = new System.Drawing.Size(41, 16);
            this.lblImporteHaberFin.TabIndex = 32;
            this.lblImporteHaberFin.Text = "Hasta";
            // 
            // txtImporteHaberFin
            // 
            this.txtImporteHaberFin._DescripcionError = "";
            this.txtImporteHaberFin._DescripcionOpcional = null;
            this.txtImporteHaberFin._Divisa = "";
            this.txtImporteHaberFin._EditMode = false;
            this.txtImporteHaberFin._ErrorValidation = false;
            this.txtImporteHaberFin._EsOpcionalConfigUser = false;
            this.txtImporteHaberFin._PermitirConfigUser = true;
            this.txtImporteHaberFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteHaberFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtImporteHaberFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtImporteHaberFin._ReadOnly = false;
            this.txtImporteHaberFin._SelectOnEntry = false;
            this.txtImporteHaberFin._Tooltip = "";
            this.txtImporteHaberFin._UsuarioPermiteConfigUser = false;
            this.txtImporteHaberFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteHaberFin.Location = new System.Drawing.Point(575, 199);
            this.txtImporteHaberFin.Name = "txtImporteHaberFin";
            this.txtImporteHaberFin.Size = new System.Drawing.Size(120, 22);
            this.txtImporteHaberFin.TabIndex = 33;
            this.txtImporteHaberFin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblImporteHaberIni
            // 
            this.lblImporteHaberIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteHaberIni.AutoSize = true;
            this.lblImporteHaberIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblImporteHaberIni.Location = new System.Drawing.Point(138, 201);
            this.lblImporteHaberIni.Name = "lblImporteHaberIni";
            this.lblImporteHaberIni.Size = new System.Drawing.Size(44, 16);
            this.lblImporteHaberIni.TabIndex = 30;
            this.lblImporteHaberIni.Text = "Desde";
            // 
            // txtImporteHaberIni
            // 
            this.txtImporteHaberIni._DescripcionError = "";
            this.txtImporteHaberIni._DescripcionOpcional = null;
            this.txtImporteHaberIni._Divisa = "";
            this.txtImporteHaberIni._EditMode = false;
            this.txtImporteHaberIni._ErrorValidation = false;
            this.txtImporteHaberIni._EsOpcionalConfigUser = false;
            this.txtImporteHaberIni._PermitirConfigUser = true;
            this.txtImporteHaberIni._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteHaberIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtImporteHaberIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtImporteHaberIni._ReadOnly = false;
            this.txtImporteHaberIni._SelectOnEntry = false;
            this.txtImporteHaberIni._Tooltip = "";
            this.txtImporteHaberIni._UsuarioPermiteConfigUser = false;
            this.txtImporteHaberIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteHaberIni.Location = new System.Drawing.Point(199, 197);
            this.txtImporteHaberIni.Name = "txtImporteHaberIni";
            this.txtImporteHaberIni.Size = new System.Drawing.Size(120, 22);
            this.txtImporteHaberIni.TabIndex = 31;
            this.txtImporteHaberIni.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblImporteHaber
            // 
            this.lblImporteHaber._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteHaber.AutoSize = true;
            this.lblImporteHaber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImporteHaber.Location = new System.Drawing.Point(24, 200);
            this.lblImporteHaber.Name = "lblImporteHaber";
            this.lblImporteHaber.Size = new System.Drawing.Size(97, 17);
            this.lblImporteHaber.TabIndex = 29;
            this.lblImporteHaber.Text = "Importe Haber:";
            // 
            // lblImporteDebeFin
            // 
            this.lblImporteDebeFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteDebeFin.AutoSize = true;
            this.lblImporteDebeFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblImporteDebeFin.Location = new System.Drawing.Point(518, 173);
            this.lblImporteDebeFin.Name = "lblImporteDebeFin";
            this.lblImporteDebeFin.Size = new System.Drawing.Size(41, 16);
            this.lblImporteDebeFin.TabIndex = 27;
            this.lblImporteDebeFin.Text = "Hasta";
            // 
            // txtImporteDebeFin
            // 
            this.txtImporteDebeFin._DescripcionError = "";
            this.txtImporteDebeFin._DescripcionOpcional = null;
            this.txtImporteDebeFin._Divisa = "";
            this.txtImporteDebeFin._EditMode = false;
            this.txtImporteDebeFin._ErrorValidation = false;
            this.txtImporteDebeFin._EsOpcionalConfigUser = false;
            this.txtImporteDebeFin._PermitirConfigUser = true;
            this.txtImporteDebeFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteDebeFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtImporteDebeFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtImporteDebeFin._ReadOnly = false;
            this.txtImporteDebeFin._SelectOnEntry = false;
            this.txtImporteDebeFin._Tooltip = "";
            this.txtImporteDebeFin._UsuarioPermiteConfigUser = false;
            this.txtImporteDebeFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteDebeFin.Location = new System.Drawing.Point(575, 171);
            this.txtImporteDebeFin.Name = "txtImporteDebeFin";
            this.txtImporteDebeFin.Size = new System.Drawing.Size(120, 22);
            this.txtImporteDebeFin.TabIndex = 28;
            this.txtImporteDebeFin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblImporteDebeIni
            // 
            this.lblImporteDebeIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteDebeIni.AutoSize = true;
            this.lblImporteDebeIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblImporteDebeIni.Location = new System.Drawing.Point(138, 173);
            this.lblImporteDebeIni.Name = "lblImporteDebeIni";
            this.lblImporteDebeIni.Size = new System.Drawing.Size(44, 16);
            this.lblImporteDebeIni.TabIndex = 25;
            this.lblImporteDebeIni.Text = "Desde";
            // 
            // txtImporteDebeIni
            // 
            this.txtImporteDebeIni._DescripcionError = "";
            this.txtImporteDebeIni._DescripcionOpcional = null;
            this.txtImporteDebeIni._Divisa = "";
            this.txtImporteDebeIni._EditMode = false;
            this.txtImporteDebeIni._ErrorValidation = false;
            this.txtImporteDebeIni._EsOpcionalConfigUser = false;
            this.txtImporteDebeIni._PermitirConfigUser = true;
            this.txtImporteDebeIni._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteDebeIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtImporteDebeIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtImporteDebeIni._ReadOnly = false;
            this.txtImporteDebeIni._SelectOnEntry = false;
            this.txtImporteDebeIni._Tooltip = "";
            this.txtImporteDebeIni._UsuarioPermiteConfigUser = false;
            this.txtImporteDebeIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteDebeIni.Location = new System.Drawing.Point(199, 169);
            this.txtImporteDebeIni.Name = "txtImporteDebeIni";
            this.txtImporteDebeIni.Size = new System.Drawing.Size(120, 22);
            this.txtImporteDebeIni.TabIndex = 26;
            this.txtImporteDebeIni.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblImporteDebe
            // 
            this.lblImporteDebe._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteDebe.AutoSize = true;
            this.lblImporteDebe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImporteDebe.Location = new System.Drawing.Point(24, 172);
            this.lblImporteDebe.Name = "lblImporteDebe";
            this.lblImporteDebe.Size = new System.Drawing.Size(92, 17);
            this.lblImporteDebe.TabIndex = 24;
            this.lblImporteDebe.Text = "Importe Debe:";
            // 
            // txtConcepto
            // 
            this.txtConcepto._CanChangeStyle = false;
            this.txtConcepto._DescripcionError = "";
            this.txtConcepto._DescripcionOpcional = null;
            this.txtConcepto._EditMode = false;
            this.txtConcepto._ErrorValidation = false;
            this.txtConcepto._EsOpcionalConfigUser = false;
            this.txtConcepto._NoMostrarTecladoTactil = false;
            this.txtConcepto._PasswordChar = '\0';
            this.txtConcepto._PermitirConfigUser = true;
            this.txtConcepto._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtConcepto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtConcepto._SoloNumeros = false;
            this.txtConcepto._Tactil_Teclat_Numeric = false;
            this.txtConcepto._Tooltip = "";
            this.txtConcepto._UsuarioPermiteConfigUser = false;
            this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto.Location = new System.Drawing.Point(141, 139);
            this.txtConcepto.MaxLength = 10;
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(356, 24);
            this.txtConcepto.TabIndex = 23;
            // 
            // lblConcepto
            // 
            this.lblConcepto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConcepto.AutoSize = true;
            this.lblConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblConcepto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblConcepto.Location = new System.Drawing.Point(24, 142);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.Size = new System.Drawing.Size(67, 17);
            this.lblConcepto.TabIndex = 22;
            this.lblConcepto.Text = "Concepto:";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(518, 114);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(41, 16);
            this.ewlabel3.TabIndex = 20;
            this.ewlabel3.Text = "Hasta";
            // 
            // txtContrapartidaFin
            // 
            this.txtContrapartidaFin._Alto_Despleg_Combo = ((short)(106));
            this.txtContrapartidaFin._Ancho_Despleg_Combo = ((short)(197));
            this.txtContrapartidaFin._AnchoCombo = ((short)(0));
            this.txtContrapartidaFin._Autoload_Mante_FirstValue = false;
            this.txtContrapartidaFin._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtContrapartidaFin._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtContrapartidaFin._CaracterAncho = ' ';
            this.txtContrapartidaFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtContrapartidaFin._ColumnasMultiLine")));
            this.txtContrapartidaFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtContrapartidaFin._CrearManteSiCodigoNoExiste = true;
            this.txtContrapartidaFin._DesactivarRespuestasAutomaticas = false;
            this.txtContrapartidaFin._DescripcionError = "";
            this.txtContrapartidaFin._DescripcionOpcional = null;
            this.txtContrapartidaFin._EditMode = false;
            this.txtContrapartidaFin._EsOpcionalConfigUser = false;
            this.txtContrapartidaFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartidaFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtContrapartidaFin._ListaTodosCodigos")));
            this.txtContrapartidaFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtContrapartidaFin._Mostrar_Mensaje = true;
            this.txtContrapartidaFin._MostrarCif = false;
            this.txtContrapartidaFin._PermitirConfigUser = true;
            this.txtContrapartidaFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtContrapartidaFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtContrapartidaFin._UsuarioPermiteConfigUser = false;
            this.txtContrapartidaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartidaFin.Location = new System.Drawing.Point(575, 108);
            this.txtContrapartidaFin.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtContrapartidaFin.Name = "txtContrapartidaFin";
            this.txtContrapartidaFin.Size = new System.Drawing.Size(312, 25);
            this.txtContrapartidaFin.TabIndex = 21;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(137, 112);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(44, 16);
            this.ewlabel6.TabIndex = 18;
            this.ewlabel6.Text = "Desde";
            // 
            // txtContrapartidaIni
            // 
            this.txtContrapartidaIni._Alto_Despleg_Combo = ((short)(106));
            this.txtContrapartidaIni._Ancho_Despleg_Combo = ((short)(197));
            this.txtContrapartidaIni._AnchoCombo = ((short)(0));
            this.txtContrapartidaIni._Autoload_Mante_FirstValue = false;
            this.txtContrapartidaIni._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtContrapartidaIni._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtContrapartidaIni._CaracterAncho = ' ';
            this.txtContrapartidaIni._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtContrapartidaIni._ColumnasMultiLine")));
            this.txtContrapartidaIni._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtContrapartidaIni._CrearManteSiCodigoNoExiste = true;
            this.txtContrapartidaIni._DesactivarRespuestasAutomaticas = false;
            this.txtContrapartidaIni._DescripcionError = "";
            this.txtContrapartidaIni._DescripcionOpcional = null;
            this.txtContrapartidaIni._EditMode = false;
            this.txtContrapartidaIni._EsOpcionalConfigUser = false;
            this.txtContrapartidaIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartidaIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtContrapartidaIni._ListaTodosCodigos")));
            this.txtContrapartidaIni._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtContrapartidaIni._Mostrar_Mensaje = true;
            this.txtContrapartidaIni._MostrarCif = false;
            this.txtContrapartidaIni._PermitirConfigUser = true;
            this.txtContrapartidaIni._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtContrapartidaIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtContrapartidaIni._UsuarioPermiteConfigUser = false;
            this.txtContrapartidaIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartidaIni.Location = new System.Drawing.Point(199, 108);
            this.txtContrapartidaIni.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtContrapartidaIni.Name = "txtContrapartidaIni";
            this.txtContrapartidaIni.Size = new System.Drawing.Size(312, 25);
            this.txtContrapartidaIni.TabIndex = 19;
            // 
            // lblContrapartida
            // 
            this.lblContrapartida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblContrapartida.AutoSize = true;
            this.lblContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblContrapartida.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContrapartida.Location = new System.Drawing.Point(24, 111);
            this.lblContrapartida.Name = "lblContrapartida";
            this.lblContrapartida.Size = new System.Drawing.Size(92, 17);
            this.lblContrapartida.TabIndex = 17;
            this.lblContrapartida.Text = "Contrapartida:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(518, 85);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(41, 16);
            this.ewlabel2.TabIndex = 15;
            this.ewlabel2.Text = "Hasta";
            // 
            // txtCuentaFin
            // 
            this.txtCuentaFin._Alto_Despleg_Combo = ((short)(106));
            this.txtCuentaFin._Ancho_Despleg_Combo = ((short)(197));
            this.txtCuentaFin._AnchoCombo = ((short)(0));
            this.txtCuentaFin._Autoload_Mante_FirstValue = false;
            this.txtCuentaFin._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCuentaFin._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCuentaFin._CaracterAncho = ' ';
            this.txtCuentaFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCuentaFin._ColumnasMultiLine")));
            this.txtCuentaFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaFin._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaFin._DesactivarRespuestasAutomaticas = false;
            this.txtCuentaFin._DescripcionError = "";
            this.txtCuentaFin._DescripcionOpcional = null;
            this.txtCuentaFin._EditMode = false;
            this.txtCuentaFin._EsOpcionalConfigUser = false;
            this.txtCuentaFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaFin._ListaTodosCodigos")));
            this.txtCuentaFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaFin._Mostrar_Mensaje = true;
            this.txtCuentaFin._MostrarCif = false;
            this.txtCuentaFin._PermitirConfigUser = true;
            this.txtCuentaFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaFin._UsuarioPermiteConfigUser = false;
            this.txtCuentaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaFin.Location = new System.Drawing.Point(575, 79);
            this.txtCuentaFin.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtCuentaFin.Name = "txtCuentaFin";
            this.txtCuentaFin.Size = new System.Drawing.Size(312, 25);
            this.txtCuentaFin.TabIndex = 16;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(137, 83);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(44, 16);
            this.ewlabel1.TabIndex = 13;
            this.ewlabel1.Text = "Desde";
            // 
            // txtCuentaIni
            // 
            this.txtCuentaIni._Alto_Despleg_Combo = ((short)(106));
            this.txtCuentaIni._Ancho_Despleg_Combo = ((short)(197));
            this.txtCuentaIni._AnchoCombo = ((short)(0));
            this.txtCuentaIni._Autoload_Mante_FirstValue = false;
            this.txtCuentaIni._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCuentaIni._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCuentaIni._CaracterAncho = ' ';
            this.txtCuentaIni._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCuentaIni._ColumnasMultiLine")));
            this.txtCuentaIni._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaIni._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaIni._DesactivarRespuestasAutomaticas = false;
            this.txtCuentaIni._DescripcionError = "";
            this.txtCuentaIni._DescripcionOpcional = null;
            this.txtCuentaIni._EditMode = false;
            this.txtCuentaIni._EsOpcionalConfigUser = false;
            this.txtCuentaIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaIni._ListaTodosCodigos")));
            this.txtCuentaIni._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaIni._Mostrar_Mensaje = true;
            this.txtCuentaIni._MostrarCif = false;
            this.txtCuentaIni._PermitirConfigUser = true;
            this.txtCuentaIni._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaIni._UsuarioPermiteConfigUser = false;
            this.txtCuentaIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaIni.Location = new System.Drawing.Point(199, 79);
            this.txtCuentaIni.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtCuentaIni.Name = "txtCuentaIni";
            this.txtCuentaIni.Size = new System.Drawing.Size(312, 25);
            this.txtCuentaIni.TabIndex = 14;
            // 
            // lblFAsientoIni
            // 
            this.lblFAsientoIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFAsientoIni.AutoSize = true;
            this.lblFAsientoIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFAsientoIni.Location = new System.Drawing.Point(138, 53);
            this.lblFAsientoIni.Name = "lblFAsientoIni";
            this.lblFAsientoIni.Size = new System.Drawing.Size(44, 16);
            this.lblFAsientoIni.TabIndex = 8;
            this.lblFAsientoIni.Text = "Desde";
            // 
            // txtFecAsientoIni
            // 
            this.txtFecAsientoIni._ErrorValidation = false;
            this.txtFecAsientoIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecAsientoIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFecAsientoIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecAsientoIni.Location = new System.Drawing.Point(199, 50);
            this.txtFecAsientoIni.Name = "txtFecAsientoIni";
            this.txtFecAsientoIni.Size = new System.Drawing.Size(120, 22);
            this.txtFecAsientoIni.TabIndex = 9;
            // 
            // lblFAsientoFin
            // 
            this.lblFAsientoFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFAsientoFin.AutoSize = true;
            this.lblFAsientoFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFAsientoFin.Location = new System.Drawing.Point(518, 53);
            this.lblFAsientoFin.Name = "lblFAsientoFin";
            this.lblFAsientoFin.Size = new System.Drawing.Size(41, 16);
            this.lblFAsientoFin.TabIndex = 10;
            this.lblFAsientoFin.Text = "Hasta";
            // 
            // txtFecAsientoFin
            // 
            this.txtFecAsientoFin._ErrorValidation = false;
            this.txtFecAsientoFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecAsientoFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFecAsientoFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecAsientoFin.Location = new System.Drawing.Point(575, 50);
            this.txtFecAsientoFin.Name = "txtFecAsientoFin";
            this.txtFecAsientoFin.Size = new System.Drawing.Size(120, 22);
            this.txtFecAsientoFin.TabIndex = 11;
            // 
            // btBrowAsientos2
            // 
            this.btBrowAsientos2._AbrirConTeclaF4 = true;
            this.btBrowAsientos2._CampoCondicionAutomatica = null;
            this.btBrowAsientos2._ColumnasMultiLine = null;
            this.btBrowAsientos2._GestionarValoresPreseleccionados = true;
            this.btBrowAsientos2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowAsientos2._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowAsientos2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBrowAsientos2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBrowAsientos2._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            this.btBrowAsientos2._Tooltip = "Buscar asiento";
            this.btBrowAsientos2.FlatAppearance.BorderSize = 0;
            this.btBrowAsientos2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowAsientos2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowAsientos2.Image = ((System.Drawing.Image)(resources.GetObject("btBrowAsientos2.Image")));
            this.btBrowAsientos2.Location = new System.Drawing.Point(674, 17);
            this.btBrowAsientos2.Name = "btBrowAsientos2";
            this.btBrowAsientos2.NombreMantenimiento = "";
            this.btBrowAsientos2.Size = new System.Drawing.Size(27, 27);
            this.btBrowAsientos2.TabIndex = 6;
            this.btBrowAsientos2.TabStop = false;
            this.btBrowAsientos2.UseVisualStyleBackColor = true;
            // 
            // txtNumAsientoFin
            // 
            this.txtNumAsientoFin._AplicarEstilos = false;
            this.txtNumAsientoFin._Asiento = null;
            this.txtNumAsientoFin._ReadOnly = false;
            this.txtNumAsientoFin._SoloLectura = false;
            this.txtNumAsientoFin.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumAsientoFin.Location = new System.Drawing.Point(575, 17);
            this.txtNumAsientoFin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.txtNumAsientoFin.MinimumSize = new System.Drawing.Size(0, 25);
            this.txtNumAsientoFin.Name = "txtNumAsientoFin";
            this.txtNumAsientoFin.Size = new System.Drawing.Size(95, 25);
            this.txtNumAsientoFin.TabIndex = 5;
            // 
            // btBrowAsientos1
            // 
            this.btBrowAsientos1._AbrirConTeclaF4 = true;
            this.btBrowAsientos1._CampoCondicionAutomatica = null;
            this.btBrowAsientos1._ColumnasMultiLine = null;
            this.btBrowAsientos1._GestionarValoresPreseleccionados = true;
            this.btBrowAsientos1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowAsientos1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowAsientos1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBrowAsientos1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBrowAsientos1._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            this.btBrowAsientos1._Tooltip = "Buscar asiento";
            this.btBrowAsientos1.FlatAppearance.BorderSize = 0;
            this.btBrowAsientos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowAsientos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowAsientos1.Image = ((System.Drawing.Image)(resources.GetObject("btBrowAsientos1.Image")));
            this.btBrowAsientos1.Location = new System.Drawing.Point(293, 17);
            this.btBrowAsientos1.Name = "btBrowAsientos1";
            this.btBrowAsientos1.NombreMantenimiento = "";
            this.btBrowAsientos1.Size = new System.Drawing.Size(27, 27);
            this.btBrowAsientos1.TabIndex = 3;
            this.btBrowAsientos1.TabStop = false;
            this.btBrowAsientos1.UseVisualStyleBackColor = true;
            // 
            // txtNumAsientoIni
            // 
            this.txtNumAsientoIni._AplicarEstilos = false;
            this.txtNumAsientoIni._Asiento = null;
            this.txtNumAsientoIni._ReadOnly = false;
            this.txtNumAsientoIni._SoloLectura = false;
            this.txtNumAsientoIni.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumAsientoIni.Location = new System.Drawing.Point(199, 17);
            this.txtNumAsientoIni.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.txtNumAsientoIni.MinimumSize = new System.Drawing.Size(0, 25);
            this.txtNumAsientoIni.Name = "txtNumAsientoIni";
            this.txtNumAsientoIni.Size = new System.Drawing.Size(95, 25);
            this.txtNumAsientoIni.TabIndex = 2;
            // 
            // lblAsientoIni
            // 
            this.lblAsientoIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblAsientoIni.AutoSize = true;
            this.lblAsientoIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAsientoIni.Location = new System.Drawing.Point(137, 20);
            this.lblAsientoIni.Name = "lblAsientoIni";
            this.lblAsientoIni.Size = new System.Drawing.Size(45, 17);
            this.lblAsientoIni.TabIndex = 1;
            this.lblAsientoIni.Text = "Desde";
            // 
            // lblAsientoFin
            // 
            this.lblAsientoFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblAsientoFin.AutoSize = true;
            this.lblAsientoFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAsientoFin.Location = new System.Drawing.Point(518, 20);
            this.lblAsientoFin.Name = "lblAsientoFin";
            this.lblAsientoFin.Size = new System.Drawing.Size(41, 17);
            this.lblAsientoFin.TabIndex = 4;
            this.lblAsientoFin.Text = "Hasta";
            // 
            // lblAsiento
            // 
            this.lblAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblAsiento.AutoSize = true;
            this.lblAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAsiento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAsiento.Location = new System.Drawing.Point(24, 20);
            this.lblAsiento.Name = "lblAsiento";
            this.lblAsiento.Size = new System.Drawing.Size(73, 17);
            this.lblAsiento.TabIndex = 0;
            this.lblAsiento.Text = "Nº asiento:";
            // 
            // lblFecAsiento
            // 
            this.lblFecAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecAsiento.AutoSize = true;
            this.lblFecAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFecAsiento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFecAsiento.Location = new System.Drawing.Point(24, 52);
            this.lblFecAsiento.Name = "lblFecAsiento";
            this.lblFecAsiento.Size = new System.Drawing.Size(90, 17);
            this.lblFecAsiento.TabIndex = 7;
            this.lblFecAsiento.Text = "Fecha asiento:";
            // 
            // lblCuenta
            // 
            this.lblCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCuenta.AutoSize = true;
            this.lblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCuenta.Location = new System.Drawing.Point(24, 82);
            this.lblCuenta.Name = "lblCuenta";
            this.lblCuenta.Size = new System.Drawing.Size(57, 17);
            this.lblCuenta.TabIndex = 12;
            this.lblCuenta.Text = "Cuentas:";
            // 
            // BusquedaAsientosGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanelGeneral);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BusquedaAsientosGeneral";
            this.Size = new System.Drawing.Size(1147, 338);
            this.ewpanelGeneral.ResumeLayout(false);
            this.ewpanelGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteHaberFin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteHaberIni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteDebeFin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteDebeIni)).EndInit();
            this.ResumeLayout(false);

    }
  }
}
