/*
 * Shows the wait cursor for the lifetime of a using block and restores the default when disposed.
 */
using System;
using System.Windows.Forms;

namespace Trykbot.TorsanoControls
{
    public class WaitCursor : IDisposable
    {
        public WaitCursor(bool applicationCursor=false )
        {
            Cursor.Current = Cursors.WaitCursor;
            if (applicationCursor) Application.UseWaitCursor = true;
        }
    
        public void Dispose()
        {
            Cursor.Current = Cursors.Default;
            // Dispose always clears Application.UseWaitCursor, even when the constructor did not
            // set it.
            Application.UseWaitCursor = false;
        }
    }
}
