/*
 * Plays a flare sprite sequence over an iGUI button by swapping the background of a label laid on
 * top of it. A coroutine shows the sprites at a fixed interval, then blanks the label and waits
 * DelayAnimationPlay before repeating. Update starts or stops the coroutine when
 * IsAnimationEnabled flips, and enabling or disabling the component does the same.
 */
using UnityEngine;
using System.Collections;
using iGUI;

public class FlareAnimation : MonoBehaviour 
{
	public iGUIButton ParentButtonForAnimation;
	public iGUILabel  AnimationLabel;
	public bool IsAnimationEnabled = true;
	public float DelayAnimationPlay = 2f;
	public float DelayBetweenSpritesSwitch = 0.065f;

	private float _nextTimeAnimationPlay;
	private float _nextTimeSpritesSwitch;
	private int _currentSpriteIndex;
	private bool _isAnimationPlayed = true;

	public  Texture2D[]  AnimtionSprites;


	void OnEnable()
	{
		StartAnimation();
	}
	
	void Start() 
	{
		AnimationLabel.setWidth(ParentButtonForAnimation.rect.width);
		AnimationLabel.setHeight(ParentButtonForAnimation.rect.height);
		AnimationLabel.setPosition(new Vector2(ParentButtonForAnimation.positionAndSize.x, ParentButtonForAnimation.positionAndSize.y));
		// One above the button's order so the label draws over it.
		AnimationLabel.order = ParentButtonForAnimation.order + 1;
		AnimationLabel.style.normal.background = null;
	}

	void Update()
	{
		if(!_isAnimationPlayed && IsAnimationEnabled)
		{
			StartAnimation();

			_isAnimationPlayed = true;
		}
		else if(_isAnimationPlayed && !IsAnimationEnabled)
		{
			StopAnimation();

			_isAnimationPlayed = false;
		}
	}

	public void StartAnimation()
	{
		// Started by name so that StopCoroutine with the same string can stop it.
		StartCoroutine("UpdateAnimationSprites");
	}

	public void StopAnimation()
	{
		StopCoroutine("UpdateAnimationSprites");
		AnimationLabel.style.normal.background = null;
	}

	IEnumerator UpdateAnimationSprites()
	{
		while (IsAnimationEnabled)
		{
			// Uses real time, so the flare keeps its pace when Time.timeScale changes; zeroing
			// _nextTimeSpritesSwitch after the pause lets the first sprite show as soon as the
			// pause ends.
			if(Time.realtimeSinceStartup > _nextTimeAnimationPlay && Time.realtimeSinceStartup > _nextTimeSpritesSwitch)
			{
				if(_currentSpriteIndex < AnimtionSprites.Length)
				{
					AnimationLabel.style.normal.background = AnimtionSprites[_currentSpriteIndex];
					
					_currentSpriteIndex++;

					_nextTimeSpritesSwitch = Time.realtimeSinceStartup + DelayBetweenSpritesSwitch;
				}
				else
				{
					AnimationLabel.style.normal.background = null;

					_currentSpriteIndex = 0;
					_nextTimeSpritesSwitch = 0;
					_nextTimeAnimationPlay = Time.realtimeSinceStartup + DelayAnimationPlay;
				}
			}

			yield return new WaitForEndOfFrame();
		}
	}

	void OnDisable()
	{
		StopAnimation();
	}
}
