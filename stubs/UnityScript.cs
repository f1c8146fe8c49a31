// Stand-in for the UnityScript and Boo runtime libraries that Unity's converted scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(System.Array array) => array.Length;
        public static int get_length(string text) => text.Length;
    }

    public static class UnityBuiltins
    {
        public static float parseFloat(string text) => float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Here length is only Count; UnityScript's Array also offers Push and Pop.
    /// </summary>
    public class Array : List<object>
    {
        public Array(params object[] items) : base(items) { }
        public int length => Count;
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
    }
}
