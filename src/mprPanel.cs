/*
 * Renders slices through one or more volumes on a WinForms panel and draws markers over them. A
 * pixel (x, y) maps to the real point FovCenter + (x − Width/2)·VecX + (y − Height/2)·VecY. The
 * image is resampled into Bmp1 from the volumes in Vols, each coloured through the lookup tables
 * of the matching DisplayInfos entry. DrawFull resamples, copies Bmp1 into Bmp2, draws the
 * crosslines, ellipsoid cuts and corner texts on Bmp2 and paints it. DrawReusingPreviousBmp1 does
 * the same from the Bmp1 kept from the last resample. Vols, Trilinear and DisplayInfos are indexed
 * alike, and they, the vectors and FovCenter must be set before drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using System.Threading.Tasks;
using System.Diagnostics;

namespace Valvivio.Vallerix
{
    public class MprPanel : Panel
    {

        /// <summary>
        /// Static, so one stopwatch is shared by every MprPanel instance; writeDiagnosticRecord
        /// reads it without resetting it.
        /// </summary>
        static Stopwatch sw = new Stopwatch(); 
public Point? MyFocus_retired = null;


/// <summary>
/// Added as a child control and docked to the right edge in the constructor; nothing else in this
/// class reads it.
/// </summary>
public VScrollBar Scrollbar = new VScrollBar();




/// <summary>
/// These gate the overlay steps in DrawFull and DrawReusingPreviousBmp1; with both off, Bmp2 is a
/// plain copy of Bmp1 apart from the texts.
/// </summary>
public bool CrosslineCircleVisible = true;
public bool EllipsoidsVisible = true;

public D3 FovCenter { get; set; }
/// <summary>
/// Each of these setters builds a new D3 with one component replaced and the other two taken from
/// the current FovCenter.
/// </summary>
public double FovCenterX { set { this.FovCenter = new D3(value, this.FovCenter.Y, this.FovCenter.Z); } get { return this.FovCenter.X; } }
public double FovCenterY { set { this.FovCenter = new D3(this.FovCenter.X, value, this.FovCenter.Z); } get { return this.FovCenter.Y; } }
public double FovCenterZ { set { this.FovCenter = new D3(this.FovCenter.X, this.FovCenter.Y, value); } get { return this.FovCenter.Z; } }

/// <summary>
/// Real-space displacement of one pixel step to the right (VecX) and down (VecY); their lengths set
/// the zoom. VecInterslice is normalised before the overlays use it, so only its direction matters
/// there.
/// </summary>
public D3 VecX { get; set; }
public D3 VecY { get; set; }
public D3 VecInterslice { get; set; }

/// <summary>
/// Real-space point where drawCrossLine centres its ring and lines.
/// </summary>
public D3 LineCrossPoint { get; set; }
/// <summary>
/// Receives tab-separated millisecond readings from writeDiagnosticRecord, with one line ended per
/// DrawFull.
/// </summary>
public StringBuilder DiagnosticRecord = new StringBuilder();
public string Name = "";
public List<string> LeftTopTexts = new List<string>();
/// <summary>
/// Drawn by drawAllEllipsoids; IDs listed in EmpasizedEllipsoidIDs get a thicker pen, and that list
/// must not be null while Ellipsoids has entries.
/// </summary>
public List<Ellipsoid> Ellipsoids = new List<Ellipsoid>();
public List<int> EmpasizedEllipsoidIDs;
public Volume[] Vols;
/// <summary>
/// Bmp1 holds the bare resampled image; Bmp2 is Bmp1 plus overlays and is what reaches the screen,
/// so overlays can be redrawn without resampling.
/// </summary>
public Bitmap Bmp1;
public Bitmap Bmp2;
/// <summary>
/// One entry per volume, same index as Vols: Min and Constant map a sample to a lookup index, R/G/B
/// are the lookup tables and Weight the blend factor.
/// </summary>
public VolumeDisplayInfo[] DisplayInfos;
public Types Type;
/// <summary>
/// Selects which semi-axis drawEllipsoid treats as the slice normal; MIP and Other get no ellipsoid
/// cut.
/// </summary>
public enum Types
{
  Axial,
  Coronal,
  Sagittal,
  MIP,
  Other 
}

public MprPanel()
{
    this.Controls.Add(this.Scrollbar);
    this.Scrollbar.Dock = DockStyle.Right;
    // Under Mono the window is exposed after the first draw, which would leave the panel blank.
    this.Paint += (o, e) => { if (this.Bmp2 != null) e.Graphics.DrawImageUnscaled(this.Bmp2, 0, 0); };
}


/// <summary>
/// Per volume: true samples with the interpolating routine, false with nearest neighbour.
/// </summary>
public bool[] Trilinear;
public void SetVolume(params Volume[] volumes)
{
  
    
    SetVols(volumes);
}

public void SetVols(Volume[] volumes)
{
    this.Vols = volumes;
    // Every call resets interpolation to nearest neighbour for all volumes; ChangeVols keeps the
    // flags.
    this.Trilinear = new bool[this.Vols.Length];
}

/// <summary>
/// Semi-axes of the ring drawn around LineCrossPoint by drawCrossLine.
/// </summary>
public D3 CurrentSemiaxes;
public void SetVectors(D3 vectorX, D3 vectorY, D3 vectorInterslice)
{
    this.VecX = vectorX; 
    this.VecY = vectorY;
    this.VecInterslice = vectorInterslice;
}

public virtual void ChangeVols(int number, Volume newVolume)
{
    // Swaps one volume in place; Trilinear and DisplayInfos keep their entries for that index.
    this.Vols[number] = newVolume;
}

public D3 ToRealCoord(Point p)
{
    // Width/2 and Height/2 are integer divisions, so for a 201-pixel-wide panel pixel x = 100
    // lands exactly on FovCenter and x = 101 on FovCenter + VecX.
    return this.FovCenter + (p.X - Width/2) * VecX + (p.Y - Height/2)*VecY;
}
public D3 ToMatrixCoord(Point p, int matrixNo = 0)
{
    // Converts through real space into the voxel coordinates of volume matrixNo; the fast
    // renderers call this for three pixels to get an origin and per-pixel steps.
    return Vols[matrixNo].ToMatrixCoord(this.ToRealCoord(p));
}
public D3 ToMatrixCoord(Point p, Volume v)
{
    return v.ToMatrixCoord(this.ToRealCoord(p));
}


public bool IsAxial()
{
    return (this.Type == Types.Axial);
}
public bool IsCoronal()
{
    return (this.Type == Types.Coronal);
}
public bool IsSagittal()
{
    return (this.Type == Types.Sagittal);
}public bool IsOtherThanACS()
{
    // True only for Types.Other; Types.MIP returns false from all four of these checks.
    return (this.Type == Types.Other);
}



/// <summary>
/// Full redraw: resample into Bmp1, then rebuild Bmp2 and paint it. Returns without drawing when
/// the first volume is null.
/// </summary>
public void DrawFull()
{
    if (this.Vols[0] == null)
    {
        return;
    }
    // The stopwatch restarts here and writeDiagnosticRecord never resets it, so the first reading
    // is near 0 and the second covers createImageFastest.
    sw.Reset(); sw.Start();
    writeDiagnosticRecord();
    this.createImageFastest();

    writeDiagnosticRecord();
    // Overlays go onto the copy so Bmp1 stays unmarked for DrawReusingPreviousBmp1.
    this.copyBmp1ToBmp2();

    if (this.CrosslineCircleVisible)
    { 
      this.drawCrossLine();
    }


    if (this.EllipsoidsVisible)
    {
     this.drawAllEllipsoids();
    }
    this.drawTexts();
    this.transferBmp2ToScreen();

    this.DiagnosticRecord.AppendLine();
}

/// <summary>
/// Redraws overlays and texts without resampling; relies on Bmp1 having been filled by an earlier
/// DrawFull.
/// </summary>
public void DrawReusingPreviousBmp1() 
{
    if (this.Vols[0]==null)
    {
        return;
    }

    this.copyBmp1ToBmp2();

    if (this.CrosslineCircleVisible)
    {
        this.drawCrossLine();
    }
    if (this.EllipsoidsVisible)
    {
        this.drawAllEllipsoids();
    }

    this.drawTexts();
    this.transferBmp2ToScreen();


}


/// <summary>
/// Stops the clock only while the reading is formatted, then lets it run on, so successive readings
/// are cumulative from the last Reset.
/// </summary>
void writeDiagnosticRecord()
{
    sw.Stop();
    this.DiagnosticRecord.Append(string.Format("{0}\t",sw.ElapsedMilliseconds));
    sw.Start();
}

/// <summary>
/// Paints at once through CreateGraphics instead of waiting for a Paint event; the constructor's
/// Paint handler draws the same Bmp2 when the panel is repainted.
/// </summary>
public void transferBmp2ToScreen()
{
    using (Graphics g = this.CreateGraphics())
        g.DrawImageUnscaled(this.Bmp2, 0, 0);
}


/// <summary>
/// Per-pixel renderer over any number of volumes: every pixel is converted to real coordinates and
/// each volume is sampled there.
/// </summary>
unsafe void displayStandard() 
{
 // Bmp1 is reused across frames and only reallocated when missing or when the panel size has
 // changed.
 if (this.Bmp1 == null || this.Bmp1.Width != this.Width || this.Bmp1.Height != this.Height)
 {
     this.Bmp1 = new Bitmap(Width, Height, PixelFormat.Format32bppRgb);  
 }

        BitmapData bd = this.Bmp1.LockBits(
            new Rectangle(0, 0, this.Width, this.Height),
            ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);



        foreach (VolumeDisplayInfo di in DisplayInfos)
                {
                   di.Init();
                }

        for (int y = 0; y < Height; y++)
        {
            // A 32bpp row is exactly Width ints, so row y starts Width*y ints past Scan0.
            int* p = (int*)bd.Scan0 + Width * y;
         
            for (int x = 0; x < Width; x++)
            {
                D3 vo = this.ToRealCoord(new Point(x, y));

                    double rao = 0, gao=0, bao = 0;
                    for (int i = 0; i < Vols.Length; i++)
                    {
                        Volume v = Vols[i];
                        VolumeDisplayInfo di = DisplayInfos[i];

                        // Weight 0 skips the volume entirely, including its sampling.
                        if (di.Weight != 0) 
                        {
                            // Lookup index = (sample − Min) × Constant, truncated toward zero.
                            // With Min = 0, Constant = 0.5 and 256 entries, 300 gives 150, 600
                            // gives 300 and is clamped to 255, and −20 gives −10 and is clamped to
                            // 0.
                            int voxel = Trilinear[i] ? (int)((v.CalcBilinearOnRealCoordStandard(vo, 0) - di.Min) * di.Constant) :
                                (int)((v.CalcNearestNeighborOnRealCoordStandard(vo, 0) - di.Min) * di.Constant);

                            if (voxel > di.R.Length - 1) voxel = di.R.Length - 1;
                            else if (voxel < 0) voxel = 0;


                            // Each channel is the weighted sum of the volumes' table entries; the
                            // sums are packed as R<<16 | G<<8 | B, the 32bppRgb layout.
                            rao += di.Weight *di.R[voxel];
                            gao += di.Weight * di.G[voxel];
                            bao += di.Weight * di.B[voxel];
                        }
                    }
                    {
                        *p++ = ((int)rao << 16) + ((int)gao << 8) + (int)bao;
                    }
            }

        }
        this.Bmp1.UnlockBits(bd);


        transferBmp2ToScreen();

}

/// <summary>
/// Same output as displayStandard, but maps pixels (0,0), (1,0) and (0,1) into each volume's matrix
/// coordinates once and reaches pixel (x, k) as o + x·e1 + k·e2, taking the pixel-to-matrix mapping
/// as affine.
/// </summary>
unsafe void displayFast()
{
  if (this.Bmp1 == null || this.Bmp1.Width != this.Width || this.Bmp1.Height != this.Height) 
  {
      this.Bmp1 = new Bitmap(Width, Height, PixelFormat.Format32bppRgb);
  }

    BitmapData bd = Bmp1.LockBits(new Rectangle(0, 0, this.Width, this.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);


    foreach (VolumeDisplayInfo di in DisplayInfos) 
    {
      di.Init();
    }
    {

        D3[] o = new D3[Vols.Length];
        D3[] e1 = new D3[Vols.Length];
        D3[] e2 = new D3[Vols.Length];

        for (int i = 0; i < Vols.Length; i++)
        {
            o[i] = ToMatrixCoord(new Point(0, 0), i);
            e1[i] = ToMatrixCoord(new Point(1, 0), i) - o[i];
            e2[i] = ToMatrixCoord(new Point(0, 1), i) - o[i];
        }

//先へたに漸化式を使うより、単に1/Scaleを計算して行列掛け算したほうがコストが小さい場合が多い。
        Parallel.For(0, this.Height, delegate(int k)
        {
            // Each Parallel.For iteration k fills only row k, starting Width*k ints past Scan0.
            int* p = (int*)bd.Scan0 + Width * k;



            for (int x = 0; x < this.Width; x++)
            {
                double rao = 0, gao = 0, bao = 0;


                for (int i = 0; i < Vols.Length; i++)
                {
                    Volume v = Vols[i];
                    VolumeDisplayInfo di = DisplayInfos[i];

                    if (di.Weight != 0)
                    {
                        D3 poss = o[i] + x * e1[i] + k * e2[i];

                        // Nearest neighbour rounds each coordinate by adding 0.5 and truncating:
                        // 2.4 becomes index 2 and 2.6 becomes 3.
                        int voxel = Trilinear[i] ? (int)((v.CalcBilinearFastest(poss.X, poss.Y, poss.Z, 0) - di.Min) * di.Constant) :
                            (int)((v.GetVal((int)(poss.X + 0.5), (int)(poss.Y + 0.5), (int)(poss.Z + 0.5), 0) - di.Min) * di.Constant);
                        if (voxel > di.R.Length - 1) voxel = di.R.Length - 1;
                        else if (voxel < 0) voxel = 0;


                        rao += di.Weight * di.R[voxel];
                        gao += di.Weight * di.G[voxel];
                        bao += di.Weight * di.B[voxel];
                    }
                }

                *p++ = ((int)rao << 16) + ((int)gao << 8) + (int)bao;

            }





        });






        // Unlocked only after Parallel.For has returned, that is after every row has been written.
        this.Bmp1.UnlockBits(bd);

    }
    transferBmp2ToScreen();


}


/// <summary>
/// Exactly one volume takes the single path; any other count takes the dual path, which reads only
/// Vols[0] and Vols[1].
/// </summary>
protected virtual void createImageFastest()
{
    if (this.Vols.Length == 1)
    {
        this.createImageFastestSingleVolume();

        return;
    }

this.createImageFastestDualVolume();



   
}

        /// <summary>
        /// Two-volume renderer: display settings are copied into locals and each row is walked
        /// incrementally, adding the per-pixel step instead of recomputing the position.
        /// </summary>
        private unsafe void createImageFastestDualVolume()
        {


            if (this.Bmp1 == null || this.Bmp1.Width != this.Width || this.Bmp1.Height != this.Height)
            {
                this.Bmp1 = new Bitmap(Width, Height, PixelFormat.Format32bppRgb);
            }

            BitmapData bd = Bmp1.LockBits(new Rectangle(0, 0, this.Width, this.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);


            Volume v0 = Vols[0];
            Volume v1 = Vols[1];

            VolumeDisplayInfo di0 = DisplayInfos[0];
            VolumeDisplayInfo di1 = DisplayInfos[1];

            di0.Init();
            di1.Init();

            // Locals captured by the row delegate; the table arrays are shared references, not
            // copies.
            double d0w = di0.Weight;
            double d1w = di1.Weight;
            double d0c = di0.Constant;
            double d1c = di1.Constant;
            double d0m = di0.Min;
            double d1m = di1.Min;
            double[] d0R = di0.R;
            double[] d0G = di0.G;
            double[] d0B = di0.B;
            double[] d1R = di1.R;
            double[] d1G = di1.G;
            double[] d1B = di1.B;
            int len0 = d0R.Length;
            int len1 = d1R.Length;


            // o0/o1 are the matrix positions of pixel (0,0), e01/e11 the steps for one pixel right
            // and e02/e12 for one pixel down, for volume 0 and volume 1.
            D3 o0, e01, e02;
            D3 o1, e11, e12;
            {
                o0 = this.ToMatrixCoord(new Point(0, 0), v0);
                e01 = this.ToMatrixCoord(new Point(1, 0), v0)-o0;
                e02  = this.ToMatrixCoord(new Point(0, 1), v0) - o0;
          
                o1 = this.ToMatrixCoord(new Point(0, 0), v1);
                e11 = this.ToMatrixCoord(new Point(1, 0), v1) - o1;
                e12 = this.ToMatrixCoord(new Point(0, 1), v1) - o1;

                double o0x = o0.X;
                double o0y = o0.Y;
                double o0z = o0.Z;

                double o1x = o1.X;
                double o1y = o1.Y;
                double o1z = o1.Z;

                double e01x = e01.X;
                double e01y = e01.Y;
                double e01z = e01.Z;

                double e11x = e11.X;
                double e11y = e11.Y;
                double e11z = e11.Z;

                double e02x = e02.X;
                double e02y = e02.Y;
                double e02z = e02.Z;

                double e12x = e12.X;
                double e12y = e12.Y;
                double e12z = e12.Z;




                // Interpolation flags for Vols[0] and Vols[1] respectively, read once before the
                // parallel loop.
                bool trilinearPet = Trilinear[0];
                bool trilinearCt = Trilinear[1];


                Parallel.For(0, this.Height, delegate(int k)
                {
                    int* p = (int*)bd.Scan0 + Width * k;


                    // Start of row k is the origin plus k row steps; x then advances by adding e01
                    // and e11 per pixel.
                    double xoff0 = o0x + e02x * k;
                    double yoff0 = o0y + e02y * k;
                    double zoff0 = o0z + e02z * k;

                    double xoff1 = o1x+ e12x * k;
                    double yoff1 = o1y + e12y * k;
                    double zoff1 = o1z + e12z * k;




                    for (int x = 0; x < this.Width; x++)
                    {
                        int voxel0,  voxel1;


                        if (trilinearPet) 
                        {
                            voxel0 = (int)((v0.CalcBilinearFastest(xoff0,yoff0,zoff0, 0) - d0m) * d0c);
                        }
                        else 
                        {
                            voxel0 = (int)((v0.GetVal( (int)(xoff0 + 0.5), (int)(yoff0 + 0.5), (int)(zoff0 + 0.5),0) - d0m) * d0c); 
                        }
                        if (trilinearCt)
                        {
                            voxel1 = (int)((v1.CalcBilinearFastest(xoff1, yoff1, zoff1, 0) - d1m) * d1c);
                        }
                        else 
                        {
                            voxel1 = (int)((v1.GetVal((int)(xoff1 + 0.5), (int)(yoff1 + 0.5), (int)(zoff1 + 0.5), 0) - d1m) * d1c); 
                        }
                        

                        // Each index is clamped into its own table, since the two volumes' tables
                        // may differ in length.
                        if (voxel0 > len0 - 1) voxel0 = len0 - 1;
                        if (voxel1 > len1 - 1) voxel1 = len1 - 1;
                        if (voxel0 < 0) voxel0 = 0;
                        if (voxel1 < 0) voxel1 = 0;

                        // Weighted blend of both lookups: weights 0.5 and 0.5 with red entries 200
                        // and 100 give a red channel of 150.
                        int r = (int)(d0w * d0R[voxel0] + d1w * d1R[voxel1]);
                        int g = (int)(d0w * d0G[voxel0] + d1w * d1G[voxel1]);
                        int b = (int)(d0w * d0B[voxel0] + d1w * d1B[voxel1]);

                        *p = (r << 16) + (g << 8) + b;
                        p++;
                        // After x steps the position equals row start + x·e01, up to accumulated
                        // rounding.
                        xoff0 += e01x;
                        yoff0 += e01y;
                        zoff0 += e01z;
                        xoff1 += e11x;
                        yoff1 += e11y;
                        zoff1 += e11z;




                    }





                });
                this.Bmp1.UnlockBits(bd);

            }




        }



        /// <summary>
        /// One-volume renderer with the same incremental row walk as the dual version; colour comes
        /// straight from the lookup tables with no weight applied.
        /// </summary>
        private unsafe void createImageFastestSingleVolume()
        {

            if (this.Bmp1 == null || this.Bmp1.Width != this.Width || this.Bmp1.Height != this.Height)
            {
                this.Bmp1 = new Bitmap(Width, Height, PixelFormat.Format32bppRgb);
            }

            BitmapData bd = Bmp1.LockBits(new Rectangle(0, 0, this.Width, this.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);


            Volume v0 = Vols[0];


            VolumeDisplayInfo di0 = DisplayInfos[0];


            di0.Init();


            double d0w = di0.Weight; 
            double d0c = di0.Constant;  
            double d0m = di0.Min;      
            double[] d0R = di0.R;       
            double[] d0G = di0.G;
            double[] d0B = di0.B;
            

            int len0 = d0R.Length;
            

            D3 o0, e01, e02;
         
            {
                o0 = this.ToMatrixCoord(new Point(0, 0), v0);
                e01 = this.ToMatrixCoord(new Point(1, 0), v0) - o0;
                e02 = this.ToMatrixCoord(new Point(0, 1), v0) - o0;
            


                double o0x = o0.X;
                double o0y = o0.Y;
                double o0z = o0.Z;

              
                double e01x = e01.X;
                double e01y = e01.Y;
                double e01z = e01.Z;

               

                double e02x = e02.X;
                double e02y = e02.Y;
                double e02z = e02.Z;

              

                bool trilinearPet = Trilinear[0];
                

                Parallel.For(0, this.Height, delegate(int k)
                {
                    int* p = (int*)bd.Scan0 + Width * k;


                    double xoff0 = o0x + e02x * k;
                    double yoff0 = o0y + e02y * k;
                    double zoff0 = o0z + e02z * k;

                




                    for (int x = 0; x < this.Width; x++)
                    {
                       

                        int voxel0;



                    

                        if (trilinearPet)
                        {
                            voxel0 = (int)((v0.CalcBilinearFastest(xoff0, yoff0, zoff0, 0) - d0m) * d0c);
                        }
                        else
                        {
                            voxel0 = (int)((v0.GetVal((int)(xoff0 + 0.5), (int)(yoff0 + 0.5), (int)(zoff0 + 0.5), 0) - d0m) * d0c);
                        }
                     

                        

                       



                        if (voxel0 > len0 - 1) voxel0 = len0 - 1;
              
                        if (voxel0 < 0) voxel0 = 0;
          

                        // Table values are truncated to int before packing.
                        int r = (int)d0R[voxel0];
                        int g = (int)d0G[voxel0];
                        int b = (int)d0B[voxel0];

                        *p = (r << 16) + (g << 8) + b;
                        p++;
                        xoff0 += e01x;
                        yoff0 += e01y;
                        zoff0 += e01z;
                        





                    }





                });
                this.Bmp1.UnlockBits(bd);

                
            }




        }

        /// <summary>
        /// Bmp2 is reallocated on a size change, then Bmp1 is drawn over it unscaled so the
        /// overlays start from a fresh copy each frame.
        /// </summary>
        private void copyBmp1ToBmp2() 
        {
            if (this.Bmp2 == null || this.Bmp2.Width != this.Width || this.Bmp2.Height != this.Height)
            {
                this.Bmp2 = new Bitmap(Width, Height, PixelFormat.Format32bppRgb);
            }
            using (Graphics g = Graphics.FromImage(this.Bmp2)) 
            {
                g.DrawImageUnscaled(this.Bmp1, 0, 0);
            }

        }
        /// <summary>
        /// Draws a dashed ring of CurrentSemiaxes around LineCrossPoint, then four lines from the
        /// panel edges that stop at the ring, leaving the centre open.
        /// </summary>
        protected virtual void drawCrossLine()
        {
            Pen pen = new Pen(Color.FromArgb(255, 100, 100));
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
          
            using (Graphics g = Graphics.FromImage(Bmp2))
            {
                // drawEllipsoid draws the ring on its own Graphics and returns the pixel centre
                // and radii that place the lines.
                Ellipsoid el = new Ellipsoid(LineCrossPoint, CurrentSemiaxes);
                
                Tuple<float, float, float, float> t = this.drawEllipsoid(el,pen,null, null);
                
                float cx = t.Item1;
                float cy = t.Item2;
                float rx = t.Item3;
                float ry = t.Item4;
                // With cx = 100, cy = 80, rx = 10 and ry = 5 the vertical lines cover y 0–75 and
                // 85–Height, the horizontal ones x 0–90 and 110–Width. If the slice misses the
                // ring, rx and ry are 0 and the lines meet.
                g.DrawLine(pen, cx, 0, cx, cy - ry);
                g.DrawLine(pen, cx, cy + ry, cx, Height);//上下

                g.DrawLine(pen, 0, cy, cx - rx, cy);//左右
                g.DrawLine(pen, cx + rx, cy, Width, cy);//左右
            }
            pen.Dispose();
        }

        /// <summary>
        /// One Graphics for all ellipsoids; a fresh pen per ellipsoid, width 3 for emphasised IDs
        /// and 1 otherwise.
        /// </summary>
        private void drawAllEllipsoids()
        {
            using (Graphics g = Graphics.FromImage(Bmp2))
            {
                foreach(Ellipsoid el in this.Ellipsoids)
                {
                    Color c = Color.FromArgb(255, 50,50);
                    Pen p;
                    if (this.EmpasizedEllipsoidIDs.Contains(el.ID))
                    {
                        p = new Pen(c,3);
                    }
                    else
                    {
                        p = new Pen(c);
                    }
                    this.drawEllipsoid(el,p,null,g);
                    p.Dispose();
                }
            }
            
        }

        /// <summary>
        /// Circle version of drawEllipsoid: draws the cut of a sphere by the current slice and
        /// returns its pixel centre and radius.
        /// </summary>
        protected virtual Tuple<float,float,float> drawSphereRetired(Sphere sp, Pen pen,Graphics g =null)
        {
            // A Graphics opened here is disposed here.
            Graphics own = null;
            if (g == null)
            {
                g = own = Graphics.FromImage(this.Bmp2);
            }
            D3 interslice =  VecInterslice / VecInterslice.Length();
            // The result is used as offsets in units of VecX and VecY, that is pixels (X, Y), and
            // as distance along the unit slice normal (Z).
            D3 ps = PRALib.Solve(this.VecX,this.VecY, interslice, sp.Center-FovCenter);
                
             

            float cx = (float)ps.X + this.Width / 2;
            float cy = (float)ps.Y + this.Height / 2;

            // Cut radius by Pythagoras: radius 10 at distance 6 gives 8 real units, and with a
            // VecX length of 0.5 that is 16 pixels.
            float sliceRadius = (float)Math.Sqrt(sp.Radius *sp.Radius-ps.Z*ps.Z);
            float r = sliceRadius / (float)VecX.Length();

            // A slice farther from the centre than the radius misses the sphere (the root is
            // NaN): nothing is drawn and the radius is 0.
            if (float.IsNaN(r)) r = 0;
            else g.DrawEllipse(pen,cx-r,cy-r,r*2,r*2);
            if (own != null) own.Dispose();

            return new Tuple<float,float,float>(cx,cy,r);
        }
        /// <summary>
        /// Draws the cut of an axis-aligned ellipsoid by the current slice, optionally filled, and
        /// returns the pixel centre and radii; a Graphics passed in is left open for the caller.
        /// </summary>
        protected virtual Tuple<float,float,float,float >  drawEllipsoid( Ellipsoid el, Pen pen, Brush brush=null,Graphics g = null)
        {
            // A Graphics opened here is disposed here.
            Graphics own = null;
            if (g == null)
            {
                g = own = Graphics.FromImage(this.Bmp2);
            }
        D3 interslice =  VecInterslice / VecInterslice.Length();
        // As in drawSphereRetired, X and Y are pixel offsets from the panel centre and Z the
        // distance from the slice plane.
        D3 ps = PRALib.Solve(this.VecX, this.VecY, interslice, el.Center-FovCenter);
            
        float cx = (float)ps.X + this.Width/2;
        float cy = (float)ps.Y + this.Height / 2;

        double dSquare = ps.Z * ps.Z;

        float horizontalSemiAxis = 0;
        float verticalSemiAxis = 0;
        // For Types.MIP and Types.Other, both semi-axes stay 0, so only a degenerate ellipse is drawn.
        if (this.Type == Types.Axial)
        {
             // Axial slices cut across Z, so SemiAxisZ is set against the distance and the X and Y
             // semi-axes shrink by lf. SemiAxisZ 10 and distance 6 give lf = 0.8, so SemiAxisX 20
             // becomes 16.
             float lf = (float)Math.Sqrt(1 - dSquare / (el.SemiAxisZ * el.SemiAxisZ));

                 horizontalSemiAxis = (float)el.SemiAxisX * lf;
                 verticalSemiAxis = (float)el.SemiAxisY * lf;
        }
        else if (this.Type == Types.Coronal)
        {
            // Coronal slices cut across Y: the X and Z semi-axes scale by lf.
            float lf = (float)Math.Sqrt(1 - dSquare / (el.SemiAxisY * el.SemiAxisY));

                 horizontalSemiAxis = (float)el.SemiAxisX * lf;
                 verticalSemiAxis = (float)el.SemiAxisZ * lf;
        }
        else if (this.Type == Types.Sagittal)
        {

            // Sagittal slices cut across X: the Y and Z semi-axes scale by lf.
            float lf = (float)Math.Sqrt(1 - dSquare / (el.SemiAxisX * el.SemiAxisX));

             horizontalSemiAxis = (float)el.SemiAxisY * lf;
             verticalSemiAxis = (float)el.SemiAxisZ * lf;

        }
       


        // Both radii are divided by VecX's length, converting real units to pixels when VecY has
        // the same length; 16 real units at 0.5 per pixel give 32 pixels.
        float rx = horizontalSemiAxis / (float)VecX.Length();
        float ry = verticalSemiAxis / (float)VecX.Length();

        // A slice that misses the ellipsoid (NaN above) has no cut: nothing is drawn and the
        // radii are 0.
        bool missed = float.IsNaN(rx) || float.IsNaN(ry);
        if (missed) rx = ry = 0;
        else g.DrawEllipse(pen, cx - rx, cy - ry, rx * 2, ry * 2);
        // The fill is applied only when the cut exists, and is painted after the outline.
        if (brush != null && !missed)  
        {
            g.FillEllipse(brush, cx - rx, cy - ry, rx * 2, ry * 2);
        }
        if (own != null) own.Dispose();
        return new Tuple<float,float,float,float>(cx,cy,rx,ry);
        }


        /// <summary>
        /// Writes LeftTopTexts one per line from the top-left corner, in a colour chosen against
        /// the image beneath.
        /// </summary>
        private void drawTexts()
        {
            if (LeftTopTexts.Count == 0)
            {
                return;
            }


            Font f = new Font("Consolas", 10);
            
            Color lc = determineAppropreateLetterColor();
            using (Graphics g = Graphics.FromImage(Bmp2))
            using (SolidBrush b = new SolidBrush(lc))
            {
                for (int i = 0; i < this.LeftTopTexts.Count; i++)
                {
                    // Line i sits i font heights below the top.
                    g.DrawString(this.LeftTopTexts[i], f, b, new PointF(0, i*f.Height));
                }
            
            }
            f.Dispose();

        }

        /// <summary>
        /// Picks white or black from Bmp2's top-left pixel, read after the crosslines and
        /// ellipsoids have been drawn.
        /// </summary>
        private Color determineAppropreateLetterColor()
        {
            Color ans;
            Color topLeft = Bmp2.GetPixel(0, 0);
            // The channel sum runs 0–765 and below 384 counts as dark: (100,100,100) sums to 300
            // and gets white text, (200,150,100) sums to 450 and gets black.
            if (topLeft.R + topLeft.G + topLeft.B < 384)
            {
                ans = Color.White;
            }
            else
            {
                ans = Color.Black;
            }
            return ans;
        }
    }

}
