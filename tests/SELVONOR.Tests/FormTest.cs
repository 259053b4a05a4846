using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SELVONOR.Tests
{
    /// <summary>Reaches a form's own members the way its designer half names them.</summary>
    public static class FormTest
    {
        /// <summary>
        /// Designer fields and event handlers are private, so non-public members must be searched
        /// too.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// A name that does not exist gives null from GetField, and the call then throws.
        /// </summary>
        public static T Get<T>(object form, string name) => (T)form.GetType().GetField(name, All).GetValue(form);

        public static object Call(object form, string name, params object[] args) =>
            form.GetType().GetMethod(name, All).Invoke(form, args);

        /// <summary>Delivers a key as the message loop does: to the control that has the focus.</summary>
        public static void SendKey(Form form, Keys key)
        {
            Control focused = form;
            // Follows ActiveControl through nested containers down to the control that holds the
            // focus.
            while (focused is ContainerControl container && container.ActiveControl != null)
                focused = container.ActiveControl;
            // Only WM_KEYDOWN is sent, never WM_CHAR or WM_KEYUP.
            Message m = Message.Create(focused.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)key, IntPtr.Zero);
            // PreProcessMessage gives the form its dialog keys, such as Esc. Only a key it does
            // not consume reaches the control's window procedure.
            if (!focused.PreProcessMessage(ref m))
                focused.WindowTarget.OnMessage(ref m);
        }

        /// <summary>Runs the program's Main(args); the user acts on the window once it is shown. Returns what it printed.</summary>
        public static string RunMain(Action<Form> user, params string[] args)
        {
            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            // The timer ticks inside Main's message loop and waits until some form is visible.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // Stopped before acting, because user may start a modal loop in which the timer
                // would tick again.
                timer.Stop();
                user(form);
            };
            Console.SetOut(output);
            try
            {
                timer.Start();
                // Main must return 0 for every way the window is ended.
                Assert.Equal(0, Program.Main(args));
            }
            finally { Console.SetOut(stdout); timer.Dispose(); }
            return output.ToString();
        }
    }
}
