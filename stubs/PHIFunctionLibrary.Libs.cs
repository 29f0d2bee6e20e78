// Stand-in for the screen runtime's function library: its tag table, held in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace PHIFunctionLibrary.Libs
{
	#region SVTags
	public static class SVTags
	{
		/// <summary>
		/// Each tag's element count (-1: not a dynamic array), in table order.
		/// </summary>
		private static OrderedDictionary<string, int> m_Tags = new OrderedDictionary<string, int>();

		/// <summary>
		/// Reads the table from a CSV file with the header "Name,DynamicLength".
		/// </summary>
		public static void Load(string path)
		{
			m_Tags.Clear();
			foreach (string line in File.ReadLines(path).Skip(1).Where(l => l.Trim() != ""))
			{
				string[] columns = line.Split(',');
				m_Tags.Add(columns[0].Trim(), int.Parse(columns[1]));
			}
		}

		/// <summary>
		/// Gives the names of the rows whose every filtered column matches one of its patterns, where
		/// "*" stands for any run of characters. The stand-in holds only the table "Tags", and takes
		/// the two flags without using them.
		/// </summary>
		public static List<string> Filter(string table, Dictionary<string, List<string>> filter, bool firstFlag, bool secondFlag)
		{
			var names = new List<string>();
			if (table != "Tags")
				return names;
			foreach (var tag in m_Tags)
			{
				var row = new Dictionary<string, string> { { "Name", tag.Key }, { "DynamicLength", tag.Value.ToString() } };
				if (filter.All(column => column.Value.Any(pattern => Regex.IsMatch(row[column.Key], "^" + Regex.Escape(pattern).Replace("\\*", ".*") + "$"))))
					names.Add(tag.Key);
			}
			return names;
		}

		public static int DynamicLength(string name)
		{
			return m_Tags[name];
		}

		// The stand-in takes the two flags without using them.
		public static void AddDynamicTag(string name, bool firstFlag, bool secondFlag)
		{
			m_Tags[name]++;
		}

		public static void RemoveDynamicTag(string name, int index)
		{
			if (index < 0 || index >= m_Tags[name])
				throw new ArgumentOutOfRangeException(nameof(index), "no element " + index + " in " + name);
			m_Tags[name]--;
		}

		public static void ClearDynamicTag(string name)
		{
			m_Tags[name] = 0;
		}
	}
	#endregion
}
