// Stand-in for the secure player-prefs plug-in: the values are kept in memory for the life of the process.
using System.Collections.Generic;

public static class SecurePrefs
{
    static Dictionary<string, int> values = new Dictionary<string, int>();

    public static int GetInt(string key, int defaultValue)
    {
        int value;
        return values.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        values[key] = value;
    }
}
