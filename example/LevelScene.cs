// The level scene builder: scenes Level001..Level012 (build index level + 1). Empty until the level
// issue fills it.
namespace Example
{
	public static class LevelScene
	{
		public static void BuildLevel(int level) { }
	}
}
