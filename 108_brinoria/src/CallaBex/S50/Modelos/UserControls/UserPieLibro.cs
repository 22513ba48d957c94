/*
 * Builds the footer area for a single book from an ILibro and a button height. The layout is a
 * two-column table: the left cell is a flow panel meant for the book's action buttons. The right
 * cell, 250 pixels wide, receives a UserDescripcionesFilaLibro when the book has descriptions.
 * That content is added in OnHandleCreated, so the book must be given through the parameterized
 * constructor before the control's handle exists.
 */
using CallaBex.S50.Modelos.Interficies;
using brinoria.formul;
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Clases;
using System.Security.Permissions;
using brinoria.objetos;
using System.Drawing;

namespace CallaBex.S50.Modelos.UserControls
{
    public class UserPieLibro : UserControl
    {        
        private ILibro _oLibro;

        /// <summary>
        /// Constructor sin parámetros
        /// </summary>
        public UserPieLibro()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Constructor con parámetros
        /// </summary>
        /// <param name="toLibro">Libro</param>
        /// <param name="tnHeight">Altura de los botones</param>
        public UserPieLibro(ILibro toLibro, int tnHeight)
        {
            InitializeComponent();
            _oLibro = toLibro;
            _nHeight = tnHeight;
        }

        /// <summary>
        /// Crea el handle del control
        /// </summary>
        /// <param name="e">Eventos parámetros</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Runs after the base handler, each time the window handle is created, so the panels
            // it fills already exist.
            AddBotonesLibro();
            AddUserDescripcionesFila(); 
        }

        /// <summary>
        /// Height in pixels given to each action button; the width is fixed at 80.
        /// </summary>
        private int _nHeight;

        /// <summary>
        /// Añade los botones acciones del libro a la pantalla
        /// </summary>
        private void AddBotonesLibro()
        {
            foreach (ILibroBoton oBoton in _oLibro._Botones)
            {
                ewbutton oleButton = null;
                if (oleButton != null)
                {
                    oleButton.Size = new Size(80, _nHeight);
                    oleButton.Margin = new Padding(0);
                    ewFlowLayoutPanelBotonesAcciones.Controls.Add(oleButton);
                }
            }
        }

        /// <summary>
        /// Añade una fila fija de cabecera de texto de una fila
        /// </summary>
        private void AddUserDescripcionesFila()
        {
            // A book with no descriptions leaves the right 250-pixel column empty.
            if(_oLibro._Descripciones.Count == 0)
            {
                return;
            }
            UserDescripcionesFilaLibro oDescripcionFila = new UserDescripcionesFilaLibro(_oLibro);
            // Column 1, row 0 is the fixed 250-pixel cell to the right of the button panel.
            ewtablelayoutpanelPieLibro.Controls.Add(oDescripcionFila, 1, 0);
        }

        #region Código generado por el Diseñador

        private IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanelPieLibro;
        private ewFlowLayoutPanel ewFlowLayoutPanelBotonesAcciones;

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ewtablelayoutpanelPieLibro = new ewtablelayoutpanel();
            ewFlowLayoutPanelBotonesAcciones = new ewFlowLayoutPanel();
            ewtablelayoutpanelPieLibro.SuspendLayout();
            SuspendLayout();
            // 
            // ewtablelayoutpanelPieLibro
            // 
            ewtablelayoutpanelPieLibro.ColumnCount = 2;
            ewtablelayoutpanelPieLibro.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            ewtablelayoutpanelPieLibro.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            ewtablelayoutpanelPieLibro.Controls.Add(ewFlowLayoutPanelBotonesAcciones, 0, 0);
            ewtablelayoutpanelPieLibro.Dock = DockStyle.Fill;
            ewtablelayoutpanelPieLibro.Font = new Font("Segoe UI", 9.5F);
            ewtablelayoutpanelPieLibro.Location = new Point(0, 0);
            ewtablelayoutpanelPieLibro.Name = "ewtablelayoutpanelPieLibro";
            ewtablelayoutpanelPieLibro.RowCount = 1;
            ewtablelayoutpanelPieLibro.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            ewtablelayoutpanelPieLibro.Size = new Size(741, 50);
            ewtablelayoutpanelPieLibro.TabIndex = 4;
            // 
            // ewFlowLayoutPanelBotonesAcciones
            // 
            ewFlowLayoutPanelBotonesAcciones.Dock = DockStyle.Fill;
            ewFlowLayoutPanelBotonesAcciones.Location = new Point(0, 0);
            ewFlowLayoutPanelBotonesAcciones.Margin = new Padding(0);
            ewFlowLayoutPanelBotonesAcciones.Name = "ewFlowLayoutPanelBotonesAcciones";
            ewFlowLayoutPanelBotonesAcciones.Size = new Size(491, 50);
            ewFlowLayoutPanelBotonesAcciones.TabIndex = 2;
            // 
            // UserPieLibro
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtablelayoutpanelPieLibro);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "UserPieLibros";
            Size = new Size(741, 50);
            ewtablelayoutpanelPieLibro.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
