/*
 * Shows a list of AsientoModificado items in a UserAsientosModificados grid inside a FormSalir
 * window. A "Ver asiento" button passes the request on to the grid's _NavegarAsiento. The
 * list-taking constructor fills the grid, sets the title, hides the three access options and wires
 * the button. Dispose unwires it.
 */
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Visual.UserControls;
using System.Drawing;

namespace gardenix.portalcli.Visual.Forms
{
    public class FormAsientosModificados : FormSalir
    {
        private IContainer components = null;
        private UserAsientosModificados gridAsientosModificados;
        private ewbutton ewbuttonVerAsiento;

        public FormAsientosModificados()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one also wires the button click, so "Ver
        /// asiento" does nothing on a form built without a list.
        /// </summary>
        public FormAsientosModificados(List<AsientoModificado> tlstAsientosModificados, string tcTitulo = "")
        {
            InitializeComponent();

            // A null, empty or blank title keeps the designer text "Asientos modificados
            // exportados".
            if(!string.IsNullOrWhiteSpace(tcTitulo)) { Text = tcTitulo; }

            gridAsientosModificados._AsientosModificados = tlstAsientosModificados;

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
            SuscripcionEventos();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The button style is loaded only once the window handle exists, after the base
            // handling has run.
            ewbuttonVerAsiento._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");
        }

        #region Eventos

        private void SuscripcionEventos()
        {
            ewbuttonVerAsiento.Click += EwbuttonVerAsiento_Click;
        }

        private void CancelarSuscripcionEventos()
        {
            ewbuttonVerAsiento.Click -= EwbuttonVerAsiento_Click;
        }

        private void EwbuttonVerAsiento_Click(object sender, EventArgs e)
        {
            gridAsientosModificados._NavegarAsiento();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The click handler is detached before the components and the base form are
                // disposed.
                CancelarSuscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAsientosModificados));
            gridAsientosModificados = new UserAsientosModificados();
            ewbuttonVerAsiento = new ewbutton();
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            SuspendLayout();
            //
            // btSalir1
            //
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btSalir1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btSalir1.Image = (global::System.Drawing.Image)resources.GetObject("btSalir1.Image");
            btSalir1.Location = new Point(710, 418);
            //
            // gridAsientosModificados
            //
            gridAsientosModificados.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            gridAsientosModificados.Location = new Point(9, 11);
            gridAsientosModificados.Name = "gridAsientosModificados";
            gridAsientosModificados.Size = new Size(794, 400);
            gridAsientosModificados.TabIndex = 2;
            // 
            // ewbuttonVerAsiento
            // 
            ewbuttonVerAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.SinLocalizacion;
            ewbuttonVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewbuttonVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewbuttonVerAsiento._Tooltip = "";
            ewbuttonVerAsiento.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            ewbuttonVerAsiento.Font = new Font("Segoe UI", 9.5F);
            ewbuttonVerAsiento.Location = new Point(9, 418);
            ewbuttonVerAsiento.Name = "ewbuttonVerAsiento";
            ewbuttonVerAsiento.Size = new Size(90, 44);
            ewbuttonVerAsiento.TabIndex = 3;
            ewbuttonVerAsiento.Text = "Ver asiento";
            ewbuttonVerAsiento.UseVisualStyleBackColor = true;
            //
            // FormAsientosModificados
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(814, 468);
            Controls.Add(ewbuttonVerAsiento);
            Controls.Add(gridAsientosModificados);
            Name = "FormAsientosModificados";
            Text = "Asientos modificados exportados";
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(gridAsientosModificados, 0);
            Controls.SetChildIndex(ewbuttonVerAsiento, 0);

            ((ISupportInitialize)_oErrorProvider).EndInit();
            ResumeLayout(false);
        }
    }
}
