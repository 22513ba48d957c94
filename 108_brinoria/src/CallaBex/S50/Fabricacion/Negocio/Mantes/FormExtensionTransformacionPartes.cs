/*
 * Adds a grid of cost parts to the transformation document form, but only when the global variable
 * wl_PCostes is true. The constructor links the extension's parts grid to the form's user control
 * and locks or unlocks it from the document's state. It then wires the grid events and loads the
 * data. Adding a row never creates a blank line: it opens a pending-parts dialog, writes the
 * chosen parts to D_PARTES against this document, and reloads. Clicking an hours or units cell
 * switches which fields are editable, using the CALCULO flag of the row's cost type.
 */
using CallaBex.S50.Fabricacion;
using CallaBex.S50.Fabricacion.Visual.Forms;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Visual.Forms;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Negocio.Mantes
{
    public class FormExtensionTransformacionPartes : brinoria.ewbase.ExtensionFormBaseDocumento
    {
        /// <summary>
        /// Read once per instance when the field is initialised; when false the constructor does
        /// nothing, extensionMante stays null and no grid handler is attached.
        /// </summary>
        bool _lConPartes = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes")));

        #region "Variables"
        btBrowPartesCostes _btBrowseTransfor = new btBrowPartesCostes();
        public ExtensionTransformacionPartes extensionMante;
        #endregion

        #region "Constructores"
        public FormExtensionTransformacionPartes(brinoria.formul.FormBaseDocumento _formMante, brinoria.interficies.IModulo toAddon)
            : base(_formMante, toAddon)
        {
            if (_lConPartes)
            {
                // Returns early on a null extension, leaving the form without any parts handling;
                // the lines below all rely on extensionMante being set.
                extensionMante = (ExtensionTransformacionPartes)this._ExtensionDocumentoBase;
                if (extensionMante == null) return;
                extensionMante.usercontrolTabManteBase = ((frmAlbaranTransformacion)_formMante).manteTransformacionPartes;
                // The grid control is looked up by the name "mantegridPartes" inside the tab user
                // control, so renaming that control breaks the binding.
                extensionMante.ManteTReltransformacionPartes._Grid = extensionMante.usercontrolTabManteBase.Controls["mantegridPartes"];

                // State 0 always locks the controls; any other state locks them only when the
                // document is finished or transferred.
                if (((frmAlbaranTransformacion)_formMante)._EstadoDocumento != 0)
                {
                    if (_formMante._Documento._Acabado || _formMante._Documento._Traspasado)
                        extensionMante.usercontrolTabManteBase._BloquearControles(true);
                    else
                        extensionMante.usercontrolTabManteBase._BloquearControles(false);
                }
                else
                {
                    extensionMante.usercontrolTabManteBase._BloquearControles(true);
                }

                // Must run after usercontrolTabManteBase is assigned, because it dereferences that
                // control, and before _Load so the events are in place when data arrives.
                _Configurar_Documento();
                extensionMante._Load();
            }

        }
        #endregion

        #region "Metodos"

        private void _Configurar_Documento()
        {
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.ScrollBars= ScrollBars.Vertical;
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CellClick += _MantegridParte_CellClick;
            
            extensionMante.usercontrolTabManteBase.mantegridPartes._Row_New_Before += new brinoria.objetos.UserControls.Mantegrid._Row_New_Before_Handler(this.MantegridPartes__Row_New_Before);
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Resize += new EventHandler(this.MantegridLinies_Resize);

            // These four fields start read-only; _Unidades can later be made editable again by the
            // cell-click handler.
            extensionMante.ManteTReltransformacionPartes._ListDefCampos["_Numero"]._Editable = false;
            extensionMante.ManteTReltransformacionPartes._ListDefCampos["_TipoCoste"]._Editable = false;
            extensionMante.ManteTReltransformacionPartes._ListDefCampos["_NombreCoste"]._Editable = false;
            extensionMante.ManteTReltransformacionPartes._ListDefCampos["_Unidades"]._Editable = false;
        }

        void MantegridLinies_Resize(object sender, EventArgs e)
        {
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.AutoSizeColumnsMode =
            DataGridViewAutoSizeColumnsMode.Fill;
            // After any resize the vertical scrollbar set in _Configurar_Documento is kept.
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.ScrollBars = ScrollBars.Vertical;

        }

        /// <summary>
        /// Always sets tlOk to false, so the grid never inserts a row itself; parts only arrive
        /// through the dialog and the reload below. A blank article stops the process with an error
        /// message before the dialog opens.
        /// </summary>
        void MantegridPartes__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {

            if(string.IsNullOrEmpty(((AlbaranTransformacion)extensionMante._Mante)._Articulo.ToString().Trim()))
            {
                extensionMante.ManteTReltransformacionPartes._AlbaranTransformacion._Error_Message = "Debe de indicar un artículo.";
                tlOk = false;
                return;
            }

            
            frmPartesCostesPendientes _frmPartesCostesPendientes = new frmPartesCostesPendientes();

            _frmPartesCostesPendientes._TipoPartes = PartesCostes.TipoAlb.Transformacion;

            if (_frmPartesCostesPendientes.ShowDialog() == DialogResult.OK)
            {
                foreach (PartesCostes.PartesCostesDetalle.Linia _columna in _frmPartesCostesPendientes.lstSeleccionadas)
                {
                    // Each selected line is reassigned with tipo_alb '2' plus this document's
                    // number and article, and is matched by its numero, empresa and linea; every
                    // value goes through SQLString.
                    brinoria.db.DB.SQLExec(" UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "D_PARTES") +
                        " SET tipo_alb = '2', albaran = " + brinoria.db.DB.SQLString(((AlbaranTransformacion)extensionMante._Mante)._Numero) + ", articulo = " + brinoria.db.DB.SQLString(((AlbaranTransformacion)extensionMante._Mante)._Articulo) +
                        " WHERE numero = " + brinoria.db.DB.SQLString(_columna._Numero) + " AND empresa = " + brinoria.db.DB.SQLString(_columna._Empresa) + " AND linea = " + brinoria.db.DB.SQLString(_columna._Linea));
                }
            }
            // Runs whether the dialog returned OK or not, so the grid is reloaded from the
            // database and shows any rows the UPDATE linked.
            tlOk = false;
            ((AlbaranTransformacion)extensionMante._Mante)._Load();
            ((AlbaranTransformacion)extensionMante._Mante)._Refresh();

        }

        void _MantegridParte_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is a header click and is ignored.
            if (e.RowIndex > -1)
            {
                // The check uses the grid's current cell rather than the event's column, and
                // reacts only to the four time and quantity columns.
                if (extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_Hora_ini"].Index == extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.ColumnIndex ||
                  extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_Hora_fin"].Index == extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.ColumnIndex ||
                  extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_Horas"].Index == extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.ColumnIndex ||
                  extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_Unidades"].Index == extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.ColumnIndex)
                {
                    int rowindex = extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.RowIndex;
                    // The cost type code is taken from the _TipoCoste column of the same row and
                    // trimmed before the lookup.
                    int columnindex = extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_TipoCoste"].Index;
                    string codigo = Convert.ToString(extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Rows[rowindex].Cells[columnindex].Value.ToString().Trim());


                    var calculo = CalculoTipoCoste(codigo);

                    // If the cost type's CALCULO converts to true, the hour fields are locked and
                    // _Unidades is editable; if false, the hour fields are editable and _Unidades
                    // is locked.
                    extensionMante.ManteTReltransformacionPartes._ListDefCampos["_Hora_Ini"]._Editable = calculo == false ? true : false;
                    extensionMante.ManteTReltransformacionPartes._ListDefCampos["_Hora_Fin"]._Editable = calculo == false ? true : false;
                    extensionMante.ManteTReltransformacionPartes._ListDefCampos["_Horas"]._Editable = calculo == false ? true : false;
                    extensionMante.ManteTReltransformacionPartes._ListDefCampos["_Unidades"]._Editable = calculo == false ? false : true;
                }

            }
        }

        

        /// <summary>
        /// Returns the CALCULO value of the TIPO_COST row whose CODIGO equals lcCodigo, converted
        /// to bool; TipoCost stores it as the _TipoCalculo int.
        /// </summary>
        private bool CalculoTipoCoste(string lcCodigo)
        {
            return Convert.ToBoolean(brinoria.db.DB.SQLValor("TIPO_COST", "CODIGO", lcCodigo, "CALCULO", "GESTION"));
        }
        #endregion
    }
}
