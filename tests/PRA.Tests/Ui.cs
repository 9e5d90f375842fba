using System.Reflection;
using System.Windows.Forms;

namespace Valvivio.Vallerix.Tests
{
    /// <summary>
    /// Reaches a form as its user does: its private handlers and controls by name, and drops.
    /// </summary>
    static class Ui
    {
        public static object call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        public static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        public static DragEventArgs drop(params string[] paths)
        {
            return new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
        }
    }
}
