using Beldemex.Library;

namespace Server_Control_Panel.Models
{
	/// <summary>
	/// Represents a driver that is denied for a specific printer or for all printers
	/// </summary>
	public class Driver : ObservableObject
	{
		/// <summary>
		/// Both setters raise a change on every assignment, even when the value is unchanged.
		/// </summary>
		private string _name;
		/// <summary>
		/// Name of the driver denied
		/// </summary>
		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				OnPropertyChanged();
			}
		}

		private bool _isDenied;
		/// <summary>
		/// Is the driver denied
		/// </summary>
		public bool IsDenied
		{
			get { return _isDenied; }
			set
			{
				_isDenied = value;
				OnPropertyChanged();
			}
		}



	}
}
