/*
 * A Windows Forms filter panel that stacks four rows: a property filter list, a select-all
 * checkbox row, a document-values filter list, and two text boxes for document title and name.
 * Checking an item in the "Propiedad" filter opens frmFiltroPropiedades for that property. If the
 * dialog returns OK, its values are stored in _propiedadesSeleccionadas under the property id;
 * unchecking the item removes that entry. The select-all checkbox sets or clears the selection of
 * every filter in panelFiltroDocumentos. The constructor builds the controls before wiring events,
 * so the "Propiedad" filter must already exist in panelFiltroPropiedades at that point.
 */
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using gardenix.gestdoc.Visual.Forms;
using System.Drawing;
namespace gardenix.gestdoc.Visual.UserControls
{
    public class FiltrosGestdoc : UserControl
    {
        /// <summary>
        /// Maps a property id, taken from the checked item's "key" entry, to the values chosen in
        /// the dialog. There is one entry per property that is currently checked and was accepted
        /// with OK.
        /// </summary>
        private Dictionary<string, List<string>> _propiedadesSeleccionadas = new Dictionary<string, List<string>>();
        #region DESIGNER
        #region ATRIBUTOS
        private ewToolTip _oToolTip;
        private IContainer components;
        private PanelFiltroDocumentos panelFiltroDocumentos;
        private ewlabel ewlblTituloDocumento;
        private ewtextbox ewtxtFiltroTituloDoc;
        private ewlabel ewLblFiltroNombreDocumento;
        private ewtextbox ewtxtFiltroNombreDoc;
        private ewPanelTitulo ewPanelTituloFiltros;
        private ewcheckbox ewcheckboxSeleccionar;
        private PanelFiltroPropiedades panelFiltroPropiedades;
        private ewtablelayoutpanel ewtablelayoutpanelFiltros;
        private ewpanel ewpanelFiltrosBusqueda;
        private ewpanel ewpanelDocumento;
        #endregion
        #region PROPIEDADES
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _TituloFiltros { set { ewPanelTituloFiltros._Titulo = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PanelFiltroDocumentos _ObjetoPanelFiltroDocumentos { get { return panelFiltroDocumentos; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PanelFiltroPropiedades _ObjetoPanelFiltroPropiedades { get { return panelFiltroPropiedades; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<FiltroDocumentos> _FiltrosValores
        {
            get { return panelFiltroDocumentos._Filtros; }
            // A null assignment is ignored, so the panel keeps its previous filter list.
            set { if (value != null) if (value != null) panelFiltroDocumentos._Filtros = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<FiltroDocumentos> _FiltrosPropiedades
        {
            get { return panelFiltroPropiedades._Filtros; }
            // As with _FiltrosValores, a null value leaves the property panel's current list
            // unchanged.
            set { if (value != null) if (value != null) panelFiltroPropiedades._Filtros = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _FiltroNombreDoc
        {
            get { return ewtxtFiltroNombreDoc.Text; }
            set { ewtxtFiltroNombreDoc.Text = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _FiltroTituloDoc
        {
            get { return ewtxtFiltroTituloDoc.Text; }
            set { ewtxtFiltroTituloDoc.Text = value; }
        }

        public Dictionary<string, List<string>> _PropiedadesSeleccionadas
        {
            get => _propiedadesSeleccionadas;
            // The new dictionary instance is also assigned to the "Propiedad" filter's
            // _SeleccionadosDiccionario, so both refer to the same object. If that filter is not
            // found, only the field changes.
            set
            {
                _propiedadesSeleccionadas = value;
                FiltroDocumentos oFiltroDocumento = panelFiltroPropiedades._GetFiltro("Propiedad");
                if (oFiltroDocumento != null)
                    oFiltroDocumento._SeleccionadosDiccionario = value;
            }
        }

        #endregion
        public FiltrosGestdoc()
        {
            InitializeComponent();
            // Event subscription and the tooltip are set up only when DesignMode reports false.
            if (!DesignMode) ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            SubscripcionEventos();
            _oToolTip = new ewToolTip();
            _oToolTip.SetToolTip(ewcheckboxSeleccionar, "Seleccionar/deseleccionar filtros");
        }

        private void SubscripcionEventos()
        {
            // This dereferences the result of _GetFiltro directly, so a missing "Propiedad" filter
            // throws here during construction.
            panelFiltroPropiedades._GetFiltro("Propiedad")._ItemCheck += FiltrosGestdocPropiedades__ItemCheck;
            ewcheckboxSeleccionar.CheckedChanged += ewcheckboxSeleccionar_CheckedChanged;
        }

        /// <summary>
        /// Runs before the check state of a "Propiedad" item changes, so setting e.NewValue here
        /// decides the state the item ends up in.
        /// </summary>
        private void FiltrosGestdocPropiedades__ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (sender != null && sender is ewcheckedlistbox)
            {
                // The item is located by the list's SelectedIndex. A value of -1 (no selection)
                // ends the handler and leaves the check change as requested.
                int index = ((ewcheckedlistbox)sender).SelectedIndex;
                if (index < 0)
                {
                    return;
                }
                FiltroDocumentos oFiltroDocumento = panelFiltroPropiedades._GetFiltro("Propiedad");
                if (oFiltroDocumento != null && oFiltroDocumento._ElementosDiccionario.Count > 0)
                {
                    // _ElementosDiccionario is keyed by the item index as a string. For example,
                    // index 2 looks up "2", and that entry's "key" value is the property id.
                    string indiceDiccionarioPropiedades = Convert.ToString(index);

                    if (oFiltroDocumento._ElementosDiccionario.ContainsKey(indiceDiccionarioPropiedades))
                    {
                        string id_prop_doc = Convert.ToString(oFiltroDocumento._ElementosDiccionario[indiceDiccionarioPropiedades]["key"]);
                        if (!string.IsNullOrWhiteSpace(id_prop_doc))
                        {
                            // Unchecking only drops any stored values for the property; no dialog
                            // is shown.
                            if (e.NewValue == CheckState.Unchecked)
                            {
                                if (_propiedadesSeleccionadas.ContainsKey(id_prop_doc))
                                {
                                    _propiedadesSeleccionadas.Remove(id_prop_doc);
                                }
                                return;
                            }
                            // The dialog receives a list holding one empty string as its starting
                            // values.
                            var lst = new List<string>() { "" };
                            var frm = new frmFiltroPropiedades(id_prop_doc, lst);
                            frm._ShowDialog();
                            DialogResult result = DialogResult.None;
                            if (frm != null)
                            {
                                result = frm.DialogResult;
                            }
                            // OK overwrites any earlier values for the same id, so a property
                            // never has more than one entry.
                            if (result == DialogResult.OK)
                            {
                                if (_propiedadesSeleccionadas.ContainsKey(id_prop_doc))
                                {
                                    _propiedadesSeleccionadas[id_prop_doc] = frm._Valores;
                                    return;
                                }
                                _propiedadesSeleccionadas.Add(id_prop_doc, frm._Valores);
                                return;
                            }
                            // Cancelling or closing the dialog without OK reverts the check. This
                            // keeps the checked items in step with the dictionary's keys.
                            e.NewValue = CheckState.Unchecked;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fires on both check and uncheck, so this one handler covers select-all and clear-all.
        /// </summary>
        private void ewcheckboxSeleccionar_CheckedChanged(object sender, EventArgs e)
        {
            if (ewcheckboxSeleccionar.Checked)
            {
                SeleccionarTodos();
                return;
            }
            DeSeleccionarTodos();
        }

        /// <summary>
        /// Each filter's selection is set to its own _Elementos list. Only filters in
        /// panelFiltroDocumentos are affected; the property panel is untouched.
        /// </summary>
        public void SeleccionarTodos()
        {
            foreach (FiltroDocumentos filtro in _FiltrosValores)
            {
                filtro._Seleccionados = filtro._Elementos;
            }
        }

        /// <summary>
        /// Each filter gets its own new empty list, so clearing one filter's selection does not
        /// share state with another.
        /// </summary>
        public void DeSeleccionarTodos()
        {

            foreach (FiltroDocumentos filtro in _FiltrosValores)
            {
                filtro._Seleccionados = new List<string>();
            }
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when called from Dispose(), not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ewtablelayoutpanelFiltros = new ewtablelayoutpanel();
            ewpanelFiltrosBusqueda = new ewpanel();
            ewPanelTituloFiltros = new ewPanelTitulo();
            ewcheckboxSeleccionar = new ewcheckbox();
            panelFiltroPropiedades = new PanelFiltroPropiedades();
            ewpanelDocumento = new ewpanel();
            ewLblFiltroNombreDocumento = new ewlabel();
            ewlblTituloDocumento = new ewlabel();
            ewtxtFiltroNombreDoc = new ewtextbox();
            ewtxtFiltroTituloDoc = new ewtextbox();
            panelFiltroDocumentos = new PanelFiltroDocumentos();
            ewtablelayoutpanelFiltros.SuspendLayout();
            ewpanelFiltrosBusqueda.SuspendLayout();
            ewPanelTituloFiltros.SuspendLayout();
            ewpanelDocumento.SuspendLayout();
            SuspendLayout();
            // 
            // ewtablelayoutpanelFiltros
            // 
            ewtablelayoutpanelFiltros.ColumnCount = 1;
            ewtablelayoutpanelFiltros.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            ewtablelayoutpanelFiltros.Controls.Add(ewpanelFiltrosBusqueda, 0, 1);
            ewtablelayoutpanelFiltros.Controls.Add(panelFiltroPropiedades, 0, 0);
            ewtablelayoutpanelFiltros.Controls.Add(ewpanelDocumento, 0, 3);
            ewtablelayoutpanelFiltros.Controls.Add(panelFiltroDocumentos, 0, 2);
            ewtablelayoutpanelFiltros.Dock = DockStyle.Fill;
            ewtablelayoutpanelFiltros.Font = new Font("Arial", 9.5F);
            ewtablelayoutpanelFiltros.Location = new Point(0, 0);
            ewtablelayoutpanelFiltros.Name = "ewtablelayoutpanelFiltros";
            ewtablelayoutpanelFiltros.RowCount = 4;
            ewtablelayoutpanelFiltros.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            ewtablelayoutpanelFiltros.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            ewtablelayoutpanelFiltros.RowStyles.Add(new RowStyle(SizeType.Percent, 70F));
            ewtablelayoutpanelFiltros.RowStyles.Add(new RowStyle(SizeType.Absolute, 120F));
            ewtablelayoutpanelFiltros.Size = new Size(231, 470);
            ewtablelayoutpanelFiltros.TabIndex = 14;
            // 
            // ewpanelFiltrosBusqueda
            // 
            ewpanelFiltrosBusqueda.Controls.Add(ewPanelTituloFiltros);
            ewpanelFiltrosBusqueda.Controls.Add(ewcheckboxSeleccionar);
            ewpanelFiltrosBusqueda.Dock = DockStyle.Fill;
            ewpanelFiltrosBusqueda.Font = new Font("Arial", 9.5F);
            ewpanelFiltrosBusqueda.Location = new Point(0, 96);
            ewpanelFiltrosBusqueda.Margin = new Padding(0);
            ewpanelFiltrosBusqueda.Name = "ewpanelFiltrosBusqueda";
            ewpanelFiltrosBusqueda.Size = new Size(231, 30);
            ewpanelFiltrosBusqueda.TabIndex = 0;
            // 
            // ewPanelTituloFiltros
            // 
            ewPanelTituloFiltros._Panel.AllowDrop = true;
            ewPanelTituloFiltros._Panel.Dock = DockStyle.Fill;
            ewPanelTituloFiltros._Panel.Font = new Font("Arial", 9.5F);
            ewPanelTituloFiltros._Panel.Location = new Point(0, 0);
            ewPanelTituloFiltros._Panel.Margin = new Padding(4);
            ewPanelTituloFiltros._Panel.Name = "_Panel";
            ewPanelTituloFiltros._Panel.Size = new Size(205, 25);
            ewPanelTituloFiltros._Panel.TabIndex = 1;
            ewPanelTituloFiltros._Titulo = "Filtros búsqueda";
            ewPanelTituloFiltros.AllowDrop = true;
            ewPanelTituloFiltros.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTituloFiltros.BackColor = SystemColors.Control;
            ewPanelTituloFiltros.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelTituloFiltros.Location = new Point(23, 2);
            ewPanelTituloFiltros.Margin = new Padding(0);
            ewPanelTituloFiltros.Name = "ewPanelTituloFiltros";
            ewPanelTituloFiltros.Size = new Size(205, 25);
            ewPanelTituloFiltros.TabIndex = 11;
            // 
            // ewcheckboxSeleccionar
            // 
            ewcheckboxSeleccionar._GuardarEnSettings = false;
            ewcheckboxSeleccionar._OpcionConfiguracion = "";
            ewcheckboxSeleccionar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewcheckboxSeleccionar.AutoSize = true;
            ewcheckboxSeleccionar.Font = new Font("Arial", 9.5F);
            ewcheckboxSeleccionar.Location = new Point(7, 8);
            ewcheckboxSeleccionar.Name = "ewcheckboxSeleccionar";
            ewcheckboxSeleccionar.Size = new Size(15, 14);
            ewcheckboxSeleccionar.TabIndex = 12;
            ewcheckboxSeleccionar.UseVisualStyleBackColor = true;
            // 
            // panelFiltroPropiedades
            // 
            panelFiltroPropiedades.Dock = DockStyle.Fill;
            panelFiltroPropiedades.Location = new Point(3, 3);
            panelFiltroPropiedades.Name = "panelFiltroPropiedades";
            panelFiltroPropiedades.Size = new Size(225, 90);
            panelFiltroPropiedades.TabIndex = 13;
            // 
            // ewpanelDocumento
            // 
            ewpanelDocumento.Controls.Add(ewLblFiltroNombreDocumento);
            ewpanelDocumento.Controls.Add(ewlblTituloDocumento);
            ewpanelDocumento.Controls.Add(ewtxtFiltroNombreDoc);
            ewpanelDocumento.Controls.Add(ewtxtFiltroTituloDoc);
            ewpanelDocumento.Dock = DockStyle.Fill;
            ewpanelDocumento.Font = new Font("Arial", 9.5F);
            ewpanelDocumento.Location = new Point(3, 353);
            ewpanelDocumento.Name = "ewpanelDocumento";
            ewpanelDocumento.Size = new Size(225, 114);
            ewpanelDocumento.TabIndex = 1;
            // 
            // ewLblFiltroNombreDocumento
            // 
            ewLblFiltroNombreDocumento._PropiedadesDeEstilos._ColorFuente = Color.FromArgb(0, 127, 100);
            ewLblFiltroNombreDocumento.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ewLblFiltroNombreDocumento.AutoSize = true;
            ewLblFiltroNombreDocumento.Font = new Font("Segoe UI", 9.5F);
            ewLblFiltroNombreDocumento.ForeColor = Color.FromArgb(0, 127, 100);
            ewLblFiltroNombreDocumento.Location = new Point(3, 60);
            ewLblFiltroNombreDocumento.Name = "ewLblFiltroNombreDocumento";
            ewLblFiltroNombreDocumento.Size = new Size(127, 17);
            ewLblFiltroNombreDocumento.TabIndex = 10;
            ewLblFiltroNombreDocumento.Text = "Nombre documento";
            // 
            // ewlblTituloDocumento
            // 
            ewlblTituloDocumento._PropiedadesDeEstilos._ColorFuente = Color.FromArgb(0, 127, 100);
            ewlblTituloDocumento.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ewlblTituloDocumento.AutoSize = true;
            ewlblTituloDocumento.Font = new Font("Segoe UI", 9.5F);
            ewlblTituloDocumento.ForeColor = Color.FromArgb(0, 127, 100);
            ewlblTituloDocumento.Location = new Point(3, 8);
            ewlblTituloDocumento.Name = "ewlblTituloDocumento";
            ewlblTituloDocumento.Size = new Size(110, 17);
            ewlblTituloDocumento.TabIndex = 8;
            ewlblTituloDocumento.Text = "Título documento";
            // 
            // ewtxtFiltroNombreDoc
            // 
            ewtxtFiltroNombreDoc._CanChangeStyle = false;
            ewtxtFiltroNombreDoc._NoMostrarTecladoTactil = false;
            ewtxtFiltroNombreDoc._PasswordChar = '\0';
            ewtxtFiltroNombreDoc._SoloNumeros = false;
            ewtxtFiltroNombreDoc._Tactil_Teclat_Numeric = false;
            ewtxtFiltroNombreDoc._Tooltip = "";
            ewtxtFiltroNombreDoc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewtxtFiltroNombreDoc.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewtxtFiltroNombreDoc.Location = new Point(6, 82);
            ewtxtFiltroNombreDoc.Name = "ewtxtFiltroNombreDoc";
            ewtxtFiltroNombreDoc.Size = new Size(212, 25);
            ewtxtFiltroNombreDoc.TabIndex = 2;
            // 
            // ewtxtFiltroTituloDoc
            // 
            ewtxtFiltroTituloDoc._CanChangeStyle = false;
            ewtxtFiltroTituloDoc._NoMostrarTecladoTactil = false;
            ewtxtFiltroTituloDoc._PasswordChar = '\0';
            ewtxtFiltroTituloDoc._SoloNumeros = false;
            ewtxtFiltroTituloDoc._Tactil_Teclat_Numeric = false;
            ewtxtFiltroTituloDoc._Tooltip = "";
            ewtxtFiltroTituloDoc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewtxtFiltroTituloDoc.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewtxtFiltroTituloDoc.Location = new Point(6, 31);
            ewtxtFiltroTituloDoc.Name = "ewtxtFiltroTituloDoc";
            ewtxtFiltroTituloDoc.Size = new Size(212, 25);
            ewtxtFiltroTituloDoc.TabIndex = 1;
            // 
            // panelFiltroDocumentos
            // 
            panelFiltroDocumentos.Dock = DockStyle.Fill;
            panelFiltroDocumentos.Location = new Point(3, 129);
            panelFiltroDocumentos.Name = "panelFiltroDocumentos";
            panelFiltroDocumentos.Size = new Size(225, 218);
            panelFiltroDocumentos.TabIndex = 0;
            // 
            // FiltrosGestdoc
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(ewtablelayoutpanelFiltros);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "FiltrosGestdoc";
            Size = new Size(231, 470);
            ewtablelayoutpanelFiltros.ResumeLayout(false);
            ewpanelFiltrosBusqueda.ResumeLayout(false);
            ewpanelFiltrosBusqueda.PerformLayout();
            ewPanelTituloFiltros.ResumeLayout(false);
            ewpanelDocumento.ResumeLayout(false);
            ewpanelDocumento.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
