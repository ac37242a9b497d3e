/*
 * Reads and writes the extended print options held in one registry key, as a single
 * PrinterExtendedSettings object, through the IDataProvider Load and Save pair. Load fills a new
 * settings object from the key and clears its IsDirty flag. Save writes the same values back and
 * clears IsDirty only after every write has completed. Flags are stored as 1 or 0 integers. The
 * color depth and print-as-image resolution are translated between registry codes and application
 * values by two pairs of private mapping methods, so any change to either scale must be made in
 * both directions.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Win32;
using Beldemex.Library;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess;
using Server_Control_Panel.Models.Settings;

namespace Server_Control_Panel.Models.Services
{
    /// <summary>
    /// Holds no state between calls: each Load and Save opens its own key from REG_KEY_PATH and
    /// disposes it before returning.
    /// </summary>
    public class RegistryPrinterExtendedSettingsService : IDataProvider<PrinterExtendedSettings>
    {
        /// <summary>
        /// Relative key path shared by Load and Save and by the naming settings service; the hive
        /// is not chosen in this class.
        /// </summary>
        private const string REG_KEY_PATH = "SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint";

        /// <summary>
        /// Zero, used as the read fallback for every flag and mode and as the value written for any
        /// false flag, not only for font embedding.
        /// </summary>
        private const int REG_DEFAULT_EMBED_ALL = 0;

        // Color Depth Settings
        public const int REG_COLOR_DEPTH_HIGH = 24;
        /// <summary>
        /// Together with HIGH (24) above, these codes map to the application values 3, 2, 1 and 0
        /// in RegistryColorToApplicationColor.
        /// </summary>
        public const int REG_COLOR_DEPTH_MEDIUM = 16;
        public const int REG_COLOR_DEPTH_LOW = 8;
        public const int REG_COLOR_DEPTH_MONOCHROME = 1;
        // Print as Image Settings
        public const int REG_PRINT_AS_IMAGE = 0;
        /// <summary>
        /// Registry codes for the print-as-image resolution run from 20 to 26. REG_PRINT_AS_IMAGE
        /// (0) above is only the read fallback: it loads as SameAsPrinter and is saved back as 20.
        /// </summary>
        public const int REG_PRINT_AS_IMAGE_SAMEASPRINTER = 20;
        public const int REG_PRINT_AS_IMAGE_DRAFTFAX = 21;
        public const int REG_PRINT_AS_IMAGE_FINEFAX = 22;
        public const int REG_PRINT_AS_IMAGE_75DPI = 23;
        public const int REG_PRINT_AS_IMAGE_150DPI = 24;
        public const int REG_PRINT_AS_IMAGE_300DPI = 25;
        public const int REG_PRINT_AS_IMAGE_600DPI = 26;

        // Extended Properties
        private const string REG_OPTION_EXTENDED_DENY = "bDenyExtendedOptions";
        /// <summary>
        /// Names starting with b hold on/off flags stored as 1 or 0. The dw names hold integers
        /// copied unchanged, except dwPrintAsImageDPI and dwColorDepthSetting, which pass through
        /// the mapping methods.
        /// </summary>
        private const string REG_OPTION_EXTENDED_PRINT_AS_IMAGE = "bPrintAsImage";
        private const string REG_OPTION_EXTENDED_PRINT_AS_IMAGE_SEL = "dwPrintAsImage";
        private const string REG_OPTION_EXTENDED_PRINT_AS_IMAGE_SETTING = "dwPrintAsImageDPI";
        private const string REG_OPTION_EXTENDED_EMBED_FONT = "bFontEmbed";
        private const string REG_OPTION_EXTENDED_EMBED_FONT_SEL = "dwFontEmbed";
        private const string REG_OPTION_EXTENDED_EMBED_FONT_SETTING = "dwFontEmbedSetting";
        private const string REG_OPTION_EXTENDED_SECOND_DIALOG = "bSecondDialog";
        private const string REG_OPTION_EXTENDED_SECOND_DIALOG_SEL = "dwSecondDialog";
        private const string REG_OPTION_EXTENDED_SEPARATOR_PAGE = "bSeparatorPage";
        private const string REG_OPTION_EXTENDED_SEPARATOR_PAGE_SEL = "dwSeparatorPage";
        private const string REG_OPTION_EXTENDED_COLOR_DEPTH = "bColorDepth";
        private const string REG_OPTION_EXTENDED_COLOR_DEPTH_SEL = "dwColorDepth";
        private const string REG_OPTION_EXTENDED_COLOR_DEPTH_SETTING = "dwColorDepthSetting";
        private const string REG_OPTION_EXTENDED_COMPRESSION = "bCompression";
        private const string REG_OPTION_EXTENDED_COMPRESSION_SEL = "dwCompression";
        private const string REG_OPTION_EXTENDED_MIN_SPOOL = "bMinSpool";
        private const string REG_OPTION_EXTENDED_MIN_SPOOL_SEL = "dwMinSpool";
        private const string REG_OPTION_EXTENDED_GRAY_SCALE = "bGrayscale";
        private const string REG_OPTION_EXTENDED_GRAY_SCALE_SEL = "dwGrayscale";

        /// <summary>
        /// If the key comes back null, the object is returned as constructed, with its IsDirty flag
        /// untouched. Unlike in Save, exceptions here are not caught and reach the caller.
        /// </summary>
        public async Task<PrinterExtendedSettings> Load()
        {
            // The using block disposes the key on every exit, including when a read throws.
            using (RegistryKey key = await Utilities.CreateSubKeyAsync(REG_KEY_PATH, true, false))
            {
                PrinterExtendedSettings settings = new PrinterExtendedSettings();

                if (key != null)
                {
                    // A flag counts as set only when the stored integer is exactly 1; for example,
                    // a stored 2 or the fallback 0 both give false.
                    settings.ColorDepth = (await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_COLOR_DEPTH, REG_DEFAULT_EMBED_ALL)) == 1;
                    settings.ColorDepthMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_COLOR_DEPTH_SEL, REG_DEFAULT_EMBED_ALL);
                    settings.CompressionEnabled = (await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_COMPRESSION, REG_DEFAULT_EMBED_ALL)) == 1;
                    settings.Compression = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_COMPRESSION_SEL, REG_DEFAULT_EMBED_ALL);
                    settings.DenyExtendedOptions = (await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_DENY, REG_DEFAULT_EMBED_ALL)) == 1;
                    settings.FontEmbed = (await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_EMBED_FONT, REG_DEFAULT_EMBED_ALL)) == 1;
                    settings.FontEmbedMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_EMBED_FONT_SEL, REG_DEFAULT_EMBED_ALL);
                    settings.FontEmbedSetting = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_EMBED_FONT_SETTING, REG_DEFAULT_EMBED_ALL);
                    settings.GrayscaleEnabled = (await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_GRAY_SCALE, REG_DEFAULT_EMBED_ALL)) == 1;
                    settings.Grayscale = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_GRAY_SCALE_SEL, REG_DEFAULT_EMBED_ALL);
                    settings.MinSpoolEnabled = (await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_MIN_SPOOL, REG_DEFAULT_EMBED_ALL)) == 1;
                    settings.MinSpool = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_MIN_SPOOL_SEL, REG_DEFAULT_EMBED_ALL);
                    settings.PrintAsImage = (await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_PRINT_AS_IMAGE, REG_DEFAULT_EMBED_ALL)) == 1;
                    settings.PrintAsImageMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_PRINT_AS_IMAGE_SEL, REG_DEFAULT_EMBED_ALL);
                    settings.SecondPrintDialog = (await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_SECOND_DIALOG, REG_DEFAULT_EMBED_ALL)) == 1;
                    settings.SecondPrintDialogMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_SECOND_DIALOG_SEL, REG_DEFAULT_EMBED_ALL);
                    settings.SeparatorPage = (await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_SEPARATOR_PAGE, REG_DEFAULT_EMBED_ALL)) == 1;
                    settings.SeparatorPageMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_SEPARATOR_PAGE_SEL, REG_DEFAULT_EMBED_ALL);
                    // The fallback here is REG_COLOR_DEPTH_HIGH (24), which maps to 3. A stored
                    // code outside the four known depths, such as 32, maps to 0.
                    settings.ColorDepthSetting = RegistryColorToApplicationColor(await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_COLOR_DEPTH_SETTING, REG_COLOR_DEPTH_HIGH));
                    // The fallback 0 matches none of the codes 20–26, so it lands in the default
                    // case and becomes SameAsPrinter. The enum is then stored in the settings as
                    // an int.
                    settings.PrintAsImageDPI = (int)RegistryDPIToApplicationDPI(await Utilities.GetValueAsync<int>(key, REG_OPTION_EXTENDED_PRINT_AS_IMAGE_SETTING, REG_PRINT_AS_IMAGE));
                    // Cleared after all assignments, so the freshly loaded object starts unchanged
                    // whatever the setters above did to the flag.
                    settings.IsDirty = false;
                }
                return settings;
            }
        }

        /// <summary>
        /// Returns true only when the key was obtained and every write completed; a null key or any
        /// exception gives false. The writes are not atomic: values written before a failing write
        /// stay in the registry, and IsDirty then keeps its previous value.
        /// </summary>
        public async Task<bool> Save(PrinterExtendedSettings settings)
        {
            bool success = false;
            try
            {
                using (RegistryKey key = await Utilities.CreateSubKeyAsync(REG_KEY_PATH, true, false))
                {
                    if (key != null)
                    {
                        // Flags are written as 1 or 0, the inverse of the ==1 test in Load.
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_COLOR_DEPTH, settings.ColorDepth ? 1 : REG_DEFAULT_EMBED_ALL);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_COLOR_DEPTH_SEL, settings.ColorDepthMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_COMPRESSION, settings.CompressionEnabled ? 1 : REG_DEFAULT_EMBED_ALL);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_COMPRESSION_SEL, settings.Compression);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_DENY, settings.DenyExtendedOptions ? 1 : REG_DEFAULT_EMBED_ALL);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_EMBED_FONT, settings.FontEmbed ? 1 : REG_DEFAULT_EMBED_ALL);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_EMBED_FONT_SEL, settings.FontEmbedMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_EMBED_FONT_SETTING, settings.FontEmbedSetting);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_GRAY_SCALE, settings.GrayscaleEnabled ? 1 : REG_DEFAULT_EMBED_ALL);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_GRAY_SCALE_SEL, settings.Grayscale);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_MIN_SPOOL, settings.MinSpoolEnabled ? 1 : REG_DEFAULT_EMBED_ALL);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_MIN_SPOOL_SEL, settings.MinSpool);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_PRINT_AS_IMAGE, settings.PrintAsImage ? 1 : REG_DEFAULT_EMBED_ALL);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_PRINT_AS_IMAGE_SEL, settings.PrintAsImageMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_SECOND_DIALOG, settings.SecondPrintDialog ? 1 : REG_DEFAULT_EMBED_ALL);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_SECOND_DIALOG_SEL, settings.SecondPrintDialogMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_SEPARATOR_PAGE, settings.SeparatorPage ? 1 : REG_DEFAULT_EMBED_ALL);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_SEPARATOR_PAGE_SEL, settings.SeparatorPageMode);
                        // The application scale 0–3 goes back to 1, 8, 16 and 24; any other value,
                        // for example 7, is saved as 24.
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_COLOR_DEPTH_SETTING, ApplicationColorToRegistryColor(settings.ColorDepthSetting));
                        // The stored int is cast back to the enum before mapping. SameAsPrinter,
                        // and any unmatched value, is saved as 20, not as the 0 used as the read
                        // fallback.
                        await Utilities.SetValueAsync(key, REG_OPTION_EXTENDED_PRINT_AS_IMAGE_SETTING, ApplicationDPIToRegistryDPI((PrintAsImageDPI)settings.PrintAsImageDPI));
                        // Set only after the last write, so an exception in any write leaves
                        // success false.
                        success = true;
                        settings.IsDirty = false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including one raised while opening the key, ends up here and is
                // reported only as a false result.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Maps registry codes 21–26 to their enum members. Code 20, the read fallback 0 and any
        /// other value all become SameAsPrinter.
        /// </summary>
        private PrintAsImageDPI RegistryDPIToApplicationDPI(int printAsImageDPI)
        {
            switch (printAsImageDPI)
            {
                case REG_PRINT_AS_IMAGE_DRAFTFAX:
                    return PrintAsImageDPI.DraftFax;
                case REG_PRINT_AS_IMAGE_FINEFAX:
                    return PrintAsImageDPI.FineFax;
                case REG_PRINT_AS_IMAGE_75DPI:
                    return PrintAsImageDPI.dpi75;
                case REG_PRINT_AS_IMAGE_150DPI:
                    return PrintAsImageDPI.dpi150;
                case REG_PRINT_AS_IMAGE_300DPI:
                    return PrintAsImageDPI.dpi300;
                case REG_PRINT_AS_IMAGE_600DPI:
                    return PrintAsImageDPI.dpi600;
                default:
                    return PrintAsImageDPI.SameAsPrinter;
            }
        }

        /// <summary>
        /// Inverse of RegistryDPIToApplicationDPI for codes 21–26. SameAsPrinter and anything
        /// unmatched become 20, so a load and save round trip turns a stored 0 into 20.
        /// </summary>
        private int ApplicationDPIToRegistryDPI(PrintAsImageDPI printAsImageDPI)
        {
            switch (printAsImageDPI)
            {
                case PrintAsImageDPI.DraftFax:
                    return REG_PRINT_AS_IMAGE_DRAFTFAX;
                case PrintAsImageDPI.FineFax:
                    return REG_PRINT_AS_IMAGE_FINEFAX;
                case PrintAsImageDPI.dpi75:
                    return REG_PRINT_AS_IMAGE_75DPI;
                case PrintAsImageDPI.dpi150:
                    return REG_PRINT_AS_IMAGE_150DPI;
                case PrintAsImageDPI.dpi300:
                    return REG_PRINT_AS_IMAGE_300DPI;
                case PrintAsImageDPI.dpi600:
                    return REG_PRINT_AS_IMAGE_600DPI;
                default:
                    return REG_PRINT_AS_IMAGE_SAMEASPRINTER;
            }
        }

        /// <summary>
        /// Turns a bit depth into the application's 0–3 index: 24→3, 16→2, 8→1. A depth of 1 and
        /// every other value, for example 32 or 0, gives 0.
        /// </summary>
        private int RegistryColorToApplicationColor(int colorDepth)
        {
            switch (colorDepth)
            {
                case Services.RegistryPrinterExtendedSettingsService.REG_COLOR_DEPTH_HIGH:
                    return 3;
                case Services.RegistryPrinterExtendedSettingsService.REG_COLOR_DEPTH_MEDIUM:
                    return 2;
                case Services.RegistryPrinterExtendedSettingsService.REG_COLOR_DEPTH_LOW:
                    return 1;
                case Services.RegistryPrinterExtendedSettingsService.REG_COLOR_DEPTH_MONOCHROME:
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Inverse of RegistryColorToApplicationColor. Index 3 and every out-of-range value, such
        /// as -1 or 4, give 24. An unknown registry code that loaded as 0 is saved back as 1.
        /// </summary>
        private int ApplicationColorToRegistryColor(int colorDepthSetting)
        {
            switch (colorDepthSetting)
            {
                case 0:
                    return Services.RegistryPrinterExtendedSettingsService.REG_COLOR_DEPTH_MONOCHROME;
                case 1:
                    return Services.RegistryPrinterExtendedSettingsService.REG_COLOR_DEPTH_LOW;
                case 2:
                    return Services.RegistryPrinterExtendedSettingsService.REG_COLOR_DEPTH_MEDIUM;
                case 3:
                default:
                    return Services.RegistryPrinterExtendedSettingsService.REG_COLOR_DEPTH_HIGH;
            }
        }
    }
}
