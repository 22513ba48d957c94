/*
 * Declares a guide wrapper contract: a key, a parent window, five void methods taking guide event
 * arguments, and a validity check.
 */
using System.Windows.Forms;
using Sage.AppMirror.Pendo;

namespace brinoria.usuario
{
	/// <summary>Wrapper para encapsular el uso de Pendo.NET API</summary>
	public interface IPendoWork
	{
		string Key { get; }
		IWin32Window FormParent { get; }

		void GuideDismiss(OPGuideEventArgs args);
		void GuideStep(OPGuideEventArgs args);
		void GuideAction(OPGuideEventArgs args);

		void ShowGuide(OPGuideEventArgs args);
		void IPDGuide(OPGuideEventArgs args);
		
		bool IsValid();		
	}

}
