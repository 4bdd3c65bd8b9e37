/*
 * Finds open application windows by exact title and minimizes, toggles, closes or drags them. Each
 * method scans Application.Current.Windows and acts on every window whose title matches.
 */
using System;
using System.Windows;

namespace TELVANOR.TDLControl.UI.Helper
{
    public static class WindowHelper
    {
        public static void MinimizeWindow(string title)
        {
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                // Ordinal comparison is case-sensitive, so "Main" and "main" differ.
                if (window.Title.Equals(title, StringComparison.Ordinal))
                {
                    window.WindowState = WindowState.Minimized;
                }
            }
        }

        // Method to Restore or Maximize a window
        public static void MaximizeWindow(string title)
        {
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window.Title.Equals(title, StringComparison.Ordinal))
                {
                    // A minimized window falls into the else branch and goes back to Normal.
                    if (window.WindowState == WindowState.Normal)
                    {
                        window.WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        window.WindowState = WindowState.Normal; // Toggle between Maximized and Normal
                    }
                }
            }
        }

        // Method to Close a window
        public static void CloseWindow(string title)
        {
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window.Title.Equals(title, StringComparison.Ordinal))
                {
                    window.Close();
                }
            }
        }

        // Method to move a window
        public static void MoveWindow(string title)
        {
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window.Title.Equals(title, StringComparison.Ordinal))
                {
                    // WPF throws unless the left mouse button is down, so this must run from a
                    // left-button-down handler.
                    window.DragMove();
                }
            }
        }

        public static bool IsWindowMaximized(string title)
        {
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                // Only the first matching window is checked; later ones with the same title are
                // ignored.
                if (window.Title.Equals(title, StringComparison.Ordinal))
                {
                    return window.WindowState == WindowState.Maximized;
                }
            }
            // Also false when no window has that title.
            return false;
        }
    }
}
