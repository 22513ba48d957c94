/*
 * A details panel sits under a browser of journal-entry rows and refreshes whenever the current
 * cell changes. For the selected row it shows the entry number, the associated document and the
 * observations text, which it queries from the obserasi table by the row's ASI value. When the
 * wl_secundar setting is on, it also loads the whole entry and the matching line into _oAsiento
 * and _oLineaAsiento. These feed the analytic-plan grid and the plan selector through
 * ConfigurarPlanGrid, RefreshPlanAnalitico, AsignarPlanAnalitico and
 * RefrescarDescripcionNivelAnalitico. _cPlan1 decides whether a chosen plan code counts as plan 1
 * or plan 2.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    public class AsientosBrowserExtension : BrowserPropiedadesExtendidas
    {

        private ewMascara _oMascaraImport;
        private ewMascara _oMascaraImportDivisa;
        private Boolean llDivisaConta;

        /// <summary>
        /// Read once in the constructor; every analytic-plan step runs only when this is true, so
        /// _oAsiento is only created in that case.
        /// </summary>
        private Boolean _lSecundar;
        private String _cEmpresa;
        /// <summary>
        /// Starts as the company's first analytic plan. ConfigurarPlanGrid may replace it with the
        /// line's own plan, and AsignarPlanAnalitico compares the selected code against it.
        /// </summary>
        private String _cPlan1;
        private Boolean _lSecuManual = false;
        private Boolean _lSecuRepAuto = false;
        private Boolean _lSecuRepAutoPrc = false;

        /// <summary>
        /// Cached between cell changes. The entry is reloaded only when the row's NUMERO differs,
        /// and the line only when its ASI differs.
        /// </summary>
        private IAsientos _oAsiento = null;
        private IAsientosLinea _oLineaAsiento = null;


        public AsientosBrowserExtension() : base()
        {
            _oMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
            _oMascaraImportDivisa = new ewMascara("9,999,999.99");
            // All settings are read before InitializeComponent, because the code after it adjusts
            // the designer layout based on them.
            llDivisaConta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));

            _lSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _cPlan1 = EW_GLOBAL._Empresa._PlanAnalitico1;
            _lSecuManual = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman"));
            _lSecuRepAuto = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi"));
            _lSecuRepAutoPrc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));

            InitializeComponent();

            if (_lSecundar)
            {
                _oAsiento = new Asientos();
                txtPlanAnalitico._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
                ewgridPlan._PlanAnalitico = 1;
            }
            else
            {
                // The designer builds three columns; cutting the count to two drops the
                // analytic-plan panel in the third column.
                ewtablelayoutpanel1.ColumnCount = 2;
            }

            // These are the columns _CurrentCellChanged reads, namely NUMERO, ARCHIVO and ASI.
            this._RequiredFields.Add("numero");
            this._RequiredFields.Add("archivo");

            this._RequiredFields.Add("asi");
        }


        private void ConfigurarPlanGrid()
        {
            if (!_lSecundar)
            {
                ewtablelayoutpanel1.ColumnCount = 2;
                return;
            }

            ewgridPlan._SinBotones = true;
            ewgridPlan._Asiento = _oAsiento;
            ewgridPlan._AsientoLinea = _oLineaAsiento;

            // A grid with plan data needs a loaded line marked as secondary; otherwise the
            // selector is cleared below.
            Boolean llConPlanAnalitico = _oLineaAsiento != null && _oLineaAsiento._Secundaria;
            if (llConPlanAnalitico)
            {
                if (String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._PlanAnalitico1))
                {
                    // With no company-level first plan, the line's plan 1 is used, or its plan 2
                    // when plan 1 is blank.
                    _cPlan1 = !String.IsNullOrWhiteSpace(_oLineaAsiento._PlanContable1) ? _oLineaAsiento._PlanContable1 : _oLineaAsiento._PlanContable2;
                }

                // With either automatic repartition option on, the grid's secondary rows are
                // refreshed and its plan is cleared rather than kept.
                if (_lSecuRepAuto || _lSecuRepAutoPrc)
                {
                    ewgridPlan._RefrescarSecundarias();
                    ewgridPlan._PlanContable = "";
                }
            }

            // Passing true whenever the line is null or not secondary means RefreshPlanAnalitico
            // never reads the grid's line in that case.
            RefreshPlanAnalitico(!llConPlanAnalitico);
            RefrescarDescripcionNivelAnalitico(_oLineaAsiento);
            // The grid is set read-only after every reload, since this panel only displays data.
            ewgridPlan._ReadOnly = true;
        }


        /// <summary>
        /// Sets the caption of the third panel. For a complete company plan, plan 1, manual mode
        /// and account 570, it reads "CA cta. 570, " plus the company's plan-1 name. For an
        /// incomplete plan, it uses the line's own plan definition with the "NA"/"Niveles" wording
        /// instead.
        /// </summary>
        private void RefrescarDescripcionNivelAnalitico(IAsientosLinea toIAsientosLinea)
        {
            if (!String.IsNullOrWhiteSpace(ewgridPlan._PlanContable))
            {
                // The cast needs _oAsiento to be the concrete Asientos type, which the constructor
                // creates.
                Asientos loAsientos = (Asientos)_oAsiento;

                ewRecuadro3.Visible = true;
                String lcNivelPlanDescripcion = String.Empty;
                if (loAsientos._EmpresaPlanAnaliticoCompleto)
                {
                    lcNivelPlanDescripcion = ewgridPlan._PlanAnalitico == 1 ? loAsientos._EmpresaNombrePlanAnalitico1 : loAsientos._EmpresaNombrePlanAnalitico2;
                    if (_lSecuManual)
                    {
                        ewRecuadro3.Text = "CA cta. " + toIAsientosLinea._Cuenta + ", " + lcNivelPlanDescripcion;
                    }
                    else
                    {
                        ewRecuadro3.Text = "Códigos analíticos cta. " + toIAsientosLinea._Cuenta + ", " + lcNivelPlanDescripcion;
                    }
                }
                else
                {
                    lcNivelPlanDescripcion = ewgridPlan._PlanAnalitico == 1 ? toIAsientosLinea._PlanContable1Definicion : toIAsientosLinea._PlanContable2Definicion;
                    if (_lSecuManual)
                        ewRecuadro3.Text = "NA cta. " + toIAsientosLinea._Cuenta + ", " + lcNivelPlanDescripcion;
                    else
                        ewRecuadro3.Text = "Niveles analíticos cta. " + toIAsientosLinea._Cuenta + ", " + lcNivelPlanDescripcion;
                }
            }
            else
            {
                // With no plan selected, no account is shown and only the generic title is set.
                ewRecuadro3.Text = (((Asientos)_oAsiento)._EmpresaPlanAnaliticoCompleto ? "Códigos" : "Niveles") + " analíticos";
            }
        }


        /// <summary>
        /// Builds the selector's filter from the line's plan codes. With both codes set, the filter
        /// becomes codigo = plan1 or codigo = plan2; with only plan 2 set, no leading "or" is
        /// added.
        /// </summary>
        private void RefreshPlanAnalitico(Boolean tlVaciar = false)
        {
            string lcWhere = String.Empty;
            Boolean llMostrarCombo = false;
            // The change handler is detached while the code and list are reset, so those resets do
            // not run AsignarPlanAnalitico partway through. Removing it first also keeps repeated
            // calls from adding duplicate handlers.
            txtPlanAnalitico._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtPlanAnalitico__Codigo_Cambiado);

            if (!tlVaciar && !String.IsNullOrWhiteSpace(ewgridPlan._AsientoLinea._PlanContable1))
            {
                lcWhere = " codigo = " + DB.SQLString(ewgridPlan._AsientoLinea._PlanContable1);
            }
            if (!tlVaciar && !String.IsNullOrWhiteSpace(ewgridPlan._AsientoLinea._PlanContable2))
            {
                lcWhere += !String.IsNullOrWhiteSpace(lcWhere) ? " or " : "";
                lcWhere += " codigo = " + DB.SQLString(ewgridPlan._AsientoLinea._PlanContable2);
            }

            if (tlVaciar || String.IsNullOrWhiteSpace(lcWhere))
            {
                llMostrarCombo = true;
                // "1=2" matches no rows, so the selector list is emptied.
                lcWhere = " 1=2 ";
                txtPlanAnalitico._Codigo = "";
                ewgridPlan._PlanContable = "";
            }

            txtPlanAnalitico._CargarTodosRegistros = false;
            txtPlanAnalitico._PrimeraVez = true;
            txtPlanAnalitico._Browser_Condicion = lcWhere;
            txtPlanAnalitico._Refresh();

            txtPlanAnalitico._ReadOnly = llMostrarCombo;
            txtPlanAnalitico._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtPlanAnalitico__Codigo_Cambiado);
            // Called once explicitly because the handler was detached during the refresh above.
            AsignarPlanAnalitico();
        }


        private void txtPlanAnalitico__Codigo_Cambiado()
        {
            AsignarPlanAnalitico();
        }


        /// <summary>
        /// Does nothing for an empty code or one already on the grid, which avoids redundant grid
        /// reloads and caption changes. Any other code becomes plan 1 if it equals _cPlan1, and
        /// plan 2 otherwise.
        /// </summary>
        private void AsignarPlanAnalitico()
        {
            string lcCodigoPlanAnalitico = txtPlanAnalitico._Codigo;
            if (!String.IsNullOrWhiteSpace(lcCodigoPlanAnalitico) && ewgridPlan._PlanContable != lcCodigoPlanAnalitico)
            {
                ewgridPlan._PlanContable = lcCodigoPlanAnalitico;
                ewgridPlan._PlanAnalitico = _cPlan1 == lcCodigoPlanAnalitico ? 1 : 2;
                RefrescarDescripcionNivelAnalitico(_oLineaAsiento);
            }
        }


        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Returns without changes when there is no row or the source lacks the columns
                // read below.
                if (_CurrentRow == null || !_CurrentRow.Table.Columns.Contains("NUMERO"))
                {
                    return;
                }

                string lcAsiento = _CurrentRow["NUMERO"].ToString();
                ewlabelAsiento.Text = "Asiento: " + lcAsiento;
                string lcArchivo = _CurrentRow["ARCHIVO"].ToString();
                ucDocumentoAsociado1._DocumentoAsociado = lcArchivo;
                ucDocumentoAsociado1._Enabled = !String.IsNullOrWhiteSpace(lcArchivo);
                ucDocumentoAsociado1._SoloVisualizar = true;

                var ldtObserva = new System.Data.DataTable();
                // The observations box is cleared when the query fails or finds no row.
                if (DB.SQLExec("Select observacio From " + DB.SQLDatabase("obserasi") + " Where asi = " +
                               DB.SQLString(_CurrentRow["ASI"]), ref ldtObserva) &&
                    ldtObserva.Rows.Count > 0)
                {
                    ewtextboxObserva.Text = ldtObserva.Rows[0]["observacio"].ToString();
                }
                else
                {
                    ewtextboxObserva.Text = "";
                }

                if (_lSecundar)
                {
                    Boolean llCargarPlanGrid = false;
                    String lcAsi = Convert.ToString(_CurrentRow["ASI"]).Trim();
                    // A non-numeric NUMERO throws here; the catch below logs it.
                    int liAsiento = Convert.ToInt32(lcAsiento);

                    System.Collections.IList source = ewgridPlan._Grid.DataSource as System.Collections.IList;

                    if (_oAsiento == null || (_oAsiento != null && _oAsiento._Numero != liAsiento))
                    {
                        _oAsiento._DescargarDatos();
                        _oAsiento._Load(_cEmpresa, liAsiento);
                    }

                    if (_oLineaAsiento == null || (_oLineaAsiento != null && _oLineaAsiento._Asi != lcAsi))
                    {
                        // FirstOrDefault leaves the line null when no line of the entry has this
                        // ASI.
                        _oLineaAsiento = _oAsiento._Lineas.Where(lin => lin._Asi == lcAsi).FirstOrDefault();
                        llCargarPlanGrid = true;
                    }

                    // The grid is also reloaded when it has no list data source, or when it is
                    // empty while the line is secondary.
                    if (!llCargarPlanGrid)
                    {
                        llCargarPlanGrid = (source == null);
                    }

                    if (!llCargarPlanGrid && (source != null))
                    {
                        llCargarPlanGrid = (source.Count == 0) && (_oLineaAsiento != null && _oLineaAsiento._Secundaria);
                    }

                    if (llCargarPlanGrid)
                    {
                        ConfigurarPlanGrid();
                    }

                    ewgridPlan._RevisarAnchoColumnas();
                    // The selector's maintenance option is shown only for a secondary line that
                    // has at least one plan code.
                    txtPlanAnalitico._Mostrar_Mante = (_oLineaAsiento != null && _oLineaAsiento._Secundaria && (!String.IsNullOrWhiteSpace(_oLineaAsiento._PlanContable1) || !String.IsNullOrWhiteSpace(_oLineaAsiento._PlanContable2)));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the panel may stay partly updated for
                // this row.
                DB.Registrar_Error(ex);
            }
        }


        #region Component Designer generated code


        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(System.Boolean disposing)
        {
            // Only a managed dispose releases the designer's component container.
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsientosBrowserExtension));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.ewtextboxObserva = new brinoria.objetos.ewtextbox();
            this.ewRecuadro3 = new brinoria.objetos.ewRecuadro();
            this.ewlabelAsiento = new brinoria.objetos.ewlabel();
            this.ucDocumentoAsociado1 = new brinoria.contabilidad.UserControls.ucDocumentoAsociado();
            this.ewgridPlan = new brinoria.contabilidad.UserControls.gridSecundariasAsiento();
            this.txtPlanAnalitico = new brinoria.txtbox.UserControls.txtPlanAnalitico();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewRecuadro1.SuspendLayout();
            this.ewRecuadro2.SuspendLayout();
            this.ewRecuadro3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 3;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewRecuadro1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewRecuadro2, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewRecuadro3, 2, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 17);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(711, 171);
            this.ewtablelayoutpanel1.TabIndex = 3;
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.ucDocumentoAsociado1);
            this.ewRecuadro1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRecuadro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(3, 3);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(171, 165);
            this.ewRecuadro1.TabIndex = 3;
            this.ewRecuadro1.TabStop = false;
            this.ewRecuadro1.Text = "Documento asociado";
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Controls.Add(this.ewtextboxObserva);
            this.ewRecuadro2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRecuadro2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro2.Location = new System.Drawing.Point(180, 3);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Size = new System.Drawing.Size(242, 165);
            this.ewRecuadro2.TabIndex = 4;
            this.ewRecuadro2.TabStop = false;
            this.ewRecuadro2.Text = "Observaciones";
            // 
            // ewtextboxObserva
            // 
            this.ewtextboxObserva._CanChangeStyle = false;
            this.ewtextboxObserva._ErrorValidation = false;
            this.ewtextboxObserva._NoMostrarTecladoTactil = false;
            this.ewtextboxObserva._PasswordChar = '\0';
            this.ewtextboxObserva._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxObserva._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxObserva._SoloNumeros = false;
            this.ewtextboxObserva._Tactil_Teclat_Numeric = false;
            this.ewtextboxObserva._Tooltip = "";
            this.ewtextboxObserva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxObserva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxObserva.Location = new System.Drawing.Point(3, 20);
            this.ewtextboxObserva.Multiline = true;
            this.ewtextboxObserva.Name = "ewtextboxObserva";
            this.ewtextboxObserva.ReadOnly = true;
            this.ewtextboxObserva.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxObserva.Size = new System.Drawing.Size(236, 142);
            this.ewtextboxObserva.TabIndex = 0;
            // 
            // ewRecuadro3
            // 
            this.ewRecuadro3.Controls.Add(this.txtPlanAnalitico);
            this.ewRecuadro3.Controls.Add(this.ewgridPlan);
            this.ewRecuadro3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRecuadro3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro3.Location = new System.Drawing.Point(428, 3);
            this.ewRecuadro3.Name = "ewRecuadro3";
            this.ewRecuadro3.Size = new System.Drawing.Size(280, 165);
            this.ewRecuadro3.TabIndex = 5;
            this.ewRecuadro3.TabStop = false;
            this.ewRecuadro3.Text = "Plan analítico";
            // 
            // ewlabelAsiento
            // 
            this.ewlabelAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelAsiento.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewlabelAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAsiento.Location = new System.Drawing.Point(0, 0);
            this.ewlabelAsiento.Name = "ewlabelAsiento";
            this.ewlabelAsiento.Size = new System.Drawing.Size(711, 17);
            this.ewlabelAsiento.TabIndex = 2;
            this.ewlabelAsiento.Text = "Asiento";
            // 
            // ucDocumentoAsociado1
            // 
            this.ucDocumentoAsociado1._DocumentoAsociado = "";
            this.ucDocumentoAsociado1._Enabled = false;
            this.ucDocumentoAsociado1._SoloVisualizar = false;
            this.ucDocumentoAsociado1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucDocumentoAsociado1.Location = new System.Drawing.Point(3, 21);
            this.ucDocumentoAsociado1.Margin = new System.Windows.Forms.Padding(0);
            this.ucDocumentoAsociado1.Name = "ucDocumentoAsociado1";
            this.ucDocumentoAsociado1.Size = new System.Drawing.Size(165, 30);
            this.ucDocumentoAsociado1.TabIndex = 8;
            // 
            // ewgridPlan
            // 
            this.ewgridPlan._ReadOnly = false;
            this.ewgridPlan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridPlan.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewgridPlan.Location = new System.Drawing.Point(3, 20);
            this.ewgridPlan.Name = "ewgridPlan";
            this.ewgridPlan.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.ewgridPlan.Size = new System.Drawing.Size(274, 142);
            this.ewgridPlan.TabIndex = 0;
            // 
            // txtPlanAnalitico
            // 
            this.txtPlanAnalitico._Alto_Despleg_Combo = 106;
            this.txtPlanAnalitico._Ancho_Despleg_Combo = 197;
            this.txtPlanAnalitico._AnchoCombo = 0;
            this.txtPlanAnalitico._Autoload_Mante_FirstValue = false;
            this.txtPlanAnalitico._CaracterAncho = ' ';
            this.txtPlanAnalitico._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlanAnalitico._CrearManteSiCodigoNoExiste = true;
            this.txtPlanAnalitico._Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPlanAnalitico._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlanAnalitico._ListaTodosCodigos")));
            this.txtPlanAnalitico._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlanAnalitico._Mostrar_Mensaje = true;
            this.txtPlanAnalitico._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlanAnalitico._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlanAnalitico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlanAnalitico.Location = new System.Drawing.Point(10, 20);
            this.txtPlanAnalitico.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtPlanAnalitico.Name = "txtPlanAnalitico";
            this.txtPlanAnalitico.Size = new System.Drawing.Size(200, 24);
            this.txtPlanAnalitico.TabIndex = 1;
            // 
            // AsientosBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Controls.Add(this.ewlabelAsiento);
            this.Name = "AsientosBrowserExtension";
            this.Size = new System.Drawing.Size(711, 188);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro2.ResumeLayout(false);
            this.ewRecuadro2.PerformLayout();
            this.ewRecuadro3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Receives the current entry and line in ConfigurarPlanGrid; its _PlanContable and
        /// _PlanAnalitico values drive the panel caption.
        /// </summary>
        private gridSecundariasAsiento ewgridPlan;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewtextbox ewtextboxObserva;
        private brinoria.objetos.ewlabel ewlabelAsiento;
        private ucDocumentoAsociado ucDocumentoAsociado1;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
        private brinoria.objetos.ewRecuadro ewRecuadro3;
        /// <summary>
        /// Its code-changed event is wired and unwired in RefreshPlanAnalitico and feeds
        /// AsignarPlanAnalitico.
        /// </summary>
        private brinoria.txtbox.UserControls.txtPlanAnalitico txtPlanAnalitico;

        #endregion

    }
}
