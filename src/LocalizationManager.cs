/*
 * Picks a language code from the device's system language, loads the matching XML text file from
 * Resources, then serves strings by tag. Start maps the language to a two-letter code and a
 * numeric id, falling back to English, and calls SetLanguage. SetLanguage parses the file into one
 * XmlDocument that later calls reuse, and sets both loaded flags. GetTextByTag reads from that
 * document, so callers must run after Start.
 */
using UnityEngine;
using System.Xml;

internal class LocalizationManager : MonoBehaviour, IManager
{
    #region singleton
    public static LocalizationManager Instance { get; private set; }
    #endregion

    #region private variables
    private XmlDocument _fileLocalization;

    private bool _isImportantLoaded = false;
    private bool _isLoaded = false;
    #endregion

    #region constants for languages
    /// <summary>
    /// The language code is appended to this path, so en loads Localization/Languages/texts_en.
    /// </summary>
    private const string _defaultPathToLanguageFile = "Localization/Languages/texts_";
    #endregion

    public string CurrentLanguageName;
    /// <summary>
    /// Numbered 1 to 11 in the order of the switch below. English and any unlisted language get 1.
    /// </summary>
    public int CurrentLanguageId;

    #region IManager implementation
    public bool IsImportantLoaded()
    {
        return _isImportantLoaded;
    }

    public bool IsLoaded()
    {
        return _isLoaded;
    }
    #endregion

    #region MonoBehaviour Flow
    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;

            DontDestroyOnLoad(this.gameObject);
        }
    }

	private void Start()
    {        
        // Matches on the text of the enum's name, and languages not named in a case fall to the
        // default.
        string currentLanguage = Application.systemLanguage.ToString();
        switch (currentLanguage)
        {
            case "English":
                CurrentLanguageName = "en";
                CurrentLanguageId = 1;
                break;

            case "German":
                CurrentLanguageName = "de";
                CurrentLanguageId = 2;
                break;

            case "Spanish":
                CurrentLanguageName = "es";
                CurrentLanguageId = 3;
                break;

            case "French":
                CurrentLanguageName = "fr";
                CurrentLanguageId = 4;
                break;

            case "Italian":
                CurrentLanguageName = "it";
                CurrentLanguageId = 5;
                break;

            case "Japanese":
                CurrentLanguageName = "ja";
                CurrentLanguageId = 6;
                break;

            case "Korean":
                CurrentLanguageName = "ko";
                CurrentLanguageId = 7;
                break;

            case "Dutch":
                CurrentLanguageName = "nl";
                CurrentLanguageId = 8;
                break;

            case "Portuguese":
                CurrentLanguageName = "pt";
                CurrentLanguageId = 9;
                break;

            case "Russian":
                CurrentLanguageName = "ru";
                CurrentLanguageId = 10;
                break;

            case "Chinese":
                CurrentLanguageName = "zh";
                CurrentLanguageId = 11;
                break;

            default:
                CurrentLanguageName = "en";
                CurrentLanguageId = 1;
                break;
        }

        SetLanguage(CurrentLanguageName);
	}
    #endregion

    #region public methods
    public string GetTextByTag(string tag)
    {
        // The path starts at the document, so the root element must be named xml. Tag loading
        // returns the inner text of its loading child.
        return _fileLocalization.SelectSingleNode("xml/" + tag).InnerText;
    }

    public void SetLanguage(string language)
    {
        string pathToFileLocalization = _defaultPathToLanguageFile + language;
        // The document is created once. Later calls reuse it, and LoadXml replaces its contents.
        if (_fileLocalization == null)
        {
            TextAsset fileLocalizationText = (TextAsset)Resources.Load(pathToFileLocalization, typeof(TextAsset));

            _fileLocalization = new XmlDocument();
            // A null resolver keeps the parser from fetching external resources, such as DTDs,
            // that the file refers to.
            _fileLocalization.XmlResolver = null;
            _fileLocalization.LoadXml(fileLocalizationText.text);
        }
        else
        {
            TextAsset fileLocalizationText = (TextAsset)Resources.Load(pathToFileLocalization, typeof(TextAsset));

            _fileLocalization.LoadXml(fileLocalizationText.text);
        }

        // Loading is synchronous, so both flags turn true in the same call that parses the file.
        _isImportantLoaded = _isLoaded = true;
        Debug.Log(Time.time + " All Localization Loaded!");
    }
    #endregion
}
