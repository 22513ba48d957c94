/*
 * Lets the user choose which recipient type of a listing a communication is built from, and
 * optionally a template. When the control is created, it fills the combo from the listing's
 * communication types, preselects the default type and collapses the table rows that do not apply.
 * Each change of type works out whether the listing's combined result repeats a recipient key,
 * raises _AgruparCambiado, lays out the recipients panel, passes the type to the listing's
 * template object and clears the previous expressions and template code. Changes to the template
 * code are passed on through _CodigoPlantillaCambiado.
 */
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public partial class ComunicadoAsistenteConfiguracionDestinatarios : UserControl
    {
        /// <summary>
        /// Delegado que notifica si el listado está agrupado.
        /// </summary>
        public delegate void DelegarAgruparCambiado(Boolean tbAgrupado);
        public delegate void DelegarPlantillaCambiado(String tcCodigoPlantilla);

        /// <summary>
        /// Evento que se lanza cuando cambia el estado de _Agrupado.
        /// </summary>
        public event DelegarAgruparCambiado _AgruparCambiado;
        /// <summary>
        /// Raised with the current template code, but only once OnCreateControl has subscribed to
        /// the picker's code change.
        /// </summary>
        public event DelegarPlantillaCambiado _CodigoPlantillaCambiado;

        /// <summary>
        /// Indica si los destinatarios del listado están agrupados.
        /// </summary>
        public Boolean _Agrupado { get; set; } = false;

        /// <summary>
        /// Supplies the types, the combined result and the template object. Both the constructor
        /// caller and the property setter assume it is not null.
        /// </summary>
        private IListados _oListado;

        private IListadoComunicado _oListadoComunicado;
        /// <summary>
        /// Propiedad del tipo comunicado seleccionado.
        /// </summary>
        public IListadoComunicado _ListadoComunicado
        {
            get => _oListadoComunicado;
            set
            {
                _oListadoComunicado = value;
                // A null value only clears the field. The template receives the type and the
                // wizard texts are refreshed only when the template is the recipient kind.
                if ((_oListadoComunicado != null) && _oListado._ListadoComunicadoPlantilla is ListadoComunicadoPlantillaDestinatario)
                {
                    ((ListadoComunicadoPlantillaDestinatario)_oListado._ListadoComunicadoPlantilla)._ListadoComunicado = _oListadoComunicado;
                    _ChangeDescriptionsPlantillas();
                }

            }
        }

        /// <summary>
        /// Propiedad para saber si hay que excluir los clientes de baja.
        /// </summary>
        public Boolean _Baja
        {
            get => ewCkBaja.Checked;
        }

        /// <summary>
        /// Propiedad que devuelve el _Codigo del TxtPlantillasComunicados
        /// </summary>
        public String _CodigoPlantilla
        {
            get => txtPlantillasComunicados1._Codigo;
        }

        /// <summary>
        /// Its expression list is emptied on every type change.
        /// </summary>
        private CallaBex.S50.Comunicados.Negocio.Clases.Comunicados _oComunicado;


        /// <summary>
        /// Constructor.
        /// </summary>
        public ComunicadoAsistenteConfiguracionDestinatarios(CallaBex.S50.Comunicados.Negocio.Clases.Comunicados toComunicado, IListados toListado)
        {
            _oListado = toListado;
            _oComunicado = toComunicado;
            InitializeComponent();
        }


        /// <summary>
        /// Propiedad de mensaje error.
        /// </summary>
        public String _ErrorMessage { get => ""; }


        /// <summary>
        /// Carga de los valores iniciales.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            //Se carga la lista de tipos de comunicado.
            List<IListadoComunicado> loListadocomunicados = _oListado._GetComunicados();

            //Se carga el combo.
            ewComboTipoComunicado.DisplayMember = "_Descripcion";
            // The combo binds a sorted copy of the list, which holds the same objects, so a
            // default picked from the unsorted list still matches an item. For example, types B
            // (default) and A are shown as A, B, and B is selected.
            ewComboTipoComunicado.DataSource = loListadocomunicados.OrderBy(f => f._Descripcion).ToList();

            //Se selecciona el tipo de comunicado predeterminado.
            if (loListadocomunicados.Any(f => f._Predeterminado))
            {
                // With no ValueMember, the default object is selected as the combo item.
                ewComboTipoComunicado.SelectedItem = loListadocomunicados.Where(f => f._Predeterminado).First();
            }

            // With a single type there is nothing to choose, so the combo is disabled.
            ewComboTipoComunicado.Enabled = loListadocomunicados.Count > 1;

            //Se ocultan las filas de selección si solo hay un tipo
            if (loListadocomunicados.Count == 1)
            {
                // Rows 0 and 1 hold the type title and the combo panel.
                _HideRows(new List<Int32>() { 0, 1 });
            }

            //Si las plantillas del usuario son compatibles
            if (_oListado._ListadoComunicadoPlantilla != null)
            {
                _ChangeDescriptionsPlantillas();
            }
            else
            {
                // Rows 4 and 5 hold the template title and the picker, so they are useless without
                // a template object.
                _HideRows(new List<Int32>() { 4, 5 });
            }

            // Assigning the property runs its setter. When nothing is selected it falls back to
            // the first unsorted type, and First throws if the listing has no types.
            _ListadoComunicado = (ewComboTipoComunicado.SelectedItem as IListadoComunicado) ?? loListadocomunicados.First();
            // Subscribing last means that code resets made while the combo is bound and
            // preselected do not raise _CodigoPlantillaCambiado.
            txtPlantillasComunicados1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtPlantillasComunicados1__Codigo_Cambiado);
        }

        private void TxtPlantillasComunicados1__Codigo_Cambiado()
        {
            _CodigoPlantillaCambiado?.Invoke(txtPlantillasComunicados1._Codigo);
        }

        private void _ChangeDescriptionsPlantillas()
        {
            // The picker is placed 25 px right of the label's width. For example, a label 55 px
            // wide puts the picker at X 80.
            ewNombrePlantilla.Text = _oListado._ListadoComunicadoPlantilla._TituloAsistente + ":";
            ewPanelTituloPlantilla._Titulo = _oListado._ListadoComunicadoPlantilla._TituloAsistente;
            ewLabelDescripionPlantilla.Text = "Si desea generar el comunicado con una plantilla de tipo: " + _oListado._ListadoComunicadoPlantilla._DescripcionAsistente + " previamente creada, seleccione la plantilla. En caso contrario déjela vacía y se generará con la información del listado.";
            txtPlantillasComunicados1.Location = new Point(ewNombrePlantilla.Width + 25, txtPlantillasComunicados1.Location.Y);
        }


        /// <summary>
        /// Indices beyond the table's row count are skipped. A row is collapsed by giving it an
        /// absolute height of 0.
        /// </summary>
        private void _HideRows(List<Int32> toListId)
        {
            toListId.ForEach(f =>
            {
                if (ewTableDestinatarios.RowStyles.Count > (f))
                {
                    ewTableDestinatarios.RowStyles[f].SizeType = SizeType.Absolute;
                    ewTableDestinatarios.RowStyles[f].Height = 0;
                }
            });
        }

        private void ewComboTipoComunicado_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            // With no ValueMember, SelectedValue is the bound item itself. This check also skips
            // the call when nothing is selected.
            if (ewComboTipoComunicado.SelectedValue is IListadoComunicado)
            {
                this.ewTableDestinatarios.SuspendLayout();

                IListadoComunicado loListadoComunicado = (ewComboTipoComunicado.SelectedValue as IListadoComunicado);

                // Grouping is recomputed when the selected type names a key column that
                // exists in the combined result; otherwise it is off.
                if (!String.IsNullOrEmpty(loListadoComunicado._KeyCampoListado) && _oListado._ResultadoOriginalCombinado.Columns.Contains(loListadoComunicado._KeyCampoListado))
                {
                    // Rows whose key is blank after trimming are ignored, and keys are compared
                    // after trimming. For example, the keys "A", " A" and "B" give group A a count
                    // of 2, so _Agrupado becomes true.
                    var _DataRows = _oListado._ResultadoOriginalCombinado.AsEnumerable().Where(loRow => !String.IsNullOrEmpty(Convert.ToString(loRow[loListadoComunicado._KeyCampoListado]).Trim())).GroupBy(loRow => new { Clave = Convert.ToString(loRow[loListadoComunicado._KeyCampoListado]).Trim() }).Select(g => new { g.Key, Count = g.Count() });
                    _Agrupado = _DataRows.Any(f => f.Count > 1);
                }
                else
                {
                    _Agrupado = false;
                }

                _AgruparCambiado?.Invoke(_Agrupado);

                ewLabelMismoDest.Visible = _Agrupado;
                ewCkBaja.Visible = loListadoComunicado._IsVisibleFor(TipoDestinatarios.Clientes);
                // The exclusion option is switched on again every time the checkbox is shown. When
                // the checkbox is hidden, _Baja reads false.
                ewCkBaja.Checked = ewCkBaja.Visible;
                ewPanelDestinatarios.Height = (ewLabelMismoDest.Visible && ewCkBaja.Visible) ? 70 : 50;
                // When the label is hidden, the checkbox moves into the label's slot at Y 20.
                // Otherwise it sits 7 px below the label: with a 17 px label at Y 20, that is Y
                // 44.
                if (!ewLabelMismoDest.Visible && ewCkBaja.Visible)
                {
                    ewCkBaja.Location = ewLabelMismoDest.Location;
                    ewPanelDestinatarios.Height = 50;
                }
                else if (ewCkBaja.Visible)
                {
                    ewCkBaja.Location = new Point(ewCkBaja.Location.X, ewLabelMismoDest.Location.Y + ewLabelMismoDest.Height + 7);
                }

                _ListadoComunicado = loListadoComunicado;

                // Expressions and the template code belong to the previous type, so they are
                // reset.
                _oComunicado._ConfiguracionComunicadosListados._ExpresionesComunicado.Clear();
                txtPlantillasComunicados1._Codigo = "";

                this.ewTableDestinatarios.ResumeLayout();
            }

        }

        private void txtPlantillasComunicados1__Browser_Click_Before(ref Boolean tlOk)
        {
            // Before the browser opens, it is given the filter condition from the listing's
            // template. This handler assumes the template object exists, which is the case when
            // its rows are visible.
            txtPlantillasComunicados1._Browser_Condicion = _oListado._ListadoComunicadoPlantilla._GetCondicionFiltro();
        }
    }
}
