/*
 * Presents the _DepositoCuentasA4 sheet of a DepositoCuentas record in a single grid titled "Hoja
 * 4", with the same flow as the A3 page. Construction stores the record and the form, lends the
 * grid to the sheet when it has none, and sets widths for _Fecha, _Acciones, _CausaBaja and
 * _Capital. Adding a row must pass a 33-row cap and then a confirmation round through the form's
 * observers, while _BloquearControles toggles read-only.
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
    public class DepositoCuentasAutocarteraA4 : PaginaManteBase, ITabMante
    {
        private IContainer components;
        private ewPanelTitulo ewPanelHoja4;
        private Mantegrid mtgHojaA4;

        /// <summary>
        /// An explicit cast, so a record that is not a DepositoCuentas throws InvalidCastException
        /// and a null record gives null.
        /// </summary>
        public DepositoCuentas _oDeposito { get { return (DepositoCuentas)_ewMante; } }

        /// <summary>
        /// Leaves the record unset and attaches no row checks.
        /// </summary>
        public DepositoCuentasAutocarteraA4()
        {
            InitializeComponent();
        }
        public DepositoCuentasAutocarteraA4(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                this.eventosControles();
                // Set before constructorVarios, which reaches the record through _oDeposito.
                _ewMante = toDepositoCuentas;
                _oForm = loForm;
                constructorVarios();

            }
        }
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgHojaA4._ReadOnly = llReadOnlyPaginas;
        }
        private void constructorVarios()
        {
            var oHojaA4 = _oDeposito._DepositoCuentasA4;

            if (oHojaA4._Grid == null)
            {
                oHojaA4._Grid = mtgHojaA4;
            }
            mtgHojaA4._Grid.Columns["_Fecha"].MinimumWidth = 80;
            mtgHojaA4._Grid.Columns["_Fecha"].Width = 80;
            mtgHojaA4._Grid.Columns["_Acciones"].MinimumWidth = 300;
            mtgHojaA4._Grid.Columns["_Acciones"].Width = 300;
            // The widths sum to 80 + 300 + 465 + 160 = 1005 pixels against an 872-pixel grid.
            mtgHojaA4._Grid.Columns["_CausaBaja"].MinimumWidth = 465;
            mtgHojaA4._Grid.Columns["_CausaBaja"].Width = 465;
            mtgHojaA4._Grid.Columns["_Capital"].MinimumWidth = 160;
            mtgHojaA4._Grid.Columns["_Capital"].Width = 160;
            mtgHojaA4._Row_New_Before += MtgHojaA4__Row_New_Before;
            
        }

        private void MtgHojaA4__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // A Rows.Count of 33 or more blocks the row before any observer is asked.
            if (this.mtgHojaA4._Grid.Rows.Count >= 33)
            {
                FUNCTIONS._MessageBox($"No se pueden añadir más de 33 registros en este apartado.", "Hoja A4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                tlOk = false;
                return;
            }

            // Every observer in the form's list receives the same object, and its
            // _RespuestaConfirmacion is read only after all of them have run.
            ComprobacionDatosA2 loComprobacion = new ComprobacionDatosA2(this);
            ((frmDepositoCuentas)_oForm)._lisObservadoresComprobacionDatosA2.ForEach(loEle => loEle.OnNext(loComprobacion));
            if (!loComprobacion._RespuestaConfirmacion)
            {
                // tlOk is only ever cleared here and never set to true, so a positive answer
                // leaves the caller's value as it was.
                tlOk = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Nothing here assigns components, so the null check means only the base disposal
            // runs.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewPanelHoja4 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgHojaA4 = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelHoja4._Panel.SuspendLayout();
            this.ewPanelHoja4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelHoja4._Panel
            // 
            this.ewPanelHoja4._Panel.AllowDrop = true;
            this.ewPanelHoja4._Panel.Controls.Add(this.mtgHojaA4);
            this.ewPanelHoja4._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelHoja4._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelHoja4._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHoja4._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelHoja4._Panel.Name = "_Panel";
            this.ewPanelHoja4._Panel.Size = new System.Drawing.Size(878, 361);
            this.ewPanelHoja4._Panel.TabIndex = 1;
            this.ewPanelHoja4._Titulo = "Hoja 4";
            // 
            // ewPanelHoja4
            // 
            this.ewPanelHoja4.AllowDrop = true;
            this.ewPanelHoja4.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelHoja4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelHoja4.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHoja4.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelHoja4.Name = "ewPanelHoja4";
            this.ewPanelHoja4.Size = new System.Drawing.Size(878, 361);
            this.ewPanelHoja4.TabIndex = 0;
            // 
            // mtgHojaA4
            // 
            this.mtgHojaA4._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgHojaA4._Anadir_Text = "Añadir";
            this.mtgHojaA4._Anadir_Tooltip = "";
            this.mtgHojaA4._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgHojaA4._Borrar_Text = "Borrar";
            this.mtgHojaA4._Borrar_Tooltip = "";
            this.mtgHojaA4._CurrentCel = null;
            this.mtgHojaA4._Insertar_Text = "Insertar";
            this.mtgHojaA4._Insertar_Tooltip = "";
            this.mtgHojaA4._InsertarConIntro = true;
            this.mtgHojaA4._ManteTRel = null;
            this.mtgHojaA4._MostrarBrowMante = false;
            this.mtgHojaA4._ReadOnly = false;
            this.mtgHojaA4._RecuadroVisible = true;
            this.mtgHojaA4._Tactil = false;
            this.mtgHojaA4._Texto_Borrar_Registro = "";
            this.mtgHojaA4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mtgHojaA4.Location = new System.Drawing.Point(3, 37);
            this.mtgHojaA4.Name = "mtgHojaA4";
            this.mtgHojaA4.Size = new System.Drawing.Size(872, 318);
            this.mtgHojaA4.TabIndex = 0;
            // 
            // DepositoCuentasAutocarteraA4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelHoja4);
            this.Name = "DepositoCuentasAutocarteraA4";
            this.Size = new System.Drawing.Size(888, 454);
            this.ewPanelHoja4._Panel.ResumeLayout(false);
            this.ewPanelHoja4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
