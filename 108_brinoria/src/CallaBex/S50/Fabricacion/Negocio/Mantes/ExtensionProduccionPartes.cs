/*
 * Links a production delivery note (AlbaranProduccion) to work-part rows in the D_PARTES table of
 * the GESTION database, and drives the tab that lists them. ExtensionProduccionPartes plugs into
 * the document's load, new, save and delete extension points. Its IMante constructor creates a
 * ProduccionPartes relation and registers it with the document. FormExtensionProduccionPartes runs
 * only when the global variable wl_PCostes is true. It gives the extension the form's
 * manteProduccionPartes control, sets up the parts grid, adds parts through a pending-parts
 * dialog, and switches which hour and unit fields are editable per cost type. The tab is read-only
 * while the document has _Acabado or _Traspasado set, or is being entered as new.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Visual.Forms;
using CallaBex.S50.Fabricacion.Visual.UserControls;

namespace CallaBex.S50.Fabricacion.Negocio.Mantes
{
    /// <summary>
    /// Each override does its extra work in a single _eBeforeAfter phase and otherwise returns the
    /// base result (or true, for _Delete).
    /// </summary>
    public class ExtensionProduccionPartes : ExtensionDocumentoBase
    {
        #region Variables
        /// <summary>
        /// Set only by the FormMante constructor, from that form's _ewMante.
        /// </summary>
        private ewMante mantePrincipal;

        /// <summary>
        /// Set only by the FormMante constructor.
        /// </summary>
        private FormMante formMante;
        /// <summary>
        /// Stays null until FormExtensionProduccionPartes assigns the form's tab control, which is
        /// why every use here checks it first.
        /// </summary>
        public manteProduccionPartes usercontrolTabManteBase;
        #endregion

        #region Propiedades
        /// <summary>
        /// Created only by the IMante constructor; the other two constructors leave it null.
        /// </summary>
        public ProduccionPartes ManteTRelproduccionPartes;
        #endregion

        #region Constructores
        /// <summary>
        /// Chains to the parameterless constructor for the empty defaults. It then casts the
        /// document to AlbaranProduccion, which throws InvalidCastException for any other IMante,
        /// and registers the relation through _AddManteTRel.
        /// </summary>
        public ExtensionProduccionPartes(IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;

            //Instancia la clase que tendrá los datos de la relación
            ProduccionPartes tcManteTRelproduccionPartes = new ProduccionPartes();
            ManteTRelproduccionPartes = tcManteTRelproduccionPartes;
            //Asigna la referencia al Mante que será el mismo
            tcManteTRelproduccionPartes._AlbaranProduccion = (AlbaranProduccion)_Mante;
            //Instancia la relación con el Mante principal 
            _Mante._AddManteTRel(tcManteTRelproduccionPartes);
        }

        /// <summary>
        /// Constructor de la clase Extensión (valores Predetermiandos)
        /// </summary>
        public ExtensionProduccionPartes() : base()
        {
            // Table, database and key are left empty; the part data this class changes are written
            // to D_PARTES directly by SQL instead.
            _Tabla = "";
            _DataBase = "";
            _Clave = "";
        }

        /// <summary>
        /// Keeps the form and its _ewMante; this path creates no relation object.
        /// </summary>
        public ExtensionProduccionPartes(FormMante toForm) : this()
        {
            formMante = toForm;
            mantePrincipal = toForm._ewMante;
        }
        #endregion

        #region Puntos de extensión
        public override bool _Load()
        {
            // The base load runs first, and the tab refresh follows only if it succeeded and this
            // is the After phase.
            bool tlOk = base._Load();

            if (tlOk && _eBeforeAfter == TipoExecute.After)
            {
                GetWhereClause();

                string sqltext = "";
                // The query runs only for non-blank text; rowexist is true only when it succeeds
                // and returns at least one row.
                if (!string.IsNullOrWhiteSpace(sqltext))
                {
                    DataTable ldsTemp = new DataTable();
                    tlOk = DB.SQLExec(sqltext, ref ldsTemp, 0, false);
                    if ((tlOk) && (ldsTemp.Rows.Count > 0))
                    {
                        rowexist = true;
                    }
                    else
                    {
                        rowexist = false;
                    }
                }
                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                    // For example, a document with _Traspasado true gets a locked tab; with both
                    // flags false the tab is editable.
                    if (ManteTRelproduccionPartes._AlbaranProduccion._Acabado || ManteTRelproduccionPartes._AlbaranProduccion._Traspasado)
                    {
                        usercontrolTabManteBase._BloquearControles(true);
                    }
                    else
                    {
                        usercontrolTabManteBase._BloquearControles(false);
                    }
                    
                }
                    
            }

            return tlOk;
        }

        public override bool _New(string tcCodigo = "")
        {
            bool tlOk = base._New(tcCodigo);

            // A freshly created document always gets its tab bound and locked, matching the lock
            // the form constructor applies while the document is EntrandoNuevo.
            if (tlOk && _eBeforeAfter == TipoExecute.After && usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._Binding();
                usercontrolTabManteBase._BloquearControles(true);
            }

            return tlOk;
        }

        public override bool _Save()
        {
            bool tlOk = base._Save();

            // Runs only after a successful base save. rowexist, set by _Load, chooses between the
            // two statements, and a blank statement is skipped with tlOk left true.
            if (tlOk && _eBeforeAfter == TipoExecute.After)
            {
                string sqlTxt = "";
                GetWhereClause();

                //Comprueba si existe la fila que relaciona los dos documentos.
                if (rowexist)
                {
                    sqlTxt = "";
                }
                else
                {
                    sqlTxt = "";
                }

                if (!string.IsNullOrWhiteSpace(sqlTxt))
                {
                    tlOk = DB.SQLExec(sqlTxt);
                }
            }   

            return tlOk;
        }
        public override bool _Delete()
        {
            // Runs only in the Before phase, while _Items still lists the linked parts. Each part
            // is reset to tipo_alb '0' with albaran and articulo emptied, and the relation is then
            // cleared. base._Delete is not called, the SQL results are ignored, and the method
            // always returns true.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                foreach (ProduccionPartes.Linia item in ManteTRelproduccionPartes._Items)
                {
                    // A part row is identified by numero, empresa and linea, each passed through
                    // DB.SQLString.
                    DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "D_PARTES") + " SET tipo_alb = '0', albaran = '', articulo = '' WHERE numero = " + DB.SQLString(item._Numero) + " AND empresa = " + DB.SQLString(item._Empresa) + " AND linea = " + DB.SQLString(item._Linea));
                }

                ManteTRelproduccionPartes._Clear();
            }
            return true;
        }

        /// <summary>
        /// Does nothing until the tab control has been assigned.
        /// </summary>
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if (usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._BloquearControles(tlReadOnly);
            }
        }
        #endregion

    }
    public class FormExtensionProduccionPartes : ExtensionFormBaseDocumento
    {
        //Extension Mante partes
        public ExtensionProduccionPartes extensionMante;

        //Para saber si no tiene la variable en la global.ini no sale el botón de mano derecha.
        private bool _lConPartes = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_PCostes"));
        /// <summary>
        /// wl_PCostes is read once when the form extension is created; when it is false the
        /// constructor skips all wiring and extensionMante stays null.
        /// </summary>
        private btBrowPartesCostes _btBrowseProduc = new btBrowPartesCostes();

        /// <summary>
        /// The form must be an frmAlbaranProduccion, because the casts below throw otherwise. The
        /// relation's grid is set before locking, then _Configurar_Documento runs, then _Load
        /// rebinds the tab.
        /// </summary>
        public FormExtensionProduccionPartes(FormBaseDocumento _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            if (_lConPartes)
            {
                extensionMante = (ExtensionProduccionPartes)this._ExtensionDocumentoBase;

                if (extensionMante != null)
                {
                    extensionMante.usercontrolTabManteBase = ((frmAlbaranProduccion)_formMante).manteProduccionPartes;

                    // The grid is looked up by the control name "mantegridPartes" on the tab.
                    extensionMante.ManteTRelproduccionPartes._Grid = extensionMante.usercontrolTabManteBase.Controls["mantegridPartes"];

                    // A document being entered as new is always locked; any other document is
                    // locked only if _Acabado or _Traspasado is set.
                    if (((frmAlbaranProduccion)_formMante)._EstadoDocumento != brinoria.formul.EstadosDocumento.EntrandoNuevo)
                    {
                        if ((_formMante._Documento._Acabado) || (_formMante._Documento._Traspasado))
                        {
                            extensionMante.usercontrolTabManteBase._BloquearControles(true);
                        }
                        else
                        {
                            extensionMante.usercontrolTabManteBase._BloquearControles(false);
                        }
                    }
                    else
                    {
                        extensionMante.usercontrolTabManteBase._BloquearControles(true);
                    }

                    // Configuration comes first so the handlers and fixed read-only fields are in
                    // place before _Load binds the tab.
                    _Configurar_Documento();
                    extensionMante._Load();
                }
            }

        }
        /// <summary>
        /// Called once per form extension; each call would add another set of event handlers.
        /// </summary>
        private void _Configurar_Documento()
        {
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.ScrollBars = ScrollBars.Vertical;
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CellClick += _MantegridParte_CellClick;
            extensionMante.usercontrolTabManteBase.mantegridPartes._Row_New_Before += new Mantegrid._Row_New_Before_Handler(MantegridPartes__Row_New_Before);
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Resize += MantegridLinies_Resize;

            // Bloqueamos los campos que no se pueden editar del mantegrid TMP de Partes
            extensionMante.ManteTRelproduccionPartes._ListDefCampos["_Numero"]._Editable = false;
            extensionMante.ManteTRelproduccionPartes._ListDefCampos["_TipoCoste"]._Editable = false;
            extensionMante.ManteTRelproduccionPartes._ListDefCampos["_NombreCoste"]._Editable = false;
            extensionMante.ManteTRelproduccionPartes._ListDefCampos["_Unidades"]._Editable = false;
        }

        private void MantegridLinies_Resize(object sender, EventArgs e)
        {
            // After every resize the grid goes back to filling its width with only a vertical
            // scrollbar, as set at configuration.
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // After any resize the grid fills its width and keeps the vertical scrollbar set at
            // configuration.
            extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.ScrollBars = ScrollBars.Vertical;
        }

        /// <summary>
        /// Replaces manual row entry in the parts grid. With no article on the document it sets an
        /// error message and refuses the row. Otherwise each part picked in the dialog is linked in
        /// D_PARTES, and the document is reloaded so the linked parts appear.
        /// </summary>
        private void MantegridPartes__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // _Articulo is converted with ToString and trimmed, so a value of only spaces also
            // counts as missing.
            if (string.IsNullOrEmpty(((AlbaranProduccion)this.extensionMante._Mante)._Articulo.ToString().Trim()))
            {
                extensionMante.ManteTRelproduccionPartes._AlbaranProduccion._Error_Message = "Debe de indicar un artículo.";
                tlOk = false;
                return;
            }
            else
            {
                frmPartesCostesPendientes frmPartesCostesPendientes = new frmPartesCostesPendientes();
                // The dialog is limited to production-type pending parts.
                frmPartesCostesPendientes._TipoPartes = PartesCostes.TipoAlb.Produccion;

                if (frmPartesCostesPendientes.ShowDialog() == DialogResult.OK)
                {
                    foreach (PartesCostes.PartesCostesDetalle.Linia item in frmPartesCostesPendientes.lstSeleccionadas)
                    {
                        // Metemos el albaran y el articulo en el Parte correspondiente
                        DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "D_PARTES") + " SET tipo_alb = '1', albaran = " + DB.SQLString(((AlbaranProduccion)this.extensionMante._Mante)._Numero) + ", articulo = " + DB.SQLString(((AlbaranProduccion)this.extensionMante._Mante)._Articulo) + " WHERE numero = " + DB.SQLString(item._Numero) + " AND empresa = " + DB.SQLString(item._Empresa) + " AND linea = " + DB.SQLString(item._Linea));
                    }

                }
            }
            // tlOk ends false on every path that reaches here, so the grid never adds a row of its
            // own.
            tlOk = false;

            ((AlbaranProduccion)this.extensionMante._Mante)._Load();
            ((AlbaranProduccion)this.extensionMante._Mante)._Refresh();
        }

        private void _MantegridParte_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (index -1) are ignored.
            if (e.RowIndex > -1)
            {
                // Only the _Hora_ini, _Hora_fin, _Horas and _Unidades columns trigger the
                // cost-type check.
                if ((extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_Hora_ini"].Index == extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.ColumnIndex) || 
                    (extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_Hora_fin"].Index == extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.ColumnIndex) || 
                    (extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_Horas"].Index == extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.ColumnIndex) || 
                    (extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_Unidades"].Index == extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.ColumnIndex))
                {
                    int liFilaClick = extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.CurrentCell.RowIndex;
                    int liIndex = extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Columns["_TipoCoste"].Index;
                    // The cost type is read from the clicked row's _TipoCoste cell and trimmed.
                    string lcTipoCoste = Convert.ToString(extensionMante.usercontrolTabManteBase.mantegridPartes._Grid.Rows[liFilaClick].Cells[liIndex].Value.ToString().Trim());

                    // For example, a cost type whose CALCULO is true locks the three hour fields
                    // and unlocks _Unidades; false does the reverse.
                    bool calculo = CalculoTipoCoste(lcTipoCoste);

                    extensionMante.ManteTRelproduccionPartes._ListDefCampos["_Hora_Ini"]._Editable = !calculo;
                    extensionMante.ManteTRelproduccionPartes._ListDefCampos["_Hora_Fin"]._Editable = !calculo;
                    extensionMante.ManteTRelproduccionPartes._ListDefCampos["_Horas"]._Editable = !calculo;
                    extensionMante.ManteTRelproduccionPartes._ListDefCampos["_Unidades"]._Editable = calculo;
                }
            }
        }

        /// <summary>
        /// Reads the CALCULO column of TIPO_COST for the row whose CODIGO matches, in the GESTION
        /// database, and converts it to bool.
        /// </summary>
        private bool CalculoTipoCoste(String lcCodigo)
        {
            return Convert.ToBoolean(DB.SQLValor("TIPO_COST", "CODIGO", lcCodigo, "CALCULO", "GESTION"));
        }
    }
}
