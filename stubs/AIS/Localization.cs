// Stand-in for the studio SDK (AIS): the selected language, the language menu and translations.
// No translations are held here.
using System;
using UnityEngine;

namespace AIS
{
    public enum Language { English, Spanish, Arabic, Chinese, Japanese, Russian, Korean, Dutch, Hindi, German, French }

    public class AISLocalizationController
    {
        static AISLocalizationController instance;
        static Language selected;

        public static AISLocalizationController Instance { get { return instance ?? (instance = new AISLocalizationController()); } }

        public static Language GetSelectedLanguage { get { return selected; } }

        public event Action languageChanged;

        public void SelectLanguage(Language language)
        {
            selected = language;
            Console.WriteLine("[language] " + language + " selected");
            if (languageChanged != null)
            {
                languageChanged();
            }
        }
    }

    public static class AISLocalizationExtended
    {
        /// <summary>The text itself where no translation is held.</summary>
        public static string TranslateIfAvailable(string text)
        {
            return text;
        }
    }

    /// <summary>
    /// The language menu: a panel with a button named after each language, put in view of the UI
    /// camera. A tap on one selects it and closes the menu.
    /// </summary>
    public class AISMultiLanguageMenu : MonoBehaviour
    {
        public Camera uiCamera;
        static AISMultiLanguageMenu instance;
        GameObject panel;

        public static AISMultiLanguageMenu Instance { get { return instance; } }

        void Awake()
        {
            instance = this;
            panel = new GameObject("LanguageMenu");
            panel.AddComponent<Collider>().size = new Vector3(6, 10, 0.1f);
            foreach (Language language in Enum.GetValues(typeof(Language)))
            {
                var button = new GameObject(language.ToString());
                button.transform.parent = panel.transform;
                button.transform.localPosition = new Vector3(0, 4 - 0.8f * (int)language, -0.5f);
                button.AddComponent<Collider>().size = new Vector3(3, 0.6f, 0.1f);
            }
            panel.SetActive(false);
        }

        public void Show()
        {
            Vector3 view = uiCamera.transform.position;
            panel.transform.position = new Vector3(view.x, view.y, -8);
            panel.SetActive(true);
        }

        void Update()
        {
            if (!panel.activeSelf)
            {
                return;
            }
            Collider tapped = this.ProcessInput(uiCamera);
            Language language;
            if (tapped != null && Enum.TryParse(tapped.name, out language))
            {
                panel.SetActive(false);
                AISLocalizationController.Instance.SelectLanguage(language);
            }
        }
    }
}
