/*
 * Wraps a PrinterExportSettings object for binding. Each property reads and writes straight
 * through to the current Settings, and every change that object raises is raised again here under
 * the same name. Replacing Settings moves the PropertyChanged subscription to the new object and
 * announces a change to all properties at once. Apart from the lazily built help command, this
 * view model holds no values of its own, and IsDirty is whatever the wrapped settings report.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Server_Control_Panel.Models.Settings;
using Server_Control_Panel.Properties;
using Beldemex.Library;
using Beldemex.Library.Commands;

namespace Server_Control_Panel.ViewModels
{
	public class PrinterExportSettingsViewModel : SimplifyViewModel
	{
		/// <summary>
		/// Every pass-through property dereferences this field, so they all assume it is non-null;
		/// the constructor sets it before any binding reads it.
		/// </summary>
		private PrinterExportSettings _settings;
		private ICommand _showHelpWindowCommand;

		public PrinterExportSettings Settings
		{
			get { return _settings; }
			set
			{
				// Unsubscribing from the old object first keeps it from still raising this view
				// model's change events after it has been replaced.
				if (_settings != null) _settings.PropertyChanged -= Settings_PropertyChanged;
				if (value != null) value.PropertyChanged += Settings_PropertyChanged;
				_settings = value;

				// An empty property name tells WPF bindings that every property changed, so each
				// pass-through getter is read again from the new object.
				OnPropertyChanged("");
			}
		}

		/// <summary>
		/// The pass-through setters raise no change themselves. The notification arrives through
		/// Settings_PropertyChanged, which works because the wrapped object uses the same property
		/// names as this view model.
		/// </summary>
		public bool DenyExport
		{
			get { return Settings.DenyExport; }
			set { Settings.DenyExport = value; }
		}

		public bool UIPrintMethod
		{
			get { return Settings.UIPrintMethod; }
			set { Settings.UIPrintMethod = value; }
		}

		public int UIPrintMethodMode
		{
			get { return Settings.UIPrintMethodMode; }
			set { Settings.UIPrintMethodMode = value; }
		}

		public int UIPrintMethodConfig
		{
			get { return Settings.UIPrintMethodConfig; }
			set { Settings.UIPrintMethodConfig = value; }
		}

		public bool SaveAsType
		{
			get { return Settings.SaveAsType; }
			set { Settings.SaveAsType = value; }
		}

		public int SaveAsTypeMode
		{
			get { return Settings.SaveAsTypeMode; }
			set { Settings.SaveAsTypeMode = value; }
		}

		public int SaveAsTypeConfig
		{
			get { return Settings.SaveAsTypeConfig; }
			set { Settings.SaveAsTypeConfig = value; }
		}

		public bool DenyExportServer
		{
			get { return Settings.DenyExportServer; }
			set { Settings.DenyExportServer = value; }
		}

		public bool SaveModeServer
		{
			get { return Settings.SaveModeServer; }
			set { Settings.SaveModeServer = value; }
		}

		public int SaveModeServerMode
		{
			get { return Settings.SaveModeServerMode; }
			set { Settings.SaveModeServerMode = value; }
		}

		public int SaveModeServerConfig
		{
			get { return Settings.SaveModeServerConfig; }
			set { Settings.SaveModeServerConfig = value; }
		}

		public bool DestinationServer
		{
			get { return Settings.DestinationServer; }
			set { Settings.DestinationServer = value; }
		}

		public int DestinationServerMode
		{
			get { return Settings.DestinationServerMode; }
			set { Settings.DestinationServerMode = value; }
		}

		public string DestinationServerConfig
		{
			get { return Settings.DestinationServerConfig; }
			set { Settings.DestinationServerConfig = value; }
		}

		public bool IfExistsServer
		{
			get { return Settings.IfExistsServer; }
			set { Settings.IfExistsServer = value; }
		}

		public int IfExistsServerMode
		{
			get { return Settings.IfExistsServerMode; }
			set { Settings.IfExistsServerMode = value; }
		}

		public int IfExistsServerConfig
		{
			get { return Settings.IfExistsServerConfig; }
			set { Settings.IfExistsServerConfig = value; }
		}



		public bool DenyExportClient
		{
			get { return Settings.DenyExportClient; }
			set { Settings.DenyExportClient = value; }
		}

		public bool SaveModeClient
		{
			get { return Settings.SaveModeClient; }
			set { Settings.SaveModeClient = value; }
		}

		public int SaveModeClientMode
		{
			get { return Settings.SaveModeClientMode; }
			set { Settings.SaveModeClientMode = value; }
		}

		public int SaveModeClientConfig
		{
			get { return Settings.SaveModeClientConfig; }
			set { Settings.SaveModeClientConfig = value; }
		}

		public bool DestinationClient
		{
			get { return Settings.DestinationClient; }
			set { Settings.DestinationClient = value; }
		}

		public int DestinationClientMode
		{
			get { return Settings.DestinationClientMode; }
			set { Settings.DestinationClientMode = value; }
		}

		public string DestinationClientConfig
		{
			get { return Settings.DestinationClientConfig; }
			set { Settings.DestinationClientConfig = value; }
		}

		public bool AutogenerateClient
		{
			get { return Settings.AutogenerateClient; }
			set { Settings.AutogenerateClient = value; }
		}

		public int AutogenerateClientMode
		{
			get { return Settings.AutogenerateClientMode; }
			set { Settings.AutogenerateClientMode = value; }
		}

		public int AutogenerateClientConfig
		{
			get { return Settings.AutogenerateClientConfig; }
			set { Settings.AutogenerateClientConfig = value; }
		}

		public bool IfExistsClient
		{
			get { return Settings.IfExistsClient; }
			set { Settings.IfExistsClient = value; }
		}

		public int IfExistsClientMode
		{
			get { return Settings.IfExistsClientMode; }
			set { Settings.IfExistsClientMode = value; }
		}

		public int IfExistsClientConfig
		{
			get { return Settings.IfExistsClientConfig; }
			set { Settings.IfExistsClientConfig = value; }
		}

		/// <summary>
		/// This property is read-only. Listeners learn of changes to it only when the wrapped
		/// settings raise PropertyChanged for IsDirty and Settings_PropertyChanged forwards that
		/// event.
		/// </summary>
		public bool IsDirty { get { return Settings.IsDirty; } }


		public PrinterExportSettingsViewModel()
		{
			// Starts with empty settings, so the pass-through properties work before any load
			// replaces the object.
			Settings = new PrinterExportSettings();
		}

		#region Command Properties

		public ICommand ShowHelpWindowCommand
		{
			get
			{
				// The command is created on first access and reused afterwards.
				if (_showHelpWindowCommand == null)
				{
					_showHelpWindowCommand = new ExecuteConsoleCommand(obj =>
					{
						// The command ignores its argument and shows help text taken from the
						// resources.
						MessageBox.Show(Resources.PathNameHelp, Resources.Help);
					});
				}

				return _showHelpWindowCommand;
			}
		}

		#endregion

		private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Forwarding the name unchanged is what lets a parent view model see IsDirty changes
			// coming from the export settings.
			OnPropertyChanged(e.PropertyName);
		}
	}
}
