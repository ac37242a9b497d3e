using System.Collections.Specialized;
using Beldemex.Library;

namespace Server_Control_Panel.Models.Settings
{
	/// <summary>
	/// Marks itself dirty on each property set and on any change to the denied drivers list.
	/// </summary>
	public class DenialSettings : ObservableObject
	{
		private readonly ObservableCollectionEx<Driver> _deniedDrivers = new ObservableCollectionEx<Driver>();
		private bool _denyLocalPrinters;
		private bool _denyNetworkPrinters;
		private bool _isDirty;

		/// <summary>
		/// This controls if we want to deny the ability to create local printers
		/// </summary>
		public bool DenyLocalPrinters
		{
			get { return _denyLocalPrinters; }
			set
			{
				_denyLocalPrinters = value;
				IsDirty = true;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// This controls if we want to deny the ability to create Remote Printers
		/// </summary>
		public bool DenyNetworkPrinters
		{
			get { return _denyNetworkPrinters; }
			set
			{
				_denyNetworkPrinters = value;
				IsDirty = true;
				OnPropertyChanged();
			}
		}

		public ObservableCollectionEx<Driver> DeniedDrivers { get { return _deniedDrivers; } }

		public bool IsDirty
		{
			get { return _isDirty; }
			set
			{
				_isDirty = value;
				OnPropertyChanged();
			}
		}

		public DenialSettings()
		{
			// Only additions and removals in the list mark this dirty; editing a Driver already in
			// the list marks only the list's own IsDirty.
			this.DeniedDrivers.CollectionChanged += DeniedDrivers_CollectionChanged;
		}

		/// <summary>
		/// The list is owned by this object, so the subscription lives and dies with it.
		/// </summary>
		~DenialSettings()
		{
			this.DeniedDrivers.CollectionChanged -= DeniedDrivers_CollectionChanged;
		}

		private void DeniedDrivers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.IsDirty = true;
		}
	}
}
