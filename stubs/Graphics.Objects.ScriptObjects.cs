// Stand-in for the screen runtime's script objects: the document, its window and its controls, held in
// memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kernel.Logic;

namespace Graphics.Objects.ScriptObjects
{
	#region Interfaces
	public interface IGDocumentWrapper
	{
		IGWindow getWindow();
		object getScriptGraphicObjectByName(string name);
	}

	public interface IGWindow
	{
		double Width { get; set; }
		double Height { get; set; }
		double Left { get; set; }
		double Top { get; set; }
		string Title { get; set; }
		void Maximize();
		void Minimize();
		void Restore();
		void Close();
		void Print(string title);
	}

	public interface ILabel : IDisposable
	{
		string Text { get; set; }
	}

	public interface ITextBox : IDisposable
	{
		string Text { get; set; }
	}

	public interface IButton : IDisposable
	{
	}

	public interface IBitmap : IDisposable
	{
	}

	public interface IComboBox : IDisposable
	{
		void InsertItem(string item);
		int SelectedIndex { get; set; }
		string SelectedText { get; }
	}
	#endregion

	#region ScriptObject
	/// <summary>
	/// A designer object: what the screen shows of it, and its caption id where it has one.
	/// </summary>
	public class ScriptObject : ILogicalUnit, IDisposable
	{
		public string Name { get; set; }
		public string Text { get; set; }
		public string CaptionId { get; set; }
		public bool IsDisposed { get; private set; }

		public void Dispose()
		{
			IsDisposed = true;
		}
	}

	public class Label : ScriptObject, ILabel
	{
	}

	public class TextBox : ScriptObject, ITextBox
	{
	}

	public class Button : ScriptObject, IButton
	{
	}

	public class Bitmap : ScriptObject, IBitmap
	{
	}

	public class ComboBox : ScriptObject, IComboBox
	{
		private int m_SelectedIndex = -1;

		public List<string> Items { get; } = new List<string>();

		/// <summary>
		/// Raised on every selection, with the combo box as the sender.
		/// </summary>
		public event Action<ILogicalUnit> SelectionChanged;

		public void InsertItem(string item)
		{
			Items.Add(item);
		}

		public int SelectedIndex
		{
			get { return m_SelectedIndex; }
			set
			{
				m_SelectedIndex = value;
				if (SelectionChanged != null)
					SelectionChanged(this);
			}
		}

		// Nothing is selected before the first selection, or past the last item.
		public string SelectedText
		{
			get { return m_SelectedIndex >= 0 && m_SelectedIndex < Items.Count ? Items[m_SelectedIndex] : ""; }
		}
	}
	#endregion

	#region GWindow
	/// <summary>
	/// Keeps its values, and the state that the last of Maximize, Minimize, Restore or Close asked for.
	/// </summary>
	public class GWindow : IGWindow
	{
		public double Width { get; set; }
		public double Height { get; set; }
		public double Left { get; set; }
		public double Top { get; set; }
		public string Title { get; set; }
		public string State { get; private set; } = "Normal";

		public void Maximize()
		{
			State = "Maximized";
		}

		public void Minimize()
		{
			State = "Minimized";
		}

		public void Restore()
		{
			State = "Normal";
		}

		public void Close()
		{
			State = "Closed";
		}

		// There is no printer here, so the request is written where the operator sees it.
		public void Print(string title)
		{
			Console.WriteLine("print: " + title);
		}
	}
	#endregion

	#region GDocument
	/// <summary>
	/// A screen loaded from its file: one designer object a line, "Type Name [CaptionId]".
	/// </summary>
	public class GDocument : IGDocumentWrapper, ILogicalUnit
	{
		private GWindow m_Window = new GWindow();

		public List<ScriptObject> Objects { get; } = new List<ScriptObject>();

		public GDocument(string path)
		{
			foreach (string line in File.ReadLines(path).Where(l => l.Trim() != ""))
			{
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				ScriptObject item;
				switch (words[0])
				{
					case "Label": item = new Label(); break;
					case "TextBox": item = new TextBox(); break;
					case "Button": item = new Button(); break;
					case "Bitmap": item = new Bitmap(); break;
					case "ComboBox": item = new ComboBox(); break;
					default: throw new InvalidDataException("unknown object type " + words[0] + " in " + path);
				}
				item.Name = words[1];
				item.CaptionId = words.Length > 2 ? words[2] : null;
				Objects.Add(item);
			}
		}

		public IGWindow getWindow()
		{
			return m_Window;
		}

		public object getScriptGraphicObjectByName(string name)
		{
			return Objects.FirstOrDefault(o => o.Name == name);
		}
	}
	#endregion
}
