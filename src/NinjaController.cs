using UnityEngine;
using FarseerPhysics.Dynamics.Contacts;

/// <summary>
/// The thrown ninja: the walk-in and the power bar before the shot, the flight with its HUD, the
/// enemy hits, the abilities (jetpack, storm strike, comet and the ability enemies' rides), the
/// bought upgrades and the end of a run or of the stage.
/// </summary>
public class NinjaController : MonoBehaviour
{
	// Speeds are in world units per second.
	private const float WalkInTime = 1f;
	private const float EnemyBounceSpeed = 18f;
	private const float EnemyBounceBoost = 4f;
	private const float JetPackSpeed = 30f;
	private const float JetPackTime = 3f;
	private const float StormSpeed = 40f;
	private const float StormTime = 2f;
	private const float CometSpeed = -22f;
	private const float CometZone = 10f;
	private const float StopSpeed = 1f;
	private const float StopTime = 0.5f;
	private const float MaxFanSpeed = 60f;
	// The ability enemies' rides, each for EnemyAbilityTime.
	private const float EnemyAbilityTime = 3f;
	private const float RocketSpeed = 45f;
	private const float RocketClimb = 12f;
	private const float FanLift = 6f;
	private const float UmbrellaSink = -2f;
	private const float BouncingBallJump = 35f;
	private const float ChilliSpeed = 55f;
	// The bought upgrades, per level bought.
	private const float SpringenessStep = 0.05f;
	private const float FighterStep = 2f;
	private const float StrengthStep = 0.05f;
	private const float SpeedStep = 0.1f;
	private const float ThundererZone = 15f;

	// The ability enemies and the ability each gives when hit.
	private static readonly EnemyType[] Riders = { EnemyType.UmbrellaMan, EnemyType.RocketMan, EnemyType.FanMan, EnemyType.BouncingMan, EnemyType.ChilliMan };
	private static readonly AbilityType[] Rides = { AbilityType.Umbrella, AbilityType.Rocket, AbilityType.Fan, AbilityType.BouncingBall, AbilityType.Chilli };

	public FSphere _playerPhysicsComp;
	public AnimationComponent _playerAnimComp;
	public GameObject _player;
	public InitialCharacterAnimationStates _initialAnimState;
	public AbilityType _activeAbility = AbilityType.None;
	public EnemyType loadActiveEnemy;
	public Microsoft.Xna.Framework.Vector2 originalGravity;

	public bool blastWaveOn;
	public float zoneDamageOn;
	public float CurrentSpeed;
	public float roundTime;
	public int gameScore;
	public bool disableEnemies;
	public bool isOnAbility;
	public bool levelFinished;
	public bool showtetorial;
	public int StormStrikeCount;
	public int StormStrikeCountInGame;

	private iGUICode_scene _gui;
	private CamFollow _camera;
	private float _stateTime;
	private float _abilityTime;
	private float _stoppedTime;
	private float _bestSpeed;
	private int _springenessCount;
	private int _fighterCount;
	private int _strengthCount;
	private int _speedCount;
	private int _thundererCount;
	private int _chifieldCount;

	void Awake ()
	{
		_playerPhysicsComp = GetComponent<FSphere>();
		_playerAnimComp = GetComponent<AnimationComponent>();
		_player = GameObject.FindGameObjectWithTag("Player");
	}

