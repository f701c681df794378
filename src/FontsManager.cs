/*
 * Keeps one persistent instance that scales font sizes from an 800 by 480 reference layout to the
 * current screen height. Start fixes the ratio once as screen height divided by 480, and every
 * method multiplies by it, so results are 0 if a method runs before Start. Labels carry their base
 * size as an integer tag. Both label methods reset the dynamic size to 1 and fall back to UsedFont
 * when the style has no font.
 */
using iGUI;
using UnityEngine;

public class FontsManager : MonoBehaviour, IManager
{
    #region Public vars

    public Font UsedFont;

    #endregion
    #region Private vars

    private Vector2 _defaultScreenSize;
    private Vector2 _currentScreenSize;
    private float _scaleRatio;
    private bool _isImportantLoaded;
    private bool _isLoaded;

    #endregion
    #region Properties

    public static FontsManager Instance { get; private set; }

    #endregion
    #region Public methods

    public bool IsImportantLoaded()
    {
        return _isImportantLoaded;
    }

    public bool IsLoaded()
    {
        return _isLoaded;
    }

    #endregion
    #region MonoMethods

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    private void Start()
    {
        _defaultScreenSize = new Vector2(800f, 480f);
        _currentScreenSize = new Vector2(Screen.width, Screen.height);
        _scaleRatio = _currentScreenSize.y / _defaultScreenSize.y;
    }

    #endregion
    #region Methods

    /// <summary>
    /// Calculates the actual font size relatively to the screen size.
    /// </summary>
    /// <param name="label">The iGUILabel whose font needs to be dynamically calculded.</param>
    public void CalculateFontSize(iGUILabel label)
    {
        int intTag = 0;
        float newFontSize = 0f;
        float dynamicSize = 0f;
        label.setDynamicFontSize(1f);
        int oldSize = label.style.fontSize;
        if (label.style.font == null)
        {
            label.style.font = UsedFont;
        }
        if (int.TryParse(label.tag, out intTag))
        {
            // On a screen 720 pixels high the ratio is 1.5, so tag "20" gives a font size of 30.
            newFontSize = intTag * _scaleRatio;
            label.style.fontSize = (int)newFontSize;
            // A size of 0 uses the font's own size, taken here as the tag's base size.
            if (oldSize == 0) oldSize = intTag;
            // The product reduces to new size over old size; with an old size of 20 that is 30 /
            // 20 = 1.5. A tag that is not an integer skips this block and leaves the dynamic size
            // at 1.
            dynamicSize = ((float)intTag / (float)oldSize) * (newFontSize / intTag);
            label.setDynamicFontSize(dynamicSize);
        }
    }

    public float CalculateDynamicFontSize(iGUILabel label, int fontSize)
    {
        float newFontSize = 0;
        float dynamicSize = 0f;
        label.setDynamicFontSize(1f);
        int oldSize = label.style.fontSize;
        if (label.style.font == null)
        {
            label.style.font = UsedFont;
        }
        newFontSize = fontSize * _scaleRatio;
        // Same result as above without applying it.
        if (oldSize == 0) oldSize = fontSize;
        // This only returns the factor; the label itself keeps the dynamic size of 1 set above.
        dynamicSize = ((float)fontSize / (float)oldSize) * (newFontSize / fontSize);
        return dynamicSize;
    }

    public int CalculateFontSize(int defaultFontSize)
    {
        // The cast truncates, so 25 at a ratio of 1.5 gives 37.
        return (int)(defaultFontSize * _scaleRatio);
    }

    #endregion
}
