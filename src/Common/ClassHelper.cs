/*
 * Holds static helpers used by the designers. One finds the IDE's registry root through a
 * component's site. The other two save a form's bounds under a registry key and restore them
 * later. The save and restore methods work as a pair: Save writes four integer values, and Set
 * applies them only when all four are present.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.Win32;

namespace Devart.Common
{
  public static class ClassHelper
  {
    /// <summary>
    /// Returns the registry root of the IDE that hosts the component's designer, ending in a
    /// backslash. Throws when the component has no site or the site offers no local registry.
    /// </summary>
    public static string GetDesignerHostRegistryPath(object component)
    {
      // A component that is not an IComponent throws InvalidCastException. A service object
      // without ILocalRegistry2 becomes null and reaches the throw below.
      ILocalRegistry2 registry = ((IComponent)component).Site.GetService(typeof(SLocalRegistry)) as ILocalRegistry2;
      if (registry == null)
        throw new InvalidOperationException("The designer host provides no local registry.");

      string root;
      // A failure HRESULT is raised as an exception; 0 passes through.
      Marshal.ThrowExceptionForHR(registry.GetLocalRegistryRoot(out root));
      // "Software\X" becomes "Software\X\", and a root that already ends in a backslash is
      // returned unchanged.
      return root.EndsWith("\\") ? root : root + "\\";
    }

    public static void SaveFormPositionInRegistry(RegistryKey root, string keyPath, Form form)
    {
      using (RegistryKey key = root.CreateSubKey(keyPath))
      {
        // For a minimized or maximized form, RestoreBounds holds its normal size. Saving that size
        // keeps the next opening from taking the maximized size.
        Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
        // Each value is stored as an int, which SetFormPositionInRegistry casts back.
        key.SetValue("Left", bounds.Left);
        key.SetValue("Top", bounds.Top);
        key.SetValue("Width", bounds.Width);
        key.SetValue("Height", bounds.Height);
      }
    }

    public static void SetFormPositionInRegistry(RegistryKey root, string keyPath, Form form)
    {
      using (RegistryKey key = root.OpenSubKey(keyPath))
      {
        // If the key or any one of the four values is missing, the form keeps its designed start
        // position.
        if (key == null || key.GetValue("Left") == null || key.GetValue("Top") == null ||
            key.GetValue("Width") == null || key.GetValue("Height") == null)
          return;
        // Manual start is needed so that CenterParent or a default location does not replace the
        // stored location. A stored value of another registry type makes the int casts below
        // throw.
        form.StartPosition = FormStartPosition.Manual;
        form.Bounds = new Rectangle((int)key.GetValue("Left"), (int)key.GetValue("Top"),
                                    (int)key.GetValue("Width"), (int)key.GetValue("Height"));
      }
    }
  }
}
