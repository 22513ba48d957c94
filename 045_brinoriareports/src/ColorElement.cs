/*
 * Pairs a report element with the element that carries its color; both are set in the constructor
 * and can only be read afterwards.
 */
using System.Windows.Forms;

using Sage.Designer.Model;
using Sage.Reporting.Engine.Model;
using Sage.Reporting.Model;


namespace brinoria.reports{
	public class ColorElement {

		private IElement _oParent;
		public IElement _Parent{
			get{ return _oParent;}
		}
		private IElement _oColorElement;
		public IElement _ColorElement {
			get { return _oColorElement;}
		}

		public ColorElement(IElement toParent, IElement toColorElement){
			_oParent=toParent;
			_oColorElement=toColorElement;
		}
	}
}
