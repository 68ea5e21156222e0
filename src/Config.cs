using System;

namespace Telsavan
{
    /// <summary>
    /// Program-wide settings and the project's changed mark.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Clipboard format name under which a cartoon is copied.
        /// </summary>
        public const string CartoonCopyString = "Telsavan.FrameCartoon";

        public static bool IsChanged;

        /// <summary>
        /// Raised by FileChange, so the main window can show the mark.
        /// </summary>
        public static event EventHandler Changed;

        public static void FileChange()
        {
            IsChanged = true;
            if (Changed != null)
            {
                Changed(null, EventArgs.Empty);
            }
        }
    }
}
