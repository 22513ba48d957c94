// Written from its caller (the company's SII page, which binds SelectedValue to the territory
// number and names the export folder and the tab after the territory's acronym): no file held it.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.contabilidad;

namespace brinoria.objetos
{
    /// <summary>
    /// Combo de los territorios fiscales del SII (TipoTerritorio) con la sigla de su hacienda.
    /// </summary>
    public class ewComboTerritoriosSII : ewcombobox
    {
        /// <summary>
        /// Acronym of each territory's tax agency, by territory number.
        /// </summary>
        internal static readonly string[] _aSiglas = { "AEAT", "DFA", "DFG", "DFB", "HTN", "ATC" };

        /// <summary>
        /// Fills the combo with the territories (codigo, nombre).
        /// </summary>
        public void _Inicializar()
        {
            DataTable ldtTerritorios = new DataTable();
            ldtTerritorios.Columns.Add("codigo", typeof(int));
            ldtTerritorios.Columns.Add("nombre", typeof(string));
            for (int i = 0; i < _aSiglas.Length; i++)
                ldtTerritorios.Rows.Add(i, brinoria.functions.FUNCTIONS._GetEnumDescription((TipoTerritorio)i));

            ValueMember = "codigo";
            DisplayMember = "nombre";
            DataSource = ldtTerritorios;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _CodigoTerritorio
        {
            get { return SelectedValue == null || SelectedValue is DBNull ? 0 : Convert.ToInt32(SelectedValue); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _CodigoSigla
        {
            get { return SelectedIndex < 0 ? "" : _GetSigla(_CodigoTerritorio); }
        }

        /// <summary>
        /// Acronym of the territory's tax agency; empty for a number out of the list.
        /// </summary>
        public string _GetSigla(int tnTerritorio)
        {
            return tnTerritorio >= 0 && tnTerritorio < _aSiglas.Length ? _aSiglas[tnTerritorio] : "";
        }
    }
}
