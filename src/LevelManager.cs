/*
 * Loads scenes asynchronously with activation held back, and activates them only after every
 * registered manager has removed itself from the observed list. LoadLevel starts the load and
 * records whether the load screen shows. StartLevel then polls the list each frame and turns on
 * allowSceneActivation when it empties. With the load screen on, StartLevel also hides the screen
 * once the operation reports done. Managers add themselves at the start of their loading
 * coroutines and remove themselves when their essential assets are ready. OnGUI draws the
 * full-screen image and the localized label while the flag is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{
    #region editor variables
    public Texture2D LoadScreen;
    #endregion

    #region singleton
    public static LevelManager Instance { get; private set; }
    #endregion

    #region private variables
    /// <summary>
    /// Managers whose loading still blocks activation. Duplicates are refused on add.
    /// </summary>
    private List<IManager> _observedManagers;
    private int _targetLevel;
    private AsyncOperation _async;
    private bool _useLoadScreen = false;

    private GUIStyle _loadScreenStyle;
    private GUIStyle _loadTextStyle;
    private int _labelHeight;
    private int _labelWidth;
    private int _labelPositionY;
    private string _loadingText;
    #endregion

    #region public variables
    /// <summary>
    /// Returns true once loading has finished, and throws if LoadLevel has never run.
    /// </summary>
    public bool LevelIsLoaded { get { return _async.isDone; } }
    #endregion

    #region Unity flow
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

        _observedManagers = new List<IManager>();
        _loadScreenStyle = new GUIStyle();
        _loadTextStyle = new GUIStyle();

        // LoadScreen is an inspector field, so it is already assigned when Awake runs.
        _loadScreenStyle.normal.background = LoadScreen;
    }

    private void Start()
    {
        // Reads LocalizationManager's document, which is filled in that manager's Start, so its
        // Start must run before this one.
        _loadingText = LocalizationManager.Instance.GetTextByTag("loading");

        _loadTextStyle.font = FontsManager.Instance.UsedFont;
        _loadTextStyle.fontSize = FontsManager.Instance.CalculateFontSize(40);
        _loadTextStyle.fontStyle = FontStyle.Bold;
        _loadTextStyle.normal.textColor = Color.white;
        _loadTextStyle.alignment = TextAnchor.MiddleCenter;

        // The label is as tall as the font size in pixels and spans the full screen width.
        _labelHeight = _loadTextStyle.fontSize;
        _labelWidth = Screen.width;
        // Places the label a margin above the bottom, with the margin scaled to a 768-pixel
        // reference height. Integer math truncates, so at 1080 pixels the margin is 21600 / 768 =
        // 28 and the label top is 1080 - 28 - height.
        _labelPositionY = Screen.height - 20 * Screen.height / 768 - _labelHeight;
    }

    private void OnGUI()
    {
        if (_useLoadScreen)
        {
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, _loadScreenStyle);
            GUI.Label(new Rect(0, _labelPositionY, _labelWidth, _labelHeight), _loadingText, _loadTextStyle);
        }
    }
    #endregion

    #region public methods
    /// <summary>
    /// Returns true only when the manager is newly added. A null manager logs a message and returns
    /// false.
    /// </summary>
    public bool AddManagerToObserve(IManager manager)
    {
        if (manager != null)
        {
            if (!_observedManagers.Contains(manager))
            {
                _observedManagers.Add(manager);

                return true;
            }

            return false;
        }

        Debug.Log("Manager is null!");

        return false;
    }

    /// <summary>
    /// Returns false when the manager was not listed.
    /// </summary>
    public bool RemoveManagerFromObserving(IManager manager)
    {
        if (_observedManagers.Contains(manager))
        {
            _observedManagers.Remove(manager);

            return true;
        }

        return false;
    }

    /// <summary>
    /// StartLevel must follow, since this load never activates on its own.
    /// </summary>
    public void LoadLevel(int targetLevel, bool useLoadScreen = false)
    {
        StartCoroutine(loadScene(targetLevel, useLoadScreen));
    }

    public void StartLevel()
    {
        // CheckManagers holds activation until the list empties, so a manager that never removes
        // itself keeps the scene waiting.
        StartCoroutine(CheckManagers());

        if (_useLoadScreen)
        {
            StartCoroutine(DisableLoadScreen());
        }
    }
    #endregion

    #region private methods

    private IEnumerator loadScene(int targetLevel, bool useLoadScreen = false)
    {
        _targetLevel = targetLevel;
        _useLoadScreen = useLoadScreen;

        _async = Application.LoadLevelAsync(_targetLevel);
        // With activation off, the operation stops short of done, and this coroutine stays
        // suspended until CheckManagers allows activation.
        _async.allowSceneActivation = false;
        yield return _async;
    }

    private IEnumerator CheckManagers()
    {
        while (_observedManagers.Count != 0)
        {
            for (int i = 0; i < _observedManagers.Count; ++i)
            {
                // Logs the type of each manager still listed, every frame while waiting.
                Debug.Log(_observedManagers[i].GetType().ToString());
            }

            yield return new WaitForEndOfFrame();
        }

        if (_async != null)
        {
            _async.allowSceneActivation = true;
        }
    }

    private IEnumerator DisableLoadScreen()
    {
        // isDone stays false until activation completes, so the screen stays up through the scene
        // switch.
        while (!_async.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        _useLoadScreen = false;
    }
    #endregion
}
