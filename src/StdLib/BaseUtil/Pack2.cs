/*
 * Holds two values as the settable Member1 and Member2. The parameterless constructor leaves both
 * at their type defaults.
 */
namespace WelmeRex.StdLib.BaseUtil
{
    public class Pack2<T1, T2>
    {
        public Pack2()
        { }

        public Pack2(T1 t1, T2 t2)
        {
            this.Member1 = t1;
            this.Member2 = t2;
        }

        public T1 Member1 { get; set; }

        public T2 Member2 { get; set; }
    }
}
