/*
 * Mouse actions, undo history and segmentation routines for a form that shows two volumes: Vpet
 * holds the voxel values and Vlabel holds an integer label per voxel. The view handlers change a
 * panel's FovCenter, VecX and VecY from the mouse movement since previousMousePosition, then
 * redraw the panels they touched. The polygon handlers collect screen vertices in PolygonVertexes
 * for one panel. A double click turns those vertices into voxels whose TUMOR bits are set or
 * cleared. Each routine that rewrites Vlabel calls pushHistory before its first write, so
 * popHistory and redo can restore run-length encoded snapshots of Vlabel.Vd.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valvivio.Vallerix
{
    public partial class PetCtForm : System.Windows.Forms.Form
    {
        #region mouse behavior
        /// <summary>
        /// Writes 10000 into Vpet at each voxel whose real-space centre lies inside one of the
        /// ellipsoids, then redraws all panels. The change goes into the value volume, not Vlabel,
        /// so the undo history does not record it.
        /// </summary>
        private void fillInsideSphere()
        {
            foreach (var ellipsoid in ellipsoids)
            {
                Sphere sphe = null;
                // The exact type comparison sends only plain Sphere instances to the radius test;
                // any other type takes the semi-axis branch.
                if (ellipsoid.GetType() == typeof(Sphere))
                {
                    sphe = (Sphere)ellipsoid;
                }
                if (ellipsoid.GetType() == typeof(Sphere))
                {
                    // The search box runs from the index of centre minus radius to the index of
                    // centre plus radius on each axis, with the X and Y upper ends widened by one
                    // voxel. For example, if the X ends map to 3 and 7, x runs from 3 to 8
                    // inclusive.
                    int sX = Vpet.ToMatrixCoord(sphe.Center - new D3(sphe.Radius, 0, 0)).I3.X;
                    int eX = Vpet.ToMatrixCoord(sphe.Center + new D3(sphe.Radius, 0, 0)).I3.X + 1;
                    int sY = Vpet.ToMatrixCoord(sphe.Center - new D3(0, sphe.Radius, 0)).I3.Y;
                    int eY = Vpet.ToMatrixCoord(sphe.Center + new D3(0, sphe.Radius, 0)).I3.Y + 1;
                    int sZ = Vpet.ToMatrixCoord(sphe.Center - new D3(0, 0, sphe.Radius)).I3.Z;
                    int eZ = Vpet.ToMatrixCoord(sphe.Center + new D3(0, 0, sphe.Radius)).I3.Z;
                    // The Z ends are put in order before the widening, so the loop runs even when
                    // a larger real Z maps to a smaller index.
                    if (sZ > eZ) { var swap = sZ; sZ = eZ; eZ = swap; }
                    eZ++;
                    int count = 0;
                    for (int z = sZ; z <= eZ; z++)
                    {
                        for (int y = sY; y <= eY; y++)
                        {
                            for (int x = sX; x <= eX; x++)
                            {
                                D3 pos = Vpet.ToRealCoord(new D3(x, y, z));
                                D3 dist = pos - sphe.Center;
                                // Comparing squared lengths avoids a square root; a voxel exactly
                                // on the surface counts as inside.
                                if (dist.LengthSquare() <= sphe.Radius * sphe.Radius)
                                {
                                    Vpet.SetVal(x, y, z, 0, 10000);
                                    count++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For an ellipsoid, each axis of the box comes from that axis's own semi-axis,
                    // so the box fits an axis-aligned shape.
                    int sX = Vpet.ToMatrixCoord(ellipsoid.Center - new D3(ellipsoid.SemiAxisX, 0, 0)).I3.X;
                    int eX = Vpet.ToMatrixCoord(ellipsoid.Center + new D3(ellipsoid.SemiAxisX, 0, 0)).I3.X + 1;
                    int sY = Vpet.ToMatrixCoord(ellipsoid.Center - new D3(0, ellipsoid.SemiAxisY, 0)).I3.Y;
                    int eY = Vpet.ToMatrixCoord(ellipsoid.Center + new D3(0, ellipsoid.SemiAxisY, 0)).I3.Y + 1;
                    int sZ = Vpet.ToMatrixCoord(ellipsoid.Center - new D3(0, 0, ellipsoid.SemiAxisZ)).I3.Z;
                    int eZ = Vpet.ToMatrixCoord(ellipsoid.Center + new D3(0, 0, ellipsoid.SemiAxisZ)).I3.Z;
                    if (sZ > eZ) { var swap = sZ; sZ = eZ; eZ = swap; }
                    eZ++;
                    int count = 0;
                    for (int z = sZ; z <= eZ; z++)
                    {
                        for (int y = sY; y <= eY; y++)
                        {
                            for (int x = sX; x <= eX; x++)
                            {
                                D3 pos = Vpet.ToRealCoord(new D3(x, y, z));
                                D3 dist = pos - ellipsoid.Center;
                                // The normalised quadric sum is at most 1 inside or on the
                                // surface. With semi-axes (4,4,2) and offset (2,0,1) the sum is
                                // 4/16 + 0 + 1/4 = 0.5, so the voxel is filled.
                                if (
                                    dist.X * dist.X / (ellipsoid.SemiAxisX * ellipsoid.SemiAxisX)
                                    + dist.Y * dist.Y / (ellipsoid.SemiAxisY * ellipsoid.SemiAxisY)
                                    + dist.Z * dist.Z / (ellipsoid.SemiAxisZ * ellipsoid.SemiAxisZ)
                                    <= 1.0
                                )
                                {
                                    Vpet.SetVal(x, y, z, 0, 10000);
                                    count++;
                                }
                            }
                        }
                    }
                }
            }
            drawAll();
        }
        /// <summary>
        /// Turns each MIP panel by 5 in Angle, rebuilds its projection, and redraws only those
        /// panels, so each call advances the rotation by one step.
        /// </summary>
        private void animationOfMip()
        {
            var MipPanels = panels.Where(x => x.Type == MprPanel.Types.MIP).ToList();
            foreach (var x in MipPanels)
            {
                // A panel whose Type is MIP must be a MipPanel instance, or this cast throws
                // InvalidCastException.
                var mipPanel = (MipPanel)x;
                mipPanel.Angle += 5;
                mipPanel.CreateMip();
            }
            draw(MipPanels);
        }
        /// <summary>
        /// Matches the (MprPanel, MouseEventArgs) signature of the other mouse actions and leaves
        /// every panel unchanged.
        /// </summary>
        private void doNothing(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {
        }
        private void placeWall(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {

        }
        /// <summary>
        /// The pixel movement since previousMousePosition, times the panel's real-space vectors per
        /// screen pixel, gives a real-space shift. For example, dx = 3, dy = 0 and VecX = (0.5,0,0)
        /// give (1.5,0,0). Subtracting it from FovCenter makes the image follow the cursor. The
        /// method reads previousMousePosition but does not update it.
        /// </summary>
        private void pan(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {
            List<MprPanel> panelsGroup = getGroupedPanels(p);
            foreach (var px in panelsGroup)
            {
                D3 shift = ((px.VecX) * (e.X - previousMousePosition.X) + (px.VecY) * (e.Y - previousMousePosition.Y));
                px.FovCenter -= shift;
            }
            draw(panelsGroup);
        }
        /// <summary>
        /// The scale factor is 1.01 to the power of the vertical drag. Dragging down 10 pixels
        /// gives about 1.105, so each pixel covers about 10.5% more space and the view zooms out.
        /// Dragging up gives a factor below 1 and zooms in, and no vertical movement gives 1. Each
        /// grouped panel gets the same factor.
        /// </summary>
        private void zoom(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {
            List<MprPanel> panelsGroup = getGroupedPanels(p);
            foreach (var px in panelsGroup)
            {
                double mag = Math.Pow(1.01, e.Y - previousMousePosition.Y);
                px.VecX *= mag;
                px.VecY *= mag;
            }
            draw(panelsGroup);
        }
        private void scroll(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {
            // Only exact MprPanel instances scroll, so a MipPanel ignores this action.
            if (p.GetType() == typeof(MprPanel))
            {
                // The slice moves along VecInterslice against the vertical drag. A drag of +2
                // pixels shifts the centre by -2 times VecInterslice.
                D3 scrollingVector = (p.VecInterslice) * -1 * (e.Y - previousMousePosition.Y);
                D3 newFovCenter = p.FovCenter + scrollingVector;
                List<MprPanel> panelsGroup = getGroupedPanels(p);
                foreach (var px in panelsGroup)
                {
                    // Every grouped panel takes the full new centre computed from p, not just its
                    // own shifted centre, so all grouped panels end up centred on the same point.
                    px.FovCenter = newFovCenter;
                }
                draw(panelsGroup);
            }
        }
        /// <summary>
        /// Moves each axial panel to pos.Z, each coronal panel to pos.Y and each sagittal panel to
        /// pos.X, then redraws everything. MIP panels keep their position.
        /// </summary>
        private void syncronizeAllMprPanelPositions(D3 pos)
        {
            foreach (var px in panels)
            {
                if (px.Type == MprPanel.Types.Axial)
                {
                    px.FovCenterZ = pos.Z;
                }
                if (px.Type == MprPanel.Types.Coronal)
                {
                    px.FovCenterY = pos.Y;
                }
                if (px.Type == MprPanel.Types.Sagittal)
                {
                    px.FovCenterX = pos.X;
                }
            }
            drawAll();
        }
        private void syncronizeAllMprPanelPositions(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {
            // The click is converted to real coordinates in the clicked panel. Each orientation
            // passes the two coordinates lying in its own plane to the other orientations and
            // leaves its own slice unchanged.
            D3 re = p.ToRealCoord(e.Location);

            if (p.Type == MprPanel.Types.Axial)
            {
                foreach (MprPanel px in panels)
                {
                    if (px.Type == MprPanel.Types.Coronal)
                    {
                        px.FovCenterY = re.Y;
                    }
                    if (px.Type == MprPanel.Types.Sagittal)
                    {
                        px.FovCenterX = re.X;
                    }
                }
            }
            else if (p.Type == MprPanel.Types.Coronal)
            {
                foreach (MprPanel px in panels)
                {
                    if (px.Type == MprPanel.Types.Axial)
                    {
                        px.FovCenterZ = re.Z;
                    }
                    if (px.Type == MprPanel.Types.Sagittal)
                    {
                        px.FovCenterX = re.X;
                    }
                }
            }
            else if (p.Type == MprPanel.Types.Sagittal)
            {
                foreach (MprPanel px in panels)
                {
                    if (px.Type == MprPanel.Types.Axial)
                    {
                        px.FovCenterZ = re.Z;
                    }
                    if (px.Type == MprPanel.Types.Coronal)
                    {
                        px.FovCenterY = re.Y;
                    }
                }
            }
            else if (p.Type == MprPanel.Types.MIP)
            {
                // The point is first rotated back by the MIP panel's angle. The double-click code
                // treats Y as the MIP projection direction, and a click gives no depth along it,
                // so only Z and X are passed on.
                re = ((MipPanel)p).RotateRealpointByAngle(re, false);
                foreach (MprPanel px in panels)
                {
                    if (px.Type == MprPanel.Types.Axial)
                    {
                        px.FovCenterZ = re.Z;
                    }
                    if (px.Type == MprPanel.Types.Sagittal)
                    {
                        px.FovCenterX = re.X;
                    }
                }
            }
            drawAll();
        }
        /// <summary>
        /// Vertices are stored as screen points of the panel. A click on another panel makes it the
        /// panel the polygon belongs to.
        /// </summary>
        private void mouseLtDownInPolygonMode(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {
            if (p == panelOnWhichPolygonIsDrawing)
            {
                PolygonVertexes.Add((e.Location));
            }
            else
            {
                panelOnWhichPolygonIsDrawing = p;
                PolygonVertexes.Add((e.Location));
            }
        }
        /// <summary>
        /// Needs at least three vertices on the panel being drawn. The vertices go from screen to
        /// real to fractional voxel coordinates, then to 2D by dropping the panel's normal axis,
        /// and are rasterised. Each inside pixel goes back to 3D on the slice of the first vertex,
        /// or, for the MIP, to a whole column. The TUMOR bits of the labelled voxels it covers are
        /// then set or cleared.
        /// </summary>
        private void mouseDbClickInPolygonMode(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {
            if (p == panelOnWhichPolygonIsDrawing && PolygonVertexes.Count > 2)
            {
                var PolygonVertexes3D = new List<D3>();
                foreach (var v in PolygonVertexes)
                {
                    PolygonVertexes3D.Add(Vpet.ToMatrixCoord(p.ToRealCoord(v)));
                }
                var plist = new List<D2>();
                foreach (var px in PolygonVertexes3D)
                {
                    // Axial panels keep (X,Y), coronal panels keep (X,Z) and sagittal panels keep
                    // (Y,Z). The MIP keeps (X,Z) like a coronal view, because its columns run
                    // along Y.
                    if ((p == mprPanelA1) || (p == mprPanelA2))
                    {
                        plist.Add(new D2(px.X, px.Y));
                    }
                    else if ((p == mprPanelC1) || (p == mprPanelC2))
                    {
                        plist.Add(new D2(px.X, px.Z));
                    }
                    else if ((p == mprPanelS1) || (p == mprPanelS2))
                    {
                        plist.Add(new D2(px.Y, px.Z));
                    }
                    else if ((p == mipPanel1))
                    {
                        plist.Add(new D2(px.X, px.Z));
                    }
                }
                var pointsInPolygon = Roi.GetAllPixelsInPolygon(plist);
                var plist2 = new List<I3>();

                // This one-voxel volume only fills the variable. For the MIP it is replaced by a
                // buffer built from Vlabel, which this code reads over Vpet's dimensions.
                Volume bufferVolume = new Volume(1,1,1,1,1,1,1);
                if((p == mipPanel1))
                {
                    bufferVolume = Vlabel.CloneWithoutVd();
                    bufferVolume.CreateBlankVd();
                }
                foreach(var px in pointsInPolygon)
                {
                    if ((p == mprPanelA1) || (p == mprPanelA2))
                    {
                        // Adding 0.5 before the int cast rounds the slice index to the nearest
                        // voxel for non-negative values. For example, 12.6 becomes 13.
                        plist2.Add(new I3(px.X, px.Y, (int)(PolygonVertexes3D[0].Z + .5)));
                    }
                    else if ((p == mprPanelC1) || (p == mprPanelC2))
                    {
                        plist2.Add(new I3(px.X, (int)(PolygonVertexes3D[0].Y + .5), px.Y));
                    }
                    else if ((p == mprPanelS1) || (p == mprPanelS2))
                    {
                        plist2.Add(new I3((int)(PolygonVertexes3D[0].X + .5), px.X, px.Y));
                    }
                    else if((p == mipPanel1))
                    {
                        // For the MIP, the whole line along Y at each (x,z) is marked with 1,
                        // because the projection gives no depth.
                        for (int j = 0; j < Vpet.Ny;++j)
                        {
                            bufferVolume.SetVal(px.X, j, px.Y, 0, 1.0f);
                        }
                    }
                }
                if ((p == mipPanel1))
                {
                    // Rotating the buffer by the negative MIP angle maps the marked columns back
                    // into the unrotated volume. Only voxels still holding exactly 1.0f are
                    // collected, so any voxel whose value the rotation changed is left out.
                    bufferVolume = bufferVolume.RotateZFast(-mipPanel1.Angle);
                    for (int k = 0; k < Vpet.Nz; ++k)
                    {
                        for (int j = 0; j < Vpet.Ny; ++j)
                        {
                            for (int i = 0; i < Vpet.Nx; ++i)
                            {
                                if (bufferVolume.GetVal(i, j, k, 0) == 1.0f)
                                {
                                    plist2.Add(new I3(i, j, k));
                                }
                            }
                        }
                    }
                }
                // The snapshot is taken before any label changes, so one undo restores the labels
                // from before the polygon.
                pushHistory();
                if (!isPolygonColumn)
                {
                    // Only labelled voxels change; background (label 0) stays 0. interestIsTumor
                    // chooses between OR, which sets the TUMOR bits, and AND-NOT, which clears
                    // them, and the other bits of the label are kept.
                    foreach (var px in plist2)
                    {
                        int level = (int)Vlabel.GetVal(px, 0);
                        if (level != 0)
                        {
                            int resultLevel;
                            if (interestIsTumor)
                            {
                                resultLevel = (level | TUMOR);
                            }
                            else
                            {
                                resultLevel = (level & ~TUMOR);
                            }
                            Vlabel.SetVal(px, 0, resultLevel);
                        }
                    }
                }
                else
                {
                    // Column mode first collects the distinct nonzero labels found on the
                    // polygon's own slice. It then walks every voxel on the line through each
                    // inside pixel along the panel's normal, changing only voxels that carry one
                    // of those labels. A region touched on this slice is therefore changed through
                    // the full depth, but only within the polygon outline.
                    var labelList = new List<int>();
                    foreach (var px in plist2)
                    {
                        int label = (int)Vlabel.GetVal(px, 0);
                        if (label != 0 && !labelList.Contains(label))
                        {
                            labelList.Add(label);
                        }
                    }
                    foreach (var px in plist2)
                    {
                        if ((p == mprPanelA1) || (p == mprPanelA2))
                        {
                            for (int i = 0; i < Vlabel.Nz; ++i)
                            {
                                var label1 = (int)Vlabel.GetVal(px.X, px.Y, i, 0);
                                if (labelList.Contains(label1))
                                {
                                    int resultLevel;
                                    if (interestIsTumor)
                                    {
                                        resultLevel = (label1 | TUMOR);
                                    }
                                    else
                                    {
                                        resultLevel = (label1 & ~TUMOR);
                                    }
                                    Vlabel.SetVal(px.X, px.Y, i, 0, resultLevel);
                                }
                            }
                        }
                        else if ((p == mprPanelC1) || (p == mprPanelC2))
                        {
                            for (int i = 0; i < Vlabel.Ny; ++i)
                            {
                                var label1 = (int)Vlabel.GetVal(px.X, i, px.Z, 0);
                                if (labelList.Contains(label1))
                                {
                                    int resultLevel;
                                    if (interestIsTumor)
                                    {
                                        resultLevel = (label1 | TUMOR);
                                    }
                                    else
                                    {
                                        resultLevel = (label1 & ~TUMOR);
                                    }
                                    Vlabel.SetVal(px.X, i, px.Z, 0, resultLevel);
                                }
                            }
                        }
                        else if ((p == mprPanelS1) || (p == mprPanelS2))
                        {
                            for (int i = 0; i < Vlabel.Nx; ++i)
                            {
                                var label1 = (int)Vlabel.GetVal(i, px.Y, px.Z, 0);
                                if (labelList.Contains(label1))
                                {
                                    int resultLevel;
                                    if (interestIsTumor)
                                    {
                                        resultLevel = (label1 | TUMOR);
                                    }
                                    else
                                    {
                                        resultLevel = (label1 & ~TUMOR);
                                    }
                                    Vlabel.SetVal(i, px.Y, px.Z, 0, resultLevel);
                                }
                            }
                        }
                    }
                }
                // Clearing the drawing panel and the vertices together ends the polygon, so the
                // next left click starts a new one.
                panelOnWhichPolygonIsDrawing = null;
                PolygonVertexes.Clear();
                mipPanel1.CreateMip();
                drawAll();
            }
        }

        private void mouseRtDownInPolygonMode(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }
        private void mouseMoveInPolygonMode(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {
            // The finished edges are redrawn first, then a rubber-band line runs from the last
            // vertex to the cursor. It is drawn straight onto the panel's surface, so the next
            // repaint removes it. A vertex always exists here, because a panel only becomes the
            // drawing panel in the handler that adds one.
            if (p == panelOnWhichPolygonIsDrawing)
            {
                drawIncompletePolygon(p);
                using (var graphics = p.CreateGraphics())
                using (var pen = new System.Drawing.Pen(System.Drawing.Color.White, 3))
                    graphics.DrawLine(pen, PolygonVertexes[PolygonVertexes.Count - 1], e.Location);
            }
        }
        /// <summary>
        /// Toggles the TUMOR bits of the whole connected region under the click. The region is
        /// grown from the seed voxel through face neighbours that carry exactly the seed's label.
        /// </summary>
        private void markAsTumorOrNS(MprPanel p, System.Windows.Forms.MouseEventArgs e)
        {
            var seedVoxel = Vpet.ToMatrixCoord(p.ToRealCoord(e.Location)).I3r;
            var label = (int)Vlabel.GetVal(seedVoxel, 0);
            // On background the search widens in screen-pixel circles of radius 1 to 29 and takes
            // the first labelled voxel it finds. If none is found, nothing changes and no history
            // entry is pushed.
            if (label == 0)
            {
                bool found = false;
                for (int rad = 1; rad < 30 && !found; ++rad)
                {
                    var allp = new Roi(new I3(e.X, e.Y, 0), rad, Roi.Shape.CircleA, "").GetAllPoint();
                    for (int i = 0; i < allp.Length; ++i)
                    {
                        var nearbyVoxel = Vpet.ToMatrixCoord(p.ToRealCoord(new System.Drawing.Point(allp[i].X,
                                                                       allp[i].Y))).I3r;
                        var val = (int)Vlabel.GetVal(nearbyVoxel, 0);
                        if (val != 0)
                        {
                            seedVoxel = nearbyVoxel;
                            label = val;
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    return;
                }
            }
            // XOR flips the TUMOR bits, so a plain label gains them and a tumor label loses them,
            // and one action reverses the other.
            int reverse = label ^ TUMOR;
            int adr = Vlabel.GetVdAddress(seedVoxel.X, seedVoxel.Y, seedVoxel.Z, 0);
            // In the flat data array x varies fastest, so ±1, ±Nx and ±Nx·Ny step to the six face
            // neighbours.
            int[] neighbors = new int[] {
                               -1, 1,
                               -Vlabel.Nx, Vlabel.Nx,
                               -Vlabel.Nx * Vlabel.Ny, Vlabel.Nx * Vlabel.Ny
            };
            var island = new IslandLabeling(Vlabel.Vd, 0.0, neighbors, 0);
            int[] res = island.RegionGrowingExact(adr, label, reverse);
            // History is pushed after the growing but before the first write, so the snapshot
            // still holds the labels from before the toggle.
            pushHistory();
            for (int i = 0; i < res.Length; ++i)
            {
                // Only nonzero entries of the result are copied, so voxels outside the grown
                // region keep their labels.
                if (res[i] != 0)
                {
                    Vlabel.Vd[i] = res[i];
                }
            }
            drawWithRenewingMip();
        }
        #endregion

        /// <summary>
        /// Saves Vlabel.Vd as a run-length snapshot on the undo stack; Vpet is not saved. Any new
        /// edit empties the redo stack, because those states no longer follow from the current
        /// labels. Both stacks are created on first use.
        /// </summary>
        private void pushHistory()
        {
            if (HistoryForUndo == null)
            {
                HistoryForUndo = new Stack<RunLengthEncoding>();
            }
            if (HistoryForRedo == null)
            {
                HistoryForRedo = new Stack<RunLengthEncoding>();
            }
            HistoryForUndo.Push(RunLengthEncoding.Encode(Vlabel.Vd));
            HistoryForRedo.Clear();
        }
        /// <summary>
        /// Undo: the current labels go onto the redo stack, and the newest undo snapshot is decoded
        /// into Vlabel.Vd. This method does not redraw. An empty undo stack only reports a message.
        /// </summary>
        private void popHistory()
        {
            if (HistoryForUndo == null)
            {
                HistoryForUndo = new Stack<RunLengthEncoding>();
            }
            if (HistoryForRedo == null)
            {
                HistoryForRedo = new Stack<RunLengthEncoding>();
            }
            if (HistoryForUndo.Count > 0)
            {
                HistoryForRedo.Push(RunLengthEncoding.Encode(Vlabel.Vd));

                var rle = HistoryForUndo.Pop();
                Vlabel.Vd = rle.Decode();
            }
            else
            {
                PRAMain.Report("No history.");
            }
        }
        /// <summary>
        /// Redo is the mirror of popHistory, and an empty redo stack only reports a message.
        /// </summary>
        private void redo()
        {
            if (HistoryForUndo == null)
            {
                HistoryForUndo = new Stack<RunLengthEncoding>();
            }
            if (HistoryForRedo == null)
            {
                HistoryForRedo = new Stack<RunLengthEncoding>();
            }
            if (HistoryForRedo.Count > 0)
            {
                // The current labels go onto undo, so an undo can return to them, and the popped
                // snapshot is decoded as the current labels.
                var rle = HistoryForRedo.Pop();
                HistoryForUndo.Push(RunLengthEncoding.Encode(Vlabel.Vd));
                Vlabel.Vd = rle.Decode();
            }
            else
            {
                PRAMain.Report("Not able to redo.");
            }
        }

        /// <summary>
        /// Hill-climbing segmentation. From each labelled voxel it steps through Vpet to the
        /// highest face neighbour until no neighbour is strictly higher. Each voxel then takes the
        /// number of the peak it reached, in ascending order of peak address.
        /// </summary>
        private void searchPeak()
        {
            pushHistory();
            // Offset 0 comes first, so the climb stays put unless a neighbour is strictly higher,
            // and ties keep the earlier direction.
            int[] neighbors = new int[] {
             0,
             -1, 1,
             -Vpet.Nx, Vpet.Nx,
             -Vpet.Nx * Vpet.Ny, Vpet.Nx * Vpet.Ny
            };
            var peakAddresses = new List<int>();
            for (int i = 0; i < Vlabel.Length; ++i)
            {
                if (Vlabel.Vd[i] > 0)
                {
                    int s = i;
                    int argMax;
                    // Example along x with values 3,5,9,7: starting at 5 the climb moves to 9.
                    // Both neighbours of 9 are lower, so argMax is 0 there and the loop stops.
                    do
                    {
                        float max = float.MinValue;
                        argMax = -1;
                        for (int j = 0; j < neighbors.Length; ++j)
                        {
                            if (max < Vpet.Vd[s + neighbors[j]])
                            {
                                max = Vpet.Vd[s + neighbors[j]];
                                argMax = j;
                            }
                        }
                        s += neighbors[argMax];
                    } while (argMax != 0);
                    // Each voxel temporarily holds the flat address of its peak, which the next
                    // loop replaces with a peak number.
                    Vlabel.Vd[i] = s;
                    if (!peakAddresses.Contains(s))
                    {
                        peakAddresses.Add(s);
                    }
                }
            }
            peakAddresses.Sort();

            // Peaks are numbered 1 to n in the sorted address order, so the same volume always
            // gets the same numbering.
            for (int i = 0; i < peakAddresses.Count; ++i)
            {
                var peakAddress = peakAddresses[i];
                for (int j = 0; j < Vlabel.Length; ++j)
                {
                    if (Vlabel.Vd[j] == peakAddress)
                    {
                        Vlabel.Vd[j] = i + 1;
                    }
                }
            }
            var color = mprPanelA2.DisplayInfos[0].ColorTable;
            // The fixed seed gives the same colours on each run for a given number of peaks.
            // Channel values from 1 to 199 avoid pure black and near-white. Entry i colours label
            // i.
            var ri = new Random(123);
            for (int i = 1; i < (peakAddresses.Count + 1); ++i)
            {
                color[i] = System.Drawing.Color.FromArgb(ri.Next(1, 200), ri.Next(1, 200), ri.Next(1, 200));
            }
            mprPanelA2.DisplayInfos[0].ColorTable = color;
            drawAll();
        }

        /// <summary>
        /// Splits the voxels labelled 255 by nearest local maximum. First every 255 voxel that no
        /// voxel in its 3x3x3 block exceeds in Vpet becomes a peak. Then every 255 voxel takes the
        /// number of its nearest peak. The peak count is reported, and colours are assigned as in
        /// searchPeak.
        /// </summary>
        private void pickUpPeaks()
        {
            pushHistory();
            int labelId = 255;
            I3[] neighbors = new I3[] {
             new I3(-1,-1,-1),
             new I3(-1,-1, 0),
             new I3(-1,-1, 1),
             new I3(-1, 0,-1),
             new I3(-1, 0, 0),
             new I3(-1, 0, 1),
             new I3(-1, 1,-1),
             new I3(-1, 1, 0),
             new I3(-1, 1, 1),
             new I3( 0,-1,-1),
             new I3( 0,-1, 0),
             new I3( 0,-1, 1),
             new I3( 0, 0,-1),
             new I3( 0, 0, 0),
             new I3( 0, 0, 1),
             new I3( 0, 1,-1),
             new I3( 0, 1, 0),
             new I3( 0, 1, 1),
             new I3( 1,-1,-1),
             new I3( 1,-1, 0),
             new I3( 1,-1, 1),
             new I3( 1, 0,-1),
             new I3( 1, 0, 0),
             new I3( 1, 0, 1),
             new I3( 1, 1,-1),
             new I3( 1, 1, 0),
             new I3( 1, 1, 1)
            };
            var peaks = new List<I3>();
            for (int z = 0; z < Vlabel.Nz; ++z)
            {
                for (int y = 0; y < Vlabel.Ny; ++y)
                {
                    for (int x = 0; x < Vlabel.Nx; ++x)
                    {
                        if (Vlabel.GetVal(x, y, z, 0) == labelId)
                        {
                            // The flag stays true when no neighbour in the 3x3x3
                            // block is higher, so the voxel is a local maximum. The offset (0,0,0)
                            // compares the voxel with itself and never clears the flag. Equal
                            // neighbours do not clear it, so a flat top yields several peaks.
                            bool isLocalMaximum = true;
                            var point = new I3(x, y, z);
                            for (int i = 0; i < neighbors.Length; ++i)
                            {
                                if (Vpet.GetVal(point, 0) < Vpet.GetVal((point + neighbors[i]), 0))
                                {
                                    isLocalMaximum = false;
                                    break;
                                }
                            }
                            if (isLocalMaximum)
                            {
                                peaks.Add(point);
                            }
                        }
                    }
                }
            }
            PRAMain.Report(peaks.Count);
            //assignment
            for (int z = 0; z < Vlabel.Nz; ++z)
            {
                for (int y = 0; y < Vlabel.Ny; ++y)
                {
                    for (int x = 0; x < Vlabel.Nx; ++x)
                    {
                        if (Vlabel.GetVal(x, y, z, 0) == labelId)
                        {
                            // nearestPeak holds the index of the nearest peak. Each voxel
                            // of label 255 gets the index of its nearest peak by squared voxel
                            // distance, plus one, as labels start from 1; ties go to the lower
                            // index. With no peaks, every such voxel is set to 0.
                            var nearestPeak = -1;
                            double min = Double.MaxValue;
                            var point = new I3(x, y, z);
                            for (int i = 0; i < peaks.Count; ++i)
                            {
                                // Example: a voxel at (5,5,5) with peaks at (4,5,5) and (8,5,5)
                                // has squared distances 1 and 9, so it gets label 1.
                                var dist = I3.DistanceSquare(peaks[i], point);
                                if (min > dist)
                                {
                                    min = dist;
                                    nearestPeak = i;
                                }
                            }
                            Vlabel.SetVal(point, 0, nearestPeak + 1);
                        }
                    }
                }
            }
            var color = mprPanelA2.DisplayInfos[0].ColorTable;
            var ri = new Random(123);
            for (int i = 1; i < (peaks.Count + 1); ++i)
            {
                color[i] = System.Drawing.Color.FromArgb(ri.Next(1, 200), ri.Next(1, 200), ri.Next(1, 200));
            }
            mprPanelA2.DisplayInfos[0].ColorTable = color;

            drawAll();


        }
        /// <summary>
        /// Returns the voxel indices whose real-space centres lie within the radius of the sphere
        /// centre. The indices are not clipped to the volume, so a sphere near the edge can give
        /// indices outside it.
        /// </summary>
        private List<I3> getAllPointsInSphere(Sphere sp)
        {

            int sX = Vpet.ToMatrixCoord(sp.Center - new D3(sp.Radius, 0, 0)).I3.X;
            int eX = Vpet.ToMatrixCoord(sp.Center + new D3(sp.Radius, 0, 0)).I3.X;
            int sY = Vpet.ToMatrixCoord(sp.Center - new D3(0, sp.Radius, 0)).I3.Y;
            int eY = Vpet.ToMatrixCoord(sp.Center + new D3(0, sp.Radius, 0)).I3.Y;
            int sZ = Vpet.ToMatrixCoord(sp.Center - new D3(0, 0, sp.Radius)).I3.Z;
            int eZ = Vpet.ToMatrixCoord(sp.Center + new D3(0, 0, sp.Radius)).I3.Z;
            // The index bounds are swapped per axis because ToMatrixCoord may map a larger real
            // coordinate to a smaller index. After the swap the larger end is widened by a voxel,
            // so centres near the edge are still tested.
            if (sX > eX) { var swap = sX; sX = eX; eX = swap; }
            if (sY > eY) { var swap = sY; sY = eY; eY = swap; }
            if (sZ > eZ) { var swap = sZ; sZ = eZ; eZ = swap; }
            eX++; eY++; eZ++;
            var list = new List<I3>();
            for (int z = sZ; z <= eZ; z++)
            {
                for (int y = sY; y <= eY; y++)
                {
                    for (int x = sX; x <= eX; x++)
                    {
                        D3 pos = Vpet.ToRealCoord(new D3(x, y, z));
                        D3 dist = sp.Center - pos;
                        if (dist.LengthSquare() <= sp.Radius * sp.Radius)
                        {
                            list.Add(new I3(x, y, z));
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Same box search as getAllPointsInSphere, but with the axis-aligned quadric test on each
        /// semi-axis. A voxel exactly on the surface is included, and the indices are not clipped
        /// to the volume.
        /// </summary>
        private List<I3> getAllPointsInEllipsoid(Ellipsoid el)
        {

            int sX = Vpet.ToMatrixCoord(el.Center - new D3(el.SemiAxisX, 0, 0)).I3.X;
            int eX = Vpet.ToMatrixCoord(el.Center + new D3(el.SemiAxisX, 0, 0)).I3.X;
            int sY = Vpet.ToMatrixCoord(el.Center - new D3(0, el.SemiAxisY, 0)).I3.Y;
            int eY = Vpet.ToMatrixCoord(el.Center + new D3(0, el.SemiAxisY, 0)).I3.Y;
            int sZ = Vpet.ToMatrixCoord(el.Center - new D3(0, 0, el.SemiAxisZ)).I3.Z;
            int eZ = Vpet.ToMatrixCoord(el.Center + new D3(0, 0, el.SemiAxisZ)).I3.Z;
            if (sX > eX) { var swap = sX; sX = eX; eX = swap; }
            if (sY > eY) { var swap = sY; sY = eY; eY = swap; }
            if (sZ > eZ) { var swap = sZ; sZ = eZ; eZ = swap; }
            eX++; eY++; eZ++;
            var list = new List<I3>();
            for (int z = sZ; z <= eZ; z++)
            {
                for (int y = sY; y <= eY; y++)
                {
                    for (int x = sX; x <= eX; x++)
                    {
                        D3 pos = Vpet.ToRealCoord(new D3(x, y, z));
                        D3 dist = pos - el.Center;
                        if (
                            dist.X * dist.X / (el.SemiAxisX * el.SemiAxisX)
                            + dist.Y * dist.Y / (el.SemiAxisY * el.SemiAxisY)
                            + dist.Z * dist.Z / (el.SemiAxisZ * el.SemiAxisZ)
                            <= 1.0
                        )
                        {
                            list.Add(new I3(x, y, z));
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Returns the largest Vpet value in the list, where it first occurs, and the mean. For
        /// values 2,5,5,1 it gives max 5 at the second point and mean 3.25. An empty list makes
        /// plist[0] throw.
        /// </summary>
        private Tuple<double, I3, double> getMaxMean(List<I3> plist)
        {
            double max = double.MinValue;
            double sum = 0;
            I3 argMax = plist[0];
            foreach (var x in plist)
            {
                var val = Vpet.GetVal(x, 0);
                if (val > max)
                {
                    max = val;
                    argMax = x;
                }
                sum += val;
            }
            return new Tuple<double, I3, double>(max, argMax, sum / plist.Count);
        }

        /// <summary>
        /// Labels the whole volume by fixed threshold: connected regions over the threshold with at
        /// least the given voxel count become labels. The result replaces every label in Vlabel.
        /// </summary>
        private void fixedThresholdSegment()
        {
            // The first input is an absolute uptake threshold;
            // the second input is the minimum region size in voxels.
            var threshold_Nullable = InputBox.InputDouble("Fixed threshold", 3.0, 0.001, 10000);
            // A cancelled dialog gives null, and the method returns before any volume changes.
            if (!threshold_Nullable.HasValue) return;
            var voxelThreshold_Nullable = InputBox.InputInt(
                "Minimum number of voxels that can make up tumor", 4, 1, 10000);
            if (!voxelThreshold_Nullable.HasValue) return;
            var threshold = threshold_Nullable.Value;
            var voxelThreshold = voxelThreshold_Nullable.Value;

            // Zeroing the outer shell of Vpet keeps border voxels below any accepted threshold,
            // since the smallest is 0.001. No region can then contain a border voxel, whose
            // flat-array neighbours would leave the array or wrap to the opposite face. This edit
            // to Vpet is not in the undo history.
            for (int y = 0; y < Vpet.Ny; ++y)
            {
                for (int x = 0; x < Vpet.Nx; ++x)
                {
                    Vpet.SetVal(x, y, 0, 0, 0);
                    Vpet.SetVal(x, y, Vpet.Nz - 1, 0, 0);
                }
            }
            for (int z = 0; z < Vpet.Nz; ++z)
            {
                for (int x = 0; x < Vpet.Nx; ++x)
                {
                    Vpet.SetVal(x, 0, z, 0, 0);
                    Vpet.SetVal(x, Vpet.Ny - 1, z, 0, 0);
                }
            }
            for (int z = 0; z < Vpet.Nz; ++z)
            {
                for (int y = 0; y < Vpet.Ny; ++y)
                {
                    Vpet.SetVal(0, y, z, 0, 0);
                    Vpet.SetVal(Vpet.Nx - 1, y, z, 0, 0);
                }
            }
            var neighbors =
              new int[] {
        -1, 1,
        -Vpet.Nx, Vpet.Nx,
        -Vpet.Nx*Vpet.Ny, Vpet.Nx*Vpet.Ny
              };
            var island = new IslandLabeling(Vpet.Vd,
                                            threshold,
                                            neighbors,
                                            voxelThreshold);
            var result = island.SearchWholeVolume();
            // History is pushed after labelling but before the copy, so undo returns to the labels
            // from before the segmentation.
            pushHistory();
            for (int i = 0; i < Vlabel.Length; ++i)
            {
                Vlabel.Vd[i] = result.Item1[i];
            }
            drawWithRenewingMip();
        }
        /// <summary>
        /// For each ellipsoid the threshold is the given percentage of the largest value inside it.
        /// For example, a max of 12.5 at 40% gives 5.0. A region is then grown from that maximum
        /// voxel over values between the threshold and float.MaxValue, and its voxels are labelled
        /// 100 + TUMOR.
        /// </summary>
        private void relativeThresholdSegment()
        {
            var relThreshold_Nullable = InputBox.InputDouble("Relative threshold (%)", 40.0, 0.001, 100);
            if (!relThreshold_Nullable.HasValue) return;
            // The border of Vpet is zeroed as in fixedThresholdSegment, so growth cannot reach a
            // border voxel while the threshold is above zero.
            for (int y = 0; y < Vpet.Ny; ++y)
            {
                for (int x = 0; x < Vpet.Nx; ++x)
                {
                    Vpet.SetVal(x, y, 0, 0, 0);
                    Vpet.SetVal(x, y, Vpet.Nz - 1, 0, 0);
                }
            }
            for (int z = 0; z < Vpet.Nz; ++z)
            {
                for (int x = 0; x < Vpet.Nx; ++x)
                {
                    Vpet.SetVal(x, 0, z, 0, 0);
                    Vpet.SetVal(x, Vpet.Ny - 1, z, 0, 0);
                }
            }
            for (int z = 0; z < Vpet.Nz; ++z)
            {
                for (int y = 0; y < Vpet.Ny; ++y)
                {
                    Vpet.SetVal(0, y, z, 0, 0);
                    Vpet.SetVal(Vpet.Nx - 1, y, z, 0, 0);
                }
            }
            pushHistory();
            foreach (var el in ellipsoids)
            {
                var pointsInEllipsoid = getAllPointsInEllipsoid(el);
                var result = getMaxMean(pointsInEllipsoid);
                // The nullable multiplication is safe because HasValue was checked above, so
                // threshold always has a value.
                var threshold = result.Item1 * relThreshold_Nullable / 100;
                var argMaxPos = result.Item2;
                var adr = Vlabel.GetVdAddress(argMaxPos.X, argMaxPos.Y, argMaxPos.Z, 0);
                var neighbors =
                  new int[] {
               -1, 1,
               -Vpet.Nx, Vpet.Nx,
               -Vpet.Nx*Vpet.Ny, Vpet.Nx*Vpet.Ny
                  };
                var island = new IslandLabeling(Vpet.Vd, 0, neighbors, 1);

                var res = island.RegionGrowingThreshold(adr, (float)threshold, float.MaxValue, 100 + TUMOR);
                for (int i = 0; i < res.Length; ++i)
                {
                    // Only grown voxels are written. Where ellipsoids overlap, the later
                    // ellipsoid's result is the one kept.
                    if (res[i] != 0)
                    {
                        Vlabel.Vd[i] = res[i];
                    }
                }
            }
            drawWithRenewingMip();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer,
            // and the base form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
