/// <summary>
/// Helpers for MapTools.
/// </summary>
public static class Utility
{
	/// <summary>
	/// Shuffles the array in place (Fisher-Yates) and returns it. The same seed gives the same order.
	/// </summary>
	public static T[] ShuffleArray<T> (T[] array, int seed)
	{
		System.Random prng = new System.Random (seed);
		
		for (int i = 0; i < array.Length - 1; i++) {
			int randomIndex = prng.Next (i, array.Length);
			T tempItem = array [randomIndex];
			array [randomIndex] = array [i];
			array [i] = tempItem;
		}
		return array;
	}
}
