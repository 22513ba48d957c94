/*
 * Plays an animated image in a docked picture box one frame at a time. Setting _Image splits the
 * image into frames through AnimatedGif. OnCreateControl assigns a built-in resource, so _Start
 * needs the control created or _Image set first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Design;

namespace brinoria.objetos.UserControls
{
	public partial class LogoGif : UserControl
	{
		public int _SleepTime { 
			get { return _nSleepTime;}
			set { _nSleepTime = value;}
		}

		public Bitmap _Image { 
			get { return _oImage;}
			set {
				_oImage = value;
				if (_oImage != null)
				{
					// A null image leaves the earlier frames in place.
					_oGif = new AnimatedGif(_oImage);
				}
			}
		}

		AnimatedGif _oGif;
		private int _nSleepTime = 50;
		private Bitmap _oImage;

		public LogoGif()
		{
			InitializeComponent();
		}
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this._Image = brinoria.images.Properties.Resources.logo_sage;
		}

		/// <summary>
		/// Runs synchronously: it shows a frame, repaints it at once, then sleeps; 10 frames at the
		/// default 50 ms return after about half a second.
		/// </summary>
		public void _Start() {
			foreach (AnimatedGifFrame frame in _oGif.Images)
			{
				this.ewpicturebox1.Image = frame.Image;
				this.ewpicturebox1.Refresh();
				System.Threading.Thread.Sleep(this._nSleepTime);
			}
		}
		
		private class AnimatedGif
		{
			public List<AnimatedGifFrame> Images
			{
				get
				{
					return this.mImages;
				}
			}

			private List<AnimatedGifFrame> mImages = new List<AnimatedGifFrame>();
			public AnimatedGif(Image img)
			{
				int dimensionCount = img.GetFrameCount(System.Drawing.Imaging.FrameDimension.Time);
				if (dimensionCount <= 1)
					throw new ArgumentException("Image not animated");

				//Extract frame duration 
				byte[] times = img.GetPropertyItem(0x5100).Value;
				for (int i = 0; i < dimensionCount; i++)
				{
					// Copies the active frame into its own Bitmap before moving to the next one.
					int time = BitConverter.ToInt32(times, 4 * i);
					this.mImages.Add(new AnimatedGifFrame(new Bitmap(img), time));
					if (i < dimensionCount - 1)
						img.SelectActiveFrame(FrameDimension.Time, i + 1);
				}
				img.Dispose();
			}
		}

		private class AnimatedGifFrame
		{
			public Image Image
			{
				get
				{
					return this.mImage;
				}
			}

			private int mDuration;
			private Image mImage;

			internal AnimatedGifFrame(Image img, int duration)
			{
				mImage = img;
				mDuration = duration;
			}
		}
	}
}
