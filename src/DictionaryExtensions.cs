/*
 * Dictionary helpers: GetValue returns the caller's default for a missing key, and AddOrReplace
 * writes a key whether or not it exists.
 */
using System.Collections.Generic;

public static class DictionaryExtensions
{
	public static V GetValue<K, V>(this Dictionary<K, V> dict, K key, V defaultValue)
	{
		V value;
		return dict.TryGetValue(key, out value) ? value : defaultValue;
	}

	public static void AddOrReplace<K, V>(this Dictionary<K, V> dict, K key, V value)
	{
		dict[key] = value;
	}
}
