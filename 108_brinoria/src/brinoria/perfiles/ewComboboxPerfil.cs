// Written from its callers (frmGestionPerfil, frmPerfil, frmPerfilCargar): the drop-down of the
// profiles (COMUNES.PERFILES) of one document type (_Tipodoc), keeping the code and name of the
// profile chosen and the index chosen last.
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;

namespace brinoria.perfiles
{
    /// <summary>An entry of the profiles drop-down: the profile's code and name (frmGestionPerfil reads it).</summary>
    public class KEY_perfiles
    {
        public int Codigo;
        public string Nombre = string.Empty;

        public override string ToString()
        {
            return Nombre;
        }
    }

    public class ewComboboxPerfil : brinoria.objetos.ewcombobox
    {

        /// <summary>Document type whose profiles are listed.</summary>
        public int _Tipodoc { get; set; }

        /// <summary>Leaves the program's own base profiles (s50) out of the list.</summary>
        public bool _Excluir_Perfiles_Base { get; set; } = true;

        /// <summary>Index of the profile chosen last, to go back to it.</summary>
        public int _Ultimo_Indice { get; set; }

        public int _Codigo => (SelectedItem as KEY_perfiles)?.Codigo ?? 0;

        public string _Nombre => (SelectedItem as KEY_perfiles)?.Nombre ?? string.Empty;

        /// <summary>
        /// Reloads the profiles of _Tipodoc and chooses tnCodigo. With tlVacio the list starts with
        /// an empty entry (no profile); tnExcluir leaves that profile out.
        /// </summary>
        public void _Refrescar_Perfiles(string tcTipo, int tnCodigo, bool tlVacio = false, int tnExcluir = 0)
        {
            string lcSql = "SELECT codigo, nombre FROM " + DB.SQLDatabase("comunes", "perfiles") + " WHERE tipodoc = @tipodoc" +
                           (_Excluir_Perfiles_Base ? " AND s50 = 0" : "") +
                           (tnExcluir > 0 ? " AND codigo <> @excluir" : "") +
                           " ORDER BY nombre";
            DataTable ldtPerfiles = new DataTable();
            DB.SQLExecParams(lcSql, ref ldtPerfiles, new List<DB.QueryParams>
            {
                new DB.QueryParams("@tipodoc", _Tipodoc.ToString(), SqlDbType.Int),
                new DB.QueryParams("@excluir", tnExcluir.ToString(), SqlDbType.Int)
            });

            BeginUpdate();
            Items.Clear();
            if (tlVacio)
                Items.Add(new KEY_perfiles());
            foreach (DataRow loRow in ldtPerfiles.Rows)
                Items.Add(new KEY_perfiles() { Codigo = Convert.ToInt32(loRow["codigo"]), Nombre = Convert.ToString(loRow["nombre"]).Trim() });
            EndUpdate();

            int lnIndice = Items.Count > 0 ? 0 : -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (((KEY_perfiles)Items[i]).Codigo == tnCodigo)
                {
                    lnIndice = i;
                    break;
                }
            }
            SelectedIndex = lnIndice;
            _Ultimo_Indice = lnIndice;
        }

        /// <summary>Chooses the empty entry (no profile chosen when the list has none).</summary>
        public void _Perfil_Vacio()
        {
            SelectedIndex = Items.Count > 0 && ((KEY_perfiles)Items[0]).Codigo == 0 ? 0 : -1;
        }

        /// <summary>Goes back to the profile chosen last.</summary>
        public void _Restaurar_Codigo_Actual()
        {
            SelectedIndex = _Ultimo_Indice < Items.Count ? _Ultimo_Indice : -1;
        }
    }
}
