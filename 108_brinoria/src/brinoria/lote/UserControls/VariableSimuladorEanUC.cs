/*
 * Shows one VariableEan as a row, with a checkbox for its selection and labels for its identifier
 * and type, description and structure. AsignarNegocio fills the controls and keeps the object in
 * _Negocio. When the user toggles the checkbox, the control raises its own CheckedChanged event
 * with the checkbox as sender.
 */
using Newtonsoft.Json;
using brinoria.functions;
using brinoria.interficies;
using static brinoria.lote.Forms.SimuladorVariablesEan;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.lote.UserControls
{
    public partial class VariableSimuladorEanUC : UserControl
    {

        #region Propiedades
        /// <summary>
        /// Set only by AsignarNegocio, so it stays null until that method has run.
        /// </summary>
        internal VariableEan _Negocio { get; private set; }
        #endregion

        #region Eventos Personalizados
        public event CheckedChangedHandler CheckedChanged;
        #endregion

        #region Constructores
        public VariableSimuladorEanUC()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos Privados
        private void ChkSeleccionado_CheckedChanged(object sender, EventArgs e)
        {
            LanzarEventoCheckedChanged();
        }
        #endregion

        #region Lanzar Eventos
        private void LanzarEventoCheckedChanged()
        {
            // The sender is the checkbox, whose Tag holds the bound VariableEan, and the args are
            // null.
            CheckedChanged?.Invoke(chkSeleccionado, null);
        }
        #endregion

        #region Metodos Internos
        internal void AsignarNegocio(VariableEan negocio)
        {
            // Detaching the handler stops the programmatic Checked assignment from raising
            // CheckedChanged. Removing it first also keeps repeated calls from subscribing it
            // twice.
            chkSeleccionado.CheckedChanged -= ChkSeleccionado_CheckedChanged;
            chkSeleccionado.Checked = negocio.Seleccionado;
            chkSeleccionado.Enabled = negocio.Habilitado;
            chkSeleccionado.Text = "";
            chkSeleccionado.Tag = negocio;
            // For example, Variable "A" and Tipo "N" give "A N".
            lblDato.Text = negocio.Variable + " " + negocio.Tipo;
            lblNombre.Text = negocio.Descripcion;
            lblEstructura.Text = negocio.Estructura;
            chkSeleccionado.CheckedChanged += ChkSeleccionado_CheckedChanged;
            _Negocio = negocio;
        }
        #endregion

        #region Delegados
        public delegate void CheckedChangedHandler(object sender, EventArgs args);
        #endregion
    }
}
