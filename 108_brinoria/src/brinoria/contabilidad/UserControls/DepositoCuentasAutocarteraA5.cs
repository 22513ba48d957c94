/*
 * Displays the _DepositoCuentasA5 sheet of a DepositoCuentas record in one grid titled "Hoja 5".
 * Unlike the four-column pages, it sizes three columns: _Fecha, _Descripcion and _Acciones. The
 * record constructor wires the grid to the sheet and hooks the row-add check. That check stops at
 * 33 rows and otherwise defers to a confirmation sent to every observer on the owning
 * frmDepositoCuentas.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public class DepositoCuentasAutocarteraA5 : PaginaManteBase, ITabMante
    {
        private IContainer components;
        private ewPanelTitulo ewPanelHoja5;
        private Mantegrid mtgHojaA5;

        public DepositoCuentas _oDeposito { get { return (DepositoCuentas)_ewMante; } }

        public DepositoCuentasAutocarteraA5()
        {
            InitializeComponent();
        }
        public DepositoCuentasAutocarteraA5(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            // In design mode the record, form and grid wiring are skipped, leaving a bare layout.
            if (!this.DesignMode)
            {
                this.eventosControles();
                _ewMante = toDepositoCuentas;
                _oForm = loForm;
                constructorVarios();

            }
        }
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // Locks or unlocks editing of the whole sheet through its grid.
            mtgHojaA5._ReadOnly = llReadOnlyPaginas;
        }
        private void constructorVarios()
        {
            var oHojaA5 = _oDeposito._DepositoCuentasA5;

            // The sheet's own grid wins if it is already set, yet the widths below are still
            // applied to this control's grid.
            if (oHojaA5._Grid == null)
            {
                oHojaA5._Grid = mtgHojaA5;
            }
            // The widths add up to 80 + 600 + 325 = 1005 pixels, wider than the 872-pixel grid.
            mtgHojaA5._Grid.Columns["_Fecha"].MinimumWidth = 80;
            mtgHojaA5._Grid.Columns["_Fecha"].Width = 80;
            mtgHojaA5._Grid.Columns["_Descripcion"].MinimumWidth = 600;
            mtgHojaA5._Grid.Columns["_Descripcion"].Width = 600;
            mtgHojaA5._Grid.Columns["_Acciones"].MinimumWidth = 325;
            mtgHojaA5._Grid.Columns["_Acciones"].Width = 325;
            mtgHojaA5._Row_New_Before += MtgHojaA5__Row_New_Before;
            
        }

        private void MtgHojaA5__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // For example, an add attempt with 33 rows already present is stopped here.
            if (this.mtgHojaA5._Grid.Rows.Count >= 33)
            {
                FUNCTIONS._MessageBox($"No se pueden añadir más de 33 registros en este apartado.", "Hoja A5", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                tlOk = false;
                return;
            }

            // The check object carries this page to the observers, which receive it in list order
            // before the answer is read.
            ComprobacionDatosA2 loComprobacion = new ComprobacionDatosA2(this);
            ((frmDepositoCuentas)_oForm)._lisObservadoresComprobacionDatosA2.ForEach(loEle => loEle.OnNext(loComprobacion));
            if (!loComprobacion._RespuestaConfirmacion)
            {
                tlOk = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the panel, grid and page are configured, then resumed for all
        /// three.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelHoja5 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgHojaA5 = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelHoja5._Panel.SuspendLayout();
            this.ewPanelHoja5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelHoja5._Panel
            // 
            this.ewPanelHoja5._Panel.AllowDrop = true;
            this.ewPanelHoja5._Panel.Controls.Add(this.mtgHojaA5);
            this.ewPanelHoja5._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelHoja5._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelHoja5._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHoja5._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelHoja5._Panel.Name = "_Panel";
            this.ewPanelHoja5._Panel.Size = new System.Drawing.Size(878, 361);
            this.ewPanelHoja5._Panel.TabIndex = 1;
            this.ewPanelHoja5._Titulo = "Hoja 5";
            // 
            // ewPanelHoja5
            // 
            this.ewPanelHoja5.AllowDrop = true;
            this.ewPanelHoja5.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelHoja5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelHoja5.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHoja5.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelHoja5.Name = "ewPanelHoja5";
            this.ewPanelHoja5.Size = new System.Drawing.Size(878, 361);
            this.ewPanelHoja5.TabIndex = 0;
            // 
            // mtgHojaA5
            // 
            this.mtgHojaA5._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgHojaA5._Anadir_Text = "Añadir";
            this.mtgHojaA5._Anadir_Tooltip = "";
            this.mtgHojaA5._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgHojaA5._Borrar_Text = "Borrar";
            this.mtgHojaA5._Borrar_Tooltip = "";
            this.mtgHojaA5._CurrentCel = null;
            this.mtgHojaA5._Insertar_Text = "Insertar";
            this.mtgHojaA5._Insertar_Tooltip = "";
            this.mtgHojaA5._InsertarConIntro = true;
            this.mtgHojaA5._ManteTRel = null;
            this.mtgHojaA5._MostrarBrowMante = false;
            this.mtgHojaA5._ReadOnly = false;
            this.mtgHojaA5._RecuadroVisible = true;
            this.mtgHojaA5._Tactil = false;
            this.mtgHojaA5._Texto_Borrar_Registro = "";
            this.mtgHojaA5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mtgHojaA5.Location = new System.Drawing.Point(3, 37);
            this.mtgHojaA5.Name = "mtgHojaA5";
            this.mtgHojaA5.Size = new System.Drawing.Size(872, 318);
            this.mtgHojaA5.TabIndex = 0;
            // 
            // DepositoCuentasAutocarteraA5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelHoja5);
            this.Name = "DepositoCuentasAutocarteraA5";
            this.Size = new System.Drawing.Size(888, 454);
            this.ewPanelHoja5._Panel.ResumeLayout(false);
            this.ewPanelHoja5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
