using System;
using System.Collections.Generic;
using System.IO;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Isosurface of a volume (voxels with a value of at least isoLevel are inside), written as a
    /// binary STL file in mm. Each method returns the surface area in mm².
    /// Outside the matrix counts as outside (Volume.OutOfMatrix), so the surface is closed.
    /// </summary>
    public class Surface
    {
        Volume v;
        float isoLevel;
        List<D3> triangles = new List<D3>();

        // Cube corner i lies at (i & 1, (i >> 1) & 1, (i >> 2) & 1); an edge joins two corners.
        static int[][] edges;
        static int[][] mcTable;

        public Surface()
        {
        }

        public Surface(Volume v, float isoLevel)
        {
            this.v = v;
            this.isoLevel = isoLevel;
        }

        /// <summary>
        /// Marching cubes. "DEFAULT" writes temp\stl_mc.stl.
        /// </summary>
        public double MarchingCubes(string path)
        {
            int[][] table = getMCtable();
            D3[] p = new D3[8];
            float[] val = new float[8];
            for (int z = -1; z < v.Nz; z++)
            {
                for (int y = -1; y < v.Ny; y++)
                {
                    for (int x = -1; x < v.Nx; x++)
                    {
                        int c = readCube(x, y, z, p, val);
                        int[] t = table[c];
                        for (int i = 0; i < t.Length; i++)
                        {
                            int[] e = edges[t[i]];
                            triangles.Add(interpolate(p[e[0]], p[e[1]], val[e[0]], val[e[1]]));
                        }
                    }
                }
            }
            return write(path == "DEFAULT" ? Constants.TempDir + "stl_mc.stl" : path);
        }

        /// <summary>
        /// Marching tetrahedra: each cube is cut into six tetrahedra around its diagonal 0-7.
        /// "DEFAULT" writes temp\stl2.stl.
        /// </summary>
        public double MarchingTetrahedra(string path)
        {
            int[][] tetras = new int[][] { new[] { 0, 1, 3, 7 }, new[] { 0, 2, 3, 7 }, new[] { 0, 2, 6, 7 }, new[] { 0, 4, 6, 7 }, new[] { 0, 4, 5, 7 }, new[] { 0, 1, 5, 7 } };
            D3[] p = new D3[8];
            float[] val = new float[8];
            for (int z = -1; z < v.Nz; z++)
            {
                for (int y = -1; y < v.Ny; y++)
                {
                    for (int x = -1; x < v.Nx; x++)
                    {
                        int c = readCube(x, y, z, p, val);
                        if (c == 0 || c == 255) continue;
                        foreach (int[] t in tetras)
                        {
                            List<int> ins = new List<int>();
                            List<int> outs = new List<int>();
                            foreach (int i in t)
                            {
                                if (((c >> i) & 1) == 1) ins.Add(i); else outs.Add(i);
                            }
                            if (ins.Count == 0 || outs.Count == 0) continue;

                            // Outward: from the inside corners towards the outside ones.
                            D3 outward = D3.O;
                            foreach (int i in outs) outward += scale(p[i]) / outs.Count;
                            foreach (int i in ins) outward -= scale(p[i]) / ins.Count;

                            List<D3> q = new List<D3>();
                            if (ins.Count == 2)
                            {
                                // A quadrilateral in the order a-c, a-d, b-d, b-c.
                                q.Add(interpolate(p[ins[0]], p[outs[0]], val[ins[0]], val[outs[0]]));
                                q.Add(interpolate(p[ins[0]], p[outs[1]], val[ins[0]], val[outs[1]]));
                                q.Add(interpolate(p[ins[1]], p[outs[1]], val[ins[1]], val[outs[1]]));
                                q.Add(interpolate(p[ins[1]], p[outs[0]], val[ins[1]], val[outs[0]]));
                                addTriangle(q[0], q[1], q[2], outward);
                                addTriangle(q[0], q[2], q[3], outward);
                            }
                            else
                            {
                                // One corner alone on its side: a triangle on its three edges.
                                List<int> one = ins.Count == 1 ? ins : outs;
                                List<int> three = ins.Count == 1 ? outs : ins;
                                foreach (int i in three)
                                {
                                    q.Add(interpolate(p[one[0]], p[i], val[one[0]], val[i]));
                                }
                                addTriangle(q[0], q[1], q[2], outward);
                            }
                        }
                    }
                }
            }
            return write(path == "DEFAULT" ? Constants.TempDir + "stl2.stl" : path);
        }

        /// <summary>
        /// The faces of the inside voxels that touch an outside voxel, each voxel a brick of
        /// Px x Py x Pz. "DEFAULT" writes temp\stl.stl.
        /// </summary>
        public double CreateBricks(string path)
        {
            int[][] dirs = new int[][] { new[] { -1, 0, 0 }, new[] { 1, 0, 0 }, new[] { 0, -1, 0 }, new[] { 0, 1, 0 }, new[] { 0, 0, -1 }, new[] { 0, 0, 1 } };
            for (int z = 0; z < v.Nz; z++)
            {
                for (int y = 0; y < v.Ny; y++)
                {
                    for (int x = 0; x < v.Nx; x++)
                    {
                        if (v.GetVal(x, y, z, 0) < isoLevel) continue;
                        foreach (int[] d in dirs)
                        {
                            if (v.GetVal(x + d[0], y + d[1], z + d[2], 0) >= isoLevel) continue;
                            // The face lies half a voxel from the centre; u and w span it.
                            D3 n = new D3(d[0], d[1], d[2]);
                            D3 u = new D3(d[2] != 0 ? 1 : 0, d[0] != 0 ? 1 : 0, d[1] != 0 ? 1 : 0);
                            D3 w = D3.Outer(n, u);
                            D3 c = new D3(x, y, z) + n * 0.5;
                            D3 a = scale(c - u * 0.5 - w * 0.5);
                            D3 b = scale(c + u * 0.5 - w * 0.5);
                            D3 e = scale(c + u * 0.5 + w * 0.5);
                            D3 f = scale(c - u * 0.5 + w * 0.5);
                            addTriangle(a, b, e, n);
                            addTriangle(a, e, f, n);
                        }
                    }
                }
            }
            return write(path == "DEFAULT" ? Constants.TempDir + "stl.stl" : path);
        }

        /// <summary>
        /// The marching-cubes case table, made from the cube itself: for cube index c (bit i set
        /// when corner i is inside) the edges of its triangles, three by three, counter-clockwise
        /// seen from outside.
        /// On each face the cut edges are joined so that inside corners stay apart, which both
        /// cubes sharing the face do alike; the joined segments close into loops, each loop a fan.
        /// </summary>
        public int[][] getMCtable()
        {
            if (mcTable != null) return mcTable;

            List<int[]> el = new List<int[]>();
            for (int bit = 1; bit <= 4; bit <<= 1)
            {
                for (int a = 0; a < 8; a++)
                {
                    if ((a & bit) == 0) el.Add(new[] { a, a | bit });
                }
            }
            int[][] edgeList = el.ToArray();
            Func<int, int, int> edgeOf = (a, b) => el.FindIndex(e => (e[0] == a && e[1] == b) || (e[0] == b && e[1] == a));

            // Faces with their corners counter-clockwise seen from outside the cube.
            List<int[]> faces = new List<int[]>();
            int[] axes = { 1, 2, 4 };
            for (int k = 0; k < 3; k++)
            {
                int d = axes[k], u = axes[(k + 1) % 3], w = axes[(k + 2) % 3];
                faces.Add(new[] { d, d + u, d + u + w, d + w });
                faces.Add(new[] { 0, w, u + w, u });
            }

            int[][] table = new int[256][];
            for (int c = 0; c < 256; c++)
            {
                // next[e]: a loop goes from the edge where it enters a face's inside corners to
                // the edge where it leaves them.
                int[] next = new int[12];
                for (int i = 0; i < 12; i++) next[i] = -1;
                foreach (int[] f in faces)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (((c >> f[i]) & 1) == 1 || ((c >> f[(i + 1) % 4]) & 1) == 0) continue;
                        int j = i + 1;
                        while (((c >> f[(j + 1) % 4]) & 1) == 1) j++;
                        next[edgeOf(f[i], f[(i + 1) % 4])] = edgeOf(f[j % 4], f[(j + 1) % 4]);
                    }
                }

                List<int> tris = new List<int>();
                bool[] done = new bool[12];
                for (int e0 = 0; e0 < 12; e0++)
                {
                    if (next[e0] < 0 || done[e0]) continue;
                    List<int> loop = new List<int>();
                    for (int e = e0; !done[e]; e = next[e])
                    {
                        done[e] = true;
                        loop.Add(e);
                    }
                    for (int i = 1; i + 1 < loop.Count; i++)
                    {
                        tris.Add(loop[0]);
                        tris.Add(loop[i]);
                        tris.Add(loop[i + 1]);
                    }
                }
                table[c] = tris.ToArray();
            }
            edges = edgeList;
            mcTable = table;
            return mcTable;
        }

        /// <summary>
        /// Corner positions (in voxels) and values of the cube at x, y, z; returns the cube index.
        /// </summary>
        int readCube(int x, int y, int z, D3[] p, float[] val)
        {
            int c = 0;
            for (int i = 0; i < 8; i++)
            {
                int cx = x + (i & 1), cy = y + ((i >> 1) & 1), cz = z + ((i >> 2) & 1);
                p[i] = new D3(cx, cy, cz);
                val[i] = v.GetVal(cx, cy, cz, 0);
                if (val[i] >= isoLevel) c |= 1 << i;
            }
            return c;
        }

        /// <summary>
        /// The point where the value reaches isoLevel between two corners, in mm. Taken from the
        /// lower value's corner, so that every cell sharing the edge gets the same point.
        /// </summary>
        D3 interpolate(D3 p0, D3 p1, float v0, float v1)
        {
            if (v0 > v1) return interpolate(p1, p0, v1, v0);
            double t = ((double)isoLevel - v0) / ((double)v1 - v0);
            return scale(p0 + (p1 - p0) * t);
        }

        D3 scale(D3 p)
        {
            return new D3(p.X * v.Px, p.Y * v.Py, p.Z * v.Pz);
        }

        /// <summary>
        /// Adds a triangle turned so that its normal points to the outward side.
        /// </summary>
        void addTriangle(D3 a, D3 b, D3 c, D3 outward)
        {
            triangles.Add(a);
            if (D3.Inner(D3.Outer(b - a, c - a), outward) < 0)
            {
                triangles.Add(c);
                triangles.Add(b);
            }
            else
            {
                triangles.Add(b);
                triangles.Add(c);
            }
        }

        /// <summary>
        /// Writes the triangles as a binary STL file and returns their area. Triangles of no area
        /// (a corner exactly at isoLevel) are left out.
        /// </summary>
        double write(string path)
        {
            double area = 0;
            int count = 0;
            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(new byte[80]);
                bw.Write(count);
                for (int i = 0; i < triangles.Count; i += 3)
                {
                    D3 n = D3.Outer(triangles[i + 1] - triangles[i], triangles[i + 2] - triangles[i]);
                    double l = n.Length();
                    if (l == 0) continue;
                    area += l / 2;
                    count++;
                    n = n / l;
                    foreach (D3 p in new[] { n, triangles[i], triangles[i + 1], triangles[i + 2] })
                    {
                        bw.Write((float)p.X);
                        bw.Write((float)p.Y);
                        bw.Write((float)p.Z);
                    }
                    bw.Write((ushort)0);
                }
                bw.Seek(80, SeekOrigin.Begin);
                bw.Write(count);
            }
            return area;
        }
    }
}
