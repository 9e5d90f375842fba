/*
 * Shows a projection image of one or two volumes and draws spheres and ellipsoids over it.
 * CreateMip builds the projection arrays mip0 and mip1 from Vols at Angle plus 90 degrees. getMip
 * and both draw routines build them on demand, and ChangeVols drops them so the next draw rebuilds
 * them. createImageFastest picks the single or dual path by volume count. Each path walks the
 * screen row by row in parallel, maps every pixel to projection coordinates through ToMatrixCoord,
 * samples the projection and writes a colour from the DisplayInfos tables into Bmp1. A new Angle
 * reaches the image only through a CreateMip call.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace Valvivio.Vallerix
{
    class MipPanel : MprPanel
    {
        /// <summary>
        /// Projection of Vols[0]; it is null until CreateMip runs and again after ChangeVols.
        /// </summary>
        float[] mip0; // XZ plane
        float[] mip1; // XZ plane

        /// <summary>
        /// Rotation in degrees, read by CreateMip (offset by 90), RotateRealpointByAngle and
        /// drawEllipsoid.
        /// </summary>
        public double Angle;
        			
        /// <summary>
        /// Returns the projection value at column x and row y, or -1 when x is outside 0 to Ny-1 or
        /// y is outside 0 to Nz-1. Example with Ny 128: x 10 and y 2 read mip0[266].
        /// </summary>
        public float getMip(int x,int y)
        {
        	int nx = Vols[0].Nx;
        	int ny = Vols[0].Ny;
        	int nz = Vols[0].Nz;
        	if(x < 0 || x > ny-1 || y < 0 || y > nz-1) return -1;
        	// A mouse move can arrive before the first draw has built the projection.
        	if (mip0 == null) CreateMip();
        	// The projection is laid out with Ny columns (one per row of the rotated matrix) and Nz
        	// rows, so address = x + y*Ny.
        	return mip0[x+y*ny];
        }
        /// <summary>
        /// Replaces the cached projections; with one volume, mip1 is left as it was.
        /// </summary>
        public void CreateMip()
        {
        	var rotateAngle = Angle + 90;
        	
            mip0 = Vols[0].RotateZFastAndProjectX(rotateAngle);
            
            if (Vols.Length == 2)
            {
                mip1 = Vols[1].RotateZFastAndProjectX(rotateAngle);
            }
        }

        /// <summary>
        /// Clearing both caches makes the next draw or getMip call rebuild them for the new volume.
        /// </summary>
        public override void ChangeVols(int number, Volume newVolume)
        {
            Vols[number] = newVolume;
            mip0 = null; mip1 = null;
        }


        protected override void createImageFastest()
        {
            if (Vols.Length == 1)
            {
                createMipFastestSingleVolume();
            }
            else if(Vols.Length == 2)
            {
                createMipFastestDualVolume();
            }
        }

        private void createMipFastestSingleVolume()
        {
            if (mip0 == null) CreateMip();
            if (Bmp1 == null || Bmp1.Width != Width || Bmp1.Height != Height) Bmp1 = new Bitmap(Width, Height, PixelFormat.Format32bppRgb);
            var bd = Bmp1.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);

            var vol = Vols[0];
            var di = DisplayInfos[0];
            // Init runs on every draw before Constant, Min and the R, G, B tables are read. These
            // turn a value into a colour index as (value - Min) * Constant; for example, Min 100,
            // Constant 0.5 and value 300 give index 100.
            di.Init();
            var c = di.Constant;
            var m = di.Min;
            var R = di.R;
            var G = di.G;
            var B = di.B;
            var len = R.Length;
            
            // 表示範囲の中心の基底ベクトル
            var o = ToMatrixCoord(new Point(0, 0), vol);
            // 画面の次の画素までの基底ベクトルの変化量
            var d = ToMatrixCoord(new Point(1, 0), vol) - o;
            // Only the X and Z parts of o, d and e are used. One pixel step moves by d and one row
            // step moves by e, across the projection's columns (X) and rows (Z).
            var e = ToMatrixCoord(new Point(0, 1), vol) - o;
            
            var o_x = o.X;
            var o_z = o.Z;
            var e_01_x = d.X;
            var e_01_z = d.Z;
            var e_02_x = e.X;
            var e_02_z = e.Z;
            var trilinear = Trilinear[0];
            // The projection's rows are Ny long (see getMip).
            var myNx = Vols[0].Ny;
            var myNz = Vols[0].Nz;
            
            // Each row computes its own start from o and its row number instead of carrying it
            // over from the previous row. This keeps rows independent, so they can run in any
            // order on any thread.
            Action<int> loopForEveryLine = (int yPosEval) => 
            {
                unsafe
                {
                    // A 32-bit-per-pixel row has no padding, so each row starts Width ints after
                    // the previous one.
                    int* s = ((int*)bd.Scan0) + Width * yPosEval;
                    
                    // 1行目の始め
                    double x = o_x + e_02_x * yPosEval;
                    double z = o_z + e_02_z * yPosEval;
                    
                    for (int j = 0; j < Width; j++)
                    {
                        // Pixels outside the projection keep index 0 and so take the first colour
                        // of each table.
                        int index = 0;
                        trilinear = true;
                        if (trilinear)
                        {
                            // The upper bounds sit one below the sizes so that addr + 1 and addr +
                            // myNx + 1 stay inside mip0.
                            if (!(x < 0 || x >= myNx - 1 || z < 0 || z >= myNz - 1))
                            {
                                // Bilinear sample: the value is blended along x on rows idz and
                                // idz+1, then along z. Example: x 2.25 and z 3.5 give kx 0.25 and
                                // kz 0.5, so each row's value lies a quarter of the way from its
                                // left to its right sample, and the result lies halfway between
                                // the two rows.
                                int idx = (int)x;
                                double kx = x - idx;
                                int idz = (int)z;
                                double kz = z - idz;

                                var addr = idx + idz * myNx;
                                var result00 = kx * (mip0[addr + 1] - mip0[addr]) + mip0[addr];
                                var result11 = kx * (mip0[addr + 1 + myNx] - mip0[addr + myNx]) + mip0[addr + myNx];
                                var result = (float)(kz * (result11 - result00) + result00);
                                index = (int)((result - m) * c);
                            }
                        }
                        else
                        {
                            if (!(x < 0 || x >= (myNx - 1) || z < 0 || z >= (vol.Nz - 1)))
                            {
                                index = (int)((mip0[(int)(x + 0.5) + (int)(z + 0.5) * myNx] - m) * c);
                            }
                        }
                        // Clamping keeps the index inside the colour tables for values below Min
                        // or past the table's end.
                        if (index > len - 1) index = len - 1;
                        if (index < 0) index = 0;
                        // The components are packed into the 0x00RRGGBB layout of Format32bppRgb,
                        // whose top byte is not used.
                        var r = (int)R[index];
                        var g = (int)G[index];
                        var b = (int)B[index];
                        
                        *s = (r << 16) + (g << 8) + b;

                        s += 1;
                        x += e_01_x;
                        z += e_01_z;
                    }

                }
            };
            // Parallel.For returns only after every row is done, so the bits can be unlocked right
            // after it.
            Parallel.For(0, Height, loopForEveryLine);
            
            Bmp1.UnlockBits(bd);
        }
        private void createMipFastestDualVolume()
        {
            if (mip0 == null || mip1 == null) CreateMip();
            if (Bmp1 == null || Bmp1.Width != Width || Bmp1.Height != Height) Bmp1 = new Bitmap(Width, Height, PixelFormat.Format32bppRgb);
            var bd = Bmp1.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);

            var vol0 = Vols[0];
            var di0 = DisplayInfos[0];
            var di1 = DisplayInfos[1];
            di0.Init();
            di1.Init();
            var w0 = di0.Weight;
            var w1 = di1.Weight;
            var c0 = di0.Constant;
            var c1 = di1.Constant;
            var m0 = di0.Min;
            var m1 = di1.Min;
            var R0 = di0.R;
            var G0 = di0.G;
            var B0 = di0.B;
            var R1 = di1.R;
            var G1 = di1.G;
            var B1 = di1.B;
            var len0 = R0.Length;
            var len1 = R1.Length;
            // 表示範囲の中心の基底ベクトル
            var o = ToMatrixCoord(new Point(0, 0), vol0);
            // 画面の次の画素までの基底ベクトルの変化量
            var d = ToMatrixCoord(new Point(1, 0), vol0) - o;
            var e = ToMatrixCoord(new Point(0, 1), vol0) - o;

            var o_x = o.X;
            var o_z = o.Z;
            var e_01_x = d.X;
            var e_01_z = d.Z;
            var e_02_x = e.X;
            var e_02_z = e.Z;
            var trilinearPet = Trilinear[0];
            var trilinearCt = Trilinear[1];
            // The projection's rows are Ny long (see getMip).
            var nx = Vols[0].Ny;
            var nz = Vols[0].Nz;
            
            // j is the screen row; the body walks its Width pixels as the single-volume loop does.
            Action<int> loopForEveryPixelColumnOfEachLine = (int j) => 
            {
            	
                unsafe
                {
                    int* s = ((int*)bd.Scan0) + Width * j; // x座標＝０の位置
                    double x = o_x + e_02_x * j;
                    double z = o_z + e_02_z * j;
                    for (int i = 0; i < Width; i++)
                    {
                        int value1 = 0;
                        int value2 = 0;

                        trilinearPet = true;
                        trilinearCt = false;
                        // MIP画像から近似色を求める処理
                        if (trilinearPet)
                        {
                            if (!(x < 0 || x >= nx - 1 || z < 0 || z >= nz - 1))
                            {
                                var mipVx = (int)x;
                                var mipRx = x - mipVx;
                                var mipVz = (int)z;
                                var mipRz = z - mipVz;
                                var address = mipVx + mipVz * nx;
                                
                                var mip_0_0 = mipRx * (mip0[address + 1] - mip0[address]) + mip0[address];
                                var mip_0_1 = mipRx * (mip0[address + 1 + nx] - mip0[address + nx]) + mip0[address + nx];
                                var mip_0_c = (float)(mipRz * (mip_0_1 - mip_0_0) + mip_0_0);
                                
                                value1 = (int)((mip_0_c - m0) * c0);
                            }
                        }
                        else
                        {
                            if (!(x < 0 || x >= nx - 1 || z < 0 || z >= nz - 1))
                            {
                                var idx = (int)(x + 0.5) + (int)(z + 0.5) * nx;
                                value1 = (int)((mip0[idx] - m0) * c0);
                            }
                        }
                        if (trilinearCt)
                        {
                            if (!(x < 0 || x >= nx - 1 || z < 0 || z >= nz - 1))
                            {
                                var vx_mip_1 = (int)x;
                                var kx_mip_1 = x - vx_mip_1;
                                var vz_mip_1 = (int)z;
                                var kz_mip_1 = z - vz_mip_1;
                                var address = vx_mip_1 + vz_mip_1 * nx;
                                
                                var mip_1_0 = kx_mip_1 * (mip1[address + 1] - mip1[address]) + mip1[address];
                                var mip_1_1 = kx_mip_1 * (mip1[address + 1 + nx] - mip1[address + nx]) + mip1[address + nx];
                                var mip_1_c = (float)(kz_mip_1 * (mip_1_1 - mip_1_0) + mip_1_0);
                                
                                value2 = (int)((mip_1_c - m0) * c0);
                            }
                        }
                        else
                        {
                            // Nearest sample of mip1: adding 0.5 before truncating rounds
                            // non-negative coordinates, so x 3.6 reads column 4. The bound x < nx
                            // - 1 keeps the rounded column at most nx - 1.
                            if (!(x < 0 || x >= nx - 1 || z < 0 || z >= nz - 1))
                            {
                                var idx = (int)(x + 0.5) + (int)(z + 0.5) * nx;
                                value2 = (int)((mip1[idx] - m1) * c1);
                            }
                        }

                        // Each index is clamped to its own table's length, since the two volumes
                        // have separate tables.
                        if (value1 > len0 - 1) value1 = len0 - 1;
                        if (value2 > len1 - 1) value2 = len1 - 1;
                        if (value1 < 0) value1 = 0;
                        if (value2 < 0) value2 = 0;

                        // The weighted colours are added and truncated to int; for example, w0
                        // 0.5, w1 0.5, R0 200 and R1 100 give red 150.
                        var rTinted = (int)(w0 * R0[value1] + w1 * R1[value2]);
                        var gTinted = (int)(w0 * G0[value1] + w1 * G1[value2]);
                        var bTinted = (int)(w0 * B0[value1] + w1 * B1[value2]);

                        *s = (rTinted << 16) + (gTinted << 8) + bTinted;

                        s += 1;
                        x += e_01_x;
                        z += e_01_z;
                    }

                }
            };
            Parallel.For(0, Height, loopForEveryPixelColumnOfEachLine);
            Bmp1.UnlockBits(bd);
        }

        /// <summary>
        /// Rotates the sphere centre by Angle and maps it onto the panel through PRALib.Solve
        /// against VecX, VecY and the unit interslice vector, then offsets it from the panel
        /// centre. The radius becomes pixels by dividing by the length of VecX: radius 10 with a
        /// VecX length of 2 gives 5.
        /// </summary>
        protected override Tuple<float, float, float> drawSphereRetired(Sphere sp, Pen pen, Graphics g = null)
        {
            // Draws onto Bmp2 when no graphics object is given, through one disposed here.
            Graphics own = null;
            if (g == null) g = own = Graphics.FromImage(Bmp2);
            var unitVecInterslice = VecInterslice / VecInterslice.Length();
            var d = RotateRealpointByAngle(sp.Center, true);
            var v = PRALib.Solve(VecX, VecY, unitVecInterslice, d - FovCenter);
            float x = (float)v.X + Width / 2;
            float y = (float)v.Y + Height / 2;
            float r = (float)sp.Radius;
            float r2 = r / (float)VecX.Length();
            g.DrawEllipse(pen, x - r2, y - r2, r2 * 2, r2 * 2);
            if (own != null) own.Dispose();
            return new Tuple<float, float, float>(x, y, r2);
        }
        /// <summary>
        /// Places the ellipsoid as drawSphereRetired places a sphere. Its Z semi-axis becomes the
        /// vertical radius and the horizontal radius depends on Angle. Returns the centre and both
        /// radii in pixels.
        /// </summary>
        protected override Tuple<float, float, float, float> drawEllipsoid(Ellipsoid el, Pen pen, Brush brush = null, Graphics g = null)
        {
            // A graphics object opened here is disposed here.
            Graphics own = null;
            if (g == null) g = own = Graphics.FromImage(Bmp2);
            var unitVecInterslice = VecInterslice / VecInterslice.Length();
            var d = RotateRealpointByAngle(el.Center, true);
            var v = PRALib.Solve(VecX, VecY, unitVecInterslice, d - FovCenter);
            float x = (float)v.X + Width / 2;
            float y = (float)v.Y + Height / 2;
            float semiAxisZ = (float)el.SemiAxisZ;
            float semiAxisXOnPanel;
            // At 90 and 270 degrees the tangent below would be unbounded, so the Y semi-axis is
            // taken directly.
            if (Angle == 90 || Angle == 270)
            {
                semiAxisXOnPanel = (float)el.SemiAxisY;
            }
            else
            {
                // Computes |cos| * sqrt(Y^2 tan^2 + X^2), which equals sqrt(X^2 cos^2 + Y^2
                // sin^2). Example: X 4, Y 2 and Angle 60 give sqrt(16*0.25 + 4*0.75) = sqrt(7),
                // about 2.65; Angle 0 gives X.
                var rad = Angle / 180 * Math.PI;
                // y=ax+b
                // x^2/p^2 + y^2/q^2 = 1
                // ((x^2/p^2 + y^2/q^2)(q^2+p^2q^2tan^2)) = q^2+p^2q^2tan^2
                // (x^2q^2 + y^2p^2)(q^2+p^2q^2tan^2) = p^2q^2(1+tan^2)
                // tan = y/x
                // x^2q^2+y^2q^2p^2+x^2p^2q^2tan^2+y^2p^2q^2tan^2 = p^2q^2+p^2q^2tan^2
                // x^2 = p^2q^2/(q^2 + q^2p^2*tan^2)
                // x = |cos(Φ)|√(p^2q^2/(q^2tan^2+p^2) = |cos(Φ)|√(p^2q^2/(q^2sin^2/cos^2+p^2)) |cos(Φ)|/cos(Φ)=cos(Φ)
                // x = |cos(Φ)|√(p^2q^2cos^2/(q^2sin^2+p^2cos^2)
                semiAxisXOnPanel = (float)(Math.Abs(Math.Cos(rad)) * Math.Sqrt((el.SemiAxisY * el.SemiAxisY * Math.Tan(rad) * Math.Tan(rad)) + (el.SemiAxisX * el.SemiAxisX)));
            }

            float ry = semiAxisXOnPanel / (float)VecX.Length();
            float rz = semiAxisZ / (float)VecX.Length();
            g.DrawEllipse(pen, x - ry, y - rz, ry * 2, rz * 2);
            if (brush != null) g.FillEllipse(brush, x - ry, y - rz, ry * 2, rz * 2);
            if (own != null) own.Dispose();

            return new Tuple<float, float, float, float>(x, y, ry, rz);
        }
        /// <summary>
        /// Rotates a real-space point about the Z axis through the matrix centre (nx/2, ny/2,
        /// integer division), keeping Z. It rotates by Angle, or by -Angle when the flag is false.
        /// Example: Angle 90 with nx = ny = 100 turns matrix point (60, 50) into (50, 60).
        /// </summary>
        public D3 RotateRealpointByAngle(D3 realpoint, bool trueForAngle_falseForMinusAngle)
        {
        	var matrixpt = Vols[0].ToMatrixCoord(realpoint);
            var nx = Vols[0].Nx;
            var ny = Vols[0].Ny;
            var rad = Angle / 180 * Math.PI;
            if (!trueForAngle_falseForMinusAngle) rad = -rad;
            var cos = Math.Cos(rad);
            var sin = Math.Sin(rad);
            var x = (cos * (matrixpt.X - nx / 2)) - (sin * (matrixpt.Y - ny / 2));
            var y = (sin * (matrixpt.X - nx / 2)) + (cos * (matrixpt.Y - ny / 2));
            var v = Vols[0].ToRealCoord(new D3(x + nx / 2, y + ny / 2, matrixpt.Z));
            return v;
		}
    }
}
