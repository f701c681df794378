namespace com.iGUISampleGame
{
	public static class Main
	{
		public static class Game
		{
			/// <summary>
			/// The game modes, as the build index of the level that plays them: LevelManager.LoadLevel
			/// takes them as the target level.
			/// </summary>
			public static class GameMode
			{
				public const int STORY = 2;
				public const int ARCADE = 3;
			}
		}
	}
}
