// Stand-in for the screen runtime's Kernel libraries: logical units, tags handed to scripts and the
// run-service client.
using System;

namespace Kernel.Logic
{
	/// <summary>
	/// Anything that raises an event to a script: a screen object or the document itself.
	/// </summary>
	public interface ILogicalUnit
	{
	}
}

namespace Kernel.Tag
{
	#region ITagProperty
	public interface ITagProperty
	{
	}
	#endregion

	#region ScriptTagWrapper
	/// <summary>
	/// A tag handed to a script, known by its full name such as "Plant/Line1/Motor".
	/// </summary>
	public class ScriptTagWrapper
	{
		public string _Name;

		public ScriptTagWrapper(string name)
		{
			_Name = name;
		}
	}
	#endregion

	#region ScreenTagItem
	public static class ScreenTagItem
	{
		// The stand-in has no runtime names of its own to map to, so a name stays as it is.
		public static string NormalizeRuntimeCall(string name)
		{
			return name;
		}
	}
	#endregion
}

namespace Kernel.AppClient
{
	#region RunServiceClientHelper
	public static class RunServiceClientHelper
	{
		// There is no run service here, so the request is written where the operator sees it.
		public static void RunServiceClient(string name)
		{
			Console.WriteLine("run service client: " + name);
		}
	}
	#endregion
}
