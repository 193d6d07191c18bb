// Stand-in for the program's table of hidden strings, which is not decoded here: every id gives
// "@", the same placeholder that stands for each hidden string in src/.
namespace App
{
    public static class Messages
    {
        public static string GetString(int id)
        {
            return "@";
        }
    }
}
