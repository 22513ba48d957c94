using brinoria.objetos.UserControls;

namespace brinoria.contabilidad
{
	partial class ContabilidadPresupuestaria
	{

		#region Código generado por el Diseñador de Windows Forms
		private void InicializaTRelPLANES()
		{
			this._ManteTRELPlanes = new Mantegrid(this, true);

			this._ManteLCPlanesCols = new Mantegrid(this, true);

			this._ManteTRELPlanes.AddLeftCol(this._ManteLCPlanesCols);

			_ModeloMaestrodetalle.bTRel = true;
			_ModeloMaestrodetalle.bDuplicarTRel = false;
			_ModeloMaestrodetalle.lDuplicarVolverAPlanes = false;
			_TRelPlanes.TODESLIST = new System.Collections.Generic.List<ContabilidadPresupuestaria.ContabilidadPresupuestariaPlanes>();

			_TRelPlanes._Tabla = "cocobupl";

			this._ManteGridTREL = this._ManteTRELPlanes;

			this.TRelPlanes.Location = new System.Drawing.Point(0, 341);
			this.TRelPlanes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.TRelPlanes.Name = "_ManteTRELPlanes";
			this.TRelPlanes.TabIndex = 38;

			this._ManteTRELPlanes.AddForeCol("Titulo", this._localizar.GetString("FIELD214"),
											 brinoria.objetos.UserControls.Mantegrid.TipoCelda.LABEL,
											 brinoria.tipos.TIPOSCAMPOS.EDT1, 0, 1, 4, 16,
											 global::brinoria.Properties.Resources.Etiqueta_nota);
			this._ManteTRELPlanes.AddForeCol("_PlanCont", this._localizar.GetString("FIELD282"),
											 brinoria.objetos.UserControls.Mantegrid.TipoCelda.TEXTBOX,
											 brinoria.tipos.TIPOSCAMPOS.EDT7, 0, 20, 20, 100, null);
			this._ManteTRELPlanes.AddForeCol("_Empresa", this._localizar.GetString("FIELD214"),
											 brinoria.objetos.UserControls.Mantegrid.TipoCelda.TEXTBOX,
											 brinoria.tipos.TIPOSCAMPOS.EDT1, 0, 1, 4, 16, null);
			this._ManteTRELPlanes.AddForeCol("_Secundaria", "Analítica secundaria",
											brinoria.objetos.UserControls.Mantegrid.TipoCelda.TEXTBOX,
											brinoria.tipos.TIPOSCAMPOS.EDT10, 0, 10, 20, 200, null);
			this._ManteTRELPlanes.AddForeCol("_Nombre", "", Mantegrid.TipoCelda.TEXTBOX,
							 brinoria.tipos.TIPOSCAMPOS.EDT10, 0, 0, 20, 200, null);
			this._ManteTRELPlanes.AddForeCol("_Porcentaje1", "",
											 brinoria.objetos.UserControls.Mantegrid.TipoCelda.TEXTBOX,
											 brinoria.tipos.TIPOSCAMPOS.EDTN, 0, 7, 12, 50,
											 global::brinoria.Properties.Resources.Etiqueta_Porcentaje,
											 false, "###.00", 0);
			this._ManteTRELPlanes.AddForeCol("_Porcentaje", "", Mantegrid.TipoCelda.NUMERIC,
								 brinoria.tipos.TIPOSCAMPOS.EDTN, 0, 7, 12, 50,
								 null,
								 true, "###.00", 0);
			this._ManteTRELPlanes.AddForeCol("_Secnivel2", "",
											 brinoria.objetos.UserControls.Mantegrid.TipoCelda.TEXTBOX,
											 brinoria.tipos.TIPOSCAMPOS.EDT10, 0, 1, 20, 200, null);
			this._ManteTRELPlanes.AddForeCol("_Parent", "",Mantegrid.TipoCelda.TEXTBOX,
											 brinoria.tipos.TIPOSCAMPOS.EDT10, 0, 1, 20, 200, null);
			this._ManteTRELPlanes.AddForeCol("_SecCta", "Secn1",
											 brinoria.objetos.UserControls.Mantegrid.TipoCelda.TEXTBOX,
											 brinoria.tipos.TIPOSCAMPOS.EDT1, 0, 23, 4, 16, null);
			this._ManteTRELPlanes.AddForeCol("_Seccta2", "Secn2",
											 brinoria.objetos.UserControls.Mantegrid.TipoCelda.TEXTBOX,
											 brinoria.tipos.TIPOSCAMPOS.EDT1, 0, 24, 4, 16, null);
			this._ManteTRELPlanes.AddForeCol("_LevelAux", "",Mantegrid.TipoCelda.TEXTBOX,
											 brinoria.tipos.TIPOSCAMPOS.EDT1, 0, 25, 4, 16, null);
		}

		/// <summary>
		/// Clausula de Persistencia de objetos
		/// </summary>
		private void ContabilidadPresupuestariaPersistence()
		{
			brinoria.PersistentState.AddPersistenceProperty<brinoria.contabilidad.ContabilidadPresupuestaria>(
				"brinoria.contabilidad.ContabilidadPresupuestaria._Items", this, (o, e) => o._Items, (o, e) => o._Items = e, null);
			brinoria.PersistentState.AddPersistenceProperty<brinoria.contabilidad.ContabilidadPresupuestaria.ContabilidadPresupuestariaPlanes>(
				"brinoria.contabilidad.ContabilidadPresupuestaria._TRelPlanes._Items", this._TRelPlanes, (o, e) => o._Items, (o, e) => o._Items = e, null);
		}
		#endregion

	}
}
