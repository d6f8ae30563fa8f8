using System;

namespace CaptureTools
{
    /// <summary>
    /// A top-level window found by CaptureUtils.GetAllWindows. A value type, so an unset one has a
    /// zero Handle.
    /// </summary>
    internal struct WindowInfo
    {
        #region Constructor
        public WindowInfo(string title, IntPtr handle, int processId)
        {
            this.Title = title;
            this.Handle = handle;
            this.ProcessId = processId;
        }
        #endregion

        #region Public Properties
        public string Title { get; }
        public IntPtr Handle { get; }
        public int ProcessId { get; }
        #endregion

        #region Public Methods
        // the window list shows the title
        public override string ToString() => this.Title;
        #endregion
    }
}
