// Stand-in for the screen runtime's Graphics library: the contract of a screen's logic class.
using Graphics.Objects.ScriptObjects;
using Kernel.Tag;

namespace Graphics
{
	#region Delegates
	public delegate void ScreenTagChangingHandler(string screenTag);
	public delegate void ScreenTagChangedHandler(string screenTag);
	#endregion

	#region IDocumentLogic
	/// <summary>
	/// What the runtime calls on every screen's logic class; the rest it reaches by name.
	/// </summary>
	public interface IDocumentLogic
	{
		IGDocumentWrapper Document { set; }
		void setScreenTag(string varName, ScriptTagWrapper tag);
		object getScreenTagValue(string screenTagExpr);
		void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler);
	}
	#endregion
}