	void Start ()
	{
		_gui = iGUICode_scene.getInstance();
		_camera = Camera.main.GetComponent<CamFollow>();
		originalGravity = FWorld._instance._world.Gravity;
		EventManager._instance._collision += OnHit;

		_initialAnimState = InitialCharacterAnimationStates.WalkIn;
		SetAnimation(PlayerAnimationManager.Instance.StartBendPose);
		_gui.hidePowerBar();

		// A full set of storm charges is the bought count plus one, as the refill button gives.
		StormStrikeCount = PlayerPrefs.GetInt("BonusThunderAttackCount") + 1;
		StormStrikeCountInGame = StormStrikeCount;
		_gui.setStormView(StormStrikeCount);
		_gui.updateStormView(StormStrikeCount);
		_gui.setJeckPackView(PlayerPrefs.GetInt("BonusStormBlastCount"));
		_gui.setJeckPackAbility(PlayerPrefs.GetInt("BonusStormBlastCount"));
		_gui.setScoreLabel(gameScore);

		// The bought upgrades, read as GameServer reads the other bonuses.
		_springenessCount = PlayerPrefs.GetInt("BonusSpringenessCount");
		_fighterCount = PlayerPrefs.GetInt("BonusFighterCount");
		_strengthCount = PlayerPrefs.GetInt("BonusStrengthCount");
		_speedCount = PlayerPrefs.GetInt("BonusSpeedCount");
		_thundererCount = PlayerPrefs.GetInt("BonusThundererCount");
		_chifieldCount = PlayerPrefs.GetInt("BonusChifieldCount");
	}

	void OnDestroy ()
	{
		if (EventManager._instance != null) {
			EventManager._instance._collision -= OnHit;
		}
	}

	void Update ()
	{
		_stateTime += Time.deltaTime;
		switch (_initialAnimState) {
		case InitialCharacterAnimationStates.WalkIn:
			if (_stateTime >= WalkInTime) {
				StartPowerBar();
			}
			return;
		case InitialCharacterAnimationStates.Loop:
			// The tap tip plays until the shot.
			_gui.setTipsImage(3);
			return;
		}
		if (levelFinished) {
			return;
		}

		Microsoft.Xna.Framework.Vector2 velocity = _playerPhysicsComp.body.LinearVelocity;
		roundTime += Time.deltaTime;
		CurrentSpeed = velocity.X;
		if (_initialAnimState == InitialCharacterAnimationStates.FlyingUP && velocity.Y < 0) {
			_initialAnimState = InitialCharacterAnimationStates.FallingDown;
			SetAnimation(PlayerAnimationManager.Instance.PlayerRandomAnimation);
		}

		_gui.setScoreLabel(gameScore);
		float speedShare = Mathf.Abs(CurrentSpeed) / MaxFanSpeed * 99;
		if (speedShare > _bestSpeed) {
			_bestSpeed = speedShare;
		}
		_gui.setFanRedImage(speedShare);
		// The white fan marks the best speed of the run on its frames 16 to 33.
		_gui.setFanWhiteImage(Mathf.Min(101f, Mathf.Max(48f, _bestSpeed)));

		// An ability enemy's ride starts once no other ability runs.
		if (loadActiveEnemy != EnemyType.NoEnemy && _activeAbility == AbilityType.None) {
			StartEnemyAbility(loadActiveEnemy);
			loadActiveEnemy = EnemyType.NoEnemy;
		}
		UpdateAbility(velocity);
		CheckComet(velocity);
		CheckRunEnd(velocity);
	}

	#region launch
	private void StartPowerBar ()
	{
		_initialAnimState = InitialCharacterAnimationStates.Loop;
		_stateTime = 0;
		SetAnimation(PlayerAnimationManager.Instance.StartLoop);
		GameServer._instance._state = GameState.PowerAnim;
		_gui.showPowerBar();
		_gui.TipsImage.enabled = true;
		_gui.showStartLabel();
		// The start tutorial belongs to the first game: closing any tutorial moves this key on.
		if (PlayerPrefs.GetInt("frist_resurrection") == 0 && FirstTime("start")) {
			_gui.showTetorialStartContainer();
		}
	}

