// Written from its caller (frmArqueo.btInformacion_Click, shown when querying saved counts): the
// saved header of each till count queried (_Numeros), read with _Obtener_DatosGen_Arqueo_Cerrado
// and listed field by field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.tpv.Forms
{
    public class frmArqueoDetalle : FormSatelite
    {
        private DataGridView gridDetalle;

        public dynamic _Arqueo { get; set; }

        public frmArqueoDetalle()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _Pantalla = "ARQUEO_DETALLE";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
            this.Shown += frmArqueoDetalle_Shown;
        }

        private void frmArqueoDetalle_Shown(object sender, EventArgs e)
        {
            if (_Arqueo == null)
            {
                return;
            }
            ArqueoTpv loArqueo = (ArqueoTpv)_Arqueo;
            // The saved counts queried, as the count's print reads them.
            // A count loaded by its number alone (no list queried) is that number's.
            IEnumerable<int> laNumeros = loArqueo._Numeros.Count == 0 && loArqueo._Numero > 0 ? new[] { loArqueo._Numero } : loArqueo._Numeros.Select(n => Convert.ToInt32(n.Value));
            foreach (int lnNumero in laNumeros)
            {
                Dictionary<string, object> ldicDatos = loArqueo._Obtener_DatosGen_Arqueo_Cerrado(loArqueo._lcEjercicioActivo, loArqueo._lcEmpresaActiva, lnNumero);
                foreach (KeyValuePair<string, object> loCampo in ldicDatos)
                {
                    gridDetalle.Rows.Add(loCampo.Key, Convert.ToString(loCampo.Value));
                }
            }
        }

        private void InitializeComponent()
        {
            this.gridDetalle = new DataGridView();
            this.SuspendLayout();
            // 
            // gridDetalle
            // 
            this.gridDetalle.AllowUserToAddRows = false;
            this.gridDetalle.AllowUserToDeleteRows = false;
            this.gridDetalle.ReadOnly = true;
            this.gridDetalle.Columns.Add("campo", "Campo");
            this.gridDetalle.Columns.Add("valor", "Valor");
            this.gridDetalle.Location = new Point(7, 7);
            this.gridDetalle.Name = "gridDetalle";
            this.gridDetalle.Size = new Size(420, 360);
            // 
            // frmArqueoDetalle
            // 
            this.ClientSize = new Size(440, 430);
            this.Controls.Add(this.gridDetalle);
            this.Name = "frmArqueoDetalle";
            this.Text = "Información del arqueo";
            this.ResumeLayout(false);
        }
    }
}
