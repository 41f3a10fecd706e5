namespace Obremex.CommonLib.Model
{
    /// <summary>
    /// A name shown to the user and the value behind it, e.g. one combo box entry.
    /// </summary>
    public class Dictionary
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public Dictionary()
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
