namespace Valvivio.Vallerix
{
    /// <summary>
    /// Fast 64-bit random generator (xorshift followed by a multiply), Numerical Recipes' Ranq1.
    /// The same seed gives the same sequence.
    /// </summary>
    public class Ranq1
    {
        private ulong v = 4101842887655102017UL;

        public Ranq1(ulong seed)
        {
            v ^= seed;
            v = Int64();
        }

        private ulong Int64()
        {
            v ^= v >> 21;
            v ^= v << 35;
            v ^= v >> 4;
            return v * 2685821657736338717UL;
        }

        /// <summary>
        /// Uniform in [0,1): the top 53 bits, so 1.0 is never returned.
        /// </summary>
        public double Double()
        {
            return (Int64() >> 11) * (1.0 / 9007199254740992.0);
        }
    }
}
