/*
 * Observable model for extended printer options, with one DenyExtendedOptions flag. Options come
 * in three shapes. SecondPrintDialog and SeparatorPage are a flag plus an int Mode. PrintAsImage
 * (with a DPI), FontEmbed and ColorDepth (each with a Setting) are a flag with a Mode and a value.
 * Compression, MinSpool and Grayscale are an Enabled flag with a value but no Mode. Each setter
 * stores its value, sets IsDirty and then raises PropertyChanged for its own name, and only
 * assigning IsDirty clears the flag.
 */
namespace Server_Control_Panel.Models.Settings
{
    using Beldemex.Library;

    /// <summary>
    /// Setters rely on OnPropertyChanged from ObservableObject.
    /// </summary>
    public class PrinterExtendedSettings : ObservableObject
    {
        #region Private Members

        private bool _denyExtendedOptions;
        private bool _secondPrintDialog;
        private int _secondPrintDialogMode;
        private bool _separatorPage;
        private int _separatorPageMode;
        private bool _printAsImage;
        private int _printAsImageMode;
        /// <summary>
        /// DPI is a plain int with no range; it starts at 0.
        /// </summary>
        private int _printAsImageDPI;
        private bool _fontEmbed;
        private int _fontEmbedMode;
        private int _fontEmbedSetting;
        private bool _colorDepth;
        private int _colorDepthMode;
        private int _colorDepthSetting;
        /// <summary>
        /// From here on, each option pairs an Enabled flag with an int value and has no Mode.
        /// </summary>
        private bool _compressionEnabled;
        private int _compression;
        private bool _minSpoolEnabled;
        private int _minSpool;
        private bool _grayscaleEnabled;
        /// <summary>
        /// Grayscale is an int value, not a flag; GrayscaleEnabled holds the bool.
        /// </summary>
        private int _grayscale;
        /// <summary>
        /// Starts false, because field defaults bypass the setters.
        /// </summary>
        private bool _isDirty;

        #endregion

        #region Public Properties

        /// <summary>
        /// Independent field: setting it does not alter any option below.
        /// </summary>
        public bool DenyExtendedOptions
        {
            get { return _denyExtendedOptions; }
            set
            {
                _denyExtendedOptions = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DenyExtendedOptions));
            }
        }
        public bool SecondPrintDialog
        {
            get { return _secondPrintDialog; }
            set
            {
                _secondPrintDialog = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SecondPrintDialog));
            }
        }
        /// <summary>
        /// Mode is kept whether or not SecondPrintDialog is set; the two never update each other.
        /// </summary>
        public int SecondPrintDialogMode
        {
            get { return _secondPrintDialogMode; }
            set
            {
                _secondPrintDialogMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SecondPrintDialogMode));
            }
        }
        public bool SeparatorPage
        {
            get { return _separatorPage; }
            set
            {
                _separatorPage = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SeparatorPage));
            }
        }
        public int SeparatorPageMode
        {
            get { return _separatorPageMode; }
            set
            {
                _separatorPageMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SeparatorPageMode));
            }
        }

        public bool PrintAsImage
        {
            get { return _printAsImage; }
            set
            {
                _printAsImage = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PrintAsImage));
            }
        }
        public int PrintAsImageMode
        {
            get { return _printAsImageMode; }
            set
            {
                _printAsImageMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PrintAsImageMode));
            }
        }
        /// <summary>
        /// Any int is stored, including 0 or negatives. Setting the current value still marks the
        /// object dirty.
        /// </summary>
        public int PrintAsImageDPI
        {
            get { return _printAsImageDPI; }
            set
            {
                _printAsImageDPI = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PrintAsImageDPI));
            }
        }

        public bool FontEmbed
        {
            get { return _fontEmbed; }
            set
            {
                _fontEmbed = value;
                IsDirty = true;
                OnPropertyChanged(nameof(FontEmbed));
            }
        }
        public int FontEmbedMode
        {
            get { return _fontEmbedMode; }
            set
            {
                _fontEmbedMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(FontEmbedMode));
            }
        }
        /// <summary>
        /// FontEmbedSetting is an int, stored without a check, like ColorDepthSetting.
        /// </summary>
        public int FontEmbedSetting
        {
            get { return _fontEmbedSetting; }
            set
            {
                _fontEmbedSetting = value;
                IsDirty = true;
                OnPropertyChanged(nameof(FontEmbedSetting));
            }
        }

        public bool ColorDepth
        {
            get { return _colorDepth; }
            set
            {
                _colorDepth = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ColorDepth));
            }
        }
        public int ColorDepthMode
        {
            get { return _colorDepthMode; }
            set
            {
                _colorDepthMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ColorDepthMode));
            }
        }
        public int ColorDepthSetting
        {
            get { return _colorDepthSetting; }
            set
            {
                _colorDepthSetting = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ColorDepthSetting));
            }
        }

        public bool CompressionEnabled
        {
            get { return _compressionEnabled; }
            set
            {
                _compressionEnabled = value;
                IsDirty = true;
                OnPropertyChanged(nameof(CompressionEnabled));
            }
        }
        /// <summary>
        /// Kept even while CompressionEnabled is false; the two fields never update each other.
        /// </summary>
        public int Compression
        {
            get { return _compression; }
            set
            {
                _compression = value;
                IsDirty = true;
                OnPropertyChanged(nameof(Compression));
            }
        }

        public bool MinSpoolEnabled
        {
            get { return _minSpoolEnabled; }
            set
            {
                _minSpoolEnabled = value;
                IsDirty = true;
                OnPropertyChanged(nameof(MinSpoolEnabled));
            }
        }
        /// <summary>
        /// Paired with MinSpoolEnabled in the same way Compression is paired with
        /// CompressionEnabled.
        /// </summary>
        public int MinSpool
        {
            get { return _minSpool; }
            set
            {
                _minSpool = value;
                IsDirty = true;
                OnPropertyChanged(nameof(MinSpool));
            }
        }

        public bool GrayscaleEnabled
        {
            get { return _grayscaleEnabled; }
            set
            {
                _grayscaleEnabled = value;
                IsDirty = true;
                OnPropertyChanged(nameof(GrayscaleEnabled));
            }
        }
        /// <summary>
        /// Set independently of GrayscaleEnabled; a nonzero value with the flag off is stored as
        /// is.
        /// </summary>
        public int Grayscale
        {
            get { return _grayscale; }
            set
            {
                _grayscale = value;
                IsDirty = true;
                OnPropertyChanged(nameof(Grayscale));
            }
        }

        /// <summary>
        /// Assigning false is the only way to clear the flag; every assignment raises IsDirty's
        /// change.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                OnPropertyChanged(nameof(IsDirty));
            }
        }

        #endregion
    }
}
