/*
 * Shows each texture in `SplashScreens` in turn, fading it in and out with `ScreenFade`, and then
 * starts the level through `LevelManager`. The fade-begin handler marks a fade as running and the
 * fade-end handler counts finished fades. `Update` issues the next fade only while no fade is
 * marked running.
 */
using UnityEngine;

public class SwitchSpashScreens : MonoBehaviour
{
		private const float _fadeAnimationDuration = 2.0f;//In seconds
		public iGUI.iGUIImage DisplaySplashScreen;
		private int _fadeAnimationCount;
		private int _splashScreenCurrentNumber;
		
		private bool _isFadeAnimation = false;
		public Texture2D[] SplashScreens;
		
		void OnEnable ()
		{
				ScreenFade.OnFadeBegin += HandleFadeBegin;
				ScreenFade.OnFadeUpdate += HandleFadeUpdate;
				ScreenFade.OnFadeEnd += HandleFadeEnd;
		}
		
		void OnDisable ()
		{
				ScreenFade.OnFadeBegin -= HandleFadeBegin;
				ScreenFade.OnFadeUpdate -= HandleFadeUpdate;
				ScreenFade.OnFadeEnd -= HandleFadeEnd;
	
		}
	
		void HandleFadeBegin ()
		{
				_isFadeAnimation = true;
		}
		void HandleFadeUpdate (float percentage)
		{
		}
		void HandleFadeEnd ()
		{		
				_fadeAnimationCount++;
				_isFadeAnimation = false;
		}
	
		// Use this for initialization
		void Start ()
		{
				//disable user interactable and get the first splashscreen go first
				LevelManager.Instance.LoadLevel (1, false);
				this.useGUILayout = false;
		}
	
		void Update ()
		{
				// if the splashscreen finishes, we load the game
				if (!_isFadeAnimation) {
						// Each image takes two fades. An even count shows image count/2 and fades
						// with 1-to-0 arguments, and an odd count fades with 0-to-1. With three
						// images, counts 0 to 5 cover them and count 6 starts the level.
						_splashScreenCurrentNumber = _fadeAnimationCount / 2;
						if (_fadeAnimationCount < SplashScreens.Length * 2) {
								if (_fadeAnimationCount % 2 == 0) {
										DisplaySplashScreen.image = SplashScreens [_splashScreenCurrentNumber];
										ScreenFade.Fade (Color.black, 1.0f, 0.0f, _fadeAnimationDuration, 0.0f, false);
								} else {
										ScreenFade.Fade (Color.black, 0.0f, 1.0f, _fadeAnimationDuration, 0.0f, false);
								}
						} else {
								LevelManager.Instance.StartLevel ();
						}
				}
		}
}