	/// <summary>
	/// Launches the ninja at angle degrees with speed, and counts the throw.
	/// </summary>
	public void Shoot (float angle, float speed)
	{
		_initialAnimState = InitialCharacterAnimationStates.FlyingUP;
		_stateTime = 0;
		SetAnimation(PlayerAnimationManager.Instance.AnimationUp);
		// Springeness bounces higher off the ground; Speed loses less speed in the air.
		_playerPhysicsComp.SetBounciness(_playerPhysicsComp._resituation + SpringenessStep * _springenessCount);
		_playerPhysicsComp.body.LinearDamping = _playerPhysicsComp._linearDamping * (1 - SpeedStep * _speedCount);
		Throw(angle, speed);
		StatisticManager.Instance.StartsUseCount++;
		GameServer._instance.isShot = true;

		_camera.xFollow = 1;
		_camera.yFollow = true;
		_camera.strtCamZoom = true;
		_gui.hidePowerBar();
		_gui.TipsImage.enabled = false;
		if (GameServer._instance.ShowMaster) {
			_gui.TipsMasterImage.image = GUITextureManager.Instance.TipsMasterTexture;
			_gui.TipsMasterImage.enabled = true;
		}
	}
	#endregion

	#region enemies
	private void OnHit (GameObject self, GameObject other, Contact contact)
	{
		if (self != gameObject || levelFinished || disableEnemies || !GameServer._instance.isShot) {
			return;
		}
		Microsoft.Xna.Framework.Vector2 velocity = _playerPhysicsComp.body.LinearVelocity;
		if (other.tag == "platform" && _chifieldCount > 0) {
			// The blast sphere takes the first landing: the ninja bounces back up at its speed.
			_chifieldCount = 0;
			_playerPhysicsComp.ApplyForce(velocity.X, Mathf.Abs(velocity.Y));
			return;
		}
		enemy hit = other.GetComponent<enemy>();
		if (hit == null || hit._wasDestroy) {
			return;
		}
		// The ninja bounces on off the enemy, a little faster than before; more with Fighter.
		_playerPhysicsComp.ApplyForce(Mathf.Max(velocity.X, 10) + EnemyBounceBoost + FighterStep * _fighterCount, EnemyBounceSpeed);
		if (System.Array.IndexOf(Riders, hit._enemyType) >= 0) {
			loadActiveEnemy = hit._enemyType;
		}
		Kill(hit);
		EffectsManager.Instance.SoundsSource[0].Play(EffectsManager.Instance.AudioClips.EnemyDieAudio, false);
		EffectsManager.Instance.Vibrate();
	}

	private void Kill (enemy hit)
	{
		hit.animComp.LoadNewAnimation(EnemyAnimationManager.Instance.All, 3, 4, 12, 0.045f);
		hit.animComp.PlayOnce(0);
		CalculateScore(hit._enemyType);
		hit.enemyDestroy();
	}

	/// <summary>
	/// Adds the enemy's rice to the round, counts the kill and shows its tutorial the first time.
	/// </summary>
	public void CalculateScore (EnemyType type)
	{
		StatisticManager statistics = StatisticManager.Instance;
		switch (type) {
		case EnemyType.MeleeBomber:
		case EnemyType.FlyingBomber:
			gameScore += 25;
			statistics.BomberDestroyCount++;
			ShowTutorialOnce("bomber");
			break;
		case EnemyType.Warrior:
			gameScore += 20;
			statistics.SamuraiDestroyCount++;
			ShowTutorialOnce("samurai");
			break;
		case EnemyType.FatMelee:
		case EnemyType.FatFlyer:
			gameScore += 20;
			statistics.FatDestroyCount++;
			ShowTutorialOnce("fat");
			break;
		case EnemyType.BaloonFlyer:
			gameScore += 15;
			statistics.LanternDestroyCount++;
			ShowTutorialOnce("lantern");
			break;
		case EnemyType.FanMan:
			gameScore += 30;
			statistics.HelicopterDestroyCount++;
			break;
		case EnemyType.BouncingMan:
			gameScore += 30;
			statistics.JumperDestroyCount++;
			break;
		case EnemyType.RocketMan:
			gameScore += 30;
			statistics.RocketDestroyCount++;
			break;
		case EnemyType.ChilliMan:
			gameScore += 30;
			statistics.ChilliDestroyCount++;
			break;
		case EnemyType.UmbrellaMan:
			gameScore += 15;
			statistics.UmbrellaDestroyCount++;
			break;
		default:
			gameScore += 10;
			break;
		}
		_gui.setScoreLabel(gameScore);
	}
	#endregion

