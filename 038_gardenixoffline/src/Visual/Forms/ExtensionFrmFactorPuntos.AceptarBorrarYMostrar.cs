/*
 * Handles the accept, row-delete and shown events of a points-factor form. When the form is shown,
 * it fetches the maintenance object from the dependency injector and snapshots the lines of the
 * auxiliary form's factor as field/value pairs. Accept prepares the deleted list and passes it to
 * _Delete. The Shown handler must run first, since it sets factorPuntos, which the other two
 * handlers use.
 */
using brinoria.@global.DependencyInjection;
using brinoria.functions;
using System;
using System.Windows.Forms;
using static gardenix.offline.Negocio.Clases.OfflineConfig;
using gardenix.offline.Negocio.Mantes;

namespace gardenix.offline.Visual.Forms
{
	public partial class ExtensionFrmFactorPuntos : IDisposable
	{
		void _Aceptar_Click(object sender, System.EventArgs e)
		{
			// Called before _Delete so that the list passed to it is handled first.
			GestionarFactorPuntosBorrados();

			this.factorPuntos._Delete(listaFactorPuntosBorrados);
		}

		void GridFactorPuntos__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
		{
			// A null row returns early and leaves tlOk unchanged.
			if (tdgvRowDelete == null) return;

			if (this.factorPuntos._bSoloLectura)
			{
				FUNCTIONS._MessageBox("No se puede borrar, este incremento de punto se ha enviado o recibido.",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
					DialogResult.OK, true, "");

				// tlOk is passed by reference, so the caller sees the refusal.
				tlOk = false;
			}
		}

		void _oFormFactorPuntos_Shown(object sender, System.EventArgs e)
		{
			this.factorPuntos = DependencyInjector.Instance.Retrieve<ManteExtFactorPuntos>();

			// Clearing first keeps lines from an earlier showing from adding up.
			this.listaFactorPuntosIniciales.Clear();

			// If the factor or its lines are null, the list stays empty.
			if ((this._oFormFactorPuntosAuxiliar._FactorPuntos) != null && (this._oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea) != null)
			{
				foreach (var linea in this._oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea)
				{
					// One entry per line, each holding nine pairs of a field name and that line's
					// value.
					this.listaFactorPuntosIniciales.Add(new CamposFiltroExtendido
					{
						campo1 = "cliente",
						valor1 = linea._Cliente,
						campo2 = "articulo",
						valor2 = linea._Articulo,
						campo3 = "familia",
						valor3 = linea._Familia,
						campo4 = "subfamilia",
						valor4 = linea._Subfamilia,
						campo5 = "marca",
						valor5 = linea._Marca,
						campo6 = "actividad",
						valor6 = linea._Actividad,
						campo7 = "tarifa",
						valor7 = linea._Tarifa,
						campo8 = "catalogo",
						valor8 = linea._Catalogo,
						campo9 = "linea",
						valor9 = linea._Linea,
					});
				}
			}
		}
	}
}
