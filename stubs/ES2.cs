// Small working replacement for the ES2 save plug-in: each key is kept as a text file under
// Application.persistentDataPath, so saved values last from one start to the next. Ints, bools and int arrays.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES2
{
    private static string PathOf(string key)
    {
        return Path.Combine(Application.persistentDataPath, key);
    }

    public static bool Exists(string key)
    {
        return File.Exists(PathOf(key));
    }

    public static void Save<T>(T value, string key)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        int[] array = value as int[];
        File.WriteAllText(PathOf(key), array != null ? string.Join(",", array) : Convert.ToString(value, CultureInfo.InvariantCulture));
    }

    public static T Load<T>(string key)
    {
        return (T)Convert.ChangeType(File.ReadAllText(PathOf(key)).Trim(), typeof(T), CultureInfo.InvariantCulture);
    }

    public static T[] LoadArray<T>(string key)
    {
        return File.ReadAllText(PathOf(key)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => (T)Convert.ChangeType(s.Trim(), typeof(T), CultureInfo.InvariantCulture)).ToArray();
    }
}
