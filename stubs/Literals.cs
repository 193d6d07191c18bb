// Stand-in for the program's hidden integer constants, which are not decoded here: every index
// gives 0.
namespace App
{
    public static class Literals
    {
        public static int cf01dae0c78541a0dc9796c20b1c79a54(int index)
        {
            return 0;
        }
    }
}
