/*
 * Holds three values as the settable Member1 to Member3. The parameterless constructor leaves all
 * three at their type defaults.
 */
namespace WelmeRex.StdLib.BaseUtil
{
    public class Pack3<T1, T2, T3>
    {
        public Pack3()
        { }

        public Pack3(T1 t1, T2 t2, T3 t3)
        {
            this.Member1 = t1;
            this.Member2 = t2;
            this.Member3 = t3;
        }

        public T1 Member1 { get; set; }

        public T2 Member2 { get; set; }

        public T3 Member3 { get; set; }
    }
}
