using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SELVONOR.Tests
{
    /// <summary>Reaches a form's own members the way its designer half names them.</summary>
    public static class FormTest
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object form, string name) => (T)form.GetType().GetField(name, All).GetValue(form);

        public static object Call(object form, string name, params object[] args) =>
            form.GetType().GetMethod(name, All).Invoke(form, args);
    }
}
