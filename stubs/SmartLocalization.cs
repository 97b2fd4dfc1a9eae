// Replacement for the SmartLocalization library (not the library itself): loads a language file and answers its keys.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager
    {
        private static LanguageManager instance;
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }

        private LanguageManager() { ChangeLanguage("en"); }

        /// <summary>The English name of the system's language.</summary>
        public string GetSystemLanguageEnglishName()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            while (!culture.IsNeutralCulture && !Equals(culture.Parent, CultureInfo.InvariantCulture)) culture = culture.Parent;
            return culture.EnglishName;
        }

        /// <summary>The manager is not a scene object here, so it always outlives a scene load.</summary>
        public static void SetDontDestroyOnLoad() { }

        /// <summary>Loads Localization/&lt;code&gt;.txt beside the program: one "key=value" a line.</summary>
        public void ChangeLanguage(string languageCode)
        {
            string path = Path.Combine(System.AppContext.BaseDirectory, "Localization", languageCode + ".txt");
            if (!File.Exists(path))
            {
                Debug.Log("SmartLocalization: no language file " + languageCode);
                return;
            }
            texts.Clear();
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0) texts[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public string GetTextValue(string key)
        {
            string value;
            return texts.TryGetValue(key, out value) ? value : null;
        }
    }
}
