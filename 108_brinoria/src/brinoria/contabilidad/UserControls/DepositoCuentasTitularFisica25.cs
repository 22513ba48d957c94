/*
 * Two tab pages and a combo box for an account-deposit form, where the two pages keep their person
 * sections mutually exclusive. DepositoCuentasTitularFisica25 edits two grids (capital and voting
 * rights) and DepositoCuentasTitularFisicaAsimilada edits one. Before a new row is added on either
 * page, the page builds a check object for the other section and passes it to each observer in the
 * matching list on frmDepositoCuentas. It then cancels the row if the object reports existing
 * rows. Each page must receive both the DepositoCuentas object and a frmDepositoCuentas form,
 * because setup binds the grids to the former and subscribes to the latter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.objetos;
using brinoria.formul.UserControls;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul;
using brinoria.ewbase;

namespace brinoria.contabilidad.UserControls
{
    /// <summary>
    /// Descripción breve de DepositoCuentasTitularFisica25.
    /// </summary>
    public class DepositoCuentasTitularFisica25 : PaginaManteBase, brinoria.interficies.ITabMante, IObserver<ComprobacionDatosTitularFisica25>
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Titled panel holding the capital grid, section I.a; panelPF25Voto below it holds the
        /// voting-rights grid, section I.b.
        /// </summary>
        private ewPanelTitulo panelPersonaFisica25;
        private Mantegrid mtgPersonaFisica25;
        private ewPanelTitulo panelPF25Voto;
        private Mantegrid mtgPF25Voto;

        /// <summary>
        /// El proveedor utilizará este método para proporcionar nuevos datos al observador.
        /// </summary>
        public void OnNext(ComprobacionDatosTitularFisica25 tcComprobacionDatosTitularFisica25)
        {
            // Answers a check from the other page by recording whether each grid has rows. In mode
            // 2, a flag is then recomputed so it is true only when some row has an indirect
            // percentage above 0.
            if (mtgPersonaFisica25._Grid.Rows.Count > 0)
                tcComprobacionDatosTitularFisica25._ContieneFilasCapital = true;
            else
                tcComprobacionDatosTitularFisica25._ContieneFilasCapital = false;
            if (mtgPF25Voto._Grid.Rows.Count > 0)
                tcComprobacionDatosTitularFisica25._ContieneFilasVoto = true;
            else
                tcComprobacionDatosTitularFisica25._ContieneFilasVoto = false;

            // Mode 1 only warns the user when either grid has rows; the flags set above stay as
            // they are.
            if (tcComprobacionDatosTitularFisica25._TipoMensaje == 1)
            {
                if (mtgPersonaFisica25._Grid.Rows.Count > 0 || mtgPF25Voto._Grid.Rows.Count > 0)
                    FUNCTIONS._MessageBox("Existen registros dados de alta en el apartado de Persona física % >25%. " + Environment.NewLine + "Si desea dar de alta personas físicas asimiladas deberá eliminar previamente los registros dados de alta en Persona física % >25%.", "Persona física % > 25%", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (tcComprobacionDatosTitularFisica25._TipoMensaje == 2)
            {
                // Capital check: the flag is reset and becomes true only when a row with a
                // positive indirect percentage exists. A null cell converts to 0 and does not
                // count.
                if (tcComprobacionDatosTitularFisica25._TipoComprobacionCapitalVoto == 1)
                {
                    tcComprobacionDatosTitularFisica25._ContieneFilasCapital = false;
                    // Stops at the first qualifying row, since one is enough to set the flag.
                    foreach (DataGridViewRow row in mtgPersonaFisica25._Grid.Rows)
                    {
                        if (Convert.ToDecimal(row.Cells["_PorcenIndirecta"].Value) > 0)
                        {
                            tcComprobacionDatosTitularFisica25._ContieneFilasCapital = true;
                            break;
                        }
                    }
                    if (!tcComprobacionDatosTitularFisica25._ContieneFilasCapital)
                    {
                        // The warning depends on the year of the period start held in the global
                        // variable. For example, a period starting in 2021 leaves the flag false
                        // but shows nothing, while 2022 or later shows the warning.
                        int fechaInicioPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year;
                        if (fechaInicioPeriodo >= 2022)
                            FUNCTIONS._MessageBox("No existen registros en los que la columna '% participación indirecta' sea superior a 0 en el grupo de " + Environment.NewLine + "'I.a - Titular real persona física con % de participación en el capital superior al 25%' dentro de la pestaña 'Persona física % > 25%'.", "Persona física % > 25%", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // Same check as the capital branch, run on the voting-rights grid; only one of the
                // two branches can match a given value.
                if (tcComprobacionDatosTitularFisica25._TipoComprobacionCapitalVoto == 2)
                {
                    tcComprobacionDatosTitularFisica25._ContieneFilasVoto = false;
                    foreach (DataGridViewRow row in mtgPF25Voto._Grid.Rows)
                    {
                        if (Convert.ToDecimal(row.Cells["_PorcenIndirecta"].Value) > 0)
                        {
                            tcComprobacionDatosTitularFisica25._ContieneFilasVoto = true;
                            break;
                        }
                    }
                    if (!tcComprobacionDatosTitularFisica25._ContieneFilasVoto)
                    {
                        int fechaInicioPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year;
                        if (fechaInicioPeriodo >= 2022)
                            FUNCTIONS._MessageBox("No existen registros en los que la columna '% participación indirecta' sea superior a 0 en el grupo de " + Environment.NewLine + "'I.b - Titular real persona física con % de participación por derechos de voto superior al 25%' dentro de la pestaña 'Persona física % > 25%'.", "Persona física % > 25%", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// El proveedor utilizará este método para notificar al observador una
        /// excepción.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// El proveedor utilizará este método para notificar al observador el 
        /// final del recorrido a través de los datos.
        /// </summary>
        public void OnCompleted()
        {

        }
        /// <summary>
        /// Typed view of the maintenance object passed to the constructor; the cast throws if a
        /// different ewMante subclass was supplied.
        /// </summary>
        public DepositoCuentas _oDeposito
        {
            get
            {
                return (DepositoCuentas)this._ewMante;
            }
        }

        /// <summary>
        /// Designer-only constructor: it builds the controls but does no binding, event wiring or
        /// subscription.
        /// </summary>
        public DepositoCuentasTitularFisica25()
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor; _ewMante and _oForm must be assigned before constructorVarios,
        /// which reads both.
        /// </summary>
        public DepositoCuentasTitularFisica25(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                eventosControles();

                _ewMante = toDepositoCuentas;
                _oForm = loForm;
                constructorVarios();
            }
        }

        /// <summary>
        /// Switches both grids between editable and read-only together.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgPersonaFisica25._ReadOnly = llReadOnlyPaginas;
            mtgPF25Voto._ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            base._Binding();
        }

        /// <summary>
        /// Attaches the grids to the deposit's data holders, sets column widths, hooks the
        /// pre-insert checks and subscribes to the form. The form cast has no null check, so a null
        /// loForm makes the Subscribe call throw.
        /// </summary>
        private void constructorVarios()
        {
            var loWdDepCue = _oDeposito._DepositoCuentasPF25;
            // An already attached grid is kept, so only the first page built for a deposit binds
            // its own grid.
            if (loWdDepCue._Grid == null)
                loWdDepCue._Grid = mtgPersonaFisica25;
            mtgPersonaFisica25._Grid.ScrollBars = ScrollBars.Both;
            // The named columns must already exist here, since an unknown name returns null and
            // the width assignment then throws.
            mtgPersonaFisica25._Grid.Columns["_Nombre"].Width = 220;
            mtgPersonaFisica25._Grid.Columns["_Nombre"].MinimumWidth = 220;
            mtgPersonaFisica25._Grid.Columns["_NIF"].Width = 80;
            mtgPersonaFisica25._Grid.Columns["_NIF"].MinimumWidth = 80;
            mtgPersonaFisica25._Grid.Columns["_FechaNacimiento"].Width = 130;
            mtgPersonaFisica25._Grid.Columns["_FechaNacimiento"].MinimumWidth = 90;
            mtgPersonaFisica25._Grid.Columns["_Nacional"].Width = 120;
            mtgPersonaFisica25._Grid.Columns["_Nacional"].MinimumWidth = 80;
            mtgPersonaFisica25._Grid.Columns["_NombreNacional"].Width = 150;
            mtgPersonaFisica25._Grid.Columns["_NombreNacional"].MinimumWidth = 150;
            mtgPersonaFisica25._Grid.Columns["_PResiden"].Width = 80;
            mtgPersonaFisica25._Grid.Columns["_PResiden"].MinimumWidth = 80;
            mtgPersonaFisica25._Grid.Columns["_NombrePResiden"].Width = 170;
            mtgPersonaFisica25._Grid.Columns["_NombrePResiden"].MinimumWidth = 150;
            mtgPersonaFisica25._Grid.Columns["_PorcenDirecta"].Width = 150;
            mtgPersonaFisica25._Grid.Columns["_PorcenDirecta"].MinimumWidth = 50;
            mtgPersonaFisica25._Grid.Columns["_PorcenInDirecta"].Width = 170;
            mtgPersonaFisica25._Grid.Columns["_PorcenInDirecta"].MinimumWidth = 50;
            // Runs before each new capital row so the row limit and the cross-section check can
            // veto it through tlOk.
            mtgPersonaFisica25._Row_New_Before += new Mantegrid._Row_New_Before_Handler(mtgPersonaFisica25__Row_New_Before);

            var loWdDepCueVoto = _oDeposito._DepositoCuentasPF25Voto;
            if (loWdDepCueVoto._Grid == null)
                loWdDepCueVoto._Grid = mtgPF25Voto;
            mtgPF25Voto._Grid.ScrollBars = ScrollBars.Both;
            mtgPF25Voto._Grid.Columns["_Nombre"].Width = 220;
            mtgPF25Voto._Grid.Columns["_Nombre"].MinimumWidth = 220;
            mtgPF25Voto._Grid.Columns["_NIF"].Width = 80;
            mtgPF25Voto._Grid.Columns["_NIF"].MinimumWidth = 80;
            mtgPF25Voto._Grid.Columns["_FechaNacimiento"].Width = 130;
            mtgPF25Voto._Grid.Columns["_FechaNacimiento"].MinimumWidth = 90;
            mtgPF25Voto._Grid.Columns["_Nacional"].Width = 120;
            mtgPF25Voto._Grid.Columns["_Nacional"].MinimumWidth = 80;
            mtgPF25Voto._Grid.Columns["_NombreNacional"].Width = 150;
            mtgPF25Voto._Grid.Columns["_NombreNacional"].MinimumWidth = 150;
            mtgPF25Voto._Grid.Columns["_PResiden"].Width = 80;
            mtgPF25Voto._Grid.Columns["_PResiden"].MinimumWidth = 80;
            mtgPF25Voto._Grid.Columns["_NombrePResiden"].Width = 170;
            mtgPF25Voto._Grid.Columns["_NombrePResiden"].MinimumWidth = 150;
            mtgPF25Voto._Grid.Columns["_PorcenDirecta"].Width = 150;
            mtgPF25Voto._Grid.Columns["_PorcenDirecta"].MinimumWidth = 50;
            mtgPF25Voto._Grid.Columns["_PorcenInDirecta"].Width = 170;
            mtgPF25Voto._Grid.Columns["_PorcenInDirecta"].MinimumWidth = 50;
            mtgPF25Voto._Row_New_Before += new Mantegrid._Row_New_Before_Handler(mtgPF25Voto__Row_New_Before);

            ((frmDepositoCuentas)this._oForm).Subscribe(this);
        }

        /// <summary>
        /// Vetoes a new capital row when the limit is reached or the assimilated section already
        /// has rows; otherwise tlOk keeps its incoming value.
        /// </summary>
        private void mtgPersonaFisica25__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // With 3 rows present, adding a 4th is refused here and the observers are never asked.
            if (mtgPersonaFisica25._Grid.Rows.Count >= 3)
            {
                FUNCTIONS._MessageBox("No se pueden añadir más de 3 registros en este apartado.", "Persona física > 25%", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tlOk = false;
                return;
            }

            // Each observer in the form's list fills the check object, which is then read to
            // decide whether to cancel.
            ComprobacionDatosTitularFisicaAsimilada loComprobacion = new ComprobacionDatosTitularFisicaAsimilada(this);
            ((frmDepositoCuentas)this._oForm)._lisObservadoresComprobacionDatosTitularFisicaAsimilada.ForEach((loEle) =>
            {
                loEle.OnNext(loComprobacion);
            });

            // Only sets tlOk to false and never back to true, so an earlier veto stays in place.
            if (loComprobacion._ContieneFilas)
                tlOk = false;
        }


        /// <summary>
        /// Same rules as the capital handler, applied separately to the voting-rights grid, which
        /// has its own limit of 3 rows.
        /// </summary>
        private void mtgPF25Voto__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            if (mtgPF25Voto._Grid.Rows.Count >= 3)
            {
                FUNCTIONS._MessageBox("No se pueden añadir más de 3 registros en este apartado.", "Persona física > 25%", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tlOk = false;
                return;
            }

            ComprobacionDatosTitularFisicaAsimilada loComprobacion = new ComprobacionDatosTitularFisicaAsimilada(this);
            ((frmDepositoCuentas)this._oForm)._lisObservadoresComprobacionDatosTitularFisicaAsimilada.ForEach((loEle) =>
            {
                loEle.OnNext(loComprobacion);
            });

            if (loComprobacion._ContieneFilas)
                tlOk = false;
        }

        /// <summary>
        /// Releases the designer container, if any, before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Places the capital panel at the top and the voting panel at y=228, directly below the
        /// first panel's 228-pixel height. Both are positioned by Location rather than docked.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPersonaFisica25 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgPersonaFisica25 = new brinoria.objetos.UserControls.Mantegrid();
            this.panelPF25Voto = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgPF25Voto = new brinoria.objetos.UserControls.Mantegrid();
            this.panelPersonaFisica25._Panel.SuspendLayout();
            this.panelPersonaFisica25.SuspendLayout();
            this.panelPF25Voto._Panel.SuspendLayout();
            this.panelPF25Voto.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPersonaFisica25 - Panel
            // 
            this.panelPersonaFisica25._Panel.AllowDrop = true;
            this.panelPersonaFisica25._Panel.Controls.Add(this.mtgPersonaFisica25);
            this.panelPersonaFisica25._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPersonaFisica25._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPersonaFisica25._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelPersonaFisica25._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelPersonaFisica25._Panel.Name = "_Panel";
            this.panelPersonaFisica25._Panel.Size = new System.Drawing.Size(1000, 228);
            this.panelPersonaFisica25._Panel.TabIndex = 1;
            this.panelPersonaFisica25._Titulo = "I.a - Titular real persona física con % de participación en el capital superior" +
    " al 25%";
            // 
            // panelPersonaFisica25
            // 
            this.panelPersonaFisica25.AllowDrop = true;
            this.panelPersonaFisica25.BackColor = System.Drawing.SystemColors.Control;
            this.panelPersonaFisica25.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPersonaFisica25.Location = new System.Drawing.Point(0, 0);
            this.panelPersonaFisica25.Margin = new System.Windows.Forms.Padding(0);
            this.panelPersonaFisica25.Name = "panelPersonaFisica25";
            this.panelPersonaFisica25.Size = new System.Drawing.Size(1000, 228);
            this.panelPersonaFisica25.TabIndex = 0;
            // 
            // mtgPersonaFisica25
            // 
            this.mtgPersonaFisica25._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgPersonaFisica25._Anadir_Text = "Añadir";
            this.mtgPersonaFisica25._Anadir_Tooltip = "";
            this.mtgPersonaFisica25._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgPersonaFisica25._Borrar_Text = "Borrar";
            this.mtgPersonaFisica25._Borrar_Tooltip = "";
            this.mtgPersonaFisica25._CurrentCel = null;
            this.mtgPersonaFisica25._Insertar_Text = "Insertar";
            this.mtgPersonaFisica25._Insertar_Tooltip = "";
            this.mtgPersonaFisica25._InsertarConIntro = true;
            this.mtgPersonaFisica25._ManteTRel = null;
            this.mtgPersonaFisica25._MostrarBrowMante = false;
            this.mtgPersonaFisica25._PrintTitle = null;
            this.mtgPersonaFisica25._ReadOnly = false;
            this.mtgPersonaFisica25._RecuadroVisible = true;
            this.mtgPersonaFisica25._Tactil = false;
            this.mtgPersonaFisica25._Texto_Borrar_Registro = "";
            this.mtgPersonaFisica25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgPersonaFisica25.Location = new System.Drawing.Point(3, 31);
            this.mtgPersonaFisica25.Name = "mtgPersonaFisica25";
            this.mtgPersonaFisica25.Size = new System.Drawing.Size(996, 194);
            this.mtgPersonaFisica25.TabIndex = 0;
            // 
            // panelPF25Voto - Panel
            // 
            this.panelPF25Voto._Panel.AllowDrop = true;
            this.panelPF25Voto._Panel.Controls.Add(this.mtgPF25Voto);
            this.panelPF25Voto._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPF25Voto._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPF25Voto._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelPF25Voto._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelPF25Voto._Panel.Name = "_Panel";
            this.panelPF25Voto._Panel.Size = new System.Drawing.Size(1000, 230);
            this.panelPF25Voto._Panel.TabIndex = 1;
            this.panelPF25Voto._Titulo = "I.b - Titular real persona física con % de participación por derechos de voto sup" +
    "erior al 25 %";
            // 
            // panelPF25Voto
            // 
            this.panelPF25Voto.AllowDrop = true;
            this.panelPF25Voto.BackColor = System.Drawing.SystemColors.Control;
            this.panelPF25Voto.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPF25Voto.Location = new System.Drawing.Point(0, 228);
            this.panelPF25Voto.Margin = new System.Windows.Forms.Padding(0);
            this.panelPF25Voto.Name = "panelPF25Voto";
            this.panelPF25Voto.Size = new System.Drawing.Size(1000, 230);
            this.panelPF25Voto.TabIndex = 1;
            // 
            // mtgPF25Voto
            // 
            this.mtgPF25Voto._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgPF25Voto._Anadir_Text = "Añadir";
            this.mtgPF25Voto._Anadir_Tooltip = "";
            this.mtgPF25Voto._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgPF25Voto._Borrar_Text = "Borrar";
            this.mtgPF25Voto._Borrar_Tooltip = "";
            this.mtgPF25Voto._CurrentCel = null;
            this.mtgPF25Voto._Insertar_Text = "Insertar";
            this.mtgPF25Voto._Insertar_Tooltip = "";
            this.mtgPF25Voto._InsertarConIntro = true;
            this.mtgPF25Voto._ManteTRel = null;
            this.mtgPF25Voto._MostrarBrowMante = false;
            this.mtgPF25Voto._PrintTitle = null;
            this.mtgPF25Voto._ReadOnly = false;
            this.mtgPF25Voto._RecuadroVisible = true;
            this.mtgPF25Voto._Tactil = false;
            this.mtgPF25Voto._Texto_Borrar_Registro = "";
            this.mtgPF25Voto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgPF25Voto.Location = new System.Drawing.Point(0, 32);
            this.mtgPF25Voto.Name = "mtgPF25Voto";
            this.mtgPF25Voto.Size = new System.Drawing.Size(996, 194);
            this.mtgPF25Voto.TabIndex = 1;
            // 
            // DepositoCuentasTitularFisica25
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelPF25Voto);
            this.Controls.Add(this.panelPersonaFisica25);
            this.Name = "DepositoCuentasTitularFisica25";
            this.Size = new System.Drawing.Size(1010, 550);
            this.panelPersonaFisica25._Panel.ResumeLayout(false);
            this.panelPersonaFisica25.ResumeLayout(false);
            this.panelPF25Voto._Panel.ResumeLayout(false);
            this.panelPF25Voto.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }




    /// <summary>
    /// Descripción breve de DepositoCuentasTitularFisicaAsimilada.
    /// </summary>
    public class DepositoCuentasTitularFisicaAsimilada : PaginaManteBase, brinoria.interficies.ITabMante, IObserver<ComprobacionDatosTitularFisicaAsimilada>
    {
        /// <summary>
        /// Designer container, disposed only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ewPanelTitulo panelPersonaAsimilada;
        /// <summary>
        /// Grid for section II, assimilated persons; its explanatory text comes from the
        /// lblDescAsimilada resource.
        /// </summary>
        private Mantegrid mtgFisicaAsimilada;
        private ewlabel lblDescAsimilada;

        /// <summary>
        /// El proveedor utilizará este método para proporcionar nuevos datos al observador.
        /// </summary>
        public void OnNext(ComprobacionDatosTitularFisicaAsimilada tcComprobacionDatosTitularFisicaAsimilada)
        {
            // Answers a check from the capital/voting page: any row in this grid triggers a
            // warning and sets _ContieneFilas, which makes that page cancel its insert.
            if (mtgFisicaAsimilada._Grid.Rows.Count > 0)
            {
                FUNCTIONS._MessageBox("Existen registros dados de alta en el apartado de Persona física asimilada. " + Environment.NewLine + "Si desea dar de alta personas físicas con % >25% deberá eliminar previamente los registros dados de alta en Persona física asimilada.", "Persona física asimilada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tcComprobacionDatosTitularFisicaAsimilada._ContieneFilas = true;
            }
            else
            {
                tcComprobacionDatosTitularFisicaAsimilada._ContieneFilas = false;
            }
        }

        /// <summary>
        /// El proveedor utilizará este método para notificar al observador una
        /// excepción.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// El proveedor utilizará este método para notificar al observador el 
        /// final del recorrido a través de los datos.
        /// </summary>
        public void OnCompleted()
        {

        }
        /// <summary>
        /// Typed view of the maintenance object passed to the constructor; the cast throws on any
        /// other ewMante subclass.
        /// </summary>
        public DepositoCuentas _oDeposito
        {
            get
            {
                return (DepositoCuentas)this._ewMante;
            }
        }

        public DepositoCuentasTitularFisicaAsimilada()
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor; the field assignments must come before constructorVarios, which
        /// uses both.
        /// </summary>
        public DepositoCuentasTitularFisicaAsimilada(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                eventosControles();

                _ewMante = toDepositoCuentas;
                _oForm = loForm;
                constructorVarios();
            }
        }

        /// <summary>
        /// Controls edit access for this page's single grid.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgFisicaAsimilada._ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            base._Binding();
        }

        /// <summary>
        /// Binds this page's grid to the deposit's assimilated-person holder, sizes columns, hooks
        /// the pre-insert check and subscribes to the form, which must be a frmDepositoCuentas.
        /// </summary>
        private void constructorVarios()
        {
            var loWdDepCue = _oDeposito._DepositoCuentasPFAS;
            // A grid that is already attached is left in place.
            if (loWdDepCue._Grid == null)
                loWdDepCue._Grid = mtgFisicaAsimilada;
            // Unlike the other page, these columns set width and minimum width equal, so the user
            // cannot narrow them below their starting size.
            mtgFisicaAsimilada._Grid.Columns["_Nombre"].Width = 235;
            mtgFisicaAsimilada._Grid.Columns["_Nombre"].MinimumWidth = 235;
            mtgFisicaAsimilada._Grid.Columns["_NIF"].Width = 80;
            mtgFisicaAsimilada._Grid.Columns["_NIF"].MinimumWidth = 80;
            mtgFisicaAsimilada._Grid.Columns["_FechaNacimiento"].Width = 150;
            mtgFisicaAsimilada._Grid.Columns["_FechaNacimiento"].MinimumWidth = 150;
            mtgFisicaAsimilada._Grid.Columns["_Nacional"].Width = 120;
            mtgFisicaAsimilada._Grid.Columns["_Nacional"].MinimumWidth = 120;
            mtgFisicaAsimilada._Grid.Columns["_NombreNacional"].Width = 160;
            mtgFisicaAsimilada._Grid.Columns["_NombreNacional"].MinimumWidth = 160;
            mtgFisicaAsimilada._Grid.Columns["_PResiden"].Width = 90;
            mtgFisicaAsimilada._Grid.Columns["_PResiden"].MinimumWidth = 90;
            mtgFisicaAsimilada._Grid.Columns["_NombrePResiden"].Width = 170;
            mtgFisicaAsimilada._Grid.Columns["_NombrePResiden"].MinimumWidth = 170;
            // Runs before each new row so the limit and the cross-section check can cancel it.
            mtgFisicaAsimilada._Row_New_Before += new Mantegrid._Row_New_Before_Handler(MtgFisicaAsimilada__Row_New_Before);

            ((frmDepositoCuentas)this._oForm).Subscribe(this);
        }

        /// <summary>
        /// Vetoes a new row at 40 existing rows or when the other section reports rows; otherwise
        /// tlOk stays as received.
        /// </summary>
        private void MtgFisicaAsimilada__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // Example: with 40 rows present, adding a 41st is refused here before any observer is
            // consulted.
            if (mtgFisicaAsimilada._Grid.Rows.Count >= 40)
            {
                FUNCTIONS._MessageBox("No se pueden añadir más de 40 registros en este apartado.", "Persona asimilada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tlOk = false;
                return;
            }

            // The observers listed on the form for the other section fill this object; the insert
            // is cancelled if it reports rows.
            ComprobacionDatosTitularFisica25 loComprobacion = new ComprobacionDatosTitularFisica25(this);
            ((frmDepositoCuentas)this._oForm)._lisObservadoresComprobacionDatosTitularFisica25.ForEach((loEle) =>
            {
                loEle.OnNext(loComprobacion);
            });

            if (loComprobacion._ContieneFilas)
                tlOk = false;

        }

        /// <summary>
        /// Frees designer components before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Builds the single titled panel with its description label above the grid; the label text
        /// is loaded from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepositoCuentasTitularFisicaAsimilada));
            this.panelPersonaAsimilada = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgFisicaAsimilada = new brinoria.objetos.UserControls.Mantegrid();
            this.lblDescAsimilada = new brinoria.objetos.ewlabel();
            this.panelPersonaAsimilada._Panel.SuspendLayout();
            this.panelPersonaAsimilada.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPersonaAsimilada - Panel
            // 
            this.panelPersonaAsimilada._Panel.AllowDrop = true;
            this.panelPersonaAsimilada._Panel.Controls.Add(this.lblDescAsimilada);
            this.panelPersonaAsimilada._Panel.Controls.Add(this.mtgFisicaAsimilada);
            this.panelPersonaAsimilada._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPersonaAsimilada._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPersonaAsimilada._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelPersonaAsimilada._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelPersonaAsimilada._Panel.Name = "_Panel";
            this.panelPersonaAsimilada._Panel.Size = new System.Drawing.Size(878, 363);
            this.panelPersonaAsimilada._Panel.TabIndex = 1;
            this.panelPersonaAsimilada._Titulo = "II. Titular real persona física asimilada";
            // 
            // panelPersonaAsimilada
            // 
            this.panelPersonaAsimilada.AllowDrop = true;
            this.panelPersonaAsimilada.BackColor = System.Drawing.SystemColors.Control;
            this.panelPersonaAsimilada.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPersonaAsimilada.Location = new System.Drawing.Point(0, 0);
            this.panelPersonaAsimilada.Margin = new System.Windows.Forms.Padding(0);
            this.panelPersonaAsimilada.Name = "panelPersonaAsimilada";
            this.panelPersonaAsimilada.Size = new System.Drawing.Size(878, 363);
            this.panelPersonaAsimilada.TabIndex = 0;
            // 
            // mtgFisicaAsimilada
            // 
            this.mtgFisicaAsimilada._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgFisicaAsimilada._Anadir_Text = "Añadir";
            this.mtgFisicaAsimilada._Anadir_Tooltip = "";
            this.mtgFisicaAsimilada._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgFisicaAsimilada._Borrar_Text = "Borrar";
            this.mtgFisicaAsimilada._Borrar_Tooltip = "";
            this.mtgFisicaAsimilada._CurrentCel = null;
            this.mtgFisicaAsimilada._Insertar_Text = "Insertar";
            this.mtgFisicaAsimilada._Insertar_Tooltip = "";
            this.mtgFisicaAsimilada._InsertarConIntro = true;
            this.mtgFisicaAsimilada._ManteTRel = null;
            this.mtgFisicaAsimilada._MostrarBrowMante = false;
            this.mtgFisicaAsimilada._PrintTitle = null;
            this.mtgFisicaAsimilada._ReadOnly = false;
            this.mtgFisicaAsimilada._RecuadroVisible = true;
            this.mtgFisicaAsimilada._Tactil = false;
            this.mtgFisicaAsimilada._Texto_Borrar_Registro = "";
            this.mtgFisicaAsimilada.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.mtgFisicaAsimilada.Location = new System.Drawing.Point(3, 81);
            this.mtgFisicaAsimilada.Name = "mtgFisicaAsimilada";
            this.mtgFisicaAsimilada.Size = new System.Drawing.Size(872, 268);
            this.mtgFisicaAsimilada.TabIndex = 0;
            // 
            // lblDescAsimilada
            // 
            this.lblDescAsimilada._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDescAsimilada.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblDescAsimilada.Location = new System.Drawing.Point(12, 32);
            this.lblDescAsimilada.Name = "lblDescAsimilada";
            this.lblDescAsimilada.Size = new System.Drawing.Size(853, 46);
            this.lblDescAsimilada.TabIndex = 1;
            this.lblDescAsimilada.Text = resources.GetString("lblDescAsimilada.Text");
            // 
            // DepositoCuentasTitularFisicaAsimilada
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPersonaAsimilada);
            this.Name = "DepositoCuentasTitularFisicaAsimilada";
            this.Size = new System.Drawing.Size(1002, 415);
            this.panelPersonaAsimilada._Panel.ResumeLayout(false);
            this.panelPersonaAsimilada.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Drop-down with a fixed list of coded reasons, filled when the control is created.
    /// </summary>
    public class ewComboBoxCausaOperacionNoSujeta : ewcombobox
    {
        public ewComboBoxCausaOperacionNoSujeta()
        {
            // The list is filled only outside design mode.
            if (!this.DesignMode)
                Populate();
        }

        /// <summary>
        /// Builds a two-column table and binds it so the selected value is the integer code and the
        /// shown text is the name.
        /// </summary>
        private void Populate()
        {
            DataTable dtDoc = new DataTable();
            dtDoc.Columns.Add("codigo", typeof(System.Int32));
            dtDoc.Columns.Add("nombre", typeof(System.String));

            // Code 0 with empty text gives an entry that shows nothing.
            AddItem(dtDoc, 0, "");
            AddItem(dtDoc, 1, "No sujeción por artículo 7, 14, otros");
            AddItem(dtDoc, 2, "No sujetas en el TAI por reglas de localización");

            // Setting the key after the rows are added makes the codes unique; a duplicate code
            // would make this assignment fail.
            dtDoc.PrimaryKey = new DataColumn[] { dtDoc.Columns["codigo"] };

            this.ValueMember = "codigo";
            this.DisplayMember = "nombre";
            this.DataSource = dtDoc;
            // DropDownList allows only listed entries, so the value is always one of the codes 0
            // to 2.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Adds one code and name pair to the table that backs the list.
        /// </summary>
        private void AddItem(DataTable tdtDoc, int tnId, string tcNombre)
        {
            DataRow row = tdtDoc.NewRow();
            row["codigo"] = tnId;
            row["nombre"] = tcNombre;
            tdtDoc.Rows.Add(row);
        }
    }
}
