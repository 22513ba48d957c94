/*
 * Adds a barcode-image button to a stock document form that opens batch unit handling for the
 * grid's selected line. Visibility and tooltip follow the batch configuration loaded when the
 * button is built. A click reads the current row's bound line and passes it a read-only or
 * editable mode taken from the hosting FormDocumentStock.
 */
using brinoria.functions;
using brinoria.@global;
using brinoria.images;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using velnetor.Forms;
using brinoria.interficies;
using System;
using System.Drawing;
using System.Windows.Forms;
using velnetor;

namespace brinoria.lote.UserControls
{


    public class btDocStockLotes : ewbutton
    {

        /// <summary>
        /// Set on each click from the selected grid row, so it holds the last line handled rather
        /// than a value fixed from outside.
        /// </summary>
        private IDocStockLinea _oDocLinea;
        /// <summary>
        /// Must be assigned before the first click, because the click handler reads its grid
        /// without a null check.
        /// </summary>
        private Mantegrid _oMantegrid;

        public IDocStockLinea _DocLinea
        {
            get
            {
                return _oDocLinea;
            }
            set
            {
                _oDocLinea = value;
            }
        }

        public Mantegrid _Mantegrid
        {
            get
            {
                return _oMantegrid;
            }
            set
            {
                _oMantegrid = value;
            }
        }


        private LotesConfig _oLotesConfig = new LotesConfig();
        public btDocStockLotes()
        {

            // Loaded once per instance; OnVisibleChanged and the click handler both read
            // _ModuloLotes and _Definicion from this copy.
            _oLotesConfig._Load();



            Image = brinoria.images.Properties.Resources.codebar;
            this._PropiedadesDeEstilos._AplicarEstilos = true;

            Click += btDocStockLotes_Click;


        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                if (_oLotesConfig._ModuloLotes || EW_GLOBAL._EdicionPerfiles)
                {
                    _Tooltip = "Captura de " + _oLotesConfig._Definicion.Trim();
                    // FindForm returns null while the button has no parent form, and in that case
                    // the tooltip is not attached.
                    FormDocumentStock _form = (FormDocumentStock)FindForm();
                    if (!string.IsNullOrWhiteSpace(_Tooltip) && _form != null)
                    {
                        _form.toolTipDoc.SetToolTip(this, _Tooltip);
                    }
                }
                else
                {
                    // Hides the button at run time but keeps it shown in the designer. Setting
                    // Visible to false re-enters this method, and the Visible check stops it
                    // there.
                    Visible = DesignMode;
                }
            }
        }


        public void btDocStockLotes_Click(object sender, EventArgs e)
        {
            if (_oMantegrid._Grid.CurrentRow != null)
            {
                _DocLinea = (IDocStockLinea)_oMantegrid._Grid.CurrentRow.DataBoundItem;

                if (_DocLinea._UsaLotes == true)
                {


                    // Without a hosting form, the line is handled as editable.
                    bool tlConsulta = false;
                    FormDocumentStock oFormx = (FormDocumentStock)this._oMantegrid.FindForm();
                    if (oFormx != null)
                    {
                        tlConsulta = oFormx._ReadOnly;
                    }
                    string tsError = string.Empty;

                    // A read-only form passes null instead of false, so the line's handler gets a
                    // distinct mode for consultation.
                    if (tlConsulta)
                    {
                        _DocLinea.__Gestion_Delegada_Ext_Unidades(null, ref tsError);
                    }
                    else
                    {
                        _DocLinea.__Gestion_Delegada_Ext_Unidades(false, ref tsError);
                    }
                }
                else
                {

                    FUNCTIONS._MessageBox("Este artículo no trabaja con " + _oLotesConfig._Definicion.Trim() + ".");

                }


            }
        }



    }




}
