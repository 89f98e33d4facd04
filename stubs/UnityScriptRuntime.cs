// Stand-in for the UnityScript and Boo runtime libraries, with only the members the game's converted scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();
        public void Push(object value) { items.Add(value); }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
    }

    public static class UnityBuiltins
    {
        public static float parseFloat(string value) { return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture); }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs) { return Equals(lhs, rhs); }
    }
}
