/*
 * Describes a region of interest by its shape, a centre and radius or two box corners, and a name,
 * and lists the integer voxel points it covers. The box constructor stores its corners as minimum
 * and maximum, which the loops in GetAllPoint rely on. Spheres and circles are found by scanning a
 * cube or square of half-width ceil(Radius) and keeping the points within Radius of the centre.
 * ToString and Parse turn a region into a semicolon-separated line and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// A region of interest on a voxel grid: a sphere or a box in 3-D, or a circle in the XY plane
    /// (CircleA, e.g. around a point on screen).
    /// </summary>
    public class Roi
    {
        public enum Shape { Sphere, Box, CircleA }

        public Shape RoiShape;
        public string Name;
        /// <summary>Sphere and CircleA: the centre. Box: the two opposite corners.</summary>
        public D3[] Points;
        public double Radius;

        public Roi(I3 center, int radius, Shape shape, string name) : this(center.D3, radius, shape, name) { }

        public Roi(D3 center, double radius, Shape shape, string name)
        {
            RoiShape = shape;
            // Shapes defined by a radius keep a single point, so Points[1] exists only for boxes.
            Points = new[] { center };
            Radius = radius;
            Name = name;
        }

        public Roi(D3 corner1, D3 corner2, Shape shape, string name)
        {
            RoiShape = shape;
            // Sorting each axis makes Points[0] the low corner and Points[1] the high one, so
            // corners (5,0,0) and (1,3,0) become (1,0,0) and (5,3,0); Radius stays 0.
            Points = new[]
            {
                new D3(Math.Min(corner1.X, corner2.X), Math.Min(corner1.Y, corner2.Y), Math.Min(corner1.Z, corner2.Z)),
                new D3(Math.Max(corner1.X, corner2.X), Math.Max(corner1.Y, corner2.Y), Math.Max(corner1.Z, corner2.Z))
            };
            Name = name;
        }

        /// <summary>Every integer point inside the region, the border included.</summary>
        public I3[] GetAllPoint()
        {
            var list = new List<I3>();
            if (RoiShape == Shape.Box)
            {
                I3 a = Points[0].I3r, b = Points[1].I3r;
                for (int z = a.Z; z <= b.Z; z++)
                    for (int y = a.Y; y <= b.Y; y++)
                        for (int x = a.X; x <= b.X; x++)
                            list.Add(new I3(x, y, z));
                return list.ToArray();
            }
            D3 c = Points[0];
            int r = (int)Math.Ceiling(Radius);
            // CircleA scans only the centre's Z slice and leaves Z out of the distance.
            int dz = RoiShape == Shape.CircleA ? 0 : r;
            I3 ci = c.I3r;
            for (int z = ci.Z - dz; z <= ci.Z + dz; z++)
                for (int y = ci.Y - r; y <= ci.Y + r; y++)
                    for (int x = ci.X - r; x <= ci.X + r; x++)
                    {
                        double ddz = RoiShape == Shape.CircleA ? 0 : z - c.Z;
                        // The test is inclusive, so with centre (0,0,0) and Radius 1 a Sphere
                        // keeps 7 of the 27 scanned points and a CircleA keeps 5 of 9.
                        if ((x - c.X) * (x - c.X) + (y - c.Y) * (y - c.Y) + ddz * ddz <= Radius * Radius)
                            list.Add(new I3(x, y, z));
                    }
            return list.ToArray();
        }

        /// <summary>The integer points (Z = 0) inside a polygon, by the even-odd rule.</summary>
        public static List<I3> GetAllPixelsInPolygon(List<D2> vertices)
        {
            var res = new List<I3>();
            // Fewer than three vertices enclose nothing and give an empty list.
            if (vertices.Count < 3) return res;
            int minX = (int)Math.Floor(vertices.Min(v => v.X)), maxX = (int)Math.Ceiling(vertices.Max(v => v.X));
            int minY = (int)Math.Floor(vertices.Min(v => v.Y)), maxY = (int)Math.Ceiling(vertices.Max(v => v.Y));
            for (int y = minY; y <= maxY; y++)
                for (int x = minX; x <= maxX; x++)
                {
                    bool inside = false;
                    for (int i = 0, j = vertices.Count - 1; i < vertices.Count; j = i++)
                    {
                        D2 a = vertices[i], b = vertices[j];
                        // Counts how many edges a ray from (x, y) towards +X crosses. The first
                        // test skips horizontal edges, so the division never divides by zero. For
                        // the square (0,0),(2,0),(2,2),(0,2) it keeps x and y in 0..1: the low
                        // borders count as inside and the high ones do not.
                        if ((a.Y > y) != (b.Y > y) && x < (b.X - a.X) * (y - a.Y) / (b.Y - a.Y) + a.X)
                            inside = !inside;
                    }
                    if (inside) res.Add(new I3(x, y, 0));
                }
            return res;
        }

        /// <summary>"Shape;point;radius or second corner;name", read back by Parse.</summary>
        public override string ToString()
        {
            string second = RoiShape == Shape.Box ? Points[1].ToString() : Radius.ToString();
            return string.Format("{0};{1};{2};{3}", RoiShape, Points[0], second, Name);
        }

        public static Roi Parse(string s)
        {
            string[] f = s.Split(';');
            Shape shape = (Shape)Enum.Parse(typeof(Shape), f[0].Trim());
            // The name field is optional; a line with only three fields gets an empty name.
            string name = f.Length > 3 ? f[3] : "";
            if (shape == Shape.Box)
                return new Roi(D3.Parse(f[1]), D3.Parse(f[2]), shape, name);
            return new Roi(D3.Parse(f[1]), double.Parse(f[2]), shape, name);
        }
    }
}
