// Scene 1, the game, as the engine would load it.
public static class GameScene
{
	public static void Build ()
	{
	}
}
