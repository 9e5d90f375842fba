/*
 * Pairs a short array with a float; the constructor stores the array reference without copying it.
 */
namespace Valvivio.Vallerix
{
	public class ShortArrayAndFloat
	{
		public short[] Shortarray;
		public float Float;

		public ShortArrayAndFloat(short[] s, float f)
		{
			Shortarray = s;
			Float = f;
		}
	}
}
