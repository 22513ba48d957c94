/*
 * Shows a sale document header as a one-column table of seven label-and-field rows: warehouse with
 * a RECC checkbox, salesperson, payment method, operator, comment, "obra" and tariff. When the
 * handle is created, rows are hidden according to global flags, profile variables and the document
 * type. _Binding hands the current document to the fields and _Refresh reloads them, both gated by
 * the same predicates that decide visibility. Every hide goes through HeightRowStyle, which zeroes
 * that row and shares the height percentages among the rows still shown, tracked in
 * _nRowsVisibles.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.perfiles.Forms;
using brinoria.txtbox.UserControls;
using brinoria.global;

#endregion

namespace brinoria.docsven
{
    public class InfDocsPaginaVentaCabecera : InfDocsPaginaBase
    {
        #region Constructors

        /// <summary>
        /// Takes the visible-row count from the row styles that InitializeComponent has just
        /// created; in design mode the field initializer value of 6 is kept instead.
        /// </summary>
        public InfDocsPaginaVentaCabecera()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _nRowsVisibles = ewtablelayoutpanelInformacion.RowStyles.Count;
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// True for every document type except a sale quote, unless _EsAsesorContable is set. This
        /// is the reverse of ComentarioOperativo, so a quote shows the comment row in place of the
        /// warehouse row.
        /// </summary>
        private Boolean AlmacenOperativo(eTipoDocumento toTipoDocumento)
        {
            return (toTipoDocumento != eTipoDocumento.PresupuestoVenta)
                   && (!EW_GLOBAL._EsAsesorContable);
        }


        /// <summary>
        /// Reads the _TipoDocumento property, unlike AlmacenOperativo, which takes the type as an
        /// argument.
        /// </summary>
        private Boolean ComentarioOperativo()
        {
            return ((_TipoDocumento == eTipoDocumento.PresupuestoVenta)
                    && (!EW_GLOBAL._EsAsesorContable));
        }


        private Boolean VendedorOperativo()
        {
            return (!EW_GLOBAL._EsAsesorContable);
        }


        private Boolean TarifaOperativa()
        {
            return !EW_GLOBAL._EsAsesorContable;
        }


        /// <summary>
        /// True in the designer, while profiles are being edited, or when the wl_obra variable is
        /// true.
        /// </summary>
        private Boolean ObraOperativa()
        {
            return DesignMode
                   || (Convert.ToBoolean(EW_GLOBAL._EdicionPerfiles))
                   || (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")));
        }

        /// <summary>
        /// Visibility is settled here, after the handle exists, so that FindForm can reach the
        /// parent form.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {

            base.OnHandleCreated(e);

            if (!DesignMode)
            {
                Boolean lbOperario = false;

                /* Si estamos en EDL, comprobar si el operario está activo para asegurarse
                   que el operario no aparece aunque éste activo en el perfil 
                   (para dar compatibilidad con clientesEDC que utilizan el mismo perfil
                   para abrir EDC y EDL) (1.36.06) */
                
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)) == false)
                {

                    // While profiles are being edited the operator row stays visible.
                    lbOperario = Convert.ToBoolean(EW_GLOBAL._EdicionPerfiles);

                    // Outside profile editing, the wl_Operari variable is consulted only when no
                    // document is attached; with a document and no profile editing, lbOperario
                    // stays false and the operator row is hidden.
                    if ((!lbOperario) && (_Documento == null))
                    {
                        lbOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));
                    }
                    if (!lbOperario)
                    {
                        OcultarOperario();
                    }


                    // Si queremos visualizar el perfil de forma correcta es necesario declarar el tipo documento del formulario padre
                    // Si le hemos indicado un documento del formulario padre, seguro que estmos en el perfil de un Presupuesto
                    // En caso contrario no le hemos indicado este parámetro y no sabemos que perfil estamos mostrando                   
                    
                    if (_Documento == null)
                    {                        
                        // El formulario se cargará con el perfil seleccionado actualmente entre presupuesto o pedido venta.                         
                        Form loFormulario = FindForm();

                        // Vemos si el formulario abierto es el perfil
                        // Nos aseguramos por tanto de que no estamos en modo visualización
                        if (loFormulario != null)
                        { 
                            // With no document the control is expected to sit on a
                            // frmGestionPerfil; any other parent form makes this cast throw
                            // InvalidCastException.
                            frmGestionPerfil loPerfil = (frmGestionPerfil)loFormulario;                             
                            // A _Tipodoc of 4 is passed through unchanged and any other value
                            // becomes 0. For example, 2 and 0 both configure the layout for type
                            // 0.
                            ConfiguracionVisualTipoDocumento
                                        ((eTipoDocumento)(loPerfil._Tipodoc == 4 ? 4 : 0));
                        }
                    }
                }
                if (!VendedorOperativo())
                {
                    OcultarVendedor();
                }
                if (!TarifaOperativa())
                {
                    OcultarTarifa();
                }
                // The obra row starts hidden in InitializeComponent, so when it is enabled it has
                // to be made visible explicitly.
                if (!ObraOperativa())
                {
                    OcultarObra();
                }
                else
                {
                    txtObraVentas.Visible = true;
                    ewlabelObra.Visible = true;
                    // The label takes its caption from the wc_desobra variable, trimmed and
                    // followed by a colon; for example, "  Obra " becomes "Obra:".
                    ewlabelObra.Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim() + ":";
                }
            }
        }


        /// <summary>
        /// Does nothing until a document is attached. Warehouse, salesperson, comment and tariff
        /// are refreshed only when their predicate allows it, matching _Binding. Payment, operator,
        /// obra and RECC are refreshed even when their row is hidden.
        /// </summary>
        public override void _Refresh()
        {
            if (_Documento != null)
            {
                if (AlmacenOperativo(_TipoDocumento))
                {
                    txtAlmacen._Refresh();
                }
                txtFormaPagoCompras._Refresh();
                if (VendedorOperativo())
                {
                    txtVendedor._Refresh();
                }
                txtOperario._Refresh();
                txtObraVentas._Refresh();
                chRecc._Refresh();

                if (ComentarioOperativo())
                {
                    txtComentario._Refresh();
                }
                if (TarifaOperativa())
                {
                    txtTarifa._Refresh();
                }
            }
        }


        /// <summary>
        /// The gates must stay in step with _Refresh, because a field that was never given the
        /// document is never refreshed either.
        /// </summary>
        public override void _Binding()
        {
            if (_Documento != null)
            {
                if (AlmacenOperativo(_TipoDocumento))
                {
                    txtAlmacen._Documento = _Documento;
                }
                txtFormaPagoCompras._Documento = _Documento;
                if (VendedorOperativo())
                {
                    txtVendedor._Documento = _Documento;
                }
                txtOperario._Documento = _Documento;
                txtObraVentas._Documento = _Documento;
                chRecc._Documento = _Documento;
                if (ComentarioOperativo())
                {
                    txtComentario._Documento = _Documento;
                }
                if (TarifaOperativa())
                {
                    txtTarifa._Documento = _Documento;
                }
            }
        }


        public override void _ConfiguracionVisualTipoDocumento()
        {
            ConfiguracionVisualTipoDocumento(_TipoDocumento);
        }


        /// <summary>
        /// For a quote without _EsAsesorContable, only the warehouse row is hidden. In every other
        /// case the comment row is hidden, and the warehouse row is hidden too when
        /// AlmacenOperativo is false, which for these cases happens only when _EsAsesorContable is
        /// set.
        /// </summary>
        private void ConfiguracionVisualTipoDocumento(eTipoDocumento toTipoDocumento)
        {
            if ((toTipoDocumento == eTipoDocumento.PresupuestoVenta) && (!EW_GLOBAL._EsAsesorContable))
            {
                OcultarAlmacen();
            }
            else
            {
                OcultarComentario();
                if (!AlmacenOperativo(toTipoDocumento))
                {
                    OcultarAlmacen();
                }
            }
        }

        /// <summary>
        /// The row indexes passed to HeightRowStyle match the table positions set in
        /// InitializeComponent: 0 warehouse, 1 salesperson, 3 operator, 4 comment, 5 obra, 6
        /// tariff.
        /// </summary>
        private void OcultarAlmacen()
        {
            txtAlmacen.Visible = false;
            ewlabelAlmacen.Visible = false;
            HeightRowStyle(0, 0);
        }


        private void OcultarComentario()
        {
            txtComentario.Visible = false;
            ewlabelComentario.Visible = false;
            HeightRowStyle(4, 0);
        }


        private void OcultarVendedor()
        {
            txtVendedor.Visible = false;
            ewlabelVendedor.Visible = false;
            HeightRowStyle(1, 0);
        }


        private void OcultarTarifa()
        {
            txtTarifa.Visible = false;
            ewlabelTarifa.Visible = false;
            HeightRowStyle(6, 0);
        }


        private void OcultarOperario()
        {
            txtOperario.Visible = false;
            ewlabelOperario.Visible = false;
            HeightRowStyle(3, 0);
        }


        private void OcultarObra()
        {
            txtObraVentas.Visible = false;
            ewlabelObra.Visible = false;
            HeightRowStyle(5, 0);
        }


        /// <summary>
        /// Callers pass only 0. A row whose height is already 0 is left alone, so hiding the same
        /// row twice does not lower _nRowsVisibles twice.
        /// </summary>
        private void HeightRowStyle(Int32 tnRow, Int32 tnHeight)
        {
            if (ewtablelayoutpanelInformacion.RowStyles[tnRow].Height != tnHeight)
            {
                if (ewtablelayoutpanelInformacion.RowStyles[tnRow].Height != tnHeight)
                {
                    ewtablelayoutpanelInformacion.RowStyles[tnRow].Height = tnHeight;
                    if (tnHeight == 0)
                    {
                        Int32 lnPaddingBottom = 0;
                        // _nRowsVisibles is shared by every hide during the control's life, so
                        // each call divides by the count left after all earlier hides.
                        _nRowsVisibles = _nRowsVisibles - 1;

                        var lRowStylesCount = ewtablelayoutpanelInformacion.RowStyles.Count;
                        // Integer division, so 100 rows do not add up exactly: from 8 styles, one
                        // hide gives 100/7 = 14 and a second gives 100/6 = 16.
                        var lnPaddingPercent = 100/_nRowsVisibles;

                        // With two rows left, half of the panel's height becomes bottom padding,
                        // so those rows take the upper half; for the designed 134-pixel panel that
                        // is 67 pixels.
                        if (_nRowsVisibles == 2)
                        {
                            lnPaddingBottom = ewtablelayoutpanelInformacion.Height / 2;
                        }

                        for (Int32 i = 0; i < lRowStylesCount; i++)
                        {
                            // The row being hidden and rows already at 0 are skipped, so hidden
                            // rows stay collapsed while every other row gets the new share.
                            if ((tnRow != i) && (ewtablelayoutpanelInformacion.RowStyles[i].Height != 0))
                            {
                                ewtablelayoutpanelInformacion.RowStyles[i].Height = lnPaddingPercent;
                            }
                        }
                        var loPaddingChange = new Padding(0, 0, 0, lnPaddingBottom);
                        // Padding is assigned only when it differs, so repeated hides that keep
                        // the same padding leave the panel's Padding untouched.
                        if (loPaddingChange != ewtablelayoutpanelInformacion.Padding)
                        {
                            ewtablelayoutpanelInformacion.Padding = loPaddingChange;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Disposes the designer component container; child controls are released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }



        /// <summary>
        /// Places one panel per table row, each with its label at x 12 and its field at x 110. The
        /// warehouse panel also holds the RECC checkbox, which is created hidden. The table gets
        /// seven equal percentage rows and one 20-pixel absolute row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfDocsPaginaVentaCabecera));
            this.ewtablelayoutpanelInformacion = new ewtablelayoutpanel();
            this.ewpanelTarifa = new ewpanel();
            this.txtTarifa = new txtTarifa();
            this.ewlabelTarifa = new ewlabel();
            this.ewpanelObra = new ewpanel();
            this.txtObraVentas = new brinoria.txtbox.UserControls.txtObraVentas();
            this.ewlabelObra = new ewlabel();
            this.ewpanelComentario = new ewpanel();
            this.ewlabelComentario = new ewlabel();
            this.txtComentario = new txtNota();
            this.ewpanelOperario = new ewpanel();
            this.ewlabelOperario = new ewlabel();
            this.txtOperario = new txtOperario();
            this.ewpanelFormaPago = new ewpanel();
            this.txtFormaPagoCompras = new brinoria.txtbox.UserControls.txtFormaPagoCompras();
            this.ewlabelFormaPago = new ewlabel();
            this.ewpanelVendedor = new ewpanel();
            this.txtVendedor = new brinoria.txtbox.UserControls.txtVendedor();
            this.ewlabelVendedor = new ewlabel();
            this.ewpanelAlmacen = new ewpanel();
            this.ewlabelAlmacen = new ewlabel();
            this.txtAlmacen = new txtAlmacen();
            this.chRecc = new chRecc();
            this.ewtablelayoutpanelInformacion.SuspendLayout();
            this.ewpanelTarifa.SuspendLayout();
            this.ewpanelObra.SuspendLayout();
            this.ewpanelComentario.SuspendLayout();
            this.ewpanelOperario.SuspendLayout();
            this.ewpanelFormaPago.SuspendLayout();
            this.ewpanelVendedor.SuspendLayout();
            this.ewpanelAlmacen.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanelInformacion
            // 
            this.ewtablelayoutpanelInformacion.ColumnCount = 1;
            this.ewtablelayoutpanelInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelTarifa, 0, 6);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelObra, 0, 5);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelComentario, 0, 4);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelOperario, 0, 3);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelFormaPago, 0, 2);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelVendedor, 0, 1);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelAlmacen, 0, 0);
            this.ewtablelayoutpanelInformacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewtablelayoutpanelInformacion.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelInformacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelInformacion.Name = "ewtablelayoutpanelInformacion";
            this.ewtablelayoutpanelInformacion.RowCount = 7;
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelInformacion.Size = new System.Drawing.Size(405, 134);
            this.ewtablelayoutpanelInformacion.TabIndex = 1;
            // 
            // ewpanelTarifa
            // 
            this.ewpanelTarifa.Controls.Add(this.txtTarifa);
            this.ewpanelTarifa.Controls.Add(this.ewlabelTarifa);
            this.ewpanelTarifa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewpanelTarifa.Location = new System.Drawing.Point(0, 114);
            this.ewpanelTarifa.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTarifa.Name = "ewpanelTarifa";
            this.ewpanelTarifa.Size = new System.Drawing.Size(405, 20);
            this.ewpanelTarifa.TabIndex = 6;
            // 
            // txtTarifa
            // 
            this.txtTarifa._Alto_Despleg_Combo = 106;
            this.txtTarifa._Ancho_Despleg_Combo = 197;
            this.txtTarifa._AnchoCombo = 0;
            this.txtTarifa._Autoload_Mante_FirstValue = false;
            this.txtTarifa._CaracterAncho = ' ';
            this.txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa._CrearManteSiCodigoNoExiste = true;
            this.txtTarifa._Documento = null;
            this.txtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa._ListaTodosCodigos")));
            this.txtTarifa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTarifa._Mostrar_Mensaje = true;
            this.txtTarifa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTarifa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTarifa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtTarifa.Location = new System.Drawing.Point(110, -2);
            this.txtTarifa.Margin = new System.Windows.Forms.Padding(0);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(284, 25);
            this.txtTarifa.TabIndex = 0;
            // 
            // ewlabelTarifa
            // 
            this.ewlabelTarifa.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelTarifa.AutoSize = true;
            this.ewlabelTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewlabelTarifa.Location = new System.Drawing.Point(12, 1);
            this.ewlabelTarifa.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelTarifa.Name = "ewlabelTarifa";
            this.ewlabelTarifa.Size = new System.Drawing.Size(44, 17);
            this.ewlabelTarifa.TabIndex = 2;
            this.ewlabelTarifa.Text = "Tarifa:";
            // 
            // ewpanelObra
            // 
            this.ewpanelObra.Controls.Add(this.txtObraVentas);
            this.ewpanelObra.Controls.Add(this.ewlabelObra);
            this.ewpanelObra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelObra.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewpanelObra.Location = new System.Drawing.Point(0, 95);
            this.ewpanelObra.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelObra.Name = "ewpanelObra";
            this.ewpanelObra.Size = new System.Drawing.Size(405, 19);
            this.ewpanelObra.TabIndex = 5;
            // 
            // txtObraVentas
            // 
            this.txtObraVentas._Alto_Despleg_Combo = 106;
            this.txtObraVentas._Ancho_Despleg_Combo = 197;
            this.txtObraVentas._AnchoCombo = 0;
            this.txtObraVentas._Autoload_Mante_FirstValue = false;
            this.txtObraVentas._CaracterAncho = 'X';
            this.txtObraVentas._Cliente = "";
            this.txtObraVentas._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtObraVentas._CrearManteSiCodigoNoExiste = true;
            this.txtObraVentas._Documento = null;
            this.txtObraVentas._Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtObraVentas._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtObraVentas._ListaTodosCodigos")));
            this.txtObraVentas._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtObraVentas._Mostrar_Mensaje = true;
            this.txtObraVentas._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtObraVentas._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtObraVentas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtObraVentas.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtObraVentas.Location = new System.Drawing.Point(110, -2);
            this.txtObraVentas.Margin = new System.Windows.Forms.Padding(0);
            this.txtObraVentas.Name = "txtObraVentas";
            this.txtObraVentas.Size = new System.Drawing.Size(284, 25);
            this.txtObraVentas.TabIndex = 0;
            this.txtObraVentas.Visible = false;
            // 
            // ewlabelObra
            // 
            this.ewlabelObra.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelObra.AutoSize = true;
            this.ewlabelObra.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewlabelObra.Location = new System.Drawing.Point(12, 1);
            this.ewlabelObra.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelObra.Name = "ewlabelObra";
            this.ewlabelObra.Size = new System.Drawing.Size(47, 17);
            this.ewlabelObra.TabIndex = 2;
            this.ewlabelObra.Text = "Obras:";
            this.ewlabelObra.Visible = false;
            // 
            // ewpanelComentario
            // 
            this.ewpanelComentario.Controls.Add(this.ewlabelComentario);
            this.ewpanelComentario.Controls.Add(this.txtComentario);
            this.ewpanelComentario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelComentario.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewpanelComentario.Location = new System.Drawing.Point(0, 76);
            this.ewpanelComentario.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelComentario.Name = "ewpanelComentario";
            this.ewpanelComentario.Size = new System.Drawing.Size(405, 19);
            this.ewpanelComentario.TabIndex = 4;
            // 
            // ewlabelComentario
            // 
            this.ewlabelComentario.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelComentario.AutoSize = true;
            this.ewlabelComentario.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewlabelComentario.Location = new System.Drawing.Point(12, 1);
            this.ewlabelComentario.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelComentario.Name = "ewlabelComentario";
            this.ewlabelComentario.Size = new System.Drawing.Size(79, 17);
            this.ewlabelComentario.TabIndex = 4;
            this.ewlabelComentario.Text = "Comentario:";
            // 
            // txtComentario
            // 
            this.txtComentario._CanChangeStyle = false;
            this.txtComentario._Documento = null;
            this.txtComentario._ErrorValidation = false;
            this.txtComentario._NoMostrarTecladoTactil = false;
            this.txtComentario._PasswordChar = '\0';
            this.txtComentario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtComentario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtComentario._ReadOnly = false;            
            this.txtComentario._SoloNumeros = false;
            this.txtComentario._Tactil_Teclat_Numeric = false;
            this.txtComentario._Tooltip = "";
            this.txtComentario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComentario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtComentario.Location = new System.Drawing.Point(110, -2);
            this.txtComentario.Margin = new System.Windows.Forms.Padding(0);
            this.txtComentario.MaxLength = 30;
            this.txtComentario.Name = "txtComentario";
            this.txtComentario.Size = new System.Drawing.Size(293, 24);
            this.txtComentario.TabIndex = 0;
            // 
            // ewpanelOperario
            // 
            this.ewpanelOperario.Controls.Add(this.ewlabelOperario);
            this.ewpanelOperario.Controls.Add(this.txtOperario);
            this.ewpanelOperario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewpanelOperario.Location = new System.Drawing.Point(0, 57);
            this.ewpanelOperario.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelOperario.Name = "ewpanelOperario";
            this.ewpanelOperario.Size = new System.Drawing.Size(405, 19);
            this.ewpanelOperario.TabIndex = 3;
            // 
            // ewlabelOperario
            // 
            this.ewlabelOperario.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelOperario.AutoSize = true;
            this.ewlabelOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewlabelOperario.Location = new System.Drawing.Point(12, 1);
            this.ewlabelOperario.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelOperario.Name = "ewlabelOperario";
            this.ewlabelOperario.Size = new System.Drawing.Size(64, 17);
            this.ewlabelOperario.TabIndex = 3;
            this.ewlabelOperario.Text = "Operario:";
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._AnchoCombo = 0;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._CaracterAncho = 'X';
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._CrearManteSiCodigoNoExiste = true;
            this.txtOperario._Documento = null;
            this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
            this.txtOperario._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario._ValidarClaveOperario = false;
            this.txtOperario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtOperario.Location = new System.Drawing.Point(110, -2);
            this.txtOperario.Margin = new System.Windows.Forms.Padding(0);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size(284, 25);
            this.txtOperario.TabIndex = 0;
            // 
            // ewpanelFormaPago
            // 
            this.ewpanelFormaPago.Controls.Add(this.txtFormaPagoCompras);
            this.ewpanelFormaPago.Controls.Add(this.ewlabelFormaPago);
            this.ewpanelFormaPago.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewpanelFormaPago.Location = new System.Drawing.Point(0, 38);
            this.ewpanelFormaPago.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFormaPago.Name = "ewpanelFormaPago";
            this.ewpanelFormaPago.Size = new System.Drawing.Size(405, 19);
            this.ewpanelFormaPago.TabIndex = 2;
            // 
            // txtFormaPagoCompras
            // 
            this.txtFormaPagoCompras._Alto_Despleg_Combo = 106;
            this.txtFormaPagoCompras._Ancho_Despleg_Combo = 197;
            this.txtFormaPagoCompras._AnchoCombo = 0;
            this.txtFormaPagoCompras._Autoload_Mante_FirstValue = false;
            this.txtFormaPagoCompras._CaracterAncho = 'X';
            this.txtFormaPagoCompras._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaPagoCompras._CrearManteSiCodigoNoExiste = true;
            this.txtFormaPagoCompras._Documento = null;
            this.txtFormaPagoCompras._Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtFormaPagoCompras._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaPagoCompras._ListaTodosCodigos")));
            this.txtFormaPagoCompras._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFormaPagoCompras._Mostrar_Mensaje = true;
            this.txtFormaPagoCompras._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFormaPagoCompras._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaPagoCompras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFormaPagoCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtFormaPagoCompras.Location = new System.Drawing.Point(110, -2);
            this.txtFormaPagoCompras.Margin = new System.Windows.Forms.Padding(0);
            this.txtFormaPagoCompras.Name = "txtFormaPagoCompras";
            this.txtFormaPagoCompras.Size = new System.Drawing.Size(284, 25);
            this.txtFormaPagoCompras.TabIndex = 0;
            // 
            // ewlabelFormaPago
            // 
            this.ewlabelFormaPago.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelFormaPago.AutoSize = true;
            this.ewlabelFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewlabelFormaPago.Location = new System.Drawing.Point(12, 1);
            this.ewlabelFormaPago.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelFormaPago.Name = "ewlabelFormaPago";
            this.ewlabelFormaPago.Size = new System.Drawing.Size(54, 17);
            this.ewlabelFormaPago.TabIndex = 3;
            this.ewlabelFormaPago.Text = "F. Pago:";
            // 
            // ewpanelVendedor
            // 
            this.ewpanelVendedor.Controls.Add(this.txtVendedor);
            this.ewpanelVendedor.Controls.Add(this.ewlabelVendedor);
            this.ewpanelVendedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewpanelVendedor.Location = new System.Drawing.Point(0, 19);
            this.ewpanelVendedor.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelVendedor.Name = "ewpanelVendedor";
            this.ewpanelVendedor.Size = new System.Drawing.Size(405, 19);
            this.ewpanelVendedor.TabIndex = 1;
            // 
            // txtVendedor
            // 
            this.txtVendedor._Alto_Despleg_Combo = 106;
            this.txtVendedor._Ancho_Despleg_Combo = 197;
            this.txtVendedor._AnchoCombo = 0;
            this.txtVendedor._Autoload_Mante_FirstValue = false;
            this.txtVendedor._CaracterAncho = 'X';
            this.txtVendedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtVendedor._CrearManteSiCodigoNoExiste = true;
            this.txtVendedor._Documento = null;
            this.txtVendedor._Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtVendedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtVendedor._ListaTodosCodigos")));
            this.txtVendedor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtVendedor._Mostrar_Mensaje = true;
            this.txtVendedor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtVendedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtVendedor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtVendedor.Location = new System.Drawing.Point(110, -2);
            this.txtVendedor.Margin = new System.Windows.Forms.Padding(0);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(284, 25);
            this.txtVendedor.TabIndex = 0;
            // 
            // ewlabelVendedor
            // 
            this.ewlabelVendedor.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelVendedor.AutoSize = true;
            this.ewlabelVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewlabelVendedor.Location = new System.Drawing.Point(12, 1);
            this.ewlabelVendedor.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelVendedor.Name = "ewlabelVendedor";
            this.ewlabelVendedor.Size = new System.Drawing.Size(69, 17);
            this.ewlabelVendedor.TabIndex = 5;
            this.ewlabelVendedor.Text = "Vendedor:";
            // 
            // ewpanelAlmacen
            // 
            this.ewpanelAlmacen.Controls.Add(this.ewlabelAlmacen);
            this.ewpanelAlmacen.Controls.Add(this.txtAlmacen);
            this.ewpanelAlmacen.Controls.Add(this.chRecc);
            this.ewpanelAlmacen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewpanelAlmacen.Location = new System.Drawing.Point(0, 0);
            this.ewpanelAlmacen.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAlmacen.Name = "ewpanelAlmacen";
            this.ewpanelAlmacen.Size = new System.Drawing.Size(405, 19);
            this.ewpanelAlmacen.TabIndex = 0;
            // 
            // ewlabelAlmacen
            // 
            this.ewlabelAlmacen.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelAlmacen.AutoSize = true;
            this.ewlabelAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.ewlabelAlmacen.Location = new System.Drawing.Point(12, 1);
            this.ewlabelAlmacen.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelAlmacen.Name = "ewlabelAlmacen";
            this.ewlabelAlmacen.Size = new System.Drawing.Size(60, 17);
            this.ewlabelAlmacen.TabIndex = 2;
            this.ewlabelAlmacen.Text = "Almacén:";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 197;
            this.txtAlmacen._AnchoCombo = 0;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._CaracterAncho = 'X';
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtAlmacen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen._ListaTodosCodigos")));
            this.txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.txtAlmacen.Location = new System.Drawing.Point(110, -2);
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding(0);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(221, 25);
            this.txtAlmacen.TabIndex = 0;
            // 
            // chRecc
            // 
            this.chRecc._Documento = null;
            this.chRecc._GuardarEnSettings = false;
            this.chRecc._OpcionConfiguracion = "";
            this.chRecc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chRecc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chRecc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chRecc.AutoSize = true;
            this.chRecc.Font = new System.Drawing.Font("Segoe UI", 9.5F); 
            this.chRecc.Location = new System.Drawing.Point(348, 1);
            this.chRecc.Margin = new System.Windows.Forms.Padding(0);
            this.chRecc.Name = "chRecc";
            this.chRecc.Size = new System.Drawing.Size(58, 21);
            this.chRecc.TabIndex = 4;
            this.chRecc.Text = "RECC";
            this.chRecc.UseVisualStyleBackColor = true;
            this.chRecc.Visible = false;
            // 
            // InfDocsPaginaVentaCabecera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanelInformacion);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InfDocsPaginaVentaCabecera";
            this.Size = new System.Drawing.Size(405, 134);
            this.ewtablelayoutpanelInformacion.ResumeLayout(false);
            this.ewpanelTarifa.ResumeLayout(false);
            this.ewpanelTarifa.PerformLayout();
            this.ewpanelObra.ResumeLayout(false);
            this.ewpanelObra.PerformLayout();
            this.ewpanelComentario.ResumeLayout(false);
            this.ewpanelComentario.PerformLayout();
            this.ewpanelOperario.ResumeLayout(false);
            this.ewpanelOperario.PerformLayout();
            this.ewpanelFormaPago.ResumeLayout(false);
            this.ewpanelFormaPago.PerformLayout();
            this.ewpanelVendedor.ResumeLayout(false);
            this.ewpanelVendedor.PerformLayout();
            this.ewpanelAlmacen.ResumeLayout(false);
            this.ewpanelAlmacen.PerformLayout();
            this.ResumeLayout(false);
        }



        #endregion

        #region Fields

        private IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanelInformacion;
        private ewpanel ewpanelAlmacen;
        private ewlabel ewlabelAlmacen;
        private txtAlmacen txtAlmacen;
        private ewpanel ewpanelVendedor;
        private chRecc chRecc;
        private ewlabel ewlabelFormaPago;
        private txtFormaPagoCompras txtFormaPagoCompras;
        private ewpanel ewpanelFormaPago;
        private ewpanel ewpanelOperario;
        private ewlabel ewlabelOperario;
        private txtOperario txtOperario;
        private ewpanel ewpanelObra;
        private ewlabel ewlabelObra;
        private txtVendedor txtVendedor;
        private ewlabel ewlabelVendedor;
        private brinoria.txtbox.UserControls.txtObraVentas txtObraVentas;        
        /// <summary>
        /// Overwritten by the constructor outside design mode, then lowered by one for each row
        /// that HeightRowStyle collapses.
        /// </summary>
        private int _nRowsVisibles = 6;
        private ewpanel ewpanelComentario;
        private txtNota txtComentario;
        private ewlabel ewlabelComentario;
        private ewpanel ewpanelTarifa;
        private txtTarifa txtTarifa;
        private ewlabel ewlabelTarifa;
        #endregion
    }
}
