/*
 * Panel button that opens the usability settings of its owning form.
 */
using System.Windows.Forms;

namespace brinoria.formul.ButtonsPanelSage
{
	public class CfgUsabilidad : BaseButtonSagePanel
	{
		public CfgUsabilidad(FormBase toForm) : base(toForm)
		{ 
		}

		/// <summary>
		/// Built on each read, so it follows the current form title; with no form only the fixed
		/// text remains.
		/// </summary>
		public override string _Tooltip => "Configuración de usabilidad " + _Form?.Text;
		public override System.Drawing.Bitmap _Icon => brinoria.images.Properties.Resources.cfg_usabilidad;

		protected override bool DoClick(object sender)
		{
			_Form?._MostrarCfgUsabilidad();
			return true;
		}
	}
}
