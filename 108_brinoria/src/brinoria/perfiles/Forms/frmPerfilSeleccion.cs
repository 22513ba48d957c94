/*
 * Lets the user pick one profile from the table the caller puts in _DataTable, showing its
 * "Nombre" column and using "Perfil" as the value. When the form is shown, it preselects the name
 * saved at the last accept. Accepting saves the current name in the config under this form's name
 * and leaves the chosen profile number in _PerfilSeleccionado.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.images;

namespace brinoria.perfiles.Forms
{
   public partial class frmPerfilSeleccion : FormDialog
   {
      /// <summary>
      /// Set back to -1 each time the form is shown and changed only by the accept button, so -1
      /// tells the caller that nothing was accepted.
      /// </summary>
      public int _PerfilSeleccionado = -1;
      /// <summary>
      /// Must be assigned before the form is shown, because binding happens in Shown rather than in
      /// Load.
      /// </summary>
      public DataTable _DataTable;

      public frmPerfilSeleccion()
      {
         InitializeComponent();
         this._MostrarCrearAccesoDirecto = false;
      }

      private void frmPerfilSeleccion_Load(object sender, EventArgs e)
      {
         ewpicturebox1.Image = brinoria.images.Properties.Resources.diseny_perfil1;
         ewbuttonAmunt.Image = brinoria.images.Properties.Resources.move_up_16;
         ewbuttonAball.Image = brinoria.images.Properties.Resources.move_down_16;
      }

      private void frmPerfilSeleccion_Shown(object sender, EventArgs e)
      {
         this.ewlistbox1.DataSource = _DataTable;
         this.ewlistbox1.DisplayMember = "Nombre";
         this.ewlistbox1.ValueMember = "Perfil";
         _PerfilSeleccionado = -1;

         string ultimoPerfil = EW_CONFIG._LlegirConfig(this.Name, "UltimoPerfil", "", false);
         if (!string.IsNullOrWhiteSpace(ultimoPerfil))
         {
            // Setting Text on the list box selects the item whose display name matches the saved
            // name.
            this.ewlistbox1.Text = ultimoPerfil;
         }

      }

      private void btDocAceptar1_Click(object sender, EventArgs e)
      {
          EW_CONFIG._GuardarConfig(this.Name, "UltimoPerfil", this.ewlistbox1.Text);
          // SelectedValue holds the "Perfil" column of the selected row.
          _PerfilSeleccionado = Convert.ToInt32(this.ewlistbox1.SelectedValue);
      }

      private void ewbuttonAmunt_Click(object sender, EventArgs e)
      {
         // Stops at the first item; the down button likewise stops at the last one, so the index
         // never leaves the list.
         if (ewlistbox1.SelectedIndex > 0)
         {
            ewlistbox1.SelectedIndex--;
         }
      }

      private void ewbuttonAball_Click(object sender, EventArgs e)
      {
         if (ewlistbox1.SelectedIndex < ewlistbox1.Items.Count - 1)
         {
            ewlistbox1.SelectedIndex++;
         }
      }

      private void ewlistbox1_MouseDoubleClick(object sender, MouseEventArgs e)
      {
         this.btDocAceptar1.PerformClick();
      }
   }
}
