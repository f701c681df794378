/*
 * Shared enums and two small interfaces for the game: ability, enemy and hero kinds, animation and
 * movement states, purchase tiers, ad view sizes, timer modes, price results and leaderboard query
 * options. System.ComponentModel is imported only for the Description attributes on the ad sizes.
 */
using System.ComponentModel;
public enum AbilityType
    {
        Rocket,
        Fan,
        BouncingBall,
        Chilli,
        Meteroid,
        Umbrella,
        StormStrike,
        Meteor,
        JetPack,
        GameOver,
        DoorBreaker,
        DoorFallen,
        None,
        W
    }


public enum Direction
    {
        /// <summary>
        /// Casting to int gives -1 or 1, so a direction can act as a sign; for example
        /// (int)Direction.Left * 5 gives -5.
        /// </summary>
        Left=-1,
        Right=1
    }

public enum EnemyType
    {
        NoEnemy,
        NormalMelee,
        BaloonFlyer,
        Warrior,
        MeleeBomber,
        FlyingBomber,
        UmbrellaMan,
        FatMelee,
        FatFlyer,
        RocketMan,
        FanMan,
        BouncingMan,
        UnnamedMan,
        ChilliMan,
        /// <summary>
        /// Set to 13, the number of members from NormalMelee to ChilliMan, leaving out NoEnemy;
        /// ChilliMan also has the value 13, so the two compare equal.
        /// </summary>
        EnemyCount = 13
    }

public enum FCollisionTypes
    {
        Self,
        CollidedObject,
        Both,
    }

public enum GameState
    {
        WalkIn,
        PowerAnim,
        Shot
    }


public enum GenericEnemyType
    {
        Melee,
        Ranged
    }

public enum HeroType
    {
        Ninja,
        Gentlman,
        Santa,
        Robot
    }

/// <summary>
/// Implementers report two levels of loading: important parts loaded, and fully loaded.
/// </summary>
public interface IManager
    {
    bool IsImportantLoaded();
    bool IsLoaded();
    }

public enum InitialCharacterAnimationStates
    {
        WalkIn,
        Loop,
        Start,
        FlyingStart,
        FlyingUP,
        FallingDown
    }

public enum IsometricMovement
    {
        Left,
        Right,
        Front,
        Back,
        LeftFront,
        RightFront,
        LeftBack,
        RightBack,
    }

enum LANGUAGES : int
	{
		/// <summary>
		/// Numbering starts at 1, so default(LANGUAGES), which is 0, matches no member.
		/// </summary>
		EN = 1,
		DE = 2,
		ES = 3,
		FR = 4,
		IT = 5,
		JA = 6,
		KO = 7,
		NL = 8,
		PT = 9,
		RU = 10,
		ZH = 11
	}



public enum NetworkManagerConnectionType
    {
        IPBased,
        MasterServerBased,
        MatchMaker,
        SmartFox
    }

public enum NotificationOnSlideOver { none, all, OnlyCurrentPage }



public enum PurchasedType
    {
        NoPurchase,
        Purchase10Coins,
        Purchase40Coins,
        Purchase150Coins,
        Purchase440Coins,
        Purchase5000Rice,
        Purchase20000Rice,
        Purchase75000Rice,
        Purchase220000Rice
    }

public enum SliderType
    {
        HorizontalSlider,
        VeriticalSlider
    }

public enum TapjoyDisplayAdSize
	{
		/// <summary>
		/// The Description text holds the pixel size as a string, which can be read back through
		/// reflection.
		/// </summary>
		[Description("320x50")]
		SIZE_320X50,
		[Description("640x100")]
		SIZE_640X100,
		[Description("768x90")]
		SIZE_768X90,
	}

public enum TapjoyViewType
	{
		OFFERWALL,
		FULL_SCREEN_AD,
		DAILY_REWARD_AD,
		VIDEO_AD
	}

public enum TimerState { Paused, Active, Ended }

public enum TimerType { CountDown, CountUp }

public enum TransitionType
	{
		Y_Axis,
		X_Axis,
		Alpha
	}

public interface ITapjoyEvent
	{
		/// <summary>
		/// The success callback also reports whether content is available; the failure callback
		/// carries an error string instead.
		/// </summary>
		void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);

		void SendEventFailed(TapjoyEvent tapjoyEvent, string error);
	}

public enum returnPriceType
{
    /// <summary>
    /// Values run from 0 to 10 with no gaps, so any int in that range casts to a named member.
    /// </summary>
    priceError = 0,
	priceErrorMaxed = 1,
	priceNormal = 2,
	priceMaxed = 3,
	price01 = 4,
	price02 = 5,
	price03 = 6,
	price04 = 7,
	price05 = 8,
	price06 = 9,
	price07 = 10
}
namespace Gpg
{
	public enum LeaderboardCollection
	{
		/// <summary>
		/// Explicit values keep each member's number fixed if members are reordered.
		/// </summary>
		Public = 0,
		Social = 1,
	}
	public enum LeaderboardScoreOrder
	{
		SmallerIsBetter = 0,
		LargerIsBetter = 1,
	}
	public enum LeaderboardSeed
	{
		Top = 0,
		PlayerCentered = 1,
	}
	public enum LeaderboardSpan
	{
		Daily = 0,
		Weekly = 1,
		AllTime = 2,
	}
}
