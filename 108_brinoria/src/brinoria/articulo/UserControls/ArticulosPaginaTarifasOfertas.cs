/*
 * Shows an Articulo's offers in an editable grid as one tab page of a maintenance form. Outside
 * design mode, the second constructor hooks the grid's new-row event, stores the maintained object
 * and owning form, then gives the grid to the offers collection and auto-sizes its columns. New
 * rows get default values. _BloquearControles switches the grid between read-only and editable.
 * When _lSage50 is set, _Binding shows or hides the size and colour columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.articulo.UserControls
{
    public class ArticulosPaginaTarifasOfertas : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        #region Campos

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelOfertas;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.UserControls.Mantegrid mtgOfertas;

        #endregion

        #region Constructores

        #region ArticulosPaginaTarifasOfertas

        public ArticulosPaginaTarifasOfertas()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The order matters: constructorVarios reads _oArticulo, so it must run after _ewMante is
        /// assigned. The parameterless constructor wires nothing and leaves _ewMante unset.
        /// </summary>
        public ArticulosPaginaTarifasOfertas(brinoria.ewbase.ewMante toArticulo, brinoria.formul.FormBase loForm = null)
        {
            this.InitializeComponent();

            // In design mode no event is hooked and _ewMante stays unset, so _oArticulo must not
            // be used there.
            if (!this.DesignMode)
            {
                this.eventosControles();

                this._ewMante = toArticulo;
                this._oForm = loForm;

                this.constructorVarios();
            }
        }

        #endregion

        #endregion

        private void constructorVarios()
        {
            brinoria.articulo.Articulo.Ofertas oOferta = this._oArticulo._Ofertas;
            // The grid is assigned only when the offers collection has none, so a grid already
            // attached is kept.
            if (oOferta._Grid == null)
            {
                oOferta._Grid = this.mtgOfertas;
            }
            brinoria.objetos.ExtensionesGrids.__AutoSizeColumnsMode(this.mtgOfertas._Grid);
        }

        #region Propiedades

        #region _oArticulo

        public brinoria.articulo.Articulo _oArticulo
        {
            get
            {
                // The cast throws if _ewMante holds something other than an Articulo. A null
                // _ewMante yields null.
                return (brinoria.articulo.Articulo)this._ewMante;
            }
        }

        #endregion

        #region _Articulo

        public string _Articulo
        {
            get
            {
                return this._ewMante._Codigo;
            }
        }

        #endregion 

        #endregion

        #region Apartado Auxiliares

        #region Evento

        #region Eventos Controles

        protected override void eventosControles()
        {
            this.mtgOfertas._Row_New_After += new objetos.UserControls.Mantegrid._Row_New_After_Handler(mtgOfertas__Row_New_After);
        }

        #endregion

        #endregion

        #region Metodos


        /// <summary>
        /// Fills a freshly added row's bound offer with defaults. tlInsert is not read.
        /// </summary>
        private void mtgOfertas__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            if (tdgvRowLastInsert == null)
            {
                return;
            }
            // The row's DataBoundItem must be an Articulo.Ofertas.Oferta, or the cast throws.
            Articulo.Ofertas.Oferta oOferta = (Articulo.Ofertas.Oferta)tdgvRowLastInsert.DataBoundItem;
            oOferta._Fecha_ini = DateTime.Today;
            // Reads the global "wd_periodofin" value and falls back to today when it is not
            // available.
            oOferta._Fecha_fin = (DateTime)brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today);
            // Clamps the end date so the offer never ends before it starts. A period end earlier
            // than today becomes today, and a later one is kept.
            oOferta._Fecha_fin = oOferta._Fecha_fin < oOferta._Fecha_ini ? oOferta._Fecha_ini : oOferta._Fecha_fin;
            oOferta._Tarifa = "";
            oOferta._Pvp = 0.0M;
            oOferta._Regalo = 0;
            oOferta._Descuento = 0;
            oOferta._Desde = 0;
            oOferta._Hasta = 0;
            oOferta._Color = "";
            oOferta._Talla = "";
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this.mtgOfertas._ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // Column visibility changes only in this mode. Otherwise the columns keep whatever
            // visibility they already had.
            if (this._lSage50)
            {
                // Controlas la visibilidad en función de si el artículo tiene gestión de color y talla.
                if (this.mtgOfertas._Grid.Columns.Contains(nameof(Articulo.Ofertas.Oferta._Talla)))
                {
                    this.mtgOfertas._Grid.Columns[nameof(Articulo.Ofertas.Oferta._Talla)].Visible = this._oArticulo._Con_TallasyColores;
                }

                if (this.mtgOfertas._Grid.Columns.Contains(nameof(Articulo.Ofertas.Oferta._Color)))
                {
                    this.mtgOfertas._Grid.Columns[nameof(Articulo.Ofertas.Oferta._Color)].Visible = this._oArticulo._Con_TallasyColores;
                }
            }

            Articulo.Ofertas oOferta = this._oArticulo._Ofertas;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// The title panel's 40-pixel top padding leaves room for the "Ofertas" heading, which is
        /// why ewpanel1 starts at y = 40.
        /// </summary>
        private void InitializeComponent()
        {
            ewPanelOfertas = new objetos.UserControls.ewPanelTitulo();
            ewpanel1 = new objetos.ewpanel();
            mtgOfertas = new objetos.UserControls.Mantegrid();
            ewPanelOfertas._Panel.SuspendLayout();
            ewPanelOfertas.SuspendLayout();
            ewpanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ewPanelOfertas
            // 
            ewPanelOfertas._Panel.Controls.Add(ewpanel1);
            ewPanelOfertas._Panel.Dock = DockStyle.Fill;
            ewPanelOfertas._Panel.Location = new Point(0, 0);
            ewPanelOfertas._Panel.Name = "_Panel";
            ewPanelOfertas._Panel.Padding = new Padding(0, 40, 0, 0);
            ewPanelOfertas._Panel.Size = new Size(890, 474);
            ewPanelOfertas._Panel.TabIndex = 1;
            ewPanelOfertas._Titulo = "Ofertas";
            ewPanelOfertas.AllowDrop = true;
            ewPanelOfertas.BackColor = SystemColors.Control;
            ewPanelOfertas.Dock = DockStyle.Fill;
            ewPanelOfertas.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelOfertas.Location = new Point(0, 0);
            ewPanelOfertas.Margin = new Padding(0);
            ewPanelOfertas.Name = "ewPanelOfertas";
            ewPanelOfertas.Size = new Size(890, 446);
            ewPanelOfertas.TabIndex = 4;
            ewPanelOfertas.TabStop = false;
            // 
            // ewpanel1
            // 
            ewpanel1.Controls.Add(mtgOfertas);
            ewpanel1.Dock = DockStyle.Fill;
            ewpanel1.Font = new Font("Arial", 9.5F);
            ewpanel1.Location = new Point(0, 40);
            ewpanel1.Name = "ewpanel1";
            ewpanel1.Size = new Size(890, 434);
            ewpanel1.TabIndex = 0;
            // 
            // mtgOfertas
            // 
            mtgOfertas._Anadir_Location = new Point(0, 0);
            mtgOfertas._Anadir_Text = "&Añadir";
            mtgOfertas._Anadir_Tooltip = "";
            mtgOfertas._Borrar_Location = new Point(82, 221);
            mtgOfertas._Borrar_Text = "&Borrar";
            mtgOfertas._Borrar_Tooltip = "";
            mtgOfertas._CurrentCel = null;
            mtgOfertas._Insertar_Text = "Insertar";
            mtgOfertas._Insertar_Tooltip = "";
            mtgOfertas._InsertarConIntro = true;
            mtgOfertas._ManteTRel = null;
            mtgOfertas._MostrarBrowMante = false;
            mtgOfertas._ReadOnly = false;
            mtgOfertas._RecuadroVisible = true;
            mtgOfertas._Tactil = false;
            mtgOfertas._Texto_Borrar_Registro = "";
            mtgOfertas.Dock = DockStyle.Fill;
            mtgOfertas.Location = new Point(0, 0);
            mtgOfertas.Name = "mtgOfertas";
            mtgOfertas.Size = new Size(890, 434);
            mtgOfertas.TabIndex = 3;
            // 
            // ArticulosPaginaTarifasOfertas
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(ewPanelOfertas);
            Name = "ArticulosPaginaTarifasOfertas";
            Size = new Size(890, 446);
            ewPanelOfertas._Panel.ResumeLayout(false);
            ewPanelOfertas.ResumeLayout(false);
            ewpanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
