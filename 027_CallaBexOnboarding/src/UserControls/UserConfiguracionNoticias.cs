/*
 * Binds a user's news preferences, held in the contextual help object's _NoticiaCategoriasUsuario,
 * to the controls built in the designer part and writes them back. _Load splits the categories
 * into a required and an optional panel of UserConfiguracionCategoria controls, sets the read-news
 * checkbox, fills cmbRol from TematicaNoticias, and then attaches the handlers that raise
 * _Modificada. _Save copies the panels, checkbox and combo back into the same object and passes it
 * to the controller's _SaveNoticiasConfiguracionUsuario. Both properties are read along these
 * paths, so both must be assigned before _Load. Failures return false and leave a reason in
 * _Mensaje_Error.
 */
using CallaBex.Onboarding.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.Onboarding.UserControls
{
	public partial class UserConfiguracionNoticias : UserControl
    {
        #region Atributos
        /// <summary>
        /// Preferences object that is read on load and overwritten on save; Dispose clears it.
        /// </summary>
        private IAyudaContextual _oAyudaContextual;
        /// <summary>
        /// Used for the "solofactu" add-on check during load and for the final save.
        /// </summary>
        private IOnBoardingController _oOnBoardingController;
        /// <summary>
        /// Set to true by the checkbox and category click handlers; no code in this class clears
        /// it.
        /// </summary>
        private bool _lModificada;
        /// <summary>
        /// Set by Dispose after the base call, so a second Dispose returns early without
        /// unsubscribing again.
        /// </summary>
        private bool _disposed;
        #endregion

        #region Setter y de getter de atributos públicos
        /// <summary>
        /// Hidden keeps the designer from serializing this runtime dependency into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IOnBoardingController _OnBoardingController
        {
            get
            {
                return _oOnBoardingController;
            }

            set
            {
                this._oOnBoardingController = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAyudaContextual _AyudaContextual
        {
            get
            {
                return _oAyudaContextual;
            }

            set
            {
                this._oAyudaContextual = value;
            }
        }

        /// <summary>
        /// Read-only view of _lModificada for the host to decide whether anything changed.
        /// </summary>
        public bool _Modificada
        {
            get
            {
                return _lModificada;
            }
        }

        /// <summary>
        /// Holds the reason whenever _Load or _Save returns false.
        /// </summary>
        public string _Mensaje_Error { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Inicializamos el componente
        /// </summary>
        public UserConfiguracionNoticias()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void SubscripcionEventos()
        {
            this.checkBoxPresentarNoticiasLeidas.CheckedChanged += new System.EventHandler(this.CheckBoxPresentarNoticiasLeidas_CheckedChanged);
        }

        private void CancelarSubscripcionEventos()
        {
            this.checkBoxPresentarNoticiasLeidas.CheckedChanged -= new System.EventHandler(this.CheckBoxPresentarNoticiasLeidas_CheckedChanged);
        }
        #endregion

        #region Metodos Eventos
        /// <summary>
        /// Only fires once SubscripcionEventos has run, which _Load does after setting Checked.
        /// </summary>
        private void CheckBoxPresentarNoticiasLeidas_CheckedChanged(object sender, EventArgs e)
        {
            _lModificada = true;
        }

        /// <summary>
        /// Attached to each category control in LoadCategorias and detached again in
        /// DisposeUserConfiguracionNoticia.
        /// </summary>
        private void UserConfiguracionCategoria__Click_CategoriaSeleccion()
        {
            _lModificada = true;
        }

        private void UserConfiguracionNoticias_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Metodos privados
        private bool LoadUserConfiguracionNoticias()
        {
            // Categories with _Obligatorio true go to the required panel; the next line takes the
            // rest.
            this.LoadCategorias(this.FlowLayoutPanelCategoriasRequeridas, _oAyudaContextual._NoticiaCategoriasUsuario._Categorias.AsEnumerable().Where(cat => cat._Obligatorio == true).ToList());
            this.LoadCategorias(this.FlowLayoutPanelCategoriasOpcionales, _oAyudaContextual._NoticiaCategoriasUsuario._Categorias.AsEnumerable().Where(cat => cat._Obligatorio == false).ToList());
            ConfigureHeightTableLayoutPanelCategoriasOpcionales();
            LoadEstadoNoticias();
            // When this add-on is active, the Nomina theme is filtered out of the combo below.
            var llSoloFactu = _OnBoardingController._AddonActivo("solofactu");
            // Keys are display texts from GetDescription. ToDictionary throws if two kept enum
            // values share a description.
            Dictionary<string, TematicaNoticias> lstEstadoPortalOnBoardingPresentacion = Enum.GetValues(typeof(TematicaNoticias))
                     .Cast<TematicaNoticias>()
                     .Select(loTipo => loTipo)
                     .Where(f => FiltroAddon(llSoloFactu, f))
                     .ToDictionary(f => GetDescription(f));
            
            // Each list item is a KeyValuePair, so the combo shows the description text and
            // SelectedValue yields the enum value.
            this.cmbRol.DisplayMember = "Key";
            this.cmbRol.ValueMember = "Value";
            this.cmbRol.DataSource = lstEstadoPortalOnBoardingPresentacion.ToList();
            // A saved Nomina theme is no longer in the list when Nomina is filtered out, so Todas
            // is selected in its place.
            if (llSoloFactu && this._oAyudaContextual._NoticiaCategoriasUsuario._TematicaNoticia == TematicaNoticias.Nomina)
            {
                this.cmbRol.SelectedValue = TematicaNoticias.Todas;
            }
            else
            {
                this.cmbRol.SelectedValue = this._oAyudaContextual._NoticiaCategoriasUsuario._TematicaNoticia;
            }
            return true;
        }

        /// <summary>
        /// Rejects only Nomina, and only when tlSoloFactu is true; every other value passes.
        /// </summary>
        private bool FiltroAddon(bool tlSoloFactu, TematicaNoticias toTematica)
        {
            if (tlSoloFactu && toTematica == TematicaNoticias.Nomina)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the enum member's DescriptionAttribute text found by reflection, or the member
        /// name when it has none.
        /// </summary>
        private string GetDescription(Enum toEnum)
        {
            // Use Reflection  
            DescriptionAttribute descriptionAttribute = toEnum.GetType().GetField(toEnum.ToString())
                                .GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().FirstOrDefault();
            // return the Description
            return descriptionAttribute == null ? toEnum.ToString() : descriptionAttribute.Description;
            
        }

      

        /// <summary>
        /// Replaces the panel's category controls with one per entry of tlstCategorias, in list
        /// order.
        /// </summary>
        private int LoadCategorias(FlowLayoutPanel totableLayoutPanelCategorias, List<INoticiaCategoria> tlstCategorias)
        {
            int contador = 0;
            int tnRowCount = 0;
            // ToList snapshots the controls first because disposing a control removes it from its
            // parent's collection during the loop.
            totableLayoutPanelCategorias.Controls.OfType<UserConfiguracionCategoria>().ToList().ForEach(this.DisposeUserConfiguracionNoticia);
            foreach (var loNoticiaCategoria in tlstCategorias)
            {
                UserConfiguracionCategoria loUserConfiguracionCategoria = new UserConfiguracionCategoria(loNoticiaCategoria);
                loUserConfiguracionCategoria._Click_CategoriaSeleccion += UserConfiguracionCategoria__Click_CategoriaSeleccion;
                // Even positions get Padding(50,10,0,0) and odd ones Padding(10,10,40,0), so items
                // 0,1,2 get left margins 50,10,50.
                loUserConfiguracionCategoria.Margin = (contador++ % 2 == 0) ? new Padding(50, 10, 0, 0): new Padding(10, 10, 40, 0);
                totableLayoutPanelCategorias.Controls.Add(loUserConfiguracionCategoria);
            }
            totableLayoutPanelCategorias.Padding = new Padding(0);
            return tnRowCount;
        }

        private void ConfigureHeightTableLayoutPanelCategoriasOpcionales()
        {
        }

        private void LoadEstadoNoticias()
        {
            // The checkbox is checked only for EstadoNoticia.Leido; any other state leaves it
            // unchecked.
            var loEstadoNoticia = this._oAyudaContextual._NoticiaCategoriasUsuario._EstadoNoticia;
            this.checkBoxPresentarNoticiasLeidas.Checked = (loEstadoNoticia == EstadoNoticia.Leido);
        }

        /// <summary>
        /// Below 650 the height is tnHeight plus every row height except row 2. With the designer
        /// rows 26,220,220,26,100,26,30 (the percent row counts as 100) that adds 648, so 300
        /// becomes 948. At 650 or more it is fixed at 650.
        /// </summary>
        private void ChangeSize(int tnHeight)
        {
            if (tnHeight < 650)
            {
                var lnHeightMiniumHack = this.tableLayoutPanelConfiguracionNoticias.RowStyles[0].Height +
                 this.tableLayoutPanelConfiguracionNoticias.RowStyles[1].Height +
                 this.tableLayoutPanelConfiguracionNoticias.RowStyles[3].Height +
                 this.tableLayoutPanelConfiguracionNoticias.RowStyles[4].Height +
                 this.tableLayoutPanelConfiguracionNoticias.RowStyles[5].Height +
                 this.tableLayoutPanelConfiguracionNoticias.RowStyles[6].Height +
                 this.tableLayoutPanelConfiguracionNoticias.RowStyles[7].Height;

                this.Height = tnHeight + (int)lnHeightMiniumHack;
            }
            else
            {
                this.Height = 650;
            }
        }

        /// <summary>
        /// Stretches the shorter of the two controls to the taller one's height, flagging it with
        /// _DisableResize first; equal heights are left alone.
        /// </summary>
        private void ChangeSizeUserConfiguracionCategoria(UserConfiguracionCategoria toUserConfiguracionCategoriaColumn1, UserConfiguracionCategoria toUserConfiguracionCategoriaColumn2)
        {
            if (toUserConfiguracionCategoriaColumn1.Height > toUserConfiguracionCategoriaColumn2.Height)
            {
                toUserConfiguracionCategoriaColumn2._DisableResize = true;
                toUserConfiguracionCategoriaColumn2.Height = toUserConfiguracionCategoriaColumn1.Height;
            }
            else if (toUserConfiguracionCategoriaColumn1.Height < toUserConfiguracionCategoriaColumn2.Height)
            {
                toUserConfiguracionCategoriaColumn1._DisableResize = true;
                toUserConfiguracionCategoriaColumn1.Height = toUserConfiguracionCategoriaColumn2.Height;
            }
        }

        /// <summary>
        /// Empties the table through DisposeUserConfiguracionCategoria, then enables scrolling.
        /// </summary>
        private void ConfigureTablelayoutConfiguracionCategorias(TableLayoutPanel toTableLayoutPanel)
        {
            DisposeUserConfiguracionCategoria(toTableLayoutPanel);
            toTableLayoutPanel.AutoScroll = true;
        }

        private void DisposeUserConfiguracionCategoria(TableLayoutPanel toTableLayoutPanel)
        {
            // Skips controls already disposed or disposing, so none is disposed twice.
            toTableLayoutPanel.Controls.OfType<UserConfiguracionCategoria>().Where(r => !r.IsDisposed && !r.Disposing).ToList().ForEach(myUser =>
            {
                this.DisposeUserConfiguracionNoticia(myUser);
            });

            // Resets styles, children and RowCount so the table is empty before it is rebuilt.
            toTableLayoutPanel.ColumnStyles.Clear();
            toTableLayoutPanel.RowStyles.Clear();
            toTableLayoutPanel.Controls.Clear();
            toTableLayoutPanel.RowCount = 0;
        }

        private void DisposeUserConfiguracionNoticia(UserConfiguracionCategoria toUserConfiguracionCategoria)
        {
            // Detaches the handler before disposal so the child no longer references this control.
            toUserConfiguracionCategoria._Click_CategoriaSeleccion -= UserConfiguracionCategoria__Click_CategoriaSeleccion;
            toUserConfiguracionCategoria?.Dispose();
            toUserConfiguracionCategoria = null;
        }

        /// <summary>
        /// Returns early at zero so RowCount never goes negative. Otherwise it drops the last row:
        /// with RowCount 3 it becomes 2 and RowStyles[2] is removed, assuming one style per row.
        /// </summary>
        private void RemoveEndRowStyle(TableLayoutPanel toTableLayoutPanel)
        {
            if (toTableLayoutPanel.RowCount == 0)
            {
                return;
            }
            toTableLayoutPanel.RowCount--;
            toTableLayoutPanel.RowStyles.RemoveAt(toTableLayoutPanel.RowCount);
        }

        /// <summary>
        /// Appends a 10-pixel absolute row and keeps RowCount in step with RowStyles.
        /// </summary>
        private void AddEndRowStyle(TableLayoutPanel toTableLayoutPanel)
        {
            toTableLayoutPanel.RowCount++;
            toTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 10));
        }

        private void ConfigureTablelayoutNoticiasEnd(TableLayoutPanel toTableLayoutPanel)
        {
            toTableLayoutPanel.HorizontalScroll.Maximum = 0;
        }

        /// <summary>
        /// Copies each optional category's on-screen _Presentar choice into its model; required
        /// categories keep their model value.
        /// </summary>
        private void RevisarCategoriasPresentar(FlowLayoutPanel toTableLayoutPanel)
        {
            toTableLayoutPanel.Controls.OfType<UserConfiguracionCategoria>().AsEnumerable().Where(use => use._NoticiaCategoria._Obligatorio == false).ToList().ForEach(user => user._NoticiaCategoria._Presentar = user._Presentar);
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Fails with a message if the contextual help is missing. The controller is also read
        /// during load.
        /// </summary>
        public bool _Load()
        {
            if (_oAyudaContextual == null)
            {
                _Mensaje_Error = "Es necesario asignar la ayuda contextual.";
                return false;
            }

            var llLoad = this.LoadUserConfiguracionNoticias();
            // Removing before adding keeps exactly one subscription across repeated calls.
            // Removing a handler that was never added does nothing.
            this.CancelarSubscripcionEventos();
            this.SubscripcionEventos();
            return llLoad;
        }

        public bool _Save()
        {
            // Only the controller is checked here, but the contextual help is also written below.
            if (_oOnBoardingController == null)
            {
                _Mensaje_Error = "Es necesario asignar el controlador de las noticias.";
                return false;
            }
            this.RevisarCategoriasPresentar(this.FlowLayoutPanelCategoriasOpcionales);
            this.RevisarCategoriasPresentar(this.FlowLayoutPanelCategoriasRequeridas);
            _oAyudaContextual._NoticiaCategoriasUsuario._EstadoNoticia = (this.checkBoxPresentarNoticiasLeidas.Checked) ? EstadoNoticia.Leido : EstadoNoticia.NoLeido ;
            // Unboxes the Value of the selected pair, which LoadUserConfiguracionNoticias set to a
            // TematicaNoticias.
            _oAyudaContextual._NoticiaCategoriasUsuario._TematicaNoticia = (TematicaNoticias)this.cmbRol.SelectedValue;
            var llSave = _oOnBoardingController._SaveNoticiasConfiguracionUsuario(_oAyudaContextual);
            if (!llSave)
            {
                // Prefixes the controller's own message with a fixed line.
                this._Mensaje_Error = "Se ha producido un error al actualizar las preferencias de las noticias." + Environment.NewLine + _oOnBoardingController._Mensaje_Error;
            }
            return llSave;
        }
        #endregion
    }
}
