/*
 * Lets the user pick one of the communication types that the listing offers and, on Aceptar, turns
 * the listing's current result into the recipient rows for that type. The distinct, non-blank key
 * values from the listing are bulk-loaded into a temporary table. That table is inner-joined with
 * the type's own SQL, and the matching rows go to a selection dialog with a bit column "sel" set
 * to 1. The listing must be passed to the constructor before OnLoad fills the combo. Two check
 * boxes are kept consistent so that "Generar" can only stay checked while "Crear" is checked.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public partial class PanelComunicados : UserControl
    {
        /// <summary>
        /// Supplies both the communication types and the result rows; _LoadComunicados reads it
        /// without a null check, so it must be set before the control loads.
        /// </summary>
        public brinoria.listados.Clases.IListados _Listado { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _LoadComunicados();
        }

        /// <summary>
        /// Returns true when at least one type exists. The combo is disabled with zero or one type,
        /// so a single type is shown but cannot be changed.
        /// </summary>
        public bool _LoadComunicados()
        {
            List<IListadoComunicado> lcItems = _Listado._GetComunicados();

            ewComboTipoComunicado.DisplayMember = "_Descripcion";
            // Binds a copy sorted by _Descripcion, and items display by that same property.
            ewComboTipoComunicado.DataSource = lcItems.OrderBy(f => f._Descripcion).ToList();
            ewComboTipoComunicado.Enabled = lcItems.Count > 1;

            return lcItems.Count > 0;
        }

        public PanelComunicados(brinoria.listados.Clases.IListados toListado)
        {
            this.InitializeComponent();

            this._Listado = toListado;
        }

        private void btAceptar_Click(object sender, EventArgs e)
        {
            // Stays empty until a name is built, and the finally block drops a table only when it
            // is non-empty.
            string lAuxTemporalName = "";

            try
            {
                // With no selection, or a selected value of another type, the click does nothing.
                if (ewComboTipoComunicado.SelectedValue is IListadoComunicado)
                {
                    IListadoComunicado loComunidado = ewComboTipoComunicado.SelectedValue as IListadoComunicado;

                    // The bracketed name joins the thread id, the "wc_usuario" variable, the hour,
                    // the second and the millisecond, and the result is used as the table name in
                    // the load, the join and the drop.
                    lAuxTemporalName = DB.SQLDatabase("ZALLAVIASYS", string.Format("[{0}{1}{2}{3}{4}]",
                                                                                            Thread.CurrentThread.ManagedThreadId,
                                                                                            Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")),
                                                                                            DateTime.Now.Hour,
                                                                                            DateTime.Now.Second,
                                                                                            DateTime.Now.Millisecond));

                    // Keys come from the listing column named by _KeyCampoListado, are trimmed,
                    // drop blanks and drop duplicates; for example " A1", "A1 " and "" become just
                    // "A1".
                    List<string> lCodigos = _Listado._ResultadoOriginalCombinado.AsEnumerable()
                                                                                .Where(loRow => !string.IsNullOrEmpty(Convert.ToString(loRow[loComunidado._KeyCampoListado]).Trim()))
                                                                                .Select(loRow => Convert.ToString(loRow[loComunidado._KeyCampoListado]).Trim())
                                                                                .Distinct().ToList();

                    if (lCodigos.Count > 0)
                    {
                        DataTable loDt = new DataTable();
                        // The single column takes the listing key's name so that
                        // "b.<_KeyCampoListado>" in the join resolves.
                        loDt.Columns.Add(loComunidado._KeyCampoListado);

                        lCodigos.ForEach(f => { loDt.Rows.Add(f); });

                        // Only rows of the type's query whose _KeyCampoTabla matches an uploaded
                        // key survive the inner join, each prefixed with sel = 1.
                        string lAuxSQL = "SELECT CAST(1 as bit) as sel, a.* FROM (" + loComunidado.GetSQL() +
                                         ") as a INNER JOIN " + lAuxTemporalName + " as b ON a." + loComunidado._KeyCampoTabla + " = b." + loComunidado._KeyCampoListado + " ";

                        // The table is created from loDt's schema first, and only then filled by
                        // the bulk load.
                        if (!DB._GetCreateTableSql(loDt, lAuxTemporalName))
                        {
                            throw new Exception("No se ha podido añadir las columnas personalizadas al listado ya que no dispone de permisos en la base de datos temporal del servidor.");
                        }

                        if (!DB._SQLVolcadoMasivo(loDt, lAuxTemporalName, 2700))
                        {
                            throw new Exception(DB.Error_Message);
                        }

                        DataTable loDtResult = new DataTable();

                        if (!DB.SQLExec(lAuxSQL, ref loDtResult))
                        {
                            throw new Exception(DB.Error_Message);
                        }

                        // The type may post-process or replace the joined table, and only its
                        // returned table is counted and shown.
                        loDtResult = loComunidado._TrataResultado(loDtResult);

                        if (loDtResult.Rows.Count > 0)
                        {
                            brinoria.formul.Forms.Seleccionar loSeleccionar = new brinoria.formul.Forms.Seleccionar();

                            loSeleccionar._Titulo = "Seleccione los registros para el comunicado de " + loComunidado._Descripcion.ToLower();
                            loSeleccionar._MostrarCheckTodos = true;
                            loSeleccionar._MostrarColumnaSeleccion = true;
                            loSeleccionar._CampoSeleccion = "sel";
                            loSeleccionar._DataTable = loDtResult;

                            loSeleccionar._Width = 800;
                            loSeleccionar._Height = 600;

                            loSeleccionar._ShowDialog();

                            // Only an OK result is checked; closing the dialog any other way ends
                            // the click with no message.
                            if(loSeleccionar.DialogResult == DialogResult.OK)
                            {
                                if(loSeleccionar._DataTable.AsEnumerable().Any(f => Convert.ToBoolean(f["sel"])) == false)
                                {
                                    throw new Exception("No ha seleccionado ningún registro."); 
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("No hay valores en el listado para crear el comunicado.");
                        }
                    }
                    else
                    {
                        throw new Exception("No hay registros para crear el comunicado.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including database errors raised from DB.Error_Message, ends up
                // here as a warning box and is not rethrown.
                brinoria.functions.FUNCTIONS._MessageBox(ex.Message, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (!string.IsNullOrEmpty(lAuxTemporalName))
                {
                    // Runs after success or failure, so the temporary table is removed whenever a
                    // name was built.
                    DB.SQLExec(string.Format("IF EXISTS (SELECT TOP 1 * from {0}) DROP TABLE {0}", lAuxTemporalName));
                }
            }
        }

        private void ewCkGenerarComunicado_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked to false here raises CheckedChanged again, but the condition is then
            // false, so the handler does not loop.
            if(ewCkGenerarComunicado.Checked && !ewCkCrearComunicado.Checked)
            {
                ewCkGenerarComunicado.Checked = false;

                FUNCTIONS._MessageBox("Para generar el comunicado previamente ha de crear el comunicado.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void ewCkCrearComunicado_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking "Crear" also unchecks "Generar", while checking it leaves "Generar"
            // unchanged.
            if(!ewCkCrearComunicado.Checked)
            {
                ewCkGenerarComunicado.Checked = ewCkCrearComunicado.Checked;
            }
        }
    }
}
