/// <summary>
/// Hashes a string to 32 bits, FNV-1a style, folding in each UTF-16 char.
/// </summary>
internal sealed class Fnv1aHasher {
    internal static uint ComputeHash(string text) {
        // Null yields 0, while an empty string yields the starting value.
        if (text == null) {
            return 0;
        }
        uint hash = 2166136261;
        for (int i = 0; i < text.Length; i++) {
            hash = (text[i] ^ hash) * 16777619u;
        }
        return hash;
    }
}
