/*
 * Adds loyalty-points handling to a sales document, backed by the add-on registered under
 * FIDELIZA._NombreAddOn. The constructor resolves that add-on, opens a CAB_AV view on the add-on's
 * database alias and tells the base extension how to store extra line fields in Lin_AV for the
 * current year. Once the document grid is attached, _Mantegrid_Vinculado hooks grid and form
 * events. Edits to key cells of gift articles are blocked, and article and unit changes on lines
 * go to per-field handlers. Closing the form sends and shows the add-on's log. New lines that
 * already carry an article get the same article handling as a field change.
 */
using CallaBex.S50;
using CallaBex.S50.Addons;
using brinoria.botones;
using brinoria.docsven;
using static brinoria.docsven.UserControls.gridArtDocVenta;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.tpv;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;
using static brinoria.db.DB;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class ExtDocVenta_Fideliza : brinoria.ewbase._ExtensionDocVentaDocumento
    {
        /// <summary>
        /// Stays null when the add-on lookup fails; in that case the constructor returns before the
        /// view and the storage settings below are set.
        /// </summary>
        public gardenix.fideliza.fideliza _ofideliza = null;
        /// <summary>
        /// Header view filtered by year, company, number and letter; number and letter start as
        /// empty filter values.
        /// </summary>
        brinoria.db._Vista V_CAB_AV = null;
        /// <summary>
        /// Year read from the global wc_any when the instance is created, before the constructor
        /// body runs; it scopes both the header view filter and the line table condition.
        /// </summary>
        string _cAny = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();

        brinoria.tpv.txtSelTipoDoc _otxtseltipodoc = null;
        btDocBorrar _obtDocBorrar = null;
        txtTarifa _otxtTarifa = null;

        decimal _nPuntosLinea = 0; //Puntos de la línea en curso
        public string _Error_Message = "";

        public ExtDocVenta_Fideliza()
        {
            object _addon = AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);

            if (_addon != null)
            {
                _ofideliza = (gardenix.fideliza.fideliza)_addon;
            }
            else
            {
                // Without the add-on, the rest of the constructor is skipped, so no table, key
                // fields, property mappings or line extension type are configured; only this
                // message records why.
                _Error_Message = "Revise los datos de la configuración del módulo.";
                return;
            }

            string cEmpresa = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString();

            V_CAB_AV = new brinoria.db._Vista(_ofideliza._AliasDB, "CAB_AV", null, false, false);

            V_CAB_AV._Filter.Add("EJERCICIO", _cAny);
            V_CAB_AV._Filter.Add("EMPRESA", cEmpresa);
            V_CAB_AV._Filter.Add("NUMERO", "");
            V_CAB_AV._Filter.Add("LETRA", "");


            // Extra line data goes to table Lin_AV in database TUEFID, keyed by company, number,
            // letter and Linia.
            _DataBase = "TUEFID";

            _Tabla = "Lin_AV";
            _CampoEmpresa = "Empresa";
            _CampoNumero = "Numero";
            _CampoLetra = "Letra";
            _CampoLinea = "Linia";

            // Restricts the line table to the current year, with the value quoted through
            // SQLString.
            _Condicion = "Ejercicio = " + SQLString(_cAny);

            // Lines are saved with the base class's delete-then-insert mode rather than updated in
            // place.
            _TipoUpdate = TiposUpdate.DeleteInsert;

            // Each pair maps an extension property to its column in Lin_AV.
            _AddPropiedad(@"_Ejercicio", @"Ejercicio");
            _AddPropiedad(@"_ImpPromo", @"ImpPromo");
            _AddPropiedad(@"_PuntosPro", @"PuntosPro");

            _AddPropiedad(@"_TarjetaReg", @"TarjetaReg");
            _AddPropiedad(@"_TarjetaPro", @"TarjetaPro");

            _AddPropiedad(@"_LineaCob", @"LineaCob");

            // The base _AddLinea creates line extensions of this type, which is what lets
            // _AddLinea cast its result to _Extension_Lin_AV.
            _ExtensionDocsDocumentoLineaType = typeof(_Extension_Lin_AV);

        }

        /// <summary>
        /// Called once the document grid is attached; when there is no grid, no events are hooked
        /// and the control fields stay null.
        /// </summary>
        public override void _Mantegrid_Vinculado()
        {
            if (_Mantegrid == null)
                return;

            _Mantegrid._RowChange += _Mantegrid__RowChange;
            _Mantegrid._BeforeColChange += _Mantegrid__BeforeColChange;
            _Mantegrid._ColChange += _Mantegrid__ColChange;

            _Mantegrid._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            _Mantegrid._Grid.CellEndEdit += _Grid_CellEndEdit;
            ((Form)_Mantegrid.Parent).FormClosed += ExtDocVenta_Fideliza_FormClosed;

            // The document type selector, delete button and tariff box are looked up by control
            // name; all three fields stay null if the grid has no form.
            brinoria.formul.FormBase _oFormBase = (brinoria.formul.FormBase)_Mantegrid.FindForm();

            if (_oFormBase != null)
            {
                _otxtseltipodoc = (brinoria.tpv.txtSelTipoDoc)_oFormBase._FindControl("txtSelTipoDoc");
                _obtDocBorrar = (brinoria.botones.btDocBorrar)_oFormBase._FindControl("btDocBorrar");
                _otxtTarifa = (brinoria.txtbox.UserControls.txtTarifa)_oFormBase._FindControl("txtTarifa");
            }

        }

        /// <summary>
        /// Runs only when the global wl_puntos is true and _BajaSuscripcion is false; it then sends
        /// the add-on's XML log with argument 1 and afterwards shows its error log.
        /// </summary>
        private void ExtDocVenta_Fideliza_FormClosed(object sender, FormClosedEventArgs e)
        {

            if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_puntos")))
                return;

            if (_ofideliza._BajaSuscripcion)
                return;

            _ofideliza._FidelizaWS._EnviarXMLLog(1);

            _ofideliza._FidelizaFuncs._Mostrar_Log_Error();

        }

        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

            DataGridViewCell _ocell = ((ewgrid)sender).CurrentCell;
            // Reads the row's article from its bound item before the edit changes anything.
            string cArticuloAnt = ((dynamic)_ocell.OwningRow.DataBoundItem)._Articulo;

            if (_ocell.OwningColumn.Name == NomColsArtDocVenta.Articulo.ToString())
            {
                // Keeps the article held before editing in the cell's Tag.
                _ocell.Tag = cArticuloAnt;
            }

            // Price, units, discount, amount, points and box cells cannot be edited when the row's
            // article is a gift article under the header tariff; cancelling the event leaves the
            // cell in view mode with its value unchanged.
            if ((_ocell.OwningColumn.Name == NomColsArtDocVenta.Precio.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.PrecioIVA.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Unidades.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Unidades.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Dto1.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.ImporteIVA.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Importe.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Unidades.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Puntos.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Cajas.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Cajas.ToString())
                && _ofideliza._FidelizaFuncs._Es_Articulo_Regalo(cArticuloAnt, _Documento._Cabecera._Tarifa))
            {
                e.Cancel = true;
            }
        }
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Does nothing while points are disabled through wl_puntos.
            if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_puntos")))
                return;

            DataGridViewCell _ocell = ((ewgrid)sender).CurrentCell;

            if (_ocell.OwningColumn.Name == NomColsArtDocVenta.Precio.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.PrecioIVA.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Unidades.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Unidades.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Dto1.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.ImporteIVA.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Importe.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Unidades.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Puntos.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Cajas.ToString()
                || _ocell.OwningColumn.Name == NomColsArtDocVenta.Cajas.ToString())
            {

            }

        }

        private void _Mantegrid__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {

        }
        private void _Mantegrid__ColChange(DataGridViewCell tdgvCurrentCel)
        {

        }

        private void _Mantegrid__RowChange(DataGridViewRow tdgvCurrentRow)
        {
        }

        /// <summary>
        /// Routes base notifications of line field changes: article changes go to _Articulo_Change
        /// and unit changes go to _Unidades_Change. The line is passed as dynamic, so the overload
        /// is picked at run time from the line's actual type. Every other field is ignored.
        /// </summary>
        public override void _Camps_Lin_Change(CampsDocVentaLin teCampo, object toLinia, brinoria.ewbase.ewCampo toewCampo)
        {

            switch (teCampo)
            {
                case CampsDocVentaLin.Articulo:
                    _Articulo_Change((dynamic)toLinia, toewCampo);
                    break;

                case CampsDocVentaLin.Unidades:
                    _Unidades_Change((dynamic)toLinia, toewCampo);
                    break;

                default:
                    break;
            }
        }

        public override brinoria.interficies.IExtensionDocsDocumentoLinea _AddLinea(IDocumentLinea toLineaDocumento)
        {
            // The base creates and registers the line extension.
            _Extension_Lin_AV _oextlin = (_Extension_Lin_AV)base._AddLinea(toLineaDocumento);

            // A line that arrives with an article already set goes through the same
            // _Articulo_Change used for article field changes, passing the article code itself
            // instead of an ewCampo; a null, empty or whitespace article skips this.
            if (!string.IsNullOrWhiteSpace(toLineaDocumento._Articulo))
                this._Articulo_Change(toLineaDocumento, toLineaDocumento._Articulo);

            return _oextlin;
        }

    }
}
