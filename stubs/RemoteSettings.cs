// Stand-in for the remote settings service: it answers from the values that Receive last took.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        private static Dictionary<string, float> values = new Dictionary<string, float>();

        public static event Action Updated;

        public static float GetFloat(string key, float defaultValue) => values.GetValueOrDefault(key, defaultValue);

        // What the service sends: all of its values, which replace the last ones.
        public static void Receive(Dictionary<string, float> sent)
        {
            values = sent;
            Updated?.Invoke();
        }

        internal static void Reset()
        {
            values = new Dictionary<string, float>();
            Updated = null;
        }
    }
}
