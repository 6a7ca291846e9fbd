/*
 * Defines the window shown while content loads. Once its native handle exists, the code removes
 * the last two items of the window's system menu through user32 calls.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Runtime.InteropServices;

namespace ProjectCleaner
{
   /// <summary>
   /// Interaction logic for WindowProcessing.xaml
   /// </summary>
   public partial class WindowProcessing : Window
   {
      [DllImport("user32.dll")]
      private static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);

      [DllImport("user32.dll")]
      static extern int GetMenuItemCount(IntPtr hWnd);

      [DllImportAttribute("user32.dll")]
      static extern int RemoveMenu(IntPtr hMenu, Int32 nPosition, Int32 wFlags);

      [DllImport("user32.dll")]
      private static extern int DrawMenuBar(IntPtr hwnd);  // redraws the frame when setting changes take affect

      public WindowProcessing()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Needs the window's native handle, which WindowInteropHelper can supply only after the
      /// window's source has been created.
      /// </summary>
      private void WindowProccessing_OnSourceInitialized(object sender, EventArgs e)
      {
         WindowInteropHelper helper = new WindowInteropHelper(this);
         IntPtr handle = helper.Handle;
         IntPtr systemMenuHandle = GetSystemMenu(handle, 0);

         int menuItemCount = GetMenuItemCount(systemMenuHandle);
         // The count is read once before either removal, so the two calls take the last and
         // second-to-last of the original items. With seven items, positions 6 and then 5 are
         // removed.
         RemoveMenu(systemMenuHandle, menuItemCount - 1, (0x00000400 | 0x00000002));
         RemoveMenu(systemMenuHandle, menuItemCount - 2, (0x00000400 | 0x00000002));

         DrawMenuBar(handle);
      }
   }
}
