/*
 * Subscribes a handler to the Windows Forms Application.ApplicationExit event.
 */
using System.Windows.Forms;
using System;

namespace Common.UI.Utility
{
    public class ApplicationUtility
    {
        public static void AddExitEvent(EventHandler e)
        {
            Application.ApplicationExit += e;
        }
    }
}
