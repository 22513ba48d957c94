/*
 * Finishes setting up the transformation delivery-note form after the base document setup. It
 * picks the observations icon, wires handlers for the header fields, the line grid and the toolbar
 * buttons, and shows optional buttons by installation flags, shifting later buttons left to close
 * gaps. The cost-distribution button saves the document and opens a distribution dialog only when
 * some component line has units. A click on the weight column makes that column editable only when
 * the article on the current row has weight.
 */
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using brinoria.articulo;
using brinoria.formul;
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle;
using brinoria.objetos.UserControls;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        protected override void _Configurar_Documento()
        {
            // The base configuration runs first, and everything below adds handlers and adjusts
            // controls on top of it.
            base._Configurar_Documento();
            // r is the running left shift: each hidden optional button adds 73, and each later
            // optional button moves left by the total so far. For example, with _lConPartes false
            // and lots enabled, btPartesCostes shifts by 0, r becomes 73, and btPropiedad and
            // btComponentes each move 73 left.
            int r = 0;

            // Convert.ToString turns a null observation into an empty string, so null and blank
            // text both get the first icon, and only real text gets the second.
            if (_oDocumento != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oDocumento._Observa)))
                btObserva.Image = brinoria.images.Properties.Resources.doc_observa_2;
            else
                btObserva.Image = brinoria.images.Properties.Resources.doc_observa_1;

            // The open/closed state is refreshed only when a transformation document is loaded.
            if (albaranTransformacion != null)
                refrescarAbrirCerrar();

            _RemoveEvent(lbEnUso, "EventMouseClick");
            lbEnUso.MouseClick += new MouseEventHandler(lbEnUso_MouseClick);

            ewtextboxNumero.KeyPress += new KeyPressEventHandler(ewtextboxNumero_KeyPress);
            btNuevo.Click += new EventHandler(btNuevo_Click);

            txtArticulo.Validated += new EventHandler(TxtArticulo_Validated);
            txtTalla.Validated += new EventHandler(TxtTalla_Validated);
            txtColor.Validated += new EventHandler(TxtColor_Validated);
            txtTalla._Browser_Click_Before += new ewtxtcodlabel.Delegar_Browser_Before(TxtTalla__Browser_Click_Before);
            txtColor._Browser_Click_Before += new ewtxtcodlabel.Delegar_Browser_Before(TxtColor__Browser_Click_Before);
            txtArticulo._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(TxtArticulo__Codigo_Cambiado_Before_Extended);
            txtAlmacen.Validated += new EventHandler(TxtAlmacen_Validated);
            ewnumericupdownEntrada.ValueChanged += EwnumericupdownEntrada_ValueChanged;
            ewnumericupdownEntrada.LostFocus += EwnumericupdownEntrada_LostFocus;
            btConsultarAsignacion.Click += BtConsultarAsignacion_Click;

            mantegridLinies._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            mantegridLinies._Grid.CurrentCellChanged += new EventHandler(_Grid_CurrentCellChanged);
            mantegridLinies._Grid.CellValidating += new DataGridViewCellValidatingEventHandler(_Grid_CellValidating);
            mantegridLinies._Grid.CellClick += new DataGridViewCellEventHandler(_Grid_CellClick);
            mantegridLinies._CellValidating += new Mantegrid._CellValidating_Handler(MantegridLinies__CellValidating);
            mantegridLinies._BeforeColChange += new Mantegrid._BeforeColChange_Handler(MantegridLinies__BeforeColChange);
            mantegridLinies._RowPrePaint += new Mantegrid._RowPrePaint_Handler(MantegridLinies__RowPrePaint);

            btAbrirCerrar.Image = brinoria.images.Properties.Resources._32_produccion_lock;
            btTransformaciones.Image = brinoria.images.Properties.Resources._32_produccion_capture;
            btOpciones.Image = brinoria.images.Properties.Resources.settings;
            btRepartir.Image = brinoria.images.Properties.Resources.others;

            // The button's Left is shifted by r before its own hidden state is added, so a button
            // never moves because of itself.
            btPartesCostes.Visible = _lConPartes;
            btPartesCostes.Image = brinoria.images.Properties.Resources.partescostes;
            btPartesCostes.Left = btPartesCostes.Left - r;
            r = r + (_lConPartes ? 0 : 73);

            btPropiedad.Visible = instalacionConLotes || instalacionConSeries;
            btPropiedad.Image = brinoria.images.Properties.Resources.codigos_barras;
            btPropiedad.Left = btPropiedad.Left - r;
            r = r + (instalacionConLotes || instalacionConSeries ? 0 : 73);

            btComponentes.Visible = _lUtilizarPrevistas;
            btComponentes.Image = brinoria.images.Properties.Resources.icon_change_32x32;
            btComponentes.Left = btComponentes.Left - r;
            r = r + (_lUtilizarPrevistas ? 0 : 73);

            // This button is neither moved nor counted in r.
            btConsultarAsignacion.Visible = instalacionConSeries || instalacionConLotes;
            btConsultarAsignacion.Image = brinoria.images.Properties.Resources.codebar;

            btAbrirCerrar.Click += new EventHandler(BtAcabada_Click);
            btTransformaciones.Click += new EventHandler(BtTransformaciones_Click);
            btOpciones.Click += new EventHandler(BtOpciones_Click);
            btRepartir.Click += new EventHandler(BtRepartir_Click);
            btPartesCostes.Click += new EventHandler(BtPartesCostes_Click);
            btPropiedad.Click += new EventHandler(BtPropiedad_Click);
            btComponentes.Click += new EventHandler(BtComponentes_Click);
            ewTxtCosteEstructura.ValueChanged += new EventHandler(EwTxtCosteEstructura_ValueChanged);

            // The detail label moves from the inner lines panel onto the lines tab page and is
            // brought to the front, so it sits above that tab's other controls.
            ewpanelLineasInterior.Controls.Remove(labelTransformacionDetalle);
            tabPageLineas.Controls.Add(labelTransformacionDetalle);
            labelTransformacionDetalle.BringToFront();

            if(_lConPartes == false)
            {
                // The parts tab is taken out only when parts are off, and the Contains check
                // covers a page that is already gone.
                if (ewtabcontrolLineas.TabPages.Contains(tabPagePartes))
                    ewtabcontrolLineas.TabPages.Remove(tabPagePartes);
            }

            // configurarSellos runs last, after buttons, handlers and tabs are in place.
            configurarSellos();
        }

        private void EwnumericupdownEntrada_LostFocus(object sender, EventArgs e)
        {
            // The header label is also refreshed when the entry value loses focus, not only
            // through its value-change handler.
            actualizarLabelTransformacionCabecera();
        }

        private void BtRepartir_Click(object sender, EventArgs e)
        {
            // Nothing happens, not even the save, when _SePuedeEditar returns false.
            if(_SePuedeEditar())
            {
                bool lDetalleConUnidades = false;

                // The save comes before the units check, so the document is saved even when the
                // check then stops with a warning.
                albaranTransformacion._Save();

                foreach (Linia oLinia in albaranTransformacion._Detalle._Items)
                {
                    // The flag turns true if any line has units other than zero, negatives
                    // included. An empty detail leaves it false and shows the warning.
                    if (oLinia._Unidades != decimal.Zero)
                        lDetalleConUnidades = true;
                }

                if(lDetalleConUnidades == false)
                {
                    _MessageBox("Las líneas de componentes no tienen informadas las unidades. No es posible repartir costes."
                                ,"Albarán de transformación"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning
                                , MessageBoxDefaultButton.Button1);
                    return;
                }
               

                // The component costs are loaded just before the dialog, and that same object is
                // handed to it to edit.
                albaranTransformacion._CostesComponentes._Load();

                frmRepartoCostesComponentes oFrm = new frmRepartoCostesComponentes
                {
                    _CostesComponentes = albaranTransformacion._CostesComponentes
                };
                oFrm._ShowDialog();
            }
        }

        private void _Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Comprobamos si tenemos que permitir cambiar el peso del artículo o no
            if (_lPeso && _Documento != null && e.ColumnIndex == mantegridLinies._Grid.Columns["_Peso"].Index)
            {
                // The whole _Peso column is locked first and unlocked only when the article of the
                // current row has _Con_Peso. The column therefore follows the last clicked row,
                // and the grid row index is used directly as the detail item index.
                mantegridLinies._Grid.Columns["_Peso"].ReadOnly = true;
                if (((Articulo)_oDocumento._Detalle._Items[mantegridLinies._Grid.CurrentCell.RowIndex]._oArticulo)._Con_Peso == true)
                    mantegridLinies._Grid.Columns["_Peso"].ReadOnly = false;
            }
        }
    }
}
