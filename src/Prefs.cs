/*
 * Wraps Unity PlayerPrefs so callers pass PrefsKind members instead of raw key strings, each key
 * being the member's name. PrefsInt and PrefsString cache one stored value under a name suffixed
 * with a client identifier, so values are kept per account, and they write and flush to disk only
 * when the value changes.
 */
using UnityEngine;

public static class Prefs
{
    /// <summary>
    /// Returns _default when the key has never been set.
    /// </summary>
    public static int GetInt(PrefsKind key, int _default = 0)
    {
        return PlayerPrefs.GetInt(key.ToString(), _default);
    }

    public static void SetInt(PrefsKind key, int value)
    {
        PlayerPrefs.SetInt(key.ToString(), value);
    }

    public static string GetString(PrefsKind key, string _default = "")
    {
        return PlayerPrefs.GetString(key.ToString(), _default);
    }

    public static float GetFloat(PrefsKind key, float _default = 0)
    {
        return PlayerPrefs.GetFloat(key.ToString(), _default);
    }

    public static void SetFloat(PrefsKind key, float value)
    {
        PlayerPrefs.SetFloat(key.ToString(), value);
    }

    /// <summary>
    /// Flushes pending Set calls to disk; the Set methods of this class do not call it.
    /// </summary>
    public static void Save()
    {
        PlayerPrefs.Save();
    }

    public static void SetString(PrefsKind key, string value)
    {
        PlayerPrefs.SetString(key.ToString(), value);
    }

    public static void DeleteKey(PrefsKind key)
    {
        PlayerPrefs.DeleteKey(key.ToString());
    }
}

public class PrefsInt
{
    string key;
    int value;

    public PrefsInt(string key, int defaultValue)
    {
        // Example: key "Coins" with uid "42" is stored as "Coins42".
        this.key = string.Format("{0}{1}", key, Auth.GetClientUid());
        // Read once here; later writes to this key made directly through PlayerPrefs are not seen
        // by this object.
        this.value = PlayerPrefs.GetInt(this.key, defaultValue);
    }

    public void SetValue(int newValue)
    {
        // Skipping equal values avoids a Save to disk on every call.
        if (this.value != newValue)
        {
            this.value = newValue;
            PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
        }
    }

    public static implicit operator int(PrefsInt x)
    {
        return x.value;
    }
}

public class PrefsString
{
    string key;
    string value;

    public PrefsString(string key, string defaultValue)
    {
        // Unlike PrefsInt, uses the suffix "dev" when not authorized, so such values are not found
        // under the key used once a uid exists.
        this.key = string.Format("{0}{1}", key, Auth.IsAuthorized() ? Auth.GetClientUid() : "dev");
        this.value = PlayerPrefs.GetString(this.key, defaultValue);
    }

    public void SetValue(string newValue)
    {
        if (this.value != newValue)
        {
            this.value = newValue;
            PlayerPrefs.SetString(key, value);
            PlayerPrefs.Save();
        }
    }

    public override string ToString()
    {
        return value;
    }

    public static implicit operator string(PrefsString x)
    {
        return x.value;
    }
}