	#region abilities
	/// <summary>
	/// The jetpack on a stored free charge.
	/// </summary>
	public void setAbilityTypeJetPack ()
	{
		if (_activeAbility != AbilityType.None || !InFlight()) {
			return;
		}
		PlayerPrefs.SetInt("BonusStormBlastCount", PlayerPrefs.GetInt("BonusStormBlastCount") - 1);
		_gui.dissableJeckPackView();
		setAbilityTypeJetPack2();
	}

	/// <summary>
	/// The jetpack, already paid for; paid before the launch, it is kept as a free charge.
	/// </summary>
	public void setAbilityTypeJetPack2 ()
	{
		if (!InFlight()) {
			PlayerPrefs.SetInt("BonusStormBlastCount", PlayerPrefs.GetInt("BonusStormBlastCount") + 1);
			_gui.setJeckPackAbility(1);
			return;
		}
		StatisticManager.Instance.JetPackUseCount++;
		startJetPack2();
		ShowTutorialOnce("jetpack");
	}

	/// <summary>
	/// A jetpack burst: the ninja flies level for a while, free of gravity.
	/// </summary>
	public void startJetPack2 ()
	{
		if (!InFlight()) {
			return;
		}
		StartAbility(AbilityType.JetPack, PlayerAnimationManager.Instance.Jetpack);
		_playerPhysicsComp.ChangeGravity(true);
		_playerPhysicsComp.ApplyForce(Mathf.Max(_playerPhysicsComp.body.LinearVelocity.X, JetPackSpeed), 0);
		EffectsManager.Instance.SoundsSource[1].Play(EffectsManager.Instance.AudioClips.NinjaHelicopterAudio, true);
	}

	/// <summary>
	/// The storm strike on one of the run's charges.
	/// </summary>
	public void setAbilityTypeStorm ()
	{
		if (_activeAbility != AbilityType.None || !InFlight() || StormStrikeCount <= 0) {
			return;
		}
		StormStrikeCount--;
		_gui.updateStormView(StormStrikeCount);
		StatisticManager.Instance.StormUseCount++;
		setAbilityTypeStorm2();
		ShowTutorialOnce("storm");
	}

	/// <summary>
	/// The storm strike without a charge: it throws the ninja on again, and its blast wave kills
	/// the enemies in view.
	/// </summary>
	public void setAbilityTypeStorm2 ()
	{
		levelFinished = false;
		disableEnemies = false;
		_stoppedTime = 0;
		if (_initialAnimState == InitialCharacterAnimationStates.FallingDown) {
			_initialAnimState = InitialCharacterAnimationStates.FlyingUP;
		}
		StartAbility(AbilityType.StormStrike, PlayerAnimationManager.Instance.Stormstrike);
		blastWaveOn = true;
		Throw(GameServer._instance.shootAngle, StormSpeed);
		if (_thundererCount > 0) {
			// Thunderer: the strike hits every enemy around the ninja at once.
			foreach (GameObject go in _gui.games) {
				enemy near = go.GetComponent<enemy>();
				if (go.activeInHierarchy && !near._wasDestroy && Mathf.Abs(go.transform.position.x - transform.position.x) < ThundererZone) {
					Kill(near);
				}
			}
		}
		EffectsManager.Instance.SoundsSource[1].Play(EffectsManager.Instance.AudioClips.NinjaStormBlastAudio, false);
	}

