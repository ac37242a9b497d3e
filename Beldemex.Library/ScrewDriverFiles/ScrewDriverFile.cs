namespace Beldemex.Library.ScrewDriverFiles
{
    /// <summary>
    /// One of the product's files as the About page lists it.
    /// </summary>
    public class ScrewDriverFile
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public string Version { get; set; }
    }
}
