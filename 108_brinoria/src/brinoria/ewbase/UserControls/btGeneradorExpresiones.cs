/*
 * Button control that opens FormGeneradorExpresiones modally and reports the outcome through
 * events. A click first raises _OnBeforeClick, before the form is built, so a handler can still
 * set _DefinicionEntidades and _IncluirCamposAdicionales for that form. Subclasses can stop the
 * form from opening or change the accept and cancel handling through the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;


namespace brinoria.ewbase.UserControls
{
    public partial class btGeneradorExpresiones : UserControl
    {
        public delegate void OnBeforeClick(btGeneradorExpresiones sender);
        public event OnBeforeClick _OnBeforeClick;

        public delegate void OnAceptar(List<ColumnDefinitionBase> toListColumns);
        public event OnAceptar _OnAceptar;
        public delegate void OnCancelar();
        public event OnCancelar _OnCancelar;

        public Dictionary<string, IDefEntidad> _DefinicionEntidades { get; set; }
        public bool _IncluirCamposAdicionales { get; set; }

        public string _Tooltip
        {
            get { return ewbutton1._Tooltip; }
            set { ewbutton1._Tooltip = value; }
        }
        public btGeneradorExpresiones()
        {
            InitializeComponent();
            ewbutton1.Text = "  Generar expresión";
            ewbutton1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            ewbutton1.Image = global::brinoria.images.Properties.Resources.icon_code_html;
            ewbutton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ewbutton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            ewbutton1._Tooltip = "Generar expresión";
        }

        private void ewGenerador_Click(object sender, EventArgs e)
        {
            _OnBeforeClick?.Invoke(this);
            FormGeneradorExpresiones oForm = new FormGeneradorExpresiones(_DefinicionEntidades, _IncluirCamposAdicionales);
            // When the hook returns false the form is never shown and neither _OnAceptar nor
            // _OnCancelar is raised.
            if(_OnBeforeOpenGenerador(oForm))
            { 
                oForm._ShowDialog();
                if (DialogResult.OK == oForm.DialogResult)
                {
                    // An OK result with an empty column list raises no event at all, while any
                    // result other than OK is treated as a cancel.
                    if (oForm._ColumnDefinitions.Count > 0)
                    {
                        _Aceptar(oForm._ColumnDefinitions);
                    }
                }
                else
                {
                    _Cancelar();
                }
            }
        }

        /// <summary>
        /// The default always opens the form; an override receives the built form and can return
        /// false to skip it.
        /// </summary>
        protected virtual bool _OnBeforeOpenGenerador(FormGeneradorExpresiones loFormGeneradorExpresiones)
        {
            return true;
        }
        protected virtual void _Cancelar()
        {
            _OnCancelar?.Invoke();
        }

        /// <summary>
        /// An override that does not call the base method stops _OnAceptar from being raised.
        /// </summary>
        protected virtual void _Aceptar(List<ColumnDefinitionBase> toList)
        {
            _OnAceptar?.Invoke(toList);
        }
    }
}
