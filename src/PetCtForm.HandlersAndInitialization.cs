/*
 * Connects the PET-CT viewer's menus, buttons and ROI list to viewing operations, and sets the
 * form up once two volumes are loaded. The setup methods depend on each other through shared
 * fields. PET and CT are told apart before the label volume is derived from PET. The panel list is
 * built before the loops that walk it. Color layers must exist before changeCTwindow indexes them,
 * and the view is centred only once volumes are set. Most handlers change shared state, such as
 * CurrentEllipsoidAxes, the ellipsoid list or display windows, then call drawAll so every panel
 * repaints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Valvivio.Vallerix
{
    public partial class PetCtForm : Form
    {

        /// <summary>
        /// Each axis button steps by one and holds the axis within 1 to 300, so at 300 an increment
        /// leaves 300. The text boxes are refreshed before the redraw so they match what is drawn.
        /// </summary>
        private void btAxisYinc_Click(object sender, EventArgs e)
        {
            if (CurrentEllipsoidAxes.Y < 300) CurrentEllipsoidAxes.Y += 1; else CurrentEllipsoidAxes.Y = 300;
            updateTextBoxEllipsoidAxses();
            drawAll();
        }

        private void btAxisZdec_Click(object sender, EventArgs e)
        {
            if (CurrentEllipsoidAxes.Z > 1) CurrentEllipsoidAxes.Z -= 1; else CurrentEllipsoidAxes.Z = 1;
            updateTextBoxEllipsoidAxses();
            drawAll();
        }

        private void btAxisZinc_Click(object sender, EventArgs e)
        {
            if (CurrentEllipsoidAxes.Z < 300) CurrentEllipsoidAxes.Z += 1; else CurrentEllipsoidAxes.Z = 300;
            updateTextBoxEllipsoidAxses();
            drawAll();
        }

        /// <summary>
        /// Undo and redo both redraw through drawWithRenewingMip rather than drawAll.
        /// </summary>
        private void miUndo_Click(object sender, EventArgs e)
        {
            popHistory();
            drawWithRenewingMip();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            redo();
            drawWithRenewingMip();
        }

        /// <summary>
        /// transferBmp2ToScreen runs first and the outline is drawn over its result, in white, 3
        /// pixels wide. DrawLines needs at least two points, hence the count check; with zero or
        /// one vertex nothing is drawn. Drawing on CreateGraphics is not kept, so the next repaint
        /// of the panel clears it.
        /// </summary>
        private void drawIncompletePolygon(MprPanel p)
        {
            p.transferBmp2ToScreen();
            using (var g = p.CreateGraphics())
            {
                if (PolygonVertexes.Count > 1)
                {
                    using (var pen = new Pen(Color.White, 3)) g.DrawLines(pen, PolygonVertexes.ToArray());
                }
            }
        }

        private void miSummary_Click(object sender, EventArgs e)
        {
            summary();
        }

        /// <summary>
        /// Each preset passes an upper and a lower bound, in that order, then hands the clicked
        /// button to btCtScaleSub.
        /// </summary>
        private void btCtDefault_Click(object sender, EventArgs e)
        {
            changeCTwindow(210, -130);
            btCtScaleSub(sender);
        }

        private void btCTlung_Click(object sender, EventArgs e)
        {
            changeCTwindow(200, -1600);
            btCtScaleSub(sender);
        }

        private void btCTbone_Click(object sender, EventArgs e)
        {
            changeCTwindow(2200, -800);
            btCtScaleSub(sender);
        }

        private void btCTother_Click(object sender, EventArgs e)
        {
            // Each prompt returns null on cancel, and either cancel leaves the window unchanged.
            var level = InputBox.InputInt("Window center (window level)", 0, -10000, 10000);
            if (level == null) return;

            // The width must be positive, else max falls to or below min and the grey scale is
            // inverted or flat.
            var width = InputBox.InputInt("Window width", 400, 1, 10000);
            if (width == null) return;

            // Halving in doubles keeps odd widths whole, so level 40 and width 401 give max 240.5
            // and min -160.5.
            var max = level + width / 2.0;
            var min = level - width / 2.0;
            // The casts only drop the nullable wrapper, since both inputs were checked for null.
            changeCTwindow((double)max, (double)min);

            btCtScaleSub(sender);
        }

        /// <summary>
        /// Writes one pair of CT bounds into the CT layer of the nine plane panels that show CT. CT
        /// is layer 1 in the fused and label panels, which were given (PET or label, CT), and layer
        /// 0 in the CT-only panels. The PET-only and MIP panels are left alone.
        /// </summary>
        private void changeCTwindow(double max, double min)
        {
            mprPanelA1.DisplayInfos[1].Max = max;
            mprPanelA1.DisplayInfos[1].Min = min;

            mprPanelA2.DisplayInfos[1].Max = max;
            mprPanelA2.DisplayInfos[1].Min = min;

            mprPanelA4.DisplayInfos[0].Max = max;
            mprPanelA4.DisplayInfos[0].Min = min;

            mprPanelC1.DisplayInfos[1].Max = max;
            mprPanelC1.DisplayInfos[1].Min = min;

            mprPanelC2.DisplayInfos[1].Max = max;
            mprPanelC2.DisplayInfos[1].Min = min;

            mprPanelC4.DisplayInfos[0].Max = max;
            mprPanelC4.DisplayInfos[0].Min = min;

            mprPanelS1.DisplayInfos[1].Max = max;
            mprPanelS1.DisplayInfos[1].Min = min;

            mprPanelS2.DisplayInfos[1].Max = max;
            mprPanelS2.DisplayInfos[1].Min = min;

            mprPanelS4.DisplayInfos[0].Max = max;
            mprPanelS4.DisplayInfos[0].Min = min;

            drawAll();
        }

        /// <summary>
        /// The check mark is flipped here and its new state is pushed to every entry of panels, MIP
        /// panels included.
        /// </summary>
        private void miCrosslineVisibility_Click(object sender, EventArgs e)
        {
            miCrosslineVisibility.Checked = !miCrosslineVisibility.Checked;
            foreach (MprPanel p in panels)
            {
                p.CrosslineCircleVisible = miCrosslineVisibility.Checked;
            }
            drawAll();
        }

        private void miSphereRoiVisibility_Click(object sender, EventArgs e)
        {
            miSphereRoiVisibility.Checked = !miSphereRoiVisibility.Checked;
            foreach (MprPanel p in panels)
            {
                p.EllipsoidsVisible = miSphereRoiVisibility.Checked;
            }
            drawAll();
        }

        private void miEliminateExcept_Click(object sender, EventArgs e)
        {
            eliminateExcept();
        }

        private void miIntratumorLabel_Click(object sender, EventArgs e)
        {
            intratumorLabel();
        }

        private void miSearchPeak_Click(object sender, EventArgs e)
        {
            searchPeak();
        }

        private void miVariousThresholds_Click(object sender, EventArgs e)
        {
            variousThresholds();
        }

        private void miPickUpPeaks_Click(object sender, EventArgs e)
        {
            pickUpPeaks();
        }

        private void miNewSphericalRoi_Click(object sender, EventArgs e)
        {
            addNewEllipsoidRoi();
        }

        private void miFillInsideSphere_Click(object sender, EventArgs e)
        {
            fillInsideSphere();
        }

        private void miGetTimeRecord_Click(object sender, EventArgs e)
        {
            // Joins the diagnostic records of five panels, one per line, into one text window.
            new TextViewerForm(mprPanelA1.DiagnosticRecord.ToString() + "\r\n"
                                + mprPanelA2.DiagnosticRecord.ToString() + "\r\n"
                                + mprPanelC1.DiagnosticRecord.ToString() + "\r\n"
                                + mprPanelC2.DiagnosticRecord.ToString() + "\r\n"
                                + mipPanel1.DiagnosticRecord.ToString()
                                ).Show();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // Changes only panel A1's in-plane axes, to directions 45 degrees between X and Y; no
            // redraw is requested here.
            mprPanelA1.VecX = new D3(0.7, 0.7, 0);
            mprPanelA1.VecY = new D3(-0.7, 0.7, 0);
        }

        private void btRelativeThresholdSegment_Click(object sender, EventArgs e)
        {
            relativeThresholdSegment();
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            addNewEllipsoidRoi();
        }

        private void tmrMip_Tick(object sender, EventArgs e)
        {
            animationOfMip();
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            // toolStripMenuItem1 is the MIP animation item itself (CheckOnClick), whose check
            // state has already flipped when this runs.
            tmrMip.Enabled = toolStripMenuItem1.Checked;
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        private void cmDeleteSphere_Click(object sender, EventArgs e)
        {
            deleteItem();
        }

        private void miListViewRoiToClipboard_Click(object sender, EventArgs e)
        {
            PRALib.ListviewToClipboard(lvRoi);
        }

        private void miLvroiUpdate_Click(object sender, EventArgs e)
        {
            updateEllipsoidListView();
        }

        private void cmThisIsLiver_Click(object sender, EventArgs e)
        {
            thisIsLiver();
        }

        private void buttonEx1_Click_1(object sender, EventArgs e)
        {
            // The new ellipsoid, with axes 60, 40 and 100, sits at the current crossline point.
            // The same instance goes into the form's list and each panel's list, so a change to it
            // shows everywhere, while removal must reach every list.
            var el = new Ellipsoid(getCurrentLineCrossPoint(), 60, 40, 100);
            ellipsoids.Add(el); // update ellipsoid list
            panels.ForEach(p => p.Ellipsoids.Add(el)); // update ellipsoid list
            drawAll();
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            string input = InputBox.InputString("X,Y,Z axes", "10 20 30");
            if (input == null) return;
            D3 axes;
            // Any exception from D3.Parse ends in the same message and leaves the axes as they
            // were. Input "0 150 500" gives axes 1, 150, 300.
            try { axes = D3.Parse(input); }
            catch { MessageBox.Show("Three numbers are needed."); return; }
            // Each axis is held within 1 to 300, as the increment and decrement buttons hold it.
            CurrentEllipsoidAxes = new D3(Math.Min(Math.Max(axes.X, 1), 300), Math.Min(Math.Max(axes.Y, 1), 300), Math.Min(Math.Max(axes.Z, 1), 300));
            drawAll();
        }

        private void miPreference_Click(object sender, EventArgs e)
        {
            new PetCtPreferenceForm(this).Show();
        }

        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            new PetCtFormSegmentationForm().ShowDialog();
        }

        private void miRoiListVisible_Click(object sender, EventArgs e)
        {
            // The check state is read as it stands when this runs. Checked leaves 200 pixels for
            // the right pane: a width of 1000 with a 4-pixel splitter puts the splitter at 796.
            // Unchecked gives the right pane no width.
            if (miRoiListVisible.Checked)
            {
                splitContainer1.SplitterDistance = splitContainer1.Width - splitContainer1.SplitterWidth - 200;
            }
            else
            {
                splitContainer1.SplitterDistance = splitContainer1.Width - splitContainer1.SplitterWidth;
            }
        }

        private void cmThisIsTumor_Click(object sender, EventArgs e)
        {
            thisIsTumor();
        }

        private void cmThisIsBrain_Click(object sender, EventArgs e)
        {
            thisIsBrain();
        }

        private void cmThisIsBloodPool_Click(object sender, EventArgs e)
        {
            thisIsBloodpool();
        }

        private void cmThisIsBladder_Click(object sender, EventArgs e)
        {
            thisIsBladder();
        }

        private void cmThisIsNonspecific_Click(object sender, EventArgs e)
        {
            thisIsNonspecific();
        }

        private void lvRoi_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Row i of the list is taken as ellipsoid i, so the list must keep the order of
            // ellipsoids. The event also fires on deselection, when the count is zero and nothing
            // moves.
            if (lvRoi.SelectedIndices.Count > 0)
            {
                int idx = lvRoi.SelectedIndices[0];
                var el = ellipsoids[idx];
                syncronizeAllMprPanelPositions(el.Center);
            }
        }

        private void tbAxisZ_TextChanged(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Draws panel A1's first-layer color table as a strip 10 pixels wide, one row per
            // entry, flipped so entry 0 is at the bottom. With 256 entries, entry 0 lands on row
            // 255 and entry 255 on row 0.
            var ci = mprPanelA1.DisplayInfos[0];
            var colors = ci.ColorTable;
            var bmp = new Bitmap(10, colors.Length);

            for (int i = 0; i < colors.Length; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    bmp.SetPixel(j, colors.Length - 1 - i, colors[i]);
                }
            }

            var bitmapForm = new BitmapForm();
            bitmapForm.pictureBox1.Image = bmp;
            // As an owned form it stays in front of this form.
            bitmapForm.Owner = this;
            bitmapForm.Show();
        }

        private void PetCtForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Vallerix PET-CT Version 0.9.1 Copyright 2013 Jane Example", "About");
        }

        private void initializeClut()
        {
            // GetFiles throws if the CLUT folder beside the executable is missing. One entry is
            // added per file, named by the file name.
            var clutFolder = new DirectoryInfo(Application.StartupPath + @"\CLUT");
            foreach (var file in clutFolder.GetFiles())
            {
                miClut.DropDownItems.Add(file.Name);
            }

            // Add(string) makes items without a click handler, so a second pass hooks
            // miChangeClut_Click to every entry, including any the menu held before.
            foreach (ToolStripItem i in miClut.DropDownItems)
            {
                i.Click += new EventHandler(miChangeClut_Click);
            }
        }

        private void initializeLayouts()
        {
            var fi = new FileInfo(Application.StartupPath + @"\petctlayouts.txt");
            if (fi.Exists)
            {
                using (var sr = new StreamReader(fi.FullName))
                {
                    while (!sr.EndOfStream)
                    {
                        var line = sr.ReadLine();
                        // A line must split at ']' into exactly two parts, so lines with no ']' or
                        // with more than one are skipped. "[Two rows] A1 C1" gives an item named
                        // "Two rows" whose Tag holds "A1 C1". A missing file adds nothing.
                        var items = line.Split(new char[] { ']' });

                        if (items.Length == 2)
                        {
                            string name = items[0].Trim(new char[] { '[' }).Trim();
                            var item = new ToolStripMenuItem(name, null, miChangeLayout_Click);
                            item.Tag = items[1].Trim();

                            miLayout.DropDownItems.Add(item);
                        }
                    }
                }
            }
        }

        private void determinePetOrCt(Volume v1, Volume v2)
        {
            // PETと CTの判定
            if (v1.Modality == "PT" && v2.Modality == "CT") { Vpet = v1; Vct = v2; return; }
            // Modality tags PT and CT decide first, in either order.
            if (v1.Modality == "CT" && v2.Modality == "PT") { Vpet = v2; Vct = v1; return; }

            // Failing that, the volume with the larger Px becomes PET.
            if (v1.Px < v2.Px) { Vpet = v2; Vct = v1; return; }
            if (v1.Px > v2.Px) { Vpet = v1; Vct = v2; return; }

            // With equal Px the user chooses: 0 means the first volume is PET, 1 the second, and
            // cancel counts as 0.
            int? petIndex = InputBox.InputInt("Cannot automatically detect which one is the PET volume.\r\n Specify the PET volume:", 0, 0, 1);
            if (petIndex == null) petIndex = 0;
            if (petIndex == 0)
            {
                Vpet = v1;
                Vct = v2;
            }
            else
            {
                Vpet = v2;
                Vct = v1;
            }
        }


        private void initializeGroupOfMprPanels()
        {
            panelGroup = new List<List<MprPanel>>();
            // Each plane row holds four panels in the order fused, label, PET, CT, followed by the
            // two MIP panels.
            panelGroup.Add(new List<MprPanel>() { mprPanelA1, mprPanelA2, mprPanelA3, mprPanelA4 });
            panelGroup.Add(new List<MprPanel>() { mprPanelC1, mprPanelC2, mprPanelC3, mprPanelC4 });
            panelGroup.Add(new List<MprPanel>() { mprPanelS1, mprPanelS2, mprPanelS3, mprPanelS4 });
            panelGroup.Add(new List<MprPanel>() { mipPanel1, mipPanel2 });

            panels = new List<MprPanel>();

            // panels flattens the groups in the same order, giving fourteen entries, which the
            // later setup loops and many handlers walk.
            foreach (var panelGr in panelGroup)
            {
                foreach (var p in panelGr) panels.Add(p);
            }
        }


        private void initilizeMouseFunctions()
        {
            // Starting bindings: a middle-button drag pans, and with Ctrl held it zooms; every
            // other action does nothing.
            mouseMove = doNothing;

            mouseLtDown = doNothing;
            mouseLtMove = doNothing;
            mouseLtUp = doNothing;

            mouseRtDown = doNothing;
            mouseRtMove = doNothing;
            mouseRtUp = doNothing;

            mouseMdDown = doNothing;
            mouseMdMove = pan;
            mouseMdMoveWCtrl = zoom;
            mouseMdUp = doNothing;

            mouseDbClick = doNothing;
        }

        private void initilizeVolumes()
        {
            // Vlabel is derived from Vpet, so the label volume follows the PET volume's layout
            // rather than CT's. Vpet must already be chosen.
            Vlabel = Vpet.CloneWithoutVd();
            Vlabel.CreateBlankVd();

            // The argument order here fixes the layer order that DisplayInfos follows in
            // initializeColorScale.
            mprPanelA1.SetVolume(Vpet, Vct);
            mprPanelA2.SetVolume(Vlabel, Vct);
            mprPanelA3.SetVolume(Vpet);
            mprPanelA4.SetVolume(Vct);

            mprPanelC1.SetVolume(Vpet, Vct);
            mprPanelC2.SetVolume(Vlabel, Vct);
            mprPanelC3.SetVolume(Vpet);
            mprPanelC4.SetVolume(Vct);

            mprPanelS1.SetVolume(Vpet, Vct);
            mprPanelS2.SetVolume(Vlabel, Vct);
            mprPanelS3.SetVolume(Vpet);
            mprPanelS4.SetVolume(Vct);

            // The first MIP panel shows PET with labels, the second PET alone.
            mipPanel1.SetVolume(Vpet, Vlabel);
            mipPanel2.SetVolume(Vpet);
        }

        private void initializeMprPanelDirectionVectorsAndScrollBar()
        {
            mprPanelA1.Name = "AxiFus";
            mprPanelA2.Name = "AxiMTV";
            mprPanelA3.Name = "AxiPET";
            mprPanelA4.Name = "AxiCT";

            mprPanelC1.Name = "CorFus";
            mprPanelC2.Name = "CorMTV";
            mprPanelC3.Name = "CorPET";
            mprPanelC4.Name = "CorCT";

            mprPanelS1.Name = "SagFus";
            mprPanelS2.Name = "SagMTV";
            mprPanelS3.Name = "SagPET";
            mprPanelS4.Name = "SagCT";

            mipPanel1.Name = "MIPMTV";
            mipPanel2.Name = "MIP";

            mprPanelA1.Type = mprPanelA2.Type = mprPanelA3.Type = mprPanelA4.Type = MprPanel.Types.Axial;
            mprPanelC1.Type = mprPanelC2.Type = mprPanelC3.Type = mprPanelC4.Type = MprPanel.Types.Coronal;
            mprPanelS1.Type = mprPanelS2.Type = mprPanelS3.Type = mprPanelS4.Type = MprPanel.Types.Sagittal;
            mipPanel1.Type = mipPanel2.Type = MprPanel.Types.MIP;

            foreach (var p in panels)
            {
                if (p.Type == MprPanel.Types.Axial)
                {
                    // Axial panels get E1, E2 and (0, 0, Pz). Coronal panels get E1, -E3 and (0,
                    // -Py, 0). Sagittal panels get E2, -E3 and (Px, 0, 0). MIP panels take the
                    // coronal three doubled.
                    p.SetVectors(D3.E1, D3.E2, new D3(0, 0, Vpet.Pz));
                    p.Scrollbar.Maximum = Vpet.Nz;
                }
                else if (p.Type == MprPanel.Types.Coronal)
                {
                    p.SetVectors(D3.E1, -D3.E3, new D3(0, -Vpet.Py, 0));
                    p.Scrollbar.Maximum = Vpet.Ny;
                }
                else if (p.Type == MprPanel.Types.Sagittal)
                {
                    p.SetVectors(D3.E2, -D3.E3, new D3(Vpet.Px, 0, 0));
                    p.Scrollbar.Maximum = Vpet.Nx;
                }
                else if (p.Type == MprPanel.Types.MIP)
                {
                    p.SetVectors(D3.E1 * 2, -D3.E3 * 2, new D3(0, -Vpet.Py, 0) * 2);
                    p.Scrollbar.Maximum = (360 / DEGREE_PER_FRAME_MIP) - 1;
                }
            }

            foreach (var p in panels)
            {
                // LargeChange is a quarter of the count, truncated, and Maximum is widened so that
                // a standard scroll bar's top reachable value, Maximum - LargeChange + 1, ends one
                // below the count. Nz 100 gives LargeChange 25, Maximum 123 and top value 99.
                p.Scrollbar.LargeChange = p.Scrollbar.Maximum / 4;
                p.Scrollbar.Maximum += p.Scrollbar.LargeChange - 2;
            }
        }

        private void initializeColorScale()
        {
            string colorscaleRainbow = "Rainbow1.csv";
            string colorscaleBlackWhite = "Gray_BlackToWhite.csv";
            string colorscaleWhiteBlack = "Gray_WhiteToBlack.csv";

            // Layers follow the volume order set in initilizeVolumes. Fused panels get a rainbow
            // PET layer over black-to-white CT. Two-layer panels pass 0.5 as the third SetParams
            // argument for each layer, and single-layer panels pass 1.
            foreach (var p in new MprPanel[] { mprPanelA1, mprPanelC1, mprPanelS1 })
            {
                p.DisplayInfos = new VolumeDisplayInfo[] { new VolumeDisplayInfo(), new VolumeDisplayInfo() };
                p.DisplayInfos[0].SetColorTable(colorscaleRainbow);
                p.DisplayInfos[1].SetColorTable(colorscaleBlackWhite);

                p.DisplayInfos[0].SetParams(6, 0, 0.5);
                p.DisplayInfos[1].SetParams(200, -100, 0.5);
            }

            foreach (var p in new MprPanel[] { mprPanelA2, mprPanelC2, mprPanelS2 })
            {
                p.DisplayInfos = new VolumeDisplayInfo[] { new VolumeDisplayInfo(), new VolumeDisplayInfo() };
                // The label layer uses a tricolor table keyed to TUMOR, with TUMOR*2 as its first
                // SetParams argument.
                p.DisplayInfos[0].SetTricolorTable(TUMOR);
                p.DisplayInfos[1].SetColorTable(colorscaleBlackWhite);

                p.DisplayInfos[0].SetParams(TUMOR*2, 0, 0.5);
                p.DisplayInfos[1].SetParams(200, -100, 0.5);
            }

            foreach (var p in new MprPanel[] { mipPanel1 })
            {
                p.DisplayInfos = new VolumeDisplayInfo[] { new VolumeDisplayInfo(), new VolumeDisplayInfo() };
                p.DisplayInfos[0].SetColorTable(colorscaleBlackWhite);
                p.DisplayInfos[1].SetTricolorTable(TUMOR);
                p.DisplayInfos[0].SetParams(6, 0, 0.5);
                p.DisplayInfos[1].SetParams(TUMOR*2, 0, 0.5);
            }

            foreach (var p in new MprPanel[] { mprPanelA3, mprPanelC3, mprPanelS3 })
            {
                p.DisplayInfos = new VolumeDisplayInfo[] { new VolumeDisplayInfo() };
                p.DisplayInfos[0].SetColorTable(colorscaleWhiteBlack);
                p.DisplayInfos[0].SetParams(6, 0, 1);
            }

            foreach (var p in new MprPanel[] { mprPanelA4, mprPanelC4, mprPanelS4 })
            {
                p.DisplayInfos = new VolumeDisplayInfo[] { new VolumeDisplayInfo() };
                p.DisplayInfos[0].SetColorTable(colorscaleBlackWhite);
                p.DisplayInfos[0].SetParams(200, -100, 1);
            }

            foreach (var p in new MprPanel[] { mipPanel2 })
            {
                p.DisplayInfos = new VolumeDisplayInfo[] { new VolumeDisplayInfo() };
                p.DisplayInfos[0].SetColorTable(colorscaleWhiteBlack);
                p.DisplayInfos[0].SetParams(6, 0, 1);
            }
        }

        private void determineInitialPosition()
        {
            D3 d;
            // With a PET volume of length 1 the CT centre is used instead.
            if (Vpet.Length == 1) // when hot spot, 64x64x1
            {
                d = Vct.ToRealCoord(Vct.GetGravityCenter().D3);
            }
            else
            {
                d = Vpet.ToRealCoord(Vpet.GetGravityCenter().D3);
            }
            // Every panel gets the same point, so all views start aligned.
            foreach (var p in panels) p.FovCenter = d;  // 各パネルの視野の中心点を決定
        }

        private void firstShow()
        {
            // Defaults are applied by simulated clicks so their handlers run as if chosen by the
            // user. miLayout must hold at least one item, or the [0] index throws.
            miLayout.DropDownItems[0].PerformClick();   // MenuStripでミニロード
            miTrilinearPet.PerformClick();  // MenuStripでミニロード
            miTrilinearCt.PerformClick();   // MenuStripでミニロード
            btLtNone_Click(btLtNone, null);   // ButtonExでミニロード
            btRtNone_Click(btRtNone, null);   // ButtonExでミニロード
            btChangeSphereDiameter_Click(btSphereDiameter3, null); // ButtonExでミニロード

            // ここより前に画像更新をすると，しなくても良い画像更新をして遅くなる
            readyToDraw = true;

            // This runs after readyToDraw is raised, unlike the calls above.
            btChangeScaleMax_Click(btChangeScaleMax3, null);  // ButtonExでミニロード
            mprPanelA1.Focus();
        }

    }
}
