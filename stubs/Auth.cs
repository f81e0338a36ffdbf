// Stand-in for the licence: it always refuses. It grants no control and hides none.
using System.Collections.Generic;

namespace Library
{
    public static class Auth
    {
        public static List<string> Hide { get; } = new List<string>();

        public static Dictionary<string, int> GetAuthsDeEncryed()
        {
            return new Dictionary<string, int>();
        }
    }
}
