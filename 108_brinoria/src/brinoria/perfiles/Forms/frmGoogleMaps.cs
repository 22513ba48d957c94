/*
 * A fixed-size form that shows a URL in a WebBrowser control and keeps the address as both a
 * string and a Uri. Each setter updates the other field and reloads the browser only if the form
 * is visible. Otherwise OnShown loads the page. The parameterless constructor leaves the Uri null
 * until one is set.
 */
using System;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
	public class frmGoogleMaps : brinoria.formul.Forms.FormSalir
	{
		private string _cUrl = "";
		private Uri _oUri;
		private System.ComponentModel.IContainer components = null;
		private WebBrowser webBrowser1;

		public string _TituloVentana
		{
			set
			{
				this.Text = value;
			}
		}

		[System.ComponentModel.DefaultValue("")]
		public string _Url
		{
			get { return _cUrl; }
			set
			{
				_cUrl = value;
				// A malformed string makes the Uri constructor throw UriFormatException after
				// _cUrl has already changed.
				_oUri = new Uri(_cUrl);

				if(this.Visible)
				{
					webBrowser1.Url = _oUri;
				}
			}
		}

		[System.ComponentModel.DefaultValue("")]
		public Uri _Uri
		{
			get { return _oUri; }
			set
			{
				_oUri = value;
				_cUrl = _oUri.ToString();

				if(this.Visible)
				{
					webBrowser1.Url = _oUri;
				}
			}
		}

		#region constructores

		public frmGoogleMaps(string tcUrl)
		{
			_cUrl = tcUrl;
			_oUri = new Uri(tcUrl);
			this.InitializeComponent();
		}

		public frmGoogleMaps(Uri toUri)
		{
			_oUri = toUri;
			_cUrl = toUri.ToString();
			this.InitializeComponent();
		}

		public frmGoogleMaps()
		{
			this.InitializeComponent();
		}
		#endregion

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Loads the stored Uri on first display, since a setter called before the form is
			// visible only stores it.
			this.webBrowser1.Url = _oUri;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.webBrowser1 = new WebBrowser();
			this.SuspendLayout();
			// 
			// btSalir1
			// 
			this.btSalir1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btSalir1.Location = new System.Drawing.Point(929, 597);
			// 
			// webBrowser1
			// 
			this.webBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(1021, 589);
			this.webBrowser1.TabIndex = 1;
			// 
			// frmGoogleMaps
			// 
			this._Pantalla = "GESWEB";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1024, 642);
			this.Controls.Add(this.webBrowser1);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGoogleMaps";
			this.Text = "Visualizar posición en Google Maps";
			this.Controls.SetChildIndex(this.webBrowser1, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.ResumeLayout(false);
		}
	}
}
