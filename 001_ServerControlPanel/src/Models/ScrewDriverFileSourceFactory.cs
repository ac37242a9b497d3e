/*
 * Builds one composite file source over two fixed lists of file names. The first list is resolved
 * against the install path, which is read asynchronously; the second is resolved against the
 * Windows system folder.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Beldemex.Library;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess;
using Beldemex.Library.ScrewDriverFiles;

namespace Server_Control_Panel.Models
{
	public class ScrewDriverFileSourceFactory
	{
		/// <summary>
		/// These entries are relative to the system folder, so the ones with subfolders resolve
		/// beneath it.
		/// </summary>
		private static readonly string[] SD_FILES_SERVER_SYSTEM =
		{
			@"sd6pica6.dll",
			@"sd6prdp5.dll",
			@"sd6ptcp.dll",
			@"Spool\Drivers\x64\sd6drv.dll",
			@"Spool\Drivers\x64\sd6ui.dll"
		};
		private static readonly string[] SD_FILES_SERVER =
		{
			@"SDNotify.dll",
			@"ScrewDrivers Notification Service.exe"
		};
		
		public async Task<IDataSource<IEnumerable<ScrewDriverFile>>> CreateFileSource()
		{
			// The install path is awaited before the composite is built, because the first source
			// needs it.
			var path = await Utilities.SDInstallPath();
			return new CompositeScrewDriverFileSource(new IDataSource<IEnumerable<ScrewDriverFile>>[]
			{
				new TargetFilesScrewDriverFileSource(
					path, ScrewDriverFileSourceFactory.SD_FILES_SERVER),
				new TargetFilesScrewDriverFileSource(
					Environment.GetFolderPath(Environment.SpecialFolder.System), ScrewDriverFileSourceFactory.SD_FILES_SERVER_SYSTEM)
			});
		}
	}
}
