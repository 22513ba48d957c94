/*
 * Edits the _DepositoCuentasA6 sheet of a DepositoCuentas record through a grid titled "Hoja 6",
 * laid out like the A5 page. Building the page with a record ties the grid to the sheet and fixes
 * widths for _Fecha, _Descripcion and _Acciones. A row addition is vetoed at 33 rows, or when the
 * confirmation broadcast to the frmDepositoCuentas observers is refused.
 */
using System.ComponentModel;
using System.Drawing;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.contabilidad.UserControls
{
    public class DepositoCuentasAutocarteraA6 : PaginaManteBase, ITabMante
    {
        private IContainer components;
        private ewPanelTitulo ewPanelHojaA6;
        private Mantegrid mtgHojaA6;

        /// <summary>
        /// An explicit cast: a null record gives null, and a record of another type throws
        /// InvalidCastException.
        /// </summary>
        public DepositoCuentas _oDeposito { get { return (DepositoCuentas)_ewMante; } }

        public DepositoCuentasAutocarteraA6()
        {
            InitializeComponent();
        }
        public DepositoCuentasAutocarteraA6(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // The page must be built with its owning frmDepositoCuentas as loForm, or adding a
                // row throws when the form is cast.
                this.eventosControles();
                _ewMante = toDepositoCuentas;
                _oForm = loForm;
                constructorVarios();

            }
        }
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgHojaA6._ReadOnly = llReadOnlyPaginas;
        }
        private void constructorVarios()
        {
            // Requires _ewMante to hold a DepositoCuentas; with a null record this line throws.
            var oHojaA6 = _oDeposito._DepositoCuentasA6;

            if (oHojaA6._Grid == null)
            {
                oHojaA6._Grid = mtgHojaA6;
            }
            // The widths total 80 + 600 + 325 = 1005 pixels, compared with the grid's 872.
            mtgHojaA6._Grid.Columns["_Fecha"].MinimumWidth = 80;
            mtgHojaA6._Grid.Columns["_Fecha"].Width = 80;
            mtgHojaA6._Grid.Columns["_Descripcion"].MinimumWidth = 600;
            mtgHojaA6._Grid.Columns["_Descripcion"].Width = 600;
            mtgHojaA6._Grid.Columns["_Acciones"].MinimumWidth = 325;
            mtgHojaA6._Grid.Columns["_Acciones"].Width = 325;
            mtgHojaA6._Row_New_Before += MtgHojaA6__Row_New_Before;
            
        }

        private void MtgHojaA6__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // A grid that already holds 33 rows returns early here, so the observers are never
            // consulted.
            if (this.mtgHojaA6._Grid.Rows.Count >= 33)
            {
                FUNCTIONS._MessageBox($"No se pueden añadir más de 33 registros en este apartado.", "Hoja A6", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                tlOk = false;
                return;
            }

            // The observers run in list order on one shared object, and the answer is read after
            // the last of them.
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
        /// The grid keeps a fixed 318-pixel height because its anchor omits Bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelHojaA6 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgHojaA6 = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelHojaA6._Panel.SuspendLayout();
            this.ewPanelHojaA6.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelHojaA6._Panel
            // 
            this.ewPanelHojaA6._Panel.AllowDrop = true;
            this.ewPanelHojaA6._Panel.Controls.Add(this.mtgHojaA6);
            this.ewPanelHojaA6._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelHojaA6._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelHojaA6._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHojaA6._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelHojaA6._Panel.Name = "_Panel";
            this.ewPanelHojaA6._Panel.Size = new System.Drawing.Size(878, 361);
            this.ewPanelHojaA6._Panel.TabIndex = 1;
            this.ewPanelHojaA6._Titulo = "Hoja 6";
            // 
            // ewPanelHojaA6
            // 
            this.ewPanelHojaA6.AllowDrop = true;
            this.ewPanelHojaA6.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelHojaA6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelHojaA6.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHojaA6.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelHojaA6.Name = "ewPanelHojaA6";
            this.ewPanelHojaA6.Size = new System.Drawing.Size(878, 361);
            this.ewPanelHojaA6.TabIndex = 0;
            // 
            // mtgHojaA6
            // 
            this.mtgHojaA6._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgHojaA6._Anadir_Text = "Añadir";
            this.mtgHojaA6._Anadir_Tooltip = "";
            this.mtgHojaA6._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgHojaA6._Borrar_Text = "Borrar";
            this.mtgHojaA6._Borrar_Tooltip = "";
            this.mtgHojaA6._CurrentCel = null;
            this.mtgHojaA6._Insertar_Text = "Insertar";
            this.mtgHojaA6._Insertar_Tooltip = "";
            this.mtgHojaA6._InsertarConIntro = true;
            this.mtgHojaA6._ManteTRel = null;
            this.mtgHojaA6._MostrarBrowMante = false;
            this.mtgHojaA6._ReadOnly = false;
            this.mtgHojaA6._RecuadroVisible = true;
            this.mtgHojaA6._Tactil = false;
            this.mtgHojaA6._Texto_Borrar_Registro = "";
            this.mtgHojaA6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mtgHojaA6.Location = new System.Drawing.Point(3, 37);
            this.mtgHojaA6.Name = "mtgHojaA6";
            this.mtgHojaA6.Size = new System.Drawing.Size(872, 318);
            this.mtgHojaA6.TabIndex = 0;
            // 
            // DepositoCuentasAutocarteraA6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelHojaA6);
            this.Name = "DepositoCuentasAutocarteraA6";
            this.Size = new System.Drawing.Size(888, 454);
            this.ewPanelHojaA6._Panel.ResumeLayout(false);
            this.ewPanelHojaA6.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
