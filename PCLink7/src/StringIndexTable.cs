/// <summary>
/// Holds one static string-to-integer map shared across the assembly.
/// </summary>
internal class StringIndexTable
{
	/// <summary>
	/// Static, so every reader and writer sees the same map.
	/// </summary>
	internal static System.Collections.Generic.Dictionary<string, int> Indices;
}
