/*
 * Suggests a new name from a default: if any current name starts with the default, it appends one
 * more than the highest number in parentheses among them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Server_Control_Panel.Models
{
	public class NameGenerator
	{
		private readonly string _defaultName;

		public NameGenerator(string defaultName)
		{
			_defaultName = defaultName;
		}

		public string GenerateName(IEnumerable<string> currentNames)
		{
			var name = _defaultName;
			var filtered = currentNames.Where(n => n.StartsWith(_defaultName));

			if (filtered.Count() > 0)
			{
				// With names "Printer" and "Printer (2)", the numbers are 0 and 2, so the result
				// is "Printer (3)".
				var nextNumber = filtered.Max(n => GetNameNumber(n)) + 1;
				name = name + " (" + nextNumber + ")";
			}

			return name;
		}

		private int GetNameNumber(string name)
		{
			int number;
			if (!int.TryParse(name.Substring(_defaultName.Length).Trim(' ', '(', ')'), out number))
				number = 0;

			return number;
		}
	}
}
