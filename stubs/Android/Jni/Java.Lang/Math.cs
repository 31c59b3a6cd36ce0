// Java の java.lang.Math の代役（呼ばれる Min / Max だけ）。
namespace Java.Lang
{
    public sealed partial class Math : Java.Lang.Object
    {
        public static int Min(int a, int b) => System.Math.Min(a, b);

        public static long Min(long a, long b) => System.Math.Min(a, b);

        public static double Min(double a, double b) => System.Math.Min(a, b);

        public static int Max(int a, int b) => System.Math.Max(a, b);

        public static long Max(long a, long b) => System.Math.Max(a, b);

        public static double Max(double a, double b) => System.Math.Max(a, b);
    }
}
