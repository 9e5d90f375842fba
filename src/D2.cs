namespace Valvivio.Vallerix
{
    /// <summary>
    /// A point in a plane.
    /// </summary>
    public struct D2
    {
        public double X;
        public double Y;

        public D2(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
