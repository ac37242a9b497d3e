using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.Generic;
using System.Linq;
using Server_Control_Panel.Properties;

namespace Server_Control_Panel.ValidationRules
{
	/// <summary>
	/// Defines data validation rules for a Name property to ensure the user is providing something valid.
	/// </summary>
	public class NameValidationRule : ValidationRule
	{

		public CollectionViewSource CurrentValues { get; set; }

		/// <summary>
		/// A name must not be empty or whitespace and must not already be among the current values.
		/// </summary>
		public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			// A null value throws here, before the empty-name check runs.
			string newName = value.ToString();
			if (!string.IsNullOrWhiteSpace(newName))
			{
				// Duplicates are checked only when the source is a sequence of strings; any other
				// source lets every non-blank name pass. The comparison is exact and
				// case-sensitive.
				if (CurrentValues.Source is IEnumerable<string> currentNames && currentNames.Any(n => n == newName))
				{
					return new ValidationResult(false, Resources.UniqueName);
				}
			}
			else
				return new ValidationResult(false, Resources.NoName);

			return ValidationResult.ValidResult;
		}
	}
}