	/// <summary>
	/// A ride on a hit ability enemy, with that kind's rider animation; the first time an ability
	/// comes up, window2 tells of it, as for the Warrior.
	/// </summary>
	private void StartEnemyAbility (EnemyType type)
	{
		PlayerAnimationManager animations = PlayerAnimationManager.Instance;
		Texture2D[] riders = { animations.Kolobok06, animations.Kolobok09, animations.Kolobok10, animations.Kolobok11, animations.Kolobok13 };
		int ride = System.Array.IndexOf(Riders, type);
		StartAbility(Rides[ride], riders[ride]);
		print("ability " + _activeAbility);
		EffectsManager.Instance.SoundsSource[1].Play(EffectsManager.Instance.AudioClips.NinjaBonusAudio, false);
		if (_activeAbility == AbilityType.BouncingBall) {
			_playerPhysicsComp.ApplyForce(_playerPhysicsComp.body.LinearVelocity.X, BouncingBallJump);
		}
		if (PlayerPrefs.GetInt("Frist" + _activeAbility) == 0) {
			iGUICode_scene.mAbilityType = _activeAbility;
			Time.timeScale = 0;
			GameServer._instance.globalPause = true;
			_gui.window2.enabled = true;
		}
	}

	/// <summary>
	/// Abilities act on the ninja in flight: after the shot, until the run or the stage ends.
	/// </summary>
	private bool InFlight ()
	{
		return GameServer._instance.isShot && !levelFinished;
	}

	private void Throw (float angle, float speed)
	{
		// Strength: every throw, the launch and the storm's, is stronger.
		speed *= 1 + StrengthStep * _strengthCount;
		_playerPhysicsComp.ApplyForce(Mathf.Cos(angle * Mathf.Deg2Rad) * speed, Mathf.Sin(angle * Mathf.Deg2Rad) * speed);
	}

	private void StartAbility (AbilityType ability, Texture2D animation)
	{
		_activeAbility = ability;
		isOnAbility = true;
		_abilityTime = 0;
		SetAnimation(animation);
	}

	private void UpdateAbility (Microsoft.Xna.Framework.Vector2 velocity)
	{
		if (_activeAbility == AbilityType.None) {
			return;
		}
		_abilityTime += Time.deltaTime;
		switch (_activeAbility) {
		case AbilityType.JetPack:
			_playerPhysicsComp.ApplyForce(Mathf.Max(velocity.X, JetPackSpeed), 0);
			if (_abilityTime >= JetPackTime) {
				_playerPhysicsComp.ChangeGravity(false);
				EffectsManager.Instance.SoundsSource[1].Stop();
				EndAbility();
			}
			break;
		case AbilityType.StormStrike:
			if (_abilityTime >= StormTime) {
				blastWaveOn = false;
				_gui.setStormBackImage(0);
				EndAbility();
			} else {
				// The fill shows the strike's progress over its 21 frames of 15 steps.
				_gui.setStormBackImage((int)(_abilityTime / StormTime * 314));
			}
			break;
		case AbilityType.Meteor:
			// The comet lasts until its dive is spent by a bounce or a landing.
			if (velocity.Y > CometSpeed / 2) {
				zoneDamageOn = 0;
				EndAbility();
			}
			break;
		case AbilityType.Rocket:
			// A fast climb forward.
			_playerPhysicsComp.ApplyForce(Mathf.Max(velocity.X, RocketSpeed), RocketClimb);
			break;
		case AbilityType.Fan:
			// Lift.
			_playerPhysicsComp.ApplyForce(velocity.X, Mathf.Max(velocity.Y, FanLift));
			break;
		case AbilityType.Umbrella:
			// A slow glide down.
			_playerPhysicsComp.ApplyForce(velocity.X, Mathf.Max(velocity.Y, UmbrellaSink));
			break;
		case AbilityType.Chilli:
			// A fast dash forward.
			_playerPhysicsComp.ApplyForce(Mathf.Max(velocity.X, ChilliSpeed), 0);
			break;
		}
		// An enemy's ride (the bouncing ball's is its jump at the start) ends after a while.
		if (System.Array.IndexOf(Rides, _activeAbility) >= 0 && _abilityTime >= EnemyAbilityTime) {
			EndAbility();
		}
	}

