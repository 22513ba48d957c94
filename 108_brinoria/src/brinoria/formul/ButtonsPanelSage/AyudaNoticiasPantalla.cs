using System.Windows.Forms;
using brinoria.formul.ButtonsPanelSage;
using brinoria.functions;
using brinoria.formul.ButtonTittle.Utils;
using System.Drawing;
#if !AppMirror
using CallaBex.Onboarding.UserControls;
using static brinoria.formul.FormBase;
#endif
namespace brinoria.formul.ButtonsPanelSage
{
	public partial class AyudaNoticiasPantalla : BaseButtonSagePanel
	{
		private oResultadoAyuda _oResultadoAyuda;
#if !AppMirror
		private CallaBex.Onboarding.UserControls.UserPagesOnBoarding _oUserPagesOnBoarding;
#endif

		public override string _Tooltip => "Ver panel Sage 50";
		public override Bitmap _Icon => brinoria.images.Properties.Resources.informacion_pantalla;

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			CambiarBotonAyudaMensaje();
		}

		protected override bool DoClick(object sender)
		{
#if !AppMirror
			CallaBex.Onboarding.Interfaces.IOnBoardingController loOnBoardingController = FUNCTIONS._OnBoardingController();
			if (this._oUserPagesOnBoarding == null)
			{
				this._oUserPagesOnBoarding = new CallaBex.Onboarding.UserControls.UserPagesOnBoarding(_Form._Pantalla, loOnBoardingController, _oResultadoAyuda._AyudaContextual, false);
				this._oUserPagesOnBoarding._Collapse += this._oUserPagesOnBoarding__Collapse;
				this._oUserPagesOnBoarding._RefreshNoticiasPendientes += this._oUserPagesOnBoarding__RefreshNoticiasPendientes;
				this._oUserPagesOnBoarding._Load();
			}
			_Parent._Expand(_oUserPagesOnBoarding, 400);
			_oUserPagesOnBoarding._CollapseAyuda(false);
#endif
			return true;
		}

		public AyudaNoticiasPantalla(FormBase toForm, oResultadoAyuda toResultadoAyuda) : base(toForm)
		{ 
			InitializeComponent();
			this._oResultadoAyuda = toResultadoAyuda;
		}

		public AyudaNoticiasPantalla()
		{
			InitializeComponent();
		}

		~AyudaNoticiasPantalla()
		{
			_Form = null;
			_Parent = null;
			this._oToolTip = null;
#if !AppMirror
			if (this._oUserPagesOnBoarding != null)
			{
				this._oUserPagesOnBoarding._Collapse -= this._oUserPagesOnBoarding__Collapse;
				this._oUserPagesOnBoarding._RefreshNoticiasPendientes -= this._oUserPagesOnBoarding__RefreshNoticiasPendientes;
				this._oUserPagesOnBoarding.Dispose();
				this._oUserPagesOnBoarding = null;
			}
#endif
		}

		private void CambiarBotonAyudaMensaje()
		{
			if (this._oResultadoAyuda._AyudaContextual != null)	// Las apps desktop no tienen.
			{
				if (!_Form.IsDisposed)
				{
#if !AppMirror
					int lnNoticiasPendientes = this._oResultadoAyuda._AyudaContextual._NoticiasPendientesLeer;

					if (lnNoticiasPendientes > 0)
					{
						this.ewNum.Top = 5;
						this.ewNum.Left = 14;
						this.ewNum.BringToFront();
						this.ewNum.Text = lnNoticiasPendientes < 100 ? lnNoticiasPendientes.ToString() : "99+";
						this.ewNum.AutoSize = true;
						this.Size = new Size(30, 34);
						this._Image.BackgroundImage = brinoria.images.Properties.Resources.noticias_pantalla;
					}
					else
					{
						// El valor del Icono y la caja hizo falta estudiarlo y entenderlo milimétricamente....
						this.Size = new Size(26, 26);
						this.ewNum.Text = "";
						this._Image.BackgroundImage = brinoria.images.Properties.Resources.informacion_pantalla;
					}

					this._oToolTip.SetToolTip(this._Image, this._GetToolTip(lnNoticiasPendientes));
					this._Image.BackgroundImageLayout = ImageLayout.Center;
#endif
				}
			}
		}
		
		private string _GetToolTip(int tnNum)
		{
			return tnNum <= 0 ? _Tooltip : (tnNum < 100 ? tnNum.ToString() : "99+") + " Noticia" + (tnNum > 1 ? "s" : "");
		}

		private void _oUserPagesOnBoarding__RefreshNoticiasPendientes()
		{
			CambiarBotonAyudaMensaje();
		}

		private void _oUserPagesOnBoarding__Collapse(bool tlCollapse, bool tlUserAction)
		{
			this._Parent._Collapse();
		}

		private void FormAyuda__RefreshNoticiasPendientes()
		{
			CambiarBotonAyudaMensaje();
		}
	}
}
