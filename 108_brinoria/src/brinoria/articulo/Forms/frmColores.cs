/*
 * Maintenance form for colours that adds a photo to the inherited code and name fields. The
 * constructor sets the screen key and the folder photos are picked into, and hooks the selector's
 * selection event to refresh the preview. _Binding ties the selector's _SafeFileName to _Ruta on
 * the edited object and loads that photo or a placeholder. _Guardar writes the resolved path back
 * onto Colores before the base save runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using static brinoria.txtbox.UserControls.txtSelFichero;


namespace brinoria.articulo.Forms
{
    public class frmColores : formul.Forms.FormMante
    {
        private IContainer components;
        private ewpicturebox ewImageColor;
        private ewlabel ewlabel1;
        private txtSelFichero txtSelFicheroRuta;

        public frmColores()
        {
            InitializeComponent();
            _Pantalla = "COLORES";
            // The photo folder hangs off the server root variable, falling back to the temp folder
            // when that is blank; a root of C:\srv gives C:\srv\COMUNES\FOTOS\.
            var tcRuta = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();
            if (string.IsNullOrWhiteSpace(tcRuta))
            {
                tcRuta = Path.GetTempPath().TrimEnd();
            }
            txtSelFicheroRuta._PathDestino = tcRuta + "\\COMUNES\\FOTOS\\";
            txtSelFicheroRuta._Evento_Seleccion_Realizada += txtSelFicheroRuta_Evento_Seleccion_Realizada;
            txtSelFicheroRuta._ShowPath = true;
        }

        protected override void _Binding()
        {
            base._Binding();

            // WinForms throws when a second binding targets the same property, so an existing
            // binding is re-read instead of added again.
            if (txtSelFicheroRuta.DataBindings["_SafeFileName"] != null)
            {
                txtSelFicheroRuta.DataBindings[0].ReadValue();
            }
            else
            {
                txtSelFicheroRuta.DataBindings.Add("_SafeFileName", _ewMante, "_Ruta", true);
            }

            // A missing or unset file falls back to a placeholder image expected in the
            // destination folder.
            if (!string.IsNullOrEmpty(txtSelFicheroRuta._SafeFileName) && File.Exists(txtSelFicheroRuta._SafeFileName))
            {
                ewImageColor._LoadFromFile(txtSelFicheroRuta._SafeFileName);
            }
            else
            {
                ewImageColor._LoadFromFile(Path.Combine(txtSelFicheroRuta._PathDestino, "picture_no_available.jpg"));
            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The selector locks and unlocks together with the name textbox.
            var tlNoModificable = ewtextboxNombre.ReadOnly;

            txtSelFicheroRuta._ReadOnly = tlNoModificable;
        }

        protected override bool _Guardar()
        {
            if (!string.IsNullOrWhiteSpace(txtSelFicheroRuta._FileName))
            {
                // A name holding a backslash is kept as a full path; a bare name like rojo.jpg is
                // joined to the destination folder.
                var tcRuta = txtSelFicheroRuta._FileName.Contains("\\") ? txtSelFicheroRuta._FileName : Path.Combine(txtSelFicheroRuta._PathDestino, txtSelFicheroRuta._SafeFileName);
                ((Colores)_ewMante)._Ruta = tcRuta;
            }
            return base._Guardar();
        }

        private void txtSelFicheroRuta_Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            if (sender != null && !string.IsNullOrEmpty(tcRuta))
            {
                ewImageColor._LoadFromFile(tcRuta);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codigo generado por el Diseñador de componentes
        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        void InitializeComponent()
        {
            ewlabel1 = new ewlabel();
            ewImageColor = new ewpicturebox();
            txtSelFicheroRuta = new txtSelFichero();
            ewtcCodigoNombre.SuspendLayout();
            tabPageCodigoNombre.SuspendLayout();
            ewtcPaginas.SuspendLayout();
            tpGeneral.SuspendLayout();
            _oToolStripContainer.SuspendLayout();
            ewPanelTituloLineaDetalles.SuspendLayout();
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            ((ISupportInitialize)ewImageColor).BeginInit();
            SuspendLayout();
            // 
            // _btBrowser
            // 
            _btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            _btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxCodigo
            // 
            ewtextboxCodigo.Leave += ewtextboxCodigo_Leave;
            // 
            // ewtcCodigoNombre
            // 
            ewtcCodigoNombre.Size = new Size(563, 120);
            // 
            // tabPageCodigoNombre
            // 
            tabPageCodigoNombre.Padding = new Padding(3, 3, 3, 0);
            tabPageCodigoNombre.Size = new Size(555, 91);
            // 
            // ewtcPaginas
            // 
            ewtcPaginas.Dock = DockStyle.None;
            ewtcPaginas.MinimumSize = new Size(561, 135);
            ewtcPaginas.Size = new Size(561, 135);
            // 
            // tpGeneral
            // 
            tpGeneral.Controls.Add(txtSelFicheroRuta);
            tpGeneral.Controls.Add(ewImageColor);
            tpGeneral.Controls.Add(ewlabel1);
            tpGeneral.Size = new Size(553, 106);
            // 
            // _oToolStripContainer
            // 
            _oToolStripContainer.BottomToolStripPanelVisible = true;
            _oToolStripContainer.ContentPanel.Size = new Size(563, 280);
            _oToolStripContainer.Size = new Size(563, 327);
            _oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            ewPanelTituloLineaDetalles._Panel.Size = new Size(549, 22);
            ewPanelTituloLineaDetalles.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            ewPanelTituloLineaDetalles.Dock = DockStyle.Bottom;
            ewPanelTituloLineaDetalles.Location = new Point(3, 69);
            ewPanelTituloLineaDetalles.Size = new Size(549, 22);
            // 
            // ewLinea1
            // 
            ewLinea1.Size = new Size(489, 1);
            // 
            // ewlabel1
            // 
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new Font("Arial", 9.5F);
            ewlabel1.Location = new Point(37, 40);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new Size(38, 16);
            ewlabel1.TabIndex = 5;
            ewlabel1.Text = "Foto:";
            // 
            // ewImageColor
            // 
            ewImageColor.Font = new Font("Arial", 9.5F);
            ewImageColor.Location = new Point(432, 2);
            ewImageColor.Name = "ewImageColor";
            ewImageColor.Size = new Size(100, 100);
            ewImageColor.SizeMode = PictureBoxSizeMode.StretchImage;
            ewImageColor.TabIndex = 6;
            ewImageColor.TabStop = false;
            // 
            // txtSelFicheroRuta
            // 
            txtSelFicheroRuta._PathDestino = null;
            txtSelFicheroRuta._Tipo_Archivos = eTipo_Archivos.imagen;
            txtSelFicheroRuta.Location = new Point(99, 35);
            txtSelFicheroRuta.Name = "txtSelFicheroRuta";
            txtSelFicheroRuta.Size = new Size(321, 24);
            txtSelFicheroRuta.TabIndex = 7;
            // 
            // frmColores
            // 
            _TituloCabecera = "Colores";
            _TituloMenu = "Color";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(563, 360);
            Name = "frmColores";
            Text = "Colores";
            Controls.SetChildIndex(_oToolStripContainer, 0);
            ewtcCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.PerformLayout();
            ewtcPaginas.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            tpGeneral.PerformLayout();
            _oToolStripContainer.ResumeLayout(false);
            _oToolStripContainer.PerformLayout();
            ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ((ISupportInitialize)ewImageColor).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private void ewtextboxCodigo_Leave(object sender, EventArgs e)
        {
        }
    }
}
