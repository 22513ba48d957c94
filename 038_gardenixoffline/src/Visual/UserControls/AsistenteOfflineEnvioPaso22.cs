using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
	public class AsistenteOfflineEnvioPaso22 : PaginaManteBase, ITabMante
	{

		internal AsistenteOffEnvioDatosBizRule _negocioOffline;
		internal IOfflineUnitOfWork _offlineUnitOfWork;
		private IList<GrupoDto> grupos;

		public AsistenteOfflineEnvioPaso22()
		{
			this.InitializeComponent();


		}
		public void Init()
		{
			// Init must run after _offlineUnitOfWork and _negocioOffline are set; it also fills
			// grupos, which GetClaves walks, so GetClaves before Init throws on a null list.
			grupos = _offlineUnitOfWork.GruposRepository.GetGrupos(1);//Tipo 1 de verificaciones para el envío de datos

			// Clearing first lets Init run again without stacking a second copy of every group
			// panel.
			flowLayoutPanel1.Controls.Clear();
			foreach (GrupoDto grupo in grupos)
			{
				bool mostrar_grupo = true;

				if (!string.IsNullOrWhiteSpace(grupo.VISICOND))
				{
					// A group whose VISICOND evaluates false gets no panel, so its items can never
					// be returned by GetIds, even if saved as selected.
					mostrar_grupo = clsOfflineUtils.EvaluarCondicion(grupo.VISICOND.TrimEnd().ToLower());
				}

				if (mostrar_grupo)
				{
					// The last item is drawn as the closing row of the group; with an empty group
					// no row gets the final position and only the header is shown.
					tabrelnet itemLast = null;
					if (grupo.Items.Count() > 0)
						itemLast = grupo.Items.Last();
					PanelPrioridad pp = new PanelPrioridad();
					pp.LoadItem(grupo.ID, grupo.NOMBRE, PanelPrioridad.Posicion.inicio, true, false);

					foreach (tabrelnet item in grupo.Items)
					{
						PanelPrioridad.Posicion pos = PanelPrioridad.Posicion.intermedio;
						if (item.Equals(itemLast))
							pos = PanelPrioridad.Posicion.final;
						pp.LoadItem(item.ID, item.NOMBRE, pos, true, false);

						bool seleccionado = _negocioOffline.Configuracion_TabConf(item.ID, "TABNETCONF");
						pp.SelectItem(item.ID, seleccionado);
						// One saved item is enough to tick the group header, so a header shows
						// ticked even when only some of its items are.
						if (seleccionado)
							pp.SelectItem(grupo.ID, true);
					}

					flowLayoutPanel1.Controls.Add(pp);
				}


			}


		}

		/// <summary>
		/// Ids come back in panel order, then item order inside each panel; an empty list means
		/// nothing is ticked.
		/// </summary>
		public List<int> GetIds()
		{
			List<int> result = new List<int>();

			//Los grids que hayan seleccionados, ya están en el grupo que les toca.
			foreach (Control panel in flowLayoutPanel1.Controls)
			{
				if (panel is PanelPrioridad)
				{
					List<int> lista = (panel as PanelPrioridad).GetIdsSelected();
					if (lista.Count > 0)
						result.AddRange(lista);
				}
			}

			return result;
		}

		public Dictionary<int, string> GetClaves(List<int> ids = null)
		{
			if (ids == null)
				ids = GetIds();

			Dictionary<int, string> dict = new Dictionary<int, string>();

			foreach (GrupoDto grupo in grupos)
				foreach (tabrelnet item in grupo.Items)
					if (ids.Contains(item.ID))
						dict.Add(item.ID, item.NOMBRE.TrimEnd());

			return dict;
		}

		public DataTable GetAllClaves(Dictionary<int, string> claves, string where = "")
		{
			return _negocioOffline.GetClaves(claves, where);
		}

		private void AsistenteOfflineEnvioPaso22_MouseClick(object sender, MouseEventArgs e)
		{
			string where = "";
			DataTable dt = GetAllClaves(GetClaves(), where);
		}

		public override void _Binding()
		{
			base._Binding();

		}

		public bool HayAlgunoMarcado()
		{
			bool result = false;

			foreach (Control panel in flowLayoutPanel1.Controls)
			{
				if (panel is PanelPrioridad)
				{
					// Stops at the first ticked panel; the result is false when no panel exists.
					if ((panel as PanelPrioridad).Checked())
					{
						result = true;
						break;
					}
				}
			}


			return result;
		}
		public bool ContieneOpcionesIncompatibles(out string mensaje)
		{
			mensaje = string.Empty;

			if (brinoria.global.EW_GLOBAL._ModuloActivo("tpv"))
			{
				bool incompatibles = false;
				Dictionary<int, string> claves = this.GetClaves();

				//Documentos y movimientos no arqueados(incluido Petty Cash y depósitos no arqueadoss) y 
				//Documentos y movimientos arqueados(incluido Petty Cash y depósitos arqueados), son dos tipos de datos que traspasan la misma informacion con la diferencia que con el primero se traspasan los datos que ya se hayan arqueado junto con los Arqueos de Caja y en el segundo se traspasa la misma informacion, pero cuando no está arqueada por lo que ambos tipos de dato no se pueden seleccionar.

				if (claves.ContainsKey(6) && claves.ContainsKey(95))
				{
					incompatibles = true;
				}

				if (incompatibles)
				{
					mensaje = "Opciones incompatibles en la configuración de envío " + Environment.NewLine;

					mensaje += Environment.NewLine + @"Los tipos de datos ‘Documentos y movimientos arqueados’ y ‘Documentos y movimientos no arqueados’ traspasan la misma información con la diferencia de que con el primero se traspasan los datos que ya se hayan arqueado junto con los arqueos de caja y en el segundo se traspasa la misma información, pero cuando no está arqueada por lo que no es posible seleccionar ambos tipos de dato." + Environment.NewLine;

					return true;
				}
			}

			return false;
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ewLabelConf2 = new ewlabel();
			flowLayoutPanel1 = new FlowLayoutPanel();
			SuspendLayout();
			// 
			// ewLabelConf2
			// 
			ewLabelConf2._Localizacion = LocalizacionOpcion.System;
			ewLabelConf2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			ewLabelConf2.Location = new Point(18, 30);
			ewLabelConf2.Name = "ewLabelConf2";
			ewLabelConf2.Size = new Size(746, 24);
			ewLabelConf2.TabIndex = 6;
			ewLabelConf2.Text = "Seleccione los datos que desea enviar a las sucursales:";
			// 
			// flowLayoutPanel1
			// 
			flowLayoutPanel1.AutoScroll = true;
			flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			flowLayoutPanel1.Location = new Point(24, 77);
			flowLayoutPanel1.Margin = new Padding(6);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new Size(718, 437);
			flowLayoutPanel1.TabIndex = 7;
			// 
			// AsistenteOfflineEnvioPaso22
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(flowLayoutPanel1);
			Controls.Add(ewLabelConf2);
			Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = "AsistenteOfflineEnvioPaso22";
			Size = new Size(927, 620);
			MouseClick += AsistenteOfflineEnvioPaso22_MouseClick;
			ResumeLayout(false);
		}
		#endregion

		private ewlabel ewLabelConf2;
		private FlowLayoutPanel flowLayoutPanel1;

	}
}
