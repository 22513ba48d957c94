// Written from its caller (frmAsignacionLotes.btPesadas_Click builds it with the lot line's data:
// Articulo, Definicion, Unidades, Peso, Lote, Almacen, Asi, Stock, Stockpeso, Docentrada, Cajas;
// shows it with _ShowDialog and, on OK, reads the totals back with Lote._Consultar_Pesadas(Asi)).
// The weighings of the lot line are the PESADAS rows of its Asi key: loaded with
// Lote._Cargar_Pesadas, replaced on OK with Lote._Borrar_Pesadas and LotePesadas._Save.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.lote.Clases;

namespace brinoria.lote.Forms
{
    public class frmLotesPesadas : FormDialog
    {
        private readonly string _cAsi = string.Empty;
        private readonly bool _lCajas;
        private BindingList<LotePesadas> _lisPesadas = new BindingList<LotePesadas>();

        private brinoria.objetos.ewlabel lblArticulo;
        private brinoria.objetos.ewlabel lblLote;
        private brinoria.objetos.ewgrid ewgridPesadas;

        public frmLotesPesadas(Dictionary<string, object> toParametros)
        {
            InitializeComponent();

            _cAsi = Convert.ToString(toParametros["Asi"]);
            // Lines sold by boxes take the unit tare per box, the others per unit.
            _lCajas = Convert.ToDecimal(toParametros["Cajas"]) != 0;

            lblArticulo.Text = "Artículo : " + Convert.ToString(toParametros["Articulo"]).Trim() + " - " + Convert.ToString(toParametros["Definicion"]).Trim();
            lblLote.Text = "Lote : " + Convert.ToString(toParametros["Lote"]).Trim() + "   Almacén : " + Convert.ToString(toParametros["Almacen"]).Trim();

            new Lote()._Cargar_Pesadas(_cAsi, _lCajas, ref _lisPesadas);
            _lisPesadas.AllowNew = true;
            _lisPesadas.AddingNew += (s, e) => e.NewObject = new LotePesadas(_cAsi, _lCajas);
            ewgridPesadas.DataSource = _lisPesadas;

            // Only the weighing figures are edited; the key columns stay hidden and the net weight
            // is worked out by LotePesadas. Units are always shown (a weighing is saved with units
            // and gross weight); boxes only where the line has them.
            foreach (string lcColumna in _lCajas ? new[] { "_Linia", "_Asi" } : new[] { "_Linia", "_Asi", "_Cajas" })
                if (ewgridPesadas.Columns.Contains(lcColumna)) ewgridPesadas.Columns[lcColumna].Visible = false;
            if (ewgridPesadas.Columns.Contains("_PesoNeto")) ewgridPesadas.Columns["_PesoNeto"].ReadOnly = true;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            ewgridPesadas.EndEdit();

            // The stored weighings are replaced by the ones on screen, keeping their creation date.
            Lote loLote = new Lote();
            loLote._Borrar_Pesadas(_cAsi);
            int lnLinia = 0;
            foreach (LotePesadas loPesada in _lisPesadas)
            {
                loPesada._Asi = _cAsi;
                loPesada._Linia = ++lnLinia;
                loPesada._OldCreated = loLote._dOldCreated ?? DateTime.MinValue;
                loPesada._Save();
            }
        }

        private void InitializeComponent()
        {
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this.lblLote = new brinoria.objetos.ewlabel();
            this.ewgridPesadas = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPesadas)).BeginInit();
            this.SuspendLayout();
            // 
            // lblArticulo
            // 
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblArticulo.Location = new System.Drawing.Point(12, 12);
            this.lblArticulo.Name = "lblArticulo";
            // 
            // lblLote
            // 
            this.lblLote.AutoSize = true;
            this.lblLote.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblLote.Location = new System.Drawing.Point(12, 36);
            this.lblLote.Name = "lblLote";
            // 
            // ewgridPesadas
            // 
            this.ewgridPesadas.AllowUserToAddRows = true;
            this.ewgridPesadas.AllowUserToDeleteRows = true;
            this.ewgridPesadas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridPesadas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridPesadas.Location = new System.Drawing.Point(12, 62);
            this.ewgridPesadas.Name = "ewgridPesadas";
            this.ewgridPesadas.Size = new System.Drawing.Size(610, 300);
            this.ewgridPesadas.TabIndex = 0;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(372, 375);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(497, 375);
            // 
            // frmLotesPesadas
            // 
            this.ClientSize = new System.Drawing.Size(634, 430);
            this.Controls.Add(this.ewgridPesadas);
            this.Controls.Add(this.lblLote);
            this.Controls.Add(this.lblArticulo);
            this.Name = "frmLotesPesadas";
            this.Text = "Pesadas";
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPesadas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
