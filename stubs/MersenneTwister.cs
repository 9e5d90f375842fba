// Stands for the Mersenne Twister generator class the program used (ctor(uint seed), NextDouble()).
// It hands on to MathNet.Numerics' MersenneTwister.
namespace Valvivio.Vallerix
{
    public class MersenneTwister
    {
        private readonly MathNet.Numerics.Random.MersenneTwister mt;

        public MersenneTwister(uint seed)
        {
            mt = new MathNet.Numerics.Random.MersenneTwister(unchecked((int)seed));
        }

        /// <summary>
        /// Uniform in [0,1).
        /// </summary>
        public double NextDouble()
        {
            return mt.NextDouble();
        }
    }
}
