/*
 * Checks the dynamic-tag screen's logic class against the screen file and a tag table that each
 * test writes for itself. xunit builds a new instance of the class for each test, so every test
 * starts with a freshly loaded document and logic object. Open mirrors the example's start-up
 * order: load the table, hand over the document, wire the combo box, then run OnOpenLogic. Tests
 * that change the static language table or Console.Out undo the change in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Graphics.Objects.ScriptObjects;
using Kernel.Tag;
using LanguageEditor;
using PHIFunctionLibrary.Libs;
using SmartView.CustomLogic;
using Xunit;

// The tag table, the language table and the console are shared, so the tests stay in this one class,
// which xunit runs one test at a time.
public class ScreenTests
{
	private GDocument m_Document = new GDocument(Path.Combine(AppContext.BaseDirectory, "ScrConfigDynamicTags.screen"));
	private ScrConfigDynamicTags m_Logic = new ScrConfigDynamicTags();

	private ComboBox ComboBox1
	{
		get { return (ComboBox)m_Document.getScriptGraphicObjectByName("ComboBox1"); }
	}

	private string TextOf(string name)
	{
		return ((ScriptObject)m_Document.getScriptGraphicObjectByName(name)).Text;
	}

	// Opens the screen as the example does, on a tag table of the test's own.
	private void Open(string tags)
	{
		// The header line is skipped by SVTags.Load, so "Plant/One,3" becomes the only row, with
		// three elements.
		string path = Path.GetTempFileName();
		File.WriteAllText(path, "Name,DynamicLength\n" + tags);
		SVTags.Load(path);
		m_Logic.Document = m_Document;
		// Subscribed before OnOpenLogic because the SelectedIndex setter raises SelectionChanged
		// at once, so any selection made while opening reaches the handler.
		ComboBox1.SelectionChanged += m_Logic.ComboBox1_SelectionChanged;
		m_Logic.OnOpenLogic(m_Document);
	}

	[Fact]
	public void OpeningListsOnlyDynamicTagsAndPreselectsTheFirst()
	{
		// A length of -1 marks Plant/Scalar as not a dynamic array, so it is expected to be left
		// out of the list, while Plant/Two with zero elements is kept.
		Open("Plant/One,3\nPlant/Scalar,-1\nPlant/Two,0");
		Assert.Equal(new[] { "Plant/One", "Plant/Two" }, ComboBox1.Items);
		Assert.Equal("Plant/One", ComboBox1.SelectedText);
		Assert.Equal("Size: 3", TextOf("Label3"));
		Assert.Equal("0", TextOf("TextBox2"));
	}

	[Fact]
	public void ChoosingATagShowsItsSize()
	{
		Open("Plant/One,3\nPlant/Two,5");
		ComboBox1.SelectedIndex = 1;
		Assert.Equal("Size: 5", TextOf("Label3"));
	}

	[Fact]
	public void AddRaisesTheSizeByOne()
	{
		Open("Plant/One,3");
		m_Logic.Button11_MouseUp(ComboBox1);
		Assert.Equal(4, SVTags.DynamicLength("Plant/One"));
		Assert.Equal("Size: 4", TextOf("Label3"));
	}

	[Fact]
	public void RemoveTakesTheTypedIndex()
	{
		Open("Plant/One,2");
		((TextBox)m_Document.getScriptGraphicObjectByName("TextBox2")).Text = "1";
		// Index 1 lies inside a two-element array (0 and 1), so the length drops from 2 to 1.
		m_Logic.Button1_MouseUp(ComboBox1);
		Assert.Equal(1, SVTags.DynamicLength("Plant/One"));
		Assert.Equal("Size: 1", TextOf("Label3"));
	}

	[Fact]
	public void RemoveOutsideTheArrayThrowsAndKeepsIt()
	{
		Open("Plant/One,2");
		((TextBox)m_Document.getScriptGraphicObjectByName("TextBox2")).Text = "2";
		// Index 2 equals the length 2, so RemoveDynamicTag's bounds check throws before the
		// decrement, and the length stays 2.
		Assert.Throws<ArgumentOutOfRangeException>(() => m_Logic.Button1_MouseUp(ComboBox1));
		Assert.Equal(2, SVTags.DynamicLength("Plant/One"));
	}

	[Fact]
	public void ClearEmptiesTheArray()
	{
		Open("Plant/One,3");
		m_Logic.Button2_MouseUp(ComboBox1);
		Assert.Equal(0, SVTags.DynamicLength("Plant/One"));
		Assert.Equal("Size: 0", TextOf("Label3"));
	}

	[Fact]
	public void CaptionsComeThroughTheLanguageTable()
	{
		LanguageRuntime.ActiveLanguage["Add Dyn Tag"] = "Element anfügen";
		try
		{
			Assert.Equal("Element anfügen", m_Logic.Func____41f90529_1d1a_4e2b_80ef_7c4562201db4(m_Logic.GetTags41f90529_1d1a_4e2b_80ef_7c4562201db4()));
		}
		finally
		{
			// Removing the entry keeps other tests from seeing the translated caption.
			LanguageRuntime.ActiveLanguage.Remove("Add Dyn Tag");
		}
	}

	[Fact]
	public void StartupReachesTheRunServiceClient()
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		// RunServiceClientHelper writes to the console, so its line is captured here; the real
		// writer is put back before the assertion runs.
		Console.SetOut(output);
		try
		{
			m_Logic.Startup(m_Document);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal("run service client: Startup", output.ToString().Trim());
	}

	[Fact]
	public void DisposeDisposesTheLookedUpObjects()
	{
		Open("Plant/One,3");
		m_Logic.Dispose();
		Assert.All(m_Document.Objects, item => Assert.True(item.IsDisposed, item.Name));
	}

	[Fact]
	public void ScreenTagSetIsGotBack()
	{
		var tag = new ScriptTagWrapper("Plant/Line1/Motor");
		m_Logic.setScreenTag("Motor", tag);
		Assert.Same(tag, m_Logic.getScreenTag("Motor"));
	}

	[Fact]
	public void ScreenTagEventsFireOnceAndStopWhenUnregistered()
	{
		var raised = new List<string>();
		Graphics.ScreenTagChangingHandler changing = name => raised.Add("changing " + name);
		Graphics.ScreenTagChangedHandler changed = name => raised.Add("changed " + name);
		m_Logic.RegisterOnScreenTagChanging(changing);
		// Each handler is registered twice, yet the assertion below expects only one call of each.
		m_Logic.RegisterOnScreenTagChanging(changing);
		m_Logic.RegisterOnScreenTagChanged(changed);
		m_Logic.RegisterOnScreenTagChanged(changed);
		m_Logic.setScreenTag("Motor", new ScriptTagWrapper("Plant/Line1/Motor"));
		Assert.Equal(new[] { "changing Motor", "changed Motor" }, raised);

		m_Logic.UnregisterOnScreenTagChanging(changing);
		m_Logic.UnregisterOnScreenTagChanged(changed);
		m_Logic.setScreenTag("Motor", new ScriptTagWrapper("Plant/Line1/Motor"));
		Assert.Equal(2, raised.Count);
	}

	[Fact]
	public void ScreenTagValueKeepsTheLastNameSegmentAndTheMembers()
	{
		m_Logic.setScreenTag("Motor", new ScriptTagWrapper("Plant/Line1/Motor"));
		Assert.Equal("Motor.Speed", m_Logic.getScreenTagValue("#Motor.Speed"));
		Assert.Equal("Motor", m_Logic.getScreenTagValue("#Motor"));
		// Nobody was never set, so the lookup is expected to give null.
		Assert.Null(m_Logic.getScreenTagValue("#Nobody.X"));
	}
}
