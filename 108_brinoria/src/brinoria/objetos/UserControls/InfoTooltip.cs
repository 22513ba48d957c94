/*
 * Draws a custom tooltip that lists details of a control instead of its tooltip text: name, type,
 * assembly file and, when data-bound, the first binding's source type, field and assembly.
 * _ControlToolTip remembers a control under its tooltip text. Popup sizes the box through GetSize
 * and Draw paints it, both finding the control by that text and falling back to the attached
 * control. _Font must be set before any tip shows.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace brinoria.objetos.UserControls
{
	public class InfoTooltip : ToolTip
	{
		public Font _Font { get; set; }

		protected override object GetService(Type service)
		{
			return base.GetService(service);
		}

		/// <summary>
		/// Keyed by tooltip text, so only the first control registered for a text is kept, and
		/// another control with the same text shows the first one's details.
		/// </summary>
		Dictionary<String, Control> _oDicControls = new Dictionary<String, Control>();
		public InfoTooltip()
		{
			// With OwnerDraw, the Draw event does all the painting, so the text given to
			// SetToolTip is never shown and only serves as the lookup key.
			this.OwnerDraw = true;
			this.Popup += new PopupEventHandler(OnPopup);
			this.Draw += new DrawToolTipEventHandler(OnDraw);
		}
		public void _ControlToolTip(Control toControl, String tcText)
		{
			SetToolTip(toControl, tcText);
			if (!_oDicControls.ContainsKey(tcText)) {
				_oDicControls.Add(tcText, toControl);
			}
		}
		private void OnPopup(object sender, PopupEventArgs e) 
		{
			String laTag = GetToolTip(e.AssociatedControl);
			// The size set here must match the rows and fonts OnDraw paints, since Draw runs after
			// this.
			e.ToolTipSize = GetSize(_oDicControls.ContainsKey(laTag) ? _oDicControls[laTag] : e.AssociatedControl);
		}

		public Control _GetControl(Control toControl)
		{
			String laTag = GetToolTip(toControl);
			if (!_oDicControls.ContainsKey(laTag))
				return toControl;
			return _oDicControls[laTag];
		}

		private class InfoProperty {
			public String Key { get; set; }
			public String Value { get; set; }
			public InfoProperty (String tcKey, String tcValue) {
				Key = tcKey;
				Value = tcValue;
			}
		}

		/// <summary>
		/// Always five rows in this order; an unbound control gets "No vinculado" and an empty
		/// second library value.
		/// </summary>
		private List<InfoProperty> GetProperties(Control toControl) {
			return new List<InfoProperty> {
					new InfoProperty("Control:", toControl.Name),
					new InfoProperty("Tipo:", toControl.GetType().Name),
					new InfoProperty("Libreria:", System.IO.Path.GetFileName(toControl.GetType().Module.Assembly.Location)),
					new InfoProperty("Propiedad:", toControl.DataBindings.Count > 0 ? toControl.DataBindings[0].DataSource.GetType().Name + "." + toControl.DataBindings[0].BindingMemberInfo.BindingField : "No vinculado"),
					new InfoProperty("Libreria:", toControl.DataBindings.Count > 0 ? System.IO.Path.GetFileName(toControl.DataBindings[0].DataSource.GetType().Module.Assembly.Location) : ""),
				};
		}

		private Size GetSize(Control toControl) 
		{
			List<InfoProperty> laObjects = GetProperties(toControl);
			String lcKey = (from loProperty in laObjects orderby loProperty.Key.Length descending select loProperty.Key).Select(v => v).First();
			String lcValue = (from loProperty in laObjects orderby loProperty.Value.Length descending select loProperty.Value).Select(v => v).First(); 
			Size loSizeKey = TextRenderer.MeasureText(lcKey, new Font(_Font, FontStyle.Bold));
			Size loSizeValue = TextRenderer.MeasureText(lcValue, _Font);
			// Example: the longest key by characters is "Propiedad:"; if a bold row measures 15 px
			// high, the height is 12 + (15 + 6) * 5 = 117, and the width is both measured widths
			// plus 24.
			loSizeKey = new Size(loSizeKey.Width + loSizeValue.Width + 24, 12 + (loSizeKey.Height + 6) * laObjects.Count);
			return loSizeKey;
		}

		private void OnDraw(object sender, DrawToolTipEventArgs e)
		{
			Control loControl;
			Graphics graphics = e.Graphics;
			loControl = _oDicControls.ContainsKey(e.ToolTipText) ? _oDicControls[e.ToolTipText] : e.AssociatedControl;
			List<InfoProperty> laObjects = GetProperties(loControl);
			String lcKey = (from loProperty in laObjects orderby loProperty.Key.Length descending select loProperty.Key).Select(v => v).First();
			Size loSizeKey = TextRenderer.MeasureText(lcKey, new Font(_Font, FontStyle.Bold));

			graphics.FillRectangle(Brushes.White, e.Bounds);
			graphics.DrawRectangle(new Pen(Brushes.Black, 1), new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1 ));

			int lnX = e.Bounds.X + 6;
			// Values start just past the widest key, matching the width GetSize reserved.
			int lnW = lnX + loSizeKey.Width;
			int lnCount = 0;

			foreach (InfoProperty loObject in laObjects) {
				// Rows step by the measured key height plus 6, starting 6 px in, the same step
				// GetSize used.
				int lnOffSet = ((loSizeKey.Height + 6) * lnCount);
				int lnY = e.Bounds.Y + lnOffSet + 6;
				graphics.DrawString(loObject.Key, new Font(_Font, FontStyle.Bold), Brushes.Black, new PointF(lnX, lnY));
				graphics.DrawString(loObject.Value, _Font, Brushes.Black, new PointF(lnW, lnY));
				lnCount ++;
			}
		}
	}
}
