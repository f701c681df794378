using UnityEngine;

/// <summary>
/// The thrown ninja: launch, flight, enemy hits, abilities and the end of a run.
/// </summary>
public class NinjaController : MonoBehaviour
{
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

	public void Shoot (float angle, float speed)
	{
	}

	public void CalculateScore (EnemyType type)
	{
	}

	public void NinjaControllerShow ()
	{
	}

	public void setAbilityTypeJetPack ()
	{
	}

	public void setAbilityTypeJetPack2 ()
	{
	}

	public void startJetPack2 ()
	{
	}

	public void setAbilityTypeStorm ()
	{
	}

	public void setAbilityTypeStorm2 ()
	{
	}
}