	/// <summary>
	/// A fast dive from high up turns the ninja into a comet that kills the enemies near its
	/// landing.
	/// </summary>
	private void CheckComet (Microsoft.Xna.Framework.Vector2 velocity)
	{
		if (_activeAbility != AbilityType.None || velocity.Y > CometSpeed) {
			return;
		}
		StartAbility(AbilityType.Meteor, PlayerAnimationManager.Instance.Comet);
		zoneDamageOn = CometZone;
		StatisticManager.Instance.MeteorUseCount++;
		EffectsManager.Instance.SoundsSource[1].Play(EffectsManager.Instance.AudioClips.NinjaCometAudio, false);
		ShowTutorialOnce("comet");
	}

	private void EndAbility ()
	{
		_activeAbility = AbilityType.None;
		isOnAbility = false;
		SetAnimation(PlayerAnimationManager.Instance.PlayerRandomAnimation);
	}
	#endregion

	#region end of the run
	private void CheckRunEnd (Microsoft.Xna.Framework.Vector2 velocity)
	{
		if (_player.transform.position.x >= GameServer.firstLevelDistance) {
			FinishStage();
			return;
		}
		if (_activeAbility != AbilityType.None || _initialAnimState != InitialCharacterAnimationStates.FallingDown) {
			return;
		}
		if (Mathf.Abs(velocity.X) < StopSpeed && Mathf.Abs(velocity.Y) < StopSpeed) {
			_stoppedTime += Time.deltaTime;
		} else {
			_stoppedTime = 0;
		}
		if (_stoppedTime >= StopTime) {
			// Landed and stopped: the revive offer.
			levelFinished = true;
			disableEnemies = true;
			CurrentSpeed = 0;
			SetAnimation(PlayerAnimationManager.Instance.Crashed);
			_camera.GameOverCamZoom = _camera.transform.position.y;
			_gui.OnApplicationPause2();
		}
	}

	/// <summary>
	/// After a declined revive: banks the round's rice, saves the statistics and shows the game
	/// over screen with the achievements.
	/// </summary>
	public void NinjaControllerShow ()
	{
		PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + gameScore);
		StatisticManager.Instance.saveStatistic();
		_gui.showGameOverScreen();
		_gui.showAchivementsScreen();
	}

	private void FinishStage ()
	{
		levelFinished = true;
		StatisticManager statistics = StatisticManager.Instance;
		statistics.GameCompletedCount++;
		if (statistics.BestTime == 0 || roundTime < statistics.BestTime) {
			statistics.BestTime = roundTime;
		}
		PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + gameScore);
		statistics.saveStatistic();
		_gui.showGameEndScreen();
	}
	#endregion

	/// <summary>
	/// Each tutorial shows once per player: kept in PlayerPrefs, as the game's other first-time
	/// flags.
	/// </summary>
	private bool FirstTime (string what)
	{
		string key = "FristTetorial_" + what;
		if (PlayerPrefs.GetInt(key) == 1) {
			return false;
		}
		PlayerPrefs.SetInt(key, 1);
		return true;
	}

	private void ShowTutorialOnce (string what)
	{
		if (!FirstTime(what)) {
			return;
		}
		showtetorial = true;
		switch (what) {
		case "comet":
			_gui.showTetorialMeteorContainer();
			break;
		case "jetpack":
			_gui.showTetorialJetPackContainer();
			break;
		case "storm":
			_gui.showTetorialStormContainer();
			break;
		case "bomber":
			_gui.showTetorialBomberContainer();
			break;
		case "lantern":
			_gui.showTetorialLanternContainer();
			break;
		case "samurai":
			_gui.showTetorialSamuraiContainer();
			break;
		case "fat":
			_gui.showTetorialFatContainer();
			break;
		}
	}

	private void SetAnimation (Texture2D animation)
	{
		_playerAnimComp.LoadNewAnimation(animation, 4, 4, 16, 0.05f, true);
		_playerAnimComp.Play(0);
	}
}
