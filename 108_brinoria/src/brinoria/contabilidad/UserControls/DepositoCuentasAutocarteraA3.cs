/*
 * Shows the _DepositoCuentasA3 sheet of a DepositoCuentas record as one grid titled "Hoja 3". The
 * record constructor stores the record and the owning form, gives the sheet this grid if it has
 * none, and fixes four column widths. A new row is refused once the grid holds 33 rows, or when
 * the confirmation gathered from the observers on the frmDepositoCuentas form comes back negative.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;
using brinoria.functions;

namespace brinoria.contabilidad.UserControls
{
    public class DepositoCuentasAutocarteraA3 : PaginaManteBase, ITabMante
    {
        private IContainer components;
        private ewPanelTitulo panelHoja3;
        private Mantegrid mtgHojaA3;

        /// <summary>
        /// Explicit cast of the base record: a null record stays null, and a record of another type
        /// throws InvalidCastException.
        /// </summary>
        public DepositoCuentas _oDeposito { get { return (DepositoCuentas)_ewMante; } }

        public DepositoCuentasAutocarteraA3()
        {
            InitializeComponent();
        }
        public DepositoCuentasAutocarteraA3(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            // InitializeComponent runs first so that mtgHojaA3 exists, and _ewMante is set before
            // constructorVarios reads it through _oDeposito.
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
            mtgHojaA3._ReadOnly = llReadOnlyPaginas;
        }
        private void constructorVarios()
        {
            var oHojaA3 = _oDeposito._DepositoCuentasA3;

            // A grid that is already attached is kept; this control only fills the slot when it is
            // empty.
            if (oHojaA3._Grid == null)
            {
                oHojaA3._Grid = mtgHojaA3;
            }
            // The widths total 80 + 300 + 465 + 160 = 1005 pixels, which is more than the
            // 872-pixel grid.
            mtgHojaA3._Grid.Columns["_Fecha"].MinimumWidth = 80;
            mtgHojaA3._Grid.Columns["_Fecha"].Width = 80;
            mtgHojaA3._Grid.Columns["_Acciones"].MinimumWidth = 300;
            mtgHojaA3._Grid.Columns["_Acciones"].Width = 300;
            mtgHojaA3._Grid.Columns["_Titulo"].MinimumWidth = 465;
            mtgHojaA3._Grid.Columns["_Titulo"].Width = 465;
            mtgHojaA3._Grid.Columns["_Capital"].MinimumWidth = 160;
            mtgHojaA3._Grid.Columns["_Capital"].Width = 160;
            mtgHojaA3._Row_New_Before += MtgHojaA3__Row_New_Before;
            
        }

        private void MtgHojaA3__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // At 32 rows the request goes on to confirmation; at 33 a warning shows and the row is
            // refused.
            if (this.mtgHojaA3._Grid.Rows.Count >= 33)
            {
                FUNCTIONS._MessageBox($"No se pueden añadir más de 33 registros en este apartado.", "Hoja A3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                tlOk = false;
                return;
            }

            // Needs loForm to be a frmDepositoCuentas; with the default null, reading its observer
            // list throws.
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
        /// The grid is anchored top, left and right, so it widens with the page but keeps its
        /// 318-pixel height.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHoja3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgHojaA3 = new brinoria.objetos.UserControls.Mantegrid();
            this.panelHoja3._Panel.SuspendLayout();
            this.panelHoja3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHoja3._Panel
            // 
            this.panelHoja3._Panel.AllowDrop = true;
            this.panelHoja3._Panel.Controls.Add(this.mtgHojaA3);
            this.panelHoja3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHoja3._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelHoja3._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelHoja3._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelHoja3._Panel.Name = "_Panel";
            this.panelHoja3._Panel.Size = new System.Drawing.Size(878, 361);
            this.panelHoja3._Panel.TabIndex = 1;
            this.panelHoja3._Titulo = "Hoja 3";
            // 
            // panelHoja3
            // 
            this.panelHoja3.AllowDrop = true;
            this.panelHoja3.BackColor = System.Drawing.SystemColors.Control;
            this.panelHoja3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelHoja3.Location = new System.Drawing.Point(0, 0);
            this.panelHoja3.Margin = new System.Windows.Forms.Padding(0);
            this.panelHoja3.Name = "panelHoja3";
            this.panelHoja3.Size = new System.Drawing.Size(878, 361);
            this.panelHoja3.TabIndex = 0;
            // 
            // mtgHojaA3
            // 
            this.mtgHojaA3._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgHojaA3._Anadir_Text = "Añadir";
            this.mtgHojaA3._Anadir_Tooltip = "";
            this.mtgHojaA3._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgHojaA3._Borrar_Text = "Borrar";
            this.mtgHojaA3._Borrar_Tooltip = "";
            this.mtgHojaA3._CurrentCel = null;
            this.mtgHojaA3._Insertar_Text = "Insertar";
            this.mtgHojaA3._Insertar_Tooltip = "";
            this.mtgHojaA3._InsertarConIntro = true;
            this.mtgHojaA3._ManteTRel = null;
            this.mtgHojaA3._MostrarBrowMante = false;
            this.mtgHojaA3._ReadOnly = false;
            this.mtgHojaA3._RecuadroVisible = true;
            this.mtgHojaA3._Tactil = false;
            this.mtgHojaA3._Texto_Borrar_Registro = "";
            this.mtgHojaA3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mtgHojaA3.Location = new System.Drawing.Point(3, 37);
            this.mtgHojaA3.Name = "mtgHojaA3";
            this.mtgHojaA3.Size = new System.Drawing.Size(872, 318);
            this.mtgHojaA3.TabIndex = 0;
            // 
            // DepositoCuentasAutocarteraA3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelHoja3);
            this.Name = "DepositoCuentasAutocarteraA3";
            this.Size = new System.Drawing.Size(888, 454);
            this.panelHoja3._Panel.ResumeLayout(false);
            this.panelHoja3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
