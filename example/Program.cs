// Does the screen runtime's part: loads the tag table and the screen, binds the screen's logic, and turns
// the operator's typed actions, one a line on standard input, into its handlers.
using System;
using System.IO;
using System.Linq;
using Graphics;
using Graphics.Objects.ScriptObjects;
using Kernel.Logic;
using Kernel.Tag;
using PHIFunctionLibrary.Libs;
using SmartView.CustomLogic;

SVTags.Load(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Tags.csv"));
var document = new GDocument(Path.Combine(AppContext.BaseDirectory, "ScrConfigDynamicTags.screen"));
IDocumentLogic logic = new ScrConfigDynamicTags();
logic.Document = document;

// The runtime reaches captions and handlers by their names.
T Bind<T>(string name) where T : Delegate => (T)Delegate.CreateDelegate(typeof(T), logic, name);
foreach (var item in document.Objects.Where(o => o.CaptionId != null))
	item.Text = Bind<Func<ITagProperty[], object>>("Func____" + item.CaptionId)(Bind<Func<ITagProperty[]>>("GetTags" + item.CaptionId)()).ToString();

var comboBox = (ComboBox)document.getScriptGraphicObjectByName("ComboBox1");
comboBox.SelectionChanged += Bind<Action<ILogicalUnit>>("ComboBox1_SelectionChanged");
logic.RegisterOnScreenTagChanged(name => Console.WriteLine("screen tag changed: " + name));
Bind<Action<ILogicalUnit>>("Startup")(document);
Bind<Action<ILogicalUnit>>("OnOpenLogic")(document);

void PrintScreen()
{
	Console.WriteLine("--");
	foreach (var item in document.Objects)
		Console.WriteLine(item == comboBox
			? $"{item.Name}: [{string.Join(", ", comboBox.Items)}] selected {comboBox.SelectedIndex}: {comboBox.SelectedText}"
			: $"{item.Name}: {item.Text}");
}

PrintScreen();
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', 2);
	try
	{
		switch (words[0])
		{
			case "select": comboBox.SelectedIndex = int.Parse(words[1]); break;
			case "type": ((TextBox)document.getScriptGraphicObjectByName("TextBox2")).Text = words[1]; break;
			case "click": Bind<Action<ILogicalUnit>>(words[1] + "_MouseUp")((ILogicalUnit)document.getScriptGraphicObjectByName(words[1])); break;
			case "screentag":
				string[] variable = words[1].Split(' ', 2);
				logic.setScreenTag(variable[0], new ScriptTagWrapper(variable[1]));
				break;
			case "value": Console.WriteLine("value: " + (logic.getScreenTagValue(words[1]) ?? "null")); break;
			default: Console.WriteLine("unknown action: " + line); break;
		}
	}
	catch (Exception e)
	{
		// As the runtime logs a script error, and the screen stays open.
		Console.WriteLine("script error: " + e.Message);
	}
	PrintScreen();
}
((IDisposable)logic).Dispose();
