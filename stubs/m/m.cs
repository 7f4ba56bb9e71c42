// Stand-in for the table that hides 004_part's strings. The strings stay hidden: this stand-in
// does not decode them, and bm throws for every id.
public static class m
{
    public static string bm(int id)
    {
        throw new System.NotSupportedException("String " + id + " is hidden and is not decoded here.");
    }
}
