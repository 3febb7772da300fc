/*
 * Holds a read-only description of an import error, set once in the constructor.
 */
namespace VpxClient.Ovf.Import
{
    /* Error condition structure */
    public class ImportError
    {
        private string mDescription;
        public string Description
        {
            get { return mDescription; }
        }

        public ImportError(string description)
        {
            mDescription = description;
        }
    }
}
