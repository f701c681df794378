/*
 * Keeps one persistent instance that loads the enemy walk textures from Resources and reports its
 * progress through IManager. Awake sizes the array to 13 slots. Start then runs a coroutine that
 * registers with LevelManager and loads one walk texture per frame. It marks the important stage
 * done and unregisters, then loads the two combined textures before marking everything loaded. A
 * slot read through GetEnemyAnimation stays null until its frame has loaded.
 */
using System.Collections;
using UnityEngine;

public class EnemyAnimationManager : MonoBehaviour, IManager
{
    #region Private vars

    private Texture2D[] _enemyAnimations;
    private int _enemyAnimationsCount;
    private bool _isImportantLoaded;
    private bool _isLoaded;

    #endregion
    #region Overriden Methods

    public Texture2D GetEnemyAnimation(EnemyType enemyType)
    {
        // Enemy type values start at 1: type 1 reads slot 0 and type 13 reads slot 12.
        return _enemyAnimations[(int)enemyType - 1];
    }

    /// <summary>
    /// Holds a refernce to all enemy animation on a texture.
    /// </summary>
    public Texture2D All { get; private set; }

    /// <summary>
    /// Holds a reference to all enemy animations reversed.
    /// </summary>
    public Texture2D AllReverce { get; private set; }

    public static EnemyAnimationManager Instance { get; private set; }

    #endregion
    #region Public Methods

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

        _enemyAnimationsCount = 13;
        _enemyAnimations = new Texture2D[_enemyAnimationsCount];
    }

    private void Start()
    {
        // Only the instance registered in Awake goes on to load and register with LevelManager.
        if (Instance != this) return;
        StartCoroutine(LoadEnemyAnimations());
    }

    private IEnumerator LoadEnemyAnimations()
    {
        LevelManager.Instance.AddManagerToObserve(this);
        for (int i = 0; i < _enemyAnimationsCount; i++)
        {
            // The "00" format pads to two digits, so index 0 loads "Enemies/kolobok_01_walk".
            _enemyAnimations[i] = Resources.Load("Enemies/kolobok_" + (i + 1).ToString("00") +
                                                    "_walk") as Texture2D;
            yield return new WaitForEndOfFrame();
        }

        _isImportantLoaded = true;
        LevelManager.Instance.RemoveManagerFromObserving(this);
        AllReverce = Resources.Load("Enemies/allReverse") as Texture2D;
        yield return new WaitForEndOfFrame();
        All = Resources.Load("Enemies/all") as Texture2D;
        yield return new WaitForEndOfFrame();
        _isLoaded = true;
    }

    #endregion
}
