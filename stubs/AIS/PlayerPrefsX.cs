// Stand-in for the studio SDK (AIS): PlayerPrefsX, saved values written through the engine's
// PlayerPrefs under the same keys.
using UnityEngine;

namespace AIS
{
    public static class PlayerPrefsX
    {
        /// <summary>Leaves value as it is when nothing is saved under the key.</summary>
        public static void GetInt(string key, ref int value)
        {
            if (PlayerPrefs.HasKey(key))
            {
                value = PlayerPrefs.GetInt(key);
            }
        }

        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }

        public static void Save() { PlayerPrefs.Save(); }
    }
}
