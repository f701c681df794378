/*
 * Drives one enemy object in a side-scrolling run, steering its horizontal physics force relative
 * to the ninja and recycling it when it leaves a camera-relative zone. Awake caches components and
 * scene references that Start, the update loops and the coroutines all read later. When the
 * PlayerPrefs key "galrafen_model" is 2, Start fixes the enemy's type from its object name and
 * returns, and FixedUpdate does nothing; in that mode LateUpdate and Update only pause the game
 * and open iGUI windows once per stored flag. Otherwise UpdateEnemySpeed keeps pace with the
 * player, FixedUpdate kills or recycles the enemy, DestroyAction pulls the dying enemy toward the
 * player, and RespawnEnemy rebuilds it ahead of the camera. The fields _enemyType, _wasDestroy and
 * _needToRespawn are shared by these paths and keep each kill and each respawn from running twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// Kept as a MonoBehaviour so that Unity calls Awake, Start, Update, LateUpdate and FixedUpdate,
/// and so that it can run its own coroutines.
/// </summary>
public class enemy : MonoBehaviour
{
	public const string EnemyPath = "Enemies/";

	private EnemyAnimationManager _enemyAnimationManager;

	public EnemyType _enemyType = EnemyType.Warrior;

	/// <summary>
	/// Physics body of this enemy, fetched from the same GameObject in Awake. Forces, disabling and
	/// re-enabling all go through it.
	/// </summary>
	public FCube phyComp;

	/// <summary>
	/// Sphere physics component read from the ninja's object in Awake, not from this enemy.
	/// </summary>
	public FSphere ninjaPhyComp;

	public AnimationComponent animComp;

	public GenericEnemyType _genericType;

	public bool OnlyMelle;

	/// <summary>
	/// Set once a kill starts and cleared by RespawnEnemy. FixedUpdate checks it so one enemy is
	/// not scored or destroyed twice.
	/// </summary>
	public bool _wasDestroy;

	public NinjaController _ninja;

	public GameServer _server;

	public Transform _gameObjectTransform;

	public Transform _cameraTransform;

	/// <summary>
	/// Spread added past the spawn offset for melee enemies. Start sets it to one world width, and
	/// the air value below to two.
	/// </summary>
	public int _enemyGroundAdditiveGenerationPosition;

	public int _enemyAirAdditiveGenerationPosition;

	public int _enemyDefaultHorizontalSpeed;

	/// <summary>
	/// Set when the enemy leaves its zone and cleared at the end of RespawnEnemy, so only one
	/// respawn coroutine is queued while the delay runs.
	/// </summary>
	public bool _needToRespawn;

	public float _currentEnemySpeed;

	public float _neededEnemySpeed;

	public float _currentPlayerSpeed;

	/// <summary>
	/// Random.Next excludes its upper bound, so a player speed of 20 gives Next(8, 16), a value
	/// from 8 to 15. Callers only use it while player speed is above 9, which keeps the lower bound
	/// below the upper one.
	/// </summary>
	private int CalculateEnemyHorizontalSpeed()
	{
		return _server.random.Next((int)(_ninja._playerPhysicsComp.body.LinearVelocity.X * 0.4f), (int)(_ninja._playerPhysicsComp.body.LinearVelocity.X * 0.8f));
	}

	/// <summary>
	/// Gives a value from 5 to 14, since the upper bound 15 is excluded.
	/// </summary>
	private void CalculateEnemyDefaultHorizontalSpeed()
	{
		_enemyDefaultHorizontalSpeed = _server.random.Next(5, 15);
	}

	/// <summary>
	/// Right edge is the spawn offset plus one world width. With the camera at x 100 and a width of
	/// 20, that is 113 + 20 = 133.
	/// </summary>
	private int CalculateEnemyRightLimitMovementZone()
	{
		return (int)(CalculateEnemyDefaultOffsetGenerationPosition() + ResolutionAdjuster._instance._worldWidth);
	}

	/// <summary>
	/// Left edge is one world width behind the camera: 100 - 20 = 80 in the same example. The int
	/// cast truncates toward zero.
	/// </summary>
	private int CalculateEnemyLeftLimitMovementZone()
	{
		return (int)(_cameraTransform.position.x - ResolutionAdjuster._instance._worldWidth);
	}

	/// <summary>
	/// Spawn offset sits 0.65 world widths ahead of the camera: 100 + 13 = 113 for a width of 20.
	/// </summary>
	public int CalculateEnemyDefaultOffsetGenerationPosition()
	{
		return (int)(_cameraTransform.position.x + ResolutionAdjuster._instance._worldWidth * 0.65f);
	}

	private Transform playerTransform;

	private TextureComponent tc;

	/// <summary>
	/// References are looked up by tag, so scene objects tagged "NinjaController" and "Player" must
	/// exist before this runs. Start and every update path use them without a null check.
	/// </summary>
	private void Awake()
	{
		phyComp = GetComponent<FCube>();
		animComp = GetComponent<AnimationComponent>();
		_server = GameServer._instance;
        Transform ninja = GameObject.FindGameObjectWithTag("NinjaController").transform;
        _ninja = ninja.GetComponent<NinjaController>();
		ninjaPhyComp = ninja.GetComponent<FSphere>();
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		animComp = gameObject.GetComponent<AnimationComponent>();
		_enemyAnimationManager = EnemyAnimationManager.Instance;
		myPlayer = GameObject.FindGameObjectWithTag ("Player").transform;
		tc = GetComponent<TextureComponent>();
	}

	/// <summary>
	/// Camera and size-based spawn spreads are read here rather than in Awake, after the camera and
	/// ResolutionAdjuster have had their own Awake.
	/// </summary>
	private void Start()
	{
		_gameObjectTransform = gameObject.transform;
		_cameraTransform = Camera.main.transform;
		// Sets the server's _disableGeneration flag as each enemy starts.
		_server._disableGeneration = true;
		_enemyGroundAdditiveGenerationPosition = (int)ResolutionAdjuster._instance._worldWidth;
		_enemyAirAdditiveGenerationPosition = (int)(ResolutionAdjuster._instance._worldWidth * 2f);
		// In this mode the object name picks a fixed type, texture and generic type. An enemy
		// whose name matches none of these keeps the type set in the inspector.
		if (PlayerPrefs.GetInt ("galrafen_model") == 2) {
			if ("MeleeEnemy_test1".Equals (gameObject.name)) {
				tc._texture = "Enemies/kolobok_03_walk";
				_enemyType = EnemyType.Warrior;
				_genericType = GenericEnemyType.Melee;
				
			} else if ("MeleeEnemy_test2".Equals (gameObject.name)) {
				tc._texture = "Enemies/kolobok_09_walk";
				_enemyType = EnemyType.RocketMan;
				_genericType = GenericEnemyType.Ranged;
			} else if ("MeleeEnemy_test3".Equals (gameObject.name)) {
				tc._texture = "Enemies/kolobok_10_walk";
				_enemyType = EnemyType.FanMan;
				_genericType = GenericEnemyType.Ranged;
			} else if ("MeleeEnemy_test4".Equals (gameObject.name)) {
				tc._texture = "Enemies/kolobok_11_walk";
				_enemyType = EnemyType.BouncingMan;
				_genericType = GenericEnemyType.Melee;
			} else if ("MeleeEnemy_test5".Equals (gameObject.name)) {
				tc._texture = "Enemies/kolobok_11_walk";
				_enemyType = EnemyType.MeleeBomber;
				_genericType = GenericEnemyType.Melee;
			} else if ("MeleeEnemy_test6".Equals (gameObject.name)) {
				tc._texture = "Enemies/kolobok_11_walk";
				_enemyType = EnemyType.ChilliMan;
				_genericType = GenericEnemyType.Melee;
			} else if ("MeleeEnemy_test7".Equals (gameObject.name)) {
				tc._texture = "Enemies/kolobok_11_walk";
				_enemyType = EnemyType.UnnamedMan;
				_genericType = GenericEnemyType.Melee;
			} else if ("MeleeEnemy_test8".Equals (gameObject.name)) {
				tc._texture = "Enemies/kolobok_11_walk";
				_enemyType = EnemyType.UmbrellaMan;
				_genericType = GenericEnemyType.Melee;
			}
			// Loads the walk animation and scale for the chosen type. Some scales here differ from
			// those RespawnEnemy sets for the same type, so a change to one table does not carry
			// over to the other.
			switch (_enemyType) {
			case EnemyType.NormalMelee: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.NormalMelee), 2, 6, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (4.5f, 4.5f, 1f);
					break;
				}
			case EnemyType.BaloonFlyer: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.BaloonFlyer), 2, 6, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (6.3f, 6.3f, 1f);
					break;
				}
			case EnemyType.Warrior: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.Warrior), 3, 4, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (6.3f, 6.8f, 1f);
					break;
				}
			case EnemyType.MeleeBomber: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.MeleeBomber), 3, 4, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (9f, 9f, 1f);
					break;
				}
			case EnemyType.FlyingBomber: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.FlyingBomber), 2, 6, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (5.5f, 5.5f, 1f);
					break;
				}
			case EnemyType.UmbrellaMan: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.UmbrellaMan), 3, 4, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (7.7f, 7.7f, 1f);
					break;
				}
			case EnemyType.FatMelee: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.FatMelee), 2, 6, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (4.8f, 4.8f, 1f);
					break;
				}
			case EnemyType.FatFlyer: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.FatFlyer), 2, 6, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (5.5f, 5.5f, 1f);
					break;
				}
			case EnemyType.RocketMan: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.RocketMan), 3, 4, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (6.6f, 6.6f, 1f);
					break;
				}
			case EnemyType.FanMan: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.FanMan), 3, 4, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (7f, 7f, 1f);
					break;
				}
			case EnemyType.BouncingMan: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.BouncingMan), 2, 5, 10, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (9f, 9f, 1f);
					break;
				}
			case EnemyType.UnnamedMan: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.UnnamedMan), 3, 4, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (7.7f, 7.7f, 1f);
					break;
				}
			case EnemyType.ChilliMan: {
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.ChilliMan), 2, 6, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (9f, 9f, 1f);
					break;
				}
			default: {
					_enemyType = EnemyType.NormalMelee;
					_genericType = GenericEnemyType.Melee;
					animComp.LoadNewAnimation (_enemyAnimationManager.GetEnemyAnimation (EnemyType.NormalMelee), 2, 6, 12, 0.045f);
					_gameObjectTransform.localScale = new Vector3 (5.3f, 5.3f, 1f);
					break;
				}
			}
			// Returning here skips the speed coroutine, so in this mode the enemy gets no default
			// horizontal force from this class.
			return;
		}
		// In normal play a default speed is rolled, then UpdateEnemySpeed waits for the ninja to
		// start falling before it applies any force.
		CalculateEnemyDefaultHorizontalSpeed();
		StartCoroutine(UpdateEnemySpeed());
	}

	public Transform myPlayer;

	/// <summary>
	/// Public entry point for a kill. The work runs as a coroutine so it can span several frames.
	/// </summary>
	public void enemyDestroy()
	{
		StartCoroutine(DestroyAction());
	}

	/// <summary>
	/// First waits for the current (death) animation to finish, pushing the enemy at the player's
	/// horizontal speed each frame so it keeps up.
	/// </summary>
	private IEnumerator DestroyAction()
	{
		_wasDestroy = true;
		while (animComp.isPlaying)
		{
			phyComp.ApplyForce(_ninja._playerPhysicsComp.body.LinearVelocity.X, 0f);
			yield return null;
		}
		// A reversed animation is then played once. Its length is taken as 11 frames: at a delay
		// of 0.045 s that is 0.495 s.
		animComp.LoadNewAnimation(EnemyAnimationManager.Instance.AllReverce, 3, 4, 12, 0.045f);
		animComp.PlayOnce(0);
		// Real time is used, so the pull still runs while Time.timeScale is 0 during a tutorial
		// pause.
		float startTime = Time.realtimeSinceStartup;
		float animationDuration = animComp.animationDelay * 11f;
		while (startTime + animationDuration >= Time.realtimeSinceStartup)
		{
			// Each frame moves the enemy by percent times the gap to the player, with a lead of
			// 0.02 times the player's velocity. The step grows as percent goes from 0 to 1, so the
			// enemy speeds up toward the player.
			float percent = (Time.realtimeSinceStartup - startTime) / animationDuration;
			float XDistance = _ninja._playerPhysicsComp.body.Position.X - phyComp._body.Position.X + 0.02f * _ninja._playerPhysicsComp.body.LinearVelocity.X;
			float YDistance = 0f;
			// Melee enemies aim 5 units above the player, ranged ones at the player's height.
			if (FindEnemyGenericType(_enemyType) == GenericEnemyType.Melee)
			{
				YDistance = 5f + _ninja._playerPhysicsComp.body.Position.Y - phyComp._body.Position.Y + 0.02f * _ninja._playerPhysicsComp.body.LinearVelocity.Y;
			}
			else
			{
				YDistance = _ninja._playerPhysicsComp.body.Position.Y - phyComp._body.Position.Y + 0.02f * _ninja._playerPhysicsComp.body.LinearVelocity.Y;
			}
			float stepX = percent * XDistance;
			float stepY = percent * YDistance;
			base.transform.position = new Vector3(base.transform.position.x + stepX, base.transform.position.y + stepY, base.transform.position.z);
			phyComp.ApplyForce(_ninja._playerPhysicsComp.body.LinearVelocity.X, 0f);
			yield return null;
		}
		// Physics stays off until RespawnEnemy calls ReEnable.
		phyComp.Disable();
		phyComp._body.Active = false;
	}

	/// <summary>
	/// Runs only when "galrafen_model" is 2. Each check fires at most once per stored flag: the
	/// flag is set to 1 before the game is frozen and the matching window is shown.
	/// </summary>
	private void LateUpdate()
	{
		if (PlayerPrefs.GetInt ("galrafen_model") == 2) {
			
			if (this._enemyType == EnemyType.BouncingMan) {
				// Trigger needs the enemy within 10 units horizontally and the player at or below
				// y -4.
				if (System.Math.Abs (transform.position.x - playerTransform.transform.position.x) <= 10f) {
					if (playerTransform.transform.position.y <= -4) {
						if (PlayerPrefs.GetInt ("Frist_BouncingMan") == 0) {
							PlayerPrefs.SetInt ("Frist_BouncingMan", 1);
							Time.timeScale = 0;
							GameServer._instance.globalPause = true;
							iGUICode_scene.instance.window3_1.enabled = true;
							// Also sets the RocketMan flag to 2, so the RocketMan check in Update,
							// which needs 0, no longer fires.
							PlayerPrefs.SetInt ("Frist_RocketMan", 2);
						}

					}
				} 
			}
			if (this._enemyType == EnemyType.MeleeBomber) {
				if (System.Math.Abs (transform.position.x - playerTransform.transform.position.x) <= 10f) {
					if (playerTransform.transform.position.y <= -4) {
						if (PlayerPrefs.GetInt ("Frist_MeleeBomber") == 0) {
							PlayerPrefs.SetInt ("Frist_MeleeBomber", 1);
							Time.timeScale = 0;
							GameServer._instance.globalPause = true;
							iGUICode_scene.instance.window3_2.enabled = true;
						}
					}
				} 
			}
			if (this._enemyType == EnemyType.ChilliMan) {
				if (System.Math.Abs (transform.position.x - playerTransform.transform.position.x) <= 10f) {
					if (playerTransform.transform.position.y <= -4) {
						if (PlayerPrefs.GetInt ("Frist_ChilliMan") == 0) {
							PlayerPrefs.SetInt ("Frist_ChilliMan", 1);
							Time.timeScale = 0;
							GameServer._instance.globalPause = true;
							iGUICode_scene.instance.window3_3.enabled = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs in every mode. Two checks are distance-triggered and one is a guided pause for the
	/// Warrior.
	/// </summary>
	private void Update() {

		// While a Warrior is within 5 units, image5 is enabled every frame. Nothing here disables
		// it again.
		if (this._enemyType == EnemyType.Warrior) {
			if (System.Math.Abs (transform.position.x - playerTransform.transform.position.x) <= 5f) {
				if (System.Math.Abs (playerTransform.transform.position.x - transform.position.x) <= 5) {
					iGUICode_scene.instance.image5.enabled = true;
				}
			} 
		}

		// The first RocketMan within 10 units freezes time and opens window3. The flag is stored,
		// so this happens once.
		if (this._enemyType == EnemyType.RocketMan) {
			if (System.Math.Abs (transform.position.x - playerTransform.transform.position.x) <= 10f) {
				if (System.Math.Abs (playerTransform.transform.position.x - transform.position.x) <= 10) {
					if (PlayerPrefs.GetInt ("Frist_RocketMan") == 0) {
						PlayerPrefs.SetInt ("Frist_RocketMan", 1);
						Time.timeScale = 0;
						GameServer._instance.globalPause = true;
						iGUICode_scene.instance.window3.enabled = true;
					}
				}
			} 
		}

		// Warrior pause needs all of: the flag FristWarrior is 0, StartsUseCount is 1, image11 has
		// been clicked, the enemy is within 5 units and the ninja is falling.
		if (PlayerPrefs.GetInt ("FristWarrior") == 0) {
			if (PlayerPrefs.GetInt ("StartsUseCount") == 1) {
				if (iGUICode_scene.isimage11_Click) {
					if (this._enemyType == EnemyType.Warrior) {
						if (System.Math.Abs (transform.position.x - playerTransform.transform.position.x) <= 5f) {
							if (System.Math.Abs (playerTransform.transform.position.x - transform.position.x) <= 5) {
								if (iGUICode_scene.isimage11_Click && _ninja._initialAnimState == InitialCharacterAnimationStates.FallingDown) {
									Time.timeScale = 0;
									GameServer._instance.globalPause = true;
									print ("-------------------------------------暂停   Warrior");
									iGUICode_scene.instance.window2.enabled = true;
									// Clearing the click flag makes the pause fire once per click,
									// not on every frame the conditions hold.
									iGUICode_scene.isimage11_Click = false;
									iGUICode_scene.instance.ShowImageView (1);
									iGUICode_scene.mAbilityType = AbilityType.W;
									iGUICode_scene.instance.window2.enabled = true; 
									iGUICode_scene.isimage11_Click = false;
									print ("--------------------NO-----------------暂停   Warrior");
								}
							} 
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Restart path taken after iGUICode_scene.isOver. After 0.3 s it rolls a new default speed,
	/// restarts the speed loop and queues a respawn with a random delay.
	/// </summary>
	private IEnumerator UpdateEnemyDefaultHorizontalSpeed()
	{
		yield return new WaitForSeconds(0.3f);
		CalculateEnemyDefaultHorizontalSpeed();
		StartCoroutine(UpdateEnemySpeed());
		// Next(0, 4) gives 0 to 3, times NextDouble in [0, 1), so the delay falls in [0, 3)
		// seconds and is 0 whenever Next returns 0.
		StartCoroutine(RespawnEnemy((float)(_server.random.NextDouble() * _server.random.Next(0, 4))));
		phyComp.ApplyForce(_enemyDefaultHorizontalSpeed, 0f);
	}

	/// <summary>
	/// Physics-rate control. It applies only outside mode 2 and, for kills and recycling, only
	/// while the ninja is falling and moving faster than 9.
	/// </summary>
	private void FixedUpdate()
	{
		if (PlayerPrefs.GetInt ("galrafen_model") == 2) {
			return;
		}
		if (_ninja._initialAnimState == InitialCharacterAnimationStates.FallingDown)
		{
			if (_ninja._playerPhysicsComp.body.LinearVelocity.X > 9f)
			{
				// Blast wave kills only enemies the camera currently renders. The death animation
				// plays before enemyDestroy starts the pull.
				if (base.renderer.isVisible && _ninja.blastWaveOn && !_wasDestroy)
				{
					animComp.LoadNewAnimation(EnemyAnimationManager.Instance.All, 3, 4, 12, 0.045f);
					base.transform.localScale = new Vector3(5f, 5f, 1f);
					animComp.PlayOnce(0);
					_ninja.CalculateScore(_enemyType);
					enemyDestroy();
				}
				// Zone damage kills enemies below y 0 whose horizontal distance to the ninja is
				// under zoneDamageOn. A value of 0 or less turns it off.
				if (_ninja.zoneDamageOn > 0f && _gameObjectTransform.position.y < 0f && Math.Abs(_ninja._playerPhysicsComp.transform.position.x - phyComp.transform.position.x) < _ninja.zoneDamageOn && !_wasDestroy)
				{
					animComp.LoadNewAnimation(EnemyAnimationManager.Instance.All, 3, 4, 12, 0.045f);
					base.transform.localScale = new Vector3(5f, 5f, 1f);
					animComp.PlayOnce(0);
					_ninja.CalculateScore(_enemyType);
					enemyDestroy();
					// A killed BouncingMan or ChilliMan is stored on the ninja as loadActiveEnemy,
					// unless the ninja's active ability is already Chilli or Meteor.
					if ((_enemyType == EnemyType.BouncingMan || _enemyType == EnemyType.ChilliMan) && _ninja._activeAbility != AbilityType.Chilli && _ninja._activeAbility != AbilityType.Meteor)
					{
						_ninja.loadActiveEnemy = _enemyType;
					}
				}
				// Leaving the zone, even while dying, recycles the enemy. The new type is drawn
				// now, and RespawnEnemy reads it after its delay.
				if (_gameObjectTransform.position.x < CalculateEnemyLeftLimitMovementZone() || _gameObjectTransform.position.x > CalculateEnemyRightLimitMovementZone())
				{
					if (!_needToRespawn)
					{
						_enemyType = _server.GetRandomEnemyForLevel();
						_needToRespawn = true;
						StartCoroutine(RespawnEnemy((float)(_server.random.NextDouble() * _server.random.Next(0, 4))));
						phyComp.ApplyForce(_enemyDefaultHorizontalSpeed, 0f);
					}
				}
			}
			else
			{
				// While the player is slower than 9, the default force is applied on every physics
				// step.
				phyComp.ApplyForce(_enemyDefaultHorizontalSpeed, 0f);
			}
		}
		// isOver is consumed here by resetting it, so only one enemy restarts per time it is set.
		if (iGUICode_scene.isOver)
		{
			iGUICode_scene.isOver = false;
			StartCoroutine(UpdateEnemyDefaultHorizontalSpeed());
			phyComp.ApplyForce(_enemyDefaultHorizontalSpeed, 0f);
		}
	}

	/// <summary>
	/// Rebuilds the enemy after the delay: derives the generic type from the current type, loads
	/// its animation and scale, chooses a height, then places it ahead of the camera and turns
	/// physics back on.
	/// </summary>
	private IEnumerator RespawnEnemy(float delayInSeconds)
	{
		yield return new WaitForSeconds(delayInSeconds);
		float respawnHeight = 0f;
		_wasDestroy = false;
		_genericType = FindEnemyGenericType(_enemyType);
		switch (_enemyType)
		{
		case EnemyType.NormalMelee:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.NormalMelee), 2, 6, 12, 0.045f);
			respawnHeight = _server.meleeHeight - 0.35f;
			_gameObjectTransform.localScale = new Vector3(4.5f, 4.5f, 1f);
			break;
		case EnemyType.BaloonFlyer:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.BaloonFlyer), 2, 6, 12, 0.045f);
			// Ranged types get a random integer height from rangedMinHeight up to, but not
			// including, rangedMaxHeight. Melee types sit at fixed offsets from meleeHeight.
			respawnHeight = _server.random.Next(_server.rangedMinHeight, _server.rangedMaxHeight);
			_gameObjectTransform.localScale = new Vector3(6.3f, 6.3f, 1f);
			break;
		case EnemyType.Warrior:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.Warrior), 3, 4, 12, 0.045f);
			respawnHeight = _server.meleeHeight + 0.5f;
			_gameObjectTransform.localScale = new Vector3(6.3f, 6.8f, 1f);
			break;
		case EnemyType.MeleeBomber:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.MeleeBomber), 3, 4, 12, 0.045f);
			respawnHeight = _server.meleeHeight + 1f;
			_gameObjectTransform.localScale = new Vector3(6.6f, 6.6f, 1f);
			break;
		case EnemyType.FlyingBomber:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.FlyingBomber), 2, 6, 12, 0.045f);
			respawnHeight = _server.random.Next(_server.rangedMinHeight, _server.rangedMaxHeight);
			_gameObjectTransform.localScale = new Vector3(5.5f, 5.5f, 1f);
			break;
		case EnemyType.UmbrellaMan:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.UmbrellaMan), 3, 4, 12, 0.045f);
			respawnHeight = _server.random.Next(_server.rangedMinHeight, _server.rangedMaxHeight);
			_gameObjectTransform.localScale = new Vector3(7.7f, 7.7f, 1f);
			break;
		case EnemyType.FatMelee:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.FatMelee), 2, 6, 12, 0.045f);
			respawnHeight = _server.meleeHeight + 0.3f;
			_gameObjectTransform.localScale = new Vector3(4.8f, 4.8f, 1f);
			break;
		case EnemyType.FatFlyer:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.FatFlyer), 2, 6, 12, 0.045f);
			respawnHeight = _server.random.Next(_server.rangedMinHeight, _server.rangedMaxHeight);
			_gameObjectTransform.localScale = new Vector3(5.5f, 5.5f, 1f);
			break;
		case EnemyType.RocketMan:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.RocketMan), 3, 4, 12, 0.045f);
			respawnHeight = _server.random.Next(_server.rangedMinHeight, _server.rangedMaxHeight);
			_gameObjectTransform.localScale = new Vector3(6.6f, 6.6f, 1f);
			break;
		case EnemyType.FanMan:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.FanMan), 3, 4, 12, 0.045f);
			respawnHeight = _server.random.Next(_server.rangedMinHeight, _server.rangedMaxHeight);
			_gameObjectTransform.localScale = new Vector3(7f, 7f, 1f);
			break;
		case EnemyType.BouncingMan:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.BouncingMan), 2, 5, 10, 0.045f);
			respawnHeight = _server.meleeHeight + 0.8f;
			_gameObjectTransform.localScale = new Vector3(7.7f, 7.7f, 1f);
			break;
		case EnemyType.UnnamedMan:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.UnnamedMan), 3, 4, 12, 0.045f);
			respawnHeight = _server.meleeHeight + 1.2f;
			_gameObjectTransform.localScale = new Vector3(7.7f, 7.7f, 1f);
			break;
		case EnemyType.ChilliMan:
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.ChilliMan), 2, 6, 12, 0.045f);
			respawnHeight = _server.meleeHeight + 0.6f;
			_gameObjectTransform.localScale = new Vector3(5.5f, 5.5f, 1f);
			break;
		// Any type without a case is turned into NormalMelee, so later checks see a known type.
		default:
			_enemyType = EnemyType.NormalMelee;
			_genericType = GenericEnemyType.Melee;
			animComp.LoadNewAnimation(_enemyAnimationManager.GetEnemyAnimation(EnemyType.NormalMelee), 2, 6, 12, 0.045f);
			respawnHeight = _server.meleeHeight + 0.1f;
			_gameObjectTransform.localScale = new Vector3(5.3f, 5.3f, 1f);
			break;
		}
		// X comes from CalculateNextGenerationPosition plus 100 times the last frame time as a
		// small extra lead.
		_gameObjectTransform.position = new Vector3(CalculateNextGenerationPosition() + 100f * Time.deltaTime, respawnHeight, _gameObjectTransform.position.z);
		phyComp.ReEnable();
		animComp.Play(0);
		// Both flags are cleared only after physics and animation are restored, so FixedUpdate
		// cannot start a new kill or respawn on a half-built enemy.
		_wasDestroy = false;
		_needToRespawn = false;
	}

	/// <summary>
	/// Waits one frame at a time until the ninja starts falling, then gives an initial push: a
	/// share of player speed if it is above 15, otherwise the default speed.
	/// </summary>
	private IEnumerator UpdateEnemySpeed()
	{
		while (_ninja._initialAnimState != InitialCharacterAnimationStates.FallingDown)
		{
			yield return new WaitForEndOfFrame();
		}
		if (_ninja._playerPhysicsComp.body.LinearVelocity.X > 15f)
		{
			phyComp.ApplyForce(CalculateEnemyHorizontalSpeed(), 0f);
		}
		else
		{
			phyComp.ApplyForce(_enemyDefaultHorizontalSpeed, 0f);
		}
		// Every 0.15 s while the player is faster than 9, a new target is rolled only when player
		// speed has changed, and force moves toward it in steps of 1. Current 9.5 and target 12
		// apply 10.5.
		while (_ninja._playerPhysicsComp.body.LinearVelocity.X > 9f)
		{
			if (_currentPlayerSpeed != _ninja._playerPhysicsComp.body.LinearVelocity.X)
			{
				_currentPlayerSpeed = _ninja._playerPhysicsComp.body.LinearVelocity.X;
				_neededEnemySpeed = CalculateEnemyHorizontalSpeed();
			}
			_currentEnemySpeed = phyComp._body.LinearVelocity.X;
			if (_currentEnemySpeed != _neededEnemySpeed)
			{
				if (_neededEnemySpeed > _currentEnemySpeed)
				{
					_currentEnemySpeed += 1f;
				}
				else
				{
					_currentEnemySpeed -= 1f;
				}
				phyComp.ApplyForce(_currentEnemySpeed, 0f);
			}
			yield return new WaitForSeconds(0.15f);
		}
		// Once the player drops to 9 or less, the enemy falls back to its default speed and the
		// loop ends. FixedUpdate's else branch keeps pushing from then on.
		phyComp.ApplyForce(_enemyDefaultHorizontalSpeed, 0f);
	}

	/// <summary>
	/// Spawn x is the camera offset plus a random extra. With a width of 20 and NextDouble 0.5,
	/// melee draws Next(0, 10), so 0 to 9. A product that truncates to 0 gives Next(0, 0), which
	/// returns 0.
	/// </summary>
	private float CalculateNextGenerationPosition()
	{
		float nextPosition = 0f;
		if (FindEnemyGenericType(_enemyType) == GenericEnemyType.Melee)
		{
			nextPosition = CalculateEnemyDefaultOffsetGenerationPosition() + _server.random.Next(0, (int)(_enemyGroundAdditiveGenerationPosition * _server.random.NextDouble()));
		}
		else
		{
			nextPosition = CalculateEnemyDefaultOffsetGenerationPosition() + _server.random.Next(0, (int)(_enemyAirAdditiveGenerationPosition * _server.random.NextDouble()));
		}
		return nextPosition;
	}

	/// <summary>
	/// Static mapping from a specific type to melee or ranged. Any value without a case, including
	/// new enum members, is treated as Melee.
	/// </summary>
	public static GenericEnemyType FindEnemyGenericType(EnemyType _targetType)
	{
		switch (_targetType)
		{
		case EnemyType.NormalMelee:
		case EnemyType.Warrior:
		case EnemyType.MeleeBomber:
		case EnemyType.FatMelee:
		case EnemyType.BouncingMan:
		case EnemyType.UnnamedMan:
		case EnemyType.ChilliMan:
			return GenericEnemyType.Melee;
		case EnemyType.BaloonFlyer:
		case EnemyType.FlyingBomber:
		case EnemyType.UmbrellaMan:
		case EnemyType.FatFlyer:
		case EnemyType.RocketMan:
		case EnemyType.FanMan:
			return GenericEnemyType.Ranged;
		default:
			return GenericEnemyType.Melee;
		}
	}
}
