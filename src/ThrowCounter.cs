/*
 * Shows a localized throw-count message in an iGUI container and animates it. `Start` must run
 * first, because it fetches the container, sets its starting look and fills the labels.
 * `PlayAnimation` then grows the scale and opacity over `Duration` real-time seconds, optionally
 * shrinks them back, and disables the container.
 */
using UnityEngine;
using System.Collections;

public class ThrowCounter : MonoBehaviour {

	public float Duration;

	public iGUI.iGUILabel ThrowLabel;
	public iGUI.iGUILabel GoodLuckLabel;
	private iGUI.iGUIContainer _throwContainer;
	public int FontSize;

	public float ScaleRatio;
	public float DefaultScaleRatio;
	public float StartOpacity;
	public float EndOpacity;

	private float _startTime;
	private float _percentage;

	public bool Reverse;

		private string _throwLabelText;
		private string _goodLuckLabelText;
		public int ThrowNumber;

		/// <summary>
		/// Splits at the first '%'. The text before it goes to the throw label, and the text from
		/// four characters past it goes to the good-luck label. With no '%', both fields keep their
		/// earlier values.
		/// </summary>
		private void SplitString(string text)
		{
				string subString1;
				string subString2;
				string separatorString;
				int indexOfSeparator;

				separatorString = "%";
				indexOfSeparator = text.IndexOf (separatorString);

				if (indexOfSeparator != -1) 
				{
					subString1 = text.Substring (0, indexOfSeparator);
					subString2 = text.Substring (indexOfSeparator + 4);

					_throwLabelText = subString1;
					_goodLuckLabelText = subString2;
				}
		}

	// Use this for initialization
	void Start () {
				_throwContainer = GetComponent<iGUI.iGUIContainer> ();

				ThrowLabel.style.fontSize = FontSize;
				GoodLuckLabel.style.fontSize = FontSize;

				_throwContainer.opacity = StartOpacity;
				_throwContainer.scale.x = _throwContainer.scale.y = DefaultScaleRatio;

				SplitString (LocalizationManager.Instance.GetTextByTag ("throwN"));
				ThrowLabel.label.text = _throwLabelText + StatisticManager.Instance.StartsUseCount;
				GoodLuckLabel.label.text = _goodLuckLabelText;

	}
	
	public void PlayAnimation () {
		StartCoroutine (Animation ());
	}

	IEnumerator Animation(){

		_startTime = Time.realtimeSinceStartup;

		while (true) {
            float now = Time.realtimeSinceStartup;
			// Real time is used, so `Time.timeScale` does not slow the animation. With `Duration`
			// 2 and 1 s elapsed this gives 0.5, so with default scale 1 and `ScaleRatio` 2 the
			// scale is 1.5.
			_percentage = (now - _startTime) / Duration;

			float step = (ScaleRatio - DefaultScaleRatio) * _percentage;
			_throwContainer.setScale(new Vector2(DefaultScaleRatio + step, DefaultScaleRatio + step));
			_throwContainer.opacity = EndOpacity * _percentage;

			if (_percentage >= 1.0f)
				break;

			yield return null;

		}

		if (Reverse) {
			_startTime = Time.realtimeSinceStartup;
		
			// The reverse pass starts from the scale actually reached, which can pass `ScaleRatio`
			// when the last percentage exceeds 1.
			ScaleRatio = _throwContainer.scale.x;
		
			while (true) {
                float now = Time.realtimeSinceStartup;
				_percentage = (now - _startTime) / Duration;
			
				float step = (ScaleRatio - DefaultScaleRatio) * _percentage;
				_throwContainer.setScale(new Vector2(ScaleRatio - step, ScaleRatio - step));
				_throwContainer.opacity = 1.0f - EndOpacity * _percentage;

				if (_percentage >= 1.0f)
					break;
			
				yield return null;
			
			}
		}

		_throwContainer.enabled = false;
		}
}
